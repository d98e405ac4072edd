/*
 * Form that saves an epatep record with a patient's identification, name and diagnosis, plus the
 * signed-in user and the client IP, then transfers to the confirmation page.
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
    public partial class EPYATEP : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Label2.Visible = false;
            // A missing Identi cookie makes myCookie null, so the Values call throws and the catch
            // sends the request to the login page Default.aspx.
            try
            {
                HttpCookie myCookie = Request.Cookies.Get("Identi");
                // This runs on postbacks too, so these three boxes are refilled before
                // Button1_Click reads them.
                TextBox5.Text = myCookie.Values.Get(0) != null ? User.Identity.Name : "";
                TextBox3.Text = Convert.ToString(DateTime.Now);
                TextBox4.Text = Request.ServerVariables["REMOTE_ADDR"];
            }
            catch (Exception)
            {
                Server.Transfer("Default.aspx");
            }
            
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
           try
            {
                var epy = epatep.New;
                epy.identificacion = this.TextBox1.Text;
                epy.nombre = this.TextBox2.Text;
                epy.diagnostico = this.TextBox6.Text;
                epy.fecha = DateTime.Now;
                epy.ingreso = this.TextBox5.Text;
                // The IP is read from the request here, not from TextBox4.
                epy.ip = this.Request.ServerVariables["REMOTE_ADDR"];
                epy.Save();
           }
           catch (Exception ex)
           {
               // Any failure shows the exception text in red bold and keeps the form.
               Label2.Visible = true;
               Label2.ForeColor = Color.Red;
               Label2.Font.Bold = true;
               Label2.Text = ex.Message;
               return;
           }
           Server.Transfer("INGRESOEXITOSO.aspx");
        }
    }
}
