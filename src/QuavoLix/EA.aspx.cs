/*
 * Records a new adverse event report. The form's patient, event and care fields go into a new
 * EATABLA row, together with the reporter's login name and fixed starting values, and the request
 * is then transferred to the confirmation page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Lephone.Data;
using Lephone.Data.Definition;
using System.Drawing;

namespace TortaRen
{
    public partial class EA : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Label styling and the event-type list from TIPOEA run only on the first request, so
            // the chosen type survives the postback.
            if (!IsPostBack)
            {
                Label2.ForeColor = Color.Red;
                Label2.Font.Bold = true;
                Label2.Visible = false;
                DropDownList1.DataSource = TIPOEA.FindAll();
                DropDownList1.DataTextField = "TIPOEVENTOAD";
                DropDownList1.DataValueField = "TIPOEVENTOAD";
                DropDownList1.DataBind();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast requires forms authentication; any other identity throws, and the catch
                // below shows the message.
                var identidad = (FormsIdentity)User.Identity;
                FormsAuthenticationTicket ticket = identidad.Ticket;
                var eat = EATABLA.New;
                eat.FECHAREPORTE = DateTime.Now;
                eat.IDENTIFICACIONPACIENTE = this.TextBox1.Text;
                eat.NOMBREPACIENTE = this.TextBox2.Text;
                eat.REPORTA = ticket.Name;
                eat.TIPOEVENTO = DropDownList1.Text;
                eat.DESCRIPCIONEVENTO = this.TextBox3.Text;
                eat.DIAGNOSTICO = this.TextBox4.Text;
                eat.MANEJOINSTAURADO = this.TextBox5.Text;
                eat.INFORMOAFLIA = this.DropDownList2.Text;
                // A new report starts open, without analysis or classification, and unpublished;
                // FECHAANALISIS gets a fixed early date parsed from text.
                eat.ESTADO = "Abierto";
                eat.ANALISIS = "Sin Analisis";
                eat.CLASIFICACION = "En Espera de Clasificacion";
                eat.FECHAANALISIS = Convert.ToDateTime("01/01/1900 12:00:00 am");
                eat.PUBLICAR = "No";
                eat.Save();
            }
            catch (Exception a)
            {
                // On any failure, including Save, the message is shown and the user stays on the
                // form with their input intact.
                Label2.Visible = true;
                Label2.Text = "Error: " + a.Message;
                return;
            }
            // Reached only after a successful save; Server.Transfer renders INGRESOEXITOSO.aspx
            // without changing the browser's URL.
            Server.Transfer("INGRESOEXITOSO.aspx");
        
            
        }
    }
}
