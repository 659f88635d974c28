/*
 * Calibrates spectra in wavelength by predicting where known lines should fall, finding them in
 * the spectrum, and fitting wavelength against measured pixel. Each method first fits pixel
 * against wavelength on a built-in table whose pixel values are scaled by pixel size. It shifts
 * that model so its reference line lands on the caller's measured reference position. Each
 * predicted line is then located coarsely in a window by line_pos_absorption0 or line_pos_emission
 * and refined in a second window around that result by line_pos_absorption or line_pos. The
 * measured positions and catalogue wavelengths are fitted with MathLib.fitPoly, first at order 1
 * and then at ordre_final, and the final coefficients are returned. The coefficients, RMS and
 * per-line residuals go to the text box, and a two-row dispersion table is saved next to path.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing
    {
        /// <summary>
        /// Calibrates from a star spectrum plus a neon spectrum. etoile supplies Balmer absorption
        /// lines shifted by the radial velocity RV, and neon supplies lamp emission lines. With
        /// flag_uv it searches six Balmer lines from H11 and seven neon lines, otherwise five
        /// Balmer lines from Hzeta and eight neon lines. On return nb is the number of lines kept,
        /// and liste_lambda and liste_position hold their wavelengths and positions in the first nb
        /// slots. a0..a4 and rms come from the ordre_final fit.
        /// </summary>
        public void l_compute_polyA_neon_ALPY(double[] etoile, double[] neon,
                          double pixel_size, double pos_line_ref, ref double a4, ref double a3, ref double a2, ref double a1,
                          ref double a0, ref double rms, int ordre_final, ref double[] liste_lambda, ref double[] liste_position,
                          String path, ref int nb, bool flag_uv, double RV, TextBox txtOut)
        {
            //-------------------------------------------------------------------------------
            // Traitement en mode Absorption - Identification des raies H + Neon
            // modif du 5/06/2020: ajout de la calibration Ultra-violets
            // modif du 15/08/2020: ajout decalage doppler (vitesse radiale de l'etoile)
            //-------------------------------------------------------------------------------
            double x1 = 0, x2 = 0;
            int pos_max, pos_min, len = 0;
            // Thirteen slots fit the largest search list below. The model table fills only eleven,
            // so y[11] and y[12] stay at their default zero during the first fit.
            int size = 13;
            double[] x = new double[size];
            double[] y = new double[size];
            liste_lambda = new double[size];
            liste_position = new double[size];
            int ordre_courant = 4;//ORDRE 4
            double[] yfit = new double[size];
            double[] coeff = new double[5];
            MathLib m = new MathLib();

            int ncoeff = 11;
            // Rescales table pixels written for a 9.08 pixel size to the caller's size; with
            // pixel_size 4.54, fac1 is 2 and every table pixel doubles.
            double fac1 = 9.08 / pixel_size;

            //Balmer - absorption
            x[0] = 3770.63; y[0] = 314.27 * fac1; yfit[0] = 1; // H13
            x[1] = 3797.30; y[1] = 319.90 * fac1; yfit[1] = 1; // H12
            x[2] = 3835.39; y[2] = 327.40 * fac1; yfit[2] = 1; // H11
            x[3] = 3889.05; y[3] = 338.32 * fac1; yfit[3] = 1; // Hzeta
            x[4] = 3970.08; y[4] = 354.72 * fac1; yfit[4] = 1; // Heta
            x[5] = 4101.75; y[5] = 381.08 * fac1; yfit[5] = 1; // Hdelta
            x[6] = 4340.48; y[6] = 428.79 * fac1; yfit[6] = 1; // Hgamma
            x[7] = 4861.34; y[7] = 532.26 * fac1; yfit[7] = 1; // Hbeta
            x[8] = 6562.85; y[8] = 876.20 * fac1; yfit[8] = 1; // Halpha
            x[9] = 6869.00; y[9] = 940.45 * fac1; yfit[9] = 1; // O2 band
            x[10] = 7605.00; y[10] = 1097.63 * fac1; yfit[10] = 1; // O2 band

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;

            // Fits pixel as a fourth-order polynomial of wavelength over the first eleven table
            // points. Every prediction below evaluates the coeff it produces.
            m.fitPoly(ncoeff, ordre_courant, x, y, yfit, coeff, ref rms);

            double kms = 299792.458; // 299 792.458 km/s vitesse lumiere
            // Entries of x below nb_ref are Balmer lines searched in etoile; entries from nb_ref
            // up to size are neon lines searched in neon.
            int nb_ref = 6;

            if (flag_uv)
            {
                // 13 raies
                size = 13;
                nb_ref = 6;

                // Balmer wavelengths get the Doppler factor 1 + RV/c; RV = 30 km/s moves Hbeta
                // from 4861.34 to about 4861.83. Neon lines come from the lamp and stay at rest.
                x[0] = 3835.39 * (1.0 + RV / kms); //H11
                x[1] = 3889.05 * (1.0 + RV / kms); //Hzeta
                x[2] = 3970.08 * (1.0 + RV / kms); //Heta
                x[3] = 4101.75 * (1.0 + RV / kms); //Hdelta
                x[4] = 4340.48 * (1.0 + RV / kms); //Hgamma
                x[5] = 4861.34 * (1.0 + RV / kms); //Hbeta
                x[6] = 5852.49; // Neon
                x[7] = 5944.83; //Neon
                x[8] = 6266.49; //Neon
                x[9] = 6506.53; //Neon
                x[10] = 7147.04; //Neon
                x[11] = 7383.95; //Neon
                x[12] = 7723.76; //Neon
            }
            else
            {
                // 13 raies
                size = 13;
                nb_ref = 5;

                x[0] = 3889.05 * (1.0 + RV / kms); //Hzeta
                x[1] = 3970.08 * (1.0 + RV / kms); //Heta
                x[2] = 4101.75 * (1.0 + RV / kms); //Hdelta
                x[3] = 4340.48 * (1.0 + RV / kms); //Hgamma
                x[4] = 4861.34 * (1.0 + RV / kms); //Hbeta
                x[5] = 5852.49; // Neon
                x[6] = 5764.42; //Neon
                x[7] = 5944.83; //Neon
                x[8] = 6266.49; //Neon
                x[9] = 6506.53; //Neon
                x[10] = 7147.04; //Neon
                x[11] = 7383.95; //Neon
                x[12] = 7723.76; //Neon
            }

            // calcul de la position de la raie de reference
            double pos_raie_ref = pos_line_ref;
            // x3 is the model pixel of Halpha, and subtracting it while adding pos_raie_ref
            // re-anchors predictions on the measured reference. With fac1 = 1 and pos_line_ref =
            // 900, every prediction is shifted by 900 - 876.20 + 1 = 24.8 pixels.
            double x3 = 876.20 * fac1;

            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Zone de recherche des raies  \r\n";
            else
                txtOut.Text = txtOut.Text + "Lines search zone  \r\n";
            // nb advances on every pass, whether the line is skipped or kept, so it equals i
            // inside the loop. k counts only kept lines and is the write index.
            nb = 0;
            int k = 0;
            // Holds the last refinement half-width, which is printed afterwards as the Gaussian
            // fit span. It stays 0 if every absorption line is skipped.
            int pos_max0 = 0;

            for (int i = 0; i < nb_ref; i++)
            {

                double xp1 = coeff[4] * x[i] * x[i] * x[i] * x[i] + coeff[3] * x[i] * x[i] * x[i] + coeff[2] * x[i] * x[i] + coeff[1] * x[i] + coeff[0];
                xp1 = xp1 + pos_raie_ref - x3 + 1.0;
                double range_MIN = 0;
                // Scale from pixel size: below 6 it is 2.0, from 6 up to but not including 8 it is
                // 1.78, and from 8 on it is 1.2.
                if (pixel_size < 6)
                    range_MIN = 2.0;
                else
                if (pixel_size >= 6 && pixel_size < 8)
                    range_MIN = 1.78;
                else
                    range_MIN = 1.2;

                // Lines predicted below ten scale units (20, 17.8 or 12 pixels) are skipped and
                // store nothing.
                if (xp1 < (range_MIN * 10.0))
                {
                    nb++;
                    continue;
                }
                int pos_init = (int)Math.Round(xp1);
                // Coarse half-width, truncated, is 7, 6 or 4 pixels. For example, a prediction of
                // 557.06 rounds to 557 and with scale 2.0 searches 550 to 564.
                int val = (int)(range_MIN * 3.5);
                pos_min = pos_init - val;
                pos_max = pos_init + val;
                // The coarse position found inside the window comes back in len.
                line_pos_absorption0(etoile, pos_min, pos_max, ref len);
                // pi and pm are the window edges relative to the found position, and ref_raie is
                // that position minus one. With window 550..564 and len 558 the printed row reads
                // -8, 557, 6.
                int pi = pos_min - len;
                int pm = pos_max - len;
                int ref_raie = len - 1;

                txtOut.Text = txtOut.Text + "|  " + pi + "  |  " + ref_raie + "  |  " + pm + "  |\r\n";

                // The refinement window is centred on the coarse result rather than the
                // prediction, with half-widths of 8, 7 or 5 pixels.
                val = (int)(range_MIN * 4.2);
                pos_min = len - val;
                pos_max = len + val;

                // The refined position comes back in x2; x1 is not read afterwards.
                line_pos_absorption(etoile, pos_min, pos_max, ref x1, ref x2);
                // Measured pixels overwrite the model table in y from index 0. Nothing below reads
                // the model values again, because coeff already holds the fit.
                y[k] = x2;
                yfit[k] = 1;
                // x[nb] is the current line's wavelength because nb equals i here.
                liste_lambda[k] = x[nb];
                // Stored positions are one less than x2, pairing with the +1.0 added to each
                // prediction and the x - 1 shown in the residual table.
                liste_position[k] = x2 - 1.0;
                nb++;

                k++;
                pos_max0 = val;
            }
            // Makes nb the count of kept absorption lines, so neon results are appended directly
            // after them.
            nb = k;

            //Neon Emission
            for (int i = nb_ref; i < size; i++)
            {

                double xp1 = coeff[4] * x[i] * x[i] * x[i] * x[i] + coeff[3] * x[i] * x[i] * x[i] + coeff[2] * x[i] * x[i] + coeff[1] * x[i] + coeff[0];
                xp1 = xp1 + pos_raie_ref - x3 + 1.0;

                // Emission scale is 2.5, or 1.5 above 8. At exactly 8 this stays 2.5 while the
                // absorption scale is already 1.2.
                double range = 2.5;
                if (pixel_size > 8)
                    range = 1.5;

                // Stops at the first neon line predicted within 17.5 or 10.5 pixels of the end of
                // the neon array; later entries are not tried.
                if (xp1 > (neon.Length - range * 7.0))
                    break;
                // Entries 11 and 12, the two reddest neon lines in both lists, get a wider coarse
                // window: 12 or 7 pixels instead of 10 or 6.
                if (i < 11)
                {
                    int pos_init = (int)Math.Round(xp1);
                    int val = (int)(range * 4.0);
                    pos_min = pos_init - val;
                    pos_max = pos_init + val;
                    line_pos_emission(neon, pos_min, pos_max, ref len);
                }
                else
                {
                    int pos_init = (int)Math.Round(xp1);
                    int val = (int)(range * 5.0);
                    pos_min = pos_init - val;
                    pos_max = pos_init + val;
                    line_pos_emission(neon, pos_min, pos_max, ref len);
                }

                int pi = pos_min - len;
                int pm = pos_max - len;
                int ref_raie = len - 1;

                txtOut.Text = txtOut.Text + "|  " + pi + "  |  " + ref_raie + "  |  " + pm + "  |\r\n";

                // Refinement spans 10 or 6 pixels each side of the coarse position. line_pos then
                // returns the refined position in x2.
                int val2 = (int)(range * 4.2);
                pos_min = len - val2;
                pos_max = len + val2;
                line_pos(neon, pos_min, pos_max, ref x1, ref x2);

                // Neon results continue at nb, right after the kept absorption lines, and take
                // their wavelength from x[i].
                y[nb] = x2;
                yfit[nb] = 1;
                liste_lambda[nb] = x[i];
                liste_position[nb] = x2 - 1.0;
                nb++;
            }

            // The span shown comes from the absorption loop only; the neon windows use their own
            // widths.
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Ajustement gaussien sur : +/-" + pos_max0.ToString() + " pixels  \r\n";
            else
                txtOut.Text = txtOut.Text + "Gaussian fit on : +/-" + pos_max0.ToString() + " pixels  \r\n";
            //Compute 2 order polynom
            ordre_courant = 1;
            // Linear fit of wavelength against measured pixel over the first nb points with unit
            // weights. Its coefficients are kept only to measure how far the final curve departs
            // from a straight line in the saved table.
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            m.fitPoly(nb, ordre_courant, y, liste_lambda, yfit, coeff, ref rms);

            //special polynom and coeff for Plot
            double pp1 = coeff[4];
            double pp2 = coeff[3];
            double pp3 = coeff[2];
            double pp4 = coeff[1];
            double pp5 = coeff[0];
            // Compute ordre_final
            ordre_courant = ordre_final;
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            // Refits the same points at the caller's order to give the returned relation and the
            // printed rms; only coeff[0..4] are read back.
            m.fitPoly(nb, ordre_courant, y, liste_lambda, yfit, coeff, ref rms);

            a4 = coeff[4];
            a3 = coeff[3];
            a2 = coeff[2];
            a1 = coeff[1];
            a0 = coeff[0];

            // Limits the residual list and the saved range to the nb measured points.
            size = nb;
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Loi de dispersion inverse  \r\n";
            else
                txtOut.Text = txtOut.Text + "Reciprocical inverse dispersion equation  \r\n";
            txtOut.Text = txtOut.Text + "Coefficient a4 : " + a4.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a3 : " + a3.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a2 : " + a2.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a1 : " + a1.ToString("0.00000") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a0 : " + a0.ToString("0.000") + "\r\n";
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n";
            else
                txtOut.Text = txtOut.Text + "Fitting deviation (wavelength)\r\n";
            // Each residual is the catalogue wavelength minus the final polynomial at the measured
            // pixel. The x column is the pixel minus one, as stored in liste_position.
            for (int i = 0; i < size; i++)
            {
                double np5 = coeff[4] * y[i] * y[i] * y[i] * y[i] + coeff[3] * y[i] * y[i] * y[i] + coeff[2] * y[i] * y[i] + coeff[1] * y[i] + coeff[0];
                int p0 = i + 1;
                double pk1 = liste_lambda[i] - np5;
                double pkm2 = y[i] - 1.0;
                txtOut.Text = txtOut.Text + "point #" + p0.ToString() +
                          "  x = " + (pkm2).ToString("0.000") +
                          "  lambda = " + np5.ToString("0.000") +
                          "  dlambda = " + pk1.ToString("0.000") + "\r\n";
            }
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            else
                txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            // Mise a jour fenetre de dialogue
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            // Processes pending window messages so the text box repaints before the file is
            // written.
            Application.DoEvents();

            FileIO fi = new FileIO();
            // The suffix is appended directly to path with no separator added.
            string file2 = path + "@dispersion.dat";
            int mm = 0;
            // Counts unit steps from the first to the last measured pixel. From 100.3 to 1500.7
            // this gives 100.3, 101.3 … 1500.3, so 1401 columns; a last pixel not above the first
            // gives none.
            for (double np = y[0]; np < y[size - 1]; np++)
                mm++;
            // Row 0 holds the final-order wavelength at each step and row 1 its difference from
            // the linear fit; the pixel value itself is not stored.
            double[,] mat2 = new double[2, mm];
            mm = 0;
            for (double np = y[0]; np < y[size - 1]; np++)
            {

                double np51 = a4 * np * np * np * np + a3 * np * np * np + a2 * np * np + a1 * np + a0;
                double np52 = pp1 * np * np * np * np + pp2 * np * np * np + pp3 * np * np + pp4 * np + pp5;
                mat2[0, mm] = np51;
                mat2[1, mm] = np51 - np52;
                mm++;
            }
            fi.SauveSpectre(file2, mat2);
        }
        /// <summary>
        /// Calibrates from the neon spectrum alone. A second-order model built from seven table
        /// positions, scaled to a 6.45 pixel size, predicts where ten neon lines fall. Each line is
        /// located, refined and fitted as in the star-plus-neon method. Lines are kept in order
        /// until the first one predicted too near the array end, and nb returns how many were kept.
        /// </summary>
        public void l_compute_poly_neon(//---------------------------------------------------------------------
           // Traitement en mode Emission: Identification des raies du Neon sur le
           // spectre livre par le spectrographe
           //---------------------------------------------------------------------
           double[] neon,
                          double pixel_size, double pos_line_ref, ref double a4, ref double a3, ref double a2, ref double a1,
                          ref double a0, ref double rms, int ordre_final, ref double[] liste_lambda, ref double[] liste_position,
                          String path, ref int nb, TextBox txtOut)
        {
            double x1 = 0, x2 = 0;
            int pos_max, pos_min, len = 0;
            int size = 13;
            double[] x = new double[size];
            double[] y = new double[size];
            liste_lambda = new double[size];
            liste_position = new double[size];
            int ordre_courant = 2; // ORDRE 2

            double[] yfit = new double[size];
            double[] coeff = new double[5];
            MathLib m = new MathLib();
            // Only the first seven table entries feed the second-order model fit.
            int ncoeff = 7;
            double fac1 = 6.45 / pixel_size;

            //Balmer - absorption
            x[0] = 3889.05; y[0] = 29.0 * fac1; yfit[0] = 1; // Hzeta
            x[1] = 3970.08; y[1] = 60.0 * fac1; yfit[1] = 1; // Heta
            x[2] = 4101.75; y[2] = 112.5 * fac1; yfit[2] = 1; // Hdelta
            x[3] = 4340.48; y[3] = 206.0 * fac1; yfit[3] = 1; // Hgamma
            x[4] = 4861.34; y[4] = 409.5 * fac1; yfit[4] = 1; // Hbeta
            x[5] = 6562.81; y[5] = 1070.5 * fac1; yfit[5] = 1; // Halpha
            x[6] = 6868.00; y[6] = 1189.5 * fac1; yfit[6] = 1; // O2 band

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            m.fitPoly(ncoeff, ordre_courant, x, y, yfit, coeff, ref rms);
            // The model arrays are reused for the search: x gets ten neon wavelengths and size
            // limits the loop to them. Each y slot keeps its model value until a measured position
            // replaces it.
            size = 10;
            //Neon Emission
            x[0] = 4042.89; // Neon
            x[1] = 4259.36; // Neon
            x[2] = 5113.67; // Neon
            x[3] = 5400.56; // Neon
            x[4] = 5944.83; //Neon
            x[5] = 6030.00; //Neon
            x[6] = 6217.28; //Neon
            x[7] = 6598.95; //Neon
            x[8] = 6929.47; //Neon
            x[9] = 7173.94; //Neon

            // calcul de la position de la raie de référence
            double pos_raie_ref = pos_line_ref;
            // The reference model pixel is not one of the seven table pixels. With fac1 = 1 and
            // pos_line_ref = 850, predictions shift by 850 - 831.8 + 1 = 19.2.
            double x3 = 831.8 * fac1;
            nb = 0;

            for (int i = 0; i < size; i++)
            {

                double xp1 = coeff[4] * x[i] * x[i] * x[i] * x[i] + coeff[3] * x[i] * x[i] * x[i] + coeff[2] * x[i] * x[i] + coeff[1] * x[i] + coeff[0];
                xp1 = xp1 + pos_raie_ref - x3 + 1.0;
                // Scale is 2.0, or 1.0 for pixel sizes above 8.
                double range = 2.0;

                if (pixel_size > 8)
                {
                    range = 1.0;
                }

                // Stops at the first line predicted within 12 or 6 pixels of the end of neon;
                // later lines are not tried.
                if (xp1 > (neon.Length - range * 6.0))
                    break;
                // Window edges are truncated after adding the offsets, so a prediction of 500.6
                // with scale 2.0 searches 492 to 508.
                int pos_init = (int)(xp1 - range * 4.0);
                pos_min = pos_init;
                pos_max = (int)(xp1 + range * 4.0);
                line_pos_emission(neon, pos_min, pos_max, ref len);

                // Refinement spans exactly 6 or 3 pixels each side of the integer coarse position
                // len.
                pos_min = (int)(len - range * 3.0);
                pos_max = (int)(len + range * 3.0);
                line_pos(neon, pos_min, pos_max, ref x1, ref x2);

                // Kept lines are packed from index 0, replacing the model pixels still left in y.
                y[nb] = x2;
                yfit[nb] = 1;
                liste_lambda[nb] = x[i];
                liste_position[nb] = x2 - 1.0;
                nb++;
            }

            //Compute 2 order polynom
            ordre_courant = 1;
            // As in the star-plus-neon method, the linear fit is kept only for the saved deviation
            // row, and the next fit at ordre_final is the one returned.
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            m.fitPoly(nb, ordre_courant, y, liste_lambda, yfit, coeff, ref rms);

            //special polynom and coeff for Plot
            double pp1 = coeff[4];
            double pp2 = coeff[3];
            double pp3 = coeff[2];
            double pp4 = coeff[1];
            double pp5 = coeff[0];
            // Compute ordre_final
            ordre_courant = ordre_final;
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            m.fitPoly(nb, ordre_courant, y, liste_lambda, yfit, coeff, ref rms);
            //polynome
            a4 = coeff[4];
            a3 = coeff[3];
            a2 = coeff[2];
            a1 = coeff[1];
            a0 = coeff[0];

            size = nb;

            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Equation de dispersion inverse  \r\n";
            else
                txtOut.Text = txtOut.Text + "Inverse dispersion equation  \r\n";
            txtOut.Text = txtOut.Text + "Coefficient a4 : " + a4.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a3 : " + a3.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a2 : " + a2.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a1 : " + a1.ToString("0.00000") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a0 : " + a0.ToString("0.000") + "\r\n";
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            else
                txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n";
            else
                txtOut.Text = txtOut.Text + "Wavelength fit deviation\r\n";
            // Residuals compare each neon wavelength with the final polynomial at its measured
            // pixel.
            for (int i = 0; i < size; i++)
            {
                double np5 = coeff[4] * y[i] * y[i] * y[i] * y[i] + coeff[3] * y[i] * y[i] * y[i] + coeff[2] * y[i] * y[i] + coeff[1] * y[i] + coeff[0];
                int p0 = i + 1;
                double pk1 = liste_lambda[i] - np5;
                double pkm2 = y[i] - 1.0;

                txtOut.Text = txtOut.Text + "point #" + p0.ToString() +
                          "  x = " + (pkm2).ToString("0.000") +
                          "  lambda = " + np5.ToString("0.000") +
                          "  dlambda = " + pk1.ToString("0.000") + "\r\n";
            }
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";

            // Mise a jour fenetre de dialogue
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            FileIO fi = new FileIO();
            string file2 = path + "@dispersion.dat";
            int mm = 0;
            // Same unit-step sampling and two-row table as the star-plus-neon method, from the
            // first to the last kept neon pixel.
            for (double np = y[0]; np < y[size - 1]; np++)
                mm++;
            double[,] mat2 = new double[2, mm];
            mm = 0;
            for (double np = y[0]; np < y[size - 1]; np++)
            {
                double np51 = a4 * np * np * np * np + a3 * np * np * np + a2 * np * np + a1 * np + a0;
                double np52 = pp1 * np * np * np * np + pp2 * np * np * np + pp3 * np * np + pp4 * np + pp5;
                mat2[0, mm] = np51;
                mat2[1, mm] = np51 - np52;
                mm++;
            }
            fi.SauveSpectre(file2, mat2);
        }
        /// <summary>
        /// Absorption-only calibration of etoile on nine fixed lines. A second-order model from a
        /// table scaled to a 5.40 pixel size predicts each line, which is then located and refined.
        /// Every line is kept, so all nine slots are filled and no count is returned. The text box
        /// is cleared first, so this output replaces earlier text.
        /// </summary>
        public void l_compute_polyG(//---------------------------------------------------------------------
                        // Traitement en mode Absorption: Identification des raies de l'Helium
                        // sur le spectre de la Lune
                        //---------------------------------------------------------------------
            double[] etoile,
                           double pixel_size, double lambda_line_ref, double pos_line_ref, ref double a4, ref double a3, ref double a2,
                           ref double a1, ref double a0, ref double rms, int ordre_final, ref double[] liste_lambda,
                           ref double[] liste_position, String path, TextBox txtOut)
        {
            double x1 = 0, x2 = 0;
            int pos_max, pos_min, len = 0;
            int size = 9;
            double[] x = new double[size];
            double[] y = new double[size];
            liste_lambda = new double[size];
            liste_position = new double[size];
            txtOut.Text = "";
            int ordre_courant = 2; // ORDRE 2

            double[] yfit = new double[size];
            double[] coeff = new double[5];
            MathLib m = new MathLib();
            double fac1 = 5.40 / pixel_size;

            //Balmer - absorption
            x[0] = 3933.70; y[0] = 948.00 * fac1; yfit[0] = 1; // He
            x[1] = 3968.50; y[1] = 964.00 * fac1; yfit[1] = 1; // He
            x[2] = 4101.70; y[2] = 1026.00 * fac1; yfit[2] = 1; // Hdelta
            x[3] = 4384.20; y[3] = 1158.00 * fac1; yfit[3] = 1; // He
            x[4] = 4861.30; y[4] = 1381.00 * fac1; yfit[4] = 1; // Hbeta
            x[5] = 5327.00; y[5] = 1598.00 * fac1; yfit[5] = 1; // F4 [OIII]  iron lines from Highres Lunar spectra doc
            x[6] = 6562.80; y[6] = 2170.00 * fac1; yfit[6] = 1; // Halpha
            x[7] = 6872.00; y[7] = 2312.00 * fac1; yfit[7] = 1; // O2 band
            x[8] = 7606.00; y[8] = 2647.00 * fac1; yfit[8] = 1; // O2 band

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            // All nine table points feed the second-order model fit.
            m.fitPoly(size, ordre_courant, x, y, yfit, coeff, ref rms);

            // calcul de la position de la raie de reference
            double pos_raie_ref = pos_line_ref;
            // Must be read before the loop, which overwrites y[6] with the measured Halpha
            // position; it anchors predictions on pos_line_ref.
            double x3 = y[6];

            for (int i = 0; i < size; i++)
            {

                // Predictions use only x[i] and coeff, so y slots overwritten earlier in the loop
                // do not change later predictions.
                double xp1 = coeff[4] * x[i] * x[i] * x[i] * x[i] + coeff[3] * x[i] * x[i] * x[i] + coeff[2] * x[i] * x[i] + coeff[1] * x[i] + coeff[0];
                xp1 = xp1 + pos_raie_ref - x3 + 1.0;

                // Scale is 2.0, or 1.2 for pixel sizes above 8.
                double range = 2.0;
                if (pixel_size > 8)
                {
                    range = 1.2;
                }

                // Coarse window of 7 or 4.2 pixels each side of the prediction, with edges
                // truncated toward zero.
                int pos_init = (int)(xp1 - range * 3.5);
                pos_min = pos_init;
                pos_max = (int)(xp1 + range * 3.5);
                line_pos_absorption0(etoile, pos_min, pos_max, ref len);

                // Truncation makes the 1.2 scale uneven: with len 100 the refinement runs from 96
                // to 103, and with 2.0 it is exactly 94 to 106.
                pos_min = (int)(len - range * 3.0);
                pos_max = (int)(len + range * 3.0);
                line_pos_absorption(etoile, pos_min, pos_max, ref x1, ref x2);

                // Each result stays at index i, replacing the model pixel of the same line.
                y[i] = x2;
                yfit[i] = 1;
                liste_lambda[i] = x[i];
                liste_position[i] = x2 - 1.0;
            }

            //Compute 2 order polynom
            ordre_courant = 1;
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            // Fits use x directly as the wavelengths; liste_lambda holds the same values for the
            // caller.
            m.fitPoly(size, ordre_courant, y, x, yfit, coeff, ref rms);

            //special polynom and coeff for Plot
            double pp1 = coeff[4];
            double pp2 = coeff[3];
            double pp3 = coeff[2];
            double pp4 = coeff[1];
            double pp5 = coeff[0];
            // Compute ordre_final
            ordre_courant = ordre_final;
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            m.fitPoly(size, ordre_courant, y, x, yfit, coeff, ref rms);

            a4 = coeff[4];
            a3 = coeff[3];
            a2 = coeff[2];
            a1 = coeff[1];
            a0 = coeff[0];

            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Equation de dispersion inverse  \r\n";
            else
                txtOut.Text = txtOut.Text + "Inverse dispersion equation  \r\n";
            txtOut.Text = txtOut.Text + "Coefficient a4 : " + a4.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a3 : " + a3.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a2 : " + a2.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a1 : " + a1.ToString("0.00000") + "\r\n";
            txtOut.Text = txtOut.Text + "Coefficient a0 : " + a0.ToString("0.000") + "\r\n";
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            else
                txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n";
            else
                txtOut.Text = txtOut.Text + "Wavelength fit deviation\r\n";
            for (int i = 0; i < size; i++)
            {
                double np5 = coeff[4] * y[i] * y[i] * y[i] * y[i] + coeff[3] * y[i] * y[i] * y[i] + coeff[2] * y[i] * y[i] + coeff[1] * y[i] + coeff[0];
                int p0 = i + 1;
                // Residuals are taken against x, which equals liste_lambda here.
                double pk1 = x[i] - np5;
                double pkm2 = y[i] - 1.0;
                txtOut.Text = txtOut.Text + "point #" + p0.ToString() +
                          "  x = " + (pkm2).ToString("0.000") +
                          "  lambda = " + np5.ToString("0.000") +
                          "  dlambda = " + pk1.ToString("0.000") + "\r\n";
            }
            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";

            // Mise a jour fenetre de dialogue
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            FileIO fi = new FileIO();
            string file2 = path + "@dispersion.dat";
            int mm = 0;
            double np = 0;
            // np is declared outside both loops but restarts at y[0] in each. The first pass
            // counts unit steps and the second fills the two output rows.
            for (np = y[0]; np < y[size - 1]; np++)
                mm++;
            double[,] mat2 = new double[2, mm];
            mm = 0;
            for (np = y[0]; np < y[size - 1]; np++)
            {

                double np51 = a4 * np * np * np * np + a3 * np * np * np + a2 * np * np + a1 * np + a0;
                double np52 = pp1 * np * np * np * np + pp2 * np * np * np + pp3 * np * np + pp4 * np + pp5;
                mat2[0, mm] = np51;
                mat2[1, mm] = np51 - np52;
                mm++;
            }
            fi.SauveSpectre(file2, mat2);
        }
    }
}
