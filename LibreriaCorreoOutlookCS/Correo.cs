using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace LibreriaCorreoOutlookCS
{
    public class Correo
    {
        public string enviar(string user, string pass, string para, string asunto, string mensaje)
        {
            try
            {
                Outlook.Application oApp = new Outlook.Application();
                Outlook.NameSpace oOutlook = oApp.GetNamespace("mapi");
                oOutlook.Logon(user, pass, false, true);
                Outlook.MailItem oMail = (Outlook.MailItem)oApp.CreateItem(Outlook.OlItemType.olMailItem);
                oMail.To = para;
                oMail.Subject = asunto;
                oMail.HTMLBody = mensaje;
                oMail.Send();
                oOutlook.Logoff();
                oMail = null;
                oOutlook = null;
                oApp = null;
                return "mensaje enviado";
            }
            catch (System.Exception e)
            {
                return e.Message;
            }
        }
    }
}
