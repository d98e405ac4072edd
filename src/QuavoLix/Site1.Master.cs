/*
 * Master page that, on every request, records the client IP and login name in session, shows a
 * greeting built from the Identi cookie, and disables menu entries according to the user's
 * Permisos in LoginTabla. Its links sign the user out or move to the password change page.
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

namespace TortaRen
{
    public partial class TortaRen : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string ipa = this.Request.ServerVariables["REMOTE_ADDR"];
            this.Session["ip"] = ipa;
            try
            {
                string saludo = null;
                HttpCookie myCookie = this.Request.Cookies.Get("Identi");
                this.Session["usuario"] = this.Page.User.Identity.Name;
                // Values are read by position (name, email, permissions), in the order
                // Default.aspx adds them; with no cookie each piece is empty.
                saludo = "Usuario: " + myCookie?.Values.Get(0) + " | Correo: " + myCookie?.Values.Get(1) + " | Permisos: " + myCookie?.Values.Get(2) + " | Su IP: " + ipa;
                this.Label1.Text = saludo;
                // Permissions come from the database, not the cookie. If no row matches the name,
                // [0] throws and the empty catch leaves every menu item enabled.
                string permisos = LoginTabla.FindAll(Where.Eq("Nombre", this.Page.User.Identity.Name))[0].Permisos;
                // Indices follow Menu1's item order. MG loses items 1 and 6 and child 2 of item 3;
                // AUX, ODAUX and ENF lose items 1, 2, 4, 5 and 6 and that child; OD keeps item 4;
                // MGESP loses only item 6 and the child. Any other value disables nothing.
                switch (permisos)
                {
                    case "MG":
                        this.Menu1.Items[1].Enabled = false;
                        this.Menu1.Items[3].ChildItems[2].Enabled = false;
                        this.Menu1.Items[6].Enabled = false;
                        break;
                    case "AUX":
                        Menu1.Items[1].Enabled = false;
                        Menu1.Items[2].Enabled = false;
                        Menu1.Items[3].ChildItems[2].Enabled = false;
                        Menu1.Items[4].Enabled = false;
                        Menu1.Items[5].Enabled = false;
                        Menu1.Items[6].Enabled = false;
                        break;
                    case "OD":
                        Menu1.Items[1].Enabled = false;
                        Menu1.Items[2].Enabled = false;
                        Menu1.Items[3].ChildItems[2].Enabled = false;
                        Menu1.Items[5].Enabled = false;
                        Menu1.Items[5].Enabled = false;
                        Menu1.Items[6].Enabled = false;
                        break;
                    case "ODAUX":
                        Menu1.Items[1].Enabled = false;
                        Menu1.Items[2].Enabled = false;
                        Menu1.Items[3].ChildItems[2].Enabled = false;
                        Menu1.Items[4].Enabled = false;
                        Menu1.Items[5].Enabled = false;
                        Menu1.Items[6].Enabled = false;
                        break;
                    case "ENF":
                        Menu1.Items[1].Enabled = false;
                        Menu1.Items[2].Enabled = false;
                        Menu1.Items[3].ChildItems[2].Enabled = false;
                        Menu1.Items[4].Enabled = false;
                        Menu1.Items[5].Enabled = false;
                        Menu1.Items[6].Enabled = false;
                        break;
                    case "MGESP":
                        Menu1.Items[3].ChildItems[2].Enabled = false;
                        Menu1.Items[6].Enabled = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }                 
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            HttpCookie myCookie = this.Request.Cookies.Get("Identi");
            String nos = myCookie?.Values.Get(0);
            // Sending an already expired cookie with the same name makes the browser drop Identi.
            this.Response.Cookies.Add(new HttpCookie("Identi") { Expires = DateTime.Now.AddDays(-1) });
            FormsAuthentication.SignOut();
            this.Session.Abandon();
            // The redirect comes after sign-out and abandoning the session, so the login page is
            // reached without the old identity.
            this.Response.Redirect("Default.aspx");
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // Server.Transfer shows CambiosLogin.aspx under the current URL.
            this.Server.Transfer("CambiosLogin.aspx");
        }
    }
}
