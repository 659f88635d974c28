using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using dalsavan.Properties;

namespace dalsavan.Tests
{
    /// <summary>
    /// The settings as a user meets them: each test starts Form1 on the first-start defaults (no
    /// saved settings yet), and the user's saved settings are put back after it.
    /// </summary>
    public class SettingsTests : Poste
    {
        // Field initialisers run before Poste builds Form1, which reads the settings.
        private readonly Dictionary<string, object> avant = PremierDemarrage();

        /// <summary>Puts every setting at its default in memory; returns the values it replaced.</summary>
        internal static Dictionary<string, object> PremierDemarrage()
        {
            Dictionary<string, object> avant = new Dictionary<string, object>();
            foreach (SettingsProperty p in Settings.Default.Properties)
            {
                avant[p.Name] = Settings.Default[p.Name];
                Settings.Default[p.Name] = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString((string)p.DefaultValue);
            }
            return avant;
        }

        public override void Dispose()
        {
            base.Dispose();
            Restaurer(avant);
        }

        internal static void Restaurer(Dictionary<string, object> avant)
        {
            foreach (KeyValuePair<string, object> v in avant) Settings.Default[v.Key] = v.Value;
            Settings.Default.Save();
        }

        /// <summary>A raw profile (.dat: pixel index and value on each line).</summary>
        private double[] Profil(string nom)
        {
            List<double> p = new List<double>();
            foreach (string l in File.ReadAllLines(Path.Combine(dir, nom + ".dat"))) p.Add(double.Parse(l.Split(' ')[1]));
            return p.ToArray();
        }

        [Fact]
        public void A_value_set_in_Reglages_is_saved_at_close_and_shown_by_the_next_window()
        {
            string force = new Random().Next(101, 999).ToString();
            Saisir("txtForceCosmique", force);

            f.Close();
            Settings.Default.Reload(); // drops what is only in memory: the next window reads the saved file

            using (Form1 suivante = new Form1())
                Assert.Equal(force, Champ<TextBox>(suivante, "txtForceCosmique").Text);
        }

        [Fact]
        public void At_first_start_the_SA_tab_and_the_extraction_give_the_spectrum_of_the_binning_zone()
        {
            // SA: order 0 (a star) at column 15, row 50 (1-based) on a sky of 100; its spectrum
            // on rows 48-52 from column 31 on adds 20 per 0-based column i. The sky zones of the
            // first binning preset (8 to 40 rows away) hold sky only, and the 12-row band holds
            // the 5 spectrum rows: 100 i per column, normalised by the last one, 7900.
            Ecrire("sa1", 80, 100, (i, j) => 100 + (int)(2000 * Math.Exp(-((i - 14) * (i - 14) + (j - 49) * (j - 49)) / 2.0))
                + (i >= 30 && j >= 47 && j <= 51 ? 20 * i : 0), 60);
            Saisir("txt_SA_INPUT", "sa");
            Saisir("txt_SA_OBJET", "etoile");
            Saisir("txt_SA_Nombre", "1");
            Saisir("txt_SA_CX", "14");
            Saisir("txt_SA_CY", "49");
            Saisir("txt_SA_X0", "15");
            Saisir("txt_SA_Y0", "50");
            Clic("btn_SAGeo");

            Assert.Equal("50", Champ<TextBox>("txtProPosY").Text);
            Assert.Equal(800, Lire("etoile_2D").pic[40 + 49 * 80]);
            double[] p = Profil("etoile_raw");
            for (int i = 0; i < 80; i++)
                if (i < 10 || i > 18) Assert.Equal(i >= 30 ? i / 79.0 : 0, p[i], 9);

            // Outils > Spectre 2, extraction: 12 rows of i + 1 around row 15, normalised by the
            // largest sum; the last two columns are lost to the slant interpolation.
            Ecrire("trace", 20, 30, (i, j) => i + 1, 60);
            Saisir("txtExtractProfilEntree", "trace");
            Saisir("txtExtractProfilSortie", "profil");
            Saisir("txtExtractProfilDark", "");
            Saisir("txtExtractProfilOffset", "");
            Saisir("txtProPosY", "15");
            Clic("btnExtractProfil");

            p = Profil("profil");
            for (int i = 0; i < 18; i++) Assert.Equal((i + 1) / 18.0, p[i], 9);
        }

