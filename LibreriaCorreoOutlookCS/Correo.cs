/*
 * Sends one HTML email through Outlook over COM interop: it starts Outlook, logs on to a MAPI
 * profile, builds and sends a mail item, then logs off and releases every COM object it acquired.
 */
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace LibreriaCorreoOutlookCS
{
    public class Correo
    {
        /// <summary>
        /// Errors in the try block come back as the exception's message instead of being thrown, so
        /// callers must compare the returned text against "mensaje enviado" to detect success.
        /// </summary>
        public string enviar(string user, string pass, string para, string asunto, string mensaje)
        {
            Outlook.Application oApp = null;
            Outlook.NameSpace oOutlook = null;
            Outlook.MailItem oMail = null;
            try
            {
                oApp = new Outlook.Application();
                oOutlook = oApp.GetNamespace("mapi");
                // Outlook's Logon takes the profile name, password, show-dialog flag (false here)
                // and new-session flag (true here).
                oOutlook.Logon(user, pass, false, true);
                oMail = (Outlook.MailItem)oApp.CreateItem(Outlook.OlItemType.olMailItem);
                oMail.To = para;
                oMail.Subject = asunto;
                oMail.HTMLBody = mensaje;
                oMail.Send();
                return "mensaje enviado";
            }
            catch (System.Exception e)
            {
                return e.Message;
            }
            finally
            {
                // The null checks let cleanup run when creation stopped partway, releasing only
                // the objects that were actually obtained.
                if (oMail != null)
                {
                    Marshal.ReleaseComObject(oMail);
                }
                if (oOutlook != null)
                {
                    oOutlook.Logoff();
                    Marshal.ReleaseComObject(oOutlook);
                }
                if (oApp != null)
                {
                    Marshal.ReleaseComObject(oApp);
                }
                oMail = null;
                oOutlook = null;
                oApp = null;
            }
        }
    }
}
