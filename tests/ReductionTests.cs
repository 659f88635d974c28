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
        // 1200 l/mm grating with 18 micron pixels: 0.346 x 18 / 9 A per pixel, 6506.528 A at column 196.
        private const double Pas = 0.692;

        private static double Colonne(double lambda)
        {
            return 196 + (lambda - 6506.528) / Pas;
        }

        private static double Gauss(double x, double x0, double s)
        {
            return Math.Exp(-(x - x0) * (x - x0) / (2 * s * s));
        }

        [Fact]
        public void Star_series_and_neon_lamp_give_a_profile_with_the_star_line_at_its_wavelength()
        {
            double[] neon = { 6402.246, 6506.528, 6532.882, 6598.953, 6678.276, 6717.043 };
            double ha = Colonne(6562.8);
            // Star on row 31 (0-based) with H alpha 60 % deep, over offset 100 + dark 30 + sky 50.
            for (int k = 1; k <= 3; k++)
                Ecrire("star" + k, 560, 64, (i, j) => (int)(180 + (1800 + 100 * k) * Gauss(j, 31, 1.5) * (1 - 0.6 * Gauss(i, ha, 2))), 60);
            Ecrire("neon", 560, 64, (i, j) =>
            {
                double v = 125;
                foreach (double l in neon) v += 3000 * Gauss(i, Colonne(l), 1.2);
                return (int)v;
            }, 10);
            // Offset 100, dark 30 in 60 s (5 in the lamp's 10 s), even flat.
            Ecrire("offset", 560, 64, (i, j) => 100);
            Ecrire("dark", 560, 64, (i, j) => 30, 60);
            Ecrire("flat", 560, 64, (i, j) => 10000);

            Champ<ComboBox>("comboModel").SelectedIndex = 0;
            Champ<RadioButton>("radio_Mode").Checked = true;
            Champ<ComboBox>("comboMode").SelectedIndex = 0;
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
            Saisir("txtProPixel", "18");
            Saisir("txtProPosLambda", "6506.528");
            Saisir("txtProPosX", "197");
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
            Clic("btnGoPro");

            double[,] p = LireProfil(Champ<TextBox>("txtLoadNameNorm").Text);
            // The continuum comes out normalised to 1: centroid of the line's depth within 8 A of H alpha.
            double somme = 0, moment = 0;
            for (int k = 0; k < p.GetLength(0); k++)
                if (Math.Abs(p[k, 0] - 6562.8) < 8)
                {
                    somme += 1 - p[k, 1];
                    moment += (1 - p[k, 1]) * p[k, 0];
                }
            double centre = moment / somme;
            Assert.Empty(Messages);
            Assert.InRange(centre, 6562.8 - Pas / 10, 6562.8 + Pas / 10);
            // Resampled at half the dispersion.
            Assert.Equal(Pas / 2, p[1, 0] - p[0, 0], 6);
        }
    }
}
