using System;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Jobs of the Instrument tab: quick look, ISRF and ETC (the SA tab runs in SettingsTests,
    /// at first start).
    /// </summary>
    public class InstrumentTests : Poste
    {
        [Fact]
        public void Quick_look_puts_H_alpha_at_the_given_column_of_the_star_spectrum()
        {
            // Sky 100; the star's spectrum on rows 57-63 (0-based), 1000 + 2i with a line at 200.
            Ecrire("ql", 420, 120, (i, j) => 100 + (Math.Abs(j - 60) <= 3 ? 1000 + 2 * i - (i == 200 ? 500 : 0) : 0), 60);
            Champ<RadioButton>("radio_quicklook_1").Checked = true;
            Champ<RadioButton>("radio_quicklook_ponctuel").Checked = true;
            Saisir("text_quicklook_entree", "ql");
            foreach (string c in new[] { "text_quicklook_offset", "text_quicklook_dark", "text_quicklook_reponse" }) Saisir(c, "");
            Saisir("text_quicklook_X", "200");
            Saisir("text_quicklook_Y", "61");
            Saisir("text_quicklook_dispersion", "0.5");
            Saisir("text_quicklook_sortie", "etoile");
            Clic("btn_quicklook_Go");

            // The sky-removed 2D product, and the profile named after the object and the start
            // (2024-05-01, 22 h = 0.917 day) with column 200 (1-based) at 6562.81 A, 0.5 A per
            // pixel sampled at 0.25 A over the 419 pixel steps.
            Assert.Equal(1200, Lire("_etoile").pic[100 + 60 * 420]);
            Assert.Equal("_etoile_20240501_917", Champ<TextBox>("txtLoadNameNorm").Text);
            double[,] p = LireProfil("_etoile_20240501_917");
            Assert.Equal(838, p.GetLength(0));
            Assert.Equal(6562.81 - 199 * 0.5, p[0, 0], 6);
            Assert.Equal(6562.81 - 199 * 0.5 + 837 * 0.25, p[837, 0], 4);
        }

        [Fact]
        public void Quick_look_of_a_two_frame_sequence_sums_the_frames_into_the_2D_product()
        {
            // The star of the test above in two frames, the first one row higher: both are
            // registered on Y = 61 and their sky-removed 2D images summed, 2 x 1200 on the star's
            // last row.
            for (int k = 1; k <= 2; k++)
                Ecrire("qs" + k, 420, 120, (i, j) => 100 + (Math.Abs(j - 60 + (k == 1 ? 1 : 0)) <= 3 ? 1000 + 2 * i : 0), 60);
            Champ<RadioButton>("radio_quicklook_n").Checked = true;
            Champ<RadioButton>("radio_quicklook_ponctuel").Checked = true;
            Saisir("text_quicklook_entree", "qs");
            Saisir("text_quicklook_nombre", "2");
            foreach (string c in new[] { "text_quicklook_offset", "text_quicklook_dark", "text_quicklook_reponse" }) Saisir(c, "");
            Saisir("text_quicklook_X", "200");
            Saisir("text_quicklook_Y", "61");
            Saisir("text_quicklook_dispersion", "0.5");
            Saisir("text_quicklook_sortie", "suite");
            Clic("btn_quicklook_Go");

            Assert.Equal(2400, Lire("_suite").pic[100 + 63 * 420]);
        }

        [Fact]
        public void ISRF_generates_a_profile_and_convolves_a_spectrum_with_it()
        {
            // A rectangle from 0 to 1 (centre 0.5, width 1) sampled at -2..2 by 1: 0 0 1 1 0.
            Champ<RadioButton>("radio_ISRF_Rectangle").Checked = true;
            Champ<RadioButton>("radio_ISRF_Emission").Checked = true;
            Saisir("txt_ISRF_Lambda1", "-2");
            Saisir("txt_ISRF_Lambda2", "2");
            Saisir("txt_ISRF_LambdaCentre", "0.5");
            Saisir("txt_ISRF_FWHM", "1");
            Saisir("txt_ISRF_Pas", "1");
            Saisir("txt_ISRF_Amplitude", "1");
            Saisir("txt_ISRF_Nom", "noyau");
            Clic("btn_ISRF_GEN_GO");
            double[,] k = LireProfil("noyau");
            Assert.Equal(new double[] { -2, -1, 0, 1, 2, 0, 0, 1, 1, 0 }, new[] { k[0, 0], k[1, 0], k[2, 0], k[3, 0], k[4, 0], k[0, 1], k[1, 1], k[2, 1], k[3, 1], k[4, 1] });

            // Convolved (not correlated) with it, a spike of 4 on 1 at 6004 spreads to 6004 and
            // 6005 as (4 + 1) / 2, the kernel's sum normalising.
            EcrireProfil("spec", 10, 6000, 1, l => l == 6004 ? 4 : 1);
            Saisir("txt_ISRF_in1", "spec");
            Saisir("txt_ISRF_in2", "noyau");
            Saisir("txt_ISRF_out", "conv");
            Clic("btn_ISRF_Convolution");
            double[,] c = LireProfil("conv");
            for (int i = 0; i < 10; i++) Assert.Equal(i == 4 || i == 5 ? 2.5 : 1, c[i, 1], 6);
        }

        [Fact]
        public void ETC_gives_the_signal_to_noise_ratio_of_the_UVEX_set_up()
        {
            Clic("btn_Go_ETC_Alpy");

            // At 5500 A: 5.71e-12 x 5500 / 1.986e-8 = 1.5813, x air 0.826, x pi/4 20^2 (1 -
            // 0.34^2) = 277.84, x mirrors 0.92^2, x vignetting 0.78, x RON factor 2.42, x
            // spectrograph 0.5075, x slit erf(0.8326 x 7.219 / 3) = 0.9953, x QE 0.4728, x 12000 s
            // = 1661926 e-. Scaled by 10^(0.4 (6.99 - 16.59)): 240.22 e-, / gain 0.475 = 505.7
            // ADU; noise 0.64 sqrt(240.22 + 0.0112 12000 12 + 1.3^2 2 12 14) = 31.49; SNR 7.63, and
            // x sqrt(4.6) = 16.36.
            string sortie = Champ<TextBox>("textOutInfoETC_Alpy").Text;
            Assert.Contains("Tranmission fente géo : 0.995\r\n", sortie);
            Assert.Contains("5500.0   505.7    SNR1 = 7.63    SNR2 = 16.36\r\n", sortie);
        }
    }
}
