using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

namespace dalsavan
{
    internal partial class Processing
    {
        public bool subsky_mask(string path, string image, string result, int ordre, int level, ref int nb_valid, ref FITS_2D header, TextBox txtOut)
        {
            // The order 2 here is fixed; only the final pass uses the caller's ordre, and nb_valid
            // and header are handed on by ref to every step.
            if (subsky(path, image, "@tmp", 2, ref nb_valid, ref header) == false) return false;
            if (make_mask(path, "@tmp", level, ref header, txtOut) == false) return false;
            if (subsky(path, image, "@mask", result, ordre, ref nb_valid, ref header) == false) return false;
            return true;
        }

        public bool make_mask(string path, string entree, int level, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO reader = new FileIO();
                string file_name = path + entree + Global.FITS;
                // IMAGE is assigned field by field because the local must be definitely assigned
                // before it can be passed by ref to LoadImage.
                IMAGE buffer;
                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0; buffer.jmax = 0; buffer.jd = 0; buffer.exposure = 0; buffer.sh = 4095; buffer.sb = 0;
                if (!reader.LoadImage(file_name, ref buffer, ref header))
                {
                    return false;
                }
                // The pixel count comes from imax times jmax, not from pic.Length, so the loop
                // relies on the loaded dimensions matching the array.
                int t = buffer.imax * buffer.jmax;
                for (int i = 0; i < t; i++)
                {
                    if (buffer.pic[i] > level) buffer.pic[i] = 0;
                    else buffer.pic[i] = 255;
                }
                file_name = path + "@mask" + Global.FITS;
                if (reader.writeFits32(file_name, buffer, header) == false)
                {
                    return false;
                }
                // The log is appended to, the caret is moved to the end and scrolled into view,
                // and DoEvents lets the form repaint while this runs on the UI thread; the same
                // four steps recur throughout the file.
                if (Global.LANGUE == "FR") txtOut.Text += "Ecriture de l'image masque : " + file_name + "\r\n";
                else txtOut.Text += "Write image mask : " + file_name + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception exc)
            {
                // Any exception, including a failed load or write that throws, is shown in a
                // message box and turned into a false return.
                MessageBox.Show("Erreur : " + exc);
                return false;
            }
        }

