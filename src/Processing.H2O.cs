/*
 * Spectral and FITS-image routines on the shared Processing class. The spectral routines work on
 * arrays shaped [n, 2], with column 0 holding wavelengths and column 1 intensities; SameBase2
 * alone uses the transposed [2, n] layout. The MakeH2OProfil variants build a synthetic absorption
 * profile on the spectrum's own wavelength grid from the H2O line tables and divide the spectrum
 * by it. When a shift is requested, they first move the spectrum in place through
 * TranslateSpectre, whose edge mask decides which samples skip the division. The image routines
 * load numbered or named files through FileIO into an IMAGE struct, crop, combine or modify the
 * pixels, and write the result as a 32-bit or 16-bit FITS file. They report errors in message
 * boxes, and the overloads taking a TextBox also log progress there.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using dalsavan;

namespace dalsavan
{
    partial class Processing
    {
        /// <summary>
        /// Produces spectre_H2O, a profile that starts flat at 1.0 and loses int_ls * intensite for
        /// each line in raies.lines (column 0 wavelength, column 1 strength), then smooths it. It
        /// also produces spectre_ratio, the base spectrum divided by that profile. Both outputs are
        /// new arrays on spectre_base's wavelengths, so any arrays the caller passed in are
        /// replaced rather than filled.
        /// </summary>
        public void MakeH2OProfil(double[,] spectre_base, ref double[,] spectre_H2O, ref double[,] spectre_ratio, double sigma, double intensite, double shift)
        {
            int n0 = spectre_base.GetLength(0);
            spectre_H2O = new double[n0, 2];
            spectre_ratio = new double[n0, 2];
            for (int i1 = 0; i1 < n0; i1++)
            {
                spectre_H2O[i1, 0] = spectre_base[i1, 0]; // même base que le spectre
                spectre_H2O[i1, 1] = 1.0;     // profil non-linéire
            }
            // The grid is treated as evenly spaced, with the step taken from its two ends. At
            // least two samples are needed for this to be a real step.
            double step = (spectre_base[n0 - 1, 0] - spectre_base[0, 0]) / (double)(n0 - 1);

            H2O raies = new H2O();
            int nl = raies.lines.GetLength(0);
            for (int ll = 0; ll < nl; ll++)
            {
                double lam = raies.lines[ll, 0];
                // The cast truncates, so k is the sample at or just below the line's wavelength
                // (for lines inside the grid).
                int k = (int)((lam - spectre_base[0, 0]) / step);
                // k must stop one short of the last sample because the line's depth is also
                // written to k + 1.
                if (k >= 0 && k < (n0 - 1))
                {
                    double int_ls = raies.lines[ll, 1];
                    // a is the line's fractional position between samples k and k + 1. For
                    // example, a line a quarter step above sample k gives a = 0.25, so sample k
                    // loses 0.75 of the depth and sample k + 1 loses 0.25. Lines falling between
                    // the same two samples add up.
                    double a = (lam - spectre_base[k, 0]) / step;
                    spectre_H2O[k, 1] = spectre_H2O[k, 1] - (1.0 - a) * int_ls * intensite;
                    spectre_H2O[k + 1, 1] = spectre_H2O[k + 1, 1] - a * int_ls * intensite;
                }
            }

            // lissage
            MathUtil mu = new MathUtil();
            double[] V = new double[n0];
            for (int i = 0; i < n0; i++)
                V[i] = spectre_H2O[i, 1];
            // smtGauss receives sigma and the copied profile in V. Its output is read back from V,
            // so the smoothed values must be left in that array.
            mu.smtGauss(V, sigma);
            for (int i = 0; i < n0; i++)
                spectre_H2O[i, 1] = V[i];
            int[] mask = new int[n0];
            // TranslateSpectre overwrites spectre_base's intensities with the shifted ones, so the
            // caller's input array changes. It marks its filled edge samples with 1 in mask, which
            // starts as all zeros.
            if (shift != 0.0)
                TranslateSpectre(spectre_base, mask, shift);
            for (int i = 0; i < n0; i++)
            {
                spectre_ratio[i, 0] = spectre_base[i, 0];
                // Where the profile is exactly zero, or the sample is a filled edge from the
                // shift, the base intensity is copied through undivided.
                if (spectre_H2O[i, 1] != 0.0 && mask[i] != 1)
                    spectre_ratio[i, 1] = spectre_base[i, 1] / spectre_H2O[i, 1];
                else
                    spectre_ratio[i, 1] = spectre_base[i, 1];
            }
        }

        /// <summary>
        /// Works like MakeH2OProfil, but each line's depth is spread by a fixed narrow Gaussian
        /// over the five samples nearest the line before the general sigma smoothing. flag_Na
        /// selects the lines_na table instead of lines for the positions and strengths.
        /// </summary>
        public void MakeH2OProfil2(double[,] spectre_base, ref double[,] spectre_H2O, ref double[,] spectre_ratio, double sigma, double intensite, double shift, bool flag_Na)
        {
            int n0 = spectre_base.GetLength(0);
            spectre_H2O = new double[n0, 2];
            spectre_ratio = new double[n0, 2];
            for (int i1 = 0; i1 < n0; i1++)
            {
                spectre_H2O[i1, 0] = spectre_base[i1, 0]; // même base que le spectre
                spectre_H2O[i1, 1] = 1.0;     // profil non-linéire
            }
            double step = (spectre_base[n0 - 1, 0] - spectre_base[0, 0]) / (double)(n0 - 1);

            H2O raies = new H2O();
            int nl;
            if (flag_Na == false) nl = raies.lines.GetLength(0);
            else nl = raies.lines_na.GetLength(0);
            double sig = 1.5; // lissage en 1.5 * four_step
            // 2.3548 is 2·sqrt(2·ln 2), which turns a full width at half maximum of 1.5 steps into
            // a Gaussian sigma. The resulting weights are not normalised. A line exactly on a
            // sample takes weight 1 there, about 0.29 one step away and about 0.007 two steps
            // away.
            double sigma2 = sig * step / 2.3548; // largeur de la gaussienne lissage sur 1.5 * dlambda, sigma=fwhm/2sqrt(2ln2)
            double SS = sigma2 * sigma2;
            for (int ll = 0; ll < nl; ll++)
            {
                double lam;
                if (flag_Na == false) lam = raies.lines[ll, 0];
                else lam = raies.lines_na[ll, 0];
                double kk = (lam - spectre_base[0, 0]) / step;
                // Unlike MakeH2OProfil, k is the nearest sample rather than the one below, and kk
                // keeps the fractional position for the Gaussian offsets.
                int k = (int)Math.Round(kk);
                // This accepts only 3 ≤ k ≤ n0 − 4, so every one of the five written samples k − 2
                // to k + 2 lies inside the array. Lines nearer either end are dropped whole, not
                // clipped.
                if ((k - 3) >= 0 && (k + 2) < (n0 - 1))
                {
                    double int_ls;
                    if (flag_Na == false) int_ls = raies.lines[ll, 1];
                    else int_ls = raies.lines_na[ll, 1];
                    double l,val;
                    // l is the wavelength distance from the line to each sample. For example, kk =
                    // 10.3 rounds to k = 10, so sample 10 sits 0.3 step below the line and sample
                    // 11 sits 0.7 step above it.
                    l = (k - 2 - kk) * step;
                    val = int_ls * Math.Exp(-0.5 * l * l / SS);
                    spectre_H2O[k - 2, 1] = spectre_H2O[k - 2, 1] - val * intensite;

                    l = (k - 1 - kk) * step;
                    val = int_ls * Math.Exp(-0.5 * l * l / SS);
                    spectre_H2O[k - 1, 1] = spectre_H2O[k - 1, 1] - val * intensite;

                    l = (k - kk) * step;
                    val = int_ls * Math.Exp(-0.5 * l * l / SS);
                    spectre_H2O[k, 1] = spectre_H2O[k, 1] - val * intensite;

                    l = (k + 1 - kk) * step;
                    val = int_ls * Math.Exp(-0.5 * l * l / SS);
                    spectre_H2O[k + 1, 1] = spectre_H2O[k + 1, 1] - val * intensite;

                    l = (k + 2 - kk) * step;
                    val = int_ls * Math.Exp(-0.5 * l * l / SS);
                    spectre_H2O[k + 2, 1] = spectre_H2O[k + 2, 1] - val * intensite;
                }
            }
            // lissage
            MathUtil mu = new MathUtil();
            double[] V = new double[n0];
            for (int i = 0; i < n0; i++)
                V[i] = spectre_H2O[i, 1];
            // The second smoothing is applied on top of the per-line Gaussian, so the final line
            // width combines both.
            mu.smtGauss(V, sigma);
            for (int i = 0; i < n0; i++)
                spectre_H2O[i, 1] = V[i];
            int[] mask = new int[n0];
            if (shift != 0.0)
                TranslateSpectre(spectre_base, mask, shift);
            for (int i = 0; i < n0; i++)
            {
                spectre_ratio[i, 0] = spectre_base[i, 0];
                if (spectre_H2O[i, 1] != 0.0 && mask[i] != 1)
                    spectre_ratio[i, 1] = spectre_base[i, 1] / spectre_H2O[i, 1];
                else
                    spectre_ratio[i, 1] = spectre_base[i, 1];
            }
        }

        /// <summary>
        /// Draws each line directly as a Gaussian of width sigma steps, with no later smoothing
        /// pass. In the lines_na case, strengths are first scaled by 0.1. The shift and division
        /// steps are the same as in the other two variants.
        /// </summary>
        public void MakeH2OProfil3(double[,] spectre_base, ref double[,] spectre_H2O, ref double[,] spectre_ratio, double sigma, double intensite, double shift, bool flag_Na)
        {
            int n0 = spectre_base.GetLength(0);
            spectre_H2O = new double[n0, 2];
            spectre_ratio = new double[n0, 2];
            for (int i1 = 0; i1 < n0; i1++)
            {
                spectre_H2O[i1, 0] = spectre_base[i1, 0]; // même base que le spectre
                spectre_H2O[i1, 1] = 1.0;     // profil non-linéire
            }
            double step = (spectre_base[n0 - 1, 0] - spectre_base[0, 0]) / (double)(n0 - 1);

            H2O raies = new H2O();
            int nl;
            if (flag_Na == false) nl = raies.lines.GetLength(0);
            else nl = raies.lines_na.GetLength(0);

            // The Gaussian is drawn over about 18·sigma samples, with a floor of three, rounded up
            // to an odd count. For example, sigma = 1 gives nbmax = 19 and nb = 9, while sigma =
            // 0.1 gives nbmax = 3 and nb = 1, which the floor raises to 2.
            int nbmax = (int)(18.0 * sigma + 1.0); // répartition sur 18 sigma
            if (nbmax < 3) nbmax = 3;
            int x = nbmax % 2; // impair
            if (x == 0) nbmax++;
            int nb = (nbmax - 1) / 2;
            if (nb < 2) nb = 2;

            // Despite its name, hwhm is used as the Gaussian's standard deviation in wavelength
            // units: wid = −1/(2·hwhm²), so g = val·exp(−delta²/(2·hwhm²)).
            double hwhm = step * sigma;

            for (int ll = 0; ll < nl; ll++)
            {
                double lam, val;
                if (flag_Na == false)
                {
                    lam = raies.lines[ll, 0];
                    val = raies.lines[ll, 1];
                }
                else
                {
                    lam = raies.lines_na[ll, 0];
                    val = raies.lines_na[ll, 1] * 0.1;// le contraste de Na doit être diminué à la résolution réelle
                }
                double kk = (lam - spectre_base[0, 0]) / step;
                int k = (int)Math.Round(kk);
                val = intensite * val;
                double wid = -0.5 / hwhm / hwhm;
                // The loop visits samples k − nb through k + nb − 1. Each index is bounds-checked
                // on its own, so lines near the ends are clipped rather than skipped.
                for (int l = -nb; l < nb; l++)
                {
                    int kl = k + l;
                    if (kl >= 0 && kl < n0)
                    {
                        double s1 = spectre_base[kl, 0];
                        // The distance uses the sample's actual wavelength. Only the choice of the
                        // centre index k relies on the evenly spaced step.
                        double delta = s1 - lam;
                        double g = val * Math.Exp(wid * delta * delta);
                        spectre_H2O[kl, 1] = spectre_H2O[kl, 1] - g;
                    }
                }
            }
            // The profile is used here exactly as drawn, since this variant has no smtGauss call.
            int[] mask = new int[n0];
            if (shift != 0.0)
                TranslateSpectre(spectre_base, mask, shift);
            for (int i = 0; i < n0; i++)
            {
                spectre_ratio[i, 0] = spectre_base[i, 0];
                if (spectre_H2O[i, 1] != 0.0 && mask[i] != 1)
                    spectre_ratio[i, 1] = spectre_base[i, 1] / spectre_H2O[i, 1];
                else
                    spectre_ratio[i, 1] = spectre_base[i, 1];
            }
        }

        /// <summary>
        /// Resamples table_input onto the wavelengths of table_ref with a spline, writing the
        /// results to a new [n_out, 2] table_output. Only column 1 is filled; column 0 keeps its
        /// default zeros, so callers needing the wavelengths must take them from table_ref.
        /// </summary>
        public void SameBase(double[,] table_ref, double[,] table_input, ref double[,] table_output, bool flag_interpol)
        {
            int n_out = table_ref.GetLength(0);
            int n_in = table_input.GetLength(0);
            double[] x_in = new double[n_in];
            double[] y_in = new double[n_in];
            double[] b = new double[n_in];
            double[] c = new double[n_in];
            double[] d = new double[n_in];
            table_output = new double[n_out, 2];
            for (int i = 0; i < n_in; i++)
            {
                x_in[i] = table_input[i, 0];
                y_in[i] = table_input[i, 1];
            }

            MathLib mout = new MathLib();
            // spline fills b, c and d with coefficients from x_in and y_in, and seval reuses them
            // for every output point. The arrays must stay in step with n_in.
            mout.spline(n_in, x_in, y_in, b, c, d);

            for (int i1 = 0; i1 < n_out; i1++)
            {
                double x2 = table_ref[i1, 0];
                // The range test uses the first and last input wavelengths as the bounds, so the
                // input must be in increasing order. Points outside that range get −32000.0
                // instead of an evaluated value.
                if (x2 < table_input[0, 0] || x2 > table_input[n_in - 1, 0])
                {
                    table_output[i1, 1] = -32000.0;
                }
                else
                {
                    double res = mout.seval(n_in, x2, x_in, y_in, b, c, d,flag_interpol);
                    table_output[i1, 1] = res;
                }
            }
        }

        /// <summary>
        /// Same resampling as SameBase but on transposed [2, n] arrays: row 0 holds x and row 1
        /// holds y. Here both output rows are written, x copied from table_ref and y from the
        /// spline or the −32000.0 marker.
        /// </summary>
        public void SameBase2(double[,] table_ref, double[,] table_input, ref double[,] table_output, bool flag_interpol)
        {
            int n_out = table_ref.GetLength(1);
            int n_in = table_input.GetLength(1);
            double[] x_in = new double[n_in];
            double[] y_in = new double[n_in];
            double[] b = new double[n_in];
            double[] c = new double[n_in];
            double[] d = new double[n_in];
            table_output = new double[2, n_out];
            for (int i = 0; i < n_in; i++)
            {
                x_in[i] = table_input[0, i];
                y_in[i] = table_input[1, i];
            }

            MathLib mout = new MathLib();
            mout.spline(n_in, x_in, y_in, b, c, d);

            for (int i1 = 0; i1 < n_out; i1++)
            {
                double x2 = table_ref[0, i1];
                if (x2 < table_input[0, 0] || x2 > table_input[0, n_in - 1])
                {
                    table_output[1, i1] = -32000.0;
                    table_output[0, i1] = x2;
                }
                else
                {
                    double res = mout.seval(n_in, x2, x_in, y_in, b, c, d,flag_interpol);
                    table_output[1, i1] = res;
                    table_output[0, i1] = x2;
                }
            }
        }

        /// <summary>
        /// Shifts the intensities of spectre in place by delta_lambda along its own wavelength
        /// grid. It then fills the samples whose source position fell off the grid and marks them
        /// with 1 in mask. mask must be at least as long as the spectrum, and it is only ever set,
        /// never cleared.
        /// </summary>
        public void TranslateSpectre(double[,] spectre, int[] mask, double delta_lambda)
        {
            try
            {
                MathUtil mu = new MathUtil();
                int n = spectre.GetLength(0);
                double[] x_in = new double[n];
                double[] y_in = new double[n];
                double[] b = new double[n];
                double[] c = new double[n];
                double[] d = new double[n];
                // The values are copied out first so the spline is fitted to the unshifted data
                // even while spectre's column 1 is being overwritten.
                for (int i = 0; i < n; i++)
                {
                    x_in[i] = spectre[i, 0];
                    y_in[i] = spectre[i, 1];
                }
                mu.spline(n, x_in, y_in, b, c, d);

                for (int i1 = 0; i1 < n; i1++)
                {
                    // Each sample takes the value found delta_lambda below its own wavelength. A
                    // positive delta_lambda therefore moves features toward longer wavelengths.
                    double x2 = spectre[i1, 0] - delta_lambda;
                    double res = mu.seval(n, x2, x_in, y_in, b, c, d);
                    spectre[i1, 1] = res;
                }

                double step = (spectre[n - 1, 0] - spectre[0, 0]) / (double)(n - 1);
                // This is the number of edge samples whose source lies outside the grid. For
                // example, a step of 0.5 and delta 1.2 give kshift = (int)2.4 + 1 = 3, so samples
                // 0 to 2 are set to sample 3's value and masked.
                int kshift = (int)(Math.Abs(delta_lambda) / step) + 1;
                if (delta_lambda > 0.0)
                {
                    for (int i2 = 0; i2 < kshift; i2++)
                    {
                        spectre[i2, 1] = spectre[kshift, 1];
                        mask[i2] = 1;
                    }
                }
                else
                {
                    // Negative shifts fill the top kshift samples from the first one below them.
                    // Zero also lands here with kshift = 1, but TranslateSpectre's callers in this
                    // class only call it for a nonzero shift.
                    for (int i2 = n - kshift; i2 < n; i2++)
                    {
                        spectre[i2, 1] = spectre[n - kshift - 1, 1];
                        mask[i2] = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown and swallowed. spectre and mask may then be left partly
                // updated.
                MessageBox.Show("Erreur : " + ex.Message);
            }
        }

        /// <summary>
        /// Same as TranslateSpectre, but shift is a velocity in km/s. Each sample moves by its own
        /// wavelength · shift / c, so the shift in wavelength grows with wavelength.
        /// </summary>
        public void TranslateSpectre2(double[,] spectre, int[] mask, double shift) // km/s
        {
            try
            {
                MathUtil mu = new MathUtil();
                int n = spectre.GetLength(0);
                double[] x_in = new double[n];
                double[] y_in = new double[n];
                double[] b = new double[n];
                double[] c = new double[n];
                double[] d = new double[n];
                double c_vit = 299792.458; // km/s
                for (int i = 0; i < n; i++)
                {
                    x_in[i] = spectre[i, 0];
                    y_in[i] = spectre[i, 1];
                }
                mu.spline(n, x_in, y_in, b, c, d);

                double deltaLambda = 0.0;
                for (int i1 = 0; i1 < n; i1++)
                {
                    // Example: 30 km/s at 6563 gives 30 / 299792.458 · 6563 ≈ 0.657 in wavelength
                    // units.
                    deltaLambda = shift / c_vit * spectre[i1, 0];
                    double x2 = spectre[i1, 0] - deltaLambda;
                    double res = mu.seval(n, x2, x_in, y_in, b, c, d);
                    spectre[i1, 1] = res;
                }

                double step = (spectre[n - 1, 0] - spectre[0, 0]) / (double)(n - 1);
                // deltaLambda still holds the last sample's value, so the edge width comes from
                // the final wavelength. With 0.657 and a step of 0.1, kshift = (int)6.57 + 1 = 7.
                int kshift = (int)(Math.Abs(deltaLambda) / step) + 1;
                if (deltaLambda > 0.0)
                {
                    for (int i2 = 0; i2 < kshift; i2++)
                    {
                        spectre[i2, 1] = spectre[kshift, 1];
                        mask[i2] = 1;
                    }
                }
                else
                {
                    for (int i2 = n - kshift; i2 < n; i2++)
                    {
                        spectre[i2, 1] = spectre[n - kshift - 1, 1];
                        mask[i2] = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
            }
        }

        /// <summary>
        /// Divides the whole spectrum in place by the mean intensity of the samples whose
        /// wavelengths lie strictly between the two limits.
        /// </summary>
        public void Compute_Normalisation(double[,] spectre, double lambda1, double lambda2)
        {
            int n = spectre.GetLength(0);
            double lm;
            // The limits may be given in either order; they are swapped so lambda1 is the lower
            // one.
            if (lambda1 > lambda2)
            {
                lm = lambda1;
                lambda1 = lambda2;
                lambda2 = lm;
            }
            double ap = 0.0;
            int cnt = 0;
            for (int k0 = 0; k0 < n; k0++)
            {
                // Samples exactly on a limit are excluded by the strict comparisons.
                if (spectre[k0, 0] > lambda1 && spectre[k0, 0] < lambda2)
                {
                    ap = ap + spectre[k0, 1];
                    cnt++;
                }
            }
            // With no sample inside the window, the spectrum is left unchanged and a message in
            // the selected language is shown.
            if (cnt == 0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Normalisation impossible du profil spectral dans le domaine ( " + lambda1.ToString() + " - " + lambda2.ToString() + " ).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Unable to normalize spectral profile in the domain ( " + lambda1.ToString() + " - " + lambda2.ToString() + " ).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ap = ap / (double)cnt;
            // A zero mean is replaced by 1 so the division leaves the values as they are instead
            // of producing infinities.
            if (ap == 0.0) ap = 1.0;
            for (int k0 = 0; k0 < n; k0++)
                spectre[k0, 1] = spectre[k0, 1] / ap;
        }

        // Calcul en série
        public bool AddDif(string path, string image1, string image2, int flag, string result, ref FITS_2D header, TextBox txtOut)
        {
            // Adds image2 to image1 when flag is 0; any other flag subtracts image2 from image1.
            // The result is saved as a new file, each step is logged in txtOut, and false is
            // returned on any load, size, write or exception failure.
            try
            {
                FileIO fio = new FileIO();
                string Nin = path + image1 + Global.FITS;
                string Nin2 = path + image2 + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    if (flag == 0)
                        txtOut.Text = txtOut.Text + "Calcul de " + Nin + " + " + Nin2 + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Calcul de " + Nin + " - " + Nin2 + "\r\n";
                }
                else
                {
                    if (flag == 0)
                        txtOut.Text = txtOut.Text + "Compute " + Nin + " + " + Nin2 + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Compute " + Nin + " - " + Nin2 + "\r\n";
                }
                // The caret is moved to the end and DoEvents is called so the log scrolls and
                // repaints while this long operation runs on the UI thread.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // IMAGE is a struct, so every field is assigned here before the variable can be
                // passed by ref.
                IMAGE buffer2; buffer2.pic = null; buffer2.date = null; buffer2.imax = 0; buffer2.jmax = 0; buffer2.jd = 0.0; buffer2.exposure = 0.0; buffer2.sh = 4095; buffer2.sb = 0;
                // The second image is loaded first into the shared header, and its exptime is
                // saved before the first image's load reuses that header. The header written out
                // is whatever the later load of image1 leaves in it.
                if (!fio.LoadImage(Nin2, ref buffer2, ref header)) return false;
                double exp2 = header.exptime;

                IMAGE buffer1; buffer1.pic = null; buffer1.date = null; buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0.0; buffer1.exposure = 0.0; buffer1.sh = 4095; buffer1.sb = 0;
                if (!fio.LoadImage(Nin, ref buffer1, ref header)) return false;
                double exp1 = header.exptime;

                // The pixel-wise loops below need both images to have the same dimensions, so a
                // mismatch stops before any pixel is touched.
                if (buffer1.imax != buffer2.imax || buffer1.jmax != buffer2.jmax)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La taille des images est incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The image sizes are not compatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (flag == 0)
                {
                    // Each index reads and writes only its own element, so the iterations of
                    // Parallel.For do not interfere with each other.
                    Parallel.For(0, buffer1.pic.Length, i =>
                    {
                        buffer1.pic[i] = buffer1.pic[i] + buffer2.pic[i];
                    });
                    // A sum gets the combined exposure. A difference keeps image1's exptime as
                    // loaded.
                    header.exptime = exp1 + exp2;
                }
                else
                {
                    Parallel.For(0, buffer1.pic.Length, i =>
                    {
                        buffer1.pic[i] = buffer1.pic[i] - buffer2.pic[i];
                    });
                }

                string Nout = path + result + Global.FITS;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image resultat : " + Nout + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Save result image : " + Nout + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                
                // The result is written from buffer1, which now holds the combined pixels, under
                // the result name in the same folder.
                if (!fio.writeFits32(Nout, buffer1, header)) return false;
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// Loads entree, sets the pixel at 1-based (px, py) to v, and writes the image under
        /// sortie. The input file is left unchanged. Coordinates outside 1..imax and 1..jmax return
        /// false before any write.
        /// </summary>
        public bool PutPixel(string path, string entree, string sortie, int px, int py, int v, ref FITS_2D header)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin = path + entree + Global.FITS;
                IMAGE buffer1; buffer1.pic = null; buffer1.date = null; buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0.0; buffer1.exposure = 0.0; buffer1.sh = 4095; buffer1.sb = 0;
                if (!fio.LoadImage(Nin, ref buffer1, ref header)) return false;
                if (px < 1 || py < 1 || px > buffer1.imax || py > buffer1.jmax) return false;

                // Pixels are stored row by row, imax per row. For example, px = 5 and py = 3 in a
                // 100-wide image give index 2 · 100 + 4 = 204.
                int k = (py - 1) * buffer1.imax + px - 1; // Position du pixel dans le buffer
                buffer1.pic[k] = v;

                Nin = path + sortie + Global.FITS;  // écrit le résultat dans une autre image
                if (!fio.writeFits32(Nin, buffer1, header)) return false;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the pixel at 1-based (px, py) into v, using the same bounds rule and row-major
        /// index as PutPixel. v is only assigned on success.
        /// </summary>
        public bool GetPixel(string path, string entree, int px, int py, ref int v, ref FITS_2D header)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin = path + entree + Global.FITS;
                IMAGE buffer1; buffer1.pic = null; buffer1.date = null; buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0.0; buffer1.exposure = 0.0; buffer1.sh = 4095; buffer1.sb = 0;
                if (!fio.LoadImage(Nin, ref buffer1, ref header)) return false;
                if (px < 1 || py < 1 || px > buffer1.imax || py > buffer1.jmax) return false;

                int k = (py - 1) * buffer1.imax + px - 1; // Position du pixel dans le buffer
                v = buffer1.pic[k];
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// Crops one image to the rectangle (x1, y1)–(x2, y2) through Crop and saves it under
        /// sortie in the same folder.
        /// </summary>
        public bool Window(string path, string entree, string sortie, int x1, int y1, int x2, int y2, ref FITS_2D header)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin = path + entree + Global.FITS;
                string Nout = path + sortie + Global.FITS;

                IMAGE buffer; buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0; buffer.jd = 0.0; buffer.exposure = 0.0; buffer.sh = 4095; buffer.sb = 0;
                if (!fio.LoadImage(Nin, ref buffer, ref header)) return false;
                // If Crop reports failure, nothing is written.
                if (!Crop(ref buffer, x1, y1, x2, y2)) return false;
                if (!fio.writeFits32(Nout, buffer, header)) return false;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// Crops the numbered series entree1..entreeN into sortie1..sortieN, logging each pair in
        /// txtOut.
        /// </summary>
        public bool Window(string path, string entree, string sortie, int nombre, int x1, int y1, int x2, int y2, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO fio = new FileIO();
                // One buffer is reused for every file, so each LoadImage call must replace its
                // contents completely.
                IMAGE buffer; buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0; buffer.jd = 0.0; buffer.exposure = 0.0; buffer.sh = 4095; buffer.sb = 0;
                string Nin;
                string Nout;

                for (int i = 1; i <= nombre; i++)
                {
                    Nin = path + entree + i.ToString() + Global.FITS;
                    Nout = path + sortie + i.ToString() + Global.FITS;
                    // The loop stops at the first failing file, and outputs already written for
                    // earlier numbers remain.
                    if (!fio.LoadImage(Nin, ref buffer, ref header)) return false;
                    if (!Crop(ref buffer, x1, y1, x2, y2)) return false;
                    if (!fio.writeFits32(Nout, buffer, header)) return false;
                    txtOut.Text = txtOut.Text + Nin + " ---> " + Nout + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// Crops one image given full folder and file names. No Global.FITS suffix is appended, so
        /// entree and sortie must include their extensions.
        /// </summary>
        public bool Window(string path_in, string path_out, string entree, string sortie, int x1, int y1, int x2, int y2, ref FITS_2D header)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin = path_in + entree;
                string Nout = path_out + sortie;
                IMAGE buffer; buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0; buffer.jd = 0.0; buffer.exposure = 0.0; buffer.sh = 4095; buffer.sb = 0;
                if (!fio.LoadImage(Nin, ref buffer, ref header)) return false;
                Crop2(ref buffer, x1, y1, x2, y2);  // crop même s'il n'y a pas le même nombre de lignes/colonnes
                if (!fio.writeFits32(Nout, buffer, header)) return false;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        // Opérations en parallèle
        public bool AddDif(string path, string image1, string image2, int flag, string result, ref FITS_2D header)
        {
            // Performs the same sum or difference as the logging AddDif, but without progress
            // output. Its size mismatch message is shown only in French.
            try
            {
                FileIO fio = new FileIO();
                string Nin = path + image1 + Global.FITS;
                string Nin2 = path + image2 + Global.FITS;

                IMAGE buffer2; buffer2.pic = null; buffer2.date = null; buffer2.imax = 0; buffer2.jmax = 0; buffer2.jd = 0.0; buffer2.exposure = 0.0; buffer2.sh = 4095; buffer2.sb = 0;
                if (!fio.LoadImage(Nin2, ref buffer2, ref header)) return false;
                double exp2 = header.exptime;

                IMAGE buffer1; buffer1.pic = null; buffer1.date = null; buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0.0; buffer1.exposure = 0.0; buffer1.sh = 4095; buffer1.sb = 0;
                if (!fio.LoadImage(Nin, ref buffer1, ref header)) return false;
                double exp1 = header.exptime;

                if (buffer1.imax != buffer2.imax || buffer1.jmax != buffer2.jmax)
                {
                    // This message ignores Global.LANGUE, unlike the one in the logging overload.
                    MessageBox.Show("La taille des images est incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (flag == 0)
                {
                    Parallel.For(0, buffer1.pic.Length, i =>
                    {
                        buffer1.pic[i] = buffer1.pic[i] + buffer2.pic[i];
                    });

                    header.exptime = exp1 + exp2;
                }
                else
                {
                    Parallel.For(0, buffer1.pic.Length, i =>
                    {
                        buffer1.pic[i] = buffer1.pic[i] - buffer2.pic[i];
                    });
                }
                string Nout = path + result + Global.FITS;
                if (!fio.writeFits32(Nout, buffer1, header)) return false;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// Sums the series generique1..genericueN into result. generique1 is first copied to
        /// result, then each later image is added into it through AddDif, with progress logged in
        /// txtOut.
        /// </summary>
        public bool Add2(string path, string generique, int nombre, string result, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin;

                IMAGE buffer1; buffer1.pic = null; buffer1.date = null; buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0.0; buffer1.exposure = 0.0; buffer1.sh = 4095; buffer1.sb = 0;
                // Writing the first image as result gives the AddDif calls an existing file to use
                // as their second operand.
                Nin = path + generique + "1" + Global.FITS;
                if (!fio.LoadImage(Nin, ref buffer1, ref header)) return false;
                Nin = path + result + Global.FITS;
                if (!fio.writeFits32(Nin, buffer1, header)) return false;
                for (int i = 2; i <= nombre; i++)
                {
                    Nin = generique + i.ToString();
                    // Each call reads result as image2, adds image i to it and writes back to
                    // result. Exposures accumulate the same way. For example, three 60-second
                    // frames end with exptime 180.
                    if (!AddDif(path, Nin, result, 0, result, ref header, txtOut)) return false;
                }
            }
            catch (Exception ex) { MessageBox.Show("Erreur : " + ex); }
            return true;
        }

        /// <summary>
        /// Performs the same running sum as the other Add2, calling the AddDif overload that logs
        /// nothing.
        /// </summary>
        public bool Add2(string path, string generique, int nombre, string result, ref FITS_2D header)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin;

                IMAGE buffer1; buffer1.pic = null; buffer1.date = null; buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0.0; buffer1.exposure = 0.0; buffer1.sh = 4095; buffer1.sb = 0;
                Nin = path + generique + "1" + Global.FITS;
                if (!fio.LoadImage(Nin, ref buffer1, ref header)) return false;
                Nin = path + result + Global.FITS;
                if (!fio.writeFits32(Nin, buffer1, header)) return false;
                for (int i = 2; i <= nombre; i++)
                {
                    Nin = generique + i.ToString();
                    if (!AddDif(path, Nin, result, 0, result, ref header)) return false;
                }
            }
            catch (Exception ex) { MessageBox.Show("Erreur : " + ex); }
            return true;
        }

        /// <summary>
        /// Applies CoefMult with coef to each file entree1..entreeN, writing sortie1..sortieN, and
        /// stops at the first failure.
        /// </summary>
        public bool Mult2(string path, string entree, string sortie, double coef, int nombre, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO fio = new FileIO();
                for (int i = 1; i <= nombre; i++)
                {
                    string Nin = entree + i.ToString();
                    string Nout = sortie + i.ToString();
                    if (!CoefMult(path, Nin, coef, Nout, ref header)) return false;
                    txtOut.Text = txtOut.Text + Nin + " ---> " + Nout + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
            }
            catch (Exception ex) { MessageBox.Show("Erreur : " + ex); }
            return true;
        }

        /// <summary>
        /// Loads entree and writes it back as a 16-bit file with a fixed, mostly blanked header and
        /// a ".fit" extension.
        /// </summary>
        public bool Conversion(string path, string entree, string sortie, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin = path + entree + Global.FITS;
                IMAGE buffer; buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0; buffer.jd = 0.0; buffer.exposure = 0.0; buffer.sh = 4095; buffer.sb = 0;
                // The header used here is the header_tmp member, not the header parameter, so the
                // caller's header is not touched by this load.
                if (!fio.LoadImage(Nin, ref buffer, ref header_tmp)) return false;
                // The output extension is ".fit" here, whereas the input uses Global.FITS.
                string Nout = path + sortie + ".fit";
                // These header values are set the same way whatever image was loaded. The 256 by
                // 256 axis sizes and the blanked observation fields do not depend on the buffer.
                header_tmp.bitpix = 16;
                header_tmp.naxis = 2;
                header_tmp.naxis1 = 256;
                header_tmp.naxis2 = 256;
                header_tmp.bscale = 1.0;
                header_tmp.bzero = 0.0;
                header_tmp.bin1 = 1;
                header_tmp.bin2 = 1;
                header_tmp.date_obs = "";
                header_tmp.date_end = "";
                header_tmp.exptime = 0.0;
                header_tmp.objname = "";
                header_tmp.observer = "";
                header_tmp.telescop = "";
                header_tmp.swcreate = "";
                header_tmp.sitename = "";
                header_tmp.sitelong = "";
                header_tmp.sitelat = "";
                header_tmp.siteelev = "";
                header_tmp.comment1 = "";
                header_tmp.comment2 = "";
                // The buffer is written through writeFits16 with the rebuilt header_tmp.
                if (!fio.writeFits16(Nout, buffer, header_tmp, false)) return false;
                txtOut.Text = txtOut.Text + Nin + " ---> " + Nout + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception ex) { MessageBox.Show("Erreur : " + ex); }
            return true;
        }

        /// <summary>
        /// Does the same 16-bit rewrite as Conversion, but reads through LoadImageExtension and
        /// names the output with Global.FITS.
        /// </summary>
        public bool ConversionMicro(string path, string entree, string sortie, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO fio = new FileIO();
                string Nin = path + entree + Global.FITS;
                IMAGE buffer; buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0; buffer.jd = 0.0; buffer.exposure = 0.0; buffer.sh = 4095; buffer.sb = 0;
                // As in Conversion, the header_tmp member receives the loaded header instead of
                // the header parameter.
                if (!fio.LoadImageExtension(Nin, ref buffer, ref header_tmp)) return false;
                string Nout = path + sortie + Global.FITS;
                header_tmp.bitpix = 16;
                header_tmp.naxis = 2;
                header_tmp.naxis1 = 256;
                header_tmp.naxis2 = 256;
                header_tmp.bscale = 1.0;
                header_tmp.bzero = 0.0;
                header_tmp.bin1 = 1;
                header_tmp.bin2 = 1;
                header_tmp.date_obs = "";
                header_tmp.date_end = "";
                header_tmp.exptime = 0.0;
                header_tmp.objname = "";
                header_tmp.observer = "";
                header_tmp.telescop = "";
                header_tmp.swcreate = "";
                header_tmp.sitename = "";
                header_tmp.sitelong = "";
                header_tmp.sitelat = "";
                header_tmp.siteelev = "";
                header_tmp.comment1 = "";
                header_tmp.comment2 = "";
                if (!fio.writeFits16(Nout, buffer, header_tmp, false)) return false;
                txtOut.Text = txtOut.Text + Nin + " ---> " + Nout + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception ex) { MessageBox.Show("Erreur : " + ex); }
            return true;
        }
    }
}
