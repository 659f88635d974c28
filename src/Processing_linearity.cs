/*
 * Corrects FITS image pixels with a fourth-degree polynomial and derives wavelength calibration
 * polynomials from spectra. RectifLinearity does the per-pixel correction. RectifLinearity2 and
 * RectifLinearity3 wrap it for a numbered series or a single file: each reads the dimensions from
 * a header, loads the image, corrects it and writes it, while logging progress to a TextBox. The
 * three l_compute_poly methods share one pattern: they predict line positions from a built-in
 * table scaled by pixel size, locate each line with a coarse then a fine search, and fit
 * polynomials with MathLib.fitPoly. They then print the coefficients and residuals and save a
 * sampled curve to path + "@dispersion.dat", returning results through ref parameters.
 */
using System;
using System.Windows.Forms;

namespace dalsavan {
    partial class Processing {
        /// <summary>
        /// Corrects images named nom_in + k + Global.FITS for k = 1 to nombre and writes each one
        /// as nom_out + k + Global.FITS; for nombre = 3 it reads indices "1", "2" and "3" in that
        /// order. It returns false at the first failed read, correction or write, and outputs
        /// already written stay on disk.
        /// </summary>
        public bool RectifLinearity2(string nom_in, string nom_out, int nombre, double a0, double a1, double a2, double a3, double a4, ref FITS_2D header, TextBox txtOut)
        {
            string nom;
            FileIO fich;
            IMAGE image;
            int imax, jmax;

            try
            {
                // Appending text, moving the caret to the end and scrolling keeps the newest
                // message visible; DoEvents lets the form repaint while this long work runs on the
                // UI thread.
                txtOut.Text = txtOut.Text+"Rectification de la non linéarité...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // IMAGE is a value type here: its fields are set one by one so the local counts as
                // assigned before it is passed by ref.
                fich = new FileIO();
                image.pic = null;
                image.date = null;
                image.imax = 0;
                image.jmax = 0;
                image.jd = 0.0;
                image.exposure = 0.0;
                image.sh = 32767;
                image.sb = 0;

                // The dimensions come only from the first image's header, so every image in the
                // series must hold at least imax * jmax pixels, or RectifLinearity fails on that
                // image.
                nom = nom_in + "1" + Global.FITS;
                if (!fich.readFitsHeader(nom, ref image))
                {
                    return (false);
                }
                imax = image.imax;
                jmax = image.jmax;

                // With nombre of 0 or less the loop does not run, and only the first header is
                // read.
                for (int k = 1; k <= nombre; k++)
                {
                    nom = nom_in + k.ToString() + Global.FITS;

                    txtOut.Text = txtOut.Text+"Traitement de l'image #"+k.ToString()+"\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // LoadImage refills image and header for each file, and that same header is
                    // handed to writeFits32, so each output carries its own input's header.
                    if (!fich.LoadImage(nom, ref image, ref header))
                    {
                        return (false);
                    }

                    // image.pic is corrected in place, so the array written below holds the
                    // corrected values.
                    if (!RectifLinearity(ref image.pic, imax, jmax, a0, a1, a2, a3, a4))
                    {
                        return (false);
                    }

                    // The output uses the same index k as the input, so inputs and outputs pair
                    // one to one.
                    nom = nom_out + k.ToString() + Global.FITS;

                    if (!fich.writeFits32(nom, image, header))
                    {
                        return (false);
                    }
                }

                txtOut.Text = txtOut.Text+"Ok \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }
            return (true);
        }
        /// <summary>
        /// Adds to each pixel x the value y = a4·x⁴ + a3·x³ + a2·x² + a1·x + a0, so the
        /// coefficients describe a correction, not the corrected value. For example, a1 = 0.01 with
        /// the other coefficients 0 turns x = 1000 into y = 10, and 1010 is stored. The sum is cast
        /// to int, which truncates toward zero, so 1010.9 becomes 1010. If imax or jmax is 0,
        /// nothing is touched and true is returned. An array that is null or shorter than imax *
        /// jmax throws inside the try, which shows the message and returns false.
        /// </summary>
        public bool RectifLinearity(ref int[] p, int imax, int jmax, double a0, double a1, double a2, double a3, double a4)
        {
            double x;
            try
            {
                int TOTAL = imax * jmax;
                for (int i = 0; i < TOTAL; i++)
                {
                    x = (double)p[i];
                    double y = a4 * x * x * x * x + a3 * x * x * x + a2 * x * x + a1 * x + a0;
                    p[i] = (int)(x + y);
                }
                return (true);

            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return (false);
            }
        }

        /// <summary>
        /// Single-file form of RectifLinearity2: it reads nom_in + Global.FITS with no index and
        /// writes nom_out + Global.FITS. The file is opened first only for its header to get imax
        /// and jmax, then again by LoadImage for the pixels and header.
        /// </summary>
        public bool RectifLinearity3(string nom_in, string nom_out, double a0, double a1, double a2, double a3, double a4, ref FITS_2D header, TextBox txtOut)
        {
            string nom;
            FileIO fich;
            IMAGE image;
            int imax, jmax;

            try
            {
                fich = new FileIO();
                image.pic = null;
                image.date = null;
                image.imax = 0;
                image.jmax = 0;
                image.jd = 0.0;
                image.exposure = 0.0;
                image.sh = 32767;
                image.sb = 0;

                nom = nom_in + Global.FITS;
                if (!fich.readFitsHeader(nom, ref image))
                {
                    return (false);
                }

                imax = image.imax;
                jmax = image.jmax;

                nom = nom_in + Global.FITS;
                txtOut.Text = txtOut.Text+"Traitement de l'image " + nom + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (!fich.LoadImage(nom, ref image, ref header))
                {
                    return (false);
                }

                // The dimensions read from the header are used here, so the loaded pixel array
                // must hold at least imax * jmax values.
                if (!RectifLinearity(ref image.pic, imax, jmax, a0, a1, a2, a3, a4))
                {
                    return (false);
                }

                nom = nom_out + Global.FITS;

                if (!fich.writeFits32(nom, image, header))
                {
                    return (false);
                }

                txtOut.Text = txtOut.Text+"Ok \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }
            return (true);
        }


        /// <summary>
        /// Builds the dispersion law in three fits. A table of nine reference wavelengths with
        /// nominal pixel positions, scaled by 5.4 / pixel_size, gives a second-order fit from
        /// wavelength to pixel. That fit predicts where each line lies in etoile, where the line is
        /// then located as an absorption feature. A linear fit from measured pixel to wavelength
        /// follows. The returned a0 to a4 come from a fit of order ordre_final to what the linear
        /// law leaves over, so the full wavelength is a0_a1·x + a0_a0 plus the returned polynomial.
        /// </summary>
        public void l_compute_polyA2(double[] etoile, double pixel_size, double lambda_line_ref, double pos_line_ref, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, int ordre_final, ref double[] liste_lambda, ref double[] liste_position, string path, TextBox txtOut)
        {
            double center = 0.0;
            double e_center = 0.0;

            int xmin, xmax;
            int raie_pos0 = 0;

            int max_raies = 9;
            double[] l_ref = new double[max_raies];
            double[] l_obs = new double[max_raies];

            txtOut.Text = "";
            liste_lambda = new double[max_raies];
            liste_position = new double[max_raies];

            int ordre = 2;
            double[] poids = new double[max_raies];
            double[] fit = new double[5];

            dalsavan.MathLib m = new dalsavan.MathLib();

            // Scales the nominal positions by pixel size: pixel_size 5.4 gives magn 1, and
            // pixel_size 9 gives 0.6, so a nominal 2170 becomes 1302.
            double magn = 5.4 / pixel_size;

            // Each table entry pairs a wavelength in l_ref with a nominal pixel in l_obs and a
            // weight of 1 in poids; the loops below treat every entry the same way.
            l_ref[0] = 3835.4;
            l_obs[0] = 901.0 * magn + 0.0;
            poids[0] = 1.0;

            l_ref[1] = 3889.0;
            l_obs[1] = 927.0 * magn + 0.0;
            poids[1] = 1.0;

            l_ref[2] = 3970.1;
            l_obs[2] = 965.0 * magn + 0.0;
            poids[2] = 1.0;

            l_ref[3] = 4101.7;
            l_obs[3] = 1026.0 * magn + 0.0;
            poids[3] = 1.0;

            l_ref[4] = 4340.5;
            l_obs[4] = 1138.0 * magn + 0.0;
            poids[4] = 1.0;

            l_ref[5] = 4861.3;
            l_obs[5] = 1380.0 * magn + 0.0;
            poids[5] = 1.0;

            l_ref[6] = 6562.8;
            l_obs[6] = 2170.0 * magn + 0.0;
            poids[6] = 1.0;

            l_ref[7] = 6872.0;
            l_obs[7] = 2312.0 * magn + 0.0;
            poids[7] = 1.0;

            l_ref[8] = 7606.0;
            l_obs[8] = 2647.0 * magn + 0.0;
            poids[8] = 1.0;

            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            // The first fit maps wavelength to pixel (l_ref as x, l_obs as y) with order 2. fit is
            // cleared before every fitPoly call so that no coefficient left by an earlier call
            // remains in a term the new call does not set.
            m.fitPoly(max_raies, ordre, l_ref, l_obs, poids, fit, ref rms);

            // Predictions are shifted so that a line predicted exactly at the nominal l_obs[6]
            // lands at pos_line_ref + 1. This ties the whole table to the one line position the
            // caller supplies.
            double dx = pos_line_ref;
            double l_dc = l_obs[6];

            for (int i = 0; i < max_raies; i++)
            {
                // Evaluates the first fit at the reference wavelength, giving that line's nominal
                // pixel before the shift.
                double x = fit[4] * l_ref[i] * l_ref[i] * l_ref[i] * l_ref[i] + fit[3] * l_ref[i] * l_ref[i] * l_ref[i] + (fit[2] * l_ref[i] * l_ref[i]) + fit[1] * l_ref[i] + fit[0];

                x = x + dx - l_dc + 1;

                // With delta 2 the coarse search spans ±8 pixels and the fine one ±6; with
                // pixel_size above 8 these become ±4 and ±3. The int cast truncates, so x = 1500.7
                // gives a coarse window from 1492 to 1508.
                int delta = 2;
                if (pixel_size > 8)
                {
                    delta = 1;
                }

                xmin = (int)(x - delta * 4);
                xmax = (int)(x + delta * 4);

                // line_pos_absorption0 returns an integer pixel in raie_pos0 from the coarse
                // window. The fine search is centered on that pixel, so a poor prediction is
                // corrected before the precise measurement.
                line_pos_absorption0(etoile, xmin, xmax, ref raie_pos0);

                xmin = (int)(raie_pos0 - delta * 3);
                xmax = (int)(raie_pos0 + delta * 3);

                line_pos_absorption(etoile, xmin, xmax, ref center, ref e_center);

                // Only e_center from the fine search is kept. It overwrites the nominal value, so
                // from here on l_obs holds measured positions.
                l_obs[i] = e_center;
                poids[i] = 1;

                liste_lambda[i] = l_ref[i];
                liste_position[i] = e_center;
            }

            ordre = 1;
            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            // The second fit swaps the axes and maps measured pixel to wavelength with order 1.
            m.fitPoly(max_raies, ordre, l_obs, l_ref, poids, fit, ref rms);

            // The linear coefficients are copied out because fit is reused; a0_a1 and a0_a0 later
            // rebuild the linear part of the law.
            double a0_a4 = fit[4];
            double a0_a3 = fit[3];
            double a0_a2 = fit[2];
            double a0_a1 = fit[1];
            double a0_a0 = fit[0];

            double[] flambda = new double[max_raies];

            // flambda is what the linear law misses at each line: a reference of 5000.0 that the
            // linear law places at 4998.5 gives 1.5.
            for (int i = 0; i < max_raies; i++)
            {
                double dlambda = fit[1] * l_obs[i] + fit[0];
                double lambda_cal = l_ref[i];
                flambda[i] = lambda_cal - dlambda;
            }

            ordre = ordre_final;
            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            // The third fit, of order ordre_final, models those residuals against measured pixel.
            // Its rms replaces the values from the earlier fits and is the one printed.
            m.fitPoly(max_raies, ordre, l_obs, flambda, poids, fit, ref rms);

            a4 = fit[4];
            a3 = fit[3];
            a2 = fit[2];
            a1 = fit[1];
            a0 = fit[0];

            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"Equation de dispersion inverse  \r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"Inverse dispersion equation  \r\n";
            }
            txtOut.Text = txtOut.Text+"Coefficient a4 : " + a4.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a3 : " + a3.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a2 : " + a2.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a1 : " + a1.ToString("0.00000") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a0 : " + a0.ToString("0.000") + "\r\n";
            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";

            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            }

            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"Ecart d'ajustement en longueur d'onde\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"Wavelength fit deviation\r\n";
            }

