/*
 * Calibrates a spectrum in wavelength. Each method finds lines in the neon array near positions
 * predicted from a table of wavelengths, fits a polynomial between position and wavelength with
 * MathLib.fitPoly, resamples etoile through pic2data3 with the coefficients, and returns them as
 * a4..a0 with rms and a resolution. The 1200, 2400 and 600 variants predict every line from one
 * known line position, and differ in table, step, search half-width and fit degree. The LISA and
 * ALPY variants first fit a fixed wavelength-to-pixel table scaled by pixel size, shift it to a
 * reference position to predict where lines fall, then fit the inverse relation, logging each
 * stage to a TextBox when asked. Methods taking taille_finale set it from the first result when it
 * is zero; otherwise they pass it to the pic2data3 overload that takes a size.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing
    {
        //==============================
        public void l_calib_1200( double[] etoile, double [] neon,double pixel_size,double lambda_first_line,double pos_first_line,
                                  ref double[,] resultat, ref double a4, ref double a3, 
                                  ref double a2, ref double a1, ref double a0, ref double rms,
                                  ref double resolution,bool flag_interpol,
                                  ref double[] liste_lambda,ref double[] liste_position,ref int taille_finale)
        {
            // Six table wavelengths with a cubic fit. Fills liste_lambda and liste_position with
            // each table wavelength and its measured position, and returns in a4..a0 the
            // polynomial from position to wavelength.
            int num;
            double h = 0.0,std = 0.0, position;
            double lefgen, rightgen;
            int line = 0;
            int nb_point = 6;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
            
            // step is the wavelength change per pixel used to predict positions, scaled linearly
            // by pixel_size against 9.0: pixel_size 4.5 gives 0.173, so each wavelength unit spans
            // twice as many pixels.
            double step = 0.0, step0 = 0.346;

            // A zero pixel_size falls back to 9.0, which leaves step equal to step0.
            if (pixel_size == 0.0)
                pixel_size = 9.0;
            step = step0 * pixel_size / 9.0;
            
            // Six points against the four coefficients of a cubic leave two points beyond an exact
            // fit.
            int nb_deg = 3;
            double[] weights = new double[nb_point];
            double[] coeff = new double[5];
            double width = 0.0, width_sum = 0.0;
            liste_lambda = new double[nb_point];
            liste_position = new double[nb_point];

            // Each entry is predicted relative to lambda_first_line at pos_first_line, so the
            // table need not be sorted; x[5] lies below the others and lands to the left of the
            // first line.
            x[0] = 6506.528;
            x[1] = 6532.882;
            x[2] = 6598.953;
            x[3] = 6678.276;
            x[4] = 6717.043;
            x[5] = 6402.246;

            for (num = 0; num < nb_point; num++)
            {
                // With pos_first_line 500, lambda_first_line 6506.528 and step 0.346, x[1] gives
                // 500 + 26.354 / 0.346 ≈ 576.17, so the search window is about 541.17 to 611.17.
                position = pos_first_line + (x[num] - lambda_first_line) / step ;
                lefgen = position - 35.0;
                rightgen = position + 35.0;
                // The (int) casts truncate the window bounds, turning 541.17 into 541.
                // line_pos_emission searches that ±35 range and returns an integer index in line.
                line_pos_emission(neon, (int)lefgen, (int)rightgen, ref line);

                // The second, ±6 window is centred on the index just found. The std from line_pos
                // becomes the line position, and h is summed toward the mean width.
                lefgen = (double)line - 6.0;
                rightgen = (double)line + 6.0;
                line_pos(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[num] = std;
                weights[num] = 1.0;
                width_sum = width_sum + h;

                liste_lambda[num] = x[num];
                liste_position[num] = std;
            }
            // width is the mean h over the six lines and is what compute_resolution receives.
            width = width_sum / (double)nb_point;
            
            double deltax = 0.0;
            MathLib calcul2 = new MathLib();

            // Clearing all five entries means any coefficient above nb_deg that fitPoly does not
            // write is zero when passed to pic2data3 and copied to a4 or a3.
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            // Positions y are the abscissa and wavelengths x the ordinate. The LISA stage-one
            // check below shows coeff[k] multiplies the abscissa to the power k, so the result
            // maps position to wavelength.
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);

            // A zero taille_finale means no size has been fixed yet. This call resamples freely
            // and records the size; later calls with the same variable hand that size to the other
            // overload.
            if (taille_finale == 0)
            {
                // Passes coeff[0], the fitted wavelength at position 0, plus 2.0, and half the
                // step.
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, coeff[0] + 2.0, step / 2.0, flag_interpol, ref deltax);

                // Length counts every element of the 2-D array, so a result of 1000 rows by 2
                // columns gives 1000.
                taille_finale = resultat.Length / 2;
            }
            else
            {
               pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                 0.0, coeff[0] + 2.0, step / 2.0, flag_interpol, taille_finale, ref deltax);
            }

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2]; a1 = coeff[1]; a0 = coeff[0];

            // Resolution uses the mean h width from the search loop and the number of samples in
            // etoile.
            compute_resolution(a4, a3, a2, a1, coeff[0], 0.0, width, etoile.Length, ref resolution);

        }

        //==============================
        public void l_calib_1200_7(double[] etoile, double[] neon, double pixel_size, double lambda_first_line, double pos_first_line,
                                    ref double[,] resultat, ref double a4, ref double a3, 
                                    ref double a2, ref double a1, ref double a0, ref double rms,
                                   ref double resolution,bool flag_interpol,
                                   ref double[] liste_lambda, ref double[] liste_position)
        {
            // Same search and cubic fit as l_calib_1200, with a seventh table wavelength and step0
            // 0.344. There is no taille_finale, so pic2data3 is always called without a size.
            int num;
            double h = 0.0, std = 0.0, position;
            double lefgen, rightgen;
            int line = 0;
            int nb_point = 7;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
          
            double step = 0.0, step0 = 0.344;

            if (pixel_size == 0.0)
                pixel_size = 9.0;
            step = step0 * pixel_size / 9.0;

            int nb_deg = 3;
            double[] weights = new double[nb_point];
            double[] coeff = new double[5];
            double width = 0.0, width_sum = 0.0;
            liste_lambda = new double[nb_point];
            liste_position = new double[nb_point];

            x[0] = 6506.528;
            x[1] = 6532.882;
            x[2] = 6598.953;
            x[3] = 6678.276;
            x[4] = 6717.043;
            x[5] = 6402.246;
            // x[6] lies below every other entry, so its predicted position falls left of
            // pos_first_line whenever lambda_first_line is one of x[0] to x[4].
            x[6] = 6382.992;
       

            for (num = 0; num < nb_point; num++)
            {
                position = pos_first_line + (x[num] - lambda_first_line) / step;
                lefgen = position - 35.0;
                rightgen = position + 35.0;
                line_pos_emission(neon, (int)lefgen, (int)rightgen, ref line);

                lefgen = (double)line - 6.0;
                rightgen = (double)line + 6.0;
                line_pos(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[num] = std;
                weights[num] = 1.0;
                width_sum = width_sum + h;

                liste_lambda[num] = x[num];
                liste_position[num] = std;
            }
            width = width_sum / (double)nb_point;

            double deltax = 0.0;
            MathLib calcul2 = new MathLib();

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);
          
            // Passes the full step rather than step / 2.0, unlike the variants that take
            // taille_finale.
            pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, coeff[0] + 2.0, step, flag_interpol, ref deltax);

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2];  a1 = coeff[1]; a0 = coeff[0];

            compute_resolution(a4, a3, a2, a1, coeff[0], 0.0, width, etoile.Length, ref resolution);

           
        }


        //==============================
        public void l_calib_2400_2L(double[] etoile, double[] neon, double pixel_size, double lambda_first_line, double pos_first_line,
                                  ref double[,] resultat, ref double a4, ref double a3, 
                                  ref double a2, ref double a1, ref double a0, ref double rms,
                                  ref double resolution, bool flag_interpol,
                                  ref double[] liste_lambda, ref double[] liste_position,ref int taille_finale)
        {
            // Two-point variant with a straight-line fit, the smaller step0 of 0.1157 and ±55
            // search windows.
            int num;
            double h = 0.0, std = 0.0, position;
            double lefgen, rightgen;
            int line = 0;
            int nb_point = 2;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
           
            // At pixel_size 9, the 66.071 gap between x[1] and x[0] spans 66.071 / 0.1157 ≈ 571.05
            // pixels.
            double step = 0.0, step0 = 0.1157;
            if (pixel_size == 0.0)
                pixel_size = 9.0;
            step = step0 * pixel_size / 9.0;

            // With only two points, degree 1 is the highest degree the points can determine.
            int nb_deg = 1;
            double[] weights = new double[nb_point];
            double[] coeff = new double[5];
            double width = 0.0, width_sum = 0.0;
            liste_lambda = new double[nb_point];
            liste_position = new double[nb_point];

            x[0] = 6532.882;
            x[1] = 6598.953;

            for (num = 0; num < nb_point; num++)
            {
                position = pos_first_line + (x[num] - lambda_first_line) / step;
                // ±55 instead of ±35 because at this step a given wavelength error spans about
                // three times as many pixels (0.346 / 0.1157 ≈ 2.99).
                lefgen = position - 55.0;
                rightgen = position + 55.0;
                line_pos_emission(neon, (int)lefgen, (int)rightgen, ref line);

                lefgen = (double)line - 6.0;
                rightgen = (double)line + 6.0;
                line_pos(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[num] = std;
                weights[num] = 1.0;
                width_sum = width_sum + h;

                liste_lambda[num] = x[num];
                liste_position[num] = std;
            }
            width = width_sum / (double)nb_point;

            double deltax = 0.0;
            
            MathLib calcul2 = new MathLib();

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);

            if (taille_finale == 0)
            {
                // The upper argument here is coeff[0] + 1.0, against + 2.0 in the 1200 variants.
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, coeff[0] + 1.0, step / 2.0, flag_interpol, ref deltax);

                taille_finale = resultat.Length / 2;
            }
            else
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                     0.0, coeff[0] + 1.0, step / 2.0, flag_interpol, taille_finale, ref deltax);
            }

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2]; a1 = coeff[1]; a0 = coeff[0];

            compute_resolution(a4, a3, a2, a1, coeff[0], 0.0, width, etoile.Length, ref resolution);

        }

        //=========================
        public void l_calib_2400(double[] etoile, double[] neon, double pixel_size, double lambda_first_line,double pos_first_line,
                                 ref double[,] resultat, ref double a4, ref double a3, 
                                 ref double a2, ref double a1, ref double a0, ref double rms,
                                 ref double resolution,bool flag_interpol,
                                 ref double[] liste_lambda, ref double[] liste_position,ref int taille_finale)
        {
            // Three-point variant with a quadratic fit; three points match exactly the three
            // coefficients of degree 2.
            int num;
            double h = 0.0,std = 0.0,position;
            double lefgen, rightgen;
            int line = 0;
            int nb_point = 3;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
            
            double step = 0.0, step0 = 0.1157;
            if (pixel_size == 0.0)
                pixel_size = 9.0;
            step = step0 * pixel_size / 9.0;

            int nb_deg = 2;
            double[] weights = new double[nb_point];
            double[] coeff = new double[5];
            double width = 0.0, width_sum = 0.0;
            liste_lambda = new double[nb_point];
            liste_position = new double[nb_point];
            
            x[0] = 6506.528;
            x[1] = 6532.882;
            x[2] = 6598.953;

            for (num = 0; num < nb_point; num++)
            {
                // With pos_first_line 800, lambda_first_line 6532.882 and step 0.1157, x[0] lands
                // at 800 − 26.354 / 0.1157 ≈ 572.22, so the search runs from 517 to 627 after
                // truncation.
                position = pos_first_line + (x[num]-lambda_first_line)/step;
                lefgen = position - 55.0;
                rightgen = position + 55.0;
                line_pos_emission(neon, (int)lefgen, (int)rightgen, ref line);

                lefgen = (double)line - 6.0;
                rightgen = (double)line + 6.0;
                line_pos(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[num] = std;
                weights[num] = 1.0;
                width_sum = width_sum + h;

                liste_lambda[num] = x[num];
                liste_position[num] = std;
            }
            width = width_sum / (double)nb_point;

            double deltax = 0.0;
            
            MathLib calcul2 = new MathLib();

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);

           
            // taille_finale is handled as in l_calib_1200: set from the first result, passed back
            // on later calls.
            if (taille_finale == 0)
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, coeff[0] + 1.0, step / 2.0, flag_interpol, ref deltax);

                taille_finale = resultat.Length / 2;
            }
            else
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                     0.0, coeff[0] + 1.0, step / 2.0, flag_interpol, taille_finale, ref deltax);
            }

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2]; a1 = coeff[1]; a0 = coeff[0];

            compute_resolution(a4, a3, a2, a1, coeff[0], 0.0, width, etoile.Length, ref resolution);

        }
    
        //=========================
        public void l_calib_2400_4(double[] etoile, double[] neon, double pixel_size, double lambda_first_line, double pos_first_line,
                                 ref double[,] resultat, ref double a4, ref double a3, 
                                 ref double a2, ref double a1, ref double a0, ref double rms,
                                 ref double resolution,bool flag_interpol,
                                 ref double[] liste_lambda, ref double[] liste_position,ref int taille_finale)
        {
            // Four-point quadratic variant, otherwise the same as l_calib_2400; it has one point
            // more than the fit has coefficients.
            int num;
            double h = 0.0, std = 0.0, position;
            double lefgen, rightgen;
            int line = 0;
            int nb_point = 4;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
           
            double step = 0.0, step0 = 0.1157;
            if (pixel_size == 0.0)
                pixel_size = 9.0;
            step = step0 * pixel_size / 9.0;

            int nb_deg = 2;
            double[] weights = new double[nb_point];
            double[] coeff = new double[5];
            double width = 0.0, width_sum = 0.0;
            liste_lambda = new double[nb_point];
            liste_position = new double[nb_point];

            x[0] = 6506.528;
            x[1] = 6532.882;
            x[2] = 6598.953;
            x[3] = 6678.276;
          
            for (num = 0; num < nb_point; num++)
            {
                position = pos_first_line + (x[num] - lambda_first_line) / step;
                lefgen = position - 55.0;
                rightgen = position + 55.0;
                line_pos_emission(neon, (int)lefgen, (int)rightgen, ref line);

                lefgen = (double)line - 6.0;
                rightgen = (double)line + 6.0;
                line_pos(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[num] = std;
                weights[num] = 1.0;
                width_sum = width_sum + h;

                liste_lambda[num] = x[num];
                liste_position[num] = std;
            }
            width = width_sum / (double)nb_point;

            double deltax = 0.0;

            MathLib calcul2 = new MathLib();

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);


            if (taille_finale == 0)
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, coeff[0] + 1.0, step / 2.0, flag_interpol, ref deltax);

                taille_finale = resultat.Length / 2;
            }
            else
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                     0.0, coeff[0] + 1.0, step / 2.0, flag_interpol, taille_finale, ref deltax);
            }

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2]; a1 = coeff[1]; a0 = coeff[0];

            compute_resolution(a4, a3, a2, a1, coeff[0], 0.0, width, etoile.Length, ref resolution);

        }

        //=========================
        public void l_calib_600(double[] etoile, double[] neon, double pixel_size, double pos_first_line,
                                ref double[,] resultat, ref double a4, ref double a3, 
                                ref double a2, ref double a1, ref double a0, ref double rms,
                                ref double resolution, bool flag_interpol)
        {
            // Ten-point cubic variant with step0 0.7301. It takes no lambda_first_line and fills
            // no line lists, and pos_first_line must be the position of x[0].
            int num;
            double h = 0.0,std = 0.0, position;
            double lefgen, rightgen;
            int line = 0;
            int nb_point = 10;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
        
            double step = 0.0, step0 = 0.7301;
            if (pixel_size == 0.0)
                pixel_size = 9.0;
            step = step0 * pixel_size / 9.0;
            

            int nb_deg = 3;
            double[] weights = new double[nb_point];
            double[] coeff = new double[5];
            double width = 0.0, width_sum = 0.0;

            x[0] = 5852.49;
            x[1] = 5944.83;
            x[2] = 6096.16;
            x[3] = 6143.06;
            x[4] = 6217.28;
            x[5] = 6266.49;
            x[6] = 6506.53;
            x[7] = 6598.95;
            x[8] = 6678.28;
            x[9] = 6717.04;

            for (num = 0; num < nb_point; num++)
            {
                // Offsets are measured from x[0]: with pos_first_line 100, x[1] is predicted at
                // 100 + 92.34 / 0.7301 ≈ 226.48, giving a window of 191 to 261.
                position = pos_first_line + (x[num] - x[0]) / step;
                lefgen = position - 35.0;
                rightgen = position + 35.0;
                line_pos_emission(neon, (int)lefgen, (int)rightgen, ref line);

                lefgen = (double)line - 6.0;
                rightgen = (double)line + 6.0;
                line_pos(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[num] = std;
                weights[num] = 1.0;
                width_sum = width_sum + h;
            }
            width = width_sum / (double)nb_point;

            double deltax = 0.0;
            MathLib calcul2 = new MathLib();

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);

            // Passes the full step and coeff[0] + 1.0, and always uses the overload without a
            // size.
            pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, coeff[0] + 1.0, step, flag_interpol, ref deltax);

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2]; a1 = coeff[1]; a0 = coeff[0];

            compute_resolution(a4, a3, a2, a1, coeff[0], 0.0, width, etoile.Length, ref resolution);

        }

        //================
        public void l_calib_LISA_neon(double[] etoile, double[] neon, double pixel_size,double lambda_line_ref,double pos_line_ref,
                                        ref double[,] resultat, ref double a4, ref double a3, 
                                        ref double a2, ref double a1, ref double a0, ref double rms,
                                        ref double resolution, bool flag_interpol,
                                        ref int taille_finale,bool flag_display,TextBox txtOut)
        {
            // Two stages. A fixed wavelength-to-pixel table gives a quadratic that predicts where
            // ten other wavelengths fall in neon. The measured positions then get a cubic fit from
            // position to wavelength, which drives resampling. txtOut is touched only when
            // flag_display is true.
            double h = 0.0;
            double std = 0.0;
            double lefgen, rightgen;
            int line = 0;
            
            int nb_point = 10;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
            double[] weights = new double[nb_point];
            // step0 is fixed at 1.0 here, so pic2data3 receives 0.5 whatever pixel_size is.
            double step0 = 1.0;
            int nb_deg = 2;
            double[] coeff = new double[5];
            MathLib calcul2 = new MathLib();


            //
            // Dispersion primaire

            double sigma_pix = 6.45 / pixel_size;

            // Only the first seven slots of the ten-slot arrays take primary points; nb_ligne
            // limits the fit and the check loop to them.
            int nb_ligne = 7;

            x[0] = 3889.05;
            // sigma_pix rescales the table positions by 6.45 / pixel_size: pixel_size 6.45 keeps
            // y[0] at 29, and pixel_size 3.225 doubles it to 58.
            y[0] = 29.0*sigma_pix; weights[0] = 1.0;
            x[1] = 3970.08;
            y[1] = 60.0*sigma_pix; weights[1] = 1.0;
            x[2] = 4101.75;
            y[2] = 112.5*sigma_pix; weights[2] = 1.0;
            x[3] = 4340.48;
            y[3] = 206.0*sigma_pix; weights[3] = 1.0;
            x[4] = 4861.34;
            y[4] = 409.5*sigma_pix; weights[4] = 1.0;
            x[5] = 6562.81;
            y[5] = 1070.5*sigma_pix; weights[5] = 1.0;
            x[6] = 6868.00;
            y[6] = 1189.5*sigma_pix; weights[6] = 1.0;

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            // Here wavelengths x are the abscissa, so coeff maps wavelength to pixel position, the
            // reverse of the stage-two fit, and the rms printed below is labelled in pixels.
            calcul2.fitPoly(nb_ligne, nb_deg, x, y, weights, coeff, ref rms);

            if (flag_display)
            {
                 txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                 // Global.LANGUE equal to "FR" selects French labels; any other value gives
                 // English.
                 if (Global.LANGUE == "FR")
                 {
                     txtOut.Text = txtOut.Text + "Dispersion primaire : \r\n";
                 }
                 else
                 {
                     txtOut.Text = txtOut.Text + "Primary dispersion : \r\n";
                 }
                 txtOut.Text = txtOut.Text + "Coefficient a4 : " + coeff[4].ToString("0.000000E00") + "\r\n";
                 txtOut.Text = txtOut.Text + "Coefficient a3 : " + coeff[3].ToString("0.000000E00") + "\r\n";
                 txtOut.Text = txtOut.Text + "Coefficient a2 : " + coeff[2].ToString("0.000000E00") + "\r\n";
                 txtOut.Text = txtOut.Text + "Coefficient a1 : " + coeff[1].ToString("0.00000") + "\r\n";
                 txtOut.Text = txtOut.Text + "Coefficient a0 : " + coeff[0].ToString("0.000") + "\r\n";


                 txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";

                 txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en pixels)\r\n";

                 txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                 if (Global.LANGUE == "FR")
                 {
                     txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde sur les points primaires\r\n";
                 }
                 else
                 {
                     txtOut.Text = txtOut.Text + "Primary wavelength fit deviation\r\n";
                 }
            }

            double a_position,delta;
            int nb_point2;
            for (int j = 0; j < nb_ligne; j++)
            {
                // Evaluates the stage-one polynomial at each table wavelength; delta is the table
                // position minus the fitted position.
                a_position = coeff[4] * (double)x[j] * (double)x[j] * (double)x[j] * (double)x[j] + coeff[3] * (double)x[j] * (double)x[j] * (double)x[j] +
                     coeff[2] * (double)x[j] * (double)x[j] + coeff[1] * (double)x[j] + coeff[0];
                nb_point2 = j + 1;

                delta = y[j] - a_position;
                if (flag_display)
                {
                    txtOut.Text = txtOut.Text + "point #" + nb_point2.ToString() + "  Lambda = " + x[j].ToString("0.000") + "  px = "
                        + a_position.ToString("0.000") + "  dx = " + delta.ToString("0.000") + "\r\n";
                }
            }

            if (flag_display)
            {
                // Moving the caret to the end and scrolling keeps the newest lines visible.
                // DoEvents lets the form repaint before the next stage runs.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            //
            // DISPERSION INVERSE

            x[0] = 4042.89;
            // Stage two overwrites all ten x slots with new wavelengths; the loop below replaces
            // the y values one by one with measured positions.
            x[1] = 4259.36;
            x[2] = 5113.67;
            x[3] = 5400.56;
            x[4] = 5944.83;
            x[5] = 6030.0;
            x[6] = 6217.28;
            x[7] = 6598.95;
            x[8] = 6929.47;
            x[9] = 7173.94;
           

            // lambda_ref holds pos_line_ref, a pixel value. Adding it and subtracting parite
            // shifts the table scale so that table position parite lands at pos_line_ref: with
            // sigma_pix 1 and pos_line_ref 850, a predicted 831.8 becomes 850.
            double lambda_ref =pos_line_ref;
            double parite =  831.8 * sigma_pix;
            double p_ref = 0.0;
            double[] listep_ref = new double[nb_point];
            for (int j = 0; j < nb_point; j++)
            {
                a_position = coeff[4] * (double)x[j] * (double)x[j] * (double)x[j] * (double)x[j] + coeff[3] * (double)x[j] * (double)x[j] * (double)x[j] +
                         coeff[2] * (double)x[j] * (double)x[j] + coeff[1] * (double)x[j] + coeff[0];
                a_position = a_position + lambda_ref - parite;

                // width_zone 2.0 makes the peak search ±8 pixels and the refinement ±6 pixels
                // around the index found.
                double width_zone = 2.0;

                lefgen = (double)a_position - width_zone *4.0;
                rightgen = (double)a_position + width_zone *4.0;
                line_pos_emission(neon, (int)lefgen, (int)rightgen, ref line);

                lefgen = (double)line - width_zone * 3.0;
                rightgen = (double)line + width_zone * 3.0;
                line_pos(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[j] = std;
                weights[j] = 1.0;

                // Each line's h goes into listep_ref. Their median becomes the width given to
                // compute_resolution, so one badly measured line moves it less than a mean would.
                listep_ref[j] = h;
            }
            p_ref = hmedian(ref listep_ref);

            // The second fit runs the other way, positions y to wavelengths x, with degree 3 over
            // all ten points. coeff is cleared again so any entry fitPoly leaves alone carries no
            // stage-one value.
            nb_deg = 3;
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2]; a1 = coeff[1]; a0 = coeff[0];

            double deltax = 0.0;
            // The start passed to pic2data3 is coeff[0] rounded up plus 2: a coeff[0] of 3801.2
            // gives 3804.
            double sup_calc = Math.Ceiling(coeff[0]) + 2.0;

            // As in the fixed-table variants, a zero taille_finale is set from this first result
            // and reused on later calls.
            if (taille_finale == 0)
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, sup_calc, step0 / 2.0, flag_interpol, ref deltax);

                taille_finale = resultat.Length / 2;
            }
            else
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                 0.0, sup_calc, step0 / 2.0, flag_interpol, taille_finale, ref deltax);

            }

            // Unlike the fixed-table variants, resolution here uses the median p_ref rather than a
            // mean width.
            compute_resolution(a4, a3, a2, a1, coeff[0], 0.0, p_ref, etoile.Length, ref resolution);

            if (flag_display)
            {
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Equation de dispersion inverse  \r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Inverse dispersion equation  \r\n";
                }
                txtOut.Text = txtOut.Text + "Coefficient a4 : " + coeff[4].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a3 : " + coeff[3].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a2 : " + coeff[2].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a1 : " + coeff[1].ToString("0.00000") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a0 : " + coeff[0].ToString("0.000") + "\r\n";

                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";

                // The stage-two rms is in the units of x, the table wavelengths, hence the
                // angstrom label.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
                }
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Wavelength fit deviation\r\n";
                }

            }

            double lambda_point;

            for (int j = 0; j < nb_point; j++)
            {
                // Evaluates the position-to-wavelength fit at each measured position; dlambda is
                // the table wavelength minus that value.
                lambda_point = coeff[4] * (double)y[j] * (double)y[j] * (double)y[j] * (double)y[j] + coeff[3] * (double)y[j] * (double)y[j] * (double)y[j] +
            coeff[2] * (double)y[j] * (double)y[j] + coeff[1] * (double)y[j] + coeff[0];
                nb_point2 = j + 1;

                delta = x[j] - lambda_point;
                if (flag_display)
                {
                    txtOut.Text = txtOut.Text + "point #" + nb_point2.ToString() + "  x = " + y[j].ToString("0.000") + "  lambda = "
                        + lambda_point.ToString("0.000") + "  dlambda = " + delta.ToString("0.000") + "\r\n";
                }

            }
            if (flag_display)
            {
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
        }

        //======================================
        public void l_calib_ALPY_Balmer(double[] etoile, double[] neon, double pixel_size,
                           double lambda_line_ref, double pos_line_ref,
                           ref double[,] resultat, ref double a4, ref double a3,
                           ref double a2, ref double a1, ref double a0, ref double rms,
                           ref double resolution, bool flag_interpol,
                           ref int taille_finale, ref double lambda_start, bool flag_display, TextBox txtOut)
        {
            // Follows l_calib_LISA_neon, but uses an eleven-point quartic primary table scaled by
            // 9.08 / pixel_size. Absorption searches have widths set by pixel_size, the loop stops
            // at the first line predicted near the end of etoile, and lambda_start is returned for
            // reuse on later calls.
            double h = 0.0;
            double std = 0.0;
            double lefgen, rightgen;
            int line = 0;

            int nb_point = 15;
            double[] x = new double[nb_point];
            double[] y = new double[nb_point];
            double[] weights = new double[nb_point];
            double step0 = 1.0;
            // Degree 4 fills all five coeff slots, so a4 and a3 come from the fit here.
            int nb_deg = 4;
            double[] coeff = new double[5];
            double width = 0.0;
            MathLib calcul2 = new MathLib();


            //
            // Dispersion primaire

            int nb_ligne = 11;

            // pixel_size 4.54 gives sigma_pix 2, which moves y[0] from 314.27 to 628.54.
            double sigma_pix = 9.08 / pixel_size;

            x[0] = 3770.63;
            y[0] = 314.27 * sigma_pix; weights[0] = 1.0;
            x[1] = 3797.30;
            y[1] = 319.90 * sigma_pix; weights[1] = 1.0;
            x[2] = 3835.39;
            y[2] = 327.40 * sigma_pix; weights[2] = 1.0;
            x[3] = 3889.05;
            y[3] = 338.32 * sigma_pix; weights[3] = 1.0;
            x[4] = 3970.08;
            y[4] = 354.72 * sigma_pix; weights[4] = 1.0;
            x[5] = 4101.75;
            y[5] = 381.08 * sigma_pix; weights[5] = 1.0;
            x[6] = 4340.48;
            y[6] = 428.79 * sigma_pix; weights[6] = 1.0;
            x[7] = 4861.34;
            y[7] = 532.26 * sigma_pix; weights[7] = 1.0;
            x[8] = 6562.85;
            y[8] = 876.2 * sigma_pix; weights[8] = 1.0;
            x[9] = 6869.00;
            y[9] = 940.45 * sigma_pix; weights[9] = 1.0;
            x[10] = 7605.00;
            y[10] = 1097.63 * sigma_pix; weights[10] = 1.0;

            nb_deg = 4;

            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            // Wavelengths x are the abscissa, so this quartic maps wavelength to predicted pixel
            // position.
            calcul2.fitPoly(nb_ligne, nb_deg, x, y, weights, coeff, ref rms);

            if (flag_display)
            {
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Dispersion primaire : \r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Primary dispersion : \r\n";
                }
                txtOut.Text = txtOut.Text + "Coefficient a4 : " + coeff[4].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a3 : " + coeff[3].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a2 : " + coeff[2].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a1 : " + coeff[1].ToString("0.00000") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a0 : " + coeff[0].ToString("0.000") + "\r\n";


                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";

                txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en pixels)\r\n";

                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde sur les points primaires\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Primary wavelength fit deviation\r\n";
                } 
            }

            double a_position, delta;
            int nb_point2;
            // Checks each of the eleven primary points: delta is the table position minus the
            // quartic's value at that wavelength.
            for (int j = 0; j < nb_ligne; j++)
            {
                a_position = coeff[4] * (double)x[j] * (double)x[j] * (double)x[j] * (double)x[j] + coeff[3] * (double)x[j] * (double)x[j] * (double)x[j] +
                     coeff[2] * (double)x[j] * (double)x[j] + coeff[1] * (double)x[j] + coeff[0];
                nb_point2 = j + 1;

                delta = y[j] - a_position;
                if (flag_display)
                {
                    txtOut.Text = txtOut.Text + "point #" + nb_point2.ToString() + "  Lambda = " + x[j].ToString("0.000") + "  px = "
                        + a_position.ToString("0.000") + "  dx = " + delta.ToString("0.000") + "\r\n";
                }
            }

            if (flag_display)
            {
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            //
            // DISPERSION INVERSE

            x[0] = 3835.39;
            // Stage two fills only the first eight slots. Slots 8 to 14 still hold stage-one
            // values but lie beyond the new nb_point.
            x[1] = 3889.05;
            x[2] = 3970.08;
            x[3] = 4101.75;
            x[4] = 4340.48;
            x[5] = 4861.34;
            x[6] = 6562.81;
            x[7] = 6872.00;
            // The array lengths stay at 15, while the loops and the fit use at most 8.
            nb_point = 8;

            double lambda_ref = pos_line_ref;
            // The shift works as in l_calib_LISA_neon: with sigma_pix 1 and pos_line_ref 900, a
            // predicted 876 moves to 900.
            double parite = 876.0 * sigma_pix;
            double p_ref = 0.0;
            double[] listep_ref = new double[nb_point];

            // The header is followed by one row per line searched, giving the window edges
            // relative to the line found and its shown position.
            if (flag_display)
            {
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Zone de recherche des raies  \r\n";
                }
                else {
                    txtOut.Text = txtOut.Text + "Lines search zone  \r\n";
                }
                
            }
            for (int j = 0; j < nb_point; j++)
            {
                a_position = coeff[4] * (double)x[j] * (double)x[j] * (double)x[j] * (double)x[j] + coeff[3] * (double)x[j] * (double)x[j] * (double)x[j] +
                         coeff[2] * (double)x[j] * (double)x[j] + coeff[1] * (double)x[j] + coeff[0];
                a_position = a_position + lambda_ref - parite;

                // The zone width follows pixel_size: 5 gives 2.0, 7 gives 1.78, and 9 gives 1.2.
                double width_zone = 0.0;
                if (pixel_size < 6.0)
                    width_zone = 2.0;
                else if (pixel_size >= 6.0 && pixel_size < 8.0 )
                    width_zone = 1.78;
                else
                    width_zone = 1.2;

                // Stops at the first line predicted within 7 × width_zone of the end of etoile.
                // With 1500 samples and width_zone 1.2 the limit is 1491.6. nb_point = j then
                // limits the fit and the listing to lines already measured.
                if (a_position > (double)(etoile.Length - width_zone * 7.0))
                {
                    nb_point = j;
                    break;
                }


                // Rounds rather than truncates the prediction. The search half-width
                // (int)(width_zone × 3.5) comes to 7, 6 or 4 pixels for the three zone widths.
                int chaine = (int)Math.Round(a_position);

               
                int hotspot = (int)(width_zone * 3.5);
                lefgen = chaine - hotspot;
                rightgen = chaine + hotspot;
                // line_pos_absorption0 searches that window and returns an integer index in line.
                line_pos_absorption0(neon, (int)lefgen, (int)rightgen, ref line);

                // The shown offsets are the window edges minus line. pos_zone shows line − 1,
                // matching the y[j] − 1.0 in the final listing.
                int width_zone_aff = (int)lefgen - line;
                int width_zone_aff2 = (int)rightgen - line;
                int pos_zone = line - 1;

                if (flag_display)
                {
                    txtOut.Text = txtOut.Text + "|  " + width_zone_aff.ToString() + "  |  " + pos_zone.ToString() + "  |  "
                        + width_zone_aff2.ToString() + "  |\r\n";
                }

                // The refinement window is centred on line with half-width (int)(width_zone ×
                // 4.2): 8, 7 or 5 pixels. std becomes the position and h goes to listep_ref.
                hotspot = (int)(width_zone * 4.2);
                lefgen = line - hotspot;
                rightgen = line + hotspot;
                line_pos_absorption(neon, (int)lefgen, (int)rightgen, ref h, ref std);

                y[j] = std;
                weights[j] = 1.0;

                listep_ref[j] = h;
                // width keeps the last half-width, printed as the Gaussian fit range. width_zone
                // depends only on pixel_size, so every pass sets the same value; if the loop stops
                // at j = 0 it stays 0.0.
                width = hotspot;
            }
            p_ref = hmedian(ref listep_ref);

            if (flag_display)
            {
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ajustement gaussien sur : +/-" + width.ToString() + " pixels  \r\n";
                }
                else {
                    txtOut.Text = txtOut.Text + "Gaussian fit on : +/-" + width.ToString() + " pixels  \r\n";
                }
            }

            nb_deg = 4;
            coeff[4] = coeff[3] = coeff[2] = coeff[1] = coeff[0] = 0.0;
            // Quartic from measured positions to wavelengths over the nb_point lines measured.
            calcul2.fitPoly(nb_point, nb_deg, y, x, weights, coeff, ref rms);

            a4 = coeff[4]; a3 = coeff[3]; a2 = coeff[2]; a1 = coeff[1]; a0 = coeff[0];

            double deltax = 0.0;
            // lambda_start is computed only on the first call. Later calls must pass back the
            // value returned then, since it goes unchanged to pic2data3 together with
            // taille_finale.
            if (taille_finale == 0)
            {
                // A coeff[0] of 3702.4 rounds up to 3703, giving lambda_start 3705.
                lambda_start = Math.Ceiling(coeff[0]) + 2.0;

                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                0.0, lambda_start, step0 / 2.0, flag_interpol, ref deltax);

                taille_finale = resultat.Length / 2;
            }
            else
            {
                pic2data3(etoile, ref resultat, coeff[4], coeff[3], coeff[2], coeff[1], coeff[0],
                 0.0, lambda_start, step0 / 2.0, flag_interpol, taille_finale, ref deltax);

            }
            // This variant reports resolution as 0.0 and calls no resolution routine.
            resolution = 0.0;
            if (flag_display)
            {
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Equation de dispersion inverse \r\n";
                }
                else {
                    txtOut.Text = txtOut.Text + "Inverse dispersion equation  \r\n";
                }
                txtOut.Text = txtOut.Text + "Coefficient a4 : " + coeff[4].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a3 : " + coeff[3].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a2 : " + coeff[2].ToString("0.000000E00") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a1 : " + coeff[1].ToString("0.00000") + "\r\n";
                txtOut.Text = txtOut.Text + "Coefficient a0 : " + coeff[0].ToString("0.000") + "\r\n";

                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
                }
                else {
                    txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
                }
                    
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n";
                }
                else {
                    txtOut.Text = txtOut.Text + "Wavelength fit deviation\r\n";
                }

            }

            double lambda_point;

            for (int j = 0; j < nb_point; j++)
            {
                lambda_point = coeff[4] * (double)y[j] * (double)y[j] * (double)y[j] * (double)y[j] + coeff[3] * (double)y[j] * (double)y[j] * (double)y[j] +
            coeff[2] * (double)y[j] * (double)y[j] + coeff[1] * (double)y[j] + coeff[0];
                nb_point2 = j + 1;

                delta = x[j] - lambda_point;

                if (flag_display)
                {
                    // Positions are shown one less than fitted, matching the pos_zone column
                    // printed during the search.
                    double axout = y[j] - 1.0;

                    txtOut.Text = txtOut.Text + "point #" + nb_point2.ToString() + "  x = " + axout.ToString("0.000") + "  lambda = "
                        + lambda_point.ToString("0.000") + "  dlambda = " + delta.ToString("0.000") + "\r\n";
                }
                
            }
            if (flag_display)
            {
                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
        }

    }
}
