/*
 * Reduces a numbered series of spectral FITS frames of a star to one summed 2D image and a
 * normalized 1D profile, logging each step to a text box. When mode is true, every frame is held
 * in memory, offset-subtracted, dark-subtracted with the dark scaled to each frame's exposure,
 * divided by a background-scaled flat, optionally cosmetic- and cosmic-ray-corrected, then written
 * back as "@@k" files that replace the raw input. The frames are then registered one after another
 * through RotTransImage and summed through AddDif into "@@". The order-0 position is measured in
 * that sum, the sky is removed, and a profile is extracted, normalized and saved. The start date
 * and total duration give a mid-exposure date and Julian day. Most steps check Form1.StopPgm, and
 * any failure, user stop or exception returns false.
 */
namespace dalsavan
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class Spectro
    {
        /// <summary>
        /// Input frames are path + entree + k + Global.FITS for k = 1..nombre, and offset, dark and
        /// flat are names under the same path that are read only when mode is true. cx, cy start
        /// the registration of the first frame, x0, y0 are passed to it as the target, BinY1..BinY4
        /// set the sky zones and BinHauteur the profile height, all relative to the order-0 row
        /// returned in posy0. header is overwritten by every load. Because Application.DoEvents is
        /// called throughout, this runs on the UI thread that owns txtOut.
        /// </summary>
        public bool Process_SA(string path, string objet, string entree, int nombre, double cx, double cy, double angle, double x0, double y0, int BinY1, int BinY2, int BinY3, int BinY4, int BinHauteur, ref int posy0, bool FlagOpt, bool mode, string offset, string dark, string flat, string cosme_name, bool flag_cosmique, ref FITS_2D header, TextBox txtOut)
        {
            // Declared at method scope so the Parallel.For lambdas below capture this one variable
            // and follow it as the frame loops advance it.
            int index_image;
            string fichier;
            // One IMAGE is reused as scratch for every load: frames, offset, dark, flat, the
            // per-frame copies for cosmic correction and finally the stack, so its pixels must be
            // copied out before the next load.
            IMAGE buffer = new IMAGE();
            try
            {
                // Checks that every frame exists before any work starts, so a missing frame in the
                // middle of the series stops the run with a message instead of leaving partial
                // output.
                for (int k = 1; k <= nombre; k++)
                {
                    fichier = path + entree + k.ToString() + Global.FITS;
                    if (!File.Exists(fichier))
                    {
                        MessageBox.Show("L'image " + fichier + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                Processing processing = new Processing();
                FileIO fio = new FileIO();
                // Clears the buffer before the first header read.
                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 0xfff;
                buffer.sb = 0;
                // Only the first and last headers are read here: the first gives the start date
                // and the reference size imax × jmax, and the last gives the end date and the
                // exposure added to the duration.
                if (!fio.readFitsHeader(path + entree + "1" + Global.FITS, ref buffer))
                {
                    return false;
                }
                DateTime date_debut = DateTime.Now;
                DateTime date_fin = DateTime.Now;
                // DateTime.Parse throws on a null or unparsable DATE value, and the catch at the
                // end reports that as an error.
                date_debut = DateTime.Parse(buffer.date);
                int imax = buffer.imax;
                int jmax = buffer.jmax;
                if (!fio.readFitsHeader(path + entree + nombre.ToString() + Global.FITS, ref buffer))
                {
                    return false;
                }
                date_fin = DateTime.Parse(buffer.date);
                double exposure = buffer.exposure;
                // mode chooses in-memory calibration; when false, the raw frames go straight to
                // registration with entree unchanged.
                if (mode)
                {
                    // One row per frame of imax × jmax flattened pixels as int; for example 10
                    // frames of 1000 × 500 take 20 million bytes.
                    int[,] tab = new int[nombre, imax * jmax];
                    // Kept per frame because each frame's dark coefficient is its own exposure
                    // over the dark exposure.
                    double[] exposures = new double[nombre];
                    for (int k = 1; k <= nombre; k++)
                    {
                        string fichier_image = path + entree + k.ToString() + Global.FITS;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Chargement de l'image : " + fichier_image + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Load the image : " + fichier_image + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        // Lets the window process pending messages so the log repaints and
                        // Form1.StopPgm can change before it is read below.
                        Application.DoEvents();
                        if (!fio.LoadImage(fichier_image, ref buffer, ref header))
                        {
                            return false;
                        }
                        // Every frame must match the first frame's size, because all frames share
                        // tab rows and are combined pixel by pixel with the same calibration
                        // images.
                        if ((imax != buffer.imax) || (jmax != buffer.jmax))
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("La taille des images est incompatible ( " + fichier_image + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                MessageBox.Show("Image sizes are incompatibles ( " + fichier_image + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            return false;
                        }
                        // A zero exposure is rejected because it would be the numerator of this
                        // frame's dark coefficient, making the dark subtraction zero.
                        if (buffer.exposure == 0.0)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("Le temps de pose de l'image " + fichier_image + " est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                MessageBox.Show("The exposure time of image " + fichier_image + " is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            return false;
                        }
                        exposures[k - 1] = buffer.exposure;
                        // Copies the loaded frame into its row of tab before buffer is reused for
                        // the next load.
                        for (int i = 0; i < buffer.pic.Length; i++)
                        {
                            tab[k - 1, i] = buffer.pic[i];
                        }
                        Application.DoEvents();
                        // The stop flag is checked once per loaded frame, so a stop leaves no
                        // calibrated output written.
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                    }
                    // Calibration images are path + name + Global.FITS; loading them also
                    // overwrites header, which is why the write loop below reads each frame's
                    // header again.
                    string fichier_offset = path + offset + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Soustraction de l'offset : " + fichier_offset + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Substract the offset : " + fichier_offset + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fio.LoadImage(fichier_offset, ref buffer, ref header))
                    {
                        return false;
                    }
                    if ((imax != buffer.imax) || (jmax != buffer.jmax))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("La taille des images est incompatible ( " + fichier_offset + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("Image sizes are incompatibles ( " + fichier_offset + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return false;
                    }
                    // Each calibration pass walks the frames with index_image from 0 to nombre −
                    // 1, one Parallel.For over all pixels per frame.
                    index_image = 0;
                    // The lambda captures index_image itself, not a copy, so it reads the current
                    // frame index on each Parallel.For pass. index_image must not change while
                    // Parallel.For runs, which holds because it only advances after Parallel.For
                    // returns.
                    Action<int> sub_offset = i => tab[index_image, i] -= buffer.pic[i];
                    while (index_image < nombre)
                    {
                        // The same offset is subtracted pixel by pixel from every frame in integer
                        // arithmetic.
                        Parallel.For(0, buffer.pic.Length, sub_offset);
                        index_image++;
                    }
                    string fichier_dark = path + dark + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Soustraction du dark : " + fichier_dark + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Substract the dark : " + fichier_dark + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fio.LoadImage(fichier_dark, ref buffer, ref header))
                    {
                        return false;
                    }
                    // A zero dark exposure is rejected here, so the exposure_dark != 0.0 guard below
                    // always passes at this point.
                    if (buffer.exposure == 0.0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le temps de pose de l'image " + fichier_dark + " est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            MessageBox.Show("The exposure time of image " + fichier_dark + " is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return false;
                    }
                    // Saved before buffer is reused, since each frame's coefficient needs it.
                    double exposure_dark = buffer.exposure;
                    if ((imax != buffer.imax) || (jmax != buffer.jmax))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("La taille des images est incompatible ( " + fichier_dark + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("Image sizes are incompatibles ( " + fichier_dark + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return false;
                    }
                    index_image = 0;
                    while (index_image < nombre)
                    {
                        // coef is the frame exposure over the dark exposure: a 120 s frame with a
                        // 300 s dark gives 0.4, so a dark pixel of 250 removes 100 counts; the int
                        // cast truncates toward zero.
                        double coef = 1.0;
                        if (exposure_dark != 0.0)
                        {
                            coef = exposures[index_image] / exposure_dark;
                        }
                        // The lambda captures coef and index_image, both fixed while this
                        // Parallel.For runs and changed only between frames.
                        Parallel.For(0, buffer.pic.Length, i => tab[index_image, i] -= (int)(coef * buffer.pic[i]));
                        int numero = index_image + 1;
                        if (Global.LANGUE == "FR")
                        {
                            // The coefficient of each frame is logged with four decimals so the
                            // scaling can be checked.
                            txtOut.Text = string.Concat(new object[] { txtOut.Text, "Image ", numero, " -> coefficient du dark = ", coef.ToString("0.0000"), "\r\n" });
                        }
                        else
                        {
                            txtOut.Text = string.Concat(new object[] { txtOut.Text, "Image #", numero, " -> dark coefficient = ", coef.ToString("0.0000"), "\r\n" });
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        index_image++;
                    }
                    string fichier_flat = path + flat + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Division par le flat-field : " + fichier_flat + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Divide by the flat-field : " + fichier_flat + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fio.LoadImage(fichier_flat, ref buffer, ref header))
                    {
                        return false;
                    }
                    if ((imax != buffer.imax) || (jmax != buffer.jmax))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("La taille des images est incompatible ( " + fichier_flat + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("Image sizes are incompatibles ( " + fichier_flat + ").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return false;
                    }
                    int level = 0;
                    // level is the flat's background level, used as a multiplier so dividing by
                    // the flat keeps the frames near their original scale.
                    processing.GetBackground(buffer, ref level);
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Niveau du flat-field : " + level.ToString() + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Flat-field level : " + level.ToString() + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    index_image = 0;
                    // Pixels where the flat is zero are left as they were after dark subtraction.
                    // The cast to double before multiplying keeps tab × level from overflowing
                    // int; for example, pixel 1000, level 20000 and flat 25000 give 800.
                    Action<int> div_flat = i =>
                    {
                        if (buffer.pic[i] != 0)
                        {
                            tab[index_image, i] = (int)((double)tab[index_image, i] * level / buffer.pic[i]);
                        }
                    };
                    while (index_image < nombre)
                    {
                        Parallel.For(0, buffer.pic.Length, div_flat);
                        index_image++;
                    }
                    Application.DoEvents();
                    // A single stop check after the whole flat pass, before the optional
                    // corrections.
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                    // Cosmetic correction runs only when a non-blank list name is given, read from
                    // path + name + ".lst". Each frame is copied into buffer, corrected by Cosmic
                    // and copied back; the flat in buffer is no longer needed, so overwriting it
                    // is harmless.
                    if (cosme_name.Trim().Length != 0)
                    {
                        string fichier_cosme = path + cosme_name + ".lst";
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Correction cosmétique : " + fichier_cosme + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Cosmetic correction : " + fichier_cosme + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        for (int k = 0; k < nombre; k++)
                        {
                            for (int i = 0; i < buffer.pic.Length; i++)
                            {
                                buffer.pic[i] = tab[k, i];
                            }
                            if (!processing.Cosmic(ref buffer, fichier_cosme))
                            {
                                return false;
                            }
                            for (int i = 0; i < buffer.pic.Length; i++)
                            {
                                tab[k, i] = buffer.pic[i];
                            }
                        }
                    }
                    // With flag_cosmique, each frame goes through cosmic_removal with the value
                    // 100, its 1-based frame number and the rows 5 to jmax − 5, then is copied
                    // back into tab.
                    if (flag_cosmique)
                    {
                        for (int k = 0; k < nombre; k++)
                        {
                            for (int i = 0; i < buffer.pic.Length; i++)
                            {
                                buffer.pic[i] = tab[k, i];
                            }
                            if (!processing.cosmic_removal(path, ref buffer, 100, k + 1, 5, buffer.jmax - 5, header, txtOut))
                            {
                                return false;
                            }
                            for (int i = 0; i < buffer.pic.Length; i++)
                            {
                                tab[k, i] = buffer.pic[i];
                            }
                            Application.DoEvents();
                            if (Form1.StopPgm)
                            {
                                if (Global.LANGUE == "FR")
                                {
                                    txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                                }
                                else
                                {
                                    txtOut.Text = txtOut.Text + "User stop.\r\n";
                                }
                                txtOut.SelectionStart = txtOut.TextLength;
                                txtOut.ScrollToCaret();
                                Application.DoEvents();
                                return false;
                            }
                        }
                    }
                    Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                    // Writes each calibrated frame as path + "@@" + k with the header of its own
                    // raw frame, read again here because the calibration loads overwrote header.
                    for (int k = 1; k <= nombre; k++)
                    {
                        fichier = path + entree + k.ToString() + Global.FITS;
                        if (!fio.readFitsHeader(fichier, ref header))
                        {
                            return false;
                        }
                        fichier = path + "@@" + k.ToString() + Global.FITS;
                        for (int i = 0; i < buffer.pic.Length; i++)
                        {
                            buffer.pic[i] = tab[k - 1, i];
                        }
                        if (!fio.writeFits32(fichier, buffer, header))
                        {
                            return false;
                        }
                    }
                    // From here registration reads the calibrated "@@k" files instead of the raw
                    // frames.
                    entree = "@@";
                }
                // dx and dy receive the position RotTransImage finds, which seeds the next frame.
                int dx = 0;
                int dy = 0;
                // Each frame is rotated and shifted into "@objet-k". The starting point is offset
                // by one and truncated, so cx 512.7 gives nx 513. cx and cy are then replaced by
                // the returned dx, dy, so frame k + 1 starts its search where frame k ended.
                // Changing these value parameters does not affect the caller.
                for (int k = 1; k <= nombre; k++)
                {
                    string nom_entree = entree + k.ToString();
                    string objsortie = "@" + objet + "-" + k.ToString();
                    int nx = (int) (cx + 1.0);
                    int ny = (int) (cy + 1.0);
                    processing.RotTransImage(path, nom_entree, objsortie, nx, ny, angle, x0, y0, ref dx, ref dy, ref header, txtOut);
                    cx = dx;
                    cy = dy;
                }
                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
                // Sums the registered frames by chaining AddDif: with 3 frames, "@objet-1" +
                // "@objet-2" gives "@@", then "@@" + "@objet-3" overwrites "@@". The name "@@"
                // does not clash with the "@@k" frames.
                string objentree = "@" + objet + "-1";
                string objdif = "@@";
                if (nombre >= 2)
                {
                    for (int k = 2; k <= nombre; k++)
                    {
                        string objajout = "@" + objet + "-" + k.ToString();
                        processing.AddDif(path, objentree, objajout, 0, objdif, ref header, txtOut);
                        objentree = objdif;
                    }
                }
                else
                {
                    // With a single frame there is nothing to add, so it is copied to "@@". An
                    // existing "@@" is deleted first because File.Copy without overwrite throws
                    // when the destination exists.
                    string sourceFileName = path + objentree + Global.FITS;
                    string destFileName = path + objdif + Global.FITS;
                    if (File.Exists(destFileName))
                    {
                        File.Delete(destFileName);
                    }
                    File.Copy(sourceFileName, destFileName);
                }
                fichier = path + "@@" + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fichier + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fichier + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                fichier = path + "@@" + Global.FITS;
                // The summed image is loaded back, with its header, for measurement and sky
                // removal.
                if (!fio.LoadImage(fichier, ref buffer, ref header))
                {
                    return false;
                }
                // A 17 × 17 pixel window (±8) around x0, y0, the target passed to RotTransImage,
                // is where l_fwhm measures the order-0 spot.
                int x1 = ((int) x0) - 8;
                int x2 = ((int) x0) + 8;
                int y1 = ((int) y0) - 8;
                int y2 = ((int) y0) + 8;
                double fwhm_x = 0.0;
                double fwhm_y = 0.0;
                double pos_x = 0.0;
                double pos_y = 0.0;
                double intensite = 0.0;
                processing.l_fwhm(buffer, x1, y1, x2, y2, ref fwhm_x, ref fwhm_y, ref pos_x, ref pos_y, ref intensite);
                // Rounds the measured row to the nearest integer by adding 0.5 and truncating:
                // 123.6 gives 124, 123.4 gives 123. The caller receives it through posy0.
                int y_ordre0 = (int)(pos_y + 0.5);
                posy0 = y_ordre0;
                txtOut.Text = txtOut.Text + "Coordonnées de l'ordre 0 : (" + pos_x.ToString("0.0") + ", " + pos_y.ToString("0.0") + ")\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Retrait du fond de ciel\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Remove sky background\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The sky zones are rows from y_ordre0-BinY1 to y_ordre0-BinY2 below the order-0
                // row and from y_ordre0+BinY3 to y_ordre0+BinY4 above it. For row 124 with
                // BinY1=30 and BinY2=15, the lower zone spans rows 94 to 109.
                int y12 = y_ordre0 - BinY2;
                int y11 = y_ordre0 - BinY1;
                int y21 = y_ordre0 + BinY3;
                int y22 = y_ordre0 + BinY4;
                // l_sky receives buffer by ref and the two row zones, and a false result ends the
                // run.
                if (!processing.l_sky(ref buffer, y11, y12, y21, y22))
                {
                    return false;
                }
                // The sky-subtracted image is written twice with the same header: as "@@@" and as
                // objet + "_2D".
                fichier = path + "@@@" + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fichier + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fichier + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fio.writeFits32(fichier, buffer, header))
                {
                    return false;
                }
                fichier = path + objet + "_2D" + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fichier + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fichier + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fio.writeFits32(fichier, buffer, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Binning optimal\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Optimal binning\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // One profile value per column. The row band is BinHauteur / 2 on each side of the
                // order-0 row with integer division, so a height of 15 around row 124 gives rows
                // 117 to 131.
                double[] profil = new double[buffer.imax];
                y1 = y_ordre0 - (BinHauteur / 2);
                y2 = y_ordre0 + (BinHauteur / 2);
                // FlagOpt chooses l_opt over the plain l_add for the same row band.
                if (FlagOpt)
                {
                    processing.l_opt(buffer, ref profil, y1, y2);
                }
                else
                {
                    processing.l_add(buffer, ref profil, y1, y2);
                }
                // The maximum starts at 0.0, so an all-negative or all-zero profile leaves
                // max_profil at zero and the profile is written unnormalized.
                double max_profil = 0.0;
                for (int i = 0; i < buffer.imax; i++)
                {
                    if (profil[i] > max_profil)
                    {
                        max_profil = profil[i];
                    }
                }
                // Scales the profile so its peak is 1.0: with a maximum of 5000, a value of 2500
                // becomes 0.5.
                for (int i = 0; i < buffer.imax; i++)
                {
                    if (max_profil != 0.0)
                    {
                        profil[i] /= max_profil;
                    }
                }
                // The same normalized profile is saved twice, as "@raw.dat" and as objet +
                // "_raw.dat".
                fichier = path + "@raw.dat";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecriture du profil brut : " + fichier + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Write raw profile : " + fichier + "\r\n";
                }
                fio.SauveRawSpec(fichier, profil);
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                fichier = path + objet + "_raw.dat";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecriture du profil brut : " + fichier + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Write raw profile : " + fichier + "\r\n";
                }
                fio.SauveRawSpec(fichier, profil);
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Duration is the Hours, Minutes and Seconds of the start-to-end span plus the
                // last frame's exposure: a span of 10 min 30 s with a 60 s exposure gives 690 s.
                TimeSpan span = date_fin.Subtract(date_debut);
                double hours = span.Hours;
                double minutes = span.Minutes;
                double seconds = span.Seconds;
                double duree_totale = ((3600.0 * hours) + (60.0 * minutes)) + seconds + exposure;
                // The "s" format gives the sortable ISO-style date and time, logged beside the
                // general format.
                string date_obs = date_debut.ToString("s");
                double hh = date_debut.Hour;
                double mi = date_debut.Minute;
                double ss = date_debut.Second;
                // Start time of day as a fraction: 21:30:00 gives (21 + 0.5 + 0) / 24 = 0.895833.
                double fraction_jour = ((hh + (mi / 60.0)) + (ss / 3600.0)) / 24.0;
                Vhelio vhelio = new Vhelio();
                // Mid-exposure as a fractional day of the month: day 14 at 21:30:00 with 690 s
                // gives 14 + 0.895833 + 345 / 86400 = 14.899826. The round trip through date2jd
                // and jd2date turns that day number into dd, mm and yyyy.
                double jour_milieu = (date_debut.Day + fraction_jour) + ((duree_totale / 2.0) / 86400.0);
                double jd_mid = vhelio.date2jd(jour_milieu, date_debut.Month, date_debut.Year);
                double dd = 0.0;
                int mm = 0;
                int yyyy = 0;
                vhelio.jd2date(jd_mid, ref dd, ref mm, ref yyyy);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Date début de prise de vue : " + date_debut.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "(" + date_obs + ")\r\n";
                    txtOut.Text = txtOut.Text + "Durée : " + duree_totale.ToString("0.0") + " secondes\r\n";
                    // The day is shown with three decimals, followed by the month and the year,
                    // with a leading zero added when the start month is below 10.
                    string date_milieu = (date_debut.Month < 10) ? (dd.ToString(".000") + "/0" + mm + "/" + yyyy) : (dd.ToString(".000") + "/" + mm + "/" + yyyy);
                    txtOut.Text = txtOut.Text + "Date de milieu de prise de vue : " + date_milieu + "\r\n";
                    txtOut.Text = txtOut.Text + "Jour Julien du milieu de prise de vue : " + jd_mid.ToString(".000") + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Acquisition starting date : " + date_debut.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "(" + date_obs + ")\r\n";
                    txtOut.Text = txtOut.Text + "Duration : " + duree_totale.ToString("0.0") + " secondes\r\n";
                    string date_milieu = (date_debut.Month < 10) ? (dd.ToString(".000") + "/0" + mm + "/" + yyyy) : (dd.ToString(".000") + "/" + mm + "/" + yyyy);
                    txtOut.Text = txtOut.Text + "Mid-exposure date : " + date_milieu + "\r\n";
                    txtOut.Text = txtOut.Text + "Mid-exposure Julian day : " + jd_mid.ToString(".000") + "\r\n";
                }
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception exception)
            {
                // Any exception, such as a parse or file error, is shown with its full text and
                // ends the run with false.
                MessageBox.Show("Erreur : " + exception, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

    }
}
