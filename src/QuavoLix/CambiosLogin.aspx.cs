/*
 * Lets the signed-in user set a new password. Page_Load finds the LoginTabla row whose Nombre
 * equals the login name and keeps its Id; Button1_Click checks the two boxes and saves the
 * encrypted value on that row.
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
using System.Web.UI.WebControls.Expressions;
using System.Web.SessionState;

namespace TortaRen
{
    public partial class CambiosLogin : System.Web.UI.Page
    {
        private String nomb;
        private long nombid;

        protected void Page_Load(object sender, EventArgs e)
        {
            nomb = User.Identity.Name;
            // Runs on every request, postbacks included, because page fields do not survive
            // between requests. [0] requires at least one matching row.
            nombid = LoginTabla.FindAll(Where.Eq("Nombre", nomb))[0].Id;
            Label2.Text = nomb;
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Both boxes must be non-empty and equal; either failure only sets a message and saves
            // nothing.
            if (TextBox1.Text == "")
            {
                Label3.Text = "Escriba la nueva clave.";
                return;
            }
            if (TextBox1.Text != TextBox2.Text)
            {
                Label3.Text = "Las claves no coinciden.";
                return;
            }
            LoginTabla usuario = LoginTabla.FindById(nombid);
            // The value saved is the result of LoginTabla.Cifrar on the typed text.
            usuario.Clave = LoginTabla.Cifrar(TextBox1.Text);
            usuario.Save();
            Label3.Text = "Clave cambiada.";
        }
    }
}
