/*
 * Tests of the Outils spectrum tools driven as a user would drive them. Each writes its input
 * spectra or frames into the test folder, fills the tool's text boxes, clicks its button and reads
 * the output file back. The expected values are worked out from the input formulas, so an exact
 * ratio, sum or line checks the arithmetic of the tool.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The 1D spectrum tools of Outils > Spectre 1, Spectre 2 and Conversions, run from their buttons.
    /// </summary>
    public class SpectrumToolTests : Poste
    {
        [Fact]
        public void Division_of_two_spectra_interpolates_the_divisor_and_drops_samples_outside_it()
        {
            // The numerator has 5 samples at 6500..6504 with values 10..14; the divisor covers
            // 6500.5..6506.5 at half the step with half the value, so each kept ratio is 2: at
            // 6502, 12 / 6 = 2.
            EcrireProfil("n", 5, 6500, 1, l => l - 6490);
            EcrireProfil("d", 13, 6500.5, 0.5, l => (l - 6490) / 2);
            Saisir("txtSomme1", "n");
            Saisir("txtSomme2", "d");
            Saisir("txtSommeOut", "q");
            Champ<RadioButton>("radioDiviser").Checked = true;
            Clic("btnSommeGo");

            double[,] p = LireProfil("q");
            Assert.True(p.GetLength(0) >= 3);
            for (int k = 0; k < p.GetLength(0); k++)
            {
                // The sample at 6500 lies before the divisor's first wavelength, so the output
                // begins at 6501.
                Assert.Equal(6501 + k, p[k, 0], 6);
                Assert.Equal(2, p[k, 1], 5);
            }
        }

        [Fact]
        public void Series_sum_adds_the_spectra_sample_by_sample()
        {
            EcrireProfil("s1", 5, 6500, 0.5, l => 1);
            EcrireProfil("s2", 5, 6500, 0.5, l => l - 6500);
            EcrireProfil("s3", 5, 6500, 0.5, l => 2);
            Saisir("txtSommeSpectreNom", "s");
            Saisir("txtSommeSpectreNombre", "3");
            Saisir("txtSommeSpectreSortie", "somme");
            Clic("btnSommeSpectreGo");

            double[,] p = LireProfil("somme");
            Assert.True(p.GetLength(0) >= 4);
            for (int k = 0; k < p.GetLength(0); k++)
            {
                Assert.Equal(6500 + 0.5 * k, p[k, 0], 6);
                // At k = 2 (6501): 1 + 1 + 2 = 4 = 3 + 0.5 x 2; at least 4 of the 5 samples must
                // be present.
                Assert.Equal(3 + 0.5 * k, p[k, 1], 5);
            }
        }

        [Fact]
        public void Resampling_puts_a_linear_spectrum_on_the_new_step()
        {
            // Values 10..30 over 6500..6510; a 2.5 step gives 5 samples ending at 6510, for
            // example 20 at 6505.
            EcrireProfil("r", 11, 6500, 1, l => 2 * (l - 6500) + 10);
            Saisir("txtEchantEntree", "r");
            Saisir("txtEchantSortie", "r2");
            Saisir("txtEchantValeur", "2.5");
            Champ<RadioButton>("radioEchantFITS").Checked = true;
            // With the sinc option off, the linear input must come back exactly on the new grid.
            Champ<CheckBox>("chkEchantSinc").Checked = false;
            Clic("btnEchantGo");

            double[,] p = LireProfil("r2");
            Assert.Equal(5, p.GetLength(0));
            for (int k = 0; k < 5; k++)
            {
                Assert.Equal(6500 + 2.5 * k, p[k, 0], 6);
                Assert.Equal(10 + 5.0 * k, p[k, 1], 4);
            }
        }

        [Fact]
        public void Dat_to_fits_and_back_keeps_wavelengths_and_values()
        {
            // The input mixes a space, a tab and a blank line; the conversion must still yield
            // just the three samples.
            File.WriteAllText(Path.Combine(dir, "c.dat"), "6500.0 1.5\n6500.5\t2.25\n\n6501.0 -3\n");
            Saisir("txtConvertFormatIn", "c");
            Saisir("txtConvertFormatOut", "cf");
            Saisir("txtConvertFormatNb", "0");
            Champ<RadioButton>("radioDatToFits").Checked = true;
            Clic("btnConvertFormatGo");

            double[,] p = LireProfil("cf");
            Assert.Equal(new double[,] { { 6500, 1.5 }, { 6500.5, 2.25 }, { 6501, -3 } }, p);

            Saisir("txtConvertFormatIn", "cf");
            Saisir("txtConvertFormatOut", "cd");
            Champ<RadioButton>("radioFitsToDat").Checked = true;
            Clic("btnConvertFormatGo");
            // On the way back, wavelengths are written with four decimals and values in their
            // shortest form.
            Assert.Equal(new[] { "6500.0000 1.5", "6500.5000 2.25", "6501.0000 -3" },
                File.ReadAllLines(Path.Combine(dir, "cd.dat")));
        }

        [Fact]
        public void Extraction_sums_the_binning_zone_rows_less_offset_and_scaled_dark()
        {
            // Rows differ by 1000 so the sum tells which rows were taken; 120 = offset 100 + dark 10 x 60/30 s.
            Ecrire("e", 12, 30, (i, j) => 1000 * (j + 1) + 4 * i + 120, 60);
            // After subtracting offset 100 and dark 20, each pixel is 1000(j + 1) + 4i.
            Ecrire("o", 12, 30, (i, j) => 100);
            Ecrire("d", 12, 30, (i, j) => 10, 30);
            Saisir("txtProPosY", "20");
            Saisir("txtProSlant", "0");
            Saisir("txtProTilt", "0");
            Clic("btn_Binning");
            Form binning = Champ<Form>("frm_binning");
            Champ<CheckBox>(binning, "chkBinFlag").Checked = false;
            Champ<TextBox>(binning, "txtBinHauteur").Text = "4";
            Clic(Champ<Button>(binning, "btn_Fermer"));
            Saisir("txtExtractProfilEntree", "e");
            Saisir("txtExtractProfilOffset", "o");
            Saisir("txtExtractProfilDark", "d");
            Saisir("txtExtractProfilSortie", "p");
            Clic("btnExtractProfil");

            // Zone 18..22 (1-based, upper bound excluded): 1000 x (18+19+20+21) + 4 x 4i, divided by the peak (i = 9).
            string[] l = File.ReadAllLines(Path.Combine(dir, "p.dat"));
            // There is one line per column of the 12-pixel-wide frame, but only the first 10 are
            // compared; at i = 5 the value is 78080 / 78144.
            Assert.Equal(12, l.Length);
            for (int i = 0; i < 10; i++)
            {
                string[] w = l[i].Split(' ');
                Assert.Equal(i.ToString(), w[0]);
                Assert.Equal((78000.0 + 16 * i) / 78144, double.Parse(w[1]), 12);
            }
        }
    }
}
