/*
 * Lists every OxigenosCm record, newest first by fecha, rebinding the grid on each request.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Lephone.Data;
using Lephone.Data.Definition;

namespace TortaRen
{
    public partial class OXIGENOLIST : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            GridView1.DataSource = OxigenosCm.FindAll(Order.By("fecha").Desc);
            GridView1.DataBind();
        }
    }
}
