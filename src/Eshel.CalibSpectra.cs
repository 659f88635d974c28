/*
 * Per-order spectra stored as two-column .dat files named prefix_n.dat are wavelength-calibrated,
 * resampled, combined, normalised, corrected and cropped here, and shifted FITS and .dat outputs
 * are produced for a radial velocity. calib_spec matches a one-column line list against
 * Gaussian-fitted peaks and fits a polynomial correction on top of compute_px2lambda. It stores
 * the result in ordre[n].a, which interpol_spec and make_interpol later read to map pixels to
 * wavelength and resample on a fixed step with a cubic spline. The other methods loop over orders
 * whose ORDRE.flag equals 2 between param.min_order and param.max_order. Each loads an order file
 * into FileIO.spectre, changes column 1 and usually writes the result back to the same file.
 * Progress goes to the passed TextBox, and errors are reported with message boxes and a false
 * return.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;


namespace dalsavan
{
    partial class Eshel
    {
        /**------------------------------------------------------------
         * Eshel::calib_spec
         * 
         * Calibre le spectre n
         *------------------------------------------------------------*/
         bool calib_spec(string path, string subpath, string nom_in, int n, ORDRE[] ordre, ref ESHEL param, int[] check)
        {
            // Any exception, such as a missing lines.lst or a number that cannot be parsed, is
            // caught at the end, shown in a message box, and makes the method return false.
            try
            {
                // After the first iteration, a line is kept only if its residual against the
                // previous fit is smaller than 1.5 times that fit's rms.
                double seuil_rms = 1.5;
                
                // Matched lines share index k across four 500-slot arrays: posi gets the reference
                // wavelength from the list, lambda gets the fitted peak position in array-index
                // units, diff gets the residual against compute_px2lambda, and pond gets a weight
                // of 1.
                double[] posi = new double[500];
                double[] lambda = new double[500];
                double[] diff = new double[500];
                double[] pond = new double[500];
                // coef holds calib_degre+1 coefficients of the correction polynomial in peak
                // position. It keeps its values from one iteration to the next, because the
                // acceptance test at the start of the next pass reads it before it is reset.
                double[] coef = new double[param.calib_degre + 1];

                double rms = 0.0;
                double p;
                double pos_y;
                double pos_line = 0.0;
                double d = 0.0;

                MathUtil fit = new MathUtil();
                FileIO fileio = new FileIO();

                // With nom_in "spec" and n 34, this loads path + "spec_34.dat" with two columns,
                // and any nonzero return aborts.
                string nom_orig = path + nom_in + "_" + n.ToString() + ".dat";
                int nbpoints = 0;
                if (fileio.ChargeSpectre(nom_orig, 2, ref nbpoints) != 0)
                    return false;
                double[] xs = new double[nbpoints];
                double[] ys = new double[nbpoints];
                // Column 0 gives the pixel coordinate, and xs[0] later converts an absolute pixel
                // into an index into ys. Column 1 gives the intensity that the peak search works
                // on.
                for (int i = 0; i < nbpoints; i++) { xs[i] = fileio.spectre[i, 0]; ys[i] = fileio.spectre[i, 1]; }

                // half_size_prf sizes the peak search box around the predicted position, and
                // half_size sizes the Gaussian fit window.
                int half_size_prf = param.box_search;
                int half_size = param.wide_y + 4;
                double y = 0.0;

                // The shift computed from the reference line is written into param, which is
                // passed by ref, so the caller sees it. Every compute_pos call below then uses it
                // as y.
                predic_pos(param.lambda_ref, param.thar_ref_x, ref y, param);
                param.delta_pos_x = y; 

                int nb_iter = param.nb_iter;
                int k = 0;

                // Each iteration re-reads the whole line list. The first pass keeps every line
                // whose Gaussian fit succeeds, and later passes keep only lines close to the
                // previous pass's fit.
                for (int iter = 0; iter < nb_iter; iter++)
                {
                    k = 0;
                    int p_lues = 0;
                    double fwhm_moy = 0;

                    // Every non-empty line of lines.lst must hold exactly one column. Any other
                    // count closes the reader and aborts the calibration.
                    int nb1 = 1;
                    char[] separateur = { ' ', '\t' };
                    string nom_file = path + subpath + "lines.lst";
                    StreamReader lecture = new StreamReader(nom_file);
                    string src;

                    while ((src = lecture.ReadLine()) != null)
                    {
                        if ((src = src.Trim()).Length == 0) continue;  // ligne vide, on passe

                        string[] tb_cl = src.Split(separateur, StringSplitOptions.RemoveEmptyEntries);
                        if (tb_cl.Length != nb1)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nb1.ToString());
                            lecture.Close();
                            lecture.Dispose();
                            return false;
                        }
                        p = System.Convert.ToDouble(tb_cl[0]);      // raie de reference
                        // compute_pos returns the predicted absolute x pixel of wavelength p in
                        // order n, using the shift y.
                        pos_y = compute_pos(n, p, y, param);       // prediction de la position 
                        
                        // A line is searched only if its predicted pixel lies strictly inside the
                        // order with a margin of half_size_prf/2+1 plus bordure. For example, with
                        // min_x 100, box_search 10 and bordure 5, (int)pos_y must exceed 111.
                        if ((int)pos_y > ordre[n].min_x + (half_size_prf / 2 + 1) + param.bordure && (int)pos_y < ordre[n].max_x - (half_size_prf / 2 + 1) - param.bordure)
                        {
                            double xy_y = pos_y; // position predite                                
                            // The last argument 1 marks the predicted position in the check image,
                            // while found lines are drawn later with 0.
                            draw_rect_calib(check, param.imax, param.jmax, n, xy_y, ordre, half_size_prf, 1);
                            // This turns an absolute pixel into an index into ys. For example,
                            // pos_y 523.7 with xs[0] 100 gives index 423.
                            int index = (int)pos_y - (int)xs[0];
                            int pic = 0;
                            // pic receives the approximate peak index found within half_size_prf
                            // of index, and it becomes the centre of the Gaussian fit.
                            line_pos_approx(index, half_size_prf, ys, ref pic);
                            // On success, pos_line is the fitted centre in index units and d is
                            // added into fwhm_moy, so ordre[n].fwhm ends up as the mean of d over
                            // the kept lines. A failed fit drops the line for this pass.
                            if (spec_gauss(pic, half_size, ys, ref pos_line, ref d) == true)
                            {
                                if (iter == 0)
                                {
                                    fwhm_moy += d;
                                    posi[k] = p;
                                    lambda[k] = pos_line;
                                    pond[k] = 1;
                                    // The index position is shifted by ordre[n].min_x before
                                    // compute_px2lambda. diff is therefore the part of the
                                    // wavelength that the base model misses, and it is what
                                    // fitPoly models.
                                    double lambda_pred = compute_px2lambda(lambda[k] + (double)ordre[n].min_x, n, param);
                                    diff[k] = posi[k] - lambda_pred;

                                    // This block runs inside the first pass only when nb_iter is
                                    // 1. The found line is then boxed in the check image and its
                                    // absolute pixel is stored in position_lines[k].
                                    if (iter == nb_iter - 1) // trace un rectangle vert autour des raies trouvees
                                    {
                                        double xy_xyz = pos_line + xs[0] - 1;
                                        draw_rect_calib(check, param.imax, param.jmax, n, xy_xyz, ordre, 16, 0);
                                        ordre[n].position_lines[k] = (int)lambda[k] + ordre[n].min_x;
                                    }

                                    k++;
                                    // The count is held back at the 500-slot capacity of the
                                    // arrays, and reading stops for this pass.
                                    if (k > 500) { k--; break; }
                                }
                                else
                                {
                                    // The previous pass's correction is evaluated at the peak
                                    // position as the sum of coef[m]·pos_line^m for m from 0 to
                                    // calib_degre.
                                    double diff_lambda = 0.0;
                                    for (int m = 0; m <= param.calib_degre; m++)
                                    {
                                        diff_lambda = diff_lambda + coef[m] * (double)System.Math.Pow(pos_line, m);
                                    }
                                    // The predicted wavelength is the base model at the absolute
                                    // pixel plus the polynomial correction, which is the same
                                    // model make_interpol uses later.
                                    double seuil_predic = compute_px2lambda(pos_line + ordre[n].min_x, n, param) + diff_lambda;

                                    // For example, with a previous rms of 0.02 the tolerance is
                                    // 0.03. If rms is 0, no line passes, k stays 0, and the method
                                    // stops with the fewer-than-2 message.
                                    if (System.Math.Abs(p - seuil_predic) < seuil_rms * rms) // seuil 
                                    {
                                        fwhm_moy += d;
                                        posi[k] = p;
                                        lambda[k] = pos_line;
                                        pond[k] = 1;
                                        double lambda_pred = compute_px2lambda(lambda[k] + (double)ordre[n].min_x, n, param);
                                        diff[k] = posi[k] - lambda_pred;

                                        if (iter == nb_iter - 1) // trace un rectangle vert autour des raies trouvees
                                        {
                                            double xy_xy = pos_line + xs[0] - 1;
                                            draw_rect_calib(check, param.imax, param.jmax, n, xy_xy, ordre, half_size, 0);
                                            ordre[n].position_lines[k] = (int)lambda[k] + ordre[n].min_x;
                                        }

                                        k++;
                                        if (k > 500) { k--; break; }
                                    }
                                }
                            }
                        }
                        p_lues++;
                    }
                    lecture.Close();
                    lecture.Dispose();

                    // At least two matched lines are needed for a fit. Otherwise the user is told
                    // and the method returns false.
                    if (k < 2)
                    {
                        MessageBox.Show("Erreur : Le nombre de raies trouve est inférieur à 2.");
                        return false;
                    }

                    // coef is zeroed before the fit so that coefficients above the degree actually
                    // fitted stay 0 when they are copied to ordre[n].a.
                    for (int x = 0; x <= param.calib_degre; x++)
                        coef[x] = 0;

                    // The fit degree is limited by the number of points: 2 lines give a straight
                    // line, 3 give a quadratic, and 4 or more use param.calib_degre. The fit
                    // models diff as a function of lambda, the peak position.
                    if (k == 2)
                    {
                        if (fit.fitPoly(k, 1, lambda, diff, pond, coef, ref rms) == false)
                            return false;
                    }
                    else if (k == 3)
                    {
                        if (fit.fitPoly(k, 2, lambda, diff, pond, coef, ref rms) == false)
                            return false;
                    }
                    else
                    {
                        if (fit.fitPoly(k, param.calib_degre, lambda, diff, pond, coef, ref rms) == false)
                            return false;
                    }
                    // ordre[n].a is what interpol_spec reads to build the wavelength scale, so the
                    // last pass's coefficients are the ones that count.
                    for (int x = 0; x <= param.calib_degre; x++)
                        ordre[n].a[x] = coef[x];

                    ordre[n].rms_calib_spec = rms;
                    // k is at least 2 here, so the division is defined.
                    ordre[n].fwhm = fwhm_moy / (double)k;

                    // fichier des raies trouvees avec les diffs
                    nom_orig = path + "oc_" + n.ToString() + ".dat";
                    // oc_n.dat is rewritten on every pass, so only the last pass's lines remain in
                    // it.
                    StreamWriter fw = new StreamWriter(nom_orig);
                    for (int i = 0; i < k; i++)
                    {
                        // correction polynomiale approximative + aberration spectrometre 
                        double diffl = 0.0;
                        for (int m = 0; m <= param.calib_degre; m++)
                        {
                            diffl = diffl + coef[m] * (double)System.Math.Pow(lambda[i], m);
                        }
                        double y_estime = compute_px2lambda(lambda[i] + (double)ordre[n].min_x, n, param) + diffl;

                        double diff_final = posi[i] - y_estime;
                        double pas = lambda[i] + xs[0];

                        // Each row holds the reference wavelength, the modelled wavelength and the
                        // residual (always four decimals), followed by the absolute position in
                        // parentheses.
                        string line_write = posi[i].ToString("#.####") + " " + y_estime.ToString("#.####") + " " + diff_final.ToString("0.0000") + " (" + pas.ToString("#.##") + ")";
                        fw.WriteLine(line_write);
                    }
                    fw.Flush();
                    fw.Close();
                }// for iter
                
                // derniere iteration
                if (fit.fitPoly(k, 1, lambda, posi, pond, coef, ref rms) == false)
                    return false;
                // The straight-line fit just above maps position to reference wavelength and
                // overwrites coef after ordre[n].a has been copied. Only its slope is kept, as the
                // dispersion.
                ordre[n].disp = coef[1];
                ordre[n].nb_lines = k;
                // The central wavelength uses only the base model at imax/2, without the
                // polynomial correction.
                ordre[n].central_lambda = compute_px2lambda(param.imax / 2, n, param);
                
                return true;            
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        /**------------------------------------------------------------
         * Eshel::composit_all_spectra
         * 
         * Composite des spectres
         *------------------------------------------------------------*/
         public bool composit_all_spectra(string path, string entree, string sortie, 
             int nb_profil, ORDRE[] ordre, ESHEL param, bool flag_method, System.Windows.Forms.TextBox txtOut)
        {
            // Exceptions are caught below, shown in full in a message box, and turned into a false
            // return.
            try
            {
                FileIO fileio = new FileIO();
                Processing traitement = new Processing();
                string nom;

                double ks_sigma = param.coef_sigma;
                int nb_iteration = param.iter_sigma;

                // The order bounds are inclusive, and only orders with flag 2 are combined.
                for (int order = param.min_order; order <= param.max_order; order++)
                {
                    if (ordre[order].flag == 2)
                    {
                        // Exposure 1 is loaded first only to get the point count T, which sets the
                        // width of the matrix and of Composite.
                        nom = path + entree + "1" + "_" + order.ToString() + ".dat";
                        int T = 0;
                        if (fileio.ChargeSpectre(nom, 2, ref T) != 0)
                            return false;

                        // Row i-1 of CorrespMatrix holds exposure i, and each column is one point
                        // of the order.
                        double[,] CorrespMatrix = new double[nb_profil, T];
                        double[] Composite = new double[T];

                        double sum = 0.0;
                        double sum1 = 0.0;

                        // flag_method true selects sigma clipping, and false selects the weighted
                        // sum.
                        if (flag_method == true) // sigma-clipping
                        {
                            // Input files are numbered 1 to nb_profil: entree + i + "_" + order +
                            // ".dat".
                            for (int i = 1; i <= nb_profil; i++)
                            {
                                nom = path + entree + i.ToString() + "_" + order.ToString() + ".dat";
                                T = 0;
                                if (fileio.ChargeSpectre(nom, 2, ref T) != 0)
                                    return false;
                                for (int j = 0; j < T; j++)
                                {
                                    CorrespMatrix[i - 1, j] = fileio.spectre[j,1];
                                    Composite[j] = fileio.spectre[j,1];
                                }
                                // The hmedian of exposure 1 becomes the reference level. Each
                                // later exposure is scaled by sum1/sum so that its level matches:
                                // for example, 100/80 gives a factor of 1.25.
                                if (i == 1)
                                {
                                    sum1 = traitement.hmedian(ref Composite);
                                }
                                else
                                {
                                    sum = traitement.hmedian(ref Composite); 
                                    double div = sum1 / sum;
                                    for (int j = 0; j < T; j++)
                                        CorrespMatrix[i - 1, j] = CorrespMatrix[i - 1, j] * div;
                                }
                            }

                            int nb_rejec = 0;
                            // nb_rejec starts at 0 here because compo_sigma_clipping adds to it.
                            // The count is then reported for this order.
                            compo_sigma_clipping(CorrespMatrix, Composite, nb_profil, ks_sigma, nb_iteration, ref nb_rejec);

                            if (Global.LANGUE == "FR")
                                txtOut.Text = txtOut.Text + "Réjection ordre #" + order.ToString() + " : " + nb_rejec.ToString() + " points " + Environment.NewLine;
                            else
                                txtOut.Text = txtOut.Text + "Rejection order #" + order.ToString() + " : " + nb_rejec.ToString() + " points " + Environment.NewLine;

                            // Moving the caret to the end and calling DoEvents keep the log
                            // visible and the form responsive during the long loop. The same
                            // pattern follows every log write below.
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        else // combine with weighted
                        {
                            // Here the exposures are loaded without any median scaling before the
                            // weighted combination.
                            for (int i = 1; i <= nb_profil; i++)
                            {
                                nom = path + entree + i.ToString() + "_" + order.ToString() + ".dat";
                                T = 0;
                                if (fileio.ChargeSpectre(nom, 2, ref T) != 0)
                                    return false;
                                for (int j = 0; j < T; j++)
                                {
                                    CorrespMatrix[i - 1, j] = fileio.spectre[j,1];
                                }
                            }
                            double[] Weight = new double[nb_profil];
                            // compo_somme_ponderee fills Composite and one weight per exposure.
                            traitement.compo_somme_ponderee(CorrespMatrix, ref Composite, nb_profil, ref Weight);

                            // The weights are written to the log only when order 34 is processed.
                            if (order == 34)
                            {
                                for (int i = 1; i <= nb_profil; i++)
                                {
                                    if (Global.LANGUE == "FR")
                                        txtOut.Text = txtOut.Text + "Pondération pour le spectre " + i.ToString() + " : " + Weight[i - 1].ToString("0.0000") + "\r\n";
                                    else
                                        txtOut.Text = txtOut.Text + "Weight for spectrum " + i.ToString() + " : " + Weight[i - 1].ToString("0.0000") + "\r\n";
                                    txtOut.SelectionStart = txtOut.TextLength;
                                    txtOut.ScrollToCaret();
                                    Application.DoEvents();
                                }
                            }
                        }

                        // Only column 1 is replaced. Column 0 still holds the wavelengths of the
                        // last file loaded for this order.
                        for (int i = 0; i < T; i++)
                        {
                            fileio.spectre[i, 1] = Composite[i];
                        }
                        nom = path + sortie + "_" + order.ToString() + ".dat";
                        
                        // The composite is written twice, as sortie_order.dat and as
                        // sortie0_order.dat, and either write failing aborts.
                        if (fileio.SauveSpectre(nom, T) != 0)
                            return false;

                        // format oneD
                        string nom2 = path + sortie + "0_" + order.ToString() + ".dat";
                        if (fileio.SauveSpectre(nom2, T) != 0)
                            return false;

                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Ecriture du profil : " + nom2 + " " + Environment.NewLine;
                        else 
                            txtOut.Text = txtOut.Text + "Write profile : " + nom2 + " " + Environment.NewLine;

                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }
                } // for order
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        /**------------------------------------------------------------
         * Eshel::compo_sigma_clipping
         * 
         * 
         * composite d'un profil par sigma-clipping
         * profil = matrice des spectre
         * composit = profil composite
         * nbprofil = nb spectre a composite
         * coef = coef sigma
         * nbiter = nombre d'iterations     
         *------------------------------------------------------------*/
        public void compo_sigma_clipping(double[,] profil, double[] composit, int nbprofil, double coef, int nbiter, ref int nb_reject)
        {
            // profil is modified in place, so the caller's matrix holds the clipped values
            // afterwards.
            Processing ps = new Processing();
            int i, j;
            double somme = 0.0;
            double ecart = 0;

            // A count below 1 is raised to 1, so at least one clipping pass runs.
            if (nbiter < 1) nbiter = 1;

            // The number of columns is the total number of elements divided by the row count. For
            // example, a 3×2000 matrix has 6000 elements, giving 2000.
            int tmax_x = profil.Length / nbprofil;
            double sigma_tot = 0;
            double[] spec = new double[nbprofil];

            // calcul l'ecart moyen
            for (int iter = 0; iter < nbiter; iter++)
            {
                // For each column, the population standard deviation across exposures is computed
                // as sqrt(|E[x²] − mean²|). Math.Abs keeps rounding from producing the square root
                // of a small negative.
                for (i = 0; i < tmax_x; i++)
                {
                    double sum = 0, sum2 = 0; // moyenne et sigma
                    for (j = 0; j < nbprofil; j++)
                    {
                        sum = sum + profil[j, i];
                        sum2 = sum2 + profil[j, i] * profil[j, i];
                    }
                    somme = sum / (double)nbprofil;
                    ecart = Math.Sqrt(Math.Abs(sum2 / (double)nbprofil - somme * somme));
                    sigma_tot += ecart;
                }
                // sigma_tot becomes the mean standard deviation over all columns. It is not reset
                // between passes, so a later pass divides the previous value plus the new sum.
                sigma_tot = sigma_tot / (double)tmax_x;

                int nb = 0;
                // Each value farther than coef·sigma_tot from its column median is replaced by
                // that median and counted. For example, with coef 3 and sigma_tot 0.02 the cut is
                // 0.06.
                for (i = 0; i < tmax_x; i++)
                {
                    for (j = 0; j < nbprofil; j++)
                    {
                        // spec is a copy of the column, so hmedian works on that copy and not on
                        // profil.
                        spec[j] = profil[j, i];
                        somme = somme + spec[j];
                    }

                    double sum = ps.hmedian(ref spec);

                    for (j = 0; j < nbprofil; j++)
                    {
                        // Replacements are written straight into profil, so the next pass computes
                        // its sigma from values already clipped.
                        if (Math.Abs(profil[j, i] - sum) > coef * sigma_tot)
                        {
                            profil[j, i] = sum;
                            nb++;
                        }
                    }
                }
                // The count is added to nb_reject, so the caller must pass it in set to 0.
                nb_reject = nb_reject + nb;
            }

            // After clipping, the composite is the plain mean of each column over all exposures.
            for (i = 0; i < tmax_x; i++)
            {
                composit[i] = 0.0;
                for (j = 0; j < nbprofil; j++)
                    composit[i] += profil[j, i];
                // fait le spectre composite
                composit[i] = composit[i] / (double)nbprofil;
            }
        }

        /**------------------------------------------------------------
         * Eshel::Interpol_all_spec
         * 
         * Reechantillonne les spectres
         *------------------------------------------------------------*/
        bool Interpol_all_spec(string path, string entree, string sortie, ESHEL param, ORDRE[] ordre, bool flag_interpol, System.Windows.Forms.TextBox txtOut)
         {
             // The order bounds are inclusive. Orders with flag 2 are resampled one by one, and
             // the first failure stops the loop.
             for (int k = param.min_order; k <= param.max_order; k++)
             {
                 if (ordre[k].flag == 2)
                 {
                     string nom = path + sortie + "_" + k.ToString() + ".dat";
                     if (Global.LANGUE == "FR")
                         txtOut.Text = txtOut.Text + "Spectre étalonné : " + nom + "\r\n";
                     else
                         txtOut.Text = txtOut.Text + "Calibrated spectrum : " + nom + "\r\n";
                     txtOut.SelectionStart = txtOut.TextLength;
                     txtOut.ScrollToCaret();
                     Application.DoEvents();

                     // interpol_spec returns false only when its input file fails to load.
                     if (interpol_spec(path, entree, sortie, k, ordre, param, flag_interpol) == false)
                         return false;
                 }
             }
             return true;
         }

        /**------------------------------------------------------------
         * Eshel::interpol_spec
         * 
         * Reechantillonne le spectre n
         *------------------------------------------------------------*/
         bool interpol_spec(string path, string entree, string sortie, int n, ORDRE[] ordre, ESHEL param, bool flag_interpol)
         {
             // The correction coefficients come from ordre[n].a, so calib_spec must have run for
             // order n.
             double[] coef = new double[param.calib_degre + 1];

             FileIO fileio = new FileIO();
             // Only the intensity column ys feeds the resampling, because make_interpol rebuilds
             // the wavelength of each index from the calibration.
             string nom = path + entree + "_" + n.ToString() + ".dat";
             int nbpoints = 0;
             if (fileio.ChargeSpectre(nom, 2, ref nbpoints) != 0)
                 return false;

             double[] xs = new double[nbpoints];
             double[] ys = new double[nbpoints];
             for (int i = 0; i < nbpoints; i++) { xs[i] = fileio.spectre[i, 0]; ys[i] = fileio.spectre[i, 1]; }

             for (int i = 0; i <= param.calib_degre; i++)
                 coef[i] = ordre[n].a[i];

             string nom_out = path + sortie + "_" + n.ToString() + ".dat";

             // The resampling step is 0.05 in wavelength units, with pixel origin ordre[n].min_x.
             // make_interpol writes the output file itself and reports nothing back.
             make_interpol(ys, coef, param.calib_degre, ordre[n].min_x, param, n, 0.05, flag_interpol, path, nom_out);

             return true;
         }

        /**------------------------------------------------------------
         * Eshel::make_interpol
         * 
         * echantillonne le spectre
         *------------------------------------------------------------*/
         void make_interpol(double[] table_in, double[] coef, int degre, double min_x, ESHEL param, int n, double pas, bool flag_interpol, string path, string nom_out)
         {
             // spline computes the b, c, d coefficients from p and q, and seval evaluates the
             // curve at a wavelength.
             MathLib spline = new MathLib();
             double[] b = new double[table_in.Length];
             double[] c = new double[table_in.Length];
             double[] d = new double[table_in.Length];
             double[] p = new double[table_in.Length];
             double[] q = new double[table_in.Length];
             double[] dp = new double[table_in.Length];
             double lambdaval;

             // Index i gets the wavelength of pixel i + min_x from the base model plus the
             // correction polynomial evaluated at i. This matches how calib_spec evaluated
             // pos_line.
             for (int i = 0; i < table_in.Length; i++)
             {
                 double xval = (double)i;
                 double diff_lambda = 0.0;
                 for (int k = 0; k <= degre; k++)
                 {
                     diff_lambda = diff_lambda + coef[k] * (double)System.Math.Pow(xval, k);
                 }
                 dp[i] = compute_px2lambda(xval + min_x, n, param) + diff_lambda;
             }

             // p holds the wavelength and q the intensity for each sample, and these are the knots
             // passed to the spline.
             for (int i = 0; i < table_in.Length; i++)
             {
                 p[i] = dp[i];
                 q[i] = table_in[i];
             }

             spline.spline(table_in.Length, p, q, b, c, d);

             // on echantillonne tous les pas (défaut : 0.05 A)
             int tmax = (int)((dp[dp.Length - 1] - dp[0]) / pas);
             // The number of output samples is the wavelength span divided by the step, truncated.
             // For example, 6500.3 to 6560.8 at 0.05 gives 1210.
             double[] y_spec = new double[tmax];
             // The grid starts at the whole number above the first wavelength's integer part, so
             // 6500.3 gives 6501 and every grid point is a whole number plus a multiple of the
             // step.
             double val_lambda_min = (int)dp[0] + 1;
             for (int i = 0; i < tmax; i++)
             {
                 lambdaval = val_lambda_min + i * pas;
                 // Grid points beyond the last calibrated wavelength get 0 instead of spline
                 // extrapolation.
                 if (lambdaval < dp[0] || lambdaval > dp[table_in.Length - 1])
                     y_spec[i] = 0;
                 else
                     y_spec[i] = spline.seval(table_in.Length, lambdaval, p, q, b, c, d, flag_interpol);
             }

             int nbpas = 0;
             // Sample 0 is skipped. nbpas counts samples 1 to tmax−2 until a grid point passes the
             // last calibrated wavelength, so only in-range samples are written.
             for (int i = 1; i < tmax-1; i++)
             {
                 lambdaval = val_lambda_min + i * pas;
                 if (lambdaval > dp[table_in.Length - 1]) 
                     break;
                 nbpas++;
             }
             FileIO fileio = new FileIO();
             // fileio.spectre is replaced by an exact nbpas×2 array. Row i−1 gets grid wavelength
             // val_lambda_min + i·pas and intensity y_spec[i].
             fileio.spectre = new double[nbpas, 2];
             for (int i = 1; i <= nbpas; i++)
             {
                 lambdaval = val_lambda_min + i * pas;
                 fileio.spectre[i-1, 0] = lambdaval;
                 fileio.spectre[i-1, 1] = y_spec[i];
             }
             // The return value of SauveSpectre is not checked, so a failed write does not reach
             // the caller.
             fileio.SauveSpectre(nom_out, nbpas);

         }

        /*------------------------------------------------------------
         * Eshel::normalise_all_spec
         * 
         * Normalise les spectres entree_xxx à partir des intensités du spectre 
         * de l'ordre param.ordre_ref = entree_xxx
         * variable b1 b2 : intervalle de longueur d'onde pour les integrations
         * sauve les spectres normalises dans le repertoire path sous entree_n.dat
         *------------------------------------------------------------*/
         bool normalise_all_spec(string path, string entree, ORDRE[] ordre, ESHEL param, double b1, double b2, System.Windows.Forms.TextBox txtOut)
        {
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Normalisation des spectres (" + b1.ToString() + " - " + b2.ToString() + ")... " + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Spectra normalization (" + b1.ToString() + " - " + b2.ToString() + ")... " + "\r\n";

            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();


            FileIO fileio = new FileIO();
            // If the reference order is not processed or lies outside min_order..max_order, a
            // warning is logged and true is returned with no file changed.
            if (ordre[param.ordre_ref].flag != 2 || param.min_order > param.ordre_ref || param.max_order < param.ordre_ref)
            {
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Attention, l'ordre #" + param.ordre_ref.ToString() + 
                        " n'est pas trouvé : la normalisation n'est pas faite !" + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Warning, order #" + param.ordre_ref.ToString() + 
                        " is not found: normalization is not effective !" + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }

            // The normalisation level is taken only from the reference order's file.
            string nom = path + entree + "_" + param.ordre_ref.ToString() + ".dat";
            int T = 0;
            if (fileio.ChargeSpectre(nom, 2, ref T) != 0)
                return false;
            double norm = 0.0;
            int size = 0;
            // norm is the mean intensity of the points whose wavelength lies in [b1, b2], bounds
            // included. For example, values 2 and 4 give 3.
            for (int j = 0; j < T; j++)
            {
                if (fileio.spectre[j,0] >= b1 && fileio.spectre[j,0] <= b2)
                {
                    norm += fileio.spectre[j,1];
                    size++;
                }
            }
            // If no point falls in the interval, the user is shown an error and nothing is
            // written.
            if (size != 0)
                norm /= (double)size;
            else
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le spectre ne peut pas être normalisé.", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("The spectrum can not be normalized.", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // Every flag-2 order, including the reference order, is divided by the same norm and
            // overwritten in place, so calling the method twice divides twice.
            for (int k = param.min_order; k <= param.max_order; k++)
            {
                if (ordre[k].flag == 2)
                {
                    nom = path + entree + "_" + k.ToString() + ".dat";
                    T = 0;
                    if (fileio.ChargeSpectre(nom, 2, ref T) != 0)
                        return false;

                    for (int j = 0; j < T; j++)
                    {
                        fileio.spectre[j,1] = fileio.spectre[j,1] / norm;
                    }
                    if (fileio.SauveSpectre(nom, T) != 0)
                        return false;
                }
            }
            return true;
        }

        /*------------------------------------------------------------
         * Eshel::applied_velocity_correction
         * 
         * Decalage spectre suivant velocite radiale
         *------------------------------------------------------------*/
         public bool applied_velocity_correction(string path, string nom_objet, DateTime date, double RV, System.Windows.Forms.TextBox txtOut)
        {
            // An exception shows only its message and returns false.
            try
            {
                // This header template is filled with defaults plus the rounded RV. The same
                // instance is passed by ref to each ShiftSpectralFits2 call below.
                FITS fitsSpectrumInfo = new FITS();
                fitsSpectrumInfo.bitpix = -32;
                fitsSpectrumInfo.naxis = 1;
                fitsSpectrumInfo.naxis1 = 0;
                fitsSpectrumInfo.naxis2 = 0;
                fitsSpectrumInfo.crval1 = 0.0;
                fitsSpectrumInfo.cdelt1 = 0.0;
                fitsSpectrumInfo.objname = "";
                fitsSpectrumInfo.date_obs = "";
                fitsSpectrumInfo.exptime = 0.0;
                fitsSpectrumInfo.bss_inst = "";
                fitsSpectrumInfo.bss_site = "";
                fitsSpectrumInfo.bss_typical_resolution = "";
                fitsSpectrumInfo.bss_resolution = "";
                fitsSpectrumInfo.bss_wave_resolution = "";
                fitsSpectrumInfo.resolution = 0.0;
                fitsSpectrumInfo.observer = "";
                fitsSpectrumInfo.cunit1 = "Angstrom";
                fitsSpectrumInfo.ctype1 = "Wavelength";
                fitsSpectrumInfo.bunit = "";
                fitsSpectrumInfo.btype = "";
                fitsSpectrumInfo.o_cal = "";
                fitsSpectrumInfo.s_cal = "";
                fitsSpectrumInfo.q_cal = 0;
                fitsSpectrumInfo.origin = "";
                fitsSpectrumInfo.crpix1 = 1;
                fitsSpectrumInfo.bss_vhel = Math.Round(RV,3);
                fitsSpectrumInfo.bss_cosm = "Removed";
                fitsSpectrumInfo.bss_tell = "None";
                fitsSpectrumInfo.bss_norm = "None";
                fitsSpectrumInfo.bss_ord = "";
                fitsSpectrumInfo.version = Global.VERSION;
                fitsSpectrumInfo.comment1 = "Generated by ISIS software";
                fitsSpectrumInfo.comment2 = "";
                fitsSpectrumInfo.objra = "";
                fitsSpectrumInfo.objdec = "";
                fitsSpectrumInfo.objbmag = 0.0;
                fitsSpectrumInfo.objvmag = 0.0;
                fitsSpectrumInfo.sptype = "";
                fitsSpectrumInfo.objrv = 0.0;
                fitsSpectrumInfo.jd_mid = 0.0;
                fitsSpectrumInfo.jd_obs = 0.0;
                fitsSpectrumInfo.jd_hel = 0.0;
                fitsSpectrumInfo.exptime2 = "";
                fitsSpectrumInfo.longitude = 0.0;
                fitsSpectrumInfo.latitude = 0.0;
                fitsSpectrumInfo.altitude = 0.0;

                // Month and day are padded to two digits, so month 3 becomes "03" and the date
                // part reads year, month, day with no separators.
                string nom_date = date.Year.ToString();
                string mois = date.Month.ToString();
                if (date.Month < 10.0) mois = "0" + mois;
                string jour = date.Day.ToString();
                if (date.Day < 10.0) jour = "0" + jour;

                double hr = (double)date.Hour;
                double min = (double)date.Minute;
                double sec = (double)date.Second;
                // The time of day becomes a fraction of a day with three decimals, and its point
                // is removed. For example, 21:36:00 gives 0.9, then ".900", then "900".
                double pas = (hr + min / 60.0 + sec / 3600.0) / 24.0;
                string pse = pas.ToString(".000");
                pse = pse.Replace(".", "");

                // The file stem is "_" + the lowercased object name without spaces + "_" + date +
                // "_" + day fraction + "_". For example, "my star" gives "_mystar_...".
                string radical = "_" + nom_objet.Replace(" ", "").ToLower() + "_" + nom_date + mois + jour + "_" + pse + "_";
                FileIO fileio = new FileIO();

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Décalage spectral : " + RV.ToString("0.000") + " km/s" + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Spectral shift : " + RV.ToString("0.000") + " km/s" + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // sauve les fichers fits par ordre
                for (int order = 26; order < 59; order++)
                {
                    // Per-order FITS files are looked for with order numbers 26 to 58, and any
                    // that do not exist are skipped.
                    string nom = path + radical + order.ToString() + Global.FITS;

                    if (File.Exists(nom))
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "décalage de " + nom + "\r\n";
                        else
                            txtOut.Text = txtOut.Text + "Shift of " + nom + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        Spectro spec = new Spectro();
                        string rad = radical + order.ToString();
                        // The same stem is passed as input and output, so the file is shifted in
                        // place.
                        spec.ShiftSpectralFits2(path, rad, rad, RV, ref fitsSpectrumInfo);
                    }
                }

                // The combined "full" FITS file is shifted in the same way when it exists.
                string nom2 = path + radical + "full" + Global.FITS;
                if (File.Exists(nom2))
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Décalage de " + nom2 + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Shift of " + nom2 + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    Spectro spec2 = new Spectro();
                    string rad = radical + "full";
                    spec2.ShiftSpectralFits2(path, rad, rad, RV, ref fitsSpectrumInfo);
                }

                // sauve les fichers dat
                string nom3 = path + radical + "full" + ".dat";
                // The "full" .dat file goes through ShiftSpectral2, which takes no header.
                if (File.Exists(nom3))
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Décalage de " + nom3 + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Shift of " + nom3 + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    Spectro spec3 = new Spectro();
                    string rad = radical + "full";
                    spec3.ShiftSpectral2(path, rad, rad, RV);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /**------------------------------------------------------------
         * Eshel::divise_atmo_par_ordre
         * 
         * Corrige la transmission atmospherique des spectres order_xx.dat sauvegardes dans path 
         * spectre = maître et order_xx.dat sans extension .dat
         * atmosphere = transmission atmospherique : atmosphere.dat
         *------------------------------------------------------------*/
         public bool divise_atmo_par_ordre(string path, string spectre, string atmosphere, ORDRE[] ordre, ESHEL param, System.Windows.Forms.TextBox txtOut)
        {
            // The transmission curve is read from a FITS file, not from a .dat file.
            string nom = path + atmosphere + Global.FITS;
            FileIO fileio = new FileIO();
            int T = 0;
            if (fileio.ChargeSpectreFits(nom, ref T) != 0)
                return false;
            double[] x = new double[T];
            double[] y = new double[T];
            double[] Xa = new double[T];
            double[] Ya = new double[T];
            double[] M = new double[T];
            for (int i = 0; i < T; i++)
            {
                x[i] = fileio.spectre[i,0];
                y[i] = fileio.spectre[i,1];
            }
            MathLib spline = new MathLib();
            // The spline coefficients are computed once and reused for every order.
            spline.spline(T, x, y, Xa, Ya, M); // coefficients x et y : spline d'ordre 3

            FileIO fileio2 = new FileIO();

            // Each flag-2 order file spectre_k.dat is read, corrected and overwritten.
            for (int k = param.min_order; k <= param.max_order; k++)
            {
                if (ordre[k].flag == 2)
                {
                    nom = path + spectre + "_" + k.ToString() + ".dat";
                    int nbpoints = 0;
                    if (fileio2.ChargeSpectre(nom, 2, ref nbpoints) != 0)
                        return false;   // charge le spectre ordre.dat

                    int size = nbpoints;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Corrige la transmission atmosphèrique de " + nom + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Correct atmospheric transmission of " + nom + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    for (int j = 0; j < size; j++)
                    {
                        // A point outside the transmission's wavelength range, or where the spline
                        // gives exactly 0, is set to -32000.0. Otherwise it is divided by the
                        // interpolated transmission: for example, 400 with transmission 0.8 gives
                        // 500.
                        double p = fileio2.spectre[j,0];
                        if (p < x[0] || p > x[T - 1])
                            fileio2.spectre[j,1] = -32000.0;
                        else
                        {
                            double z = spline.seval(T, p, x, y, Xa, Ya, M, false);
                            if (z != 0)
                                fileio2.spectre[j,1] = fileio2.spectre[j,1] / z;
                            else
                                fileio2.spectre[j,1] = -32000.0;
                        }
                    }
                    // The corrected spectrum replaces the input file.
                    if (fileio2.SauveSpectre(nom, nbpoints) != 0)
                        return false;  // sauve le spectre order_.dat
                }
            }
            return true;
        }

        /**------------------------------------------------------------
         * Eshel::divise_reponse_par_ordre
         * 
         * Corrige la reponse spectre ordre n
         * spectre = spectre a corriger : spectre_xx.dat
         * reponse = reponse instrumentale : reponse_xx.dat
         *------------------------------------------------------------*/
         public bool divise_reponse_par_ordre(string path, string subpath, string spectre, string reponse, ORDRE[] ordre, ESHEL param, System.Windows.Forms.TextBox txtOut)
        {
            // fileio2 holds the response and fileio holds the spectrum being corrected.
            FileIO fileio = new FileIO();
            FileIO fileio2 = new FileIO();

            for (int k = param.min_order; k <= param.max_order; k++)
            {
                if (ordre[k].flag == 2)
                {
                    // The response for order k is read from path + subpath, and the spectrum from
                    // path alone.
                    string nom_rep = path + subpath + reponse + "_" + k.ToString() + ".dat";
                    int T = 0;
                    if (fileio2.ChargeSpectre(nom_rep, 2, ref T) != 0) 
                        return false;

                    int size = T;

                    string nom = path + spectre + "_" + k.ToString() + ".dat";
                    T = 0;
                    if (fileio.ChargeSpectre(nom, 2, ref T) != 0) 
                        return false;

                    int size2 = T;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Corrige la réponse de " + nom + " par " + nom_rep + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Correct response of " + nom + " by " + nom_rep + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // The mean of the response is the fallback divisor, and a mean of 0 is
                    // replaced by 1.
                    double norm = 0.0;
                    for (int i = 0; i < size; i++)
                    {
                        norm += fileio2.spectre[i,1];
                    }
                    norm /= (double)size;
                    if (norm == 0.0) norm = 1.0;

                    double[] x = new double[size];
                    double[] y = new double[size];
                    double[] Xa = new double[size];
                    double[] Ya = new double[size];
                    double[] M = new double[size];

                    for (int i = 0; i < size; i++)
                    {
                        x[i] = fileio2.spectre[i, 0];
                        y[i] = fileio2.spectre[i, 1];
                    }

                    MathLib spline = new MathLib();
                    // A separate spline is built from each order's response.
                    spline.spline(size, x, y, Xa, Ya, M); // coefficients x et y : spline d'ordre 3

                    for (int j = 0; j < size2; j++)
                    {
                        // Points outside the response's wavelength range, or where the spline
                        // gives 0, are divided by the mean. For example, a mean of 0.5 doubles
                        // them. All other points are divided by the interpolated response.
                        double p = fileio.spectre[j, 0];
                        if (p < x[0] || p > x[size - 1])
                            fileio.spectre[j,1] = fileio.spectre[j,1] / norm;
                        else
                        {
                            double z = spline.seval(size, p, x, y, Xa, Ya, M, false);
                            if (z != 0)
                                fileio.spectre[j,1] = fileio.spectre[j,1] / z;
                            else
                                fileio.spectre[j,1] = fileio.spectre[j,1] / norm;
                        }
                    }
                    // The corrected spectrum overwrites spectre_k.dat.
                    if (fileio.SauveSpectre(nom, size2) != 0) 
                        return false;  // sauve le spectre 
                }
            }
            return true;
        }

        /**------------------------------------------------------------
         * Eshel::crop_lambda
         * 
         * Coupe les spectres d'ordre entre lamdba 1 et lambda2 (lignes
         * d'ordre ou les longueurs d'ondes sont imposees).
         * mnemolst = mnemo liste lambda_min lambda_max : mise en
         * forme des fichiers .dat
         * gen_nom = nom des fichiers order_.dat 
         *------------------------------------------------------------*/
         bool crop_lambda(string path, string subpath, string nom_lst, string gen_nom, ORDRE[] ordre, ESHEL param, System.Windows.Forms.TextBox txtOut)
        {
            // An exception, such as a parse error in the list, is shown in a message box and
            // returns false.
            try
            {
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Détourage des spectres... " + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Crop... " + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                FileIO fileio = new FileIO();

                // Each non-empty list line must hold three columns: order, lower wavelength and
                // upper wavelength.
                int nb = 3;
                char[] separateur = { ' ', '\t' };
                string nom = path + subpath + nom_lst + ".lst";
                StreamReader lecture = new StreamReader(nom);
                string src;

                while ((src = lecture.ReadLine()) != null)
                {
                    if ((src = src.Trim()).Length == 0) continue;  // ligne vide, on passe

                    string[] tb_cl = src.Split(separateur, StringSplitOptions.RemoveEmptyEntries);
                    if (tb_cl.Length != nb)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nb.ToString());
                        else
                            MessageBox.Show("ERROR : colum difference " + nb.ToString());
                        lecture.Close();
                        lecture.Dispose();
                        return false;
                    }

                    int order = System.Convert.ToInt32(tb_cl[0]);
                    // Each limit is pulled 0.5 inward, so a line "34 6500 6560" keeps the
                    // wavelengths from 6500.5 to 6559.5 inclusive.
                    double lmin = System.Convert.ToDouble(tb_cl[1]) + 0.5;
                    double lmax = System.Convert.ToDouble(tb_cl[2]) - 0.5;

                    // Only orders with flag 2 inside min_order..max_order are cropped. Other list
                    // lines are read and ignored.
                    if (ordre[order].flag == 2 && order >= param.min_order && order <= param.max_order)
                    {

                        int T = 0;

                        nom = path + gen_nom + "_" + order.ToString() + ".dat";
                        if (fileio.ChargeSpectre(nom, 2, ref T) != 0)
                            return false;
                        
                        // on compte le nb de points avant et apres coupure
                        double[] x = new double[T];
                        double[] y = new double[T];
                        for (int i = 0; i < T; i++)
                        {
                            x[i] = fileio.spectre[i, 0];
                            y[i] = fileio.spectre[i, 1];
                        }

                        // The first pass counts the points in range so that the new array can be
                        // sized exactly, and the second pass copies them in order.
                        int j = 0;
                        for (int i = 0; i < T; i++)
                        {
                            if (x[i] >= lmin && x[i] <= lmax) j++;
                        }
                        
                        int nbpoints = j;
                        // The loaded data is replaced by the cropped array, which has no rows if
                        // no point fell in range.
                        fileio.spectre = new double[nbpoints,2];

                        j = 0;
                        for (int i = 0; i < T; i++)
                        {
                            if (x[i] >= lmin && x[i] <= lmax)
                            {
                                fileio.spectre[j, 0] = x[i];
                                fileio.spectre[j, 1] = y[i];
                                j++;
                            }
                        }
                        
                        // The cropped spectrum overwrites the file it was read from.
                        if (fileio.SauveSpectre(nom, nbpoints) != 0)
                            return false;
                    }
                } // while
                lecture.Close();
                lecture.Dispose();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // EOF
    } // EOC Eshel
} // EOP dalsavan
