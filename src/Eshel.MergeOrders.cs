/*
 * Post-extraction steps of an echelle reduction. Spectra move between steps as two-column
 * wavelength/intensity text files: FileIO.ChargeSpectre loads them into io.spectre and
 * SauveSpectre writes them back. Only orders with ordre[n].flag == 2 are trimmed or chosen as
 * merge end points. aboute_spectres chains merge_spectre calls into "<nom_out>_full0.dat";
 * planck_correct reads that file and writes "_full.dat" after black-body weighting. find_continuum
 * smooths a spectrum into its upper envelope. The remaining methods repair listed image pixels and
 * shift image rows or columns by fractions of a pixel. Progress goes to a TextBox, and
 * Application.DoEvents keeps the window responsive.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
{
    partial class Eshel
    {
        /*****************************************************************************
        Découpage des ordres affichés après la correction de l'inclinaison
        *****************************************************************************/
        private Boolean crop_lambda2(string path, string gen_nom, double delta_lambda, ORDRE[] ordre,
                             ESHEL param, TextBox txtOut)
        {
            // Any exception is shown in a message box and becomes false. A failed load or save
            // also returns false at once, and orders already processed stay trimmed on disk.
            try
            {
                // i receives, by ref, the point count of the file ChargeSpectre just loaded.
                int m, n, i = 0;
                string fits_name;

                FileIO io = new FileIO();

                for (n = param.min_order; n <= param.max_order; n++)
                {
                    if (ordre[n].flag != 2) continue;

                    //les longueurs d'onde de l'objet sont dans le fichier
                    fits_name = path + gen_nom + "_" + n.ToString() + ".dat";

                    //Chargement du fichier de données
                    if (io.ChargeSpectre(fits_name, 2, ref i) != 0) return false;

                    // The columns are copied because io.spectre is replaced by a smaller array
                    // below, before the write.
                    double[] tab_wavelength = new double[i];
                    double[] tab_intensity = new double[i];
                    for (m = 0; m < i; m++)
                    {
                        tab_wavelength[m] = io.spectre[m, 0];
                        tab_intensity[m] = io.spectre[m, 1];
                    }
                    //On ne garde que les longeurs d'onde inf et sup modifiées par la valeur "delta_lambda"
                    double wvl1 = tab_wavelength[0] + delta_lambda;
                    // This assumes ascending wavelengths. Example: first 6500.0, last 6600.0,
                    // delta_lambda 5 keeps 6505.0 to 6595.0 inclusive. An empty file makes
                    // tab_wavelength[0] throw, which the catch turns into false. If delta_lambda
                    // exceeds half the range, no point survives and imax1 is 0.
                    double wvl2 = tab_wavelength[i - 1] - delta_lambda;

                    //On compte le nombre de données finales
                    int j = 0;
                    // The first pass only counts surviving points, so the output array can be
                    // sized exactly.
                    for (m = 0; m < i; m++)
                    {
                        if (wvl1 <= tab_wavelength[m] && tab_wavelength[m] <= wvl2) j++;
                    }

                    int imax1 = j;
                    // This array holds the trimmed data that SauveSpectre writes.
                    io.spectre = new double[imax1, 2];
                    j = 0;
                    for (m = 0; m < i; m++)
                    {
                        if (wvl1 <= tab_wavelength[m] && tab_wavelength[m] <= wvl2)
                        {
                            io.spectre[j, 0] = tab_wavelength[m];
                            io.spectre[j, 1] = tab_intensity[m];
                            j++;
                        }
                    }

                    // The trimmed result overwrites the file it was read from, so each call trims
                    // again from the current ends.
                    if (io.SauveSpectre(fits_name, imax1) != 0) return false;
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }


        /*****************************************************************************
        Correction du corps noir
        *****************************************************************************/
        public double compute_black_body(double lambda, double temperature)
        {
            // With these constants and lambda in micrometres, the result is c1 / λ^5 / (exp(c2 /
            // (λ T)) − 1).
            double c1 = 37398.76;   //3.741832d+18 = wvl^4*h*c*2PI  (h=6.6262d-34     c=2.99792d+08 (m/s))
            double c2 = 14387.69;   //1.438769d+04 = wvl*h*c/K_Boltz  (h=6.6262d-34     c=2.99792d+08 (m/s))
            // This converts Ångström to micrometres. Example: 6690 Å becomes 0.669. At T = 5000,
            // c2/λ/T ≈ 4.30, exp − 1 ≈ 72.8 and 0.669^5 ≈ 0.134, which gives about 3.8e3.
            lambda /= 10000;
            // A temperature of 0 makes the exponent infinite, so the result is 0.
            double intens = c1 / Math.Pow(lambda, 5) * (1.0 / (Math.Exp(c2 / lambda / temperature) - 1.0));
            return intens;
        }


        private bool planck_correct(string path, string entree, string sortie, double temperature, bool flag_process, TextBox txtOut)
        {
            // flag_process decides both the progress message and whether intensities are weighted.
            // The output file is written either way.
            if (flag_process)
            {
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Correction de la fonction de Planck... \r\n";
                else
                    txtOut.Text = txtOut.Text + "Planck function correction... \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            FileIO io = new FileIO();

            int ipx = 0;
            // The input is the merged file that aboute_spectres writes as "<nom_out>_full0.dat";
            // the output name uses sortie instead.
            string fits_name = path + entree + "_full0.dat";
            //Chargement du fichier de données
            if (io.ChargeSpectre(fits_name, 2, ref ipx) != 0) return false;

            // The columns are copied so the originals can be read while io.spectre is rewritten
            // below.
            double[] tab_wavelength = new double[ipx];
            double[] tab_intensity = new double[ipx];
            for (int w = 0; w < ipx; w++)
            {
                tab_wavelength[w] = io.spectre[w, 0];
                tab_intensity[w] = io.spectre[w, 1];
            }

            double black_body = 0, intens_ref = 0;
            int flag_ref = 0;

            //On recherche le point de référence à 6690 Angströms pour normaliser la Planck function
            for (int w = 0; w < ipx; w++)
            {
                // Wavelengths are truncated to hundredths, so a sample matches only if it lies in
                // [6690.00, 6690.01). If several samples match, the last one sets the reference.
                if ((int)(100.0 * tab_wavelength[w]) == (int)(6690.0 * 100.0))
                {
                    black_body = this.compute_black_body(tab_wavelength[w], temperature);
                    // Dividing by this product makes the weighted spectrum equal 1 at the
                    // reference sample.
                    intens_ref = tab_intensity[w] * black_body;
                    flag_ref = 1;
                }
            }
            // If no sample falls at the reference wavelength, the divisor is 1 and the output is
            // the raw intensity × B(λ,T).
            if (flag_ref == 0) intens_ref = 1.0;


            if (flag_process)
            {
                for (int w = 0; w < ipx; w++)
                {
                    black_body = this.compute_black_body(tab_wavelength[w], temperature);
                    // Each value becomes I(λ) · B(λ,T) / (I_ref · B(6690,T)). Example: a sample
                    // with the same intensity as the reference, where B is twice B(6690), becomes
                    // 2.
                    io.spectre[w, 1] = tab_intensity[w] * black_body / intens_ref;
                }
            }
            else
            {
                for (int w = 0; w < ipx; w++)
                {
                    black_body = this.compute_black_body(tab_wavelength[w], temperature);
                    // The intensities stay as loaded, so the output file is a renamed copy of the
                    // input.
                    io.spectre[w, 1] = tab_intensity[w];  //inchangé
                }
            }
            fits_name = path + sortie + "_full.dat";
            if (io.SauveSpectre(fits_name, ipx) != 0) return false;

            return true;
        }



        /*****************************************************************************
        Mise bout à bout des spectres avec interpolation sur les intervals de recouvrement
        *****************************************************************************/
        private bool aboute_spectres(string path, string nom_objet, string nom_out, ORDRE[] ordre, ESHEL param, TextBox txtOut)
        {

            // om ends as the lowest order flagged 2, or stays 1000 if none is flagged.
            int om = 1000;
            for (int n = param.min_order; n <= param.max_order; n++)
            {
                if (ordre[n].flag != 2) continue;
                om = n;
                break;
            }

            // op ends as the highest flagged order.
            int op = -1000;
            for (int n = param.min_order; n <= param.max_order; n++)
            {
                if (ordre[n].flag != 2) continue;
                op = n;
            }

            // The first merge pairs op with op − 1 whether or not order op − 1 is flagged.
            int on = op - 1;

            string fits_name = path + nom_objet + "_" + op.ToString() + ".dat";
            string fits_name_c = path + nom_objet + "_" + on.ToString() + ".dat";
            // This is the accumulator file. Every merge step reads it and rewrites it.
            string fits_name_abt = path + nom_out + "_full0.dat";

            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Fusion des ordres... \r\n";
            else
                txtOut.Text = txtOut.Text + "Merge the orders... \r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            // The first merge combines files op and op − 1 into the accumulator. A failure there
            // reports both names and stops.
            Application.DoEvents();

            //Mise-bout-à-bout des fichiers ordre à ordre
            if (!merge_spectre(fits_name, fits_name_c, fits_name_abt, param.compute_order_mergin))
            {
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Problème dans la fusion de " + fits_name + " et " + fits_name_c + " \r\n";
                else
                    txtOut.Text = txtOut.Text + "Problem during merging of " + fits_name + " and " + fits_name_c + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                return false;
            }

            // Every order number from op − 2 down to om is merged into the accumulator, flagged or
            // not, so a missing file fails the load. Example: flags on 32..45 give 45+44 first,
            // then 43 down to 32. If only one order is flagged, this loop does not run.
            for (int n = op - 2; n >= om; n--)
            {
                fits_name_c = path + nom_objet + "_" + n.ToString() + ".dat";

                // Input and output share a path. This works because merge_spectre reads both
                // inputs fully before it opens the writer.
                if (!merge_spectre(fits_name_abt, fits_name_c, fits_name_abt, param.compute_order_mergin))
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Problème dans la fusion de " + fits_name_abt + " et " + fits_name_c + " \r\n";
                    else
                        txtOut.Text = txtOut.Text + "Problem during mergin of " + fits_name_abt + " and " + fits_name_c + " \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    return false;
                }
                Application.DoEvents();
                // The stop request is checked after each merge, and the accumulator keeps the
                // orders merged so far.
                if (Form1.StopPgm == true)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    else
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
            }
            return true;

        }



        /// <summary>
        /// Both files are loaded through one FileIO, so the first is copied out before the second
        /// overwrites io.spectre. Samples whose wavelengths agree in hundredths are averaged. All
        /// other samples are copied unchanged: first those of nom1 in their order, then those of
        /// nom2.
        /// </summary>
        public bool merge_spectre(string nom1, string nom2, string sortie, bool OrderMerging)
        {
            double moy = 0;
            double[] tab_wavelength1, tab_wvl2;
            double[] tab_intensity1, tamp2;

            FileIO io = new FileIO();
            int nlambda1 = 0;
            //Chargement du fichier de données
            if (io.ChargeSpectre(nom1, 2, ref nlambda1) != 0) return false;

            tab_wavelength1 = new double[nlambda1];
            tab_intensity1 = new double[nlambda1];
            int m;
            for (m = 0; m < nlambda1; m++)
            {
                tab_wavelength1[m] = io.spectre[m, 0];
                tab_intensity1[m] = io.spectre[m, 1];
            }

            int nlambda2 = 0;
            if (io.ChargeSpectre(nom2, 2, ref nlambda2) != 0) return false;

            tab_wvl2 = new double[nlambda2];
            tamp2 = new double[nlambda2];
            for (m = 0; m < nlambda2; m++)
            {
                tab_wvl2[m] = io.spectre[m, 0];
                tamp2[m] = io.spectre[m, 1];
            }

            //Recherche des longueurs d'onde communes aux deux tableaux
            double sum1 = 0, sum2 = 0;
            int cpt = 0, flag = 0;
            // The first pass sums both intensities over every matching pair. It compares every
            // sample of one file with every sample of the other, O(n1·n2).
            for (int w1 = 0; w1 < nlambda1; w1++)
            {
                for (int w2 = 0; w2 < nlambda2; w2++)
                {
                    if ((int)(tab_wavelength1[w1] * 100.0) == (int)(tab_wvl2[w2] * 100.0))
                    {
                        if (flag == 0)
                        {
                            flag = 1;
                        }
                        sum1 += tab_intensity1[w1];
                        sum2 += tamp2[w2];
                        cpt++;
                    }
                }
            }
            double ratio = 0;
            // When OrderMerging is set, ratio scales the second spectrum to the first's level over
            // the overlap. Example: sum1 = 200 and sum2 = 100 give ratio 2. With no overlap, sum2
            // is 0 and the ratio stays 1.
            if (OrderMerging && sum2 != 0) ratio = sum1 / sum2; else ratio = 1;

            // The writer opens sortie only after both inputs are in memory, so sortie may name one
            // of them.
            StreamWriter sw = new StreamWriter(sortie);
            string buffer;
            for (int w1 = 0; w1 < nlambda1; w1++)
            {
                int flags = 0;
                for (int w2 = 0; w2 < nlambda2; w2++)
                {
                    if ((int)(tab_wavelength1[w1] * 100.0) == (int)(tab_wvl2[w2] * 100.0))
                    {
                        // -32000 marks a sample already used, so each sample enters at most one
                        // average. A real intensity of exactly -32000 counts as used.
                        if (tab_intensity1[w1] != -32000 && tamp2[w2] != -32000)
                        {
                            // Once tab_intensity1[w1] is marked, later matches for the same w1
                            // fail the test, so moy comes from the first unused match.
                            moy = (tab_intensity1[w1] + tamp2[w2] * ratio) / 2.0;
                            tab_intensity1[w1] = -32000;
                            tamp2[w2] = -32000;
                            flags = 1;
                        }
                    }
                }
                // flags tells whether this sample took part in an average, in which case the
                // averaged value moy is written instead of the raw one.
                if (flags == 0)
                    buffer = tab_wavelength1[w1].ToString() + " " + tab_intensity1[w1].ToString();
                else
                    buffer = tab_wavelength1[w1].ToString() + " " + moy.ToString();
                sw.WriteLine(buffer);
            }
            // Unmatched samples of the second spectrum are appended after the first, scaled by
            // ratio. The file is not re-sorted by wavelength.
            for (int w2 = 0; w2 < nlambda2; w2++)
            {
                if (tamp2[w2] != -32000)
                {
                    double val = tamp2[w2] * ratio;
                    buffer = tab_wvl2[w2].ToString() + " " + val.ToString();
                    sw.WriteLine(buffer);
                }
            }
            sw.Flush();
            sw.Close();
            return true;
        }

        /*****************************************************************************
        Evaluation du continuum d'un spectre
        *****************************************************************************/
        internal bool find_continuum(string path, string n_spectre, string n_continuum, TextBox txtOut)
        {
            int ipx = 0;
            // ntrie is the smoothing window passed to smthMovingAverage. iterations is the number
            // of envelope passes.
            int ntrie = 281;
            int iterations = 80;
            // This message is always in French, whatever Global.LANGUAGE says.
            txtOut.Text = txtOut.Text + "Evaluation du continuum... \r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            FileIO io = new FileIO();
            string fits_name = path + n_spectre + ".dat";

            //Chargement du fichier de données
            if (io.ChargeSpectre(fits_name, 2, ref ipx) != 0) return false;

            double[] tab_intensity1 = new double[ipx];
            double[] tab_intensity = new double[ipx];
            double[] tab_wavelength = new double[ipx];
            double[] tab_work = new double[ipx];
            double[] moy = new double[ipx];
            MathUtil mu = new MathUtil();

            int w;
            for (w = 0; w < ipx; w++)
            {
                tab_wavelength[w] = io.spectre[w, 0];
                tab_intensity1[w] = tab_intensity[w] = io.spectre[w, 1];
                tab_work[w] = 1;
            }

            // The wavelengths are shifted to start at 0 and are restored before saving.
            double wl_deb = tab_wavelength[0];
            for (w = 0; w < ipx; w++)
            {
                tab_wavelength[w] = tab_wavelength[w] - wl_deb;
            }

            // A non-zero return from smthMovingAverage is treated as failure and ends the
            // evaluation.
            int res = mu.smthMovingAverage(ipx, ntrie, moy);
            if (res != 0)
            {
                MessageBox.Show("Problème d'ajustement (fonction MovingAverage)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Each pass raises every point to at least the current smoothed curve, copies the
            // result into moy and smooths moy in place again. Dips such as absorption lines are
            // filled in, so the curve climbs toward an upper envelope. Example: a point at 0.4
            // under a curve at 0.9 becomes 0.9; points above the curve keep their value.
            for (int w_iteration = 0; w_iteration < iterations; w_iteration++)
            {
                for (w = 0; w < ipx; w++)
                {
                    if (tab_intensity[w] < moy[w]) tab_intensity[w] = moy[w];
                }
                for (w = 0; w < ipx; w++) moy[w] = tab_intensity[w];
                res = mu.smthMovingAverage(ipx, ntrie, moy);
                if (res != 0)
                {
                    MessageBox.Show("Problème d'ajustement (fonction MovingAverage)", "Reshel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            for (w = 0; w < ipx; w++)
            {
                // The wavelength offset is added back, and the final smoothed curve is stored as
                // the continuum.
                io.spectre[w, 0] = tab_wavelength[w] + wl_deb;
                io.spectre[w, 1] = moy[w];
            }

            fits_name = path + n_continuum + ".dat";
            if (io.SauveSpectre(fits_name, ipx) != 0) return false;
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Ecriture du fichier : " + fits_name + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Write file : " + fits_name + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            return true;
        }


        /*****************************************************************************
        Correction des pixels chauds ou froids sur l'image d'eshel 
        *****************************************************************************/
        public bool Cosmic(string path, string subpath, ref IMAGE p, string nom_cosme)
        {
            try
            {
                // Each non-blank line of the list must hold exactly three fields separated by
                // spaces or tabs: a type, x and y.
                string cosme_name = path + subpath + nom_cosme + ".lst";
                StreamReader sw = new StreamReader(cosme_name);
                int numero, x, y;
                int cold = 3;
                string[] words;

                char[] separators = { ' ', '\t' };
                Processing process = new Processing();

                int[] cosmetique = new int[8];
                numero = 0;

                string buffer;
                while (true)
                {
                    buffer = sw.ReadLine();
                    if (buffer == null) break;
                    buffer = buffer.Trim(); if (buffer.Length == 0) continue;
                    words = buffer.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    // A line with another field count aborts with false. Pixels already corrected
                    // by earlier lines stay changed in p.
                    if (words.Length != cold)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + cold.ToString());
                        sw.Close();
                        sw.Dispose();
                        return false;
                    }
                    string format = words[0];
                    // Only lines of type P or p are applied. Lines of any other type are read and
                    // skipped.
                    if (format.CompareTo("P") == 0 || format.CompareTo("p") == 0)
                    {
                        x = Convert.ToInt32(words[1]);
                        y = Convert.ToInt32(words[2]);
                        // Coordinates are 1-based. Pixels on or near the border fail this test and
                        // are silently skipped, so all eight neighbours below exist.
                        if (x > 2 && y > 2 && x < p.imax - 2 && y < p.jmax - 2)
                        {
                            // Example: x = 10, y = 5, imax = 100 gives yx = 9 + 400 = 409.
                            int yx = x - 1 + (y - 1) * p.imax;
                            // These are the eight neighbours of the pixel, without the pixel
                            // itself.
                            cosmetique[0] = p.pic[yx - p.imax - 1];
                            cosmetique[1] = p.pic[yx - 1];
                            cosmetique[2] = p.pic[yx + p.imax - 1];
                            cosmetique[3] = p.pic[yx - p.imax];
                            cosmetique[4] = p.pic[yx + p.imax];
                            cosmetique[5] = p.pic[yx - p.imax + 1];
                            cosmetique[6] = p.pic[yx + 1];
                            cosmetique[7] = p.pic[yx + p.imax + 1];
                            // The pixel takes the value that Processing.hmedian returns for its
                            // neighbours. Lines are applied in order, so a later pixel may use
                            // neighbours corrected earlier.
                            p.pic[yx] = process.hmedian(ref cosmetique);
                        }
                    }
                    numero++;
                }
                sw.Close();
                sw.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }




        /*****************************************************************************
        Translation d'un colonne d'une image telle que produite avec l'instrument ESHEL/C
        buf_entree = matrice d'entree
        imax=nb de colonnes de l'image
        jmax=nb de lignes de l'image
        colonne= la ligne à transloader...
        delta_y = le offset de la translation
        ordre = contient les structure des ordres
        n = numéro de l'ordre à manipuler
        buf_sortie = matrice de sortie
        imax_result = nb de colonnes de la matrice de sortie
        jmax_result = nb de lignes de la matrice de sortie
        *****************************************************************************/

        private void translate_col_eshel(int[] buf_entree, int imax, int jmax, int colonne, double delta_y, ORDRE[] ordre, int n,
                                         int[] buf_result, int imax_result, int jmax_result, int mode)
        {
            int i, j, k, jmid, jmin, jmax_loc, jmax_loc_result;
            int[] tamp_loc;
            double val, fractional;

            jmax_loc_result = jmax_result;
            // The output window has jmax_result rows centred on the order's pos_y, and jmid equals
            // jmax_result. Example: pos_y = 500, jmax_result = 40 reads rows 480..519 into 40
            // output rows.
            jmin = ordre[n].pos_y - jmax_loc_result / 2;
            jmax_loc = jmin + jmax_loc_result;
            jmid = jmax_loc - jmin;

            tamp_loc = new int[jmid];

            if (mode == 0)
            {	//Linear    
                val = 0;
                for (j = jmin, i = 0; j < jmax_loc; j++, i++)
                {
                    // Output row j samples source row j − delta_y, so the content moves by
                    // +delta_y. Example: delta_y = 2.3 and j = 480 give 477.7, so k = 477 and the
                    // fraction is 0.7.
                    fractional = j - delta_y;
                    k = (int)fractional;
                    // Samples whose neighbours fall outside the source get 0.
                    if (k >= 0 && k + 1 < jmax - 1)
                    {
                        int pos = k * imax + colonne;
                        fractional = fractional - k;
                        double y1 = (double)buf_entree[pos];
                        double y2 = (double)buf_entree[pos + imax];
                        val = (double)y1 + fractional * ((double)y2 - (double)y1);
                    }
                    else val = 0;
                    // Adding 0.5 before the cast rounds non-negative values to the nearest
                    // integer.
                    tamp_loc[i] = (int)(val + 0.5);
                }
                // Row i of the window goes into column colonne of buf_result, with row stride
                // imax_result. The same column index is used in both images. An unknown mode
                // writes nothing.
                for (i = 0; i < jmid; i++) buf_result[i * imax_result + colonne] = tamp_loc[i];
                return;
            }

            if (mode == 1)
            {
                double ax, bx, cx;
                double diffxl, diffx2l, diffx2;
                double p1, m1, p2, m2;

                //Hermite full row algorithm
                val = 0;
                for (j = jmin, i = 0; j < jmax_loc; j++, i++)
                {
                    fractional = j - delta_y;
                    k = (int)fractional;
                    // The cubic modes read rows k−1 to k+2, hence the tighter bounds.
                    if (k >= 1 && k + 2 < jmax - 1)
                    {
                        ax = -0.5;
                        bx = 0.0;
                        cx = 0.5;
                        fractional = fractional - k;
                        int pos = k * imax + colonne;
                        double y0 = (double)buf_entree[pos - imax];
                        double y1 = (double)buf_entree[pos];
                        double y2 = (double)buf_entree[pos + imax];
                        double y3 = (double)buf_entree[pos + 2 * imax];

                        diffx2 = fractional * fractional;
                        diffxl = fractional;
                        diffx2l = diffx2 * fractional;
                        // These tangents use the tension/bias/continuity form with tension −0.5,
                        // bias 0 and continuity 0.5. This gives p1 = 0.375(y1−y0) + 1.125(y2−y1)
                        // and p2 = 1.125(y2−y1) + 0.375(y3−y2).
                        p1 = (y1 - y0) * (1 + bx) * (1 - ax) * (1 - cx) / 2;
                        p1 += (y2 - y1) * (1 - bx) * (1 - ax) * (1 + cx) / 2;
                        p2 = (y2 - y1) * (1 + bx) * (1 - ax) * (1 + cx) / 2;
                        p2 += (y3 - y2) * (1 - bx) * (1 - ax) * (1 - cx) / 2;
                        // m1, m4, m2 and m3 are the cubic Hermite basis weights for y1, y2 and the
                        // two tangents. At fraction 0 the value is y1; at fraction 1 it is y2.
                        m1 = 2.0 * diffx2l - 3.0 * diffx2 + 1;
                        m2 = diffx2l - 2.0 * diffx2 + diffxl;
                        double m3 = diffx2l - diffx2;
                        double m4 = -2.0 * diffx2l + 3 * diffx2;

                        val = m1 * y1 + m2 * p1 + m3 * p2 + m4 * y2;
                    }
                    else val = 0;
                    tamp_loc[i] = (int)(val + 0.5);
                }
                for (i = 0; i < jmid; i++) buf_result[i * imax_result + colonne] = tamp_loc[i];
                return;
            }

            if (mode == 2)
            {	//cubic convolution (Keys 1981)
                val = 0;
                for (j = jmin, i = 0; j < jmax_loc; j++, i++)
                {
                    fractional = j - delta_y;
                    k = (int)fractional;
                    if (k >= 1 && k + 2 < jmax - 1)
                    {
                        fractional = fractional - k;
                        double fractional2 = fractional * fractional;

                        int pos = k * imax + colonne;
                        double y0 = buf_entree[pos - imax];
                        double y1 = buf_entree[pos];
                        double y2 = buf_entree[pos + imax];
                        double y3 = buf_entree[pos + 2 * imax];

                        // This cubic passes through y1 at fraction 0 and through y2 at fraction 1,
                        // with slope y2 − y0 at y1.
                        double a = y3 - y2 - y0 + y1;
                        double b = y0 - y1 - a;
                        double c = y2 - y0;
                        double d = y1;

                        val = a * fractional * fractional2 + b * fractional2 + c * fractional + d;
                    }
                    else val = 0;
                    tamp_loc[i] = (int)(val + 0.5);
                }
                for (i = 0; i < jmid; i++) buf_result[i * imax_result + colonne] = tamp_loc[i];
                return;
            }

            if (mode == 3)
            {	//7x3 spline4
                val = 0;
                for (j = jmin, i = 0; j < jmax_loc; j++, i++)
                {
                    fractional = j - delta_y;
                    k = (int)fractional;
                    if (k >= 1 && k + 2 < jmax - 1)
                    {
                        fractional = fractional - k;
                        double fractional2 = fractional * fractional;

                        int pos = k * imax + colonne;
                        double y0 = buf_entree[pos - imax];
                        double y1 = buf_entree[pos];
                        double y2 = buf_entree[pos + imax];
                        double y3 = buf_entree[pos + 2 * imax];

                        // These are the Catmull–Rom coefficients. Example: fraction 0.5 with
                        // y0..y3 = 0, 0, 10, 10 gives 5.
                        double a = (-0.5) * y0 + 1.5 * y1 - 1.5 * y2 + 0.5 * y3;
                        double b = y0 - 2.5 * y1 + 2.0 * y2 - 0.5 * y3;
                        double c = -0.5 * y0 + 0.5 * y2;
                        double d = y1;

                        val = a * fractional * fractional2 + b * fractional2 + c * fractional + d;
                    }
                    else val = 0;
                    tamp_loc[i] = (int)(val + 0.5);
                }
                for (i = 0; i < jmid; i++) buf_result[i * imax_result + colonne] = tamp_loc[i];
                return;
            }
        }


        /*****************************************************************************
        Translation d'un ligne d'une image
        p = matrice en entrée
        imax=nb de colonnes de l'image
        jmax=nb de lignes de l'image
        ligne= la ligne à transloader...
        delta_x = le offset de la translation
        *****************************************************************************/
        private void translate_line_eshel(int[] p, int imax, int jmax, int line, double delta_x, int mode)
        {
            int i;
            int[] tamp;
            double val;

            // Results go to a temporary buffer first. Writing in place would make later samples
            // read values already shifted.
            tamp = new int[imax];

            if (mode == 0)
            {	//Linear    
                val = 0;
                for (i = 0; i < imax; i++)
                {
                    // Example: delta_x = 1.5 and i = 10 read position 8.5, so k = 8 and linear
                    // mode averages columns 8 and 9 of this row.
                    double j = i - delta_x;
                    int k = (int)j;
                    if (k >= 0 && k + 1 < imax - 1)
                    {
                        int pos = line * imax + k;
                        double fractional = j - k;
                        double y1 = p[pos];
                        double y2 = p[pos + 1];
                        val = y1 + fractional * (y2 - y1);
                    }
                    else val = 0;
                    tamp[i] = (int)(val + 0.5);
                }
                for (i = 0; i < imax; i++) p[line * imax + i] = tamp[i];
                return;
            }

            if (mode == 1)
            {
                double ax, bx, cx;
                double diffxl, diffx2l, diffx2;
                double p1, m1, p2, m2;

                //Hermite full row algorithm
                val = 0;
                for (i = 0; i < imax; i++)
                {
                    double j = i - delta_x;
                    int k = (int)j;
                    if (k >= 1 && k + 2 < imax - 1)
                    {
                        // With tension 0.35 and bias and continuity 0, both weights are 0.325, so
                        // p1 = 0.325(y2−y0) and p2 = 0.325(y3−y1).
                        ax = 0.35;
                        bx = 0;
                        cx = 0;
                        double fractional = j - k;
                        int pos = line * imax + k;
                        double y0 = p[pos - 1];
                        double y1 = p[pos];
                        double y2 = p[pos + 1];
                        double y3 = p[pos + 2];

                        diffx2 = fractional * fractional;
                        diffxl = fractional;
                        diffx2l = diffx2 * fractional;
                        p1 = (y1 - y0) * (1 + bx) * (1 - ax) * (1 - cx) / 2;
                        p1 += (y2 - y1) * (1 - bx) * (1 - ax) * (1 + cx) / 2;
                        p2 = (y2 - y1) * (1 + bx) * (1 - ax) * (1 + cx) / 2;
                        p2 += (y3 - y2) * (1 - bx) * (1 - ax) * (1 - cx) / 2;
                        m1 = 2.0 * diffx2l - 3.0 * diffx2 + 1;
                        m2 = diffx2l - 2.0 * diffx2 + diffxl;
                        double m3 = diffx2l - diffx2;
                        double m4 = -2.0 * diffx2l + 3 * diffx2;

                        val = m1 * y1 + m2 * p1 + m3 * p2 + m4 * y2;
                    }
                    else val = 0;
                    tamp[i] = (int)(val + 0.5);
                }
                // The shifted row replaces the original in p. Out-of-range samples become 0.
                for (i = 0; i < imax; i++) p[line * imax + i] = tamp[i];
                return;
            }

            if (mode == 2)
            {	//cubic convolution (Keys 1981)
                val = 0;
                for (i = 0; i < imax; i++)
                {
                    double j = i - delta_x;
                    int k = (int)j;
                    if (k >= 1 && k + 2 < imax - 1)
                    {
                        double fractional = j - k;
                        double fractional2 = fractional * fractional;

                        int pos = line * imax + k;
                        double y0 = p[pos - 1];
                        double y1 = p[pos];
                        double y2 = p[pos + 1];
                        double y3 = p[pos + 2];

                        double a = y3 - y2 - y0 + y1;
                        double b = y0 - y1 - a;
                        double c = y2 - y0;
                        double d = y1;

                        val = a * fractional * fractional2 + b * fractional2 + c * fractional + d;
                    }
                    else val = 0;
                    tamp[i] = (int)(val + 0.5);
                }
                for (i = 0; i < imax; i++) p[line * imax + i] = tamp[i];
                return;
            }

            if (mode == 3)
            {	//7x3 spline4
                val = 0;
                for (i = 0; i < imax; i++)
                {
                    double j = i - delta_x;
                    int k = (int)j;
                    if (k >= 1 && k + 2 < imax - 1)
                    {
                        double fractional = j - k;
                        double fractional2 = fractional * fractional;

                        int pos = line * imax + k;
                        double y0 = p[pos - 1];
                        double y1 = p[pos];
                        double y2 = p[pos + 1];
                        double y3 = p[pos + 2];

                        double a = (-0.5) * y0 + 1.5 * y1 - 1.5 * y2 + 0.5 * y3;
                        double b = y0 - 2.5 * y1 + 2.0 * y2 - 0.5 * y3;
                        double c = -0.5 * y0 + 0.5 * y2;
                        double d = y1;

                        val = a * fractional * fractional2 + b * fractional2 + c * fractional + d;
                    }
                    else val = 0;
                    tamp[i] = (int)(val + 0.5);
                }
                for (i = 0; i < imax; i++) p[line * imax + i] = tamp[i];
                return;
            }
        }


        /*****************************************************************************
        *****************************************************************************/
        private int hmedian(ref int[] data)
        {
            // The caller's array is sorted in place. For an even length the upper middle is
            // returned: 8 values 1..8 give 5. An empty array throws.
            Array.Sort(data);
            return (data[data.Length / 2]);
        }
        /*****************************************************************************
        *****************************************************************************/
        public double hsigma(ref int[] data)
        {
            // This is the population standard deviation, sqrt(E[x²] − E[x]²). Example:
            // {2,4,4,4,5,5,7,9} gives sqrt(29 − 25) = 2.
            double moy = 0, moy2 = 0, val, sigma;

            for (int j = 0; j < data.Length; j++)
            {
                val = data[j];
                moy += val;
                moy2 += val * val;
            }
            moy = moy / data.Length;
            double v1 = moy2 / data.Length;
            double v2 = moy * moy;
            // Abs stops rounding from producing a tiny negative variance before the square root.
            // An empty array gives NaN from 0/0.
            double v3 = Math.Abs(v1 - v2);
            sigma = Math.Sqrt(v3);
            return (sigma);
        }
    }
}
