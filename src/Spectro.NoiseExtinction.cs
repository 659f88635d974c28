/*
 * Measures camera gain, read-out noise and dark-current rate from two flats, two offsets and
 * optionally two darks, applies or removes interstellar reddening on 1-D spectra, writes
 * row-by-row PSF profiles, builds constant spectra, and combines two spectra arithmetically.
 * Images are loaded one after another into the same buffer and head, so each load overwrites the
 * previous image. Processing.l_stat2 measures each image over the same rectangle. Intermediate
 * images are written by Processing.AddDif as "@", "@@" and "@@@" in the working path and then read
 * back. Spectra pass through fileIO.spectre, which each load replaces, so data needed later is
 * copied out first.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan {
    partial class Spectro {
        public bool Compute_noise(string path, string offset1, string offset2,
                  string flat1, string flat2, string dark1, string dark2, bool flag_dark, double ti,
                  int x1, int y1, int x2, int y2, TextBox txtOut) {
            try {
                FITS_2D head;
                // Every field of the head and buffer structs is assigned because C# requires a
                // local struct to be fully assigned before it is passed by ref to LoadImage.
                head.bitpix = 16; head.naxis = 2; head.naxis1 = 256; head.naxis2 = 256;
                head.bscale = 1.0; head.bzero = 0.0; head.bin1 = 1; head.bin2 = 1;
                head.date_obs = ""; head.date_end = ""; head.exptime = 0.0; head.objname = "";
                head.observer = ""; head.telescop = ""; head.swcreate = "";
                head.sitename = ""; head.sitelong = ""; head.sitelat = ""; head.siteelev = "";
                head.comment1 = ""; head.comment2 = "";
                IMAGE buffer;
                buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0;
                buffer.jd = 0.0; buffer.exposure = 0.0; buffer.sh = 4095; buffer.sb = 0;

                Processing trait = new Processing();
                FileIO fileIO = new FileIO();
                string fileName;
                // These outputs are shared by every l_stat2 call and overwritten each time; only
                // the statistic copied into a named local right after each call is kept.
                int x0 = 0, y0 = 0, surface = 0;
                double s1f1 = 0.0, s2f1 = 0.0, sigmaf1 = 0.0;
                // Flat 1
                fileName = path + flat1 + Global.FITS;
                if (!fileIO.LoadImage(fileName, ref buffer, ref head))
                    return false;
                double s1f2 = 0.0, s2f2 = 0.0, sigmaf2 = 0.0;
                // The same rectangle (x1,y1)-(x2,y2) is used for all six measurements so that the
                // levels and spreads can be compared. The first output is used as the mean level
                // (imoy_*) and the second as the spread (sigma_*).
                trait.l_stat2(buffer, x1, y1, x2, y2, ref x0, ref y0, ref s1f1, ref s2f1, ref sigmaf1, ref surface);
                double imoy_flat1 = s1f1;
                // Flat - 2
                fileName = path + flat2 + Global.FITS;
                if (!fileIO.LoadImage(fileName, ref buffer, ref head))
                    return false;
                trait.l_stat2(buffer, x1, y1, x2, y2, ref x0, ref y0, ref s1f2, ref s2f2, ref sigmaf2, ref surface);
                double imoy_flat2 = s1f2;
                // Offset - 1
                fileName = path + offset1 + Global.FITS;
                if (!fileIO.LoadImage(fileName, ref buffer, ref head))
                    return false;
                double s1f3 = 0.0, s2f3 = 0.0, sigmaf3 = 0.0;
                trait.l_stat2(buffer, x1, y1, x2, y2, ref x0, ref y0, ref s1f3, ref s2f3, ref sigmaf3, ref surface);
                double imoy_offs1 = s1f3;
                // Offset - 2
                fileName = path + offset2 + Global.FITS;
                if (!fileIO.LoadImage(fileName, ref buffer, ref head))
                    return false;
                double s1f4 = 0.0, s2f4 = 0.0, sigmaf4 = 0.0;
                trait.l_stat2(buffer, x1, y1, x2, y2, ref x0, ref y0, ref s1f4, ref s2f4, ref sigmaf4, ref surface);
                double imoy_offs2 = s1f4;
                // Compute flat - 1 ADD flat - 2
                trait.AddDif(path, flat1, flat2, 1, "@", ref head, txtOut);
                // Compute stat of @.FITS
                fileName = path + "@" + Global.FITS;
                if (!fileIO.LoadImage(fileName, ref buffer, ref head))
                    return false;
                double s1f5 = 0.0, s2f5 = 0.0, sigmaf5 = 0.0;
                trait.l_stat2(buffer, x1, y1, x2, y2, ref x0, ref y0, ref s1f5, ref s2f5, ref sigmaf5, ref surface);
                double sigma_flat1_ADD_flat2 = s2f5;
                // Compute offset - 1 ADD offset - 2
                trait.AddDif(path, offset1, offset2, 1, "@", ref head, txtOut);
                // Compute stat of @.FITS
                fileName = path + "@" + Global.FITS;
                if (!fileIO.LoadImage(fileName, ref buffer, ref head))
                    return false;
                double s1f6 = 0.0, s2f6 = 0.0, sigmaf6 = 0.0;
                trait.l_stat2(buffer, x1, y1, x2, y2, ref x0, ref y0, ref s1f6, ref s2f6, ref sigmaf6, ref surface);
                double sigma_offset1_ADD_offset2 = s2f6;
                // Compute computing GAIN,RON
                double G = ((imoy_flat1 + imoy_flat2) - (imoy_offs1 + imoy_offs2)) /
                    ((sigma_flat1_ADD_flat2 * sigma_flat1_ADD_flat2) - (sigma_offset1_ADD_offset2 * sigma_offset1_ADD_offset2));
                // With the example gain of 0.8835 and an offset spread of 10, RON = 0.8835 × 10 /
                // 1.4142 ≈ 6.25.
                double RON = (G * sigma_offset1_ADD_offset2) / Math.Sqrt(2);
                double Idark = 0.0;

                // This is the mean of the two offset-subtracted flat levels: 19790 / 2 = 9895 ADU
                // in the gain example.
                double signal = ((imoy_flat1 + imoy_flat2) - (imoy_offs1 + imoy_offs2)) / 2.0;
                if (flag_dark) {
                    // The integration time is checked before any dark image is processed because
                    // it divides Idark below; a zero value stops the method and returns false.
                    if (ti == 0.0) {
                        if (Global.LANGUE == "FR") {
                            MessageBox.Show("La valeur du temps d'intégration est nulle.", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else {
                            MessageBox.Show("Exposure integration time value is zero.", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                    // compute Signal Noir ADU
                    // Compute Dark - 1 ADD Offset - 1
                    trait.AddDif(path, dark1, offset1, 1, "@", ref head, txtOut);
                    // Compute Dark - 2 ADD Offset - 2
                    trait.AddDif(path, dark2, offset2, 1, "@@", ref head, txtOut);
                    // Compute @ SUB @@
                    trait.AddDif(path, "@", "@@", 0, "@@@", ref head, txtOut);
                    // Compute stat of @@@.FITS
                    fileName = path + "@@@" + Global.FITS;
                    if (!fileIO.LoadImage(fileName, ref buffer, ref head))
                        return false;
                    double s1f7 = 0.0, s2f7 = 0.0, sigmaf7 = 0.0, imoy_offsets;
                    trait.l_stat2(buffer, x1, y1, x2, y2, ref x0, ref y0, ref s1f7, ref s2f7, ref sigmaf7, ref surface);
                    imoy_offsets = s1f7;
                    // The mean of @@@ is scaled by half the gain and divided by the time. For
                    // example, a mean of 40 ADU, G = 0.88 and ti = 60 give 0.5 × 0.88 × 40 / 60 ≈
                    // 0.2933 e-/s.
                    Idark = (0.5 * G * imoy_offsets) / ti;

                }
                // The box is cleared so it shows only this run's results. The French and English
                // branches print the gain to 4 and 3 decimals, and the dark rate to 6 and 4
                // decimals.
                txtOut.Clear();
                if (Global.LANGUE == "FR") {
                    txtOut.Text += "Signal (flat) : " + signal.ToString("0.000") + " ADU\r\n";
                    txtOut.Text += "Gain (inverse) de la caméra : " + G.ToString("0.0000") + " e-/ADU\r\n";
                    txtOut.Text += "Bruit de lecture (RON) : " + RON.ToString("0.00") + " électron(s)\r\n";
                    if (flag_dark) {
                        txtOut.Text += "Taux du signal d'obscurité : " + Idark.ToString("0.000000") + " e-/s\r\n";
                    }
                }
                else {
                    txtOut.Text += "Signal (flat) : " + signal.ToString("0.000") + " ADU\r\n";
                    txtOut.Text += "Camera gain (inverted) : " + G.ToString("0.000") + " e-/ADU\r\n";

                    txtOut.Text += "Read Out Noise (RON) : " + RON.ToString("0.00") + " électron(s)\r\n";

                    if (flag_dark) {
                        txtOut.Text += "Dark signal rate : " + Idark.ToString("0.0000") + " e-/s\r\n";
                    }
                }
                txtOut.Text += "Ok.\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                // DoEvents lets the TextBox repaint before the caller continues.
                Application.DoEvents();
                return true;
            }
            catch (Exception exp) {
                // Any exception is shown in full in a message box and reported as false instead of
                // being rethrown.
                MessageBox.Show("Erreur : " + exp, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        public bool ComputeInterstellarExtinction(string path, string entree, string sortie, double extinction, bool flag, TextBox txtOut) {
            try {
                MathUtil math = new MathUtil();
                // calcul du tableau de la courbe d'extinction par spline
                double[] az = new double[8];
                double[] y = new double[8];
                double[] bCoef = new double[8];
                double[] cCoef = new double[8];
                double[] dCoef = new double[8];

                az[0] = 0.377; y[0] = 0.265;
                az[1] = 0.820; y[1] = 0.829;
                az[2] = 1.667; y[2] = 2.688;
                az[3] = 1.828; y[3] = 3.055;
                az[4] = 2.141; y[4] = 3.806;
                az[5] = 2.433; y[5] = 4.315;
                az[6] = 3.704; y[6] = 6.265;
                az[7] = 3.846; y[7] = 6.591;

                // spline fills the b, c and d coefficient arrays from the knots. seval needs those
                // three arrays unchanged, together with the same az and y arrays, every time it is
                // called.
                math.spline(8, az, y, bCoef, cCoef, dCoef);
                // This equals 10000 / 5500, the Alambda of a 5500 wavelength. Rlambda is the curve
                // value there, so pixels at that wavelength get a correction of exactly 1.
                double lambda = 1.8181818181818181;
                double Rlambda = math.seval(8, lambda, az, y, bCoef, cCoef, dCoef);

                FileIO fileIO = new FileIO();
                // charge le spectre d'entrée
                string fileName = path + entree + Global.FITS;
                int size = 0;

                if (fileIO.ChargeSpectreFits(fileName, ref size) != 0)
                    return false;
                if (Global.LANGUE == "FR") {
                    txtOut.Text += "Spectre d'entrée : " + fileName + "\r\n";
                }
                else {
                    txtOut.Text += "Input spectrum : " + fileName + "\r\n";
                }
                txtOut.Text += "E(B-V) : " + extinction.ToString() + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // boucle sur les pixels
                for (int j = 0; j < size; j++) {
                    double fLambda = fileIO.spectre[j, 0];

                    double Alambda = 1.0 / (fLambda / 10000.0);
                    double y2 = math.seval(8, Alambda, az, y, bCoef, cCoef, dCoef);
                    // The correction is 10^(-0.4·E·(curve - Rlambda)). For example, with E(B-V) =
                    // 0.1 and a curve value 1.0 above Rlambda, it is 10^-0.04 ≈ 0.912.
                    double CorrectionExtinction = Math.Pow(10, -0.4 * extinction * (y2 - Rlambda));
                    // When flag is true the flux is multiplied by the correction; when it is false
                    // it is divided, which undoes the multiplication exactly.
                    if (flag) // spectre extinect --> spectre corrigé de l'extinction
                        fileIO.spectre[j, 1] = fileIO.spectre[j, 1] * CorrectionExtinction;
                    else // spectre e corrigé de l'extinction --> spectre extinct
                        fileIO.spectre[j, 1] = fileIO.spectre[j, 1] / CorrectionExtinction;
                }

                fileName = path + sortie + Global.FITS;

                // The modified fileIO.spectre is written with the same size it was loaded with; a
                // nonzero status returns false.
                if (fileIO.SauveSpectreFits(fileName, size) != 0)
                    return false;
                if (Global.LANGUE == "FR") {
                    txtOut.Text += "Spectre de sortie : " + fileName + "\r\n";
                }
                else {
                    txtOut.Text += "Output spectrum : " + fileName + "\r\n";
                }
                txtOut.Text += "Ok.\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (Exception exp) {
                MessageBox.Show("Erreur : " + exp, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        public bool ComputeInterstellarExtinction00(string path, string entree, string sortie, double extinction, bool flag, TextBox txtOut) {
            try {
                FileIO fileIO = new FileIO();
                MathLib mathLib = new MathLib();

                string fileName = path + entree + Global.FITS;
                int size = 0;

                if (fileIO.ChargeSpectreFits(fileName, ref size) != 0)
                    return false;
                if (Global.LANGUE == "FR") {
                    txtOut.Text += "Spectre d'entrée : " + fileName + "\r\n";
                }
                else {
                    txtOut.Text += "Input spectrum : " + fileName + "\r\n";
                }
                txtOut.Text += "E(B-V) : " + extinction.ToString() + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // boucle sur les pixels
                bool test = true;

                for (int j = 0; j < size; j++) {
                    // The wavelength is divided by 10000 here, so P is a quadratic in that scaled
                    // wavelength rather than in its inverse.
                    double fLambda = fileIO.spectre[j, 0] / 10000.0;

                    // At a scaled wavelength of 0.55, P = 2.5635·0.3025 - 4.8735·0.55 + 1.7636 ≈
                    // -0.1414.
                    double P = 2.56350 * (fLambda * fLambda) - 4.87350 * fLambda + 1.76360;

                    double EBminusV = 1.46 * extinction;
                    // The correction is 10^(1.46·extinction·P). With extinction 0.1 at 0.55, this
                    // is 10^(0.146 × -0.1414) ≈ 10^-0.0206 ≈ 0.954.
                    double CorrectionExtinction = Math.Pow(10, EBminusV * P);
                    // The test flag limits these two message boxes to the first pixel above 0.55.
                    // They show that pixel's scaled wavelength and its exponent.
                    if (test == true && fLambda > .55) {
                        MessageBox.Show(fLambda.ToString());

                        double lll = EBminusV * (P);
                        MessageBox.Show(lll.ToString());

                        test = false;
                    }
                    // Here the direction is the reverse of ComputeInterstellarExtinction: flag
                    // true divides by the correction and flag false multiplies.
                    if (flag) // spectre extinect --> spectre corrigé de l'extinction
                        fileIO.spectre[j, 1] = fileIO.spectre[j, 1] / CorrectionExtinction;
                    else // spectre e corrigé de l'extinction --> spectre extinct
                        fileIO.spectre[j, 1] = fileIO.spectre[j, 1] * CorrectionExtinction;
                }
                Processing pr = new Processing();
                // The whole array is passed to Compute_Normalisation with the bounds 6600 and 6700
                // after the correction and before saving.
                pr.Compute_Normalisation(fileIO.spectre, 6600, 6700);

                fileName = path + sortie + Global.FITS;

                if (fileIO.SauveSpectreFits(fileName, size) != 0)
                    return false;
                if (Global.LANGUE == "FR") {
                    txtOut.Text += "Spectre de sortie : " + fileName + "\r\n";
                }
                else {
                    txtOut.Text += "Output spectrum : " + fileName + "\r\n";
                }
                txtOut.Text += "Ok.\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (Exception exp) {
                MessageBox.Show("Erreur : " + exp, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The rectangle bounds are 1-based and inclusive. The loops index the image from x1-1 to
        /// x2-1 and from y1-1 to y2-1, so x1 = 10 and x2 = 14 give w = 5 columns, indices 9 to 13.
        /// </summary>
        public bool compute_psf(string path, IMAGE buffer, string nom_psf, int x1, int x2, int y1, int y2) {

            int naxis1 = buffer.imax;
            int w = x2 - x1 + 1;
            double[] psf = new double[w];
            Processing pr = new Processing();

            string fileName = path + nom_psf + ".dat";
            StreamWriter text = new StreamWriter(fileName);

            double max = 0.0;
            int n1 = 0;

            // This pass counts the rectangle's pixels (w × number of rows) to size the point
            // array; the second pass fills exactly that many entries.
            for (int j = y1 - 1; j < y2; j++) {
                for (int i = x1 - 1; i < x2; i++) {
                    double f1 = buffer.pic[naxis1 * j + i];
                    if (f1 > max) max = f1;
                    n1++;
                }
            }
            double[,] point = new double[n1, 2];
            double sumFwhm = 0.0;
            int nfwhm = 0;
            int p = 0;
            for (int j = y1 - 1; j < y2; j++) {
                int k = 0;
                for (int i = x1 - 1; i < x2; i++) {
                    // The current image row is copied into psf, which holds w samples.
                    psf[k] = buffer.pic[naxis1 * j + i];
                    k++;
                }
                double x0 = 0.0, fwhm = 0.0, level = 0.0, baseLevel = 0.0;
                // line_pos returns this row's fwhm, centre x0, level and baseLevel. These are used
                // to shift and scale the row's samples, and the fwhm is added to the running
                // total.
                pr.line_pos(psf, 1, w, ref fwhm, ref x0, ref level, ref baseLevel);
                sumFwhm += fwhm;
                nfwhm++;
                k = 0;
                for (int i = x1 - 1; i < x2; i++) {
                    // Each sample is placed relative to the fitted centre and scaled between base
                    // and level. For example, k = 2 with x0 = 3.4 gives f1 = -0.4.
                    double f1 = (double)k - x0 + 1.0;
                    double f2 = (psf[k] - baseLevel) / level;
                    string s = f1.ToString("0.000") + " " + f2.ToString("0.0000");
                    text.WriteLine(s);
                    point[p, 0] = f1;
                    point[p, 1] = f2;
                    k++;
                    p++;
                }
            }
            text.Flush();
            text.Close();
            // The title shows the FWHM averaged over all rows of the rectangle; every row counts
            // equally.
            double meanFwhm = sumFwhm / nfwhm;
            string title = "FWHM = " + meanFwhm.ToString("0.000");
            PsfDisplay pp = new PsfDisplay();
            pp.Show();
            pp.CreateWndPsf(point, "PSF", title);
            return true;
        }

        /// <summary>
        /// Writes a spectrum with samples from lambda1 to lambda2 in steps of pas, all set to
        /// valeur.
        /// </summary>
        public void l_fill(string path, string nom_fichier, double lambda1, double lambda2, double pas, double valeur) {
            string fileName = path + nom_fichier + Global.FITS;
            FileIO fileIO = new FileIO();
            // calcule la taille du spectre en fonction des abscisses
            int size = 0;
            // The first loop only counts the samples. The second loop repeats the same
            // floating-point accumulation, so it produces exactly size entries. For example, 4000
            // to 4010 in steps of 5 gives 4000, 4005 and 4010, so size is 3.
            double i = lambda1;
            while (i <= lambda2) {
                i += pas;
                size++;
            }
            fileIO.spectre = new double[size, 2];
            size = 0;
            i = lambda1;
            while (i <= lambda2) {
                fileIO.spectre[size, 0] = i;
                fileIO.spectre[size, 1] = valeur;
                i += pas;
                size++;
            }
            fileIO.SauveSpectreFits(fileName, size);
        }

        public bool ArithmetiqueSpectre(string nom_in, string nom_operand, string nom_resultat, int flag) {
            try {
                int size2 = 0;
                FitsUtil fitsUtil = new FitsUtil();
                FileIO fileIO = new FileIO();
                int size = 0;
                // The operand is loaded first and copied out, because the next ChargeSpectre call
                // replaces fileIO.spectre.
                if (fileIO.ChargeSpectre(nom_operand, 2, ref size) != 0)
                    return false;
                double[,] spOperand = new double[size, 2];
                for (int i = 0; i < size; i++) {
                    spOperand[i, 0] = fileIO.spectre[i, 0];
                    spOperand[i, 1] = fileIO.spectre[i, 1];
                }
                // After this load, fileIO.spectre holds the input. Its wavelength column is kept
                // and saved as the result's wavelengths; only column 1 is overwritten below.
                if (fileIO.ChargeSpectre(nom_in, 2, ref size2) != 0)
                    return false;
                double[,] spInput = new double[size2, 2];
                double[,] newSpInput = new double[size2, 2];
                for (int i = 0; i < size2; i++) {
                    spInput[i, 0] = fileIO.spectre[i, 0];
                    spInput[i, 1] = fileIO.spectre[i, 1];
                }
                Processing pr = new Processing();
                // newSpInput is combined index by index with the input over size2 samples, so it
                // must hold operand values aligned to the input's samples.
                pr.SameBase(spInput, spOperand, ref newSpInput, false);
                // flag 1 adds the operand, 2 subtracts it and 3 divides by it. Any other value
                // leaves the input flux unchanged, and it is saved as is.
                if (flag == 1) {
                    for (int i = 0; i < size2; i++) {
                        spInput[i, 1] = spInput[i, 1] + newSpInput[i, 1];
                    }
                }
                else if (flag == 2) {
                    for (int i = 0; i < size2; i++) {
                        spInput[i, 1] = spInput[i, 1] - newSpInput[i, 1];
                    }
                }
                else if (flag == 3) {
                    for (int i = 0; i < size2; i++) {
                        // Wherever the operand is zero, the ratio is set to 0.0 rather than
                        // divided, so 5 / 0 is saved as 0.
                        if (newSpInput[i, 1] != 0.0)
                            spInput[i, 1] = spInput[i, 1] / newSpInput[i, 1];
                        else
                            spInput[i, 1] = 0.0;
                    }
                }
                // Only the flux column of fileIO.spectre is overwritten, so the result keeps the
                // input's wavelengths and its size2 length.
                for (int i = 0; i < size2; i++) {
                    fileIO.spectre[i, 1] = spInput[i, 1];
                }
                fileIO.SauveSpectre(nom_resultat, size2);
                return true;
            }
            catch (Exception exp) {
                MessageBox.Show("Erreur : " + exp, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
