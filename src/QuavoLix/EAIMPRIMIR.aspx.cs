/*
 * When Button1 is clicked, writes fixed text into a cell of the first worksheet of
 * App_Data/DFREA.xls and saves the workbook over the same file.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ExcelLibrary.SpreadSheet;

namespace TortaRen
{
    public partial class EAIMPRIMIR : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string path = Server.MapPath("~/App_Data/DFREA.xls");
            Workbook libro = Workbook.Load(path);
            Worksheet ws = libro.Worksheets[0];
            ws.Cells[1, 1] = new Cell("Preuba 1,1");
            // Saving to the path it was loaded from replaces the file on the server; nothing is
            // sent to the browser.
            libro.Save(path);
        }
        
    }
}
