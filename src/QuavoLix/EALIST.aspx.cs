/*
 * Shows the adverse event reports filed by one user, chosen from a list of all LoginTabla names,
 * newest first.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Lephone.Data;
using System.Web.UI.DataVisualization.Charting;
using Lephone.Data.Definition;

namespace TortaRen
{
    public partial class EALIST : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
	        {
               DropDownList1.DataSource = LoginTabla.FindAll().Select(x => x.Nombre);
               DropDownList1.DataBind();
	        }
            // Runs on every request, so the grid follows the currently selected name after each
            // postback; on the first request that is the first name in the list.
            GridView1.DataSource = EATABLA.FindAll(Where.Eq("REPORTA", DropDownList1.Text), Order.By("FECHAREPORTE").Desc);
            GridView1.DataBind();

        }
        
    }
}