        /// <summary>
        /// Subtracts one calibration image (path_calib + entree2) pixel by pixel from each frame of
        /// a numbered sequence. The frames are path + entree1 + 1..nombre, and each result is
        /// written as path + sortie + the same number. For example, entree1 "img" and i = 3 read
        /// "img3" plus Global.FITS and write sortie + "3". If nombre is zero or less, only the
        /// calibration image is loaded and "Ok." is logged.
        /// </summary>
        public bool Soust2D(string path, string path_calib, string entree1, string entree2, String sortie, int nombre, 
            ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                // Every input is checked for existence before any work starts, so a missing frame
                // aborts the run before any output file is written.
                string file_name = path_calib + entree2 + Global.FITS;
                if (!File.Exists(file_name))
                   
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("L'image " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("Image " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                for (int i = 1; i <= nombre; i++)
                {
                    file_name = path + entree1 + i.ToString() + Global.FITS;
                    if (!File.Exists(file_name))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("L'image " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("Image " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                if (Global.LANGUE == "FR") txtOut.Text += "Soustraction d'une image à une séquence...\r\n";
                else txtOut.Text += "Substract an image to a sequence...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                IMAGE buffer1, buffer2;
                buffer1.pic = null;
                buffer1.date = null;
                buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0; buffer1.exposure = 0; buffer1.sh = 4095; buffer1.sb = 0;
                buffer2.pic = null;
                buffer2.date = null;
                buffer2.imax = 0; buffer2.jmax = 0; buffer2.jd = 0; buffer2.exposure = 0; buffer2.sh = 4095; buffer2.sb = 0;
                FileIO reader = new FileIO();
                // Charge l'image a soustraire
                file_name = path_calib + entree2 + Global.FITS;
                // Keeps the calibration file name for the per-frame log lines, because file_name
                // is reused for each frame.
                string dark = file_name;
                if (Global.LANGUE == "FR") txtOut.Text += "Chargement de l'image " + file_name + "\r\n";
                else txtOut.Text += "Load image " + file_name + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The image to subtract is loaded once into buffer2 and reused for every frame.
                if (!reader.LoadImage(file_name, ref buffer2, ref header))
                {
                    return false;
                }
                for (int i = 1; i <= nombre; i++)
                {
                    file_name = path + entree1 + i.ToString() + Global.FITS;
                    if (Global.LANGUE == "FR") txtOut.Text += "Calcul de :  " + file_name + "  -  " + dark + "\r\n";
                    else txtOut.Text += "Compute :  " + file_name + "  -  " + dark + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Each frame is loaded into the same buffer1; header is passed by ref here
                    // too, so the header written for frame i is the one returned by this load.
                    if (!reader.LoadImage(file_name, ref buffer1, ref header))
                    {
                        return false;
                    }

                    // Calcul
                    Parallel.For(0, buffer1.pic.Length, k =>

                    {
                        // Each parallel iteration writes only its own index k. buffer2 must have
                        // at least as many pixels as buffer1; otherwise an index exception reaches
                        // the catch below. A frame pixel of 1200 minus a dark pixel of 300 stores
                        // 900, and negative results are kept as is.
                        buffer1.pic[k] = buffer1.pic[k] - buffer2.pic[k];
                    }
                    );

                    // The output keeps the frame's number, so sortie1, sortie2 and so on line up
                    // with entree1 1..nombre.
                    file_name = path + sortie + i.ToString() + Global.FITS;
                    if (Global.LANGUE == "FR") txtOut.Text += "Sauvegarde de :  " + file_name + "\r\n";
                    else txtOut.Text += "Save :  " + file_name + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // A failed write stops the sequence, and frames already written stay on disk.
                    if (!reader.writeFits32(file_name, buffer1, header))
                    {
                        return false;
                    }
                }
                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur : " + exc);
                return false;
            }
        }

        /// <summary>
        /// Works like Soust2D, but scales the image to subtract by the ratio of exposure times
        /// before subtracting. The factor is the frame exposure over the calibration exposure,
        /// computed again for each frame. If either exposure is zero, the run stops with a warning,
        /// since the ratio could not be formed.
        /// </summary>
        public bool Soust2D_ajuste(string path, string path_calib, string entree1, string entree2, String sortie, int nombre, 
            ref FITS_2D header, TextBox txtOut)
        {
            string file_name, dark;
            int i;
            double exp1, exp2, coef_echelle;
            try
            {
                
                file_name = path_calib + entree2 + Global.FITS;
                if (!File.Exists(file_name))
                   
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("L'image " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("Image " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                for (i = 1; i <= nombre; i++)
                {
                    file_name = path + entree1 + i.ToString() + Global.FITS;
                    if (!File.Exists(file_name))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("L'image " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("Image " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                if (Global.LANGUE == "FR") txtOut.Text += "Soustraction d'une image à une séquence...\r\n";
                else txtOut.Text += "Substract an image to a sequence...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                IMAGE buffer1, buffer2;
                buffer1.pic = null;
                buffer1.date = null;
                buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0; buffer1.exposure = 0; buffer1.sh = 4095; buffer1.sb = 0;
                buffer2.pic = null;
                buffer2.date = null;
                buffer2.imax = 0; buffer2.jmax = 0; buffer2.jd = 0; buffer2.exposure = 0; buffer2.sh = 4095; buffer2.sb = 0;
                FileIO reader = new FileIO();
                // Charge l'image a soustraire
                file_name = path_calib + entree2 + Global.FITS;
                dark = file_name;
                if (Global.LANGUE == "FR") txtOut.Text += "Chargement de l'image " + file_name + "\r\n";
                else txtOut.Text += "Load image " + file_name + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // After this load, buffer2.exposure holds the calibration image's exposure time,
                // which becomes the denominator of every scale factor.
                if (!reader.LoadImage(file_name, ref buffer2, ref header))
                {
                    return false;
                }

                // A zero exposure is also what the message treats as a missing EXPTIME keyword in
                // the header.
                if (buffer2.exposure==0)
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le temps de pose de l'image " + file_name + " est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else MessageBox.Show("The exposure time of image " + file_name + " is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // calcul de l'echelle
                exp1 = buffer2.exposure;

                // exp1 is fixed for the whole run, while exp2 changes with each frame, so frames
                // with different exposures get different factors.
                for (i = 1; i <= nombre; i++)
                {
                    file_name = path + entree1 + i.ToString() + Global.FITS;
                    if (Global.LANGUE == "FR") txtOut.Text += "Calcul de :  " + file_name + "  -  " + dark + "\r\n";
                    else txtOut.Text += "Compute :  " + file_name + "  -  " + dark + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!reader.LoadImage(file_name, ref buffer1, ref header))
                    {
                        return false;
                    }
                    
                    // The check runs per frame, so a zero-exposure frame stops the run after
                    // earlier frames have already been written.
                    if (buffer1.exposure == 0)
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Le temps de pose de l'image " + file_name + " est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("The exposure time of image " + file_name + " is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    exp2 = buffer1.exposure;

                    coef_echelle = 1;
                    if (exp1 != 0)
                    {
                        // Example: a 60 s frame with a 30 s calibration image gives 2.0, so each
                        // calibration pixel is doubled before it is subtracted.
                        coef_echelle = exp2/exp1;
                    }
                    // The factor is logged with four decimals, so the scaling used for each frame
                    // can be checked afterwards.
                    if (Global.LANGUE == "FR") txtOut.Text += "Coefficient du dark = " + (coef_echelle).ToString("0.0000") + "\r\n";
                    else txtOut.Text += "Dark coefficient = " + (coef_echelle).ToString("0.0000") + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Calcul
                    Parallel.For(0, buffer1.pic.Length, k =>

                        {
                            // The scaled calibration value is cast to int, which truncates toward
                            // zero before the subtraction. With a factor of 1.5, a pixel of 33
                            // gives 49.5, so 49 is subtracted. As in Soust2D, each iteration
                            // touches only index k.
                            buffer1.pic[k] = buffer1.pic[k] - (int)(buffer2.pic[k] * coef_echelle);
                        }
                    
                    );
                    
                    file_name = path + sortie + i.ToString() + Global.FITS;
                    if (Global.LANGUE == "FR") txtOut.Text += "Sauvegarde de :  " + file_name + "\r\n";
                    else txtOut.Text += "Save :  " + file_name + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!reader.writeFits32(file_name, buffer1, header))
                    {
                        return false;
                    }
                }
                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur : " + exc);
                return false;
            }
        }

        /// <summary>
        /// Divides each frame of a numbered sequence by one calibration image, pixel by pixel. The
        /// quotient is multiplied by a scale factor taken from the calibration image's pixel sum,
        /// so the results stay near the frames' original level instead of near 1. Frames are
        /// checked first, then the calibration file, and nothing is written until both checks pass.
        /// </summary>
        public bool Div2D(string path, string path_calib, string entree1, string entree2, String sortie, int nombre, 
            ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                string file_name;
                int i, j;
                for (i = 1; i <= nombre; i++)
                {
                    file_name = path + entree1 + i.ToString() + Global.FITS;
                    if (!File.Exists(file_name))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("L'image " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("Image " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                file_name = path_calib + entree2 + Global.FITS;
                if (!File.Exists(file_name))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("L'image " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("Image " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (Global.LANGUE == "FR") txtOut.Text += "Division d'une séquence par une image...\r\n";
                else txtOut.Text += "Divide a sequence by an image...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                IMAGE buffer1, buffer2;
                buffer1.pic = null;
                buffer1.date = null;
                buffer1.imax = 0; buffer1.jmax = 0; buffer1.jd = 0; buffer1.exposure = 0; buffer1.sh = 4095; buffer1.sb = 0;
                buffer2.pic = null;
                buffer2.date = null;
                buffer2.imax = 0; buffer2.jmax = 0; buffer2.jd = 0; buffer2.exposure = 0; buffer2.sh = 4095; buffer2.sb = 0;
                FileIO reader = new FileIO();
                // Charge l'image de division
                file_name = path_calib + entree2 + Global.FITS;
                // Holds the divisor's file name for the log lines; the variable name is reused
                // from the subtraction methods.
                string dark = file_name;
                if (Global.LANGUE == "FR") txtOut.Text += "Chargement de l'image " + file_name + "\r\n";
                else txtOut.Text += "Load image " + file_name + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!reader.LoadImage(file_name, ref buffer2, ref header))
                {
                    return false;
                }
                // Calcule valeur moyenne de l'image de divison
                double moyenne = 0;
                // The divisor's pixels are summed into a double, so large images don't overflow an
                // int.
                for (i = 0; i < buffer2.pic.Length; i++)
                {
                    moyenne += buffer2.pic[i];
                }
                // The scale factor is the pixel sum divided by one less than the pixel count. For
                // example, 4 pixels summing to 400 give 400 / 3, about 133.33.
                double coef_echelle = moyenne / (buffer2.pic.Length - 1);
                
                for (j = 1; j <= nombre; j++)
                {
                    file_name = path + entree1 + j.ToString() + Global.FITS;
                    if (Global.LANGUE == "FR") txtOut.Text += "Calcul de :  " + file_name + "  /  " + dark + "\r\n";
                    else txtOut.Text += "Compute :  " + file_name + "  /  " + dark + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!reader.LoadImage(file_name, ref buffer1, ref header))
                    {
                        return false;
                    }

                    // Calcul
                    Parallel.For(0, buffer1.pic.Length, k =>

                    {
                        // Pixels where the divisor is zero are set to 0 instead of being divided.
                        // Each iteration writes only its own index k.
                        if (buffer2.pic[k] != 0)
                        {
                            // The work is done in double and truncated on the cast. With a factor
                            // of 1000, a frame pixel of 500 and a divisor of 800, the result is
                            // 1000 * 500 / 800 = 625.
                            buffer1.pic[k] = (int)(coef_echelle * (double)buffer1.pic[k] / (double)buffer2.pic[k]);
                        }
                        else
                        {
                            buffer1.pic[k] = 0;
                        }
                    }

                    );

                    // The output is numbered like the input, so frame j becomes sortie + j.
                    file_name = path + sortie + j.ToString() + Global.FITS;
                    if (Global.LANGUE == "FR") txtOut.Text += "Sauvegarde de :  " + file_name + "\r\n";
                    else txtOut.Text += "Save :  " + file_name + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!reader.writeFits32(file_name, buffer1, header))
                    {
                        return false;
                    }
                }
                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur : " + exc);
                return false;
            }
        }

        /// <summary>
        /// Applies a correction to each frame of a numbered sequence using the list file path_calib
        /// + cosmetique + ".lst". Each frame is handed to Cosmic_File. Every frame and the list
        /// file are checked first. Then frame j is passed as entree + j and its output named sortie
        /// + j.
        /// </summary>
        public bool Cosme2D(string path, string path_calib, string entree, string cosmetique, String sortie, int nombre, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                string file_name;
                int j;
                for (j = 1; j <= nombre; j++)
                {
                    file_name = path + entree + j.ToString() + Global.FITS;
                    if (!File.Exists(file_name))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("L'image " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("Image " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // The extension ".lst" is added here, so cosmetique is passed without it, and the
                // same name goes to every Cosmic_File call.
                file_name = path_calib + cosmetique + @".lst";
                if (!File.Exists(file_name))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + file_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (Global.LANGUE == "FR") txtOut.Text += "Correction cosmétique...\r\n";
                else txtOut.Text += "Cosmetic correction...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                FileIO reader = new FileIO();
                // Frames are handled in order 1..nombre, and the first frame for which Cosmic_File
                // returns false stops the loop.
                for (j = 1; j <= nombre; j ++)
                {
                    string in_carte, in_cosme, out_carte;
                    in_carte = entree + j.ToString();
                    in_cosme = cosmetique;
                    out_carte = sortie + j.ToString();
                    if (Cosmic_File(path, path_calib, in_carte, out_carte, in_cosme, ref header, txtOut) == false) return false;
                }
                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur : " + exc);
                return false;
            }
        }

        /// <summary>
        /// Estimates a central value of distrib by iterative clipping; distrib itself is never
        /// modified. Each pass takes the mean and population standard deviation of the values still
        /// kept, then rejects any kept value whose distance from a centre exceeds coef times that
        /// deviation. Mode 0 uses the mean as the centre and returns it; mode 1 uses the median and
        /// returns that. Any other mode, or nbiter of 0, returns 0.
        /// </summary>
        public double SigmaClipping(double[] distrib, double coef, int nbiter, int mode, ref int nbreject)
        {
            // Sortie : tableau nettoyé des valeurs extremes
            double vmoy=0;
            int  tot=distrib.Length;
            // nbreject is reset and then counts every value rejected over all passes, so the
            // caller can read the total.
            nbreject = 0;
           if (mode == 0) // sur la moyenne
           {
            // Example for mode 0: {10,10,10,10,50} with coef 1.5 gives a mean of 18 and sigma 16.
            // The value 50 is 32 away, more than 24, so it is rejected. On the second pass the
            // mean is 10 and sigma 0, and nothing is rejected, because the test is strictly
            // greater.
            double somme1 = 0, somme2 = 0;
            // reject flags are 1 for values removed in an earlier pass; a value once rejected is
            // never restored.
            int[] reject = new int[tot];
            for (int j = 0; j < tot; j++)  reject[j] = 0; 
            for (int i = 0; i < nbiter; i++)
            {
                somme1 = 0; somme2 = 0;
                for (int j = 0; j < tot; j++) { if (reject[j] == 0) { somme1 += distrib[j]; somme2 += distrib[j] * distrib[j]; } }
                // The mean uses only the kept count. If every value has been rejected, or distrib
                // is empty, this is 0/0, which gives NaN for doubles.
                somme1 /= (tot - nbreject);
                // Variance is computed as the mean of squares minus the square of the mean, and
                // Math.Abs keeps rounding from giving a slightly negative value under the square
                // root.
                somme2 = Math.Sqrt(Math.Abs(somme2 / (tot - nbreject) - somme1 * somme1));
                for (int j = 0; j < tot; j++) { if (reject[j] == 0 && Math.Abs(distrib[j] - somme1) > (coef * somme2)) { reject[j] = 1; nbreject = nbreject + 1; } }
            }
            // The value returned is the mean from the start of the last pass, before that pass's
            // rejections. In the example, nbiter 1 returns 18 and nbiter 2 returns 10.
            vmoy=somme1;
           }
            if (mode == 1) // sur la médiane
            {
             double somme1 = 0, somme2 = 0;
             double med = 0;
             int[] reject = new int[tot];
             for (int j = 0; j < tot; j++) reject[j] = 0;
             for (int i = 0; i < nbiter; i++)
             {
                 somme1 = 0; somme2 = 0;
                 // tot2 is the number of values still kept, and it sizes the array passed to the
                 // median.
                 int tot2=tot-nbreject;
                 double[] tab=new double[tot2];
                 int k=0;
                 // Kept values are copied into tab, because hmedian sorts its argument in place
                 // and distrib must stay in its original order.
                 for (int j = 0; j < tot; j++)  { if (reject[j] == 0) { tab[k]=distrib[j];k++;}; }
                 // The double hmedian returns the upper middle element for an even count without
                 // averaging, and an empty tab makes it throw.
                 med = hmedian(ref tab);
                 for (int j = 0; j < tot; j++) { if (reject[j] == 0) { somme1 += distrib[j]; somme2 += distrib[j] * distrib[j]; } }
                 somme1 /= tot2;
                 somme2 = Math.Sqrt(Math.Abs(somme2 / tot2 - somme1 * somme1));
                 // Distances are measured from the median, but the threshold still uses the
                 // standard deviation around the mean, so one far outlier widens the cut for all
                 // values.
                 for (int j = 0; j < tot; j++) { if (reject[j] == 0 && Math.Abs(distrib[j] - med) > (coef * somme2)) { reject[j] = 1; nbreject = nbreject + 1; } }
             }
             vmoy = med;
            }
            return vmoy;
        }

        // Trie les tableaux a et b foctionnellement d'apres les valeurs de a
        // sens = true croissant
        public void trie_2entrees(double[] a, double[] b, bool sens)
        {
            // Exchange sort with O(n^2) comparisons. Every swap in a is mirrored in b, so pairs
            // stay aligned. b must be at least as long as a, and equal keys may change order.
            // Example: a={3,1,2}, b={30,10,20} sorted ascending gives a={1,2,3}, b={10,20,30}.
            double temp;
            if (sens == true)
            {
                for (int i = 0; i < a.Length - 1; i++)
                    for (int j = i + 1; j < a.Length; j++)
                        if (a[i] > a[j])
                        {
                            temp = a[j];
                            a[j] = a[i];
                            a[i] = temp;
                            temp = b[j];
                            b[j] = b[i];
                            b[i] = temp;
                        }
            }
            else
            {
                // With sens false the comparison flips, so the largest value moves to index 0.
                for (int i = 0; i < a.Length - 1; i++)
                    for (int j = i + 1; j < a.Length; j++)
                        if (a[i] < a[j])
                        {
                            temp = a[j];
                            a[j] = a[i];
                            a[i] = temp;
                            temp = b[j];
                            b[j] = b[i];
                            b[i] = temp;
                        }
            }

        }
        // Trie les tableaux a et b foctionnellement d'apres les valeurs de a
        // sens = true croissant
        public void trie_2entrees(double[] a, string[] b, bool sens)
        {
            // Same exchange sort as the double[] overload. Only the swap of b differs: it uses a
            // string temporary, so labels follow their keys. For example, a={2,1}, b={"x","y"}
            // sorted ascending gives b={"y","x"}.
            double temp;
            string chaine;
            if (sens == true)
            {
                for (int i = 0; i < a.Length - 1; i++)
                    for (int j = i + 1; j < a.Length; j++)
                        if (a[i] > a[j])
                        {
                            temp = a[j];
                            a[j] = a[i];
                            a[i] = temp;
                            chaine = b[j];
                            b[j] = b[i];
                            b[i] = chaine;
                        }
            }
            else
            {
                for (int i = 0; i < a.Length - 1; i++)
                    for (int j = i + 1; j < a.Length; j++)
                        if (a[i] < a[j])
                        {
                            temp = a[j];
                            a[j] = a[i];
                            a[i] = temp;
                            chaine = b[j];
                            b[j] = b[i];
                            b[i] = chaine;
                        }
            }
        }

        /// <summary>
        /// Recursive quicksort over the inclusive index range i..j, sorting the array in place. It
        /// is called with 0 and Length-1. The returned reference is the same array that was passed
        /// in. The left range ends at q itself, because Partition uses the Hoare scheme and returns
        /// a split point rather than the final place of the pivot.
        /// </summary>
        private int[] QuickSort(int[] a, int i, int j)
        {
            if (i < j)
            {
                int q = Partition(a, i, j);
                a = QuickSort(a, i, q);
                a = QuickSort(a, q + 1, j);
            }
            return a;
        }

        /// <summary>
        /// Double version of the same inclusive-range quicksort. Already sorted input gives
        /// one-sided splits and recursion as deep as the range is long.
        /// </summary>
        private double[] QuickSort(double[] a, int i, int j)
        {
            if (i < j)
            {
                int q = Partition(a, i, j);
                a = QuickSort(a, i, q);
                a = QuickSort(a, q + 1, j);
            }
            return a;
        }

        // algorithme de choix du pivot
        private int Partition(int[] a, int p, int r)
        {
            // The first element is the pivot. Example: {5,3,8,1} with p=0 and r=3 first swaps 5
            // and 1, giving {1,3,8,5}. The scans then cross with j=1, so the ranges [0..1] and
            // [2..3] are sorted next.
            int x = a[p];
            int i = (p - 1);
            int j = (r + 1);
            int temp = 0;
            while (true)
            {
                j--;
                while (a[j] > x) { j--; }
                // Both scans stop on values equal to the pivot, and the pivot at a[p] bounds the
                // first scan. The returned j is therefore always below r, and each recursive range
                // shrinks.
                do { i++; } while (a[i] < x);
                if (i < j)
                {
                    temp = a[i];
                    a[i] = a[j];
                    a[j] = temp;
                }
                else return j;
            }
        }

        // algorithme de choix du pivot
        private int Partition(double[] a, int p, int r)
        {
            // Same Hoare partition on doubles. Values in p..j end up at most x and values in
            // j+1..r at least x, though x itself need not sit at j.
            double x = a[p];
            int i = (p - 1);
            int j = (r + 1);
            double temp = 0;
            while (true)
            {
                j--;
                while (a[j] > x) { j--; }
                do { i++; } while (a[i] < x);
                
                if (i < j)
                {
                    temp = a[i];
                    a[i] = a[j];
                    a[j] = temp;
                }
                else return j;
            }
        }

        /// <summary>
        /// Writes an imax by jmax image in which every pixel equals constante, under path + nom.
        /// The header is taken by value and written as given. The saturation value is set to 32767
        /// instead of the 4095 used elsewhere in this file.
        /// </summary>
        public bool make_constant_image(string path, string nom, int constante, int imax, int jmax,
                                        FITS_2D header, TextBox txtOut)
        {
            try
            {
                txtOut.Text += "Synthèse d'une image uniforme... \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                IMAGE image;
                image.pic = null;
                image.date = null;
                image.imax = imax; image.jmax = jmax; image.jd = 0; image.exposure = 0; image.sh = 32767; image.sb = 0;
                image.pic = new int[image.imax * image.jmax];
                FileIO writer = new FileIO();
                string file_name = path + nom + Global.FITS;

                int a = 0,j,i;
                // The running index a walks rows in order, so a equals j * imax + i; this is the
                // same row-major layout the other methods index into.
                for (j = 0; j < jmax; j++)
                {
                    for (i = 0; i < imax; i++)
                    {
                        image.pic[a] = constante;
                        a++;
                    }
                }
                txtOut.Text += "Sauvegarde de l'image " + file_name + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!writer.writeFits32(file_name, image, header))
                {
                    return false;
                }
                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur : " + exc);
            }
            return true;
        }

        /// <summary>
        /// Finds the column of a dark band and returns it as a 1-based column in pos_x. Each column
        /// gets a profile value from rows y1..y2. Then the smallest profile in columns x1..x2-1 is
        /// located. Finally a weighted centroid is taken over the 8 columns around that minimum. If
        /// buffer.pic is null, pos_x is left unchanged.
        /// </summary>
        public bool ComputeCDG(IMAGE buffer, int x1, int y1, int x2, int y2, ref double pos_x)
        {
            try
            {
                if (buffer.pic != null)
                {
                    int i_max = buffer.imax;
                    double[] pic_test = new double[i_max];
                    int compteur = 0;
                    for (int i = 0; i < i_max; i++)
                    {
                        double offset = 0;
                        // Calcul base
                        double base1, base2, hauteur, surface;
                        // Rows are 1-based, so row y starts at index i_max * (y - 1). The baseline
                        // is the mean of the pixels in rows y1 and y2 of this column.
                        base1 = buffer.pic[i_max * (y1 - 1) + i];
                        base2 = buffer.pic[i_max * (y2 - 1) + i];
                        offset = (base1 + base2) / 2;
                        double surface_totale = 0;
                        // Rows y1 through y2-1 are summed after the baseline is removed. A column
                        // darker than its two edge rows gives a negative total.
                        for (int j = y1; j < y2; j++)
                        {
                            hauteur = buffer.pic[i_max * (j - 1) + i];
                            surface = hauteur - offset;
                            surface_totale = surface_totale + surface;
                        }
                        pic_test[compteur] = surface_totale;
                        compteur++;
                    }
                    // Cherche minimum
                    double valmin = 10000000000;
                    int valmin_x=0;
                    // Columns x1 to x2-1 in 1-based terms map to indices x1-1 to x2-2. A strict
                    // less-than keeps the leftmost column when several share the minimum.
                    for (int i = x1 - 1; i < x2 - 1; i++)
                    {
                        if (pic_test[i] < valmin)
                        {
                            valmin = pic_test[i];
                            valmin_x = i;
                        }
                    }
                    // Calcul du CDG
                    double somme_ponderee_x = 0;
                    double somme_poids_x = 0;
                    // The window covers indices valmin_x-4 to valmin_x+3, eight columns with one
                    // more on the left. If the minimum lies within four columns of the image edge,
                    // indexing fails and the catch shows the error with pos_x unchanged.
                    for (int i = valmin_x - 4; i < valmin_x + 4; i++)
                    {
                        // Weights are a large constant minus the profile, so columns with lower
                        // profile totals pull the centroid harder.
                        double poids = 1065536 - pic_test[i];
                        somme_ponderee_x = somme_ponderee_x + i * poids;
                        somme_poids_x = somme_poids_x + poids;
                    }
                    if (somme_poids_x == 0) pos_x = 0;
                    else
                    {
                        // Adding 1 turns the 0-based index back into a 1-based column. With equal
                        // weights and a minimum at index 100, the window 96..103 averages 99.5,
                        // giving 100.5.
                        pos_x = somme_ponderee_x / somme_poids_x + 1;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erreur : " + exc);
            }
            return true;
        }

        /// <summary>
        /// Copies n ints from the pointer into a new array and sorts the copy, so the caller's
        /// memory keeps its order. p must point to at least n readable ints. For even n this
        /// returns the upper middle element, so {1,2,3,4} gives 3, and n of 0 throws.
        /// </summary>
        public unsafe int hmedian2(int* p, int n)
        {
            int[] data = new int[n];
            for (int i = 0; i < n; i++) data[i] = *(p + i);
            Array.Sort(data);
            return data[data.Length / 2];
        }

        /// <summary>
        /// Sorts the caller's array in place; ref is not needed for that. The odd-length case
        /// returns the middle element. An empty array goes to the even branch and throws on index
        /// -1.
        /// </summary>
        public int hmedian(ref int[] data)
        {
            Array.Sort(data);
            if ((data.Length % 2) == 0) // pair
            {
                // For even length the two middle values are averaged with integer division, which
                // truncates toward zero, so {1,2,3,4} gives (2+3)/2 = 2.
                int ii = (data[data.Length / 2] + data[data.Length / 2 - 1]) / 2;
                return ii;
            }
            else
            {
                return data[data.Length / 2];
            }
        }

        /// <summary>
        /// Unlike the int overload, an even length returns the upper middle element with no
        /// averaging, so {1,2,3,4} gives 3. The array is sorted in place, and empty input throws.
        /// </summary>
        public double hmedian(ref double[] data)
        {
            Array.Sort(data);
            return data[data.Length / 2];
        }

        /// <summary>
        /// Sorts the whole array in place just to read the largest value from the last slot, so the
        /// caller's order is lost, and an empty array throws.
        /// </summary>
        public int hmax(ref int[] data)
        {
            Array.Sort(data);
            return data[data.Length - 1];
        }

        public long hsomme(ref int[] data)
        {
            // Summing into a long keeps a total of many large int pixels from overflowing.
            long somme = 0;
            for (int i = 0; i < data.Length; i++) somme = somme + data[i];
            return somme;
        }

        /// <summary>
        /// Pointer version of the int sum: static and unsafe, reading n ints from data without
        /// bounds checks, so data must cover n elements.
        /// </summary>
        public static unsafe long hsomme2(int* data, int n)
        {
            long somme = 0;
            for (int i = 0; i < n; i++) somme = somme + *(data + i);
            return somme;
        }

        /// <summary>
        /// Plain double sum; an empty array gives 0.
        /// </summary>
        public double hsomme(ref double[] data)
        {
            double somme = 0;
            for (int i = 0; i < data.Length; i++) somme = somme + data[i];
            return somme;
        }

        /// <summary>
        /// Population standard deviation, dividing by the count rather than count minus one.
        /// Example: {2,4,4,4,5,5,7,9} has mean 5 and mean square 29, so sigma is sqrt(29 - 25) = 2.
        /// An empty array gives NaN.
        /// </summary>
        public double hsigma(ref int[] data)
        {
            double vmoy=0, vmoy2=0, sigma;
            for (int i = 0; i < data.Length; i++)
            {
                double a = data[i];
                vmoy = vmoy + a;
                vmoy2 = vmoy2 + a * a;
            }
            double moyenne = vmoy / (double)data.Length;
            // Math.Abs guards the square root against a slightly negative difference from
            // floating-point rounding when all values are equal.
            sigma = Math.Sqrt(Math.Abs(vmoy2 / (double)data.Length - moyenne * moyenne));
            return sigma;
        }


    }
}
