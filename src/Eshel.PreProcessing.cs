/*
 * Turns raw FITS spectrum frames into calibrated images and finds where the echelle orders sit on
 * a flat frame, with progress reported in a shared TextBox. Each method builds file names by
 * joining path (plus subpath for calibration frames), a base name and Global.FITS. It loads frames
 * through FileIO and reuses one IMAGE variable across the loads. It checks that every calibration
 * frame matches the raw frame's size and returns false on any load, size or write failure.
 * Exceptions are caught, shown in a message box and turned into false. Find_y_pos reads and writes
 * caller-owned order data and a check image buffer.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Eshel
    {
        /// <summary>
        /// Reads the frame nom_entree and writes it to nom_sortie with the header captured right
        /// after the load, with no offset, dark or flat correction. It returns true only when both
        /// the load and the write succeed.
        /// </summary>
        public bool PreProcessingNo(string path, string subpath, string nom_entree, string nom_offset, string nom_dark,
                                    string nom_flat, string nom_sortie, bool flag_cosmique, string nom_cosmetique,
                                    int seuil_cosmic_ray, int index, ref FITS_2D header, TextBox txtOut)
        {
            string filename;
            try
            {
                FileIO FichierIn = new FileIO();
                Processing process = new Processing();

                //Lecture des fichiers d'entrée pour récupérer leur dimension
                IMAGE image;
                image.pic = null;
                image.date = null;
                image.imax = 0;
                image.jmax = 0;
                image.jd = 0.0;
                image.exposure = 0;
                image.sh = 32767;
                image.sb = 0;

                // The header is read first so the frame's dimensions are known before the buffer
                // is sized; the same file is then loaded in full.
                filename = path + nom_entree + Global.FITS;
                if (!FichierIn.readFitsHeader(filename, ref image))
                {
                    return false;
                }
                int[] tampon = new int[image.imax * image.jmax];
                filename = path + nom_entree + Global.FITS;
                if (!FichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                // h holds the header as it stands right after the raw load, and the output file is
                // written with h.
                FITS_2D h = header;
                image.pic.CopyTo(tampon, 0);

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Chargement de l'image brute : " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Load raw image: " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                // DoEvents lets the form repaint the log between steps, since this work runs on
                // the UI thread.
                System.Windows.Forms.Application.DoEvents();

                // The output goes into the same directory as the input, under the nom_sortie name.
                filename = path + nom_sortie + Global.FITS;
                if (!FichierIn.writeFits32(filename, image, h))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image prétraitée : " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Save preprocessed image: " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing file or an array index error, ends here, is
                // shown to the user and is reported as false.
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur : " + ex);
                else
                    MessageBox.Show("Error: " + ex);
                return false;
            }
        }
        /// <summary>
        /// Calibrates a single raw frame. It subtracts the offset, subtracts the dark scaled to the
        /// raw exposure, and divides by the flat normalised to its mean. Cosmetic correction and
        /// cosmic-ray removal are optional, and the result is written as nom_sortie. The offset,
        /// dark and flat must come from path + subpath and must have the raw frame's imax × jmax
        /// size, otherwise it returns false.
        /// </summary>
        public bool PreProcessingSingle(string path, string subpath, string nom_entree, string nom_offset, string nom_dark,
                                        string nom_flat, string nom_sortie, bool flag_cosmique, string nom_cosmetique,
                                        int seuil_cosmic_ray, int index, ref FITS_2D header, TextBox txtOut)
        {
            string filename;
            try
            {
                FileIO FichierIn = new FileIO();
                Processing process = new Processing();


                //Lecture des fichiers d'entrée pour récupérer leur dimension
                IMAGE image;
                image.pic = null;
                image.date = null;
                image.imax = 0;
                image.jmax = 0;
                image.jd = 0.0;
                image.exposure = 0.0;
                image.sh = 32767;
                image.sb = 0;

                filename = path + nom_entree + Global.FITS;
                if (!FichierIn.readFitsHeader(filename, ref image))
                {
                    return false;
                }
                // The raw frame's size and exposure are saved now because image is overwritten by
                // every later LoadImage call.
                int x_size = image.imax;
                int y_size = image.jmax;
                double exptime1 = image.exposure;

                // tampon is the working copy of the raw pixels that all the corrections below
                // modify in place.
                int[] tampon = new int[image.imax * image.jmax];
                filename = path + nom_entree + Global.FITS;
                if (!FichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                // h is taken before the offset, dark and flat loads pass header again, and the
                // output is written with h.
                FITS_2D h = header;
                image.pic.CopyTo(tampon, 0);

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Chargement de l'image brute : " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Load raw image: " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();


                // load offset
                filename = path + subpath + nom_offset + Global.FITS;
                // Loading into image replaces its pixels, size and exposure with those of the
                // offset frame, so the raw data survives only in tampon.
                if (!FichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                // Each calibration frame is compared with the raw size saved earlier. A mismatch
                // would make the per-pixel loops index past the shorter arrays.
                if (image.imax != x_size || image.jmax != y_size)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille incorrecte de l'image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wrong image size for image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                int[] offset = new int[image.pic.Length];
                image.pic.CopyTo(offset, 0);

                // load DARK
                filename = path + subpath + nom_dark + Global.FITS;
                if (!FichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                if (image.imax != x_size || image.jmax != y_size)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille incorrecte de l'image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wrong image size for image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                int[] dark = new int[image.pic.Length];
                image.pic.CopyTo(dark, 0);

                // A zero dark exposure only warns. Processing continues, and coef then stays 1.0,
                // so the dark is subtracted unscaled.
                if (image.exposure == 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le temps de pose de l'image DARK est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("The exposure time of DARK image is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The dark exposure is read here because the flat load that follows overwrites
                // image.exposure.
                double exptime_dark = image.exposure;

                // load flat
                filename = path + subpath + nom_flat + Global.FITS;
                if (!FichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                if (image.imax != x_size || image.jmax != y_size)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille incorrecte de l'image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wrong image size for image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                int[] flat = new int[image.pic.Length];
                image.pic.CopyTo(flat, 0);

                // The dark is scaled to the raw exposure. For example, a 300 s raw frame and a 600
                // s dark give coef 0.5000.
                double coef = 1.0;
                if (exptime_dark != 0)
                    coef = exptime1 / exptime_dark;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Coefficient du dark : " + coef.ToString("0.0000") + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Dark coefficient : " + coef.ToString("0.0000") + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                // Per pixel: raw − offset − dark·coef. The scaled dark is truncated toward zero,
                // so with coef 0.5 a dark value of 201 becomes 100; a raw 1500 with offset 300
                // then gives 1100.
                Action<int> dtp = delegate (int i)
                {
                    int dk = (int)(((double)dark[i]) * coef);
                    tampon[i] = tampon[i] - offset[i] - dk;
                };
                // Each iteration reads and writes only index i, so the pixels can be processed in
                // parallel without shared state. image.pic.Length is the flat's length here, which
                // the size check has made equal to the raw length.
                Parallel.For(0, image.pic.Length, dtp);

                // The flat is normalised by its mean over all pixels, so the division keeps the
                // overall signal level unchanged.
                double moyenne = 0.0;
                int x;
                for (x = 0; x < image.pic.Length; x++)
                    moyenne += flat[x];
                moyenne = moyenne / image.pic.Length;

                // Each pixel is multiplied by mean/flat[i]. For example, a mean of 1000, a flat
                // value of 800 and a value of 400 give 500. The product is computed in double and
                // truncated when it is cast back to int.
                Action<int> dtp1 = delegate (int i)
                {
                    tampon[i] = (int)((moyenne * ((double)tampon[i])) / flat[i]);
                };
                Parallel.For(0, image.pic.Length, dtp1);

                // image still carries the flat's pixel buffer from the last load; it is
                // overwritten with the calibrated result, so image is now the output frame.
                tampon.CopyTo(image.pic, 0);
                // An empty nom_cosmetique skips the cosmetic correction. When a name is given, the
                // correction runs on the calibrated data before any cosmic-ray removal.
                if (nom_cosmetique.Length != 0)
                {
                    if (!this.Cosmic(path, subpath, ref image, nom_cosmetique))
                    {
                        return false;
                    }
                }
                // Cosmic-ray removal runs last, on the calibrated and cosmetically corrected
                // frame, using the threshold seuil_cosmic_ray and index.
                if (flag_cosmique)
                {
                    if (!process.cosmic_removal(path, ref image, seuil_cosmic_ray, index, header, txtOut))
                    {
                        return false;
                    }
                }

                // The output is written with h, so it keeps the header captured with the raw frame
                // rather than the flat's header.
                filename = path + nom_sortie + Global.FITS;
                if (!FichierIn.writeFits32(filename, image, h))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image prétraitée : " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Save preprocessed image: " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur : " + ex);
                else
                    MessageBox.Show("Error: " + ex);
                return false;
            }
        }


        /// <summary>
        /// Calibrates nombre raw frames named nom_entree1 … nom_entreeN and adds them into one sum
        /// image. Each frame gets its own dark coefficient from its exposure. The output EXPTIME is
        /// the sum of the frames' exptime values. The user can stop the run between raw frame
        /// loads.
        /// </summary>
        public bool PreProcessing(string path, string subpath, string nom_entree, string nom_offset, string nom_dark,
                                  string nom_flat, string nom_sortie, int nombre, bool flag_cosmique,
                                  int cosmic_ray, ref FITS_2D header, TextBox txtOut)
        {
            string filename;
            try
            {
                FileIO fichierIn = new FileIO();
                Processing process = new Processing();

                //Lecture des fichiers d'entrée pour récupérer leur dimension
                IMAGE image;
                image.pic = null;
                image.date = null;
                image.imax = 0;
                image.jmax = 0;
                image.jd = 0.0;
                image.exposure = 0.0;
                image.sh = 32767;
                image.sb = 0;

                // Frame numbering starts at 1, and frame 1's header sets the size every other
                // frame is checked against.
                filename = path + nom_entree + "1" + Global.FITS;
                if (!fichierIn.readFitsHeader(filename, ref image))
                {
                    return false;
                }
                int x_size = image.imax;
                int y_size = image.jmax;

                // acumulate input images
                int[,] acc = new int[nombre, image.imax * image.jmax];  // accumulation image size

                // exp keeps each frame's exposure for its dark scaling; exp_image totals the
                // exposure written to the output. All nombre frames are held at once in acc: for
                // example, 10 frames of 2048×1024 pixels take about 80 MiB.
                double[] exp = new double[nombre];
                double exp_image = 0;
                // load input image file
                for (int i = 0; i < nombre; i++)
                {
                    // DoEvents runs first so that a stop request made through the form can set
                    // Form1.StopPgm before the check.
                    System.Windows.Forms.Application.DoEvents();
                    // Stopping returns false before any calibration frame is loaded or any output
                    // is written.
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        System.Windows.Forms.Application.DoEvents();
                        return false;
                    }
                    // j is the 1-based file number; for example, i = 0 loads nom_entree1.
                    int j = i + 1;
                    filename = path + nom_entree + j.ToString() + Global.FITS;
                    if (!fichierIn.LoadImage(filename, ref image, ref header))
                    {
                        return false;
                    }
                    // A zero exposure only warns. That frame then keeps exp[i] = 0, so its dark
                    // coefficient is 0 and no dark is subtracted from it.
                    if (image.exposure == 0)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le temps de pose des images est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("The images exposure time is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // The exposure is stored per frame, so frames of different lengths each get a
                    // correctly scaled dark.
                    exp[i] = image.exposure;
                    // The output exposure adds header.exptime over all frames; for example, 5
                    // frames of 60 s give 300.
                    exp_image = exp_image + header.exptime;

                    // The raw frame's pixels are copied into row i of acc. The raw frames are not
                    // compared with frame 1's size; only the offset, dark and flat are checked.
                    for (j = 0; j < image.pic.Length; j++)
                        acc[i, j] = image.pic[j];

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Chargement de l'image brute : " + filename + Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Load raw file : " + filename + Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }

                // h is taken after the raw frames are loaded. The later loads pass header again,
                // and the output is written with h.
                FITS_2D h = header;

                // load offset
                filename = path + subpath + nom_offset + Global.FITS;
                // From here on image is overwritten by each calibration load, while the raw data
                // stays in acc.
                if (!fichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                if (image.imax != x_size || image.jmax != y_size)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille incorrecte de l'image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wrong image size for image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                int[] offset = new int[image.pic.Length];
                image.pic.CopyTo(offset, 0);
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Chargement de " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Load file " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                // load DARK
                filename = path + subpath + nom_dark + Global.FITS;
                if (!fichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                if (image.imax != x_size || image.jmax != y_size)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille incorrecte de l'image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wrong image size for image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                int[] dark = new int[image.pic.Length];
                image.pic.CopyTo(dark, 0);

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Chargement de " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Load file " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();


                // A zero dark exposure only warns. exptime_dark is then 0 and every coef stays
                // 1.0.
                if (image.exposure == 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le temps de pose de l'image DARK est nul\rou entête FITS non conforme (mot clef EXPTIME absent).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("The exposure time of DARK image is null\ror FITS header not valid (EXPTIME key not found).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The dark exposure is read before the flat load overwrites image.exposure.
                double exptime_dark = image.exposure;
                // load flat
                filename = path + subpath + nom_flat + Global.FITS;
                if (!fichierIn.LoadImage(filename, ref image, ref header))
                {
                    return false;
                }
                if (image.imax != x_size || image.jmax != y_size)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille incorrecte de l'image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wrong image size for image : " + filename, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                int[] flat = new int[image.pic.Length];
                image.pic.CopyTo(flat, 0);

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Chargement de " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Load file " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Soustraction de l'offset et du dark...\r\n";
                else
                    txtOut.Text = txtOut.Text + "Substract the offset and the dark...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                for (int i = 0; i < nombre; i++)
                {
                    // coef is recomputed per frame. A 120 s frame with a 60 s dark gives 2.0, so a
                    // dark pixel of 50 subtracts 100.
                    double coef = 1.0;
                    if (exptime_dark != 0)
                    {
                        coef = exp[i] / exptime_dark;
                    }
                    for (int j = 0; j < image.pic.Length; j++)
                    {
                        // Same correction as the single-frame path: offset plus the truncated
                        // scaled dark are subtracted, here sequentially for each frame.
                        acc[i, j] = acc[i, j] - offset[j] - (int)(dark[j] * coef);
                    }
                }

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Division par le PRNU...\r\n";
                else
                    txtOut.Text = txtOut.Text + "Division by the PRNU...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                // The mean of the flat is computed once and reused for every frame's division.
                double moyenne = 0.0;
                for (int i = 0; i < image.pic.Length; i++)
                    moyenne += flat[i];
                moyenne = moyenne / image.pic.Length;

                for (int i = 0; i < nombre; i++)
                {
                    for (int j = 0; j < image.pic.Length; j++)
                    {
                        // Each pixel is scaled by mean/flat[j]. The product is computed in double
                        // and truncated when it is cast back to int.
                        acc[i, j] = (int)((moyenne * acc[i, j]) / flat[j]);
                    }
                }

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Addition des " + nombre.ToString() + " images...\r\n";
                else
                    txtOut.Text = txtOut.Text + "Addition of " + nombre.ToString() + " images...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                //Addition des images
                for (int j = 0; j < image.pic.Length; j++)
                    image.pic[j] = 0;

                // image.pic, zeroed just above and sized like the flat, now receives the
                // pixel-wise sum over all frames, not their average.
                for (int i = 0; i < nombre; i++)
                    for (int j = 0; j < image.pic.Length; j++)
                        image.pic[j] += acc[i, j];

                // Cosmic-ray removal runs on the summed image through the overload that takes no
                // index argument.
                if (flag_cosmique)
                {
                    if (!process.cosmic_removal(path, ref image, cosmic_ray, header, txtOut))
                    {
                        return false;
                    }
                }

                filename = path + nom_sortie + Global.FITS;
                // The summed exposure replaces the exposure in h, so the output header matches the
                // summed signal.
                h.exptime = exp_image;
                if (!fichierIn.writeFits32(filename, image, h))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image somme : " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Save sum image : " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur : " + ex);
                else
                    MessageBox.Show("Error: " + ex);
                return false;
            }
        }
        /// <summary>
        /// Finds the row of each echelle order on the flat frame nom_flat, measured along the
        /// centre column. It numbers the orders relative to the reference order defaut.ordre_ref,
        /// which is expected near row defaut.ordre_ref_y. The code flags the found entries in
        /// ordre, sets their rows, and refines each row by centroiding. Results are logged to
        /// txtOut and FichierCommande. The check buffer gets a 7×7 square outline at each found
        /// order and is written as "check" in path.
        /// </summary>
        private bool Find_y_pos(string path, string subpath, string nom_flat, ESHEL defaut, ORDRE[] ordre, int[] check,
                                ref FITS_2D header, System.Windows.Forms.TextBox txtOut, StreamWriter FichierCommande)
        {
            string filename;
            // rayon is the number of rows skipped after a detection, so that one order's profile
            // isn't counted more than once.
            int rayon = 12;
            try
            {
                FileIO fichierIn = new FileIO();

                IMAGE flat;
                flat.pic = null;
                // sh and sb are taken from defaut before the load rather than set to fixed values.
                flat.sh = defaut.sh;
                flat.sb = defaut.sb;
                flat.date = null;
                flat.imax = 0;
                flat.jmax = 0;
                flat.jd = 0.0;
                flat.exposure = 0.0;

                filename = path + nom_flat + Global.FITS;
                if (!fichierIn.LoadImage(filename, ref flat, ref header))
                {
                    return false;
                }
                // The flat must match the size given in defaut, because the check buffer and the
                // order positions are indexed against that size.
                if (flat.imax != defaut.imax || flat.jmax != defaut.jmax)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La taille (X = " + defaut.imax.ToString() + ", Y = " + defaut.jmax.ToString() + ") des images spécifiées n'est pas compatible avec la taille effective.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Size (X = " + defaut.imax.ToString() + ", Y = " + defaut.jmax.ToString() + ") of specified images is not compatible with the effective size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                int[] tampon = new int[flat.pic.Length];
                flat.pic.CopyTo(tampon, 0);
                // derivee holds one value per row: the mean of five pixels centred on column
                // imax/2, which smooths noise before the order search.
                int[] derivee = new int[flat.jmax];

                int central_pixel = flat.imax / 2;
                for (int y = 0; y < flat.jmax; y++)
                {
                    int p = y * flat.imax + central_pixel;
                    // Pixels p−2 … p+2 lie on the same row as long as the image is at least 5
                    // columns wide.
                    double va = ((double)tampon[p]) + (tampon[p - 1]) + (tampon[p + 1]) + (tampon[p - 2]) + (tampon[p + 2]);
                    derivee[y] = (int)(va / 5.0);
                }
                // First pass: it counts the peaks and records in number the 1-based rank of the
                // peak closest to the reference row.
                int minimum = 10000;
                int n = 0;
                int number = 0;
                // Rows 0–4 and the last five are skipped because the second difference reads two
                // rows on each side.
                for (int y = 5; y < flat.jmax - 5; y++)
                {
                    // This is a second difference with a step of 2 rows, and it is strongly
                    // negative at a brightness peak. For example, values 100, 500 and 100 give 100
                    // − 1000 + 100 = −800, which counts as a peak when seuil_ordre is below 800.
                    int derive = derivee[y - 2] - 2 * derivee[y] + derivee[y + 2];
                    if (derive < (-defaut.seuil_ordre))
                    {
                        n++;
                        // ordre_ref_y is treated as 1-based, so 1 is subtracted before it is
                        // compared with the 0-based row y.
                        if (Math.Abs((y - (defaut.ordre_ref_y - 1))) < minimum)
                        {
                            minimum = Math.Abs((y - (defaut.ordre_ref_y - 1)));
                            number = n;
                        }
                        // Together with the loop's y++, this jumps 13 rows past the detected peak.
                        y = y + rayon;
                    }
                }
                // we search now all the orders
                minimum = 10000;
                n = 0;
                // Second pass: it repeats the same scan and maps peak rank n to order number +
                // ordre_ref − n, so order numbers fall as y rises. For example, with number = 3
                // and ordre_ref = 34, peaks 1, 2, 3 and 4 become orders 36, 35, 34 and 33.
                for (int y = 5; y < flat.jmax - 5; y++)
                {
                    int derive = derivee[y - 2] - 2 * derivee[y] + derivee[y + 2];
                    if (derive < (-defaut.seuil_ordre))
                    {
                        n++;
                        // Peaks whose order number falls below min_order are counted but not
                        // stored. The final n still includes them.
                        if ((number - n + defaut.ordre_ref) >= defaut.min_order)
                        {
                            ordre[number - n + defaut.ordre_ref].pos_y = y;
                            ordre[number - n + defaut.ordre_ref].flag = 1;
                        }
                        y = y + rayon;
                    }

                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Nombre d'ordres trouvé : " + n.ToString() + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Nomber of orders find : " + n.ToString() + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                // The command file always gets the French wording, whatever Global.LANGUE is.
                string computeredString = "Nombre d'ordres trouvé : " + n.ToString();
                FichierCommande.WriteLine(computeredString);

                // The first 190 entries of ordre are scanned, so the array must have at least that
                // many entries; only flagged orders are refined and logged.
                for (int x = 0; x < 190; x++)
                {
                    if (ordre[x].flag == 1)
                    {
                        double cdg = 0.0;
                        // The peak row is refined by calc_cdg_y over rows pos_y−5 to pos_y+5 at
                        // the centre column.
                        this.calc_cdg_y(tampon, flat.imax, flat.jmax, flat.imax / 2, ordre[x].pos_y - 5, ordre[x].pos_y + 5, ref cdg);
                        // Adding 0.5 before the int cast rounds a positive centroid to the nearest
                        // row; for example, 212.6 becomes 213.
                        ordre[x].pos_y = (int)(cdg + 0.5);
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Ordre #" + x.ToString() + " - Position : " + ordre[x].pos_y.ToString() + Environment.NewLine;
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Order #" + x.ToString() + " - Position : " + ordre[x].pos_y.ToString() + Environment.NewLine;
                        }

                        computeredString = "Ordre #" + x.ToString() + " - Position : " + ordre[x].pos_y.ToString();
                        FichierCommande.WriteLine(computeredString);
                    }
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                // Each found order is marked in check with a 7×7 square outline of value 32000,
                // centred on the order's row at the centre column.
                for (int i = 0; i < 190; i++)
                {
                    int xxx = flat.imax / 2;
                    if (ordre[i].flag == 1)
                    {
                        for (int j = -3; j <= 3; j++)
                        {
                            // These two writes draw the top and bottom edges, 3 rows above and
                            // below pos_y, spanning columns −3 … +3.
                            int position = (xxx) + j + (ordre[i].pos_y + 3) * flat.imax;
                            check[position] = 32000;
                            position = (xxx) + j + (ordre[i].pos_y - 3) * flat.imax;
                            check[position] = 32000;
                        }
                        for (int j = -3; j <= 3; j++)
                        {
                            // These two writes draw the left and right edges, 3 columns on each
                            // side, spanning rows −3 … +3.
                            int position = (xxx) - 3 + (ordre[i].pos_y + j) * flat.imax;
                            check[position] = 32000;
                            position = (xxx) + 3 + (ordre[i].pos_y + j) * flat.imax;
                            check[position] = 32000;
                        }
                    }
                }

                // defaut receives the flat's size, which the earlier check has already made equal
                // to its own.
                defaut.imax = flat.imax;
                defaut.jmax = flat.jmax;
                filename = path + "check" + Global.FITS;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Image de contôle (position verticale des ordres) : " + filename + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Control image (orders vertical position) : " + filename + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                // The check buffer replaces the flat's pixels so that the marks are written with
                // the flat's size and header; check must hold at least imax × jmax values.
                check.CopyTo(flat.pic, 0);
                if (!fichierIn.writeFits32(filename, flat, header))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur : " + ex);
                else
                    MessageBox.Show("Error : " + ex);
                return false;
            }
        }
    }
}
