using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Jobs of the Divers tab and its sub-tabs, run through Form1's own fields and buttons.
    /// </summary>
    public class DiversTests : Poste
    {
        /// <summary>The number written after etiquette in the text.</summary>
        private static double Valeur(string texte, string etiquette)
        {
            Match m = Regex.Match(texte, Regex.Escape(etiquette) + @"\s*(-?[0-9.]+)");
            Assert.True(m.Success, etiquette + " not in: " + texte);
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        private void Remplir(params string[] champs)
        {
            for (int k = 0; k < champs.Length; k += 2) Saisir(champs[k], champs[k + 1]);
        }

        // Reference: IAU SOFA/ERFA epv00 (Earth heliocentric velocity at TT) plus the observer's
        // diurnal velocity (pvtob at the Earth rotation angle), projected on Vega's J2000
        // direction: Vh = -8.6962 km/s, Vb = -8.6904 km/s; HJD = JD + r.n/c = 2460538.377187,
        // BJD = 2460538.377195.
        [Fact]
        public void Heliocentric_correction_of_Vega_from_a_French_site_matches_the_ERFA_ephemeris()
        {
            // 2024-08-15 21:00 UT, Vega 18h36m56.336s +38d47'01.28", 5.7133 E, 43.9317 N, 650 m
            Remplir("txtHelioJour", "15.875", "txtHelioMois", "8", "txtHelioAnnee", "2024",
                "txtHelioHeure", "18", "txtHelioMinute", "36", "txtHelioSeconde", "56.336",
                "txtHelioDeg", "+38", "txtHelioMin", "47", "txtHelioSec", "1.28",
                "txtHelioLongitude", "5.7133", "txtHelioLatitude", "43.9317", "txtHelioAltitude", "650");
            Clic("btnHelioGo");
            string t = Champ<TextBox>("txtOutInfo4").Text;
            Assert.InRange(Valeur(t, "(Vh) ="), -8.6962 - 0.005, -8.6962 + 0.005);
            Assert.InRange(Valeur(t, "JD héliocentrique ="), 2460538.377187 - 2e-6, 2460538.377187 + 2e-6);
            Assert.InRange(Valeur(t, "(Vb) ="), -8.6904 - 0.005, -8.6904 + 0.005);
            Assert.InRange(Valeur(t, "JD barycentrique ="), 2460538.377195 - 2e-6, 2460538.377195 + 2e-6);
            Saisir("txtHelioLatitude", "N43");
            Clic("btnHelioGo");
            Saisir("txtHelioDeg", " ");
            Clic("btnHelioGo");
            Assert.Equal(new[] { "Coordonnée géographique incorrecte.", "Coordonnée incorrecte." }, Messages);
        }

        // First-order annual rates of the program: dRA = 3.076 + 1.336 sin(a) tan(d) s/yr and
        // dDec = 20.04 cos(a) "/yr. Sirius (a = 101.28715 deg, d = -16.71612 deg) over 50 years:
        // dRA = 134.127 s = 2m14.13s, dDec = -196.118" = -3'16.12", so 6h47m23.04s and
        // -16d46'14.14" (the rigorous IAU 1976 precession gives 6h47m23.00s, -16d46'18.93").
        [Fact]
        public void Precession_to_2050_moves_Sirius_south_and_wraps_the_right_ascension_past_24h()
        {
            Remplir("txtPrecHeure", "6", "txtPrecMinute", "45", "txtPrecSeconde", "8.917",
                "txtPrecDeg", "-16", "txtPrecMin", "42", "txtPrecSec", "58.02", "txtPrecAnnee", "2050");
            Clic("btnPrecGo");
            string t = Champ<TextBox>("txtOutInfo4").Text;
            Assert.Contains("AD : 6h 47m 23.04s", t);
            Assert.Contains("DEC : -16° 46' 14.14\"", t);
            // 23h59m00s, 0d over 50 years: +3.076 s/yr = 2m33.80s past 24h, +20.04 cos(a) "/yr
            Remplir("txtPrecHeure", "23", "txtPrecMinute", "59", "txtPrecSeconde", "0",
                "txtPrecDeg", "0", "txtPrecMin", "0", "txtPrecSec", "0");
            Clic("btnPrecGo");
            t = Champ<TextBox>("txtOutInfo4").Text;
            Assert.Contains("AD : 0h 1m 33.80s", t);
            Assert.Contains("DEC : +0° 16' 41.99\"", t);
        }

        // A spectrum y = lambda - 5000 shifted by v = c/1000: y'(lambda) = y(lambda (1 - 0.001)),
        // so 0.999 lambda - 5000; the 7 first points (shift 6.1 A at the red end, step 1 A) are
        // set to the 8th one.
        [Fact]
        public void Velocity_shift_resamples_the_spectrum_at_lambda_times_one_minus_v_over_c()
        {
            EcrireProfil("in", 101, 6000, 1, l => l - 5000);
            Champ<RadioButton>("radioShift_kms").Checked = true;
            Remplir("txtShiftIn", "in", "txtShiftOut", "out", "txtShiftVitesse", "299.792458");
            Clic("btnShiftGo");
            double[,] p = LireProfil("out");
            Assert.Equal(101, p.GetLength(0));
            Assert.Equal(6050, p[50, 0], 3);
            Assert.Equal(0.999 * 6050 - 5000, p[50, 1], 3);
            Assert.Equal(0.999 * 6100 - 5000, p[100, 1], 3);
            Assert.Equal(0.999 * 6007 - 5000, p[0, 1], 3);
            Saisir("txtShiftVitesse", "30 km/s");
            Clic("btnShiftGo");
            Assert.Equal(new[] { "Erreur : valeur de translation incorrecte." }, Messages);
        }

        // Gaussian line at 6563 A in the reference and at 6563 (1 + 30/c) in the spectrum: on the
        // 1 km/s velocity grid the shift is ln(1 + 30/c) c = 29.9985 bins, so the CCF peaks at 30.
        [Fact]
        public void Cross_correlation_finds_the_radial_velocity_of_a_shifted_line()
        {
            double l1 = 6563 * (1 + 30 / 299792.458);
            EcrireProfil("ref", 1201, 6500, 0.1, l => 1 - 0.5 * Math.Exp(-Math.Pow((l - 6563) / 0.5, 2)));
            EcrireProfil("obs", 1201, 6500, 0.1, l => 1 - 0.5 * Math.Exp(-Math.Pow((l - l1) / 0.5, 2)));
            Remplir("txtCorrelInput", "obs", "txtCorrelRef", "ref", "txtCorrelWCCF", "100",
                "txtCorrelStep", "1", "txtCorrelVh1", "0", "txtCorrelVh2", "0");
            Clic("btnGoRV");
            string t = Champ<TextBox>("txtOutInfoExo").Text;
            Assert.Equal(30, Valeur(t, "(pic CCF observé) ="), 3);
            Assert.InRange(Valeur(t, "(pic CCF ajusté)  ="), 29.5, 30.5);
            Assert.Empty(Messages);
        }

        // Points on two nodes of the extinction curve, 1/lambda = 2.433 and 1.828 per micron
        // (A/E(B-V) = 4.315 and 3.055): reddening by E(B-V) = 1 dims the first against the second
        // by 10^(-0.4 (4.315 - 3.055)) = 10^-0.504.
        [Fact]
        public void Reddening_dims_blue_against_red_by_the_extinction_curve()
        {
            EcrireProfil("flat", 3, 1e4 / 2.433, 1e4 / 1.828 - 1e4 / 2.433, l => 1);
            Champ<RadioButton>("radioExtinctionRougissement").Checked = true;
            Remplir("txtExtinctionIn", "flat", "txtExtinctionOut", "rouge", "txtExtinctionEBV", "1");
            Clic("btnExtinctionGo");
            double[,] p = LireProfil("rouge");
            Assert.Equal(Math.Pow(10, -0.504), p[0, 1] / p[1, 1], 4);
        }

        // At the zenith the airmass formula gives 0.9999996: the refraction is 0, not NaN.
        [Fact]
        public void Refraction_at_the_zenith_is_zero()
        {
            Remplir("txtRefracHauteur", "90", "txtRefracTemperature", "10", "txtRefracPression", "1013",
                "txtRefracHumidite", "50", "txtRefracFocale", "1000", "txtRefracLambda1", "4000",
                "txtRefracLambda2", "7000", "txtRefracFente", "25");
            Clic("btnRefracGo");
            Assert.Contains("Angle de réfraction : 0.00 arcsec", Champ<TextBox>("txtOutInfo8").Text);
        }

        // 5000 to 6000 A by 500 A: the sum of steps in micrometres, 0.5 + 0.05 + 0.05, overshoots
        // 0.6, and the last wavelength must still be written. The total transmission is the
        // product of the Rayleigh, ozone and aerosol ones (their magnitudes add).
        [Fact]
        public void Atmospheric_transmission_covers_the_whole_range_and_is_the_product_of_its_parts()
        {
            Remplir("txtExtincNom", "atm", "txtExtincLambda1", "5000", "txtExtincLambda2", "6000", "txtExtincPas", "500",
                "txtExtincHauteur", "40", "txtExtincAltitude", "650", "txtExtincAOD", "0.1");
            Clic("btnExtincGo");
            double[,] t = LireProfil("atm"), r = LireProfil("atm_rayleigh"), o = LireProfil("atm_ozone"), a = LireProfil("atm_aerosol");
            Assert.Equal(3, t.GetLength(0));
            for (int k = 0; k < 3; k++)
            {
                Assert.Equal(5000 + 500 * k, t[k, 0], 3);
                Assert.Equal(t[k, 1], r[k, 1] * o[k, 1] * a[k, 1], 5);
            }
            Assert.True(t[0, 1] < t[2, 1] && t[2, 1] < 1);
        }

        // Checkerboard c = +-1 in a 10x10 zone (50 of each, 20 cut at each end of the sorted
        // values): offsets 100 +- 2c, flats 1100 +- 20c, darks offset + 50. sigma(F1-F2) = 40,
        // sigma(B1-B2) = 4: G = (2200 - 200) / (1600 - 16) = 1.2626 e-/ADU, RON = 4 G / sqrt 2 =
        // 3.57 e-, dark = G (50 + 50) / 2 / 10 s = 6.313131 e-/s.
        [Fact]
        public void Noise_job_gives_gain_read_noise_and_dark_rate_of_a_flat_and_offset_pair()
        {
            Func<int, int, int> c = (i, j) => (i + j) % 2 == 0 ? 1 : -1;
            Ecrire("b1", 12, 12, (i, j) => 100 + 2 * c(i, j));
            Ecrire("b2", 12, 12, (i, j) => 100 - 2 * c(i, j));
            Ecrire("f1", 12, 12, (i, j) => 1100 + 20 * c(i, j));
            Ecrire("f2", 12, 12, (i, j) => 1100 - 20 * c(i, j));
            Ecrire("d1", 12, 12, (i, j) => 150 + 2 * c(i, j));
            Ecrire("d2", 12, 12, (i, j) => 150 - 2 * c(i, j));
            Remplir("txt_NOISE_OFFSET1", "b1", "txt_NOISE_OFFSET2", "b2", "txt_NOISE_FLAT1", "f1",
                "txt_NOISE_FLAT2", "f2", "txt_NOISE_DARK1", "d1", "txt_NOISE_DARK2", "d2", "txt_NOISE_TI", "10",
                "txt_NOISE_X1", "1", "txt_NOISE_Y1", "1", "txt_NOISE_X2", "10", "txt_NOISE_Y2", "10");
            Clic("btn_NOISE_Go");
            string t = Champ<TextBox>("txtOutInfo16").Text;
            Assert.Contains("Signal (flat) : 1000.000 ADU", t);
            Assert.Contains("caméra : 1.2626 e-/ADU", t);
            Assert.Contains("(RON) : 3.57 ", t);
            Assert.Contains("obscurité : 6.313131 e-/s", t);
        }

        // Signals 100..500 at exposures (m + p(m)) / 100 with p(m) = 0.5 - 0.0005 (m - 100)(m - 500):
        // the line through the ends has slope 100, its deviation 100 e - m is p(m), so the fit
        // gives a0 = -24.5, a1 = 0.3, a2 = -0.0005 and the correction m + p(m) truncates to 100 e.
        [Fact]
        public void Linearity_fit_recovers_the_deviation_polynomial_and_the_correction_straightens_the_series()
        {
            int[] m = { 100, 200, 300, 400, 500 };
            for (int k = 0; k < 5; k++)
            {
                double p = 0.5 - 0.0005 * (m[k] - 100) * (m[k] - 500);
                Ecrire("lin" + (k + 1), 8, 8, (i, j) => m[k], (m[k] + p) / 100);
            }
            Remplir("txtGenLin2", "lin", "txtOutLin2", "res", "txtX1Lin2", "1", "txtY1Lin2", "1",
                "txtX2Lin2", "4", "txtY2Lin2", "4");
            Clic("btnGetNbLin2");
            Assert.Equal("5", Champ<TextBox>("txtNbLin2").Text);
            Clic("btnGoLin2");
            Assert.Equal("-24.500000", Champ<TextBox>("txtA0CorrectLin").Text);
            Assert.Equal(0.3, double.Parse(Champ<TextBox>("txtA1CorrectLin").Text), 6);
            Assert.Equal(-0.0005, double.Parse(Champ<TextBox>("txtA2CorrectLin").Text), 9);
            Remplir("txtGenCorrectLin", "lin", "txtOutCorrectLin", "cor", "txtNbCorrectLin", "5",
                "txtLinIn2", "lin2", "txtLinOut2", "seule");
            Clic("btnGoCorrectLin");
            Clic("btnLinGo2");
            int[] attendu = { 100, 215, 320, 415, 500 };
            for (int k = 0; k < 5; k++) Assert.Equal(attendu[k], Lire("cor" + (k + 1)).pic[27]);
            Assert.Equal(215, Lire("seule").pic[0]);
        }

        [Fact]
        public void DAT_conversion_writes_a_BeSS_spectrum_named_from_object_and_date()
        {
            File.WriteAllText(Path.Combine(dir, "spec.dat"), "6500 1.5\n6500.5 2\n6501 2.5\n6501.5 3\n");
            Remplir("txtDATNom", "spec", "txtDATObjet", "Gam Cas", "txtDATJour", "15.75",
                "txtDATMois", "8", "txtDATAnnee", "2024", "txtDATExposition", "600", "txtDATResolution", "");
            Champ<CheckBox>("chkAddObserverName").Checked = false;
            Clic("btnDATConversion");
            // day 15.75 = 18:00:00: name _object_yyyymmdd_fraction
            double[,] p = LireProfil("_gamcas_20240815_750");
            Assert.Equal(new double[] { 6500, 6501.5, 1.5, 3 }, new[] { p[0, 0], p[3, 0], p[0, 1], p[3, 1] });
            FITS h = new FITS();
            int n = 0;
            Assert.True(new FitsUtil().readFits_Bess(Fichier("_gamcas_20240815_750"), ref n, ref h));
            Assert.Equal("2024-08-15T18:00:00", h.date_obs);
            Assert.Equal(600, h.exptime);
        }

        [Fact]
        public void MaxIm_conversions_renumber_an_indexed_series_and_a_dropped_list()
        {
            Ecrire("m001", 4, 3, (i, j) => i + 10 * j);
            Ecrire("m002", 4, 3, (i, j) => 7 * i + j);
            Champ<RadioButton>("radioMaxim1").Checked = true;
            Remplir("txtMaximIn", "m", "txtMaximOut", "n");
            Clic("btnMaximGetNb");
            Assert.Equal("2", Champ<TextBox>("txtMaximNombre").Text);
            Clic("btnMaximGo");
            Assert.Equal(Lire("m001").pic, Lire("n1").pic);
            Assert.Equal(Lire("m002").pic, Lire("n2").pic);
            Champ<ListBox>("listDataDrop").Items.Add(Fichier("m002"));
            Saisir("txtDataOut", "d");
            Clic("btnMaximConvert");
            Assert.Equal(Lire("m002").pic, Lire("d1").pic);
            Assert.Empty(Messages);
        }
    }
}
