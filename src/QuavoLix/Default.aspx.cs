/*
 * Login page: users pick their name from a list of every LoginTabla row and type a password. On
 * success it sets the forms-authentication cookie, an Identi cookie, a session entry and an
 * Ingresos log row, then redirects to Inicio.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Lephone.Data;
using Lephone.Data.Definition;

namespace TortaRen
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the chosen name selected across postbacks.
            if (!IsPostBack)
            {
                DropDownList1.DataSource = LoginTabla.FindAll();             
                DropDownList1.DataTextField ="Nombre";            
                DropDownList1.DataBind();
            }
            
        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Of the users with the selected name, the first whose ClaveEs accepts the typed
            // password is taken, or null if none does.
            LoginTabla usuario = LoginTabla.FindAll(Where.Eq("Nombre", DropDownList1.Text)).Find(u => u.ClaveEs(TextBox2.Text));
            // A wrong or empty password just returns, with no message shown.
            if (usuario == null || TextBox2.Text == "")
            {
                return;
            }
            // false makes the authentication cookie non-persistent, so it lasts only for the
            // browser session.
            FormsAuthentication.SetAuthCookie(usuario.Nombre, false);
            HttpCookie identi = new HttpCookie("Identi");
            // The order Nombre, Email, Permisos matters, because Site1.Master reads these values
            // by position 0, 1 and 2.
            identi.Values.Add("Nombre", usuario.Nombre);
            identi.Values.Add("Email", usuario.Email);
            identi.Values.Add("Permisos", usuario.Permisos);
            Response.Cookies.Add(identi);
            Session["usuario"] = usuario.Nombre;
            Ingresos ingreso = Ingresos.New;
            ingreso.Fecha = DateTime.Now;
            ingreso.Nombre = usuario.Nombre;
            // Each successful sign-in is logged with the client address and Tipo "Entrada".
            ingreso.IP = Request.ServerVariables["REMOTE_ADDR"];
            ingreso.Tipo = "Entrada";
            ingreso.Save();
            Response.Redirect("Inicio.aspx");
        }
    }
}
