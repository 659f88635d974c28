using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The eShel setup, LISA assistant and header windows of Form1.
    /// WinForms needs a display: run under Xvfb (DISPLAY=:99); Form1 joins the working folder
    /// with a backslash, so Mono needs MONO_IOMAP=all.
    /// </summary>
    public class DialogTests1
    {
        private static T Champ<T>(object o, string nom)
        {
            return (T)o.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Clic(Button b)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(b, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void Header2D_closed_from_its_window_resets_its_button_and_hands_the_edit_to_Form1()
        {
            Form1 f1 = new Form1();
            Button b = Champ<Button>(f1, "btn_header_2D");
            Clic(b);
            DisplayHeader2D w = Champ<DisplayHeader2D>(f1, "frm_header_2D");
            Assert.True(w.Visible);
            foreach (DataGridViewRow r in Champ<DataGridView>(w, "gridHeader").Rows)
                if ((string)r.Cells[0].Value == "OBJNAME") r.Cells[1].Value = "m42";
            Clic(Champ<Button>(w, "btnFermer"));
            Assert.False(w.Visible);
            Assert.Equal(System.Drawing.Color.Black, b.ForeColor);
            Assert.Equal("m42", Champ<FITS_2D>(f1, "header_2D_courant").objname);
            f1.Dispose();
        }

        [Fact]
        public void AssistantLISA_automatic_naming_counts_the_star_images_for_the_average()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lisa" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Naming loads the first image of the sequence into the calibration tab.
                IMAGE img = new IMAGE();
                img.imax = 64; img.jmax = 64;
                img.pic = new int[64 * 64];
                FITS_2D h = new FITS_2D();
                h.date_obs = ""; h.date_end = ""; h.objname = ""; h.observer = ""; h.telescop = "";
                h.swcreate = ""; h.sitename = ""; h.sitelong = ""; h.sitelat = ""; h.siteelev = "";
                h.comment1 = ""; h.comment2 = "";
                FileIO io = new FileIO();
                Assert.True(io.writeFits32(Path.Combine(dir, "vega-1" + Global.FITS), img, h));
                Assert.True(io.writeFits32(Path.Combine(dir, "vega-2" + Global.FITS), img, h));
                Form1 f1 = new Form1();
                Champ<TextBox>(f1, "txtPath").Text = dir;
                AssistantLISA a = Champ<AssistantLISA>(f1, "frm_assistant_LISA1");
                a.AUTO_IMAGE = "vega";
                a.AUTO_OBJET = "Vega";
                Clic(Champ<Button>(a, "btnNomAuto"));
                Assert.Equal("vega-", a.GEN_MOYENNE);
                Assert.Equal("2", a.NB_MOYENNE);
                f1.Dispose();
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SetupeShel_hands_back_the_settings_and_reads_a_non_number_as_invalid()
        {
            // Form1 fills the window from the settings; Process_eShel reads it and rejects any
            // value below 0 as "not valid".
            DisplaySetupeShel f = new DisplaySetupeShel();
            f.REFY = 512;
            f.PIXEL = 9;
            Assert.Equal(512, f.REFY);
            Assert.Equal(9.0, f.PIXEL);

            Champ<TextBox>(f, "txtRefY").Text = "5x2";
            Assert.Equal(-1, f.REFY);
        }

        [Fact]
        public void HeaderFits_keeps_a_numeric_keyword_open_until_it_is_a_number()
        {
            DisplayHeaderFits f = new DisplayHeaderFits();
            f.CRVAL1 = 6500.5;
            f.Show();
            DataGridView g = Champ<DataGridView>(f, "gridHeader");
            g.CurrentCell = g.Rows[4].Cells[1];     // CRVAL1
            g.BeginEdit(true);
            g.EditingControl.Text = "abc";
            Assert.False(g.EndEdit());
            g.EditingControl.Text = "6501";
            Assert.True(g.EndEdit());
            Assert.Equal(6501.0, f.CRVAL1);
            f.Close();
        }
    }
}
