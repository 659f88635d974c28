using System;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The standard reduction of the Général tab, run from the Résumé tab's button.
    /// </summary>
    public class ReductionTests : Poste
    {
        private static double Gauss(double x, double x0, double s)
        {
            return Math.Exp(-(x - x0) * (x - x0) / (2 * s * s));
        }

        /// <summary>
        /// Star series with H alpha 60 % deep (sigma 1.384 A) on row 31 (0-based), over offset 100 + dark 30 + sky 50,
        /// and a neon lamp, with lambdaRef at column colRef (0-based) and pas A per pixel; offset 100,
        /// dark 30 in 60 s (5 in the lamp's 10 s), even flat. Reduced in the given mode of comboMode;
        /// returns the normalised profile and the centroid of the line's depth within 8 A of H alpha.
        /// </summary>
        private double[,] Reduire(int mode, string pixel, double pas, double lambdaRef, double colRef, double[] neon, out double centre)
        {
            Preparer(mode, pixel, pas, lambdaRef, colRef, neon);
            Clic("btnGoPro");

            double[,] p = LireProfil(Champ<TextBox>("txtLoadNameNorm").Text);
            double somme = 0, moment = 0;
            for (int k = 0; k < p.GetLength(0); k++)
                if (Math.Abs(p[k, 0] - 6562.8) < 8)
                {
                    somme += 1 - p[k, 1];
                    moment += (1 - p[k, 1]) * p[k, 0];
                }
            centre = moment / somme;
            Assert.Empty(Messages);
            return p;
        }

        /// <summary>Writes the frames and fills the Général tab and the binning window for Reduire.</summary>
        private void Preparer(int mode, string pixel, double pas, double lambdaRef, double colRef, double[] neon)
        {
            Func<double, double> colonne = l => colRef + (l - lambdaRef) / pas;
            int largeur = (int)colonne(neon[neon.Length - 1]) + 40;
            double ha = colonne(6562.8);
            for (int k = 1; k <= 3; k++)
                Ecrire("star" + k, largeur, 64, (i, j) => (int)(180 + (1800 + 100 * k) * Gauss(j, 31, 1.5) * (1 - 0.6 * Gauss(i, ha, 1.384 / pas))), 60);
            Ecrire("neon", largeur, 64, (i, j) =>
            {
                double v = 125;
                foreach (double l in neon) v += 3000 * Gauss(i, colonne(l), 1.2);
                return (int)v;
            }, 10);
            Ecrire("offset", largeur, 64, (i, j) => 100);
            Ecrire("dark", largeur, 64, (i, j) => 30, 60);
            Ecrire("flat", largeur, 64, (i, j) => 10000);

            Champ<ComboBox>("comboModel").SelectedIndex = 0;
            Champ<RadioButton>("radio_Mode").Checked = true;
            Champ<ComboBox>("comboMode").SelectedIndex = mode;
            Champ<CheckBox>("chkEtalonnageSpectral").Checked = true;
            Champ<RadioButton>("radio_CalibStandard").Checked = true;
            Saisir("txtProIn", "star");
            Saisir("txtProNb", "3");
            Saisir("txtProCalib", "neon");
            Saisir("txtProOffset", "offset");
            Saisir("txtProDark", "dark");
            Saisir("txtProFlat", "flat");
            Saisir("txtProCosme", "");
            Saisir("txtOutObjet", "test");
            Saisir("txtProPosY", "32");
            Saisir("txtProTilt", "0");
            Saisir("txtProSlant", "0");
            Saisir("txtProPixel", pixel);
            Saisir("txtProPosLambda", lambdaRef.ToString());
            Saisir("txtProPosX", (colRef + 1).ToString());
            Saisir("txtNormeLambda1", "6600");
            Saisir("txtNormeLambda2", "6650");
            Clic("btn_Binning");
            Form binning = Champ<Form>("frm_binning");
            Champ<CheckBox>(binning, "chkBinFlag").Checked = false;
            Champ<TextBox>(binning, "txtBinY1").Text = "20";
            Champ<TextBox>(binning, "txtBinY2").Text = "6";
            Champ<TextBox>(binning, "txtBinY3").Text = "6";
            Champ<TextBox>(binning, "txtBinY4").Text = "20";
            Champ<TextBox>(binning, "txtBinHauteur").Text = "6";
            Clic(Champ<Button>(binning, "btn_Fermer"));
        }

        [Fact]
        public void Star_series_and_neon_lamp_give_a_profile_with_the_star_line_at_its_wavelength()
        {
            // 1200 l/mm grating with 18 micron pixels: 0.346 x 18 / 9 A per pixel, 6506.528 A at column 196.
            const double pas = 0.692;
            double centre;
            double[,] p = Reduire(0, "18", pas, 6506.528, 196, new[] { 6402.246, 6506.528, 6532.882, 6598.953, 6678.276, 6717.043 }, out centre);
            Assert.InRange(centre, 6562.8 - pas / 10, 6562.8 + pas / 10);
            // Resampled at half the dispersion.
            Assert.Equal(pas / 2, p[1, 0] - p[0, 0], 6);
        }

        [Fact]
        public void Sky_bounds_out_of_order_or_a_bad_cosmic_coefficient_stop_with_their_message_and_free_the_buttons()
        {
            Preparer(0, "18", 0.692, 6506.528, 196, new[] { 6402.246, 6506.528, 6532.882, 6598.953, 6678.276, 6717.043 });
            // The lower band runs from Yinf1 below the spectrum up to Yinf2 below it, so Yinf1 must be the larger.
            Form binning = Champ<Form>("frm_binning");
            Champ<TextBox>(binning, "txtBinY1").Text = "4";
            Clic("btnGoPro");
            Champ<TextBox>(binning, "txtBinY1").Text = "20";
            Saisir("txtForceCosmique", "forte");
            Clic("btnGoPro");
            Assert.Equal(new[] { "Coordonnée de zone ciel Yinf1 inférieure à Yinf2.", "Coefficient du filtre rayons cosmique invalide." }, Messages);
            foreach (string b in new[] { "btnGoPro", "btnGeneralImage", "btnGeneralProfil", "btnGoPlot" })
                Assert.True(Champ<Button>(b).Enabled, b);
            Assert.False(Champ<Button>("btnStopPro").Enabled);
        }

        /// <summary>
        /// "2400 traits/mm (2 raies)": the two neon lines calibrate the profile, and the Dispersion
        /// window then shows them with their fitted positions and the linear law.
        /// </summary>
        [Fact]
        public void Two_line_mode_calibrates_and_hands_its_lines_to_the_dispersion_window()
        {
            const double pas = 0.1157;
            double centre;
            Reduire(1, "9", pas, 6532.882, 100, new[] { 6532.882, 6598.953 }, out centre);
            Assert.InRange(centre, 6562.8 - pas / 2, 6562.8 + pas / 2);

            Clic("btn_Dispersion");
            Form d = Champ<Form>("frm_dispersion");
            Assert.Equal("6532.882", Champ<TextBox>(d, "txtLambda1").Text);
            Assert.Equal("6598.953", Champ<TextBox>(d, "txtLambda2").Text);
            double pos1 = double.Parse(Champ<TextBox>(d, "txtPos1").Text), pos2 = double.Parse(Champ<TextBox>(d, "txtPos2").Text);
            Assert.Equal(66.071 / pas, pos2 - pos1, 1);
            Assert.Equal(pas, double.Parse(Champ<TextBox>(d, "txtCalib_A1").Text), 4);
            Assert.Equal(6532.882 - pas * pos1, double.Parse(Champ<TextBox>(d, "txtCalib_A0").Text), 2);
        }
    }
}
