/*
 * Holds two mail senders and the entity models behind the epatep data. CorreosClass sends one
 * plain-text message per call and reports the outcome as a string, "Exito" or error text. The
 * abstract classes are Lephone DbObjectModel entities whose properties map to columns. Those
 * marked DbContext("Access1") use that named connection, and epatep is the table read by the
 * EPYATEPLIST page.
 */
using System;
using System.Web;
using System.Web.UI.DataVisualization.Charting;
using System.Net.Mail;
using Lephone.Data;
using Lephone.Data.Definition;
using ExcelLibrary.SpreadSheet;
using System.Net;
using Lephone.Data.Driver;


namespace TortaRen
{
    /// <summary>
    /// Descripción breve de Correosclass
    /// </summary>
    public class CorreosClass
    {

        /// <summary>
        /// Sends at high priority through smtp.correo.example on port 25 with SSL. Address parsing
        /// sits outside the try, so a bad address throws to the caller.
        /// </summary>
        public string EnviarcorreoVeldador(string de, string para, string asunto, string cuerpo, string usuariocorreo, string clave)
        {
            MailMessage correo = new MailMessage();
            correo.From = new MailAddress(de);
            correo.To.Add(para);
            correo.Subject = asunto;
            correo.Body = cuerpo;
            correo.IsBodyHtml = false;
            correo.Priority = MailPriority.High;

            SmtpClient smtp = new SmtpClient();

            smtp.Port = 25;
            smtp.Host = "smtp.correo.example";
            smtp.Credentials =
                new NetworkCredential(usuariocorreo, clave);

            smtp.EnableSsl = true;

            try
            {

                smtp.Send(correo);
                return "Exito";

            }
            catch (SmtpException ex)
            {
                return ex.Message + " / " + ex.Data+" / ";


            }
            finally
            {
                correo.Dispose();
                smtp.Dispose();
            }
        }

        /// <summary>
        /// Same steps as CorreoAuto.Enviarcorreo: port 587 with SSL, normal priority, and any
        /// exception caught and returned as its message.
        /// </summary>
        public string EnviarcorreoGmail(string de, string para, string asunto, string cuerpo, string usuariocorreo, string clave)
        {
            MailMessage correo = new MailMessage();
            correo.From = new MailAddress(de);
            correo.To.Add(para);
            correo.Subject = asunto;
            correo.Body = cuerpo;
            correo.IsBodyHtml = false;
            correo.Priority = MailPriority.Normal;

            SmtpClient smtp = new SmtpClient();
            smtp.Credentials = new NetworkCredential(usuariocorreo, clave);
            smtp.Port = 587;
            smtp.Host = "smtp.gmail.com";


            smtp.EnableSsl = true;
            try
            {

                smtp.Send(correo);
                return "Exito";

            }
            catch (Exception ex)
            {

                return ex.Message;
            }
            finally
            {
                correo.Dispose();
                smtp.Dispose();
            }
        }

    }

    /// <summary>
    /// Descripción breve de correosoxigenos
    /// </summary>
    public abstract class correosoxigenos : DbObjectModel<correosoxigenos>
    {
        /// <summary>
        /// correosoxigenos and OxigenosCm carry no DbContext attribute, unlike the other entities
        /// in this file.
        /// </summary>
        public abstract string Correo { get; set; }

        public abstract string periocidad { get; set; }

    }

    /// <summary>
    /// Descripción breve de OxigenosCm
    /// </summary>
    public abstract class OxigenosCm : DbObjectModel<OxigenosCm>
    {


        public abstract string identificacion { get; set; }

        public abstract string tipo { get; set; }

        public abstract DateTime fecha { get; set; }

        public abstract string ingreso { get; set; }

        public abstract string ip { get; set; }


        /// <summary>
        /// Init takes every column of the class as a parameter.
        /// </summary>
        public abstract OxigenosCm Init(string identificacion, string tipo, DateTime fecha, string ingreso, string ip);
    }

    /// <summary>
    /// Descripción breve de correosepatep
    /// </summary>
    [DbContext("Access1")]
    public abstract class correosepatep : DbObjectModel<correosepatep>
    {
        public abstract string Correo { get; set; }

        public abstract string periocidad { get; set; }

    }

    /// <summary>
    /// Descripción breve de epatep
    /// </summary>
    [DbContext("Access1")]
    public abstract class epatep : DbObjectModel<epatep>
    {


        public abstract string identificacion { get; set; }

        public abstract string nombre { get; set; }

        public abstract string diagnostico { get; set; }

        public abstract DateTime fecha { get; set; }

        /// <summary>
        /// ingreso holds a login name: the list page filters rows by it and groups Chart3 by it.
        /// </summary>
        public abstract string ingreso { get; set; }

        public abstract string ip { get; set; }

        /// <summary>
        /// EPYATEPLIST counts a row toward its over-40-weeks total only when FETAL is 1, measuring
        /// weeks from fefecha.
        /// </summary>
        public abstract int FETAL { get; set; }

        public abstract DateTime fefecha { get; set; }


        /// <summary>
        /// Init takes five of the eight columns; diagnostico, FETAL and fefecha are not among its
        /// parameters.
        /// </summary>
        public abstract epatep Init(string identificacion, string nombre, DateTime fecha, string ingreso, string ip);
    }
}
