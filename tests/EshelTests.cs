using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Instrument tab: the eShel and VHIRES reductions, from small synthetic echelle frames to the
    /// calibrated spectrum, on the first-start settings (those the user has not typed).
    /// </summary>
    public class EshelTests : Poste
    {
        private readonly Dictionary<string, object> avant = SettingsTests.PremierDemarrage();

        public override void Dispose()
        {
            base.Dispose();
            SettingsTests.Restaurer(avant);
        }

        // Synthetic eShel: 79 grooves/mm, alpha 63 deg, gamma 0, 12 mm focal length, 9 um pixels,
        // 200 x 110 frames; orders 36..33 lie on rows 25, 45, 65, 85.
        private const int L = 200, H = 110;

        /// <summary>Wavelength at the 1-based column px of order k (the grating law of the setup window).</summary>
        private static double Lambda(int k, double px)
        {
            double a = 63 * Math.PI / 180, b = a + (px - L / 2.0) * 0.009 / 12;
            return 1e7 * (Math.Sin(a) + Math.Sin(b)) / k / 79;
        }

        /// <summary>0-based column of the wavelength lambda in order k (inverse of Lambda).</summary>
        private static double Colonne(int k, double lambda)
        {
            double a = 63 * Math.PI / 180;
            return (Math.Asin(k * 79 * lambda / 1e7 - Math.Sin(a)) - a) * 12 / 0.009 + L / 2.0 - 1;
        }

        private static double Ordres(int j, Func<int, double> flux)
        {
            double s = 100;
            for (int k = 33; k <= 36; k++) s += flux(k) * Math.Exp(-Math.Pow(j - (85 - 20 * (k - 33)), 2) / 4.5);
            return s;
        }

        private static double Raie(double i, double c, double sigma)
        {
            double e = Math.Exp(-(i - c) * (i - c) / (2 * sigma * sigma));
            return e > 0 ? e : 0;   // 0 for a wavelength that the order does not reach (NaN column)
        }

        /// <summary>Types each "name=value" of champs into the text box, check box (True/False) or radio button of the window.</summary>
        private static void Remplir(object fenetre, params string[] champs)
        {
            foreach (string c in champs)
            {
                string[] v = c.Split('=');
                Control t = Champ<Control>(fenetre, v[0]);
                if (t is CheckBox) ((CheckBox)t).Checked = bool.Parse(v[1]);
                else if (t is RadioButton) ((RadioButton)t).Checked = bool.Parse(v[1]);
                else t.Text = v[1];
            }
        }

        /// <summary>Centroid of the line near lambda0, over lambda0 +- demi, above the lowest value there.</summary>
        private static double Centre(double[,] p, double lambda0, double demi)
        {
            double fond = double.MaxValue, somme = 0, moment = 0;
            for (int k = 0; k < p.GetLength(0); k++)
                if (Math.Abs(p[k, 0] - lambda0) < demi) fond = Math.Min(fond, p[k, 1]);
            for (int k = 0; k < p.GetLength(0); k++)
                if (Math.Abs(p[k, 0] - lambda0) < demi) { somme += p[k, 1] - fond; moment += (p[k, 1] - fond) * p[k, 0]; }
            return moment / somme;
        }

        [Fact]
        public void eShel_reduction_puts_an_emission_line_of_the_object_at_its_wavelength_in_the_merged_spectrum()
        {
            // Lamp lines at these 0-based columns of each order; those in the overlaps of two
            // orders show in both, as on a real frame.
            double[] raies = Enumerable.Range(33, 4).SelectMany(k => new[] { 40, 60, 80, 100, 120, 140, 160 }.Select(c => Lambda(k, c + 1))).ToArray();
            Directory.CreateDirectory(Path.Combine(dir, "calib"));
            File.WriteAllLines(Path.Combine(dir, "calib", "def_order.lst"), Enumerable.Range(33, 4).Select(k => k + " 10 190 0"));
            File.WriteAllLines(Path.Combine(dir, "calib", "lines.lst"), raies.Select(r => r.ToString("R")));
            Ecrire("tung", L, H, (i, j) => (int)Ordres(j, k => 3000));
            Ecrire("thar", L, H, (i, j) => (int)Ordres(j, k => 10 + raies.Sum(r => 4000 * Raie(i, Colonne(k, r), 1.2))));
            double c0 = 110.4, lambda0 = Lambda(34, c0 + 1);
            // A noisy sky in the first 10 rows, away from the orders, for the cosmic-ray filter.
            Random alea = new Random(1);
            Ecrire("obj-1", L, H, (i, j) => (int)Ordres(j, k => 1000 + (k == 34 ? 3000 * Raie(i, c0, 1.5) : 0)) + (j < 10 ? alea.Next(-5, 6) : 0), 300);
            Ecrire("calib/off", L, H, (i, j) => 0);
            Ecrire("calib/dk", L, H, (i, j) => 0, 300);
            Ecrire("calib/fl", L, H, (i, j) => 1000);

            // Only the instrument is typed in the setup window: binning, line search and its passes,
            // rejection, gain, read noise, cosmic threshold, overlap and name of the spectral
            // domains keep their first-start values.
            Clic("btnSetupESHEL");
            DisplaySetupeShel w = Champ<DisplaySetupeShel>("frm_setup_eshel");
            Assert.True(Champ<Button>(w, "btnFermer").Bottom <= w.ClientSize.Height, "Fermer cut off: " + w.ClientSize);
            Remplir(w, "chkAutoOrdres=True", "txtOrdreStart=33", "txtOrdreEnd=36", "txtOrdreRef=34", "txtRefY=66", "txtSeuil=500",
                "txtRefWave=" + Lambda(34, 101).ToString("R"), "txtRefWaveX=101", "txtAlpha=63", "txtGamma=0", "txtNbTraits=79",
                "txtFocale=12", "txtPixel=9", "txtTailleX=200", "txtTailleY=110", "txtResolution=10000",
                "txtNumeroOrdre=34", "txtLambda0=" + Lambda(34, 101).ToString("R"));
            Clic(Champ<Button>(w, "btnDefLambda"));   // the domains the orders are cropped to before the merge
            Clic("btnSetupESHEL");
            Remplir(f, "txtEshelNom=obj-", "txtEshelNombre=1", "txtEshelObjet=Test Star", "txtEshelOffset=off", "txtEshelDark=dk",
                "txtEshelPRNU=fl", "txtEshelTUNG=tung", "txtEshelTHAR=thar", "txtNormeLambda1=6600", "txtNormeLambda2=6630",
                "chkEshelOptBin=True", "chkEshelCosmique=True");
            Clic("btnEshelGo");

            string sortie = Champ<TextBox>("txtLoadNameNorm").Text, info = Champ<TextBox>("txtOutInfo17").Text;
            Assert.True(sortie == "_teststar_20240501_917_full" && Messages.Count == 0, string.Join("\n", Messages) + info);
            Assert.Contains("Détourage des spectres", info);
            Assert.Equal(0, Lire("@map1").pic.Take(10 * L).Max());   // no sky pixel taken for a cosmic ray
            double[,] p = LireProfil(sortie);
            double min = double.MaxValue, max = 0;
            for (int k = 0; k < p.GetLength(0); k++)
            {
                // Away from the line, the object divided by the flat is flat: the merged spectrum is
                // the black body of the lamp at the first-start temperature (2856 K), up to a scale,
                // also at the ends of the orders where they overlap (optimal binning keeps their flux).
                double r = p[k, 1] * Math.Pow(p[k, 0], 5) * (Math.Exp(14387.69e4 / p[k, 0] / 2856) - 1);
                Assert.True(r > 0 && r < double.PositiveInfinity, p[k, 0] + ": " + p[k, 1]);
                if (Math.Abs(p[k, 0] - lambda0) > 10) { min = Math.Min(min, r); max = Math.Max(max, r); }
            }
            Assert.InRange(max / min, 1, 1.01);
            Assert.Equal("K", Champ<Label>("label566").Text);   // the unit shown after the temperature
            // The dispersion is about 1.3 A per pixel: the line comes out within a tenth of it.
            Assert.InRange(Centre(p, lambda0, 4), lambda0 - 0.13, lambda0 + 0.13);
        }

        // VHIRES geometry as the reduction knows it: row of each order 24..41 from order 25 and the
        // shift of its lines, in 9.08 um pixels for a 450 mm focal length (here 18.16 um pixels,
        // 328 mm). The lines of order m follow lambda = A(m) + B(m) * (column - k - shift).
        private static readonly int[] RangV = { 34, 0, -35, -73, -112, -153, -197, -243, -291, -342, -394, -451, -509, -572, -638, -715, -791, -871 };
        private static readonly int[] DecalageV = { -5, -2, 0, 8, 13, 22, 28, 33, 41, 48, 57, 64, 70, 81, 90, 97, 112, 120 };
        private const double EchelleV = 0.5 * 328 / 450;

        private static double LambdaV(int m, double c)
        {
            Func<int, double> a = o => 1e7 * (Math.Sin(65.083 * Math.PI / 180) + Math.Sin(64.083 * Math.PI / 180)) / o / 110;
            Func<int, double> b = o => 1e7 * 0.01816 * Math.Cos(64.083 * Math.PI / 180) / o / 110 / 328;
            double k = Math.Round(80 - (6570 - a(25)) / b(25));   // the reference line 6570 A at column 80 of order 25
            return a(m) + b(m) * (c - k - DecalageV[m - 24] * EchelleV);
        }

        [Fact]
        public void VHIRES_reduction_puts_an_emission_line_of_the_object_at_its_wavelength_in_order_25()
        {
            const int W = 160, HV = 365;
            int[] raies = { 30, 65, 100, 135 };   // 0-based columns of the lamp lines of every order
            Directory.CreateDirectory(Path.Combine(dir, "calib"));
            for (int m = 24; m <= 41; m++)
                File.WriteAllLines(Path.Combine(dir, "calib", "order" + m + ".lst"),
                    new[] { "2", "0.044" }.Concat(raies.Select(c => LambdaV(m, c).ToString("R"))));
            Func<int, Func<int, double>, int> ordres = (j, flux) =>
            {
                double v = 0;
                for (int m = 24; m <= 41; m++) v += flux(m) * Raie(j, (int)(RangV[m - 24] * EchelleV + 335.5), 1.5);
                return (int)v;
            };
            Ecrire("calib/off", W, HV, (i, j) => 100);
            Ecrire("calib/dk", W, HV, (i, j) => 10, 300);
            Ecrire("calib/fl", W, HV, (i, j) => 1000);
            Ecrire("tung", W, HV, (i, j) => ordres(j, m => 2000));
            Ecrire("thar", W, HV, (i, j) => ordres(j, m => raies.Sum(c => 3000 * Raie(i, c, 1.2))));
            double c0 = 90.4, lambda0 = LambdaV(25, c0);
            Ecrire("obj-1", W, HV, (i, j) => 110 + ordres(j, m => 1000 + (m == 25 ? 2000 * Raie(i, c0, 1.5) : 0)), 300);

            Remplir(f, "txtVHIRESNom=obj-", "txtVHIRESNombre=1", "txtVHIRESObjet=Test Star", "txtVHIRESOffset=off",
                "txtVHIRESDark=dk", "txtVHIRES_PRNU=fl", "textVHIRESCosmetique=", "txtVHIRESReponse=", "txtVHIRESTung=tung",
                "txtVHIRESThAr=thar", "txtVHIRESpixel=" + 18.16, "txtVHIRESbinning=1", "txtVHIRESRefX=80", "txtVHIRESRefY=335",
                "textVHIRESrefLambda=6570", "textVHIRESDecalage=0", "txtForceCosmique=1", "txtVHIRES_RV=0",
                "chkVHIRESVerif=False", "chkVHIRESCosmique=False", "chkVHIRESNorme=False", "chkVHIRESDivTung=True",
                "chkVHIRES_CCF=False", "radioVHIRESmedian1=True", "radioInterpolSpline=True");
            Clic("btnVHIRESGo");

            string sortie = Champ<TextBox>("txtLoadNameNorm").Text;
            // No message: the background bands lie inside the band cut around each order.
            Assert.True(sortie == "_teststar_20240501_917_25" && Messages.Count == 0, string.Join("\n", Messages) + Champ<TextBox>("txtOutInfo170").Text);
            double[,] p = LireProfil(sortie);
            for (int k = 0; k < p.GetLength(0); k++)
                Assert.True(p[k, 1] > 0 && p[k, 1] < double.PositiveInfinity, p[k, 0] + ": " + p[k, 1]);
            // The dispersion is 0.088 A per pixel: the line comes out within a tenth of it.
            Assert.InRange(Centre(p, lambda0, 0.4), lambda0 - 0.0088, lambda0 + 0.0088);
        }
    }
}
