/*
 * Builds a list page for epatep rows: a grid plus three charts, all filled only on the page's
 * first request. The session user decides the grid contents: UsuarioAdmin sees every row, and
 * anyone else sees only rows whose ingreso equals their name. Chart1 counts rows by two nombre
 * values and FETAL rows past 40 weeks. Chart2 and Chart3 show the five largest groups by
 * diagnostico and by ingreso, read through raw grouped queries on the same table.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Lephone.Data.Driver;
using System.Web.UI.DataVisualization.Charting;
using Lephone.Data.Definition;
using Lephone.Data;
using ExcelLibrary.SpreadSheet;


namespace TortaRen
{
    public partial class EPYATEPLIST : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The table and its six columns are created on every request, but rows are added and
            // bound only on the first. Column order must match the dt.Rows.Add calls below.
            DataTable dt = new DataTable();



            dt.Columns.Add("Identificación");
            dt.Columns.Add("Nombre");
            dt.Columns.Add("Diagnostico");
            dt.Columns.Add("Fecha");
            dt.Columns.Add("Ingresado");
            dt.Columns.Add("IP");

            // The dropdown is rebound on every request, postbacks included. Both its value and its
            // text are the login Nombre, which is what the ingreso filter compares against.
            DropDownList1.DataSource = LoginTabla.FindAll().OrderBy(P => P.Nombre);
            DropDownList1.DataTextField = "Nombre";
            DropDownList1.DataValueField = "Nombre";
            DropDownList1.DataBind();
            if (!IsPostBack)
            {
                if (String.Concat(Session["usuario"]) != "UsuarioAdmin")
                {
                    DropDownList1.Text = Convert.ToString(Session["usuario"]);
                }
                else
                {
                    DropDownList1.Text = "(Todos)";
                }



            }
            if (!IsPostBack)
            {
                if (String.Concat(Session["usuario"]) != "UsuarioAdmin")
                {
                    DropDownList1.Text = Convert.ToString(Session["usuario"]);
                }
                else
                {
                    DropDownList1.Text = DropDownList1.Text;
                }

                if (DropDownList1.SelectedItem.Text == "(Todos)")
                {
                    var list = epatep.FindAll(Order.By("fecha").Desc);
                    foreach (epatep epy in list)
                    {

                        dt.Rows.Add(epy.identificacion, epy.nombre, epy.diagnostico, epy.fecha, epy.ingreso, epy.ip);

                    }
                }
                else
                {
                    var list = epatep.FindAll(Where.Eq("ingreso", DropDownList1.SelectedItem.Text), Order.By("fecha").Desc);
                    foreach (epatep epy in list)
                    {
                        dt.Rows.Add(epy.identificacion, epy.nombre, epy.diagnostico, epy.fecha, epy.ingreso, epy.ip);
                    }
                }
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }

            // Chart1 series 0 gets its points in order: these two counts, then the over-40-weeks
            // count from the next block, three points in all.
            if (!IsPostBack)
            {
                //Chart1
                var muj = epatep.FindAll(Where.Eq("nombre", 1)).Count();
                var hom = epatep.FindAll(Where.Eq("nombre", 0)).Count();
                Chart1.Series[0].Points.AddXY("Femenino", muj);
                Chart1.Series[0].Points.AddXY("Masculino", hom);
            }
            if (!IsPostBack)
            {
                //Chart1                      
                

                int semana = 0;
                int cuarentena = 0;
                var hoy = DateTime.Now;
                

                foreach (epatep ep in epatep.FindAll())
                {
                    if (ep.FETAL == 1 )
                    {
                        // fefecha minus now is negative for past dates, so the day count is
                        // divided by 7, rounded to the nearest integer by Convert.ToInt32 and
                        // negated. Example: 277 days ago gives -39.57, which rounds to -40, so
                        // semana is 40 and the row is counted.
                        semana = Convert.ToInt32((ep.fefecha - hoy).TotalDays / 7) * -1;
                        if(semana >= 40)
                        {
                            cuarentena = cuarentena + 1;
                        }
                    }



                }

               
                Chart1.Series[0].Points.AddXY("Mayor a 40 Semanas", cuarentena);
            }


            //Chart2

            if (!IsPostBack)
            {
                Dictionary<string, int> nombres = new Dictionary<string, int>();
                IDbContext context = epatep.Context;
                IDbDriver driver = context.GetDriver();
                // The query counts rows per diagnostico, largest count first. Each group becomes
                // one dictionary key, and Dictionary.Add throws if a key repeats.
                DataSet dse = driver.Query("diagnostico,count(*) as registros", epatep.TableName, " group by diagnostico order by count(*) desc");

                foreach (DataRow drr in dse.Tables[0].Rows)
                {
                    nombres.Add(String.Concat(drr["diagnostico"]), Convert.ToInt32(drr["registros"]));

                }


                int contar = 0;
                foreach (KeyValuePair<string, int> dd in nombres)
                {

                    // contar reaches 5 after the fifth point and the check below breaks, so at
                    // most five groups are plotted. Key X with 12 rows gets the label " X :
                    // 12".
                    if (contar <= 5)
                    {
                        Chart2.Series[0].Points.AddXY(" " + dd.Key + " " + ":   " + " " + dd.Value, dd.Value);
                        contar = contar + 1;
                    }
                    if (contar == 5)
                    {
                        break;
                    }
                }
            }


            //Chart3

            if (!IsPostBack)
            {
                Dictionary<string, int> nombres = new Dictionary<string, int>();
                IDbContext context = epatep.Context;
                IDbDriver driver = context.GetDriver();
                // Same top-five logic as Chart2, grouped by the ingreso name instead of
                // diagnostico.
                DataSet dse = driver.Query("ingreso,count(*) as registros", epatep.TableName, " group by ingreso order by count(*) desc");

                foreach (DataRow drr in dse.Tables[0].Rows)
                {

                    nombres.Add(String.Concat(drr["ingreso"]), Convert.ToInt32(drr["registros"]));

                }


                int contar = 0;
                foreach (KeyValuePair<string, int> dd in nombres)
                {

                    if (contar <= 5)
                    {
                        Chart3.Series[0].Points.AddXY(" " + dd.Key + " " + ":   " + " " + dd.Value, dd.Value);
                        contar = contar + 1;
                    }
                    if (contar == 5)
                    {
                        break;
                    }
                }
            }

        }
    }
}
