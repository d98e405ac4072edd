/*
 * Seeds per-session state and logs sign-outs. Session_Start gives each session key a default value
 * before any page reads it. Session_End writes an Ingresos row with Tipo "Salida" for the
 * session's user and IP.
 */
using System;
using ExcelLibrary.SpreadSheet;
using Lephone.Data;
using Lephone.Data.Definition;
using System.Net.Mail;

namespace TortaRen
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {

        }



        protected void Session_Start(object sender, EventArgs e)
        {

            Session["labi"] = 0;
            Session["imgi"] = 0;
            Session["remi"] = 0;
            Session["fori"] = 0;

            Session["pa"] = 1;

            Session["lab"] = 0;
            Session["img"] = 0;
            Session["rem"] = 0;
            Session["for"] = 0;

            // usuario starts empty, and EPYATEPLIST treats any value other than UsuarioAdmin as a
            // single user's name.
            Session["permisos"] = "";
            Session["correo"] = "";
            Session["ip"] = 0;
            Session["usuario"] = "";
            Session["idautocontrol"] = 0;
            Session["nombre"] = "";

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {
            // Session_End is raised only for in-process session state. The values are converted to
            // text, so a session that never set ip logs "0".
            Ingresos ingreso = Ingresos.New;
            ingreso.Fecha = DateTime.Now;
            ingreso.Nombre = Convert.ToString(Session["usuario"]);
            ingreso.IP = Convert.ToString(Session["ip"]);
            ingreso.Tipo = "Salida";
            ingreso.Save();
        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