            for (int i = 0; i < max_raies; i++)
            {
                // The printed lambda is the linear law plus the residual polynomial, and the
                // printed dlambda is the reference minus that value. x is printed as the measured
                // center minus 1.
                double dlambda = fit[4] * l_obs[i] * l_obs[i] * l_obs[i] * l_obs[i] + fit[3] * l_obs[i] * l_obs[i] * l_obs[i] + (fit[2] * l_obs[i] * l_obs[i]) + fit[1] * l_obs[i] + fit[0];
                int ii = i + 1;
                double lambda_cal = a0_a1 * l_obs[i] + a0_a0 + dlambda;
                double dl = l_ref[i] - lambda_cal;
                double pos = l_obs[i] - 1;
                txtOut.Text = txtOut.Text+"point #" + ii.ToString() + "  x = " + pos.ToString("0.000") + "  lambda = " + lambda_cal.ToString("0.000") + "  dlambda = " + dl.ToString("0.000") + "\r\n";
            }
            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            FileIO fich = new FileIO();
            string nom = path + "@dispersion.dat";
            int tt = 0;
            // Counts the unit steps from the first to the last measured position: from 100.3 up to
            // 103.0 gives 100.3, 101.3 and 102.3, three samples. The second loop repeats the same
            // steps to fill the array. If the last position is not above the first, the count is 0
            // and an empty profile is saved.
            for (double t = l_obs[0]; t < l_obs[max_raies - 1]; t++)
            {
                tt = tt + 1;
            }

