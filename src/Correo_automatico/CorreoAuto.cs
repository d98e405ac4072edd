/*
 * Sends one plain-text, normal-priority message through smtp.gmail.com on port 587 with SSL,
 * logging in with the given account and password. It returns "Exito" on success, or the exception
 * message when sending fails.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.Net.Mail;


/// <summary>
/// Descripción breve de CorreoAuto
/// </summary>
public class CorreoAuto
{
    public string Enviarcorreo(string de, string para, string asunto, string cuerpo, string usuariocorreo, string clave)
    {
        MailMessage correo = new MailMessage();
        // Address parsing runs before the try, so a malformed sender or recipient throws to the
        // caller instead of coming back as text.
        correo.From = new MailAddress(de);
        correo.To.Add(para);
        correo.Subject = asunto;
        correo.Body = cuerpo;
        correo.IsBodyHtml = false;
        correo.Priority = MailPriority.Normal;

        SmtpClient smtp = new SmtpClient();

        smtp.Port = 587;
        smtp.Host = "smtp.gmail.com";
        smtp.Credentials =
            new NetworkCredential(usuariocorreo, clave);

        smtp.EnableSsl = true;
        try
        {
            smtp.Send(correo);
            return "Exito";
        }
        catch (Exception e)
        {
            return e.Message;
        }
        finally
        {
            correo.Dispose();
            smtp.Dispose();
        }
    }
}
