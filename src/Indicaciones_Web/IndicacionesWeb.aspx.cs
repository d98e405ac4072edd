/*
 * Lets a user pick a specialty, then one of its indications, and shows that indication's text.
 * Each step feeds the next: the specialty text filters T_INDICACIONES, and the chosen indication's
 * Id is looked up to fill TextBox1. The lists are filled on the first request and refreshed by the
 * change handlers.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Linq;
using Lephone.Data.Definition;
using Lephone.Data;

namespace TortaRen
{
    public partial class IndicacionesWeb : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                especialistasls();

                String combo1 = DropDownList1.SelectedValue;
                indicacionesls(combo1);

                // Requires the first specialty to have at least one indication. An empty list
                // leaves SelectedValue as an empty string, which Convert.ToInt32 cannot parse.
                int index = Convert.ToInt32(DropDownList2.SelectedValue);
                indicatexto(index);
            }
        }

        protected void indicatexto(int idindica)
        {
            T_INDICACIONES indica = T_INDICACIONES.FindById(idindica);
            TextBox1.Text = indica.INDICA;
        }

        protected void indicacionesls(string especialidad)
        {
            DropDownList2.DataSource = T_INDICACIONES.FindAll(Where.Eq("ESPECIALIDADES", especialidad));
            DropDownList2.DataTextField = "NOMBRE";
            // Item values are record Ids so that indicatexto can load the row with FindById.
            DropDownList2.DataValueField = "Id";
            DropDownList2.DataBind();
        }

        protected void especialistasls()
        {
            DropDownList1.DataSource = T_ESPECIALIDADES.FindAll().OrderBy(P => P.ESPECIALIDAD);
            DropDownList1.DataTextField = "ESPECIALIDAD";
            // No DataValueField is set, so each item's value is its ESPECIALIDAD text, which
            // indicacionesls matches against ESPECIALIDADES.
            DropDownList1.DataBind();
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            String combo1 = DropDownList1.SelectedValue;
            indicacionesls(combo1);

            int index = Convert.ToInt32(DropDownList2.SelectedValue);
            indicatexto(index);
        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = Convert.ToInt32(DropDownList2.SelectedValue);
            indicatexto(index);
        }

        /// <summary>
        /// Repeats DropDownList1_SelectedIndexChanged step for step.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged1(object sender, EventArgs e)
        {
            String combo1 = DropDownList1.SelectedValue;
            indicacionesls(combo1);

            int index = Convert.ToInt32(DropDownList2.SelectedValue);
            indicatexto(index);
        }

        protected void DropDownList2_SelectedIndexChanged1(object sender, EventArgs e)
        {
            int index = Convert.ToInt32(DropDownList2.SelectedValue);
            indicatexto(index);
        }
    }
}
