/*
 * Turns a raw 1-D spectrum into a wavelength-calibrated profile by fitting dispersion polynomials
 * against a lamp profile, then resampling onto a regular wavelength grid. Each calib method first
 * fits pixel position as a polynomial of wavelength from a built-in table scaled by pixel size. It
 * uses that fit, shifted by the reference-line position, to predict each lamp line, and refines
 * each prediction with line_pos_emission and then line_pos. It then fits wavelength as a
 * polynomial of the refined positions and hands those coefficients to pic2data3 and
 * compute_resolution. The pic2data helpers shown do the resampling with MathLib splines or alglib
 * interpolants, writing wavelength into row 0 and intensity into row 1 of resultat.
 */
using System;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using System.Drawing;
namespace dalsavan
{
    partial class Processing
    {
        /// <summary>
        /// Calibrates etoile using a neon profile. The outputs are a4..a0 of the inverse law lambda
        /// = a4·x⁴ + a3·x³ + a2·x² + a1·x + a0, where x is a refined neon pixel position, plus rms
        /// of that second fit in angstroms, resolution from compute_resolution, and the resampled
        /// profile in resultat. taille_finale is both input and output: 0 lets pic2data3 choose the
        /// length and reports it back, and any other value imposes that length. Text goes to txtOut
        /// only when flag_display is set.
        /// </summary>
        public void l_calib_ALPY_neon(double[] etoile, double[] neon, double pixel_size, double lambda_line_ref, double pos_line_ref,
            ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol, ref int taille_finale, bool flag_display, TextBox txtOut)
        {
            // resultat = vecteur profil calibré, en ENTREE : profil, dispersion et lambda de reference
            // precision : precision en Angstroem à laquelle je veux que resultat soit construit

            double posx_init = 0, posx = 0;
            int lim_inf, lim_sup;
            int position_raie_neon = 0;

            // Arrays are sized for the 13 secondary lines. The primary table below fills only
            // slots 0 to 10, and nb_poly = 11 is the point count handed to the first fit.
            int nbre_points = 13;
            double[] lb_ref = new double[nbre_points];
            double[] x_neon = new double[nbre_points];
            double precision = 1;
            // Both fits in this method are quartic.
            int ord_poly = 4;
            double[] coef_weight = new double[nbre_points];
            // vectparam[k] is the coefficient of the k-th power, as every evaluation loop in this
            // file assumes.
            double[] vectparam = new double[5];

            MathLib polynom = new MathLib();

            //=========================================
            //
            // TRAITEMENT DU PROFIL DE NEON
            //
            //=========================================
            // lambdas
            int nb_poly = 11;
            // Scales the table positions. When pixel_size is 9.08 they are used as listed; with
            // pixel_size 4.54, f = 2 and 314.27 becomes 628.54.
            double f = 9.08 / pixel_size;

            // attention pour poser les raies sur le neon, il faut prendre les lambda de ref a la position
            // estimee par la dispersion moyenne car le polynome de dispersion des raies est applique au neon !!!

            lb_ref[0] = 3770.63; x_neon[0] = 314.27 * f; coef_weight[0] = 1.0;
            // Each row pairs a wavelength with its expected pixel position times f. All weights
            // are 1, so every primary line counts equally.
            lb_ref[1] = 3797.30; x_neon[1] = 319.90 * f; coef_weight[1] = 1.0;
            lb_ref[2] = 3835.39; x_neon[2] = 327.40 * f; coef_weight[2] = 1.0;
            lb_ref[3] = 3889.05; x_neon[3] = 338.32 * f; coef_weight[3] = 1.0;
            lb_ref[4] = 3970.08; x_neon[4] = 354.72 * f; coef_weight[4] = 1.0;
            lb_ref[5] = 4101.75; x_neon[5] = 381.08 * f; coef_weight[5] = 1.0;
            lb_ref[6] = 4340.48; x_neon[6] = 428.79 * f; coef_weight[6] = 1.0;
            lb_ref[7] = 4861.34; x_neon[7] = 532.26 * f; coef_weight[7] = 1.0;
            lb_ref[8] = 6562.85; x_neon[8] = 876.20 * f; coef_weight[8] = 1.0;
            lb_ref[9] = 6869.00; x_neon[9] = 940.45 * f; coef_weight[9] = 1.0;
            lb_ref[10] = 7605.0; x_neon[10] = 1097.63 * f; coef_weight[10] = 1.0;
            // Coefficients are zeroed before the fit. fitPoly then takes lb_ref as abscissa and
            // x_neon as ordinate, so this first law maps wavelength to pixel and its RMS is in
            // pixels.
            vectparam[0] = 0; vectparam[1] = 0; vectparam[2] = 0; vectparam[3] = 0; vectparam[4] = 0;

            // fit polynomial
            polynom.fitPoly(nb_poly, ord_poly, lb_ref, x_neon, coef_weight, vectparam, ref rms);

            // affichage de l'ajustement
            if (flag_display)
            {
                txtOut.Text += "--------------------------------------------------------------------------\r\n";
                // Any value of Global.LANGUE other than "FR" selects the English label.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Dispersion primaire : \r\n";
                }
                else
                {
                    txtOut.Text += "Primary dispersion : \r\n";
                }
                // High-order coefficients are tiny, so they are printed in scientific notation,
                // while a1 gets five decimals and a0 three.
                txtOut.Text += "Coefficient a4 : " + vectparam[4].ToString("0.000000E00") + "\r\n";
                txtOut.Text += "Coefficient a3 : " + vectparam[3].ToString("0.000000E00") + "\r\n";
                txtOut.Text += "Coefficient a2 : " + vectparam[2].ToString("0.000000E00") + "\r\n";
                txtOut.Text += "Coefficient a1 : " + vectparam[1].ToString("0.00000") + "\r\n";
                txtOut.Text += "Coefficient a0 : " + vectparam[0].ToString("0.000") + "\r\n";
                txtOut.Text += "--------------------------------------------------------------------------\r\n";
                txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (en pixels)\r\n";
                txtOut.Text += "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Ecart d'ajustement en longueur d'onde sur les points primaires\r\n";
                }
                else
                {
                    txtOut.Text += "Primary wavelength fit deviation\r\n";
                }
            }
            // Re-evaluates the primary law at each table wavelength. dx is the table position
            // minus the fitted position, a residual in pixels that is printed only when
            // flag_display is set.
            for (int i = 0; i < nb_poly; i++)
            {
                double px = vectparam[4] * lb_ref[i] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[3] * lb_ref[i] * lb_ref[i] * lb_ref[i]
                    + vectparam[2] * lb_ref[i] * lb_ref[i] + vectparam[1] * lb_ref[i] + vectparam[0];

                int numpt = i + 1;
                double dpx = x_neon[i] - px;
                if (flag_display)
                {
                    txtOut.Text += "point #" + numpt.ToString() + "  Lambda = " + lb_ref[i].ToString("0.000") + "  px = " + px.ToString("0.000") + "  dx = " + dpx.ToString("0.000") + "\r\n";
                }
            }
            if (flag_display)
            {
                // Moving the caret to the end and scrolling keeps the newest lines visible.
                // DoEvents processes pending window messages so the box repaints during the long
                // computation.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            //=========================================
            //
            // RECALAGE DES POINTS SECONDAIRES
            //
            //=========================================
            // Recherche des raies secondaires
            // selection des raies
            lb_ref[0] = 3946.10;
            // The 13 secondary wavelengths replace the whole of lb_ref. From here lb_ref no longer
            // matches the primary table, and the loop below overwrites x_neon with measured
            // positions.
            lb_ref[1] = 4158.59;
            lb_ref[2] = 4510.73;
            lb_ref[3] = 4545.05;
            lb_ref[4] = 4657.90;
            lb_ref[5] = 4764.87;
            lb_ref[6] = 4965.08;
            lb_ref[7] = 5400.56;
            lb_ref[8] = 5852.49;
            lb_ref[9] = 6266.49;
            lb_ref[10] = 6506.53;
            lb_ref[11] = 7147.04;
            lb_ref[12] = 7383.98;

            // pos_line_ref is the pixel where the reference line was actually found in this frame.
            double x_aillagon = pos_line_ref;
            // The prediction is poly(λ) + pos_line_ref − 730·f. A line that the primary law places
            // at table pixel 730·f therefore lands on pos_line_ref, which re-anchors the scaled
            // table onto the real neon frame.
            double decalage_nm = 730 * f;
            double cmd_dec_line_neon_rm = 0;
            // Conversion des longueurs d'ondes correspondantes en position approx en x
            double[] lb_correspondant = new double[nbre_points];
            // For each secondary line: predict its pixel, search the neon profile around that
            // guess, and record the refined position.
            for (int i = 0; i < nbre_points; i++)
            {
                // Example with f = 1: if the law gives 880.0 for a line and pos_line_ref is 740,
                // the prediction is 880.0 + 740 − 730 = 890.0.
                posx_init = vectparam[4] * lb_ref[i] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[3] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[2] * lb_ref[i] * lb_ref[i] + vectparam[1] * lb_ref[i] + vectparam[0];
                posx_init = posx_init + x_aillagon - decalage_nm;

                // Recherche de la position approx de la raie du neon pour la raie secondaire
                double r = 2; // taille de l'intervalle de recherche
                // The first window spans ±5 pixels (r·2.5 with r = 2), and the int cast truncates.
                // For a prediction of 890.0 the window runs from 885 to 895.
                lim_inf = (int)(posx_init - r * 2.5);
                lim_sup = (int)(posx_init + r * 2.5);
                // line_pos_emission writes an integer pixel into position_raie_neon. That pixel
                // centres a tighter ±4 window, which line_pos then uses to refine posx_init and
                // posx.
                line_pos_emission(neon, lim_inf, lim_sup, ref position_raie_neon);
                lim_inf = (int)(position_raie_neon - r * 2);
                lim_sup = (int)(position_raie_neon + r * 2);
                // Position en x de la raie du neon associee
                line_pos(neon, lim_inf, lim_sup, ref posx, ref posx_init);

                // calage neon_raies_secondaires sur x_raies_secondaire
                x_neon[i] = posx_init; // posx en x
                // posx_init, overwritten by line_pos, has just become the abscissa for this line
                // in the second fit. Its weight is reset to 1.
                coef_weight[i] = 1;
                // Each line's posx is kept here. After the loop, hmedian reduces the array to one
                // value, and compute_resolution receives that value.
                lb_correspondant[i] = posx;
            }

            // calage
            cmd_dec_line_neon_rm = hmedian(ref lb_correspondant);

            //=========================================
            //
            // TRAITEMENT DU PROFIL D'ETOILE
            //
            //=========================================
            // ajustement secondaire du profil d'etoile
            nb_poly = nbre_points;
            // The second fit uses all 13 lines and is quartic, with refined x as abscissa and
            // wavelength as ordinate. That is the inverse law, so its RMS is in angstroms.
            ord_poly = 4;

            // remise a zero des coefs du polynome
            vectparam[4] = 0; vectparam[3] = 0; vectparam[2] = 0; vectparam[1] = 0; vectparam[0] = 0;

            // fit polynomial
            polynom.fitPoly(nb_poly, ord_poly, x_neon, lb_ref, coef_weight, vectparam, ref rms);

            // The coefficients of the inverse law are returned to the caller through the ref
            // parameters.
            a4 = vectparam[4];
            a3 = vectparam[3];
            a2 = vectparam[2];
            a1 = vectparam[1];
            a0 = vectparam[0];

            double offset = 0;
            // Example: a0 = 3500.3 gives supp = 3501 + 2 = 3503. This value goes to pic2data3
            // together with the literal 0 before it.
            double supp = Math.Ceiling(vectparam[0]) + 2.0;
            // resultat has two rows, so its Length counts both. A 2 × 4000 array has Length 8000,
            // which gives taille_finale = 4000, and later calls can reuse that length.
            if (taille_finale == 0)
            {
                pic2data3(etoile, ref resultat, vectparam[4], vectparam[3], vectparam[2], vectparam[1], vectparam[0], 0, supp, precision / 2.0, flag_interpol, ref offset);
                taille_finale = resultat.Length / 2;
            }
            else
            {
                // A nonzero taille_finale is passed through so that this spectrum gets the same
                // number of samples as an earlier one.
                pic2data3(etoile, ref resultat, vectparam[4], vectparam[3], vectparam[2], vectparam[1], vectparam[0], 0, supp, precision / 2.0, flag_interpol, taille_finale, ref offset);
            }


            // Resolution is derived from the inverse-law coefficients, the median of the posx
            // values and the number of pixels in etoile.
            compute_resolution(a4, a3, a2, a1, a0, 0, cmd_dec_line_neon_rm, etoile.Length, ref resolution);


            // affichage de l'ajustement
            if (flag_display)
            {
                txtOut.Text += "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Equation de dispersion inverse \r\n";
                }
                else
                {
                    txtOut.Text += "Inverse dispersion equation  \r\n";
                }
                txtOut.Text += "Coefficient a4 : " + vectparam[4].ToString("0.000000E00") + "\r\n";
                txtOut.Text += "Coefficient a3 : " + vectparam[3].ToString("0.000000E00") + "\r\n";
                txtOut.Text += "Coefficient a2 : " + vectparam[2].ToString("0.000000E00") + "\r\n";
                txtOut.Text += "Coefficient a1 : " + vectparam[1].ToString("0.00000") + "\r\n";
                txtOut.Text += "Coefficient a0 : " + vectparam[0].ToString("0.000") + "\r\n";
                txtOut.Text += "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
                }
                else
                {
                    txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
                }

