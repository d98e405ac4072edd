/*
 * Counts four kinds of usage in each session, LAB, IMG, REM and FORM, and compares each count with
 * a target derived from a patient count. The tally is stored in one ACTABLA row. Page_Load creates
 * that row once per session and keeps its Id in Session["idautocontrol"]. The plus and minus
 * buttons change a session counter, show it and recolor its label. Button9_Click, which also runs
 * when TextBox5 changes, turns the patient count and the percentages in Metas row 1 into
 * per-counter targets kept in session. guardar writes the counts and per-patient percentages back
 * to the row, both on Button10 and after every request through Page_Unload.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Lephone.Data;
using System.Web.UI.DataVisualization.Charting;
using Lephone.Data.Definition;
using System.Drawing;
using System.Data.SqlClient; 

namespace TortaRen
{
    public partial class AUTOCONTROL : System.Web.UI.Page
    {
        /// <summary>
        /// Target percentages read from Metas row 1, set only by Button9_Click. Each request builds
        /// a new page instance, so these hold 0 on any request where that handler has not run.
        /// </summary>
        private float Metlab;
        private float Metimg;
        private float Metrem;
        private float Metform;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a missing session value into 0. The first request of a session
            // therefore takes this branch, and later requests reuse the stored Id.
            if (Convert.ToInt32(Session["idautocontrol"]) == 0)
            {
                ACTABLA nuevo = ACTABLA.New;
                nuevo.NOMBRE = User.Identity.Name;
                nuevo.FECHA = new Date(DateTime.Today);
                nuevo.DIANO = DateTime.Today.DayOfYear;
                nuevo.ANO = DateTime.Today.Year;
                nuevo.Save();
                // The Id is only known after Save, so the row is saved before its Id goes into
                // session; guardar later finds this row by that Id.
                Session["idautocontrol"] = nuevo.Id;
            }
        }

        /// <summary>
        /// Pairs with Button2_Click on the lab counter; both show the count in Label6 and recolor
        /// it against Session["labi"].
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //////Sumar uso de LAB
            Session["lab"] = Convert.ToInt32(Session["lab"]) + 1;
            // A missing counter reads as 0, so the first click stores and shows 1.
            Label6.Text = Convert.ToString(Session["lab"]);
            int uso = Convert.ToInt32(Session["lab"]);
            // Button9_Click stores the target as a float, and Convert.ToInt32 rounds it to the
            // nearest whole number, e.g. 7.4 becomes 7. Before any target is set it reads as 0, so
            // any positive count turns red.
            int md = Convert.ToInt32(Session["labi"]);
            labcolor(uso, md);
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            //////Resta uso de LAB
            Session["lab"] = Convert.ToInt32(Session["lab"]) - 1;
            // No lower bound is applied: decrementing from 0 stores and shows -1, and guardar
            // saves that negative count.
            Label6.Text = Convert.ToString(Session["lab"]);
            int uso = Convert.ToInt32(Session["lab"]);
            int md = Convert.ToInt32(Session["labi"]);
            labcolor(uso, md);
        }
        /// <summary>
        /// Same steps as Button1_Click, for the img counter, Label7 and the imgi target.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            //////Sumar uso de IMG
            Session["img"] = Convert.ToInt32(Session["img"]) + 1;
            Label7.Text = Convert.ToString(Session["img"]);
            int uso = Convert.ToInt32(Session["img"]);
            int md = Convert.ToInt32(Session["imgi"]);
            imgcolor(uso, md);
        }
        /// <summary>
        /// Same steps as Button2_Click, for the img counter; it can also go below 0.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            //////Restar uso de IMG
            Session["img"] = Convert.ToInt32(Session["img"]) - 1;
            Label7.Text = Convert.ToString(Session["img"]);
            int uso = Convert.ToInt32(Session["img"]);
            int md = Convert.ToInt32(Session["imgi"]);
            imgcolor(uso, md);
        }
        /// <summary>
        /// Same steps as Button1_Click, for the rem counter, Label8 and the remi target.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
            //////Sumar uso de REM
            Session["rem"] = Convert.ToInt32(Session["rem"]) + 1;
            Label8.Text = Convert.ToString(Session["rem"]);
            int uso = Convert.ToInt32(Session["rem"]);
            int md = Convert.ToInt32(Session["remi"]);
            remcolor(uso, md);
        }
        /// <summary>
        /// Same steps as Button2_Click, for the rem counter; it can also go below 0.
        /// </summary>
        protected void Button6_Click(object sender, EventArgs e)
        {
            //////Restar uso de REM
            Session["rem"] = Convert.ToInt32(Session["rem"]) - 1;
            Label8.Text = Convert.ToString(Session["rem"]);
            int uso = Convert.ToInt32(Session["rem"]);
            int md = Convert.ToInt32(Session["remi"]);
            remcolor(uso, md);
        }
        /// <summary>
        /// Same steps as Button1_Click, for the for counter, Label9 and the fori target.
        /// </summary>
        protected void Button7_Click(object sender, EventArgs e)
        {
           // ////Sumar uso de FORM
            Session["for"] = Convert.ToInt32(Session["for"]) + 1;
            Label9.Text = Convert.ToString(Session["for"]);
            int uso = Convert.ToInt32(Session["for"]);
            int md = Convert.ToInt32(Session["fori"]);
            forcolor(uso, md);
        }
        /// <summary>
        /// Same steps as Button2_Click, for the for counter; it can also go below 0.
        /// </summary>
        protected void Button8_Click(object sender, EventArgs e)
        {
            //////Restar uso de FORM
            Session["for"] = Convert.ToInt32(Session["for"]) - 1;
            Label9.Text = Convert.ToString(Session["for"]);
            int uso = Convert.ToInt32(Session["for"]);
            int md = Convert.ToInt32(Session["fori"]);
            forcolor(uso, md);
        }

        protected void Button9_Click(object sender, EventArgs e)
        {
            // Row 1 of Metas must exist. It is read before the patient count is checked, so it is
            // loaded even when the count is invalid.
            Metas Meta = Metas.FindById(1);
            Metlab = Meta.Metalab;
            Metimg = Meta.Metaimg;
            Metrem = Meta.Metarem;
            Metform = Meta.Metaform;
            // A blank or non-integer patient count leaves all targets, labels and colors as they
            // were.
            if (!int.TryParse(TextBox5.Text, out int md))
            {
                return;
            }
            // Metlab is a float, so Metlab / 100 is not truncated (20 / 100 gives 0.2, not 0). int
            // times float gives a fractional target: 37 patients with Metlab 20 gives 7.4.
            Session["labi"] = (md * (Metlab/100));
            Session["imgi"] = (md * (Metimg / 100));
            Session["remi"] = (md * (Metrem / 100));
            Session["fori"] = (md * (Metform / 100));
            // The patient count is kept for guardar, which divides each counter by it.
            Session["pa"] = Convert.ToInt32(TextBox5.Text); 
            // The labels show the unrounded target, e.g. 7.4, while coloring uses its rounded
            // value 7.
            Label2.Text = Convert.ToString(md * (Metlab / 100)); 
            Label3.Text = Convert.ToString(md * (Metimg / 100));
            Label4.Text = Convert.ToString(md * (Metrem / 100));
            Label5.Text = Convert.ToString(md * (Metform / 100));
            // All four labels are recolored because every target may have changed, even when no
            // counter did.
            int uso = Convert.ToInt32(Session["lab"]);
            int uso2 = Convert.ToInt32(Session["labi"]);
            labcolor(uso, uso2);
            int uso3 = Convert.ToInt32(Session["rem"]);
            int uso4 = Convert.ToInt32(Session["remi"]);
            remcolor(uso3, uso4);
            int uso5 = Convert.ToInt32(Session["img"]);
            int uso6 = Convert.ToInt32(Session["imgi"]);
            imgcolor(uso5, uso6);
            int uso7 = Convert.ToInt32(Session["for"]);
            int uso8 = Convert.ToInt32(Session["fori"]);
            forcolor(uso7, uso8);
            
        }
        /// <summary>
        /// Red only when usage is strictly above the target; an equal count stays green. With
        /// target 7, 7 uses is green and 8 uses is red.
        /// </summary>
        protected void labcolor(int uso, int meta)
        {
            if (meta < uso)
            {
                Label6.ForeColor = Color.Red;
            }
            else
            {
                Label6.ForeColor = Color.Green;
            }
        }
        /// <summary>
        /// Same rule as labcolor, applied to Label7 for the img counter.
        /// </summary>
        protected void imgcolor(int uso, int meta)
        {
            if (meta < uso)
            {
                Label7.ForeColor = Color.Red;
            }
            else
            {
                Label7.ForeColor = Color.Green;
            }
        }
        /// <summary>
        /// Same rule as labcolor, applied to Label8 for the rem counter.
        /// </summary>
        protected void remcolor(int uso, int meta)
        {
            if (meta < uso)
            {
                Label8.ForeColor = Color.Red;
            }
            else
            {
                Label8.ForeColor = Color.Green;
            }
        }
        /// <summary>
        /// Same rule as labcolor, applied to Label9 for the for counter.
        /// </summary>
        protected void forcolor(int uso, int meta)
        {
            if (meta < uso)
            {
                Label9.ForeColor = Color.Red;
            }
            else
            {
                Label9.ForeColor = Color.Green;
            }
        }
        /// <summary>
        /// Saves on demand; Page_Unload saves again at the end of the same request.
        /// </summary>
        protected void Button10_Click(object sender, EventArgs e) {
            guardar(); 
        }
        /// <summary>
        /// Runs after every request, first loads and postbacks alike, so the ACTABLA row follows
        /// the session counters. By this point the response is rendered, so only the database is
        /// affected.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            guardar();
        }
        /// <summary>
        /// Reuses Button9_Click so that a new patient count recomputes the targets and all four
        /// colors.
        /// </summary>
        protected void TextBox5_TextChanged(object sender, EventArgs e)
        {
            Button9_Click(sender, e);
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }

        /// <summary>
        /// Styles the first two rows of GridView1 in columns 3 to 6, which pair with Metlab,
        /// Metimg, Metrem and Metform in that order. A cell gets a green background and black bold
        /// text when its number is strictly below the percentage, and red with white bold text
        /// otherwise. Each cell has its own try, so a missing row or text that float.Parse rejects
        /// leaves only that cell unstyled. The percentages are the raw Metas values, not the
        /// patient-scaled targets, and they are 0 unless Button9_Click ran in this request; at 0,
        /// every non-negative cell turns red.
        /// </summary>
        protected void colorceldas()
        {   //metodo para colorear las celdas donde no se han realizado los eventos y donde se han realizado correctamente
            string ccelda;
            float ccel;
            try
            {
                ccelda = GridView1.Rows[0].Cells[3].Text;
                ccel = float.Parse(ccelda);
                // With Metlab 20, a cell reading 15 turns green and one reading 20 turns red.
                if (ccel < Metlab)
                {
                    GridView1.Rows[0].Cells[3].BackColor = Color.Green;
                    GridView1.Rows[0].Cells[3].ForeColor = Color.Black;
                    GridView1.Rows[0].Cells[3].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[0].Cells[3].BackColor = Color.Red;
                    GridView1.Rows[0].Cells[3].ForeColor = Color.White;
                    GridView1.Rows[0].Cells[3].Font.Bold = true;
                }
            }
            catch {
            }
            try
            {
                ccelda = GridView1.Rows[1].Cells[3].Text;
                ccel = float.Parse(ccelda);
                if (ccel < Metlab)
                {
                    GridView1.Rows[1].Cells[3].BackColor = Color.Green;
                    GridView1.Rows[1].Cells[3].ForeColor = Color.Black;
                    GridView1.Rows[1].Cells[3].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[1].Cells[3].BackColor = Color.Red;
                    GridView1.Rows[1].Cells[3].ForeColor = Color.White;
                    GridView1.Rows[1].Cells[3].Font.Bold = true;
                }
            }
            catch { }
            try
            {
                ccelda = GridView1.Rows[0].Cells[4].Text;
                ccel = float.Parse(ccelda);
                if (ccel < Metimg)
                {
                    GridView1.Rows[0].Cells[4].BackColor =Color.Green;
                    GridView1.Rows[0].Cells[4].ForeColor = Color.Black;
                    GridView1.Rows[0].Cells[4].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[0].Cells[4].BackColor = Color.Red;
                    GridView1.Rows[0].Cells[4].ForeColor = Color.White;
                    GridView1.Rows[0].Cells[4].Font.Bold = true;
                }
            }
            catch { }
                try
            {
                ccelda = GridView1.Rows[1].Cells[4].Text;
                ccel = float.Parse(ccelda);
                if (ccel < Metimg)
                {
                    GridView1.Rows[1].Cells[4].BackColor = Color.Green;
                    GridView1.Rows[1].Cells[4].ForeColor = Color.Black;
                    GridView1.Rows[1].Cells[4].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[1].Cells[4].BackColor = Color.Red;
                    GridView1.Rows[1].Cells[4].ForeColor = Color.White;
                    GridView1.Rows[1].Cells[4].Font.Bold = true;
                }
            }
            catch { }
            try
            {
                ccelda = GridView1.Rows[0].Cells[5].Text;
                ccel = float.Parse(ccelda);
                if (ccel < Metrem)
                {
                    GridView1.Rows[0].Cells[5].BackColor = Color.Green;
                    GridView1.Rows[0].Cells[5].ForeColor = Color.Black;
                    GridView1.Rows[0].Cells[5].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[0].Cells[5].BackColor = Color.Red;
                    GridView1.Rows[0].Cells[5].ForeColor = Color.White;
                    GridView1.Rows[0].Cells[5].Font.Bold = true;
                }
                
            }
                catch {
                }
            try
            {
                ccelda = GridView1.Rows[1].Cells[5].Text;
                ccel = float.Parse(ccelda);
                if (ccel < Metrem)
                {
                    GridView1.Rows[1].Cells[5].BackColor = Color.Green;
                    GridView1.Rows[1].Cells[5].ForeColor = Color.Black;
                    GridView1.Rows[1].Cells[5].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[1].Cells[5].BackColor = Color.Red;
                    GridView1.Rows[1].Cells[5].ForeColor = Color.White;
                    GridView1.Rows[1].Cells[5].Font.Bold = true;
                }
            }
            catch { }
            try
            {
                ccelda = GridView1.Rows[0].Cells[6].Text;
                ccel = float.Parse(ccelda);
                if (ccel < Metform)
                {
                    GridView1.Rows[0].Cells[6].BackColor =Color.Green;
                    GridView1.Rows[0].Cells[6].ForeColor = Color.Black;
                    GridView1.Rows[0].Cells[6].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[0].Cells[6].BackColor = Color.Red;
                    GridView1.Rows[0].Cells[6].ForeColor = Color.White;
                    GridView1.Rows[0].Cells[6].Font.Bold = true;
                }
            }
            catch { }
            try
            {
                ccelda = GridView1.Rows[1].Cells[6].Text;
                ccel = float.Parse(ccelda);
                if (ccel < Metform)
                {
                    GridView1.Rows[1].Cells[6].BackColor =Color.Green;
                    GridView1.Rows[1].Cells[6].ForeColor = Color.Black;
                    GridView1.Rows[1].Cells[6].Font.Bold = true;
                }
                else
                {
                    GridView1.Rows[1].Cells[6].BackColor = Color.Red;
                    GridView1.Rows[1].Cells[6].ForeColor = Color.White;
                    GridView1.Rows[1].Cells[6].Font.Bold = true;
                }
            }
                catch
            {
                }
 
        }

        /// <summary>
        /// Finds the session's ACTABLA row by Session["idautocontrol"], so Page_Load must have
        /// created it first, then overwrites its counts and percentages.
        /// </summary>
        protected void guardar()
        { 
            //Metodo para guardar cada vez que se haga un cambio o cuando se cierre el navegador
         float usoLab=Convert.ToInt32(Session["lab"]);
         // The counters are held as float so the divisions below give fractions instead of
         // truncating to 0.
         float usoImg=Convert.ToInt32(Session["img"]);
         float usoRem=Convert.ToInt32(Session["rem"]);
         float usoFor=Convert.ToInt32(Session["for"]);
         float proporcionLab;
         float proporcionImg;
         float proporcionRem;
         float proporcionFor;
         // This is 0 when no patient count has been set, since only Button9_Click writes
         // Session["pa"].
         int pacientes = Convert.ToInt32(Session["pa"]);
         try
         {
             // With no patients the ratio is 0 rather than a division by zero; 8 lab uses over 40
             // patients gives 0.2.
             proporcionLab = pacientes != 0 ? usoLab / pacientes : 0; 
         }
         catch (ArithmeticException)
         {
             proporcionLab = 0;
         }
         try
         {
             proporcionImg = pacientes != 0 ? usoImg / pacientes : 0;
         }
         catch (ArithmeticException)
         {
             proporcionImg = 0;
         }
         try
         {
             proporcionRem = pacientes != 0 ? usoRem / pacientes : 0;
         }
         catch (ArithmeticException)
         {
             proporcionRem = 0;
         }
         try
         {
             proporcionFor = pacientes != 0 ? usoFor / pacientes : 0;
         }
         catch (ArithmeticException)
         {
             proporcionFor = 0;
         }
         ACTABLA registro = ACTABLA.FindById(Convert.ToInt32(Session["idautocontrol"]));
            // Stored as a whole percent rounded to nearest: 0.2 becomes 20, and 3 / 7 = 0.4286
            // becomes 43.
            registro.LAB= Convert.ToInt32(proporcionLab*100);
            registro.IMG = Convert.ToInt32(proporcionImg*100);
            registro.REM = Convert.ToInt32(proporcionRem*100);
            registro.FOR = Convert.ToInt32(proporcionFor*100);
            // The raw patient count and usage counts are stored next to the percentages they were
            // derived from.
            registro.NUMPACIENTES = Convert.ToInt32(Session["pa"]);
            registro.NUMLAB = Convert.ToInt32(Session["lab"]);
            registro.NUMIMG = Convert.ToInt32(Session["img"]);
            registro.NUMREM = Convert.ToInt32(Session["rem"]);
            registro.NUMFOR = Convert.ToInt32(Session["for"]);
            registro.Save();
        }

        /// <summary>
        /// Compares row 0 of GridView2 (values) with row 1 (targets) for columns 2 to 16, 15
        /// columns in all. A value strictly above its target gets green with black bold text,
        /// otherwise red with white bold text; 12 against 10 is green, and 10 against 10 is red.
        /// One try wraps the whole loop, so the first missing cell or unparsable text stops it and
        /// later columns stay unstyled.
        /// </summary>
        protected void colorpypFami()
        { 
        //metodo para colorear las celdas de Frecuencia Familiar donde se supero la meta
            try
            {
                for (int ff = 2; ff < 17; ff++)
                {
                    string textoValor = ""; float valor = 0;
                    string textoMeta = ""; float meta = 0;
                    textoValor = GridView2.Rows[0].Cells[ff].Text;
                    textoMeta = GridView2.Rows[1].Cells[ff].Text;

                    valor = float.Parse(textoValor);
                    meta = float.Parse(textoMeta);
                    if (valor > meta)
                    {
                        GridView2.Rows[0].Cells[ff].BackColor = Color.Green;
                        GridView2.Rows[0].Cells[ff].ForeColor = Color.Black;
                        GridView2.Rows[0].Cells[ff].Font.Bold = true;
                    }
                    else
                    {
                        GridView2.Rows[0].Cells[ff].BackColor = Color.Red;
                        GridView2.Rows[0].Cells[ff].ForeColor = Color.White;
                        GridView2.Rows[0].Cells[ff].Font.Bold = true;
                    }
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Applies the same styling to row 0 of GridView3, columns 2 to 16, but against a fixed
        /// target of 0.000 with the test reversed: 0 or any negative value is green, and any
        /// positive value is red. As in colorpypFami, one failure ends the loop.
        /// </summary>
        protected void colorpypNeps()
        { 
        //metodo para colorear las celdas de NEPS donde se supero la meta
            try
            {
                for (int ff = 2; ff < 17; ff++)
                {
                    string textoValor = "";float valor = 0;

                      string textoMeta = ""; float meta = 0;
                     
                     textoValor = GridView3.Rows[0].Cells[ff].Text;

                    textoMeta = "0.000";

                    

                    valor = float.Parse(textoValor);
                    meta = float.Parse(textoMeta);
                        if (valor <= meta)
                        {
                            GridView3.Rows[0].Cells[ff].BackColor = Color.Green;
                            GridView3.Rows[0].Cells[ff].ForeColor = Color.Black;
                            GridView3.Rows[0].Cells[ff].Font.Bold = true;
                        }
                        else
                        {
                            GridView3.Rows[0].Cells[ff].BackColor = Color.Red;
                            GridView3.Rows[0].Cells[ff].ForeColor = Color.White;
                            GridView3.Rows[0].Cells[ff].Font.Bold = true;
                        }
                }
            }
            catch
            {
            }
        }
    }
}