        [Fact]
        public void At_first_start_the_reduction_flags_only_the_cosmic_ray_and_the_optimal_binning_gives_the_flux()
        {
            // A clean frame (sky 50, noise of +-20) with one cosmic-ray hit of 3000 and a spectrum
            // on row 70 of 1000 exp(-d²/4) (truncated per row: 3538 per column).
            Random r = new Random(1);
            Ecrire("obj1", 200, 120, (i, j) => 50 + r.Next(-20, 21) + (i == 90 && j == 52 ? 3000 : 0)
                + (int)(1000 * Math.Exp(-(j - 70) * (j - 70) / 4.0)), 60);
            Saisir("txtProIn", "obj");
            Saisir("txtProNb", "1");
            Saisir("txtOutObjet", "etoile");
            Saisir("txtProPosY", "71");
            foreach (string c in new[] { "txtProOffset", "txtProDark", "txtProFlat", "txtProCosme" }) Saisir(c, "");
            Champ<CheckBox>("chkEtalonnageSpectral").Checked = false;
            Champ<CheckBox>("chkRayonsCosmiques").Checked = true;
            Champ<CheckBox>("chkBinOpt").Checked = true;
            Clic("btnGoPro");

            Assert.Contains("Nombre de rayons cosmiques trouvé : 1\r\n", Champ<TextBox>("txtOutInfo").Text);
            Assert.Equal(32767, Lire("@map1").pic[90 + 52 * 200]);
            // The optimal binning (rejection coefficient, read noise and gain at their defaults)
            // gives the flux within the noise of a 13-row sum (about 45), also on the 12 columns at
            // each end (single-column estimate) but for the outermost ones that the geometric
            // corrections of the reduction leave empty.
            double[] p = Profil("@etoile");
            for (int i = 9; i < 189; i++) Assert.InRange(p[i], 3538 - 150, 3538 + 150);
        }

        [Fact]
        public void At_first_start_the_cosmic_ray_search_leaves_a_sky_above_the_threshold_alone_at_the_band_edges()
        {
            // The same frame on a sky of 150, over the default threshold 100. The search band is
            // rows 6 to 115 (row 71 +- 40 +- 25, clamped), its median filter rows 8 to 113.
            Random r = new Random(1);
            Ecrire("obj1", 200, 120, (i, j) => 150 + r.Next(-20, 21) + (i == 90 && j == 52 ? 3000 : 0)
                + (int)(1000 * Math.Exp(-(j - 70) * (j - 70) / 4.0)), 60);
            Saisir("txtProIn", "obj");
            Saisir("txtProNb", "1");
            Saisir("txtOutObjet", "etoile");
            Saisir("txtProPosY", "71");
            foreach (string c in new[] { "txtProOffset", "txtProDark", "txtProFlat", "txtProCosme" }) Saisir(c, "");
            Champ<CheckBox>("chkEtalonnageSpectral").Checked = false;
            Champ<CheckBox>("chkRayonsCosmiques").Checked = true;
            Clic("btnGoPro");

            Assert.Contains("Nombre de rayons cosmiques trouvé : 1\r\n", Champ<TextBox>("txtOutInfo").Text);
            Assert.Equal(0, Lire("@map1").pic[90 + 6 * 200]);
        }

        [Fact]
        public void At_first_start_the_manual_plot_runs_gnuplot_and_writes_a_png_of_the_default_size()
        {
            // The plot code looks for bin\ or binary\pgnuplot.exe; without the mapping it shows a message box and waits.
            Assert.Equal("all", Environment.GetEnvironmentVariable("MONO_IOMAP"));
            // A gnuplot folder laid out as the settings tab names it: std.gnu beside binary/pgnuplot.exe (stubs/gnuplot/).
            string g = Path.Combine(dir, "gnuplot") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(g + "binary");
            File.Copy(Path.Combine(WebTests.Stubs(), "gnuplot", "std.gnu"), g + "std.gnu");
            File.Copy(Path.Combine(WebTests.Stubs(), "gnuplot", "binary", "pgnuplot.exe"), Path.Combine(g, "binary", "pgnuplot.exe"));
            FITS h = new FITS();
            h.crval1 = 6500.0;
            h.cdelt1 = 50.0;
            h.crpix1 = 1;
            Assert.Equal(0, new FileIO().writeFits_Bess(Path.Combine(dir, "spec.fits"), new float[] { 1f, 0.4f, 1.1f }, h));

            Saisir("txtPathGnuplot", g);
            Saisir("txtPlot2In", "spec");
            Saisir("txtPlot2Out", "graph");
            Saisir("txtPlot2X1", "6500");
            Saisir("txtPlot2Y1", "0");
            Saisir("txtPlot2X2", "6600");
            Saisir("txtPlot2Y2", "1.2");
            Champ<CheckBox>("chk2axes").Checked = false;
            Clic("btnPlot2Go");

            Assert.Empty(Messages);
            using (Image png = Image.FromFile(Path.Combine(dir, "graph.png")))
                Assert.Equal(new Size(800, 600), png.Size);
        }
    }
}