                txtOut.Text += "--------------------------------------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Ecart d'ajustement en longueur d'onde\r\n";
                }
                else
                {
                    txtOut.Text += "Wavelength fit deviation\r\n";
                }
            }

            for (int i = 0; i < nb_poly; i++)
            {
                // Evaluates the inverse law at each measured x. dlambda is the table wavelength
                // minus the fitted wavelength, in angstroms.
                double l = vectparam[4] * x_neon[i] * x_neon[i] * x_neon[i] * x_neon[i] + vectparam[3] * x_neon[i] * x_neon[i] * x_neon[i]
                          + vectparam[2] * x_neon[i] * x_neon[i] + vectparam[1] * x_neon[i] + vectparam[0];

                int numpt = i + 1;
                double dl = lb_ref[i] - l;
                if (flag_display)
                {
                    txtOut.Text += "point #" + numpt.ToString() + "  x = " + x_neon[i].ToString("0.000") + "  lambda = " + l.ToString("0.000") + "  dlambda = " + dl.ToString("0.000") + "\r\n";
                }
            } // for i
            if (flag_display)
            {
                // Closes the report and scrolls to the end, as after the primary report.
                txtOut.Text += "--------------------------------------------------------------------------\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

        } // l_calib_ALPY_neon

        /// <summary>
        /// Follows the same two-fit scheme against an argon profile, with a 14-line table that
        /// serves as both primary and secondary set. Differences from the neon method: the first
        /// fit is quadratic and the second cubic, the search windows are wider, and the anchor is a
        /// table entry rather than a fixed offset. Output to txtOut is unconditional because there
        /// is no display flag.
        /// </summary>
        public void l_calib_LISA_telescope(double[] etoile, double[] argon, double pixel_size, double lambda_line_ref, double pos_line_ref,
            ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol, ref int taille_finale,
            TextBox txtOut)
        {
            double posx_init = 0, posx = 0;
            int lim_inf, lim_sup;
            int position_raie_argon = 0;

            // Unlike the neon method, lb_ref is never replaced here. The same 14 wavelengths are
            // first fitted from the table and then re-measured on the argon profile.
            int nbre_points = 14;
            double[] lb_ref = new double[nbre_points];
            double[] x_argon = new double[nbre_points];
            double precision = 1;
            // The primary law is quadratic; it is raised to cubic for the inverse law further
            // down.
            int ord_poly = 2;
            double[] coef_weight = new double[nbre_points];
            double[] vectparam = new double[5];

            MathLib polynom = new MathLib();
            //=========================================
            //
            // TRAITEMENT DU PROFIL D'ARGON
            //
            //=========================================

            double f = 5.4 / pixel_size;
            // Table positions are for a pixel size of 5.4 and are scaled by f = 5.4 / pixel_size.
            // For example, pixel_size 2.7 turns 1084 into 2168.
            lb_ref[0] = 4200.674; x_argon[0] = 1084 * f; coef_weight[0] = 1;
            lb_ref[1] = 4426.001; x_argon[1] = 1192 * f; coef_weight[1] = 1;
            lb_ref[2] = 4657.901; x_argon[2] = 1300 * f; coef_weight[2] = 1;
            lb_ref[3] = 4764.865; x_argon[3] = 1352 * f; coef_weight[3] = 1;
            lb_ref[4] = 4879.864; x_argon[4] = 1404 * f; coef_weight[4] = 1;
            lb_ref[5] = 5535.480; x_argon[5] = 1708 * f; coef_weight[5] = 1;
            lb_ref[6] = 6416.307; x_argon[6] = 2116 * f; coef_weight[6] = 1;
            lb_ref[7] = 6677.282; x_argon[7] = 2234 * f; coef_weight[7] = 1;
            lb_ref[8] = 6752.834; x_argon[8] = 2274 * f; coef_weight[8] = 1;
            lb_ref[9] = 6871.289; x_argon[9] = 2328 * f; coef_weight[9] = 1;
            lb_ref[10] = 6965.431; x_argon[10] = 2370 * f; coef_weight[10] = 1;
            lb_ref[11] = 7067.218; x_argon[11] = 2416 * f; coef_weight[11] = 1;
            lb_ref[12] = 7383.980; x_argon[12] = 2562 * f; coef_weight[12] = 1;
            lb_ref[13] = 7635.106; x_argon[13] = 2674 * f; coef_weight[13] = 1;

            // Coefficients are zeroed before the fit. The fit maps wavelength to pixel, so its RMS
            // is reported in pixels.
            vectparam[0] = 0; vectparam[1] = 0; vectparam[2] = 0; vectparam[3] = 0; vectparam[4] = 0;
            // calcul fit polynomial
            polynom.fitPoly(nbre_points, ord_poly, lb_ref, x_argon, coef_weight, vectparam, ref rms);

            // affichage de l'ajustement
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            // Apart from the RMS unit further down, the labels in this method are French whatever
            // Global.LANGUE says.
            txtOut.Text += "Dispersion primaire : \r\n";
            txtOut.Text += "Coefficient a4 : " + vectparam[4].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a3 : " + vectparam[3].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a2 : " + vectparam[2].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a1 : " + vectparam[1].ToString("0.00000") + "\r\n";
            txtOut.Text += "Coefficient a0 : " + vectparam[0].ToString("0.000") + "\r\n";
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (en pixels)\r\n";
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.Text += "Ecart d'ajustement sur les points primaires :\r\n";
            // Residuals of the primary law: table position minus fitted position at each table
            // wavelength.
            for (int i = 0; i < nbre_points; i++)
            {
                double px = vectparam[4] * lb_ref[i] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[3] * lb_ref[i] * lb_ref[i] * lb_ref[i]
                    + vectparam[2] * lb_ref[i] * lb_ref[i] + vectparam[1] * lb_ref[i] + vectparam[0];
                int numpt = i + 1;
                double dpx = x_argon[i] - px;
                txtOut.Text += "point #" + numpt.ToString() + "  Lambda = " + lb_ref[i].ToString("0.000") + "  px = " + px.ToString("0.000") + "  dx = " + dpx.ToString("0.000") + "\r\n";
            }
            // Scrolls to the newest text and lets the form repaint before the line search starts.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            //=========================================
            //
            // RECALAGE DES POINTS SECONDAIRES
            //
            //=========================================
            // Recherche des raies secondaires
            double x_aillagon = pos_line_ref;
            // cmd_dec_line_argon_rm will hold the median of the posx values measured in the loop.
            double cmd_dec_line_argon_rm = 0;
            // The anchor is read before the loop, because the loop overwrites x_argon from index 0
            // upward. Read inside the loop, it would already be a measured value once i passes 6.
            // Since poly(6416.307) is close to x_argon[6], that line's prediction lands near
            // pos_line_ref.
            double meanaa = x_argon[6];
            double[] lb_correspondant = new double[nbre_points];
            // For each line: shift its predicted pixel by pos_line_ref − meanaa, then search the
            // argon profile around it.
            for (int i = 0; i < nbre_points; i++)
            {
                posx_init = vectparam[4] * lb_ref[i] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[3] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[2] * lb_ref[i] * lb_ref[i] + vectparam[1] * lb_ref[i] + vectparam[0];
                posx_init = posx_init + x_aillagon - meanaa;

                // Recherche de la position approx de la raie de l'argon pour la raie secondaire
                double r = 2; // taille de l'intervalle de recherche
                // The first window is ±10 pixels (r·5), twice the neon width. For a prediction of
                // 2200.4 it spans 2190 to 2210 after truncation.
                lim_inf = (int)(posx_init - r * 5.0);
                lim_sup = (int)(posx_init + r * 5.0);
                line_pos_emission(argon, lim_inf, lim_sup, ref position_raie_argon);
                // The second window is ±8 pixels around the integer peak found by
                // line_pos_emission. line_pos refines posx_init and posx inside it.
                lim_inf = (int)(position_raie_argon - r * 4.0);
                lim_sup = (int)(position_raie_argon + r * 4.0);
                line_pos(argon, lim_inf, lim_sup, ref posx, ref posx_init);

                // calage argon_raies_secondaires sur x_raies_secondaire
                x_argon[i] = posx_init; // posx en x
                // x_argon[i] now holds the refined position and lb_correspondant[i] holds posx,
                // mirroring the neon method.
                coef_weight[i] = 1;
                lb_correspondant[i] = posx;
            }

            // calage
            cmd_dec_line_argon_rm = hmedian(ref lb_correspondant);

            //=========================================
            //
            // TRAITEMENT DU PROFIL D'ETOILE
            //
            //=========================================
            // ajustement secondaire du profil d'etoile
            ord_poly = 3;

            // remise a zero des coefs du polynome
            vectparam[4] = 0; vectparam[3] = 0; vectparam[2] = 0; vectparam[1] = 0; vectparam[0] = 0;

            // fit polynomial

            polynom.fitPoly(nbre_points, ord_poly, x_argon, lb_ref, coef_weight, vectparam, ref rms);

            // The inverse law is cubic, fitted with refined x as abscissa. a4 receives
            // vectparam[4], which was zeroed just before this cubic fit.
            a4 = vectparam[4];
            a3 = vectparam[3];
            a2 = vectparam[2];
            a1 = vectparam[1];
            a0 = vectparam[0];

            double offset = 0;
            // supp is ceil(a0) + 2, computed the same way as in the neon method.
            double supp = Math.Ceiling(vectparam[0]) + 2.0;
            // A zero taille_finale lets pic2data3 size resultat and reports the column count back
            // as half of its Length. A nonzero value is imposed.
            if (taille_finale == 0)
            {

                pic2data3(etoile, ref resultat, vectparam[4], vectparam[3], vectparam[2], vectparam[1], vectparam[0], 0, supp, precision / 2.0, flag_interpol, ref offset);
                taille_finale = resultat.Length / 2;
            }
            else
            {
                pic2data3(etoile, ref resultat, vectparam[4], vectparam[3], vectparam[2], vectparam[1], vectparam[0], 0, supp, precision / 2.0, flag_interpol, taille_finale, ref offset);
            }


            // Resolution is computed from the cubic coefficients, the median posx and the pixel
            // count of etoile.
            compute_resolution(a4, a3, a2, a1, a0, 0, cmd_dec_line_argon_rm, etoile.Length, ref resolution);

            // affichage de l'ajustement
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            // The inverse-law report is printed unconditionally, unlike the neon method.
            txtOut.Text += "Loi de dispersion inverse  \r\n";
            txtOut.Text += "Coefficient a4 : " + vectparam[4].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a3 : " + vectparam[3].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a2 : " + vectparam[2].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a1 : " + vectparam[1].ToString("0.00000") + "\r\n";
            txtOut.Text += "Coefficient a0 : " + vectparam[0].ToString("0.000") + "\r\n";
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            // Only the RMS line follows Global.LANGUE in this method.
            if (Global.LANGUE == "FR")
            {
                txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            }
            else
            {
                txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            }
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.Text += "Ecart d'ajustement en longueur d'onde\r\n";
            // Residuals of the inverse law, in angstroms, at each refined position.
            for (int i = 0; i < nbre_points; i++)
            {
                double l = vectparam[4] * x_argon[i] * x_argon[i] * x_argon[i] * x_argon[i] + vectparam[3] * x_argon[i] * x_argon[i] * x_argon[i]
                          + vectparam[2] * x_argon[i] * x_argon[i] + vectparam[1] * x_argon[i] + vectparam[0];
                int numpt = i + 1;
                double dl = lb_ref[i] - l;
                txtOut.Text += "point #" + numpt.ToString() + "  x = " + x_argon[i].ToString("0.000") + "  lambda = " + l.ToString("0.000") + "  dlambda = " + dl.ToString("0.000") + "\r\n";
            }
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            // Scrolls to the end of the report and processes pending window messages.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
        }

        /// <summary>
        /// Same procedure as l_calib_LISA_telescope, but with a 13-line table reaching further red.
        /// The reference anchor is the first table entry instead of the seventh.
        /// </summary>
        public void l_calib_LISA_telescope_IR(double[] etoile, double[] argon, double pixel_size, double lambda_line_ref, double pos_line_ref,
            ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol, ref int taille_finale,
            TextBox txtOut)
        {
            double posx_init = 0, posx = 0;
            int lim_inf, lim_sup;
            int position_raie_argon = 0;

            // Thirteen lines are used for both the primary fit and the re-measurement.
            int nbre_points = 13;
            double[] lb_ref = new double[nbre_points];
            double[] x_argon = new double[nbre_points];
            double precision = 1.0;
            int ord_poly = 2;
            double[] coef_weight = new double[nbre_points];
            double[] vectparam = new double[5];

            MathLib polynom = new MathLib();
            //=========================================
            //
            // TRAITEMENT DU PROFIL D'ARGON
            //
            //=========================================

            double f = 5.4 / pixel_size;
            // The table is not in wavelength order, because entries 9 and 10 lie below entry 0.
            // Every use below goes by index, and the anchor is entry 0 regardless.
            lb_ref[0] = 6965.431; x_argon[0] = 1724 * f; coef_weight[0] = 1;
            lb_ref[1] = 7067.218; x_argon[1] = 1772 * f; coef_weight[1] = 1;
            lb_ref[2] = 7383.980; x_argon[2] = 1918 * f; coef_weight[2] = 1;
            lb_ref[3] = 7635.106; x_argon[3] = 2036 * f; coef_weight[3] = 1;
            lb_ref[4] = 7724.207; x_argon[4] = 2076 * f; coef_weight[4] = 1;
            lb_ref[5] = 7948.176; x_argon[5] = 2178 * f; coef_weight[5] = 1;
            lb_ref[6] = 8264.522; x_argon[6] = 2326 * f; coef_weight[6] = 1;
            lb_ref[7] = 8521.442; x_argon[7] = 2444 * f; coef_weight[7] = 1;
            lb_ref[8] = 9122.967; x_argon[8] = 2722 * f; coef_weight[8] = 1;
            lb_ref[9] = 6752.834; x_argon[9] = 1624 * f; coef_weight[9] = 1;
            lb_ref[10] = 6871.289; x_argon[10] = 1680 * f; coef_weight[10] = 1;
            lb_ref[11] = 9224.499; x_argon[11] = 2768 * f; coef_weight[11] = 1;
            lb_ref[12] = 9657.786; x_argon[12] = 2968 * f; coef_weight[12] = 1;

            // Coefficients are zeroed, then a quadratic law is fitted from wavelength to pixel.
            vectparam[0] = 0; vectparam[1] = 0; vectparam[2] = 0; vectparam[3] = 0; vectparam[4] = 0;
            // calcul fit polynomial
            polynom.fitPoly(nbre_points, ord_poly, lb_ref, x_argon, coef_weight, vectparam, ref rms);

            // affichage de l'ajustement
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            // These labels are French whatever Global.LANGUE says.
            txtOut.Text += "Dispersion primaire : \r\n";
            txtOut.Text += "Coefficient a4 : " + vectparam[4].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a3 : " + vectparam[3].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a2 : " + vectparam[2].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a1 : " + vectparam[1].ToString("0.00000") + "\r\n";
            txtOut.Text += "Coefficient a0 : " + vectparam[0].ToString("0.000") + "\r\n";
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (en pixels)\r\n";
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.Text += "Ecart d'ajustement sur les points primaires :\r\n";
            // Residuals of the primary law in pixels, one per table entry.
            for (int i = 0; i < nbre_points; i++)
            {
                double px = vectparam[4] * lb_ref[i] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[3] * lb_ref[i] * lb_ref[i] * lb_ref[i]
                    + vectparam[2] * lb_ref[i] * lb_ref[i] + vectparam[1] * lb_ref[i] + vectparam[0];
                int numpt = i + 1;
                double dpx = x_argon[i] - px;
                txtOut.Text += "point #" + numpt.ToString() + "  Lambda = " + lb_ref[i].ToString("0.000") + "  px = " + px.ToString("0.000") + "  dx = " + dpx.ToString("0.000") + "\r\n";
            }
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            //=========================================
            //
            // RECALAGE DES POINTS SECONDAIRES
            //
            //=========================================
            // Recherche des raies secondaires
            double x_aillagon = pos_line_ref;
            double cmd_dec_line_argon_rm = 0;
            // This is the table position of the 6965.431 line, read before the loop overwrites
            // x_argon[0]. Predictions are shifted so that this line falls near pos_line_ref.
            double meanaa = x_argon[0];
            double[] lb_correspondant = new double[nbre_points];
            // For each line: predict, search ±10 around the prediction, then ±8 around the peak,
            // and store the refined position.
            for (int i = 0; i < nbre_points; i++)
            {
                posx_init = vectparam[4] * lb_ref[i] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[3] * lb_ref[i] * lb_ref[i] * lb_ref[i] + vectparam[2] * lb_ref[i] * lb_ref[i] + vectparam[1] * lb_ref[i] + vectparam[0];
                posx_init = posx_init + x_aillagon - meanaa;

                // Recherche de la position approx de la raie de l'argon pour la raie secondaire
                double r = 2; // taille de l'intervalle de recherche
                // Window half-widths match the visible-range method: r·5 = 10 for the coarse
                // search and r·4 = 8 for the fine one.
                lim_inf = (int)(posx_init - r * 5.0);
                lim_sup = (int)(posx_init + r * 5.0);
                line_pos_emission(argon, lim_inf, lim_sup, ref position_raie_argon);
                lim_inf = (int)(position_raie_argon - r * 4.0);
                lim_sup = (int)(position_raie_argon + r * 4.0);
                line_pos(argon, lim_inf, lim_sup, ref posx, ref posx_init);

                // calage argon_raies_secondaires sur x_raies_secondaire
                x_argon[i] = posx_init; // posx en x
                coef_weight[i] = 1;
                // posx for each line goes into lb_correspondant, and hmedian reduces the array to
                // a single value after the loop.
                lb_correspondant[i] = posx;
            }

            // calage
            cmd_dec_line_argon_rm = hmedian(ref lb_correspondant);

            //=========================================
            //
            // TRAITEMENT DU PROFIL D'ETOILE
            //
            //=========================================
            // ajustement secondaire du profil d'etoile
            ord_poly = 3;

            // remise a zero des coefs du polynome
            vectparam[4] = 0; vectparam[3] = 0; vectparam[2] = 0; vectparam[1] = 0; vectparam[0] = 0;

            // fit polynomial
            polynom.fitPoly(nbre_points, ord_poly, x_argon, lb_ref, coef_weight, vectparam, ref rms);

            // Cubic inverse-law coefficients go to the caller. a4 is vectparam[4], which was
            // zeroed just before the fit.
            a4 = vectparam[4];
            a3 = vectparam[3];
            a2 = vectparam[2];
            a1 = vectparam[1];
            a0 = vectparam[0];

            double offset = 0;
            // Example: a0 = 6012.7 gives supp = 6013 + 2 = 6015.
            double supp = Math.Ceiling(vectparam[0]) + 2.0;
            // On the first call the length is chosen by pic2data3 and recorded; later calls reuse
            // it so the spectra line up sample for sample.
            if (taille_finale == 0)
            {
                pic2data3(etoile, ref resultat, vectparam[4], vectparam[3], vectparam[2], vectparam[1], vectparam[0], 0, supp, precision / 2.0, flag_interpol, ref offset);
                taille_finale = resultat.Length / 2;
            }
            else
            {
                pic2data3(etoile, ref resultat, vectparam[4], vectparam[3], vectparam[2], vectparam[1], vectparam[0], 0, supp, precision / 2.0, flag_interpol, taille_finale, ref offset);
            }




            // The median posx and the pixel count of etoile feed compute_resolution.
            compute_resolution(a4, a3, a2, a1, a0, 0, cmd_dec_line_argon_rm, etoile.Length, ref resolution);


            // affichage de l'ajustement
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.Text += "Loi de dispersion inverse  \r\n";
            txtOut.Text += "Coefficient a4 : " + vectparam[4].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a3 : " + vectparam[3].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a2 : " + vectparam[2].ToString("0.000000E00") + "\r\n";
            txtOut.Text += "Coefficient a1 : " + vectparam[1].ToString("0.00000") + "\r\n";
            txtOut.Text += "Coefficient a0 : " + vectparam[0].ToString("0.000") + "\r\n";
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            // Only this RMS line switches language.
            if (Global.LANGUE == "FR")
            {
                txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
            }
            else
            {
                txtOut.Text += "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
            }
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.Text += "Ecart d'ajustement en longueur d'onde\r\n";
            // Inverse-law residuals in angstroms at the refined argon positions.
            for (int i = 0; i < nbre_points; i++)
            {
                double l = vectparam[4] * x_argon[i] * x_argon[i] * x_argon[i] * x_argon[i] + vectparam[3] * x_argon[i] * x_argon[i] * x_argon[i]
                          + vectparam[2] * x_argon[i] * x_argon[i] + vectparam[1] * x_argon[i] + vectparam[0];
                int numpt = i + 1;
                double dl = lb_ref[i] - l;
                txtOut.Text += "point #" + numpt.ToString() + "  x = " + x_argon[i].ToString("0.000") + "  lambda = " + l.ToString("0.000") + "  dlambda = " + dl.ToString("0.000") + "\r\n";
            }
            txtOut.Text += "--------------------------------------------------------------------------\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
        }
        /// <summary>
        /// Resamples profil onto a regular grid of step pas, using a linear pixel-to-wavelength law
        /// anchored at pos_ref and lambda_ref. The grid starts at the first pixel's wavelength.
        /// Interpolation goes through the MathLib spline and seval pair, with flag_interpol passed
        /// through to seval.
        /// </summary>
        public void pic2data_lin(double[] profil, ref double[,] resultat, double dispersion, double lambda_ref, double pos_ref, double pas,
                                  bool flag_interpol)
        {
            // resultat = vecteur profil calibré, en ENTREE : profil, dispersion et lambda de reference

            int i, NMAX, kyaoura;
            double x;

            // je cree un nouveau vecteur et un vecteur axe en angstroem
            double[] x_new = new double[profil.Length];
            double[] y_new = new double[profil.Length];
            double[] xa_1d = new double[profil.Length];
            double[] ya_1d = new double[profil.Length];
            double[] spline_diff = new double[profil.Length];
            double[] x_angs = new double[profil.Length];

            // je remplis le vecteur en angstrom (dispersion lineaire totale sur le detecteur initiale)
            for (i = 0; i < profil.Length; i++)
            {
                // Pixels are numbered from 1, so pos_ref is a 1-based position.
                x = i + 1;
                // Example: pos_ref 100, dispersion 2 and lambda_ref 5000 give pixel 1 the value (1
                // − 100)·2 + 5000 = 4802.
                x_angs[i] = (x - pos_ref) * dispersion + lambda_ref;
            } // for i

            MathLib spline_poly = new MathLib();
            for (i = 0; i < profil.Length; i++)
            {
                x_new[i] = x_angs[i];
                y_new[i] = profil[i];
            }

            // spline fills xa_1d, ya_1d and spline_diff from the axis and intensities. seval below
            // needs those same buffers, so they must not be reused in between.
            spline_poly.spline(profil.Length, x_new, y_new, xa_1d, ya_1d, spline_diff);
            NMAX = profil.Length;
            // The sample count is the axis span divided by pas, truncated. Example: 4802 to 6800
            // with pas 0.5 gives 3996 samples, and the last one is 6799.5. A negative dispersion
            // makes the count negative, and allocating the array then throws.
            kyaoura = (int)(((x_angs[profil.Length - 1] - x_angs[0]) / pas));
            resultat = new double[2, kyaoura];
            for (i = 0; i < kyaoura; i++)
            {
                // Because the grid starts at x_angs[0] and the count is truncated, samples stay
                // within the axis for increasing wavelengths.
                x = x_angs[0] + i * pas;
                // Out-of-range samples are not extrapolated. They take the value at the second
                // node, or at the second-to-last node further down, rather than at the edges.
                if (x < x_angs[0])
                {
                    resultat[1, i] = spline_poly.seval(NMAX, x_angs[1], x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                }
                else if (x > x_angs[NMAX - 1])
                {
                    resultat[1, i] = spline_poly.seval(NMAX, x_angs[NMAX - 2], x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                }
                else
                {
                    resultat[1, i] = spline_poly.seval(NMAX, x, x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                }
                // Row 0 holds the wavelength and row 1 the interpolated intensity.
                resultat[0, i] = x;
            } // for i
        } // pic2data_lin


        /// <summary>
        /// Resamples profil using a quartic law evaluated at 1-based pixels, on a grid that starts
        /// at a caller-chosen lambda0. The sample count still comes from the axis span, so a
        /// lambda0 away from the first axis value shifts the grid without changing its length.
        /// Exceptions are reported in a message box instead of being propagated.
        /// </summary>
        public void pic2data33_raw(double[] profil, ref double[,] resultat, double coef4,
            double coef3, double coef2, double coef1, double coef0, double lambda0, double pas, bool flag_interpol)
        {
            // resultat = vecteur profil calibré, en ENTREE : profil, dispersion et lambda de reference

            int i, NMAX, kyaoura;
            double x;

            // je cree un nouveau vecteur et un vecteur axe en angstroem
            double[] x_new = new double[profil.Length];
            double[] y_new = new double[profil.Length];
            double[] xa_1d = new double[profil.Length];
            double[] ya_1d = new double[profil.Length];
            double[] spline_diff = new double[profil.Length];
            double[] x_angs = new double[profil.Length];
            try
            {
                // je remplis le vecteur en angstrom (dispersion lineaire totale sur le detecteur initiale)
                for (i = 0; i < profil.Length; i++)
                {
                    x = i + 1;
                    // The axis is the polynomial evaluated at column i + 1. With coef1 = 2, coef0
                    // = 4000 and the other coefficients 0, pixel 1 maps to 4002.
                    x_angs[i] = coef4 * x * x * x * x + coef3 * x * x * x + coef2 * x * x + coef1 * x + coef0;
                } // for i

                MathLib spline_poly = new MathLib();

                for (i = 0; i < profil.Length; i++)
                {
                    x_new[i] = x_angs[i];
                    y_new[i] = profil[i];
                }

                spline_poly.spline(profil.Length, x_new, y_new, xa_1d, ya_1d, spline_diff);
                NMAX = profil.Length;
                // Example: an axis from 4002 to 6000 with pas 0.5 gives (int)(1998 / 0.5) = 3996
                // samples.
                kyaoura = (int)(((x_angs[profil.Length - 1] - x_angs[0]) / pas));
                resultat = new double[2, kyaoura];
                for (i = 0; i < kyaoura; i++)
                {
                    // With lambda0 = 3990 and an axis starting at 4002, the first 24 samples fall
                    // below the axis and all get the value at x_angs[1].
                    x = lambda0 + i * pas;
                    if (x < x_angs[0])
                    {
                        resultat[1, i] = spline_poly.seval(NMAX, x_angs[1], x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                    }
                    else if (x > x_angs[NMAX - 1])
                    {
                        // Past the axis end the value at the second-to-last node is repeated.
                        resultat[1, i] = spline_poly.seval(NMAX, x_angs[NMAX - 2], x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                    }
                    else
                    {
                        resultat[1, i] = spline_poly.seval(NMAX, x, x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                    }
                    resultat[0, i] = x;
                } // for i
            }
            catch (Exception ex)
            {
                // After a failure resultat keeps whatever was last assigned. That is the caller's
                // array if the failure came before allocation, or a partly filled one if it came
                // during the loop.
                MessageBox.Show("Erreur : " + ex);
            }
        } // pic2data33_raw

        /// <summary>
        /// Same as the overload above, but the number of samples is taille_finale instead of the
        /// axis span. This lets spectra with slightly different laws share one length. Samples
        /// beyond the axis end repeat the value at the second-to-last node.
        /// </summary>
        public void pic2data33_raw(double[] profil, ref double[,] resultat, double coef4,
           double coef3, double coef2, double coef1, double coef0, double lambda0, double pas, bool flag_interpol, int taille_finale)
        {
            // resultat = vecteur profil calibré, en ENTREE : profil, dispersion et lambda de reference

            int i, NMAX;
            double x;

            // je cree un nouveau vecteur et un vecteur axe en angstroem
            double[] x_new = new double[profil.Length];
            double[] y_new = new double[profil.Length];
            double[] xa_1d = new double[profil.Length];
            double[] ya_1d = new double[profil.Length];
            double[] spline_diff = new double[profil.Length];
            double[] x_angs = new double[profil.Length];
            try
            {
                // je remplis le vecteur en angstrom (dispersion lineaire totale sur le detecteur initiale)
                for (i = 0; i < profil.Length; i++)
                {
                    x = i + 1;
                    x_angs[i] = coef4 * x * x * x * x + coef3 * x * x * x + coef2 * x * x + coef1 * x + coef0;
                } // for i

                MathLib spline_poly = new MathLib();

                for (i = 0; i < profil.Length; i++)
                {
                    x_new[i] = x_angs[i];
                    y_new[i] = profil[i];
                }

                spline_poly.spline(profil.Length, x_new, y_new, xa_1d, ya_1d, spline_diff);
                NMAX = profil.Length;

                // The length is fixed by the caller. A taille_finale of 0 yields an empty two-row
                // array, and a negative value makes the allocation throw, which the catch reports.
                resultat = new double[2, taille_finale];
                for (i = 0; i < taille_finale; i++)
                {
                    // The grid runs from lambda0 to lambda0 + (taille_finale − 1)·pas whatever the
                    // axis covers.
                    x = lambda0 + i * pas;
                    if (x < x_angs[0])
                    {
                        resultat[1, i] = spline_poly.seval(NMAX, x_angs[1], x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                    }
                    else if (x > x_angs[NMAX - 1])
                    {
                        resultat[1, i] = spline_poly.seval(NMAX, x_angs[NMAX - 2], x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                    }
                    else
                    {
                        resultat[1, i] = spline_poly.seval(NMAX, x, x_new, y_new, xa_1d, ya_1d, spline_diff, flag_interpol);
                    }
                    resultat[0, i] = x;
                } // for i 
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        } // pic2data33_raw

        /// <summary>
        /// Does the same resampling as the first pic2data33_raw overload, using an alglib
        /// interpolant instead of MathLib splines. flag_interpol chooses between linear and Akima
        /// interpolation.
        /// </summary>
        public void pic2data3_raw(double[] profil, ref double[,] resultat, double coef4,
            double coef3, double coef2, double coef1, double coef0, double lambda0, double pas, bool flag_interpol)
        {
            // resultat = vecteur profil calibré, en ENTREE : profil, dispersion et lambda de reference

            try
            {
                int profilLength = profil.Length;

                // je remplis le vecteur en angstrom (dispersion lineaire totale sur le detecteur initiale)
                double[] pixels = new double[profilLength];
                for (int i = 0; i < profilLength; i++)
                {
                    var col = i + 1;
                    // Despite its name, pixels holds the polynomial value at each 1-based column,
                    // which is the wavelength axis used as abscissa for the interpolant.
                    pixels[i] = coef4 * col * col * col * col + coef3 * col * col * col + coef2 * col * col + coef1 * col + coef0;
                }


                double[] x_d_1a = new double[profilLength];
                double[] y_d_1a = new double[profilLength];
                for (int i = 0; i < profilLength; i++)
                {
                    x_d_1a[i] = pixels[i];
                    y_d_1a[i] = profil[i];
                }

                alglib.spline1dinterpolant p;
                // false builds a piecewise-linear interpolant and true an Akima spline, both over
                // the polynomial axis.
                if (flag_interpol == false)
                {
                    alglib.spline1dbuildlinear(x_d_1a, y_d_1a, out p); // linear
                }
                else
                {
                    alglib.spline1dbuildakima(x_d_1a, y_d_1a, out p); // akima
                }

                int NMAX = profilLength;
                // The count is the truncated axis span over pas, as in pic2data33_raw. A
                // decreasing axis gives a negative count, and the allocation then throws into the
                // catch below.
                int kyaoura = (int)(((pixels[profilLength - 1] - pixels[0]) / pas));
                resultat = new double[2, kyaoura];

                for (int i = 0; i < kyaoura; i++)
                {
                    double x = lambda0 + i * pas;
                    double out_val;
                    // Samples below the axis take the interpolant's value at pixels[1], and those
                    // above take it at pixels[NMAX − 2]. Out-of-range samples are therefore held
                    // flat and not extrapolated.
                    if (x < pixels[0])
                    {
                        out_val = alglib.spline1dcalc(p, pixels[1]);
                    }
                    else if (x > pixels[NMAX - 1])
                    {
                        out_val = alglib.spline1dcalc(p, pixels[NMAX - 2]);

                    }
                    else
                    {
                        out_val = alglib.spline1dcalc(p, x);
                    }
                    // Row 1 gets the interpolated intensity, and row 0 the wavelength it was
                    // sampled at.
                    resultat[1, i] = out_val;

                    resultat[0, i] = x;

                } // for i 

            }
            catch (Exception ex)
            {
                // Any exception, including a failure to build the interpolant, is shown to the
                // user. resultat then keeps its last assigned value.
                MessageBox.Show("Erreur : " + ex);
            }
        } // pic2data3_raw
    }
}
