using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The windows of the Profil tab: star database, instrument response and dispersion fit.
    /// </summary>
    public class WindowTests : Poste
    {
        /// <summary>
        /// Sets the database folder in Réglages (with hd74280.dat, the mark of an installed
        /// database) and opens the database window with the Profil tab's button.
        /// </summary>
        private Form OuvrirBase(string db)
        {
            Directory.CreateDirectory(db);
            File.WriteAllText(Path.Combine(db, "hd74280.dat"), "4000 1\n");
            Saisir("txtDataBase", db);
            Clic("btn_DisplayDataBase");
            return Champ<Form>("frm_display_database");
        }

        [Fact]
        public void Star_database_window_loads_the_Sun_and_Vega_spectra()
        {
            string db = Path.Combine(dir, "db");
            Form w = OuvrirBase(db);
            File.WriteAllLines(Path.Combine(db, "sun.dat"), Enumerable.Range(0, 50).Select(k => (5000 + 2 * k) + " " + (10 + k)));
            // Véga loads the second telluric reference, a FITS spectrum
            EcrireProfil("vega", 40, 6500, 0.5, l => 1 + (l - 6500) / 100);
            File.Move(Fichier("vega"), Path.Combine(db, "telluric_a2.fit"));

            Clic(Champ<Button>(w, "btnSun"));
            double[,] p = Champ<double[,]>("profil_courant");
            Assert.Equal(50, p.GetLength(0));
            Assert.Equal(5098, p[49, 0]);
            Assert.Equal(59, p[49, 1]);

            Clic(Champ<Button>(w, "btnVega"));
            p = Champ<double[,]>("profil_courant");
            Assert.Equal(40, p.GetLength(0));
            Assert.Equal(6519.5, p[39, 0], 4);
            Assert.Equal(1.195, p[39, 1], 4);
            Assert.Empty(Messages);
        }

        [Fact]
        public void Star_database_window_shows_the_neon_line_chart()
        {
            string db = Path.Combine(dir, "db");
            Form w = OuvrirBase(db);
            using (Bitmap b = new Bitmap(60, 30))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.White);
                b.SetPixel(10, 5, Color.Red);
                b.Save(Path.Combine(db, "neon_vis.png"), ImageFormat.Png);
            }
            Clic(Champ<Button>(w, "btnNeon"));

            Form chart = Application.OpenForms.Cast<Form>().Single(x => x.Text == "Neon (vis)");
            Bitmap shown = (Bitmap)chart.Controls.OfType<PictureBox>().Single().Image;
            Assert.Equal(new Size(60, 30), shown.Size);
            Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(10, 5).ToArgb());
        }

        [Fact]
        public void Instrument_response_divides_the_profile_by_the_star_chosen_in_the_list_or_typed_by_name()
        {
            EcrireProfil("obj", 21, 4000, 5, l => 1000);
            ChargerProfil("obj");
            Clic("btn_Reponse");
            Form r = Champ<Form>("frm_reponse");
            // "Choisir spectre..." opens the star list as a modal window: choose the A0V star it
            // opens on (without an installed database, its spectrum is written to the working folder)
            Timer choix = new Timer { Interval = 50 };
            choix.Tick += (s, e) =>
            {
                foreach (Form x in Application.OpenForms)
                    if (x is SelectDataBase) { choix.Stop(); Clic(Champ<Button>(x, "btnPickles")); return; }
            };
            choix.Start();
            Clic(Champ<Button>(r, "btnSelectSpectre"));
            Champ<TextBox>(r, "textFiltre").Text = "0";
            Champ<TextBox>(r, "textVitesse").Text = "0";
            Clic(Champ<Button>(r, "btn_Comparaison"));
            Assert.Empty(Messages);
            // the same star typed by its name alone is looked for in the working folder
            Champ<TextBox>(r, "txtSpectreReference").Text = "P_A0V.dat";
            Clic(Champ<Button>(r, "btn_Comparaison"));
            Clic(Champ<Button>(r, "btnOK"));
            Assert.Empty(Messages);

            string[] star = File.ReadAllLines(Path.Combine(dir, "P_A0V.dat"));
            double[,] p = Champ<double[,]>("profil_courant");
            for (int k = 0; k < 21; k += 5)
            {
                // the star's grid starts at 3500 A by 5 A: 4000 A is its line 100
                string[] col = star[100 + k].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(4000 + 5 * k, double.Parse(col[0]));
                Assert.Equal(1000 / double.Parse(col[1]), p[k, 1], 6);
            }
        }

        [Fact]
        public void Dispersion_window_fits_a_polynomial_through_the_lines()
        {
            EcrireProfil("pix", 900, 1, 1, x => 100);
            ChargerProfil("pix");
            Clic("btn_Dispersion");
            Form d = Champ<Form>("frm_dispersion");
            Champ<CheckBox>(d, "chkManuel").Checked = true;
            Champ<RadioButton>(d, "radioOrdre2").Checked = true;
            // lines of lambda = 6000 + 2 x + 0.001 x^2, where x is the position + 1
            double[] pos = { 99, 299, 499, 799 };
            for (int k = 0; k < pos.Length; k++)
            {
                double x = pos[k] + 1;
                Champ<TextBox>(d, "txtLambda" + (k + 1)).Text = (6000 + 2 * x + 0.001 * x * x).ToString();
                Champ<TextBox>(d, "txtPos" + (k + 1)).Text = pos[k].ToString();
            }
            for (int k = pos.Length + 1; k <= 13; k++) Champ<TextBox>(d, "txtLambda" + k).Text = "";
            Clic(Champ<Button>(d, "btnComputePoly"));

            Assert.Equal(6000, double.Parse(Champ<TextBox>(d, "txtCalib_A0").Text), 3);
            Assert.Equal(2, double.Parse(Champ<TextBox>(d, "txtCalib_A1").Text), 7);
            Assert.Equal(0.001, double.Parse(Champ<TextBox>(d, "txtCalib_A2").Text), 9);
            Assert.Equal(0, double.Parse(Champ<TextBox>(d, "txtCalib_A3").Text));
            Assert.Contains("RMS = 0.000", Champ<TextBox>(d, "txtOutInfo").Text);
            Assert.Empty(Messages);
        }
    }
}
