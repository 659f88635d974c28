/*
 * Measures stellar radial velocities and orbital signals from spectra and from velocity tables.
 * ComputeRV loads an observed spectrum and a template spectrum and velocity-shifts each with
 * ShiftSpectral. It then crops both to their shared wavelength range, resamples them onto a grid
 * with a constant velocity step, and hands them to ComputeCorrel, which correlates, plots and fits
 * the peak. The appel_correl_CCF methods take another route: padd_CCF pads a spectrum, correl_CCF
 * sums flux through weighted mask windows over a velocity grid, and RV_CCF with Fit_CCF fits a
 * Gaussian to the result. ComputePeriod, ComputePhase and ComputeEphemeride work on time/velocity
 * tables. The entry points that take a TextBox report progress to it and write their results as
 * text files under path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace dalsavan
{
    /// <summary>
    /// The class keeps no fields. Each method creates the FileIO, Processing, MathUtil or MathLib
    /// helpers it needs, and results leave through ref parameters, the txtOut box, the Graphics
    /// surface or files built from path.
    /// </summary>
    class Exoplanete
    {
        /// <summary>
        /// Returns false, leaving rv and rv2 unchanged, when a file is missing or when a load,
        /// shift, save or correlation step fails. The resampling below spaces consecutive points by
        /// step_ccf km/s, so rv is the lag fitted by ComputeCorrel multiplied by step_ccf. rv2 is
        /// computed the same way from the integer maximum of the correlation. Both inputs are read
        /// as path + name + Global.FITS, and the debug and result files written into path have
        /// names starting with @.
        /// </summary>
        public bool ComputeRV(string path,
                              string spectre,
                              string reference,
                              double largeur_ccf,
                              double step_ccf,
                              double Vh1,
                              double Vh2,
                              ref double rv,
                              ref double rv2,
                              TextBox txtOut,
                              Graphics g,
                              int w,
                              int h)
        {
            // Both helpers live only for this call. This FileIO loads the two FITS spectra, while
            // a separate FileIO created further down writes the debug files.
            FileIO fileIO = new FileIO();
            Processing processing = new Processing();

            // With padding 0 the frame covers the whole w by h surface; the -1 keeps the
            // rectangle's right and bottom edges inside it.
            int padding = 0;
            int widthNorm = w - padding * 2 - 1;
            int heightNorm = h - padding * 2 - 1;
            Pen pen = new Pen(Color.Blue);
            // The surface is cleared before any file is checked, so a failed run leaves an empty
            // framed plot rather than the previous one.
            g.Clear(Color.White);
            // Dessine le cadre
            g.DrawRectangle(pen, padding, padding, widthNorm, heightNorm);


            // Vh1 shift observé
            string source = path + spectre + Global.FITS;
            // A missing observed spectrum is reported in French or English, depending on
            // Global.LANGUE, and stops the run before anything is read.
            if (!File.Exists(source))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Profil " + source + " non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("File " + source + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Pas de 15 pour Delta lambda (=atlas) et 4 pour Delta lambda_BF (=reference (BF))
            double[,] spectre1 = new double[1, 1];
            // ChargeSpectreFits replaces spectre1 with the loaded data. The code below reads row 0
            // as wavelength and row 1 as flux, so the 1×1 placeholder is never indexed when the
            // load succeeds.
            if (!fileIO.ChargeSpectreFits(source, ref spectre1))
                return false;
            int longeur_profil1 = spectre1.GetLength(1);

            // On shift le spectre de Vh1
            if (!ShiftSpectral(spectre1, Vh1))
                return false;

            // Vh2 shift de reference (template)
            source = path + reference + Global.FITS;
            // The template file goes through the same existence check as the observed one, and is
            // then shifted by Vh2 instead of Vh1.
            if (!File.Exists(source))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Profil " + source + " non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("File " + source + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Placeholder, replaced by the template spectrum when the load succeeds.
            double[,] spectre2 = new double[1, 1];
            if (!fileIO.ChargeSpectreFits(source, ref spectre2))
                return false;
            int longeur_profil2 = spectre2.GetLength(1);

            // On shift le spectre de Vh2
            if (!ShiftSpectral(spectre2, Vh2))
                return false;

            // On prend le spectre de reference et on éditer les regions overlap arroudi du spectre observeur
            double[,] spectre3 = new double[1, 1];
            // SameBase2 fills spectre3 from spectre1 and spectre2. The loops below index spectre3
            // with spectre1's column count n and compare their wavelengths column by column, so
            // they rely on the two arrays sharing the same columns.
            processing.SameBase2(spectre1, spectre2, ref spectre3, true);


            // n bounds every scan below, for spectre3 as well as for spectre1.
            int n = spectre1.GetLength(1);

            int i = 0, j = 0, k = 0;
            // Skips leading flux values of -32000, the marker ShiftSpectral writes where the
            // shifted data do not reach. The scan stops at n-1, so an all-marker spectrum cannot
            // run off the end.
            for (i = 0; spectre1[1, i] == -32000 && i < (n - 1); i++)
            {
            }
            j = i;
            k = 0;
            // Counts the contiguous run of real values after the leading markers. Because of the j
            // < n-1 test, the final column is never counted. With flux -32000,-32000,5,6,7,-32000
            // (n = 6), i = 2 and k = 3; with no markers at all, i = 0 and k = n-1.
            while ((spectre1[1, j] != -32000) && (j < (n - 1)))
            {
                j = j + 1;
                k = k + 1;
            }
            // profil1 holds only that run, re-indexed from 0, so profil1[0,0] and
            // profil1[0,taille1-1] are its first and last wavelengths. An empty run gives a
            // zero-length array, and the taille1-1 index below then throws out of ComputeRV, which
            // has no try block.
            double[,] profil1 = new double[2, k];
            int taille1 = k;

            for (j = 0; j < k; j++)
            {
                profil1[0, j] = spectre1[0, j + i];
                profil1[1, j] = spectre1[1, j + i];
            }


            // The same marker trimming is applied to spectre3, giving profil3 and taille3.
            i = 0; j = 0; k = 0;
            for (i = 0; spectre3[1, i] == -32000 && i < (n - 1); i++)
            {
            }

            j = i;
            k = 0;
            while ((spectre3[1, j] != -32000) && (j < (n - 1)))
            {
                j = j + 1;
                k = k + 1;
            }
            double[,] profil3 = new double[2, k];
            int taille3 = k;

            for (j = 0; j < k; j++)
            {
                profil3[0, j] = spectre3[0, j + i];
                profil3[1, j] = spectre3[1, j + i];
            }

            /*
             *  On somme les profils et on estreint a la somme em 
             * regardant les delimietes des profils somme. 
             */
            double lambda_min_somme;
            double lambda_max_somme;

            // The common range starts at the later of the two first wavelengths.
            if (profil1[0, 0] < profil3[0, 0])
            {
                lambda_min_somme = profil3[0, 0];
            }
            else
            {
                lambda_min_somme = profil1[0, 0];
            }

            // The common range ends at the earlier of the two last wavelengths. Example: profil1
            // covering 6500 to 6600 and profil3 covering 6502 to 6598 give a range of 6502 to
            // 6598.
            if (profil1[0, taille1 - 1] > profil3[0, taille3 - 1])
            {
                lambda_max_somme = profil3[0, taille3 - 1];
            }
            else
            {
                lambda_max_somme = profil1[0, taille1 - 1];
            }

            // curseur becomes the first column where both spectra lie strictly above
            // lambda_min_somme, then moves padding_pixel (10) columns further in. If no column
            // qualifies, curseur stays 0 and becomes 10.
            int padding_pixel = 10;
            int curseur = 0;
            for (int z = 0; z < n; z++)
            {
                if ((spectre1[0, z] > (lambda_min_somme)) && (spectre3[0, z] > lambda_min_somme))
                {
                    curseur = z;
                    break;
                }
            }
            curseur = curseur + padding_pixel;
            taille1 = 0;
            // taille1 counts every column from curseur onward whose two wavelengths are both below
            // lambda_max_somme. Example: a first qualifying column of 100 gives curseur 110; if
            // columns 110 to 599 pass the test, taille1 = 490 - 10 = 480, so columns 110 to 589
            // are used.
            for (int z = curseur; z < n; z++)
            {
                if ((spectre1[0, z] < (lambda_max_somme)) && (spectre3[0, z] < lambda_max_somme))
                {
                    taille1 = taille1 + 1;
                }
            }
            // Removing padding_pixel again trims the right end. A count of 10 or less leaves
            // taille1 at zero or below, and the allocations or the taille1-1 index below then
            // throw.
            taille1 = taille1 - padding_pixel;

            // Both cropped profiles take the same column indices from spectre1 and spectre3, so
            // point k of one lines up with point k of the other.
            double[,] profil1_correl = new double[2, taille1];
            double[,] profil3_correl = new double[2, taille1];
            k = 0;
            for (int z = curseur; z < taille1 + curseur; z++)
            {
                profil1_correl[0, k] = spectre1[0, z];
                profil1_correl[1, k] = spectre1[1, z];
                profil3_correl[0, k] = spectre3[0, z];
                profil3_correl[1, k] = spectre3[1, z];
                k = k + 1;
            }


            // Enregistre pur test (base longueur d'onde)

            FileIO test = new FileIO();
            // FileIO.spectre is laid out point by point ([point, 0] x, [point, 1] y), the
            // transpose of the [row, column] spectra above. The same array is reused for both
            // wavelength-base files because each has taille1 points.
            test.spectre = new double[taille1, 2];

            // The cropped observed profile, still indexed by wavelength, goes to @correl1.dat in
            // path.
            string nom_out = path + "@correl1" + ".dat";
            if (Global.LANGUE == "FR")
                txtOut.Text = (txtOut.Text + "Sauvegarde de : " + nom_out + " (base en longueur d'onde)\r\n");
            else
                txtOut.Text = (txtOut.Text + "Save : " + nom_out + " (wavelength base)\r\n");
            // Moving the caret to the end and scrolling keeps the newest line visible.
            // Application.DoEvents lets the form repaint while this long computation holds the UI
            // thread.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            for (int z = 0; z < taille1; z++)
            {
                test.spectre[z, 0] = profil1_correl[0, z];
                test.spectre[z, 1] = profil1_correl[1, z];
            }
            // A nonzero return from SauveSpectre aborts the whole measurement with false.
            if (test.SauveSpectre(nom_out, taille1) != 0)
                return false;

            // @correl2.dat receives the cropped template, on the same wavelengths as @correl1.dat.
            nom_out = path + "@correl2" + ".dat";
            if (Global.LANGUE == "FR")
                txtOut.Text = (txtOut.Text + "Sauvegarde de : " + nom_out + " (base en longueur d'onde)\r\n");
            else
                txtOut.Text = (txtOut.Text + "Save : " + nom_out + " (wavelength base)\r\n");
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            for (int z = 0; z < taille1; z++)
            {
                test.spectre[z, 0] = profil3_correl[0, z];
                test.spectre[z, 1] = profil3_correl[1, z];
            }
            if (test.SauveSpectre(nom_out, taille1) != 0)
                return false;

            // Base longueur d'onde -> base vitesse radiale

            // Construction de la base en velocité a partir de la base en longueur d'onde

            double first_lambda_corr = profil1_correl[0, 0];
            // Both limits of the velocity grid come from the observed profile, which shares its
            // columns with the template.
            double last_lambda_corr = profil1_correl[0, taille1 - 1];
            // range_ccf is the velocity step in km/s between grid points; at the end it also
            // converts correlation lags back to km/s.
            double range_ccf = step_ccf;
            // Speed of light in km/s, so step_ccf and the returned velocities are in km/s.
            double c__ = 299792.458;
            // A = c·ln(last/first)/step is the number of step_ccf-sized velocity steps spanning
            // the range. Example: 6500 to 6600 with step 1 gives ln(1.01538) ≈ 0.015267, so A ≈
            // 4577.
            double A = c__ * Math.Log(last_lambda_corr / first_lambda_corr) / range_ccf;
            // d_vel simplifies to c/step_ccf, so (z - B)/d_vel advances by step_ccf/c per grid
            // point.
            double d_vel = A / Math.Log(last_lambda_corr / first_lambda_corr);
            // B is chosen so that z = 0 maps back to first_lambda_corr: exp((0 - B)/d_vel) =
            // exp(ln(first)) = first.
            double B = -A * Math.Log(first_lambda_corr) / Math.Log(last_lambda_corr / first_lambda_corr);

            // Spline on profil1_correl
            int n_wave1 = taille1;

            // x and y are the spline knots, and b, c and d receive the cubic coefficients from
            // spline. seval needs all five arrays together, so they are kept side by side.
            double[] x = new double[n_wave1];
            double[] y = new double[n_wave1];
            double[] b = new double[n_wave1];
            double[] c = new double[n_wave1];
            double[] d = new double[n_wave1];

            for (int z = 0; z < n_wave1; z++)
            {
                x[z] = profil1_correl[0, z];
                y[z] = profil1_correl[1, z];
            }

            MathUtil mathUtil = new MathUtil();
            // Fits a cubic spline through the cropped observed profile so it can be sampled at
            // wavelengths that fall between its pixels.
            mathUtil.spline(n_wave1, x, y, b, c, d);

            // nb_points stops one short of (int)A, so the last sampled wavelength stays inside the
            // knot range. With A ≈ 4577 the grid has 4576 points.
            int nb_points = ((int)A) - 1;
            double[] new_profil1 = new double[nb_points];
            for (int z = 0; z < nb_points; z++)
            {
                // Despite its name, vel is a wavelength, first_lambda_corr·exp(z·step_ccf/c). Each
                // point is step_ccf km/s redder than the one before, so a shift of k points is a
                // velocity shift of k·step_ccf.
                double vel = Math.Exp((z - B) / d_vel);
                double val = mathUtil.seval(n_wave1, vel, x, y, b, c, d);
                new_profil1[z] = val;
            }

            // Spline on profil3_correl
            int n_wave2 = taille1;

            double[] x2 = new double[n_wave2];
            double[] y2 = new double[n_wave2];
            double[] b2 = new double[n_wave2];
            double[] c2 = new double[n_wave2];
            double[] d2 = new double[n_wave2];

            for (int z = 0; z < n_wave2; z++)
            {
                x2[z] = profil3_correl[0, z];
                y2[z] = profil3_correl[1, z];
            }

            // n_wave1 and n_wave2 both equal taille1, so either count fits the template's knots.
            mathUtil.spline(n_wave1, x2, y2, b2, c2, d2);

            double[] new_profil2 = new double[nb_points];
            for (int z = 0; z < nb_points; z++)
            {
                // The template is sampled at exactly the same wavelengths as the observed profile,
                // so the two arrays line up point for point.
                double vel = Math.Exp((z - B) / d_vel);
                double val = mathUtil.seval(n_wave1, vel, x2, y2, b2, c2, d2);
                new_profil2[z] = val;
            }

            // On save les nouveaux profil1_correl et profil3_correl pour affichage            
            test.spectre = new double[nb_points, 2];
            for (int z = 0; z < nb_points; z++)
            {
                // In the velocity-base files the x column is the grid index z, not a velocity;
                // multiply it by step_ccf to read km/s.
                test.spectre[z, 0] = z;
                test.spectre[z, 1] = new_profil1[z];
            }

            nom_out = path + "@correl11" + ".dat";
            if (Global.LANGUE == "FR")
                txtOut.Text = (txtOut.Text + "Sauvegarde de : " + nom_out + " (base en vitesse)\r\n");
            else
                txtOut.Text = (txtOut.Text + "Save : " + nom_out + " (velocity base)\r\n");
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            // The return value is not checked here, so a failed write of a velocity-base file does
            // not stop the run.
            test.SauveSpectre(nom_out, nb_points);

            for (int z = 0; z < nb_points; z++)
            {
                test.spectre[z, 0] = z;
                test.spectre[z, 1] = new_profil2[z];
            }

            nom_out = path + "@correl22" + ".dat";
            if (Global.LANGUE == "FR")
                txtOut.Text = (txtOut.Text + "Sauvegarde de : " + nom_out + " (base en vitesse)\r\n");
            else
                txtOut.Text = (txtOut.Text + "Save : " + nom_out + " (velocity base)\r\n");
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            test.SauveSpectre(nom_out, nb_points);

            // On correle
            int ccf_range = (int)(largeur_ccf / range_ccf);
            // ComputeCorrel returns position and position2 as lags in grid points. It searches
            // ±ccf_range points, where ccf_range is largeur_ccf/step_ccf truncated. Example: 50
            // km/s at 1 km/s gives lags -50 to +50.
            double position = 0;
            double position2 = 0;
            // ComputeCorrel subtracts each profile's mean in place, so new_profil1 and new_profil2
            // are altered after this call. It also redraws g with the correlation curve.
            if (!ComputeCorrel(path, new_profil1, new_profil2, ccf_range, ref position, ref position2, txtOut, g, w, h))
                return false;

            // Converts the lags to km/s. Example: a fitted lag of 3.4 points with step_ccf 0.5
            // gives rv = 1.7 km/s.
            rv = position * range_ccf;
            rv2 = position2 * range_ccf;

            return true;
        }

        public bool ComputeCorrel(string path,
                                  double[] profil1,
                                  double[] profil2,
                                  int range,
                                  ref double position,
                                  ref double position2,
                                  TextBox txtOut,
                                  Graphics g,
                                  int w,
                                  int h)
        {
            try
            {
                FileIO fileIO = new FileIO();
                MathUtil mathUtil = new MathUtil();

                // The lengths must match because the lag loop indexes profil2 by positions taken
                // from profil1.
                if (profil1.Length != profil2.Length)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Les spectres n'ont pas la même taille.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Spectra are not of the same size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Subtract the mean of each spectrum.
                int N = profil1.Length;
                // The means are subtracted so the correlation measures shape rather than flux
                // level. An empty profile gives N = 0 and NaN means.
                double Average = 0, Average2 = 0;

                for (int i = 0; i < N; i++)
                {
                    Average += profil1[i];
                    Average2 += profil2[i];
                }
                Average /= N;
                Average2 /= N;

                for (int i = 0; i < N; i++)
                {
                    // The subtraction writes into the caller's arrays.
                    profil1[i] -= Average;
                    profil2[i] -= Average2;
                }

                // Calculate the length of the spectra.
                double Vnorm = 0, Vnorm2 = 0;
                for (int i = 0; i < N; i++)
                {
                    Vnorm += profil1[i] * profil1[i];
                    Vnorm2 += profil2[i] * profil2[i];
                }
                // VnormT is the product of the two profile lengths. Dividing by it scales the
                // zero-lag value of two identical profiles to 1 and keeps every value within -1 to
                // 1. A flat profile has length 0, which turns the correlation into NaN or
                // infinities.
                double VnormT = Math.Sqrt(Vnorm * Vnorm2);

                // Calculate the Correlation Function.
                double[,] ccf = new double[2 * range + 1, 2];
                // z ends as the number of lags, 2·range+1, which is also the row count of ccf.
                int z = 0;
                // range2 is 0, so the lags are centred on zero.
                int range2 = 0;
                double denominateur;

                for (int offset = (-1 * range + range2); offset <= (range + range2); offset++)
                {
                    denominateur = 0;
                    for (int i = 0; i < N; i++)
                    {
                        // iB pairs profil1[i] with profil2[i+offset]. Pairs falling off either end
                        // are skipped, so large lags sum fewer products and are not renormalized
                        // for that.
                        int iB = i + offset;
                        if (iB >= 0 && iB < N)
                        {
                            denominateur += (profil1[i] * profil2[iB]);
                        }
                    }
                    double CorrelationValue = denominateur / VnormT;
                    // Column 0 keeps the integer lag and column 1 the normalized value.
                    ccf[z, 0] = offset;
                    ccf[z, 1] = denominateur / VnormT;
                    z = z + 1;
                }

                fileIO.spectre = new double[z, 2];
                // Both limits start outside the ±1 range of the normalized values, so the first
                // sample always replaces them.
                double minCorrelation = 100000;
                double maxCorrelation = -100000;
                for (int i = 0; i < z; i++)
                {
                    // The file stores each lag with its sign flipped, while ccf keeps the original
                    // sign, which is used for position below.
                    fileIO.spectre[i, 0] = -ccf[i, 0];
                    fileIO.spectre[i, 1] = ccf[i, 1];
                    if (ccf[i, 1] > maxCorrelation) maxCorrelation = ccf[i, 1];
                    if (ccf[i, 1] < minCorrelation) minCorrelation = ccf[i, 1];
                }

                string nom_out = path + "@ccf.dat";
                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "Sauvegarde de la CCF : " + nom_out + "\r\n");
                else
                    txtOut.Text = (txtOut.Text + "Save CCF : " + nom_out + "\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                fileIO.SauveSpectre(nom_out, z);

                // (re)Dessine le cadre
                int padding = 0;
                // widthNorm and heightNorm give the drawable extent inside the frame drawn by
                // ComputeRV.
                int widthNorm = w - padding * 2 - 1;
                int heightNorm = h - padding * 2 - 1;

                // Convert data to display coordinates
                double oldXVal = fileIO.spectre[0, 0];
                double minXVal = fileIO.spectre[z - 1, 0];
                double minYVal = minCorrelation;
                double maxYVal = maxCorrelation;
                double ratioX = (widthNorm) / (minXVal - oldXVal);
                // The 1.1 factor leaves the top tenth of the height free: the maximum lands at h -
                // heightNorm/1.1 - 2 and the minimum at h - 2.
                double ratioY = (heightNorm) / (1.1 * (maxYVal - minYVal));
                double minXValue = oldXVal;
                double minYValue = minYVal;

                // From here on, oldXVal and minYVal hold the previous point's pixel offsets. Each
                // loop pass draws from them to the current point, then makes the current point the
                // previous one.
                oldXVal = (fileIO.spectre[0, 0] - minXValue) * ratioX;
                minYVal = (fileIO.spectre[0, 1] - minYValue) * ratioY;

                // Create pen.
                Pen myPen = new Pen(Color.Firebrick);

                for (int loop = 1; loop < z; loop++)
                {
                    minXVal = (fileIO.spectre[loop, 0] - minXValue) * ratioX;
                    maxYVal = (fileIO.spectre[loop, 1] - minYValue) * ratioY;

                    // Pixel x is w minus the offset, and pixel y is h minus the offset minus 2, so
                    // larger correlation values are drawn higher.
                    float p11 = ((float)w - ((float)oldXVal + padding));
                    float p21 = ((float)w - ((float)minXVal + padding));
                    float p12 = ((float)h - ((float)minYVal + padding + 2));
                    float p22 = ((float)h - ((float)maxYVal + padding + 2));

                    g.DrawLine(myPen, p11, p12, p21, p22);

                    oldXVal = minXVal;
                    minYVal = maxYVal;
                }

                myPen = new Pen(Color.LightGreen);
                // Because the lags are symmetric, zero lag maps to about w/2, so this green line
                // marks zero shift.
                g.DrawLine(myPen, w / 2, padding, w / 2, padding + heightNorm);




                // gaussian fitting
                double[] y1 = new double[z];
                // The parameters are set up as: p[0] amplitude above background, p[1] centre as a
                // sample index, p[2] a width term and p[3] background.
                double[] p = new double[4];
                double ecart = 0;

                for (int i = 0; i < z; i++)
                {
                    y1[i] = ccf[i, 1];
                }

                // Starting from -32000, the scan leaves p[0] at the largest value and p[1] at its
                // first index.
                p[0] = -32000;
                p[1] = 0;

                for (int i = 0; i < z; i++)
                {
                    if (y1[i] > p[0])
                    {
                        p[0] = y1[i];
                        p[1] = i;
                    }
                }

                double fwhm_obs = 4;
                // The width guess assumes a 4-sample FWHM and uses the same 1.665109 factor that
                // RV_CCF uses to turn sqrt(p[2]) into an FWHM: (4/1.665109)² ≈ 5.77.
                p[2] = (fwhm_obs / 1.665109) * (fwhm_obs / 1.665109);
                // The background guess is the mean of the two end samples, and the amplitude is
                // then taken relative to it.
                p[3] = (y1[0] + y1[z - 1]) / 2;
                p[0] = p[0] - p[3];

                mathUtil.MipsParaFit(z, y1, p, ref ecart);
                double sig = Math.Sqrt(p[2]);
                // Adding ccf[0,0], which is -range, turns the fitted index into a lag. Example:
                // with range 50, p[1] = 53.4 gives position 3.4.
                position = p[1] + ccf[0, 0];

                // on cherche aussi le max (Dumusque) 
                // j'ai mis en commentaire la soustraction du background de 
                // du dessus (avec le * -1) pour pratique la recherche du max

                double maxi = -1e-10;
                // position3 is the first index of the largest y1 value. Because maxi starts at
                // -1e-10, a correlation entirely below that leaves position3 at 0 and position2 at
                // -range.
                double position3 = 0;
                for (int i = 0; i < z; i++)
                {
                    if (y1[i] > maxi)
                    {
                        maxi = y1[i];
                        position3 = i;
                    }
                }
                position2 = position3 + ccf[0, 0];
            }
            catch (Exception e)
            {
                // Any exception shows its message and returns false, leaving position and
                // position2 with whatever values they had reached.
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shifts a [2, n_wave] spectrum in place by shift_lambda km/s. It resamples the flux onto
        /// a 32768-point grid uniform in ln(wavelength), offsets the sampling by the shift, then
        /// resamples back onto the original wavelengths. Wavelengths are kept; flux at wavelengths
        /// that fall outside the grid becomes -32000. Returns false only if an exception occurs.
        /// </summary>
        public bool ShiftSpectral(double[,] spectre, double shift_lambda)
        {
            try
            {
                MathUtil mathUtil = new MathUtil();

                int n_wave = spectre.GetLength(1);
                // n is the size of the intermediate grid whatever the number of input points.
                int n = 32768;
                double[,] spectre_interpol = new double[2, n];

                double first_lambda = spectre[0, 0];
                double last_lambda = spectre[0, n_wave - 1];
                double c__ = 299792.458;
                // A is the velocity per grid step in km/s. Example: 6500 to 6600 gives
                // 299792.458·0.015267/32768 ≈ 0.1397 km/s.
                double A = c__ * Math.Log(last_lambda / first_lambda) / n;
                // d_vel and B map a wavelength to a grid index by index = d_vel·ln(λ) + B, which
                // gives 0 at first_lambda and n at last_lambda.
                double d_vel = n / Math.Log(last_lambda / first_lambda);
                double B = - n * Math.Log(first_lambda) / Math.Log(last_lambda / first_lambda);

                // Converts the velocity shift into grid steps; despite its name, delta_lambda
                // counts steps. With A ≈ 0.1397, a 10 km/s shift is about 71.6 steps.
                double delta_lambda = shift_lambda / A;

                double[] x = new double[n_wave];
                double[] y = new double[n_wave];
                double[] b = new double[n_wave];
                double[] c = new double[n_wave];
                double[] d = new double[n_wave];

                for (int i = 0; i < n_wave; i++)
                {
                    x[i] = spectre[0, i];
                    y[i] = spectre[1, i];
                }

                mathUtil.spline(n_wave, x, y, b, c, d);

                // Column 0 of the grid is its index 0..n-1, and the flux starts at 0.
                for (int z = 0; z < n; z++)
                {
                    spectre_interpol[0, z] = z;
                    spectre_interpol[1, z] = 0;
                }

                for (int z = 0; z < n; z++)
                {
                    // Grid point z takes the source flux from index z - delta_lambda, so a
                    // positive shift moves features towards higher index and longer wavelength.
                    // Source wavelengths outside the data keep flux 0, so a shift leaves a band of
                    // zero flux, not -32000, at one edge.
                    double vel = Math.Exp((z - B - delta_lambda) / d_vel);
                    if (vel >= first_lambda && vel <= last_lambda)
                    {
                        double val = mathUtil.seval(n_wave, vel, x, y, b, c, d);
                        spectre_interpol[1, z] = val;
                    }
                }

                // The second spline runs over the grid index, so its valid range is 0 to n-1.
                double first_lambda_corr = spectre_interpol[0, 0];
                double last_lambda_corr = spectre_interpol[0, n - 1];

                // Fresh arrays of size n replace the n_wave ones, which were needed only for the
                // first spline.
                x = new double[n];
                y = new double[n];
                b = new double[n];
                c = new double[n];
                d = new double[n];

                for (int z = 0; z < n; z++)
                {
                    x[z] = spectre_interpol[0, z];
                    y[z] = spectre_interpol[1, z];
                }

                mathUtil.spline(n, x, y, b, c, d);

                // Every original column starts at -32000; callers scan for this value to find
                // where real data begins and ends.
                for (int z = 0; z < n_wave; z++)
                {
                    spectre[1, z] = -32000;
                }

                for (int z = 0; z < n_wave; z++)
                {
                    // Converts each original wavelength to its fractional grid index. The last
                    // wavelength maps to about n, just past index n-1, so it normally keeps
                    // -32000.
                    double vel = d_vel * Math.Log(spectre[0, z]) + B;
                    if (vel <= last_lambda_corr && vel >= first_lambda_corr)
                    {
                        // Only columns that fall inside the grid get a value, read from the
                        // shifted grid at their own index.
                        double val = mathUtil.seval(n, vel, x, y, b, c, d);
                        spectre[1, z] = val;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is shown and returns false; by then the spectrum may already be
                // partly overwritten with -32000.
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        // Calcule le périodogramme
        public bool ComputePeriod(string path, string nom_in, double start, double end, double step, TextBox txtOut)
        {
            // Reads a time/velocity table from path + nom_in + .dat and subtracts the mean
            // velocity. It then evaluates a Lomb-Scargle style power for trial periods from start
            // to end in steps of step, and fits a sinusoid at the strongest period. It writes
            // period.dat, fit.dat, phase.dat, phase2.dat and delta_phase.dat in path, and reports
            // the mean velocity, period, semi-amplitude K and first-maximum date. The catch does
            // not return false, so the result is false only when the load fails.
            try
            {
                // Incertitude arbitraire (15 m_s-1)
                double incertitude = 15;
                // Placeholder, replaced by ChargeSpectre_exo. After the call, flag_exist is used
                // as the row count, and fileIO.spectre holds times in column 0 and velocities in
                // column 1.
                double[] tab_incertitude = new double[1];
                int incertitude_exist = 0;
                FileIO fileIO = new FileIO();
                int flag_exist = 0;
                string nom_in0 = path + nom_in + ".dat";
                if (fileIO.ChargeSpectre_exo(nom_in0, ref tab_incertitude, ref incertitude_exist, ref flag_exist) != 0)
                    return false;

                // Incertitude arbitraire si le fichier n'en contient pas
                if (incertitude_exist == 2)
                {
                    // When incertitude_exist is 2, every row gets the fixed uncertainty 15; any
                    // other value keeps the loaded uncertainties.
                    for (int i = 0; i < flag_exist; i++)
                        tab_incertitude[i] = incertitude;
                }

                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "Périodogramme de " + nom_in0 + " ...\r\n");
                else
                    txtOut.Text = (txtOut.Text + "Periodogram of " + nom_in0 + " ...\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                double[] jd = new double[flag_exist];
                double[] rv = new double[flag_exist];
                string nom_out0 = path + "period.dat";
                // period.dat is overwritten on each run and gets one "period power" line per trial
                // period.
                StreamWriter sw = new StreamWriter(nom_out0);

                // soustrait la vitesse moyenne
                double avgRv = 0;
                for (int i = 0; i < flag_exist; i++)
                {
                    jd[i] = fileIO.spectre[i, 0];
                    rv[i] = fileIO.spectre[i, 1];
                    avgRv = avgRv + rv[i];
                }
                // With no rows, flag_exist is 0 and the mean is NaN.
                avgRv = avgRv / flag_exist;
                for (int i = 0; i < flag_exist; i++)
                    rv[i] = rv[i] - avgRv;

                // calcule le périodogramme
                double maxp = 0, pmax = 0;
                // f is a trial period, not a frequency, since w = 2π/f. step must be positive for
                // the loop to end, and repeated addition can drift enough to skip end itself.
                for (double f = start; f <= end; f = f + step)
                {
                    double w = 2.0 * Math.PI / f;
                    double SumSin = 0, SumCos = 0, tau = 0;
                    for (int i = 0; i < flag_exist; i++)
                    {
                        SumSin += Math.Sin(2.0 * w * jd[i]);
                        SumCos += Math.Cos(2.0 * w * jd[i]);
                    }
                    // tau1 is the time offset that makes the sine and cosine terms orthogonal over
                    // the sample times, which lets the power split into separate cosine and sine
                    // parts.
                    tau = Math.Atan2(SumSin, SumCos);
                    double tau1 = tau / 2.0 / w;

                    double YY = 0, YC = 0, CC = 0, YS = 0, SS = 0, p = 0;
                    for (int i = 0; i < flag_exist; i++)
                    {
                        YY += (rv[i] * rv[i]);
                        YC += (rv[i] * Math.Cos(w * (jd[i] - tau1)));
                        CC += (Math.Cos(w * (jd[i] - tau1)) * Math.Cos(w * (jd[i] - tau1)));
                        YS += (rv[i] * Math.Sin(w * (jd[i] - tau1)));
                        SS += (Math.Sin(w * (jd[i] - tau1)) * Math.Sin(w * (jd[i] - tau1)));
                    }
                    // The power is (YC²/CC + YS²/SS) divided by the total sum of squares YY. It
                    // lies between 0 and 1, reaching 1 when the residual velocities are exactly a
                    // sinusoid at this period.
                    p = 1.0 / YY * ((YC * YC) / (CC) + (YS * YS) / (SS));

                    // maxp starts at 0, so if no power is positive (for example all NaN), pmax
                    // stays 0 and the fit below divides by a zero period.
                    if (p > maxp)
                    {
                        maxp = p;
                        pmax = f;
                    }

                    // Numbers are written in the current culture's format, including its decimal
                    // separator.
                    string line = f.ToString() + " " + p.ToString();
                    sw.WriteLine(line);
                }
                sw.Close();
                sw.Dispose();

                // The printed velocity is avgRv, the mean subtracted before the periodogram.
                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "Vitesse radiale = " + avgRv.ToString("0.000") + "  km/s\r\n");
                else
                    txtOut.Text = (txtOut.Text + "Radial velocity = " + avgRv.ToString("0.000") + "  km/s\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "Période = " + pmax.ToString("0.0000000") + "  jours\r\n");
                else
                    txtOut.Text = (txtOut.Text + "Périod = " + pmax.ToString("0.0000000") + "  days\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // ajuste une sinusoide a la meilleure période
                string nom_out1 = path + "fit.dat";
                sw = new StreamWriter(nom_out1);
                // The fit repeats the tau construction at the best period so the cosine and sine
                // coefficients can be solved independently.
                double w0 = 2.0 * Math.PI / pmax;
                double SumSin0 = 0, SumCos0 = 0;
                for (int i = 0; i < flag_exist; i++)
                {
                    SumSin0 += Math.Sin(2.0 * w0 * jd[i]);
                    SumCos0 += Math.Cos(2.0 * w0 * jd[i]);
                }
                double tau0 = Math.Atan2(SumSin0, SumCos0);
                double tau01 = tau0 / 2.0 / w0;
                double GG = 0, YC1 = 0, CC1 = 0, YS1 = 0, SS1 = 0;
                for (int i = 0; i < flag_exist; i++)
                {
                    GG += rv[i] * Math.Cos(w0 * (jd[i] - tau01));
                    YS1 += rv[i] * Math.Sin(w0 * (jd[i] - tau01));
                    CC1 += Math.Cos(w0 * (jd[i] - tau01)) * Math.Cos(w0 * (jd[i] - tau01));
                    SS1 += Math.Sin(w0 * (jd[i] - tau01)) * Math.Sin(w0 * (jd[i] - tau01));
                }

                // Because the terms are orthogonal, g = Σrv·cos/Σcos² and h = Σrv·sin/Σsin² are
                // the least-squares coefficients, and K is their combined amplitude. Example: g =
                // 3 and h = 4 give K = 5.
                double g = GG / CC1;
                double h = YS1 / SS1;
                double K = Math.Sqrt(g * g + h * h);

                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "K = " + K.ToString("0.0000") + "  km/s (demi-amplitude)\r\n");
                else
                    txtOut.Text = (txtOut.Text + "K = " + K.ToString("0.0000") + "  km/s (semi-amplitude)\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // fit.dat runs from half a period before jd[0] to half a period after the last
                // row, at 50 samples per period, with avgRv added back. The first and last rows
                // set the time limits, so the table is expected in time order.
                for (double t = (jd[0] - pmax / 2.0); t <= (jd[flag_exist - 1] + pmax / 2.0); t = t + pmax / 50.0)
                {
                    double vradial = g * Math.Cos(w0 * (t - tau01)) + h * Math.Sin(w0 * (t - tau01)) + avgRv;
                    double ccc = vradial * 1.0;
                    string line = t.ToString() + " " + ccc.ToString();
                    sw.WriteLine(line);
                }
                sw.Close();
                sw.Dispose();

                // cherche la date du max de vitesse radiale
                maxp = -100000;
                double JD0 = 0;
                // Samples one period from jd[0] in steps of pmax/1000 and keeps the time of the
                // highest modelled velocity, so JD0 is accurate to a thousandth of a period.
                for (double t = jd[0]; t <= (jd[0] + pmax); t = t + pmax / 1000.0)
                {
                    double vradial = g * Math.Cos(w0 * (t - tau01)) + h * Math.Sin(w0 * (t - tau01)) + avgRv;
                    if (vradial > maxp)
                    {
                        maxp = vradial;
                        JD0 = t;
                    }
                }

                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "J0 = " + JD0.ToString("0.0000") + "    (date du premier maximum)\r\n");
                else
                    txtOut.Text = (txtOut.Text + "J0 = " + JD0.ToString("0.0000") + "    (date of first maximum)\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // ecrit la courbe de phase
                string nom_out2 = path + "phase.dat";
                sw = new StreamWriter(nom_out2);
                for (int i = 0; i < flag_exist; i++)
                {
                    // Phase is measured from JD0 in periods. One period is added to a negative
                    // difference; because C# % keeps the dividend's sign, a difference more than
                    // one period below zero still gives a negative phase.
                    double phase = jd[i] - JD0;
                    if (phase < 0) phase = pmax + phase;
                    phase = phase % pmax;
                    phase = phase / pmax;
                    // The velocity column is multiplied by 1000, while the uncertainty column is
                    // written as loaded.
                    double nc = rv[i] * 1000;
                    string line = phase.ToString() + " " + nc.ToString() + " " + tab_incertitude[i].ToString();
                    sw.WriteLine(line);

                    // duplique pour 2 périodes
                    if (phase <= 0.2)
                    {
                        // Points near phase 0 are also written one period later, so a plot over
                        // about -0.2 to 1.2 shows the curve wrapping continuously.
                        phase = 1.0 + phase;
                        line = phase.ToString() + " " + nc.ToString() + " " + tab_incertitude[i].ToString();
                        sw.WriteLine(line);
                    }

                    if (phase >= 0.8)
                    {
                        // Points at phase 0.8 or more are also written shifted down by one period.
                        phase = phase - 1.0;
                        line = phase.ToString() + " " + nc.ToString() + " " + tab_incertitude[i].ToString();
                        sw.WriteLine(line);
                    }
                }
                sw.Close();
                sw.Dispose();

                string nom_out3 = path + "phase2.dat";
                sw = new StreamWriter(nom_out3);
                // phase2.dat samples the model K·cos(2π·phase)·1000 from -0.25 to 1.25 in steps of
                // 0.002. Phase 0 is JD0, the modelled maximum, so the cosine peaks there; the
                // model has no mean term, matching the mean-subtracted velocities.
                for (double phase = -0.25; phase <= 1.25; phase = phase + 0.002)
                {
                    double vradial0 = K * Math.Cos(2 * Math.PI * phase);
                    double vradial = vradial0 * 1000;
                    string line = phase.ToString() + " " + vradial.ToString();
                    sw.WriteLine(line);
                }
                sw.Close();
                sw.Dispose();

                string nom_out4 = path + "delta_phase.dat";
                sw = new StreamWriter(nom_out4);
                for (int i = 0; i < flag_exist; i++)
                {
                    double phase = jd[i] - JD0;
                    if (phase < 0) phase = pmax + phase;
                    phase = phase % pmax;
                    phase = phase / pmax;
                    double vradial0 = K * Math.Cos(2 * Math.PI * phase);
                    // delta_phase.dat holds each mean-subtracted velocity minus K·cos(2π·phase),
                    // in the same units as rv, without the factor of 1000.
                    double vradial = rv[i] - vradial0;
                    string line = phase.ToString() + " " + vradial.ToString();
                    sw.WriteLine(line);

                    // duplique pour 2 périodes
                    if (phase <= 0.25)
                    {
                        // Because the cosine has period 1 in phase, the residual recomputed at the
                        // shifted phase equals the original one; only the x value changes.
                        phase = 1.0 + phase;
                        vradial0 = K * Math.Cos(2 * Math.PI * phase);
                        vradial = rv[i] - vradial0;
                        line = phase.ToString() + " " + vradial.ToString();
                        sw.WriteLine(line);
                    }

                    if (phase >= 0.75)
                    {
                        phase = phase - 1.0;
                        vradial0 = K * Math.Cos(2 * Math.PI * phase);
                        vradial = rv[i] - vradial0;
                        line = phase.ToString() + " " + vradial.ToString();
                        sw.WriteLine(line);
                    }
                }
                sw.Close();
                sw.Dispose();

                // Lists the five output files, in the same order for both languages.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = (txtOut.Text + "Fichier périodogramme -> " + nom_out0 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Vitesse radiale ajustée -> " + nom_out1 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Courbe de phase (données d'entrée) -> " + nom_out2 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Courbe de phase (modèle) -> " + nom_out3 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Erreur O-C de la courbe de phase -> " + nom_out4 + "\r\n");
                }
                else
                {
                    txtOut.Text = (txtOut.Text + "Periodogram file -> " + nom_out0 + "\r\n");
                    txtOut.Text = (txtOut.Text + "RV fitted curve -> " + nom_out1 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Phase curve (input data) -> " + nom_out2 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Phase curve (model) -> " + nom_out3 + "\r\n");
                    txtOut.Text = (txtOut.Text + "O-C error phase curve -> " + nom_out4 + "\r\n");
                }
                txtOut.Text = (txtOut.Text + "Ok. \r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // The full exception text, including its stack trace, is shown, and the method
                // still returns true.
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }

        // Compute the phase curve
        public bool ComputePhase(string path, string nom_in, double JD0, double P, double K, double RV, double incertitude, TextBox txtOut)
        {
            // Folds a time/velocity table on a given ephemeris: JD0 as phase zero, period P,
            // semi-amplitude K, and mean velocity RV, which is subtracted from every velocity. It
            // writes phase.dat, phase2.dat and delta_phase.dat into path, with the fixed
            // uncertainty incertitude on every point. Unlike ComputePeriod, it does not multiply
            // velocities by 1000. It returns false only when the load fails.
            try
            {
                // Lire les données du périodogramme
                FileIO fileIO = new FileIO();
                int flag_exist = 0;
                string nom_in0 = path + nom_in + ".dat";
                // Loads two columns per row; afterwards flag_exist serves as the row count and
                // fileIO.spectre holds time and velocity.
                if (fileIO.ChargeSpectre(nom_in0, 2, ref flag_exist) != 0)
                    return false;

                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "Périodogramme de " + nom_in0 + " ...\r\n");
                else
                    txtOut.Text = (txtOut.Text + "Periodogram of " + nom_in0 + " ...\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                double[] jd = new double[flag_exist];
                double[] rv = new double[flag_exist];
                // p, k and jd0 are local copies of P, K and JD0.
                double p = P;
                double k = K;
                double jd0 = JD0;
                for (int i = 0; i < flag_exist; i++)
                {
                    jd[i] = fileIO.spectre[i, 0];
                    // Velocities are made relative to RV, so the model below needs no mean term.
                    rv[i] = fileIO.spectre[i, 1] - RV;
                }

                // ecrit la courbe de phase
                string nom_out2 = path + "phase.dat";
                StreamWriter sw = new StreamWriter(nom_out2);
                for (int i = 0; i < flag_exist; i++)
                {
                    double phase = jd[i] - jd0;
                    // Negative differences of any size are brought into range: nb_period whole
                    // periods are added, then one more if the result is still negative. Example:
                    // -25 with P = 10 gives nb_period 2, then -5, then 5, so phase 0.5; -20 gives
                    // exactly 0.
                    if (phase < 0)
                    {
                        int nb_period = (int)(-phase / p);
                        phase = phase + (nb_period * p);
                        if (phase < 0)
                        {
                            phase = p + phase;
                        }
                    }
                    // A P of zero makes % and / return NaN, so every phase becomes NaN; this
                    // method does not test for zero.
                    phase = phase % p;
                    phase = phase / p;
                    string line = phase.ToString() + " " + rv[i].ToString() + " " + incertitude.ToString();
                    sw.WriteLine(line);

                    // duplique pour 2 périodes
                    if (phase <= 0.15)
                    {
                        // Phases up to 0.15 are repeated one period later and phases from 0.85 one
                        // period earlier, widening the plotted range to about -0.15..1.15.
                        phase = 1.0 + phase;
                        line = phase.ToString() + " " + rv[i].ToString() + " " + incertitude.ToString();
                        sw.WriteLine(line);
                    }

                    if (phase >= 0.85)
                    {
                        phase = phase - 1.0;
                        line = phase.ToString() + " " + rv[i].ToString() + " " + incertitude.ToString();
                        sw.WriteLine(line);
                    }
                }
                sw.Close();
                sw.Dispose();

                string nom_out3 = path + "phase2.dat";
                sw = new StreamWriter(nom_out3);
                // The model runs from -0.15 to 1.15 in steps of 0.002, is centred on zero because
                // RV was subtracted, and is not multiplied by 1000.
                for (double phase = -0.15; phase <= 1.15; phase = phase + 0.002)
                {
                    double vradial0 = k * Math.Cos(2 * Math.PI * phase);
                    string line = phase.ToString() + " " + vradial0.ToString();
                    sw.WriteLine(line);
                }
                sw.Close();
                sw.Dispose();

                string nom_out4 = path + "delta_phase.dat";
                sw = new StreamWriter(nom_out4);
                for (int i = 0; i < flag_exist; i++)
                {
                    double phase = jd[i] - jd0;
                    if (phase < 0) phase = p + phase;
                    phase = phase % p;
                    phase = phase / p;
                    // The model value at each point's own phase gives the O-C residual written
                    // next.
                    double vradial0 = k * Math.Cos(2 * Math.PI * phase);
                    double vradial = rv[i] - vradial0;
                    string line = phase.ToString() + " " + vradial.ToString();
                    sw.WriteLine(line);

                    // duplique pour 2 périodes
                    if (phase <= 0.15)
                    {
                        phase = 1.0 + phase;
                        vradial0 = k * Math.Cos(2 * Math.PI * phase);
                        vradial = rv[i] - vradial0;
                        line = phase.ToString() + " " + vradial.ToString();
                        sw.WriteLine(line);
                    }

                    if (phase >= 0.85)
                    {
                        phase = phase - 1.0;
                        vradial0 = k * Math.Cos(2 * Math.PI * phase);
                        vradial = rv[i] - vradial0;
                        line = phase.ToString() + " " + vradial.ToString();
                        sw.WriteLine(line);
                    }
                }
                sw.Close();
                sw.Dispose();

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = (txtOut.Text + "Courbe de phase (à partir données d'entrée) -> " + nom_out2 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Courbe de phase (à partir du modèle) -> " + nom_out3 + "\r\n");
                    txtOut.Text = (txtOut.Text + "O-C de la courbe de phase -> " + nom_out4 + "\r\n");
                }
                else
                {
                    txtOut.Text = (txtOut.Text + "Phase curve (from input data) -> " + nom_out2 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Phase curve (from model) -> " + nom_out3 + "\r\n");
                    txtOut.Text = (txtOut.Text + "Phase curve O-C -> " + nom_out4 + "\r\n");
                }
                // The success line is always appended last, after the three file names.
                txtOut.Text = (txtOut.Text + "Ok. \r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // The full exception is shown, and the method still returns true.
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }

        /// <summary>
        /// Writes the predicted velocity rv + k*cos(2*pi*(jd - jd0)/p) from jd1 to jd2 every step
        /// days. A zero period or step is rejected because both would divide by zero or loop
        /// forever. A negative step is not rejected; its magnitude is used as the increment.
        /// </summary>
        public bool ComputeEphemeride(string path, string nom_out, double jd1, double jd2, double step,
                                      double jd0, double p, double k, double rv, TextBox txtOut)
        {
            try
            {
                // jd1 must be strictly before jd2, so the loop below writes at least the point at
                // jd1.
                if (jd2 <= jd1)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Date de fin inférieure à la date de départ.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Final date inferior to starting date.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (p == 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur de la période est nulle.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Null period value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (step == 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le valeur du pas de calcul est égale à zéro.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Null stepping computation value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                string nom_out0 = path + nom_out + ".dat";
                // The output file is overwritten if it exists.
                StreamWriter sw = new StreamWriter(nom_out0);
                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "Ecriture du fichier : " + nom_out0 + "\r\n");
                else
                    txtOut.Text = (txtOut.Text + "Write file : " + nom_out0 + "\r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                double w0 = 2.0 * Math.PI / p;
                for (double jd = jd1; jd <= jd2; jd = jd + Math.Abs(step))
                {
                    // The written dates have 2450000 removed, while the model uses the full jd, so
                    // jd1, jd2 and jd0 must all be given on the same full scale.
                    double jul = jd - 2450000.0;
                    // With a positive k, the velocity peaks at jd0 and at every whole period after
                    // it.
                    double vradial = rv + k * Math.Cos(w0 * (jd - jd0));
                    string line = jul.ToString() + " " + vradial.ToString();
                    sw.WriteLine(line);
                }
                sw.Close();
                sw.Dispose();

                txtOut.Text = (txtOut.Text + "Ok. \r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // The full exception is shown, and the method still returns true.
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }

        /// <summary>
        /// Measures the velocity of one spectral order. It loads path + nom_profil + Global.FITS
        /// and pads it with wpad continuum points on each side. It then correlates it with
        /// calib\mask_G2_&lt;ordre&gt;.lst over velocities targetRV ± widthccf in steps of stepccf,
        /// and fits the correlation dip with RV_CCF. It writes check_CCF_&lt;ordre&gt;.dat and
        /// nom_CCF.dat, and prints the velocity and FWHM in km/s. Returns false on a missing file,
        /// a failed load or save, or any exception.
        /// </summary>
        public bool appel_correl_CCF(string path, string nom_profil, string nom_mask, int ordre, string nom_CCF,
                                     double targetRV, double widthccf, double stepccf, int wpad, TextBox txtOut)
        {
            try
            {
                // Folder inside path that holds the per-order masks, written with a Windows-style
                // separator.
                string calib = "calib\\";
                string fname = path + nom_profil + Global.FITS;
                FileIO fileIO = new FileIO();

                if (System.IO.File.Exists(fname))
                {
                    int flag_exist = 0;
                    // This overload returns nonzero on failure; on success it fills fileIO.spectre
                    // point by point and sets flag_exist to the point count used below.
                    if (fileIO.ChargeSpectreFits(fname, ref flag_exist) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = (txtOut.Text + "CCF sur le spectre : " + fname + "\r\n");
                    else
                        txtOut.Text = (txtOut.Text + "CCF on spectrum: " + fname + "\r\n");
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    double[] sp_wave = new double[flag_exist];
                    double[] sp_flux = new double[flag_exist];
                    for (int i = 0; i < flag_exist; i++)
                    {
                        // The points are copied into plain arrays because padd_CCF and correl_CCF
                        // take one-dimensional wavelength and flux arrays.
                        sp_wave[i] = fileIO.spectre[i, 0];
                        sp_flux[i] = fileIO.spectre[i, 1];
                    }

                    // Add wpad pixels at the beginning and end of sp with sp_flux(-100) value.
                    double[] sp_wave_padd = new double[1];
                    double[] sp_flux_padd = new double[1];
                    // After this call the padded arrays hold wpad + n + wpad points, and the
                    // correlation works on them rather than on the originals.
                    padd_CCF(sp_wave, sp_flux, ref sp_wave_padd, ref sp_flux_padd, wpad);

                    FileIO fileIO1 = new FileIO();
                    int nb_point = sp_wave_padd.Length;
                    // fileIO1 is reused, first for the padded spectrum, then for the mask and the
                    // correlation output.
                    fileIO1.spectre = new double[nb_point, 2];
                    for (int i = 0; i < nb_point; i++)
                    {
                        fileIO1.spectre[i, 0] = sp_wave_padd[i];
                        fileIO1.spectre[i, 1] = sp_flux_padd[i];
                    }

                    // Sauve le spectre avec le padding (pour la phase de debug)
                    string nom_out = path + "check_CCF_" + ordre.ToString() + ".dat";
                    if (fileIO1.SauveSpectre(nom_out, nb_point) != 0)
                        return false;

                    // Le spectre est pret pour la CCF

                    // Lecture du masque
                    string mask_name = path + calib + "mask_G2_" + ordre.ToString() + ".lst";
                    int mask_range = 0;
                    double[] mask_ll1 = new double[1];
                    double[] mask_ll2 = new double[1];
                    double[] mask_pond = new double[1];
                    // ChargeMask replaces the three placeholders. correl_CCF then uses ll1, ll2
                    // and pond as each window's start wavelength, end wavelength and weight. A
                    // nonzero result aborts.
                    if (fileIO1.ChargeMask(mask_name, ref mask_ll1, ref mask_ll2, ref mask_pond, ref mask_range) != 0)
                        return false;

                    // Execute la CCF
                    double[] dumusqueVrange = new double[1];
                    double[] dumusqueCCF = new double[1];
                    // correl_CCF sizes the velocity grid and correlation arrays itself, replacing
                    // the one-element placeholders.
                    correl_CCF(sp_wave_padd, sp_flux_padd, mask_ll1, mask_ll2, mask_pond,
                               targetRV, widthccf, stepccf, ref dumusqueVrange, ref dumusqueCCF);

                    // Sauve la CCF
                    int nb_ccf = dumusqueVrange.Length;
                    // The rows of the correlation file are velocity in km/s and the summed
                    // windowed flux at that velocity.
                    fileIO1.spectre = new double[nb_ccf, 2];
                    for (int i = 0; i < nb_ccf; i++)
                    {
                        fileIO1.spectre[i, 0] = dumusqueVrange[i];
                        fileIO1.spectre[i, 1] = dumusqueCCF[i];
                    }

                    nom_out = path + nom_CCF + ".dat";
                    if (fileIO1.SauveSpectre(nom_out, nb_ccf) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = (txtOut.Text + "CCF : " + nom_out + "\r\n");
                    else
                        txtOut.Text = (txtOut.Text + "CCF: " + nom_out + "\r\n");
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Calcule la RV
                    Processing processing = new Processing();
                    double fwhm = 0.0; double pos = 0.0;
                    // RV_CCF returns the fitted centre and FWHM in grid points, so both are scaled
                    // by stepccf to give km/s.
                    RV_CCF(dumusqueCCF, ref fwhm, ref pos);

                    // compute rv based on Dumusque et al 2012

                    double rv = pos * stepccf + dumusqueVrange[0];
                    // Example: a centre at point 40.5 with stepccf 0.5 on a grid starting at -20
                    // km/s gives rv = 0.25 km/s, and an FWHM of 12 points gives 6 km/s.
                    double fwhm_vel = fwhm * stepccf;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = (txtOut.Text + "RV : " + rv.ToString("0.000") + "km/s \r\n");
                        txtOut.Text = (txtOut.Text + "FWHM : " + fwhm_vel.ToString("0.00") + "km/s \r\n");
                    }
                    else
                    {
                        txtOut.Text = (txtOut.Text + "RV: " + rv.ToString("0.0000") + "km/s \r\n");
                        txtOut.Text = (txtOut.Text + "FWHM: " + fwhm_vel.ToString("0.0000") + "km/s \r\n");
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    // A missing spectrum is reported in French only and returns false.
                    MessageBox.Show("Erreur : le fichier " + fname + " n'est pas trouvé.");
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same chain as appel_correl_CCF, but takes the mask masque_fpi.lst directly from
        /// path and correlates with correl_CCF_FPI. The saved x column and an extra minimum-based
        /// value are multiplied by 2375/300000, while the fitted velocity printed first uses the
        /// unscaled grid. The padded spectrum always goes to check_CCF_.dat, so each run replaces
        /// the previous one.
        /// </summary>
        public bool appel_correl_CCF_FPI(string path, string nom_profil, string nom_mask, string nom_CCF,
                                         double targetRV, double widthccf, double stepccf, int wpad, TextBox txtOut)
        {
            try
            {
                string fname = path + nom_profil + Global.FITS;
                FileIO fileIO = new FileIO();

                if (System.IO.File.Exists(fname))
                {
                    int flag_exist = 0;
                    if (fileIO.ChargeSpectreFits(fname, ref flag_exist) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = (txtOut.Text + "CCF sur le spectre : " + fname + "\r\n");
                    else
                        txtOut.Text = (txtOut.Text + "CCF on spectrum: " + fname + "\r\n");
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    double[] sp_wave = new double[flag_exist];
                    double[] sp_flux = new double[flag_exist];
                    for (int i = 0; i < flag_exist; i++)
                    {
                        sp_wave[i] = fileIO.spectre[i, 0];
                        sp_flux[i] = fileIO.spectre[i, 1];
                    }

                    // Add wpad pixels at the beginning and end of sp with sp_flux(-100) value.
                    double[] sp_wave_padd = new double[1];
                    double[] sp_flux_padd = new double[1];
                    padd_CCF(sp_wave, sp_flux, ref sp_wave_padd, ref sp_flux_padd, wpad);

                    FileIO fileIO1 = new FileIO();
                    int nb_point = sp_wave_padd.Length;
                    fileIO1.spectre = new double[nb_point, 2];
                    for (int i = 0; i < nb_point; i++)
                    {
                        fileIO1.spectre[i, 0] = sp_wave_padd[i];
                        fileIO1.spectre[i, 1] = sp_flux_padd[i];
                    }

                    // Sauve le spectre avec le padding (pour la phase de debug)
                    string nom_out = path + "check_CCF_" + ".dat";
                    // A failed save of the padded spectrum aborts before the mask is read.
                    if (fileIO1.SauveSpectre(nom_out, nb_point) != 0)
                        return false;

                    // Le spectre est pret pour la CCF
                    // on met le fichier masque_fpi.lst qui possede la bonne largeur de raie, et normalement pas de doubles raies

                    // Lecture du masque
                    string mask_name = path + "masque_fpi.lst";
                    int mask_range = 0;
                    double[] mask_ll1 = new double[1];
                    double[] mask_ll2 = new double[1];
                    double[] mask_pond = new double[1];
                    // The mask is read from path itself, not from the calib folder used by the
                    // order-based methods.
                    if (fileIO1.ChargeMask(mask_name, ref mask_ll1, ref mask_ll2, ref mask_pond, ref mask_range) != 0)
                        return false;

                    // Execute la CCF
                    double[] dumusqueVrange = new double[1];
                    double[] dumusqueCCF = new double[1];
                    // correl_CCF_FPI builds the same velocity grid from targetRV, widthccf and
                    // stepccf as correl_CCF does.
                    correl_CCF_FPI(sp_wave_padd, sp_flux_padd, mask_ll1, mask_ll2, mask_pond,
                               targetRV, widthccf, stepccf, ref dumusqueVrange, ref dumusqueCCF);

                    // Sauve la CCF
                    int nb_ccf = dumusqueVrange.Length;
                    fileIO1.spectre = new double[nb_ccf, 2];
                    for (int i = 0; i < nb_ccf; i++)
                    {
                        // conversion des positions en pixel en positions en λ avec FSR=2375 kms-1
                        fileIO1.spectre[i, 0] = dumusqueVrange[i] * 2375 / 300000;

                        // Only the x column is scaled; correlation values are saved as computed.
                        fileIO1.spectre[i, 1] = dumusqueCCF[i];
                    }

                    nom_out = path + nom_CCF + ".dat";
                    if (fileIO1.SauveSpectre(nom_out, nb_ccf) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = (txtOut.Text + "CCF : " + nom_out + "\r\n");
                    else
                        txtOut.Text = (txtOut.Text + "CCF: " + nom_out + "\r\n");
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Calcule la RV
                    Processing processing = new Processing();
                    double fwhm = 0.0, pos = 0.0;
                    // The fit works on the unscaled correlation, so the rv and FWHM printed next
                    // are on the original stepccf grid.
                    RV_CCF(dumusqueCCF, ref fwhm, ref pos);

                    // compute rv based on Dumusque et al 2012

                    double rv = pos * stepccf + dumusqueVrange[0];
                    double fwhm_vel = fwhm * stepccf;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = (txtOut.Text + "RV : " + rv.ToString("0.0000") + "km/s \r\n");
                        txtOut.Text = (txtOut.Text + "FWHM : " + fwhm_vel.ToString("0.00") + "km/s \r\n");
                    }
                    else
                    {
                        txtOut.Text = (txtOut.Text + "RV: " + rv.ToString("0.0000") + "km/s \r\n");
                        txtOut.Text = (txtOut.Text + "FWHM: " + fwhm_vel.ToString("0.0000") + "km/s \r\n");
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    //on trouve le min de tous les pics
                    double rv_r = 1000000;
                    // rv_min becomes the grid velocity of the smallest correlation value. rv_r
                    // starts at 1000000, so any smaller value replaces it, and the first index
                    // wins on ties.
                    double rv_min = 0;

                    for (int i = 0; i < nb_ccf; i++)
                    {
                        if (dumusqueCCF[i] < rv_r)
                        {
                            rv_r = dumusqueCCF[i];
                            rv_min = dumusqueVrange[i];

                        }
                    }

                    // conversion des positions en pixel en positions en λ avec FSR=2375 kms-1
                    rv_min = rv_min * 2375 / 300000;

                    // Both language branches print the same text.
                    if (Global.LANGUE == "FR")
                    {

                        txtOut.Text = (txtOut.Text + "RV (min) : " + rv_min.ToString("0.0000") + "km/s \r\n");
                    }
                    else
                    {
                        txtOut.Text = (txtOut.Text + "RV (min) : " + rv_min.ToString("0.0000") + "km/s \r\n");
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + fname + " n'est pas trouvé.");
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs appel_correl_CCF2 twice with the mask prefix mask_G2_. The first pass uses
        /// targetRV; the second recentres the velocity window on the grid velocity of the summed
        /// correlation's minimum from the first pass. RV1 and RV2 hold the values from the last
        /// pass that got far enough to set them, and the bool result of each pass is ignored.
        /// </summary>
        public void appel_correl_CCF3(string path, string nom_profil, string nom_mask, string nom_CCF,
                                     double targetRV, double widthccf, double stepccf, int wpad,
                                     ref double RV1, ref double RV2, TextBox txtOut)
        {
            double computed_RV = 0.0;
            // computed_min_RV receives rvmin_full from each pass and becomes the targetRV of the
            // next one.
            double computed_min_RV = 0.0;

            for (int step = 0; step < 2; step++)
            {
                appel_correl_CCF2(path, nom_profil, "mask_G2_", nom_CCF, targetRV, widthccf, stepccf, wpad,
                                  ref computed_RV, ref computed_min_RV, ref RV1, ref RV2, txtOut);
                // A pass that fails before its final assignments leaves computed_min_RV unchanged,
                // so the second pass then reuses the first pass's value.
                targetRV = computed_min_RV;
            }
        }

        /// <summary>
        /// Processes fifteen orders, the files path + nom_profil + 26 to 40 + Global.FITS, each
        /// against calib\mask_G2_&lt;order&gt;.lst. It prints a velocity and FWHM per order and
        /// sums the order correlations. From the sum it derives rv_full from a Gaussian fit,
        /// rv_full2 from three parabola fits around the minimum, and rvmin_full from the integer
        /// minimum, and saves the sum as nom_CCF + full.dat. Any missing file, failed step or
        /// exception returns false.
        /// </summary>
        public bool appel_correl_CCF2(string path, string nom_profil, string nom_mask, string nom_CCF,
                                      double targetRV, double widthccf, double stepccf, int wpad,
                                      ref double computed_RV, ref double computed_min_RV,
                                      ref double RV1, ref double RV2, TextBox txtOut)
        {
            try
            {
                string calib = "calib\\";
                FileIO fileIO = new FileIO();

                /* On prevoit un decalage de 26 pour arriver
                 * au debut du spectre utiles autrement, 
                 * On a que des valeurs de -32000
                 * (Vérié avec profil 31 à 42) 
                 * Ainsi le décalge peux deppendre du spectre.
                 */

                double avgYval1 = -0.401;
                // avgYval1 and avgYval2 are fixed offsets subtracted from the Gaussian and the
                // parabolic velocities respectively; rvmin_full gets neither.
                double avgYval2 = -0.349;
                // One-element placeholders, replaced when the first order is processed.
                double[] totalY = new double[1];
                double[] totalY1 = new double[1];
                // xO is the first order number, and it also marks the first file when the sum is
                // started.
                int xO = 26;
                // Order numbers run from 26 to xi = 40 inclusive.
                for (int xi = 40, x = xO; x <= xi; x++)
                {
                    // The order number is appended directly to nom_profil; with nom_profil "obs",
                    // the first file is obs26 followed by Global.FITS.
                    string fnameFull = path + nom_profil + x.ToString() + Global.FITS;

                    if (File.Exists(fnameFull))
                    {
                        int flag_exist = 0;
                        if (fileIO.ChargeSpectreFits(fnameFull, ref flag_exist) != 0)
                            return false;

                        if (Global.LANGUE == "FR")
                            txtOut.Text = (txtOut.Text + "CCF sur le spectre : " + fnameFull + "\r\n");
                        else
                            txtOut.Text = (txtOut.Text + "CCF on spectrum: " + fnameFull + "\r\n");
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        double[] sp_wave = new double[flag_exist];
                        double[] sp_flux = new double[flag_exist];
                        for (int i = 0; i < flag_exist; i++)
                        {
                            sp_wave[i] = fileIO.spectre[i, 0];
                            sp_flux[i] = fileIO.spectre[i, 1];
                        }

                        // Add wpad pixels at the beginning and end of profil with profil(-100) value.
                        double[] sp_wave_padd = new double[1];
                        double[] sp_flux_padd = new double[1];
                        padd_CCF(sp_wave, sp_flux, ref sp_wave_padd, ref sp_flux_padd, wpad);

                        FileIO fileIO1 = new FileIO();
                        int nb_point = sp_wave_padd.Length;
                        fileIO1.spectre = new double[nb_point, 2];
                        for (int i = 0; i < nb_point; i++)
                        {
                            fileIO1.spectre[i, 0] = sp_wave_padd[i];
                            fileIO1.spectre[i, 1] = sp_flux_padd[i];
                        }

                        // Sauve le spectre avec le padding (pour la phase de debug)
                        string nom_out = path + "check_CCF_" + x.ToString() + ".dat";
                        // Each order writes its own padded spectrum, check_CCF_<order>.dat.
                        if (fileIO1.SauveSpectre(nom_out, nb_point) != 0)
                            return false;

                        // Le spectre est pret pour la CCF

                        // Lecture du masque
                        string mask_name = path + calib + "mask_G2_" + x.ToString() + ".lst";
                        int mask_range = 0;
                        double[] mask_ll1 = new double[1];
                        double[] mask_ll2 = new double[1];
                        double[] mask_pond = new double[1];
                        // Each order loads its own mask, mask_G2_<order>.lst, from the calib
                        // folder.
                        if (fileIO1.ChargeMask(mask_name, ref mask_ll1, ref mask_ll2, ref mask_pond, ref mask_range) != 0)
                            return false;

                        // Execute la CCF
                        double[] dumusqueVrange = new double[1];
                        double[] dumusqueCCF = new double[1];
                        // Every order uses the same targetRV, widthccf and stepccf, so every order
                        // gets the same velocity grid.
                        correl_CCF(sp_wave_padd, sp_flux_padd, mask_ll1, mask_ll2, mask_pond,
                                   targetRV, widthccf, stepccf, ref dumusqueVrange, ref dumusqueCCF);

                        // Sauve la CCF
                        int nb_ccf = dumusqueVrange.Length;
                        fileIO1.spectre = new double[nb_ccf, 2];
                        for (int i = 0; i < nb_ccf; i++)
                        {
                            fileIO1.spectre[i, 0] = dumusqueVrange[i];
                            fileIO1.spectre[i, 1] = dumusqueCCF[i];
                        }

                        nom_out = path + nom_CCF + x.ToString() + ".dat";
                        // Each order's correlation is saved as nom_CCF + order + .dat.
                        if (fileIO1.SauveSpectre(nom_out, nb_ccf) != 0)
                            return false;

                        if (Global.LANGUE == "FR")
                            txtOut.Text = (txtOut.Text + "CCF : " + nom_out + "\r\n");
                        else
                            txtOut.Text = (txtOut.Text + "CCF: " + nom_out + "\r\n");

                        // Calcule la RV
                        double fwhm = 0.0, pos = 0.0;
                        RV_CCF(dumusqueCCF, ref fwhm, ref pos);

                        // The per-order velocity is the fitted centre times stepccf plus the grid
                        // start, minus the fixed offset avgYval1.
                        double rv = pos * stepccf + dumusqueVrange[0] - avgYval1;

                        double fwhm_vel = fwhm * stepccf;

                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = (txtOut.Text + "RV : " + rv.ToString("0.000") + " km/s \r\n");
                            txtOut.Text = (txtOut.Text + "FWHM : " + fwhm_vel.ToString("0.00") + " km/s \r\n");
                        }
                        else
                        {
                            txtOut.Text = (txtOut.Text + "RV: " + rv.ToString("0.0000") + " km/s \r\n");
                            txtOut.Text = (txtOut.Text + "FWHM: " + fwhm_vel.ToString("0.0000") + " km/s \r\n");
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        // Meme opération avec la CCF cumulée
                        if (x == xO)
                        {
                            // On the first order the sum arrays are sized from its correlation,
                            // and totalY1 keeps its velocity grid. The grid fits every order
                            // because correl_CCF builds it from targetRV, widthccf and stepccf
                            // alone.
                            totalY1 = new double[nb_ccf]; totalY = new double[nb_ccf];

                            for (int loop = 0; loop < nb_ccf; loop++)
                                totalY1[loop] = dumusqueVrange[loop];
                        }

                        // The order correlations are added without any weighting per order.
                        for (int loop = 0; loop < nb_ccf; loop++)
                            totalY[loop] = totalY[loop] + dumusqueCCF[loop];
                    }
                    else
                    {
                        MessageBox.Show("Erreur : le fichier " + fnameFull + " n'est pas trouvé.");
                        return false;
                    }
                }
                double fwhm_full = 0.0;
                double pos_full = 0.0;
                double rvmin = 0.0;

                // pos_full and fwhm_full come back in grid points on the summed correlation.
                RV_CCF(totalY, ref fwhm_full, ref pos_full);
                // rvmin is the index of the smallest summed value, held as a double.
                MIN_CCF(totalY, ref rvmin);
                MathLib ml = new MathLib();
                double x0_fit = 0, y0_fit = 0, a0_fit = 0, b0_fit = 0, c0_fit = 0, b_fit = 0, c_fit = 0, r0_fit = 0, x1_fit = 0;
                // On prend le point de minimum arrondi a l'entier, 
                // on calcule le min centré a chacune des abcisses des points (x-N, x, x+N)
                // N == 6, 8 ou 12                 
                int rvmin2 = (int)rvmin;            
                // Each call passes three points centred on the minimum index, at half-widths 6, 8
                // and 12. The minimum must lie at least 12 points from either end, otherwise an
                // index goes out of range and the catch returns false.
                ml.interpol_parabolique(rvmin2 - 6, totalY[rvmin2 - 6], rvmin2, totalY[rvmin2], rvmin2 + 6, totalY[rvmin2 + 6], ref x0_fit, ref y0_fit, ref a0_fit, ref b0_fit, ref r0_fit);
                ml.interpol_parabolique(rvmin2 - 8, totalY[rvmin2 - 8], rvmin2, totalY[rvmin2], rvmin2 + 8, totalY[rvmin2 + 8], ref x0_fit, ref y0_fit, ref a0_fit, ref b_fit, ref r0_fit);
                ml.interpol_parabolique(rvmin2 - 12, totalY[rvmin2 - 12], rvmin2, totalY[rvmin2], rvmin2 + 12, totalY[rvmin2 + 12], ref x0_fit, ref y0_fit, ref a0_fit, ref c_fit, ref r0_fit);
                // x1_fit is the mean of the fourth output of the three interpol_parabolique calls
                // and is used below as a position in grid points.
                x1_fit = (b0_fit + b_fit + c_fit) / 3.0;

                //compute rv based on Dumusque et al 2012
                double rv_full = pos_full * stepccf + totalY1[0] - avgYval1;
                // Each index is converted to a velocity as index·stepccf plus the first grid
                // velocity. Example: index 40 with stepccf 0.5 and a grid starting at -20 gives
                // rvmin_full = 0 km/s.
                double rvmin_full = rvmin * stepccf + totalY1[0];
                double rv_full2 = x1_fit * stepccf + totalY1[0] - avgYval2;
                double fwhm_vel_full = fwhm_full * stepccf;

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = (txtOut.Text + "------------------------------------------- \r\n");
                    txtOut.Text = (txtOut.Text + "RV (gaussien) : " + rv_full.ToString("0.000") + " km/s \r\n");
                    txtOut.Text = (txtOut.Text + "RV (parabolique) : " + rv_full2.ToString("0.000") + " km/s \r\n");
                    txtOut.Text = (txtOut.Text + "FWHM : " + fwhm_vel_full.ToString("0.00") + " km/s \r\n");
                }
                else
                {
                    txtOut.Text = (txtOut.Text + "------------------------------------------- \r\n");
                    txtOut.Text = (txtOut.Text + "RV (gaussian): " + rv_full.ToString("0.000") + " km/s \r\n");
                    txtOut.Text = (txtOut.Text + "RV (parabolic): " + rv_full2.ToString("0.000") + " km/s \r\n");
                    txtOut.Text = (txtOut.Text + "FWHM: " + fwhm_vel_full.ToString("0.00") + " km/s \r\n");
                }

                // computed_min_RV carries rvmin_full back to appel_correl_CCF3 as the centre for
                // its next pass.
                computed_RV = rv_full;
                computed_min_RV = rvmin_full;
                RV1 = rv_full;
                RV2 = rv_full2;

                FileIO fileIOFull = new FileIO();
                int nb_ccfFull = totalY.Length;
                fileIOFull.spectre = new double[nb_ccfFull, 2];
                for (int i = 0; i < nb_ccfFull; i++)
                {
                    fileIOFull.spectre[i, 0] = totalY1[i];
                    fileIOFull.spectre[i, 1] = totalY[i];
                }
                string nom_outFull = path + nom_CCF + "full.dat";
                // The summed correlation is saved on the first order's velocity grid.
                if (fileIOFull.SauveSpectre(nom_outFull, nb_ccfFull) != 0)
                    return false;

                if (Global.LANGUE == "FR")
                    txtOut.Text = (txtOut.Text + "CCF cumulée : " + nom_outFull + "\r\n");
                else
                    txtOut.Text = (txtOut.Text + "cumulated CCF: " + nom_outFull + "\r\n");
                txtOut.Text = (txtOut.Text + "------------------------------------------- \r\n");
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();


            }
            catch (Exception e)
            {
                // Any exception shows its message and returns false, before the ref results are
                // assigned if it happens earlier.
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }

            return true;
        }

        // Correlation function
        private void correl_CCF(double[] sp_wave, double[] sp_flux, double[] ll1, double[] ll2, double[] pondera,
                                double targetRV, double widthccf, double stepccf, ref double[] vrange, ref double[] ccf)
        {
            // Builds the velocity grid from targetRV - widthccf to targetRV + widthccf in steps of
            // stepccf. For each velocity it sums the flux inside every mask window shifted by that
            // velocity, multiplied by the window's weight. The first loop only counts points so
            // the array can be sized, and the second repeats the same additions, so both loops see
            // the same rounding. Example: targetRV 0, widthccf 20 and stepccf 0.5 give about 81
            // velocities. stepccf must be positive, or the loops never end.
            int wave_num = 0;
            double vrange_num = targetRV - widthccf;
            while (vrange_num <= targetRV + widthccf)
            {
                vrange_num = vrange_num + stepccf;
                wave_num++;
            }

            vrange = new double[wave_num];
            wave_num = 0;
            double vrange_num2 = targetRV - widthccf;
            while (vrange_num2 <= targetRV + widthccf)
            {
                vrange[wave_num] = vrange_num2;
                vrange_num2 = vrange_num2 + stepccf;
                wave_num++;
            }

            // Each entry starts at zero and accumulates the contributions of every window at that
            // velocity.
            ccf = new double[vrange.Length];

            int curseur_gen = 0;
            // Speed of light in km/s, matching the units of targetRV, widthccf and stepccf.
            double c_light = 299792.46;  // km/s

            // A window is used only when its shifted edges fall strictly inside the padded
            // spectrum.
            int curseurMin = 0;
            int curseurMax = sp_wave.Length - 1;
            // The pixel width is taken from the first two wavelengths, so the conversion to pixels
            // assumes the same wavelength step across the whole spectrum.
            double size_wave_padd = sp_wave[1] - sp_wave[0];
            for (int i = 0; i < vrange.Length; i++)
            {
                double beta = vrange[i];
                for (int j = 0; j < ll1.Length; j++)
                {
                    // Both window edges are shifted by the Doppler factor (1 + v/c); an edge at
                    // 5000 with v = 30 km/s moves to about 5000.5003.
                    double ll1_doppler = ll1[j] * (1 + beta / c_light);
                    double ll2_doppler = ll2[j] * (1 + beta / c_light);

                    if (ll1_doppler > sp_wave[curseurMin] && ll2_doppler < sp_wave[curseurMax])
                    {
                        // Converts the edges to fractional pixel positions, where pixel k covers
                        // k-0.5 to k+0.5.
                        double ll1_temp = (ll1_doppler - sp_wave[0]) / size_wave_padd;
                        double ll2_temp = (ll2_doppler - sp_wave[0]) / size_wave_padd;
                        int left_int = (int)Math.Round(ll1_temp);
                        int rigth_int = (int)Math.Round(ll2_temp);

                        double sum_rigth_int = 0;
                        if ((left_int + 1) <= sp_flux.Length - 1 && rigth_int <= sp_flux.Length - 1 && (left_int + 1) >= 0 && rigth_int >= 0)
                        {
                            // Pixels strictly between the two rounded end pixels are counted
                            // whole.
                            for (int z = left_int + 1; z < rigth_int; z++)
                            {
                                sum_rigth_int = sum_rigth_int + sp_flux[z];
                            }
                            // The end pixels count only for the part the window covers. Example:
                            // ll1_temp 10.3 and ll2_temp 14.6 give left pixel 10 with weight 0.2,
                            // right pixel 15 with weight 0.1, and whole pixels 11 to 14. The total
                            // covered width is 0.2 + 4 + 0.1 = 4.3 = 14.6 - 10.3.
                            ccf[curseur_gen] = ccf[curseur_gen] + pondera[j] * (sum_rigth_int + (left_int + 0.5 - ll1_temp) * sp_flux[left_int] + (ll2_temp - rigth_int + 0.5) * sp_flux[rigth_int]);
                        }
                    }
                }
                // curseur_gen advances once per velocity, so it always equals i.
                curseur_gen++;
            }
        }

        // FPI
        private void correl_CCF_FPI(double[] sp_wave, double[] sp_flux, double[] ll1, double[] ll2, double[] pondera,
                                    double targetRV, double widthccf, double stepccf, ref double[] vrange, ref double[] ccf)
        {
            // Performs the same grid construction and window summation as correl_CCF, statement
            // for statement, so the notes there apply here unchanged.
            int wave_num = 0;
            double vrange_num = targetRV - widthccf;
            while (vrange_num <= targetRV + widthccf)
            {
                vrange_num = vrange_num + stepccf;
                wave_num++;
            }

            vrange = new double[wave_num];
            wave_num = 0;
            double vrange_num2 = targetRV - widthccf;
            while (vrange_num2 <= targetRV + widthccf)
            {
                vrange[wave_num] = vrange_num2;
                vrange_num2 = vrange_num2 + stepccf;
                wave_num++;
            }

            ccf = new double[vrange.Length];

            int curseur_gen = 0;
            double c_light = 299792.46;  // km/s

            int curseurMin = 0;
            int curseurMax = sp_wave.Length - 1;
            double size_wave_padd = sp_wave[1] - sp_wave[0];
            for (int i = 0; i < vrange.Length; i++)
            {
                double beta = vrange[i];
                for (int j = 0; j < ll1.Length; j++)
                {
                    double ll1_doppler = ll1[j] * (1 + beta / c_light);
                    double ll2_doppler = ll2[j] * (1 + beta / c_light);

                    if (ll1_doppler > sp_wave[curseurMin] && ll2_doppler < sp_wave[curseurMax])
                    {
                        double ll1_temp = (ll1_doppler - sp_wave[0]) / size_wave_padd;
                        double ll2_temp = (ll2_doppler - sp_wave[0]) / size_wave_padd;
                        int left_int = (int)Math.Round(ll1_temp);
                        int rigth_int = (int)Math.Round(ll2_temp);

                        double sum_rigth_int = 0;
                        if ((left_int + 1) <= sp_flux.Length - 1 && rigth_int <= sp_flux.Length - 1 && (left_int + 1) >= 0 && rigth_int >= 0)
                        {
                            for (int z = left_int + 1; z < rigth_int; z++)
                            {
                                sum_rigth_int = sum_rigth_int + sp_flux[z];
                            }
                            // Uses the same partial-pixel weighting of the two end pixels as
                            // correl_CCF.
                            ccf[curseur_gen] = ccf[curseur_gen] + pondera[j] * (sum_rigth_int + (left_int + 0.5 - ll1_temp) * sp_flux[left_int] + (ll2_temp - rigth_int + 0.5) * sp_flux[rigth_int]);
                        }
                    }
                }
                curseur_gen++;
            }
        }

        // Add wpad pixels at the beginning and end of spectra with continuum value.
        // sp --(+wpad)--> sp_padd
        private void padd_CCF(double[] sp_wave, double[] sp_flux, ref double[] sp_wave2, ref double[] sp_flux2, int wpad)
        {
            // Returns in sp_wave2 and sp_flux2 the spectrum extended by wpad points on each side.
            // The new wavelengths continue the step between the first two points, and every new
            // point gets one flux value taken 150 points from the end. The input needs at least
            // 150 points, otherwise that read throws; a wpad of 0 or less simply copies the
            // spectrum.
            Processing processing = new Processing();

            double[] input = new double[sp_wave.Length];
            sp_wave.CopyTo(input, 0);

            // apply a single pass of a 3-point median window. and distant points
            // are replaced a linear interpolation between the two modal points
            processing.hmedian(ref input);

            // A single flux value, 150 points before the end, serves as the continuum level for
            // all padded points.
            double sp_continuum = sp_flux[sp_flux.Length - 150];
            double tempsize = sp_wave[1] - sp_wave[0];

            // The three counting loops leave inc at 2·wpad + sp_wave.Length, the size of the
            // output arrays.
            int inc = 0;
            int i1 = 0;
            while (i1 < wpad)
            {
                i1++;
                inc++;
            }
            int i2 = 0;
            while (i2 < sp_wave.Length)
            {
                i2++;
                inc++;
            }
            int i3 = 0;
            while (i3 < wpad)
            {
                i3++;
                inc++;
            }

            sp_wave2 = new double[inc];
            sp_flux2 = new double[inc];
            inc = 0;
            i1 = 0;
            while (i1 < wpad)
            {
                // The left padding ends one step before the first wavelength. Example: wpad 3,
                // step 0.1 and a first wavelength of 5000 give 4999.7, 4999.8 and 4999.9.
                sp_wave2[inc] = sp_wave[0] - (wpad - i1) * tempsize;
                sp_flux2[inc] = sp_continuum;
                i1++;
                inc++;
            }
            i2 = 0;
            while (i2 < sp_wave.Length)
            {
                sp_wave2[inc] = sp_wave[i2];
                sp_flux2[inc] = sp_flux[i2];
                i2++;
                inc++;
            }
            i3 = 0;
            while (i3 < wpad)
            {
                // The right padding starts one step after the last wavelength and continues
                // outward.
                sp_wave2[inc] = sp_wave[sp_wave.Length - 1] + (i3 + 1) * tempsize;
                sp_flux2[inc] = sp_continuum;
                i3++;
                inc++;
            }
        }

        // Calcule la RV
        public void RV_CCF(double[] profil, ref double psf_fwhmx, ref double psf_posx)
        {
            // Fits a Gaussian to a correlation dip and returns its centre psf_posx and FWHM
            // psf_fwhmx, both in sample units. The profile is flipped into a peak, and Fit_CCF
            // refines amplitude, centre, width term and background. The FWHM is
            // 1.665109·sqrt(p[2]), the full width at half maximum of exp(-(x-x0)²/p[2]).
            double[] profil1 = new double[profil.Length];  // profil inverse
            double[] p = new double[4];
            double ecart = 0;
            double psf_sigx, fwhm;

            // max with 4 degrees
            int x_dim = profil.Length;

            // avg_value is the mean of the first and last samples, taken as the level outside the
            // dip.
            double avg_value = (profil[0] + profil[profil.Length - 1]) / 2.0;
            // We want to fit a function with a max at -1*the barycenter, but the spec. function it's a min ==>
            // to do it we take the symetric about the avg value (-0.401) 
            for (int y = 0; y < x_dim; y++)
            {
                // profil1 = 2.2·avg_value - profil turns the dip into a peak. Example: with
                // avg_value 0.8, a value of 0.5 becomes 1.26, while edge values near 0.8 become
                // about 0.96.
                profil1[y] = avg_value - profil[y] + 1.2 * avg_value;
            }

            p[0] = -32000;
            p[1] = 0;
            for (int y = 0; y < x_dim; y++)
            {
                if (profil1[y] > p[0])
                {
                    p[0] = profil1[y];
                    p[1] = y;
                }
            }

            // The width term starts at 900, the square of 30 samples.
            p[2] = Math.Pow(30.0, 2.0); // valeurs initiales bidon (30 au carré)
            p[3] = (profil1[0] + profil1[x_dim - 1]) / 2.0;
            // The amplitude is made relative to the background estimated from the two ends.
            p[0] = p[0] - p[3];

            Fit_CCF(x_dim, profil1, p, ref ecart);
            psf_sigx = Math.Sqrt(p[2]);
            fwhm = 1.665109 * psf_sigx;

            // on retourne les paramèrtres du fit
            psf_fwhmx = fwhm;
            // p[1] is the fitted centre as a fractional sample index; callers multiply it by the
            // step and add the grid start.
            psf_posx = p[1];
        }

        // Calcule le min de la CCF
        public void MIN_CCF(double[] profil, ref double x_min)
        {
            // Returns the index of the first smallest value. Because min starts at 100000, an
            // array whose values are all 100000 or more gives 0.
            int x_dim = profil.Length;
            int x_min1 = 0;
            double min = 100000;

            for (int y = 0; y < x_dim; y++)
            {
                if (profil[y] < min)
                {
                    x_min1 = y;
                    min = profil[y];
                }
            }

            x_min = x_min1;
        }

        //FIT EN PARABOLE
        public void PARABOLA_CCF(double[] profil, ref double x_min)
        {
            // Finds the smallest value, then refines its position from the values 6 points on
            // either side. x_min1 must lie between 6 and length-7, or the reads throw. Negating
            // the three values flips the signs of both b_pa and a_pa, so their ratio is unchanged;
            // three equal values give a_pa = 0 and a non-finite result.
            int x_dim = profil.Length;
            int x_min1 = 0;
            double min = 100000;

            for (int y = 0; y < x_dim; y++)
            {
                if (profil[y] < min)
                {
                    x_min1 = y;
                    min = profil[y];
                }
            }
            // Calcul du parabole
            // Tirage de 3 points en x_min-6, x_min, x_min+6
            double[] y__pa = new double[3] { -profil[x_min1 - 6], -profil[x_min1], -profil[x_min1 + 6] };

            // Calcul des valeurs de a et b du polynôme du second degré y = a*x^2 + b*x + c 
            double b_pa = (0.5) * (y__pa[2] - y__pa[0]);
            double a_pa = y__pa[2] + y__pa[0] - 2.0 * y__pa[1];

            x_min = x_min1 - (b_pa / a_pa);

        }


        /// <summary>
        /// Fits y[j] ≈ p[0]·exp(-(j - p[1])²/p[2]) + p[3] by coordinate search. It tries to improve
        /// each parameter in turn by a multiplicative step, then repeats the round until 250
        /// rounds, a zero criterion or a relative change below 2e-5. The fit stops early, keeping p
        /// as it is, once p[2] drops below 0.05. ecart returns the residual RMS.
        /// </summary>
        private void Fit_CCF(int n, double[] y, double[] p, ref double ecart)
        {
            int nb_pt;
            int nb_var;
            int nb_iter;
            int iter_max;
            double seuil, crit, crit_old, crit_prev, pt_to_mod, parameter1, parameter2;
            double[] amplitude_fit = new double[4];  // amplitude pour chaque paramètre

            // ecart stays at 1 if the fit stops before any residual is computed.
            ecart = 1.0;

            nb_pt = n;
            nb_var = 4;
            // Convergence threshold on the relative change of the squared-residual sum between
            // rounds.
            seuil = 2.0e-5;
            // Every parameter starts with a relative step of 0.5.
            pt_to_mod = 0.5;
            iter_max = 250;

            for (int i = 0; i < nb_var; i++)
                amplitude_fit[i] = pt_to_mod;

            nb_iter = 0;
            crit = 0.0;
            crit_prev = 1e10;
            while (true)
            {
                for (int k = 0; k < nb_var; k++)
                {
                    // parameter1 keeps the value to restore when a trial step makes the fit worse.
                    parameter1 = p[k];
                    do
                    {
                        crit = 0.0;
                        for (int j = 0; j < nb_pt; j++)
                        {
                            double xx3 = (double)j;
                            // A width term below 0.05 ends the whole fit at once, leaving p as it
                            // is at that moment.
                            if (p[2] < 0.05)
                                return;

                            // 1 gaussienne
                            // a= p[0], x0= p[1], sigma = p[2], background= p[3]
                            parameter2 = p[0] * Math.Exp(-(xx3 - p[1]) * (xx3 - p[1]) / p[2]) + p[3];
                            crit = crit + ((y[j] - parameter2) * (y[j] - parameter2));
                        }
                        crit_old = crit;

                        // The step is multiplicative, so a parameter equal to 0 never moves; for
                        // example, the centre cannot leave 0 when the peak starts at index 0.
                        p[k] = parameter1 * (1.0 - amplitude_fit[k]);
                        crit = 0.0;
                        for (int j = 0; j < nb_pt; j++)
                        {
                            double xx3 = (double)j;
                            if (p[2] < 0.05)
                                return;

                            parameter2 = p[0] * Math.Exp(-(xx3 - p[1]) * (xx3 - p[1]) / p[2]) + p[3];
                            crit = crit + ((y[j] - parameter2) * (y[j] - parameter2));
                        }

                        // RMS residual with nb_pt - 4 degrees of freedom; exactly four points
                        // divide by zero.
                        ecart = Math.Sqrt((double)crit / (double)(nb_pt - nb_var));

                        // Example: a step of 0.5 first tries p·0.5. If that is worse, the step
                        // becomes -0.25 and p·1.25 is tried; if that is better, the step grows to
                        // -0.3 and the loop ends.
                        if (crit > crit_old)
                            amplitude_fit[k] = -amplitude_fit[k] / 2.0;

                        if (crit < crit_old)
                            amplitude_fit[k] = 1.2 * amplitude_fit[k];

                        // A failed trial restores the parameter. Repeated failures halve the step
                        // until the change no longer alters crit, which ends the loop.
                        if (crit > crit_old)
                            p[k] = parameter1;

                    } while (crit > crit_old);
                }

                // On sort quand on a atteint le nombre max d'itérations
                // ou quand la variation relative du critère devient inférieure au seuil
                nb_iter++;
                // The round limit ends the fit even without convergence.
                if (nb_iter == iter_max)
                    return;

                if (crit == 0.0)
                    return;

                // crit is tested for zero just above so this relative change never divides by
                // zero.
                if (Math.Abs((crit_prev - crit) / crit) < seuil)
                    return;

                crit_prev = crit;
            }
        }
    }
}
