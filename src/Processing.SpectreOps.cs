/*
 * Turns one-dimensional pixel profiles into wavelength-sampled spectra and then processes them.
 * Spectra are stored as double[2, n] arrays, with wavelengths in row 0 and intensities in row 1,
 * and many methods take n as Length / 2. Resampling maps pixel positions to wavelengths with a
 * fourth-degree polynomial, fits a spline through the samples, and evaluates it on a regular grid.
 * The arithmetic methods build a spline over one spectrum and evaluate it at another spectrum's
 * wavelengths, writing -32000 where those fall outside its range. The remaining methods normalise,
 * apply a black-body curve, crop, bin, or Gaussian-smooth FITS images; each method creates its own
 * MathLib or alglib objects, so no state is shared.
 */
using System;
using System.Windows.Forms;


namespace dalsavan
{
    partial class Processing
    {

        /// <summary>
        /// Resamples a pixel profile onto a regular wavelength grid. Pixel k, counted from 1, maps
        /// to coef4·k⁴ + coef3·k³ + coef2·k² + coef1·k + coef0. The profile is fitted against these
        /// wavelengths with an alglib linear spline, or an Akima spline when flag_interpol is true,
        /// and evaluated at lambda0 + i·pas for taille_finale points. resultat is replaced by a [2,
        /// taille_finale] array. Any exception is shown in a message box and swallowed, so resultat
        /// keeps the caller's array if the failure comes before the allocation.
        /// </summary>
        public void pic2data3_raw(double[] profil, ref double[,] resultat, double coef4, double coef3, double coef2,
    double coef1, double coef0, double lambda0, double pas, bool flag_interpol, int taille_finale)
        {

            try
            {
                int taille = profil.Length;
                int n;
                double lambda;
                double[] calibration = new double[taille];

                for (int i = 0; i < taille; i++)
                {
                    // Positions start at 1, so the first profile sample is evaluated at k = 1 and
                    // coef0 alone never corresponds to a sample.
                    lambda = (i + 1);
                    calibration[i] = coef4 * lambda * lambda * lambda * lambda + coef3 * lambda * lambda * lambda + coef2 * lambda * lambda + coef1 * lambda + coef0;
                }

                //........LECTURE des données de sortie (pic2data3)

                double[] x = new double[taille];
                // The range tests below treat calibration[0] and calibration[n-1] as the lowest
                // and highest wavelengths, so the polynomial must increase with pixel index.
                double[] y = new double[taille];
                for (int i = 0; i < taille; i++)
                {
                    x[i] = calibration[i];
                    y[i] = Convert.ToDouble(profil[i]);
                }

                alglib.spline1dinterpolant s;

                if (flag_interpol == false)
                {
                    alglib.spline1dbuildlinear(x, y, out s);

                }
            
                else
                {
                    alglib.spline1dbuildakima(x, y, out s);

                }
                // n keeps the profile length because taille is reused from here on as the output
                // length.
                n = taille;
                taille = taille_finale;
                resultat = new double[2, taille];
                for (int i = 0; i < taille; i++)
                {
                    lambda = lambda0 + i * pas;

                    // Grid wavelengths before the calibrated range take the spline value at the
                    // second calibration point, and those after it take the value at the
                    // next-to-last point, instead of extrapolating; this needs at least two
                    // profile samples. Example: with calibration running from 6400 to 6600,
                    // lambda0 = 6390 and pas = 1, the first ten outputs (6390 to 6399) all repeat
                    // the value at calibration[1].
                    if (lambda < calibration[0])
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, calibration[1]);
                    }
                    else if (lambda > calibration[n - 1])
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, calibration[n - 2]);
                    }
                    else
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, lambda);
                    }


                    resultat[0, i] = lambda;



                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }


        /// <summary>
        /// Resamples like pic2data3_raw, with two differences. The constant term is derived so the
        /// polynomial passes through (pos_ref, lambda_ref) and is returned through new_a0.
        /// Interpolation goes through MathLib.spline and seval, with coefficient arrays b, c and d
        /// filled once and reused for every evaluation. The output length comes from the calibrated
        /// span divided by pas. Exceptions are shown in a message box and swallowed.
        /// </summary>
        public void pic2data33(double[] profil, ref double[,] resultat, double coef4, double coef3, double coef2,
        double coef1, double lambda_ref, double pos_ref, double lambda0, double pas, bool flag_interpol, ref double new_a0)
        {

            try
            {

                MathLib m = new MathLib();
                int taille = profil.Length;
                int n;
                double lambda, a0_ref;
                double[] x = new double[taille];
                double[] y = new double[taille];
                double[] b = new double[taille];
                double[] c = new double[taille];
                double[] d = new double[taille];
                double[] calibration = new double[taille];

                //remplacement du coeff en lambda 0
                a0_ref = lambda_ref - (pos_ref * coef1 + pos_ref * pos_ref * coef2 + pos_ref * pos_ref * pos_ref * coef3 + pos_ref * pos_ref * pos_ref * pos_ref * coef4);
                // Example: with coef1 = 2, the other coefficients 0, pos_ref = 100 and lambda_ref
                // = 6000, a0_ref = 5800, so pixel 100 maps to 5800 + 200 = 6000. The caller
                // receives this constant even if a later step throws.
                new_a0 = a0_ref;

                for (int i = 0; i < taille; i++)
                {
                    lambda = (i + 1);
                    calibration[i] = coef4 * lambda * lambda * lambda * lambda + coef3 * lambda * lambda * lambda + coef2 * lambda * lambda + coef1 * lambda + a0_ref;
                }

                //........ LECTURE des données de sortie (pic2data3)

                for (int i = 0; i < taille; i++)
                {
                    x[i] = calibration[i];
                    y[i] = Convert.ToDouble(profil[i]);
                }


                // spline fills b, c and d from x and y. Each seval call below must receive the
                // same five arrays unchanged, together with n and flag_interpol.
                m.spline(taille, x, y, b, c, d);
                n = taille;

                // Output length is the calibrated span over the step, truncated: a span of 1000
                // with pas = 0.5 gives 2000 points. The grid starts at lambda0, not at
                // calibration[0], so it can run past the calibrated end, where the clamping branch
                // applies. A span shorter than pas gives zero points. A decreasing calibration
                // gives a negative size, so the allocation throws and the catch block reports it.
                taille = (int)((calibration[taille - 1] - calibration[0]) / pas);
                resultat = new double[2, taille];
                for (int i = 0; i < taille; i++)
                {
                    lambda = lambda0 + i * pas;

                    // Same clamping as in pic2data3_raw: out-of-range wavelengths read the spline
                    // at the second or the next-to-last calibration point.
                    if (lambda < calibration[0])
                    {
                        resultat[1, i] = m.seval(n, calibration[1], x, y, b, c, d, flag_interpol);
                    }
                    else if (lambda > calibration[n - 1])
                    {
                        resultat[1, i] = m.seval(n, calibration[n - 2], x, y, b, c, d, flag_interpol);
                    }
                    else
                    {
                        resultat[1, i] = m.seval(n, lambda, x, y, b, c, d, flag_interpol);
                    }



                    resultat[0, i] = lambda;



                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }

        /// <summary>
        /// Same as the previous overload, including the reference-point constant returned in
        /// new_a0, except that the output length is fixed by taille_finale instead of coming from
        /// the calibrated span.
        /// </summary>
        public void pic2data33(double[] profil, ref double[,] resultat, double coef4, double coef3, double coef2,
        double coef1, double lambda_ref, double pos_ref, double lambda0, double pas, bool flag_interpol, int taille_finale, ref double new_a0)
        {

            try
            {

                MathLib m = new MathLib();
                int taille = profil.Length;
                int n;
                double lambda, a0_ref;
                double[] x = new double[taille];
                double[] y = new double[taille];
                double[] b = new double[taille];
                double[] c = new double[taille];
                double[] d = new double[taille];
                double[] calibration = new double[taille];

                //remplacement du coeff en lambda 0
                a0_ref = lambda_ref - (pos_ref * coef1 + pos_ref * pos_ref * coef2 + pos_ref * pos_ref * pos_ref * coef3 + pos_ref * pos_ref * pos_ref * pos_ref * coef4);
                new_a0 = a0_ref;

                for (int i = 0; i < taille; i++)
                {
                    lambda = (i + 1);
                    calibration[i] = coef4 * lambda * lambda * lambda * lambda + coef3 * lambda * lambda * lambda + coef2 * lambda * lambda + coef1 * lambda + a0_ref;
                }

                //........ LECTURE des données de sortie (pic2data3)


                for (int i = 0; i < taille; i++)
                {
                    x[i] = calibration[i];
                    y[i] = Convert.ToDouble(profil[i]);
                }
                m.spline(taille, x, y, b, c, d);
                n = taille;

                // The grid is lambda0 + i·pas for exactly taille_finale points, whatever the
                // calibrated range covers.
                taille = taille_finale;
                resultat = new double[2, taille];
                for (int i = 0; i < taille; i++)
                {
                    lambda = lambda0 + i * pas;

                    if (lambda < calibration[0])
                    {
                        resultat[1, i] = m.seval(n, calibration[1], x, y, b, c, d, flag_interpol);
                    }
                    else if (lambda > calibration[n - 1])
                    {
                        resultat[1, i] = m.seval(n, calibration[n - 2], x, y, b, c, d, flag_interpol);
                    }
                    else
                    {
                        resultat[1, i] = m.seval(n, lambda, x, y, b, c, d, flag_interpol);
                    }



                    resultat[0, i] = lambda;



                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }

        /// <summary>
        /// Uses alglib splines like pic2data3_raw and derives the constant term from (pos_ref,
        /// lambda_ref) like pic2data33, returning it in new_a0. The output is first sized from the
        /// calibrated span, then shortened so the grid stops at the last calibrated wavelength.
        /// Exceptions are shown in a message box and swallowed.
        /// </summary>
        public void pic2data3(double[] profil, ref double[,] resultat, double coef4, double coef3, double coef2,
         double coef1, double lambda_ref, double pos_ref, double lambda0, double pas, bool flag_interpol, ref double new_a0)
        {

            try
            {
                int taille = profil.Length;
                int n;
                double lambda, a0_ref;
                double[] calibration = new double[taille];

                // Chooses the constant so the polynomial gives lambda_ref at pixel pos_ref; pixel
                // positions below are still counted from 1.
                a0_ref = lambda_ref - (pos_ref * coef1 + pos_ref * pos_ref * coef2 + pos_ref * pos_ref * pos_ref * coef3 + pos_ref * pos_ref * pos_ref * pos_ref * coef4);
                new_a0 = a0_ref;

                for (int i = 0; i < taille; i++)
                {
                    lambda = (i + 1);
                    calibration[i] = coef4 * lambda * lambda * lambda * lambda + coef3 * lambda * lambda * lambda + coef2 * lambda * lambda + coef1 * lambda + a0_ref;
                }

                double[] x = new double[taille];
                double[] y = new double[taille];
                for (int i = 0; i < taille; i++)
                {
                    x[i] = calibration[i];
                    y[i] = Convert.ToDouble(profil[i]);
                }
                alglib.spline1dinterpolant s;

                if (flag_interpol == false)
                {
                    alglib.spline1dbuildlinear(x, y, out s);

                }
                //Interpolation CUBIQUE 
                else
                {
                    alglib.spline1dbuildakima(x, y, out s);

                }
                n = taille;
                taille = (int)((calibration[taille - 1] - calibration[0]) / pas);
                // Counts grid points from lambda0 up to and including calibration[n-1], stopping
                // at the first point beyond it. Example: with calibration from 6400 to 6600,
                // lambda0 = 6500 and pas = 1, the span gives 200 points, but only 6500 to 6600
                // stay in range, which is 101 points, so taille becomes 101.
                int i1 = 0;
                for (int i = 0; i < taille; i++)
                {
                    lambda = lambda0 + i * pas;
                    if (lambda <= calibration[n - 1])
                        i1++;
                    else
                        break;
                }

                // This step only shortens the grid; a grid that ends inside the calibrated range
                // keeps its span-based size. Afterwards no output wavelength exceeds
                // calibration[n-1], while points below calibration[0] still take the clamped
                // value.
                if (i1 < taille)
                    taille = i1;

                resultat = new double[2, taille];
                for (int i = 0; i < taille; i++)
                {
                    lambda = lambda0 + i * pas;

                    if (lambda < calibration[0])
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, calibration[1]);
                    }
                    else if (lambda > calibration[n - 1])
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, calibration[n - 2]);
                    }
                    else
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, lambda);
                    }



                    resultat[0, i] = lambda;



                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }


        /// <summary>
        /// Same as the previous overload, with the reference-point constant returned in new_a0, but
        /// without the shortening step: the output always has taille_finale points, and the end
        /// beyond the calibrated range is filled by clamping.
        /// </summary>
        public void pic2data3(double[] profil, ref double[,] resultat, double coef4, double coef3, double coef2,
         double coef1, double lambda_ref, double pos_ref, double lambda0, double pas, bool flag_interpol, int taille_finale, ref double new_a0)
        {

            try
            {

                int taille = profil.Length;
                int n;
                double lambda, a0_ref;
                double[] calibration = new double[taille];

                a0_ref = lambda_ref - (pos_ref * coef1 + pos_ref * pos_ref * coef2 + pos_ref * pos_ref * pos_ref * coef3 + pos_ref * pos_ref * pos_ref * pos_ref * coef4);
                new_a0 = a0_ref;

                for (int i = 0; i < taille; i++)
                {
                    lambda = (i + 1);
                    calibration[i] = coef4 * lambda * lambda * lambda * lambda + coef3 * lambda * lambda * lambda + coef2 * lambda * lambda + coef1 * lambda + a0_ref;
                }

                double[] x = new double[taille];
                double[] y = new double[taille];
                for (int i = 0; i < taille; i++)
                {
                    x[i] = calibration[i];
                    y[i] = Convert.ToDouble(profil[i]);
                }

                alglib.spline1dinterpolant s;

                if (flag_interpol == false)
                {
                    alglib.spline1dbuildlinear(x, y, out s);
                }
                else
                {
                    alglib.spline1dbuildakima(x, y, out s);
                }

                n = taille;
                taille = taille_finale;
                resultat = new double[2, taille];
                for (int i = 0; i < taille; i++)
                {
                    lambda = lambda0 + i * pas;

                    if (lambda < calibration[0])
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, calibration[1]);
                    }
                    else if (lambda > calibration[n - 1])
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, calibration[n - 2]);
                    }
                    else
                    {
                        resultat[1, i] = alglib.spline1dcalc(s, lambda);
                    }


                    resultat[0, i] = lambda;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }

        /// <summary>
        /// Instead of replacing the constant term, shifts the pixel axis. The wavelength error at
        /// pos_ref is divided by a slope built from coef1 to coef3 to give a pixel offset. That
        /// offset is subtracted from every pixel position before the polynomial is evaluated with
        /// the given coef0. Grid points outside the calibrated range are set to 0 rather than
        /// clamped. There is no try/catch, so exceptions reach the caller, and the offset is not
        /// returned.
        /// </summary>
        public void pic2data04(double[] profil, ref double[,] resultat,
                   double coef4, double coef3, double coef2, double coef1, double coef0,
                   double lambda_ref, double pos_ref,
                   double lambda0,
                   double pas, bool flag_interpol)
        {

            int taille = profil.Length;
            int i, n;
            double lambda;
            double a0_ref;
            double[] x = new double[taille];
            double[] y = new double[taille];
            double[] b = new double[taille];
            double[] c = new double[taille];
            double[] d = new double[taille];
            double[] calibration = new double[taille];
            a0_ref = coef0 + pos_ref * coef1 + pos_ref * pos_ref * coef2 + pos_ref * pos_ref * pos_ref * coef3 + pos_ref * pos_ref * pos_ref * pos_ref * coef4 - lambda_ref;
            // Example: with coef0 = 5000, coef1 = 2, the others 0, pos_ref = 100 and lambda_ref =
            // 5190, a0_ref = 5000 + 200 − 5190 = 10 and delta_lambda = 10 / 2 = 5. Pixel 100 is
            // then evaluated at 95, giving 5190. A zero slope makes the shift infinite or NaN.
            double delta_lambda = a0_ref / (3d * coef3 * pos_ref * pos_ref + 2d * coef2 * pos_ref + coef1);

            for (i = 0; i < taille; i++)
            {
                lambda = (i + 1) - delta_lambda;
                calibration[i] = coef4 * lambda * lambda * lambda * lambda + coef3 * lambda * lambda * lambda + coef2 * lambda * lambda + coef1 * lambda + coef0;
            }


            for (i = 0; i < taille; i++)
            {
                x[i] = calibration[i];
                y[i] = Convert.ToDouble(profil[i]);
            }

            MathLib m = new MathLib();
            m.spline(taille, x, y, b, c, d);

            n = taille;
            // Same sizing as pic2data33: the truncated calibrated span over pas, starting from
            // lambda0. A negative result throws here, uncaught.
            taille = (int)((calibration[taille - 1] - calibration[0]) / pas);
            resultat = new double[2, taille];
            for (i = 0; i < taille; i++)
            {
                lambda = lambda0 + i * pas;

                // Unlike the other resampling methods, points outside the calibrated range are
                // written as 0 and the spline is not evaluated for them.
                if (lambda < calibration[0] || lambda > calibration[n - 1])
                {
                    resultat[1, i] = 0;
                }
                else
                {
                    resultat[1, i] = m.seval(n, lambda, x, y, b, c, d, flag_interpol);
                }

                resultat[0, i] = lambda;
            }
        }//INIT_RESOLUTION

        /// <summary>
        /// Estimates resolving power at the centre of the detector. The constant term is first set
        /// from the reference point. The dispersion is the wavelength step between pixels imax/2 +
        /// 1 and imax/2 + 2. The result is the first of those wavelengths divided by fwhm times
        /// that step, so fwhm is measured in pixels. Example: with imax = 1000, coef1 = 0.5, fwhm =
        /// 2 and l1 = 6000, the resolution is 6000 / (2 × 0.5) = 6000.
        /// </summary>
        public void compute_resolution(double coef4, double coef3, double coef2, double coef1, double lambda_ref,
         double pos_ref, double fwhm, int imax, ref double resolution)
        {
            double i;
            //Calcul du lambda refence en fonction de l'abcisse reference
            double a0_ref = lambda_ref - (pos_ref * coef1 + pos_ref * pos_ref * coef2 + pos_ref * pos_ref * pos_ref * coef3 + pos_ref * pos_ref * pos_ref * pos_ref * coef4);

            // imax / 2d divides in floating point, so an odd imax such as 1001 gives positions
            // 501.5 and 502.5 rather than integers.
            i = imax / 2d + 1;
            double l1 = coef4 * i * i * i * i + coef3 * i * i * i + coef2 * i * i + coef1 * i + a0_ref;
            i = imax / 2d + 2;
            double l2 = coef4 * i * i * i * i + coef3 * i * i * i + coef2 * i * i + coef1 * i + a0_ref;
            // A zero step, or a zero fwhm on the next line, makes the division give infinity or
            // NaN instead of throwing.
            double delta = l2 - l1;
            resolution = l1 / (fwhm * delta);
        }

        /// <summary>
        /// Shifts a spectrum along the wavelength axis in place. Each point's new value is the
        /// spline of the original values at its own wavelength minus delta_lambda, so features move
        /// by +delta_lambda. Example: with delta_lambda = 2, a line at 5998 ends up at 6000. Row 0
        /// is left untouched; only row 1 is rewritten.
        /// </summary>
        public void translate_spectre(double[,] table_in, double delta_lambda, bool flag_interpol)
        {
            // Length / 2 gives the number of columns only when the first dimension is 2, as it is
            // for every spectrum this file builds.
            int taille = table_in.Length / 2;
            double[] x = new double[taille];
            double[] y = new double[taille];
            double[] b = new double[taille];
            double[] c = new double[taille];
            double[] d = new double[taille];
            double[] table_out = new double[taille];


            for (int i = 0; i < taille; i++)
            {
                x[i] = table_in[0, i];
                y[i] = table_in[1, i];
            }

            MathLib m = new MathLib();
            m.spline(taille, x, y, b, c, d);

            for (int i = 0; i < taille; i++)
            {
                double t_in = table_in[0, i] - delta_lambda;

                // Shifted positions before the first or after the last wavelength read the spline
                // at the second or the next-to-last point, so the vacated edge is filled with
                // near-edge values instead of extrapolated ones; at least two points are needed.
                if (t_in < table_in[0, 0])
                {
                    table_out[i] = m.seval(taille, table_in[0, 1], x, y, b, c, d, flag_interpol);
                }
                else if (t_in > table_in[0, taille - 1])
                {
                    table_out[i] = m.seval(taille, table_in[0, taille - 2], x, y, b, c, d, flag_interpol);
                }
                else
                {
                    table_out[i] = m.seval(taille, t_in, x, y, b, c, d, flag_interpol);
                }
            }

            // Row 1 is overwritten only after every new value has been computed from the spline
            // built over the unshifted data.
            for (int i = 0; i < taille; i++)
            {
                table_in[1, i] = table_out[i];
            }
        }

        /// <summary>
        /// Divides row 1 of table_num in place by table_den, interpolated at each of table_num's
        /// wavelengths with a spline built once over table_den. Only row 1 of table_num changes;
        /// table_den is only read. taille_num and taille_den set how many columns are used. Row 0
        /// of table_den must increase, because its first and last entries serve as the range
        /// limits.
        /// </summary>
        public void divise_spectre(double[,] table_num, int taille_num, double[,] table_den, int taille_den, bool flag_interpol)
        {

            double[] b1 = new double[taille_den];
            double[] c1 = new double[taille_den];
            double[] d1 = new double[taille_den];
            double[] x = new double[taille_den];
            double[] y = new double[taille_den];

            //Préparation de l'interpolation du spectre au diviseur
            for (int i = 0; i < taille_den; i++)
            {
                x[i] = table_den[0, i];
                y[i] = table_den[1, i];
            }
            MathLib m = new MathLib();
            m.spline(taille_den, x, y, b1, c1, d1);

            for (int j = 0; j < taille_num; j++)
            {
                double lambda = table_num[0, j];
                // Points outside the divisor's wavelength range get -32000, the same marker that
                // multiplie_spectre and somme_spectre write.
                if (lambda < table_den[0, 0] || lambda > table_den[0, taille_den - 1])
                {
                    table_num[1, j] = -32000;

                }
                else
                {
                    double yd = m.seval(taille_den, lambda, x, y, b1, c1, d1, flag_interpol);
                    // Only an interpolated divisor of exactly 0 sets the result to 0; any other
                    // value, however small, is divided by.
                    if (yd != 0)
                        table_num[1, j] = (table_num[1, j] / yd);
                    else
                        table_num[1, j] = 0;
                }
            }
        }

        /// <summary>
        /// Same as divise_spectre, except that any interpolated divisor whose magnitude is 0.00005
        /// or less gives 0 instead of the quotient.
        /// </summary>
        public void divise_spectre2(double[,] table_num, int taille_num, double[,] table_den, int taille_den, bool flag_interpol)
        {

            double[] b = new double[taille_den];
            double[] c = new double[taille_den];
            double[] d = new double[taille_den];
            double[] x = new double[taille_den];
            double[] y = new double[taille_den];

            //Préparation de l'interpolation du spectre au diviseur
            for (int i = 0; i < taille_den; i++)
            {
                x[i] = table_den[0, i];
                y[i] = table_den[1, i];
            }
            MathLib m = new MathLib();
            m.spline(taille_den, x, y, b, c, d);

            for (int j = 0; j < taille_num; j++)
            {
                double lambda = table_num[0, j];
                if (lambda < table_den[0, 0] || lambda > table_den[0, taille_den - 1])
                {
                    table_num[1, j] = -32000;

                }
                else
                {
                    double yd = m.seval(taille_den, lambda, x, y, b, c, d, flag_interpol);
                    // Example: yd = 0.00004 gives 0, while yd = -0.0001 is divided by. The
                    // continue skips the zeroing line that follows.
                    if (Math.Abs(yd) > 0.00005)
                    {
                        table_num[1, j] = (table_num[1, j] / yd);
                        continue;
                    }
                    table_num[1, j] = 0;
                }
            }
        }

        /// <summary>
        /// Multiplies row 1 of table_num in place by table_den, interpolated at each of table_num's
        /// wavelengths. Points outside table_den's range get -32000, and table_den's wavelengths
        /// must increase for that test to hold.
        /// </summary>
        public void multiplie_spectre(double[,] table_num, int taille_num, double[,] table_den, int taille_den, bool flag_interpol)
        {

            double[] b = new double[taille_den];
            double[] c = new double[taille_den];
            double[] d = new double[taille_den];
            double[] x = new double[taille_den];
            double[] y = new double[taille_den];

            //Préparation de l'interpolation du spectre au diviseur
            for (int i = 0; i < taille_den; i++)
            {
                x[i] = table_den[0, i];
                y[i] = table_den[1, i];
            }
            MathLib m = new MathLib();
            m.spline(taille_den, x, y, b, c, d);

            for (int j = 0; j < taille_num; j++)
            {
                double lambda = table_num[0, j];
                if (lambda < table_den[0, 0] || lambda > table_den[0, taille_den - 1])
                {
                    table_num[1, j] = -32000;

                }
                else
                {
                    double yd = m.seval(taille_den, lambda, x, y, b, c, d, flag_interpol);
                    table_num[1, j] = (table_num[1, j] * yd);

                }
            }
        }

        /// <summary>
        /// An operation of 0 adds the interpolated second spectrum; any other value subtracts it.
        /// Points outside its range get -32000 in both cases.
        /// </summary>
        public void somme_spectre(double[,] table_num, int taille_num, double[,] table_den, int taille_den, int operation,
           bool flag_interpol)
        {

            // The spline over the second spectrum is built once, before the branch on operation;
            // both loops evaluate it at table_num's wavelengths and overwrite row 1 of table_num
            // in place.
            double[] b = new double[taille_den];
            double[] c = new double[taille_den];
            double[] d = new double[taille_den];
            double[] x = new double[taille_den];
            double[] y = new double[taille_den];

            //Préparation de l'interpolation du spectre au diviseur
            for (int i = 0; i < taille_den; i++)
            {
                x[i] = table_den[0, i];
                y[i] = table_den[1, i];
            }
            MathLib m = new MathLib();
            m.spline(taille_den, x, y, b, c, d);

            if (operation == 0)
            {
                for (int j = 0; j < taille_num; j++)
                {
                    double lambda = table_num[0, j];
                    if (lambda < table_den[0, 0] || lambda > table_den[0, taille_den - 1])
                    {
                        table_num[1, j] = -32000;
                    }
                    else
                    {
                        double yd = m.seval(taille_den, lambda, x, y, b, c, d, flag_interpol);
                        table_num[1, j] = (table_num[1, j] + yd);

                    }
                }
            }
            else
            {
                for (int j = 0; j < taille_num; j++)
                {
                    double lambda = table_num[0, j];
                    if (lambda < table_den[0, 0] || lambda > table_den[0, taille_den - 1])
                    {
                        table_num[1, j] = -32000;
                    }
                    else
                    {
                        double yd = m.seval(taille_den, lambda, x, y, b, c, d, flag_interpol);
                        table_num[1, j] = (table_num[1, j] - yd);

                    }
                }
            }
        }

        /// <summary>
        /// Divides row 1 by the mean intensity of the points whose wavelength lies in [b1, b2],
        /// bounds included, and reports that divisor in normalisation. Example: if only the values
        /// 2 and 4 fall in the band, every point is divided by 3. If no point falls in the band, a
        /// warning in French or English is shown, depending on Global.LANGUE, and the method
        /// returns false without touching the table or normalisation.
        /// </summary>
        public bool normalise_spectre(double[,] table, double b1, double b2, ref double normalisation)
        {

            double ycumul = 0;
            int nb = 0;
            int taille = table.Length / 2;
            double borne_min = table[0, 0];
            double borne_max = table[0, taille - 1];
            for (int i = 0; i < taille; i++)
            {
                if (table[0, i] >= b1 && table[0, i] <= b2)
                {
                    ycumul += table[1, i];
                    nb++;
                }
            }
            if (nb != 0)
                ycumul = ycumul / nb;
            else
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le spectre ne peut pas être normalisé - Bornes \r\nimposées [" + b1.ToString("0.0") + " - " + b2.ToString("0.0") +
         "] incorrectes par \r\nrapports aux valeurs actuelles [" + borne_min.ToString("0.0") + " - " + borne_max.ToString("0.0") + "].",
                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Impossible to normalize the spectrum - The given \r\nnormalisation limits [" + b1.ToString("0.0") + " - " + b2.ToString("0.0") +
         "] are not compatibles with \r\nactual values [" + borne_min.ToString("0.0") + " - " + borne_max.ToString("0.0") + "].",
                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A mean below 0.000001, including any negative mean, is warned about and replaced by
            // 1. The table then stays unchanged, normalisation becomes 1, and the method still
            // returns true.
            if (ycumul < 0.000001)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le spectre ne peut pas être normalisé : valeur de normalisation nulle (vérifier l'étalonnage spectral et la coordonnée Y du spectre).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Unable to normalize the spectrum: null normalization value (check spectral calibration and Y position value of the spectra).",
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ycumul = 1;
            }
            for (int i = 0; i < taille; i++)
                table[1, i] = table[1, i] / ycumul;


            normalisation = ycumul;

            return true;
        }


        /// <summary>
        /// Averages row 1 over the points whose wavelength lies in [b1, b2]. The sum starts from
        /// the value intensite holds on entry, so the result is the plain band mean only when it
        /// comes in as 0. With no point in the band it returns false and leaves intensite as
        /// passed.
        /// </summary>
        public bool get_spectre_intensite(double[,] table, double b1, double b2, ref double intensite)
        {
            int nb = 0;
            int taille = table.Length / 2;

            for (int i = 0; i < taille; i++)
            {
                if (table[0, i] >= b1 && table[0, i] <= b2)
                {
                    intensite += table[1, i];
                    nb++;
                }
            }
            if (nb != 0)
                intensite = intensite / nb;
            else
            {
                return false;
            }
            return true;

        }


        /// <summary>
        /// Divides row 1 by its largest value and reports that value in normalisation. The running
        /// maximum starts just below zero, so an all-zero spectrum ends with a maximum of exactly
        /// 0; division is then skipped and normalisation becomes 0.
        /// </summary>
        public void normalise_spectre_to_max(double[,] table, ref double normalisation)
        {

            double max;
            int taille = table.Length / 2;
            double borne_min = table[0, 0];
            double borne_max = table[0, taille - 1];

            max = -0.0000000001;
            for (int i = 0; i < taille; i++)
            {
                if (table[1, i] > max)
                {
                    max = table[1, i];
                }
            }
            if (max != 0)
            {
                for (int i = 0; i < taille; i++)
                    table[1, i] = table[1, i] / max;

            }
            normalisation = max;
        }

        /// <summary>
        /// Evaluates Planck's law for one wavelength and temperature, using the two constants
        /// below. The incoming wavelength is in units of which 10,000 make a micrometre, and it is
        /// converted to micrometres first.
        /// </summary>
        private double compute_black_body(double lambda, double temperature)
        {
            double c1 = 3.739876e+4;
            double c2 = 1.438769e+4;

            //passage en micromètre pour a formule de Planck 
            lambda = lambda / (10000);
            // When c2 / lambda / temperature is large, Math.Exp returns infinity and the intensity
            // comes out as 0 rather than throwing.
            double intensity = c1 / Math.Pow(lambda, 5) * (1 / (Math.Exp(c2 / lambda / temperature) - 1));
            return intensity;
        }

        /// <summary>
        /// Multiplies row 1 in place by the black-body curve at the given temperature. Points with
        /// wavelength below 3000 or above 12000 are set to 0. The caller's array is modified
        /// directly; the ref parameter is never reassigned.
        /// </summary>
        public void planck_correct(ref double[,] table, double temperature)
        {

            for (int i = 0; i < table.Length / 2; i++)
            {
                double intensite = compute_black_body(table[0, i], temperature);
                if (table[0, i] < 3000 || table[0, i] > 12000)
                {
                    table[1, i] = 0;
                }
                else
                {
                    table[1, i] = table[1, i] * intensite;
                }
            }
        }


        /// <summary>
        /// Loads the FITS image path + entree + Global.FITS, smooths it with gauss_filter, and
        /// writes it as 32-bit FITS to path + sortie + Global.FITS. It returns false on a load or
        /// write failure, or after an exception that is shown in a message box. If gauss_filter
        /// rejects sigma, the image is written out unchanged and true is still returned.
        /// </summary>
        public bool gauss2(string path, string entree, string sortie, double sigma, ref FITS_2D header,
                          System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                FileIO fi = new FileIO();
                string fichier_in = path + entree + Global.FITS;
                string fichier_out = path + sortie + Global.FITS;

                // IMAGE is a struct, so each field must be assigned before p can be passed by ref
                // to LoadImage.
                IMAGE p;
                p.pic = null;
                p.date = null; p.imax = 0; p.jmax = 0; p.jd = 0; p.exposure = 0;
                p.sh = 4095;
                p.sb = 0;


                if (!fi.LoadImage(fichier_in, ref p, ref header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Filtrage..." + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Filtering..." + Environment.NewLine;

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                // DoEvents lets the text box repaint before the filter runs on the UI thread.
                Application.DoEvents();
                gauss_filter(ref p, sigma);

                if (!fi.writeFits32(fichier_out, p, header))
                {
                    return false;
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
        /// Works like gauss2, but only columns 0 to limite_x − 1 keep their smoothed values.
        /// Columns from limite_x onward are restored from a copy taken before filtering. Smoothed
        /// columns just below the limit still include contributions from columns above it, because
        /// the blur runs over the whole image.
        /// </summary>
        public bool gauss_opt(string path, string entree, string sortie, double sigma, int limite_x, ref FITS_2D header,
                            System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                FileIO fi = new FileIO();
                string fichier_in = path + entree + Global.FITS;
                string fichier_out = path + sortie + Global.FITS;

                IMAGE p;
                p.pic = null;
                p.date = null; p.imax = 0; p.jmax = 0; p.jd = 0; p.exposure = 0;
                p.sh = 4095;
                p.sb = 0;

                if (!fi.LoadImage(fichier_in, ref p, ref header))
                {
                    return false;
                }
                // A limite_x up to imax − 1 is accepted. A larger value writes a message to the
                // text box and returns false without writing a file.
                if (limite_x > p.imax - 1)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Limite X incorrecte." + Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Incorrect value for X-limit" + Environment.NewLine;

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
                // The copy must be taken before gauss_filter overwrites p.pic in place.
                int[] sve_pic = new int[p.imax * p.jmax];
                p.pic.CopyTo(sve_pic, 0);
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Filtrage..." + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Filtering..." + Environment.NewLine;

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                
                
                
                
                gauss_filter(ref p, sigma);

                // Pixels are stored row by row, so row j starts at j·imax and the restore covers
                // indices j·imax + limite_x up to the end of that row.
                for (int j = 0; j < p.jmax; j++)
                {
                    int l = j * p.imax;
                    for (int i = limite_x; i < p.imax; i++)
                    {
                        p.pic[l + i] = sve_pic[l + i];
                    }
                }
                if (!fi.writeFits32(fichier_out, p, header))
                {
                    return false;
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
        /// Applies a separable Gaussian blur to p.pic in place. A normalised one-dimensional kernel
        /// runs along each row into a double buffer, then along each column back into p.pic,
        /// truncated to int. Pixels are row-major at j·imax + i. sigma must lie in (0, 25]: 0 or
        /// less returns false silently, and above 25 shows a message and returns false.
        /// </summary>
        public bool gauss_filter(ref IMAGE p, double sigma)
        {
            if (sigma <= 0)
                return false;
            if (sigma > 25)
            {
                MessageBox.Show("ERREUR : la valeur de sigma doit être comprise entre 0 et 25");
                return false;
            }
            // The kernel length is 15·sigma + 1, at least 3, and forced odd. Example: sigma = 1
            // gives 16, which becomes 17, so moitie = 8 taps on each side. flt is allocated before
            // that increment, with five spare slots that cover the extra tap.
            int taille = (int)(15 * sigma + 1);
            if (taille < 3) taille = 3;
            double[] flt = new double[taille + 5];
            int reste = taille % 2;
            if (reste == 0) taille++;

            int moitie = (taille - 1) / 2;

            double total = 0;
            for (int i = 0; i < taille; i++)
            {
                double x = (i - moitie);
                flt[i] = Math.Exp(-x * x / 2 / sigma / sigma);
                total += flt[i];
            }

            // Dividing by the total makes the weights sum to 1, so a flat region keeps its level
            // after filtering.
            for (int i = 0; i < taille; i++)
            {
                flt[i] /= total;
            }

            int maxi = p.imax;
            int maxj = p.jmax;

            double[] pic_flt = new double[maxi * maxj];

            for (int j = 0; j < maxj; j++)
            {
                int k = j * maxi;
                for (int i = 0; i < maxi; i++)
                {
                    double st = 0;
                    for (int l = 0; l < taille; l++)
                    {
                        int pos_i = i + l - moitie; //valeur du nouveau profil du pixel[i,j]
                                                    //calcul sur les  valeurs des  pixels voisins du pixel courant
                                                    if (pos_i < 0) pos_i = 0;
                        // Neighbours past either end of the row are clamped to the edge pixel,
                        // which pads the borders with their own values.
                        if (pos_i > maxi - 1) pos_i = maxi - 1;
                        st += flt[l] * p.pic[k + pos_i];
                    }
                    pic_flt[k + i] = st;
                }
            }
            for (int i = 0; i < maxi; i++)
            {
                for (int j = 0; j < maxj; j++)
                {
                    double st = 0;
                    int pos = j * maxi + i;
                    for (int l = 0; l < taille; l++)
                    {
                        int pos_j = j + l - moitie;
                        // The same edge clamping is applied along columns in the second pass,
                        // which reads the row-filtered buffer rather than p.pic.
                        if (pos_j < 0) pos_j = 0;
                        if (pos_j > maxj - 1) pos_j = maxj - 1;
                        st += flt[l] * pic_flt[pos_j * maxi + i];
                    }
                    // The cast truncates toward zero: 12.9 becomes 12 and -12.9 becomes -12.
                    p.pic[pos] = (int)st;
                }
            }
            return true;

        }



        /// <summary>
        /// Runs the same two-pass blur on a caller-supplied int array of imax by jmax pixels, with
        /// a shorter kernel of 5·sigma + 1 taps.
        /// </summary>
        public bool gauss_filter(int[] p, int imax, int jmax, double sigma)
        {
            // Fixed at 130 slots: sigma = 25 gives 126, which becomes 127 after the odd adjustment
            // and fits.
            double[] flt = new double[128 + 2];

            if (sigma <= 0)
                return false;
            if (sigma > 25)
            {
                MessageBox.Show("ERREUR : la valeur de sigma doit être comprise entre 0 et 25");
                return false;
            }
            // Example: sigma = 2 gives 11, which is already odd, so moitie = 5.
            int taille = (int)(5 * sigma + 1);
            if (taille < 3) taille = 3;
            int reste = taille % 2;
            if (reste == 0) taille++;

            int moitie = (taille - 1) / 2;

            double total = 0;
            for (int i = 0; i < taille; i++)
            {
                double x = (i - moitie);
                flt[i] = Math.Exp(-x * x / 2 / sigma / sigma); //formule de la gaussienne au signe près
                total += flt[i];
            }

            for (int i = 0; i < taille; i++)
            {
                flt[i] /= total;
            }

            int maxi = imax;
            int maxj = jmax;

            double[] pic_flt = new double[maxi * maxj];

            for (int j = 0; j < maxj; j++)
            {
                int k = j * maxi;
                for (int i = 0; i < maxi; i++)
                {
                    double st = 0;
                    for (int l = 0; l < taille; l++)
                    {
                        int pos_i = i + l - moitie; //valeur du nouveau profil du pixel[i,j]
                                                    //calcul sur les  valeurs des  pixels voisins du pixel courant
                                                    if (pos_i < 0) pos_i = 0;
                        if (pos_i > maxi - 1) pos_i = maxi - 1;
                        st += flt[l] * p[k + pos_i];

                    }
                    pic_flt[k + i] = st;
                }
            }

            for (int i = 0; i < maxi; i++)
            {
                for (int j = 0; j < maxj; j++)
                {
                    double st = 0;
                    int pos = j * maxi + i;
                    for (int l = 0; l < taille; l++)
                    {
                        int pos_j = j + l - moitie;
                        if (pos_j < 0) pos_j = 0;
                        if (pos_j > maxj - 1) pos_j = maxj - 1;
                        st += flt[l] * pic_flt[pos_j * maxi + i];
                    }
                    // Results are truncated toward zero, as in the IMAGE overload.
                    p[pos] = (int)st;
                }
            }
            return true;

        }

        /// <summary>
        /// Same two-pass blur on a double array, with the 5·sigma + 1 kernel; results are stored
        /// without truncation.
        /// </summary>
        public bool gauss_filter(double[] p, int imax, int jmax, double sigma)
        {
            double[] flt = new double[128 + 2];

            if (sigma <= 0)
                return false;
            if (sigma > 25)
            {
                MessageBox.Show("ERREUR : la valeur de sigma doit être comprise entre 0 et 25");
                return false;
            }
            int taille = (int)(5 * sigma + 1);
            if (taille < 3) taille = 3;
            int reste = taille % 2;
            if (reste == 0) taille++;

            int moitie = (taille - 1) / 2;

            double total = 0;
            for (int i = 0; i < taille; i++)
            {
                double x = (i - moitie);
                flt[i] = Math.Exp(-x * x / 2 / sigma / sigma);
                total += flt[i];
            }

            for (int i = 0; i < taille; i++)
            {
                flt[i] /= total;
            }

            int maxi = imax;
            int maxj = jmax;

            double[] pic_flt = new double[maxi * maxj];

            for (int j = 0; j < maxj; j++)
            {
                int k = j * maxi;
                for (int i = 0; i < maxi; i++)
                {
                    double st = 0;
                    for (int l = 0; l < taille; l++)
                    {
                        int pos_i = i + l - moitie; //valeur du nouveau profil du pixel[i,j]
                                                    //calcul sur les  valeurs des  pixels voisins du pixel courant
                                                    if (pos_i < 0) pos_i = 0;
                        if (pos_i > maxi - 1) pos_i = maxi - 1;
                        st += flt[l] * p[k + pos_i];
                    }
                    pic_flt[k + i] = st;
                }
            }
            for (int i = 0; i < maxi; i++)
            {
                for (int j = 0; j < maxj; j++)
                {
                    double st = 0;
                    int pos = j * maxi + i;
                    for (int l = 0; l < taille; l++)
                    {
                        int pos_j = j + l - moitie;
                        if (pos_j < 0) pos_j = 0;
                        if (pos_j > maxj - 1) pos_j = maxj - 1;
                        st += flt[l] * pic_flt[pos_j * maxi + i];
                    }
                    p[pos] = st;
                }
            }
            return true;

        }

        /// <summary>
        /// Keeps only the points whose wavelength lies in [lambda1, lambda2], bounds included, in
        /// their original order, and replaces the caller's array. A first pass counts the matches
        /// to size the new array, and a second pass copies them. With no match, or with lambda1
        /// &gt; lambda2, the result is a [2, 0] array.
        /// </summary>
        public void crop_spectre(ref double[,] table, double lambda1, double lambda2)
        {
            try
            {
                int taille = table.Length / 2;
                double[] x = new double[taille];
                double[] y = new double[taille];
                for (int i = 0; i < taille; i++)
                {
                    x[i] = table[0, i];
                    y[i] = table[1, i];
                }

                int compt = 0;
                for (int i = 0; i < taille; i++)
                {
                    if (x[i] >= lambda1 && x[i] <= lambda2)
                        compt++;
                }
                int taillenew = compt;

                table = new double[2, taillenew];
                compt = 0;
                for (int i = 0; i < taille; i++)
                {
                    if (x[i] >= lambda1 && x[i] <= lambda2)
                    {
                        table[0, compt] = x[i]; table[1, compt] = y[i]; compt++;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }

        /// <summary>
        /// Replaces the table with averages of coef consecutive points, in both rows. Bins start at
        /// 0, coef, 2·coef and so on while the start stays below taille − coef. Example: with
        /// taille = 10 and coef = 3, bins start at 0, 3 and 6, and point 9 is left out. With taille
        /// = 9 and coef = 3, only bins 0 and 3 are made, and points 6 to 8 are left out.
        /// </summary>
        public void binning_spectre(ref double[,] table, int coef)
        {
            try
            {
                int taille = table.Length / 2;
                double[] x = new double[taille];
                double[] y = new double[taille];
                for (int i = 0; i < taille; i++)
                {
                    x[i] = table[0, i];
                    y[i] = table[1, i];
                }

                int compt = 0;
                // This counting loop uses the same bound as the filling loop below, so compt never
                // exceeds taillenew.
                for (int i = 0; i < taille - coef; i = i + coef)
                {
                    compt++;
                }
                int taillenew = compt;

                table = new double[2, taillenew];
                compt = 0;
                for (int i = 0; i < taille - coef; i = i + coef)
                {
                    double sumx = 0;
                    double sumy = 0;
                    for (int j = 0; j < coef; j++)
                    {
                        if (i + j < taille)
                        {
                            sumx = sumx + x[i + j]; sumy = sumy + y[i + j];
                        }
                    }
                    // Sums are divided by coef rather than by the number of points added, so every
                    // bin must be full, which the loop bound ensures.
                    table[0, compt] = sumx / coef;
                    table[1, compt] = sumy / coef;
                    compt++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }
    }
}