            double[,] profil = new double[2, tt];
            tt = 0;

            for (double t = l_obs[0]; t < l_obs[max_raies - 1]; t++)
            {
                double a = t;
                // Row 0 gets the full wavelength at pixel t (linear law plus residual polynomial);
                // row 1 gets only the residual polynomial.
                double b = a4 * a * a * a * a + a3 * a * a * a + a2 * a * a + a1 * a + a0 + a0_a1 * a + a0_a0;
                double c = a4 * a * a * a * a + a3 * a * a * a + a2 * a * a + a1 * a + a0;
                profil[0, tt] = b;
                profil[1, tt] = c;
                tt = tt + 1;
            }

            // path is joined by plain concatenation, so it must end with its own separator to name
            // a folder.
            fich.SauveSpectre(nom, profil);

        }
        /// <summary>
        /// Seven-line form. It uses the same first fit and line search as l_compute_polyA2, then
        /// makes a linear fit and a fit of order ordre_final, both directly from measured pixel to
        /// wavelength. Here a0 to a4 therefore form the whole law, not a correction to a linear
        /// one.
        /// </summary>
        public void l_compute_polyA(double[] etoile, double pixel_size, double lambda_line_ref, double pos_line_ref, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, int ordre_final, ref double[] liste_lambda, ref double[] liste_position, string path, TextBox txtOut)
        {
            double center = 0.0;
            double e_center = 0.0;

            int xmin, xmax;
            int raie_pos0 = 0;
            int max_raies = 7;

            double[] l_ref = new double[max_raies];
            double[] l_obs = new double[max_raies];

            txtOut.Text = "";
            liste_lambda = new double[max_raies];
            liste_position = new double[max_raies];

            int ordre = 2;
            double[] poids = new double[max_raies];
            double[] fit = new double[5];

            dalsavan.MathLib m = new dalsavan.MathLib();

            double magn = 5.4 / pixel_size;

            l_ref[0] = 3889.050;
            l_obs[0] = 927.0 * magn + 0.0;
            poids[0] = 1.0;

            l_ref[1] = 3970.08;
            l_obs[1] = 965.0 * magn + 0.0;
            poids[1] = 1.0;

            l_ref[2] = 4101.75;
            l_obs[2] = 1026.0 * magn + 0.0;
            poids[2] = 1.0;

            l_ref[3] = 4340.48;
            l_obs[3] = 1138.0 * magn + 0.0;
            poids[3] = 1.0;

            l_ref[4] = 4861.34;
            l_obs[4] = 1380.0 * magn + 0.0;
            poids[4] = 1.0;

            l_ref[5] = 6562.81;
            l_obs[5] = 2170.0 * magn + 0.0;
            poids[5] = 1.0;

            l_ref[6] = 6868.0;
            l_obs[6] = 2312.0 * magn + 0.0;
            poids[6] = 1.0;

            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            m.fitPoly(max_raies, ordre, l_ref, l_obs, poids, fit, ref rms);

            double dx = pos_line_ref;
            // The anchor is l_obs[5], the nominal 2170 entry; a line predicted there lands at
            // pos_line_ref + 1.
            double l_dc = l_obs[5];

            for (int i = 0; i < max_raies; i++)
            {
                double x = fit[4] * l_ref[i] * l_ref[i] * l_ref[i] * l_ref[i] + fit[3] * l_ref[i] * l_ref[i] * l_ref[i] + (fit[2] * l_ref[i] * l_ref[i]) + fit[1] * l_ref[i] + fit[0];

                x = x + dx - l_dc + 1;

                int delta = 2;
                if (pixel_size > 8)
                {
                    delta = 1;
                }

                xmin = (int)(x - delta * 4);
                xmax = (int)(x + delta * 4);

                line_pos_absorption0(etoile, xmin, xmax, ref raie_pos0);

                xmin = (int)(raie_pos0 - delta * 3);
                xmax = (int)(raie_pos0 + delta * 3);

                line_pos_absorption(etoile, xmin, xmax, ref center, ref e_center);

                l_obs[i] = e_center;
                poids[i] = 1;

                liste_lambda[i] = l_ref[i];
                // liste_position stores the measured center minus 1, while l_obs keeps the
                // unshifted value used by the fits.
                liste_position[i] = e_center - 1;
            }

            ordre = 1;
            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            m.fitPoly(max_raies, ordre, l_obs, l_ref, poids, fit, ref rms);

            // The linear coefficients are kept so the saved curve can compare the final law
            // against the linear one.
            double a1_a4 = fit[4];
            double a1_a3 = fit[3];
            double a1_a2 = fit[2];
            double a1_a1 = fit[1];
            double a1_a0 = fit[0];

            ordre = ordre_final;
            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            // Same data as the linear fit but with order ordre_final; its rms is the one printed.
            m.fitPoly(max_raies, ordre, l_obs, l_ref, poids, fit, ref rms);

            a4 = fit[4];
            a3 = fit[3];
            a2 = fit[2];
            a1 = fit[1];
            a0 = fit[0];

            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"Equation de dispersion inverse  \r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"Inverse dispersion equation  \r\n";
            }
            txtOut.Text = txtOut.Text+"Coefficient a4 : " + a4.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a3 : " + a3.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a2 : " + a2.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a1 : " + a1.ToString("0.00000") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a0 : " + a0.ToString("0.000") + "\r\n";
            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";

            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            }

            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"Ecart d'ajustement en longueur d'onde\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"Wavelength fit deviation\r\n";
            }

            for (int i = 0; i < max_raies; i++)
            {
                // Here dlambda is the full wavelength given by the final law at the measured
                // pixel.
                double dlambda = fit[4] * l_obs[i] * l_obs[i] * l_obs[i] * l_obs[i] + fit[3] * l_obs[i] * l_obs[i] * l_obs[i] + (fit[2] * l_obs[i] * l_obs[i]) + fit[1] * l_obs[i] + fit[0];
                int ii = i + 1;
                double dl = l_ref[i] - dlambda;
                double pos = l_obs[i] - 1;
                txtOut.Text = txtOut.Text+"point #" + ii.ToString() + "  x = " + pos.ToString("0.000") + "  lambda = " + dlambda.ToString("0.000") + "  dlambda = " + dl.ToString("0.000") + "\r\n";
            }
            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            FileIO fich = new FileIO();
            string nom = path + "@dispersion.dat";
            int tt = 0;
            for (double t = l_obs[0]; t < l_obs[max_raies - 1]; t++)
            {
                tt = tt + 1;
            }
            double[,] profil = new double[2, tt];
            tt = 0;

            for (double t = l_obs[0]; t < l_obs[max_raies - 1]; t++)
            {
                double a = t;
                // b is the final law and c the linear law, both evaluated at the same pixel t.
                double b = a4 * a * a * a * a + a3 * a * a * a + a2 * a * a + a1 * a + a0;
                double c = a1_a4 * a * a * a * a + a1_a3 * a * a * a + a1_a2 * a * a + a1_a1 * a + a1_a0;
                profil[0, tt] = b;  // lambda
                profil[1, tt] = b - c; // erreur en angstrom
                tt = tt + 1;
            }
            fich.SauveSpectre(nom, profil);
        }
        /// <summary>
        /// Calibrates with stellar absorption lines in etoile for the shorter wavelengths and with
        /// emission lines in neon for the rest. The first fit uses seven nominal table entries.
        /// l_ref is then rebuilt: with flag_uv it holds thirteen entries, six of them stellar;
        /// otherwise it holds eleven, four of them stellar. Only the stellar wavelengths are scaled
        /// by 1 + RV / c. On return nb holds the number of lines used, and liste_lambda and
        /// liste_position hold those lines in order.
        /// </summary>
        public void l_compute_polyA_neon(double[] etoile, double[] neon, double pixel_size, double pos_line_ref, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, int ordre_final, ref double[] liste_lambda, ref double[] liste_position, string path, ref int nb, bool flag_uv, double RV, TextBox txtOut)
        {
            double center = 0.0;
            double e_center = 0.0;

            int xmin, xmax;
            int raie_pos0 = 0;
            int max_raies = 13;


            double[] l_ref = new double[max_raies];
            double[] l_obs = new double[max_raies];

            liste_lambda = new double[max_raies];
            liste_position = new double[max_raies];

            int ordre = 2;
            double[] poids = new double[max_raies];
            double[] fit = new double[5];

            dalsavan.MathLib m = new dalsavan.MathLib();

            // l_dc is a point count here, not a position: only the first seven table entries enter
            // the first fit.
            int l_dc = 7;
            double magn = 5.4 / pixel_size;

            l_ref[0] = 3889.05;
            l_obs[0] = 871.0 * magn + 0.0;
            poids[0] = 1.0;

            l_ref[1] = 3970.08;
            l_obs[1] = 908.0 * magn + 0.0;
            poids[1] = 1.0;

            l_ref[2] = 4101.75;
            l_obs[2] = 970.0 * magn + 0.0;
            poids[2] = 1.0;

            l_ref[3] = 4340.48;
            l_obs[3] = 1081.0 * magn + 0.0;
            poids[3] = 1.0;

            l_ref[4] = 4861.34;
            l_obs[4] = 1324.0 * magn + 0.0;
            poids[4] = 1.0;

            l_ref[5] = 6562.81;
            l_obs[5] = 2115.0 * magn + 0.0;
            poids[5] = 1.0;

            l_ref[6] = 6868.0;
            l_obs[6] = 2258.0 * magn + 0.0;
            poids[6] = 1.0;

            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            m.fitPoly(l_dc, ordre, l_ref, l_obs, poids, fit, ref rms);

            // c is the speed of light in km/s, so RV is in km/s. For example, RV = 30 scales
            // 4861.34 by about 1.0001, to about 4861.83.
            double c = 299792.458;
            int k0 = 6;
            // l_ref is rebuilt after the first fit, so the predictions below evaluate that fit at
            // the new wavelengths. k0 is the number of leading stellar entries.
            if (flag_uv == true)
            {
                max_raies = 13;
                k0 = 6;
                l_ref[0] = 3835.390 * (1 + RV / c);
                l_ref[1] = 3889.050 * (1 + RV / c);
                l_ref[2] = 3970.08 * (1 + RV / c);
                l_ref[3] = 4101.75 * (1 + RV / c);
                l_ref[4] = 4340.48 * (1 + RV / c);
                l_ref[5] = 4861.34 * (1 + RV / c);
                l_ref[6] = 5400.56;
                l_ref[7] = 5944.83;
                l_ref[8] = 6266.49;
                l_ref[9] = 6506.53;
                l_ref[10] = 6598.95;
                l_ref[11] = 6717.04;
                l_ref[12] = 6929.47;
            }
            else
            {
                max_raies = 11;
                k0 = 4;
                l_ref[0] = 3970.08 * (1 + RV / c);
                l_ref[1] = 4101.75 * (1 + RV / c);
                l_ref[2] = 4340.48 * (1 + RV / c);
                l_ref[3] = 4861.34 * (1 + RV / c);
                l_ref[4] = 5400.56;
                l_ref[5] = 5944.83;
                l_ref[6] = 6266.49;
                l_ref[7] = 6506.53;
                l_ref[8] = 6598.95;
                l_ref[9] = 6717.04;
                l_ref[10] = 6929.47;


            }

            double dx = pos_line_ref;
            // The anchor is captured before l_obs is overwritten: a line predicted at the nominal
            // l_obs[5] lands at pos_line_ref + 1.
            double l_dc2 = l_obs[5];
            nb = 0;
            int mm = 0;
            int dxmax = 0;
            int n_ajust;

            // nb counts every stellar line considered, and mm counts only those measured. So
            // l_ref[nb] equals l_ref[ii], and measured lines are packed at indices 0 to mm - 1.
            for (int ii = 0; ii < k0; ii++)
            {
                double x = fit[4] * l_ref[ii] * l_ref[ii] * l_ref[ii] * l_ref[ii] + fit[3] * l_ref[ii] * l_ref[ii] * l_ref[ii] + (fit[2] * l_ref[ii] * l_ref[ii]) + fit[1] * l_ref[ii] + fit[0];

                x = x + dx - l_dc2 + 1;

                // dxx is 2.0 below pixel size 6, 1.78 from 6 up to 8, and 1.2 above. The coarse
                // half-width (int)(dxx*4) is then 8, 7 or 4, and the fine one (int)(dxx*4.2) is 8,
                // 7 or 5.
                double dxx = 2.0;
                if (pixel_size < 6.0)
                {
                    dxx = 2.0;
                }
                else if (pixel_size >= 6.0 && pixel_size < 8.0)
                {
                    dxx = 1.78;
                }
                else
                {
                    dxx = 1.2;
                }

                // A line predicted closer than dxx*10 pixels to the start of the spectrum (20
                // pixels for dxx 2.0) is skipped and gets no entry.
                if (x < dxx * 10.0)
                {
                    nb = nb + 1;
                }
                else
                {

                    // raie Absorption

                    int xpos = (int)Math.Round(x);
                    int dx1 = (int)(dxx * 4.0);


                    xmin = xpos - dx1;
                    xmax = xpos + dx1;

                    line_pos_absorption0(etoile, xmin, xmax, ref raie_pos0);
                    // The log line shows both window edges relative to the found pixel, and that
                    // pixel minus 1.
                    int x_i = xmin - raie_pos0;
                    int x_f = xmax - raie_pos0;
                    int x_m = raie_pos0 - 1;
                    txtOut.Text = txtOut.Text+"|  " + x_i.ToString() + "  |  " + x_m.ToString() + "  |  " + x_f.ToString() + "  |\r\n";

                    dx1 = (int)(dxx * 4.2);
                    xmin = raie_pos0 - dx1;
                    xmax = raie_pos0 + dx1;
                    line_pos_absorption(etoile, xmin, xmax, ref center, ref e_center);

                    l_obs[mm] = e_center;
                    poids[mm] = 1;

                    liste_lambda[mm] = l_ref[nb];
                    liste_position[mm] = e_center - 1;
                    nb = nb + 1;
                    mm = mm + 1;
                    // dxmax holds the fine half-width of the last measured stellar line and is
                    // reported below; it stays 0 if no stellar line was measured.
                    dxmax = dx1;
                }
            }

            // Emission entries are written from index mm on, directly after the stellar ones.
            nb = mm;

            // This loop stops at the first line predicted within dxx*7 pixels of the end of neon
            // (17.5 pixels for dxx 2.5), so that line and all later ones are dropped. The coarse
            // half-width is (int)(dxx*3.5) = 8 below index 11 and (int)(dxx*5) = 12 from index 11
            // on; with dxx 1.5 these become 5 and 7.
            for (int ii = k0; ii < max_raies; ii++)
            {
                double x = fit[4] * l_ref[ii] * l_ref[ii] * l_ref[ii] * l_ref[ii] + fit[3] * l_ref[ii] * l_ref[ii] * l_ref[ii] + (fit[2] * l_ref[ii] * l_ref[ii]) + fit[1] * l_ref[ii] + fit[0];

                x = x + dx - l_dc2 + 1.0;

                double dxx = 2.5;
                if (pixel_size > 8.0)
                {
                    dxx = 1.5;
                }

                if (x > neon.Length - dxx * 7.0)
                {
                    break;
                }
                else
                {

                    // raie neon et NaI
                    if (ii < 11)
                    {
                        int xpos = (int)Math.Round(x);
                        int dx1 = (int)(dxx * 3.5);
                        xmin = xpos - dx1;
                        xmax = xpos + dx1;
                        line_pos_emission(neon, xmin, xmax, ref raie_pos0);
                    }
                    else
                    {
                        int xpos = (int)Math.Round(x);
                        int dx1 = (int)(dxx * 5.0);
                        xmin = xpos - dx1;
                        xmax = xpos + dx1;
                        line_pos_emission(neon, xmin, xmax, ref raie_pos0);
                    }

                    int x_i = xmin - raie_pos0;
                    int x_f = xmax - raie_pos0;
                    int x_m = raie_pos0 - 1;
                    txtOut.Text = txtOut.Text+"|  " + x_i.ToString() + "  |  " + x_m.ToString() + "  |  " + x_f.ToString() + "  |\r\n";

                    int dx2 = (int)(dxx * 4.2);
                    xmin = raie_pos0 - dx2;
                    xmax = raie_pos0 + dx2;
                    // The fine position comes from line_pos on neon, with a half-width of
                    // (int)(dxx*4.2): 10, or 6 when dxx is 1.5.
                    line_pos(neon, xmin, xmax, ref center, ref e_center);

                    l_obs[nb] = e_center;
                    poids[nb] = 1;

                    liste_lambda[nb] = l_ref[ii];
                    liste_position[nb] = e_center - 1;
                    nb = nb + 1;


                }
            }

            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"Ajustement gaussien sur : +/-" + dxmax.ToString() + " pixels  \r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"Gaussian fit on : +/-" + dxmax.ToString() + " pixels  \r\n";
            }

            ordre = 1;
            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            // Both final fits run on the nb packed points and map pixel to liste_lambda, which
            // holds the RV-shifted stellar wavelengths and the unshifted neon ones.
            m.fitPoly(nb, ordre, l_obs, liste_lambda, poids, fit, ref rms);

            double a1_a4 = fit[4];
            double a1_a3 = fit[3];
            double a1_a2 = fit[2];
            double a1_a1 = fit[1];
            double a1_a0 = fit[0];

            ordre = ordre_final;
            fit[4] = fit[3] = fit[2] = fit[1] = fit[0] = 0.0;
            m.fitPoly(nb, ordre, l_obs, liste_lambda, poids, fit, ref rms);

            a4 = fit[4];
            a3 = fit[3];
            a2 = fit[2];
            a1 = fit[1];
            a0 = fit[0];

            // n_ajust freezes the point count for the report and for the saved range.
            n_ajust = nb;

            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"Loi de dispersion inverse  \r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"Reciprocical inverse dispersion equation  \r\n";
            }
            txtOut.Text = txtOut.Text+"Coefficient a4 : " + a4.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a3 : " + a3.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a2 : " + a2.ToString("0.000000E00") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a1 : " + a1.ToString("0.00000") + "\r\n";
            txtOut.Text = txtOut.Text+"Coefficient a0 : " + a0.ToString("0.000") + "\r\n";
            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";
            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"Ecart d'ajustement en longueur d'onde\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"Fitting deviation (wavelength)\r\n";
            }

            for (int i = 0; i < n_ajust; i++)
            {
                double dlambda = fit[4] * l_obs[i] * l_obs[i] * l_obs[i] * l_obs[i] + fit[3] * l_obs[i] * l_obs[i] * l_obs[i] + (fit[2] * l_obs[i] * l_obs[i]) + fit[1] * l_obs[i] + fit[0];
                int ii = i + 1;
                double dl = liste_lambda[i] - dlambda;
                double lambda = l_obs[i] - 1;
                txtOut.Text = txtOut.Text+"point #" + ii.ToString() + "  x = " + lambda.ToString("0.000") + "  lambda = " + dlambda.ToString("0.000") + "  dlambda = " + dl.ToString("0.000") + "\r\n";
            }
            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";

            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text+"RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text+"RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            }
            txtOut.Text = txtOut.Text+"--------------------------------------------------------------------------\r\n";

            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            FileIO fich = new FileIO();
            string nom = path + "@dispersion.dat";
            int tt = 0;

            // At least one line must have been measured, since l_obs[n_ajust - 1] is read. The
            // sampling runs in unit steps, as in the other methods.
            for (double t = l_obs[0]; t < l_obs[n_ajust - 1]; t++)
            {
                tt = tt + 1;
            }

            double[,] profil = new double[2, tt];
            tt = 0;

            for (double t = l_obs[0]; t < l_obs[n_ajust - 1]; t++)
            {
                double a = t;
                double b = a4 * a * a * a * a + a3 * a * a * a + a2 * a * a + a1 * a + a0;
                // Row 1 is the difference between the final and the linear law at each pixel step.
                double c2 = a1_a4 * a * a * a * a + a1_a3 * a * a * a + a1_a2 * a * a + a1_a1 * a + a1_a0;
                profil[0, tt] = b;
                profil[1, tt] = b - c2;
                tt = tt + 1;
            }

            fich.SauveSpectre(nom, profil);
        }

    }
}
