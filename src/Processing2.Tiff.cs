/*
 * Spectrum and image utilities for the Processing2 class. Spectra go through FileIO's spectre
 * array, where column 0 holds the abscissa and column 1 the value; images go through IMAGE
 * structures whose pic array stores jmax rows of imax pixels; TIFF files go through BitmapEx or
 * the WPF TIFF decoder. Each public method builds file names as path + name + extension, loads its
 * inputs, transforms them in memory and writes a new file. Many of them log to the caller's
 * TextBox and call Application.DoEvents so the window repaints during long runs. Most report
 * failure by returning false, some after a message box. box_muller keeps state between calls in
 * the y2 and use_last fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Media;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;

// ajout pour gérer le tiff 16 bits
using System.Windows.Media.Imaging;


namespace dalsavan
{
    partial class Processing2
    {
        /// <summary>
        /// Receives the header read by ClipImage and FrameImage when they load their input; the
        /// header those methods write out is the one passed in by the caller, not this one.
        /// </summary>
        FITS_2D header_tmp;
        /// <summary>
        /// Second normal deviate produced by the last box_muller pass, held for the next call.
        /// </summary>
        double y2;
        /// <summary>
        /// True while y2 holds a deviate not yet returned; box_muller toggles it so that every
        /// second call skips the rejection loop.
        /// </summary>
        bool use_last = false;

        /// <summary>
        /// Fills zero-valued samples of the spectrum path+nom_in by interpolating between the last
        /// nonzero sample before each run of zeros and the first sample after it, then saves the
        /// result as path+nom_out. Returns false if the file is missing, cannot be loaded, or an
        /// exception occurs.
        /// </summary>
        public bool l_erase_z(string path, string nom_in, string nom_out, TextBox txtOut)
        {
            try
            {
                string nom;
                nom = path + nom_in + Global.FITS;
                FileIO file = new FileIO();
                MathUtil math = new MathUtil();

                if (File.Exists(nom))
                {
                    int taille = 0;
                    // A nonzero status from ChargeSpectreFits is treated as failure; on success
                    // file.spectre holds taille rows and the loop below edits it in place.
                    if (file.ChargeSpectreFits(nom, ref taille) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Spectre d'entrée : " + nom + "\r\n";
                    else
                        txtOut.Text += "Input spectrum: " + nom + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    // Lets the form repaint so the log line appears before the loop runs.
                    Application.DoEvents();

                    // Starts at 1 so that i - 1 is always a valid left anchor, and stops before
                    // the last sample; the first and last samples are never filled.
                    for (int i = 1; i < taille - 1; i++)
                    {
                        // Only an exact zero in the value column starts a run; the test is not a
                        // tolerance test.
                        if (file.spectre[i, 1] == 0)
                        {
                            int imin = i - 1;
                            double yi_min = file.spectre[i - 1, 1];

                            int j=0;
                            // Counts the run of zeros after i, stopping at the first nonzero
                            // sample or after 100 steps. For example, values 5, 0, 0, 8 at indices
                            // 10..13 give i = 11 and j = 2, so the anchors are 10 and 13.
                            do
                            {
                                j++;
                            } while ((file.spectre[i + j, 1] == 0) && (j < 100));

                            // When the 100-step cap stops the search, this right anchor is taken
                            // at i + 100 even if its value is still zero.
                            int imax = i + j;
                            double yj_max = file.spectre[i+j, 1];

                            // Overwrites every sample strictly between the two anchors, so the
                            // later iterations of the outer loop find them nonzero and step past
                            // the run.
                            for (int k = imin + 1; k < imax; k++ )
                            {
                                double yk=0;
                                math.interpol_2p(imin, yi_min, imax, yj_max, k, ref yk);
                                file.spectre[k, 1] = yk;
                            }
                        }
                    }

                    string nom2;
                    nom2 = path + nom_out + Global.FITS;
                    // The wavelength column is saved exactly as loaded; only column 1 has changed.
                    file.SauveSpectreFits(nom2, taille);
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Spectre de sortie : " + nom2 + "\r\n";
                    else
                        txtOut.Text += "Output spectrum: " + nom2 + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    // A missing input gives a message box rather than a log line, unlike the other
                    // failures.
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
                    return (false);
                }

            }
            catch (Exception excpt)
            {
                // Any exception from loading, interpolating or saving ends here and makes the
                // method return false.
                MessageBox.Show("Erreur : " + excpt.Message);
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Sums groups of nbin consecutively numbered spectra nom_in1, nom_in2, ... and writes each
        /// sum as nom_out1, nom_out2, .... For example, with nbin = 3, files 1-3 give nom_out1 and
        /// files 4-6 give nom_out2. Every input must have the same length as nom_in1.
        /// </summary>
        public bool l_copyadd0(string path, string nom_in, string nom_out, int nbin, TextBox txtOut)
        {
            try
            {
                FileIO file = new FileIO();
                MathUtil math = new MathUtil();
                string nom;
                int taille = 0;
                int j0 = 0;

                // The first spectrum must exist; its length j0 sets the size of the sum buffer and
                // the size expected of all the others.
                nom = path + nom_in + "1" + Global.FITS;
                if (File.Exists(nom))
                {
                    if (file.ChargeSpectreFits(nom, ref taille) != 0)
                        return false;
                    j0 = taille;
                }
                else
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Spectre " + nom + " nom trouvé.\r\n";
                    else
                        txtOut.Text += "Input spectrum: " + nom + " not found\r\n";
                    return false;
                }

                double[] buf = new double[j0];
                int incr = 0;
                // j is the number of the first file of each group. The loop stops at the first
                // group whose first file is missing, or after j reaches 10000.
                for (int j = 1; j < 10000; j = j + nbin)
                {
                    // plus de spectre à additionner
                    if (!File.Exists(path + nom_in + j.ToString() + Global.FITS))
                        break;

                    // init spectre additonne
                    for (int k = 0; k < j0; k++)
                        buf[k] = 0;

                    // additionne les spectres
                    for (int n = 0; n < nbin; n++)
                    {
                        // Inside a group, a missing file ends that group early, and the sum of the
                        // files read so far is still saved.
                        int nom_i = j + n;
                        nom = path + nom_in + nom_i.ToString() + Global.FITS;
                        if (!File.Exists(nom))
                            break;
                        else
                        {
                            if (file.ChargeSpectreFits(nom, ref taille) != 0)
                                return false;
                            txtOut.Text += nom + "\r\n";
                            // A spectrum whose length differs from the first one aborts the whole
                            // run; groups already written stay on disk.
                            if (taille != j0)
                            {
                                if (Global.LANGUE == "FR")
                                    txtOut.Text += "Taille des spectres incompatible.\r\n";
                                else
                                    txtOut.Text += "Incompatible size.\r\n";
                                return false;
                            }

                            // Adds column 1 only; the wavelengths are not checked for agreement.
                            for (int k = 0; k < j0; k++)
                            {
                                buf[k] += file.spectre[k, 1];
                            }
                        }
                    }
                    // sauvegarde le spectre additionné
                    incr++;
                    // Puts the sum into file.spectre, whose column 0 still holds the wavelengths
                    // of the last file loaded, so the saved spectrum takes those wavelengths.
                    for (int k = 0; k < j0; k++)
                    {
                        file.spectre[k, 1] = buf[k];
                    }
                    string fits;
                    // incr counts groups, so the outputs are numbered 1, 2, 3 ... whatever the
                    // value of nbin.
                    fits = path + nom_out + (incr).ToString() + Global.FITS;
                    file.SauveSpectreFits(fits, j0);
                    txtOut.Text += "----> " + fits + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }

            }
            catch (Exception excpt)
            {
                MessageBox.Show("Erreur : " + excpt.Message);
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Combines three FITS images (red, green, blue) into one 16-bit-per-channel TIFF written
        /// to path+nom_out.tif. The green and blue images must match the red image's size; on any
        /// load failure or size mismatch nothing is written.
        /// </summary>
        public unsafe bool savetiff(string path, string in_r, string in_g, string in_b, string nom_out, ref FITS_2D header, TextBox txtOut)
        {
            FileIO file = new FileIO();
            string nom = path + in_r + Global.FITS;
            IMAGE image_r = new IMAGE();
            image_r.sh = 4095;
            // Each load is passed the same header by ref, so every call is given the chance to
            // update it.
            if (!file.LoadImage(nom, ref image_r, ref header))
                return false;
            nom = path + in_g + Global.FITS;
            IMAGE image_g = new IMAGE();
            image_g.sh = 4095;
            if (!file.LoadImage(nom, ref image_g, ref header))
                return false;

            // Size check against red; blue is checked the same way after it loads, so all three
            // are the same size before the bitmap is built.
            if ((image_r.imax != image_g.imax) || (image_r.jmax != image_g.jmax))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Format d'images incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Incompatible file format", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            nom = path + in_b + Global.FITS;
            IMAGE image_b = new IMAGE();
            image_b.sh = 4095;
            if (!file.LoadImage(nom, ref image_b, ref header))
                return false;
            if ((image_r.imax != image_b.imax) || (image_r.jmax != image_b.jmax))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Format d'images incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Incompatible file format", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Width comes from red and height from green; both are equal across the three images
            // after the checks above.
            int w = image_r.imax;
            int h = image_g.jmax;
            BitmapEx bmp = new BitmapEx(w, h);

            // Scan0 gives a usable pixel pointer only between LockBits and UnlockBits, so every
            // write below must happen inside that window.
            bmp.LockBits();

            // The buffer is addressed in 16-bit units. bps is the number of ushorts per row,
            // computed with no padding beyond Width times ChannelCount.
            ushort* sptr = (ushort*)(void*)bmp.Scan0;
            int bps = bmp.Width * bmp.ChannelCount;
            int m = 0;
            for (int j = 0; j < h; j++)
            {
                // Writes rows bottom-up: image row 0 goes to the last bitmap row, so an image
                // stored bottom-first appears upright in the TIFF.
                int _j = h - j - 1;
                for (int i = 0; i < w; i++)
                {
                    int x = _j * bps + i * bmp.ChannelCount;
                    // The int-to-ushort casts do not clamp, so values outside 0..65535 keep only
                    // their low 16 bits.
                    sptr[x] = (ushort)image_r.pic[m];
                    sptr[x + 1] = (ushort)image_g.pic[m];
                    sptr[x + 2] = (ushort)image_b.pic[m];
                    // The fourth channel of each pixel is set to the 16-bit maximum.
                    sptr[x + 3] = 65535;
                    m++;
                }
            }

            bmp.UnlockBits();

            string chemin;
            chemin = path + nom_out + ".tif";
            bmp.Save(chemin);

            return true;
        }


        /// <summary>
        /// Reads path+nom_in.tif through BitmapEx and writes FITS images. A one-channel file gives
        /// a single nom_out image. A colour file gives nom_out as a weighted grey plus nom_out_R,
        /// _G and _B for the separate channels. Both 8-bit and 16-bit depths are handled through
        /// the same pointer arithmetic.
        /// </summary>
        public unsafe bool loadtiff2(string path, string nom_in, string nom_out, ref FITS_2D header, TextBox txtOut)
        {
            // convertit un tiff en fit (8 ou 16 bits)
            FileIO file = new FileIO();
            string chemin;
            chemin = path + nom_in + ".tif";
            BitmapEx bmp = new BitmapEx(chemin);

            // The pixel reads below need the bits locked. UnlockBits is reached only when every
            // write succeeds.
            bmp.LockBits();

            int w = bmp.Width;
            int h = bmp.Height;
            IMAGE image = new IMAGE();
            int taille = w * h;
            image.pic = new int[taille];
            image.date = null;
            image.imax = w;
            image.jmax = h;
            image.jd = 0;
            image.exposure = 0;
            image.sh = 4096;
            image.sb = 0;

            IMAGE image_r = new IMAGE();
            image_r.pic = new int[taille];
            image_r.date = null;
            image_r.imax = w;
            image_r.jmax = h;
            image_r.jd = 0;
            image_r.exposure = 0;
            image_r.sh = 4096;
            image_r.sb = 0;

            IMAGE image_g = new IMAGE();
            image_g.pic = new int[taille];
            image_g.date = null;
            image_g.imax = w;
            image_g.jmax = h;
            image_g.jd = 0;
            image_g.exposure = 0;
            image_g.sh = 4096;
            image_g.sb = 0;

            IMAGE image_b = new IMAGE();
            image_b.pic = new int[taille];
            image_b.date = null;
            image_b.imax = w;
            image_b.jmax = h;
            image_b.jd = 0;
            image_b.exposure = 0;
            image_b.sh = 4096;
            image_b.sb = 0;

            if (Global.LANGUE == "FR")
                txtOut.Text += "Taille : " + w.ToString() + " X " + h.ToString() + System.Environment.NewLine;
            else
                txtOut.Text += "Size: " + w.ToString() + " X " + h.ToString() + System.Environment.NewLine;

            if (Global.LANGUE == "FR")
                txtOut.Text += "Nombre de canaux : " + bmp.ChannelCount.ToString() + "    -    Bits par canal : " + bmp.BitDepth.ToString() + System.Environment.NewLine;
            else
                txtOut.Text += "Channel number: " + bmp.ChannelCount.ToString() + "     -     Bits per channel: " + bmp.BitDepth.ToString() + System.Environment.NewLine;
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();

            // bps counts samples per row: bytes when the depth is 8 bits, ushorts otherwise.
            int bps = bmp.Width * bmp.ChannelCount;

            // Two views of the same buffer; the BitDepth test picks which one is read.
            byte* sptr = (byte*)(void*)bmp.Scan0;
            ushort* uptr = (ushort*)(void*)bmp.Scan0;

            if (bmp.BitDepth == 8)
            {
                int n = 0;
                for (int j = 0; j < h; j++)
                {
                    // Flips rows the same way savetiff writes them, so the last bitmap row becomes
                    // pic row 0.
                    int j2 = h - j - 1;
                    for (int i = 0; i < w; i++)
                    {
                        int x = j2 * bps + i * bmp.ChannelCount;
                        if (bmp.IsBGR)
                        {
                            // image always takes channel 0, image_r channel 1 and image_g channel
                            // 2; the names do not follow colour. The ChannelCount guard keeps a
                            // one-channel file from reading past its pixel.
                            image.pic[n] = sptr[x];
                            if (bmp.ChannelCount > 1)
                            {
                                image_r.pic[n] = sptr[x + 1];
                                image_g.pic[n] = sptr[x + 2];
                                // In BGR order, channels 2, 1 and 0 are red, green and blue, so
                                // this is 0.299 R + 0.587 G + 0.114 B, the usual luma weighting,
                                // stored in image_b.
                                image_b.pic[n] = (int)(image_g.pic[n] * 0.299 + image_r.pic[n] * 0.587 + image.pic[n] * 0.114);
                            }
                        }
                        else
                        {
                            image.pic[n] = sptr[x];
                            if (bmp.ChannelCount > 1)
                            {
                                image_r.pic[n] = sptr[x + 1];
                                image_g.pic[n] = sptr[x + 2];
                                // In non-BGR order, channel 0 is taken as red, so the same weights
                                // apply to channels 0, 1 and 2 in turn.
                                image_b.pic[n] = (int)(image.pic[n] * 0.299 + image_r.pic[n] * 0.587 + image_g.pic[n] * 0.114);
                            }
                        }
                        n++;
                    }
                }
            }
            else
            {
                int n = 0;
                for (int j = 0; j < h; j++)
                {
                    int j2 = h - j - 1;
                    for (int i = 0; i < w; i++)
                    {
                        int x = j2 * bps + i * bmp.ChannelCount;
                        if (bmp.IsBGR)
                        {
                            image.pic[n] = uptr[x];
                            if (bmp.ChannelCount > 1)
                            {
                                image_r.pic[n] = uptr[x + 1];
                                image_g.pic[n] = uptr[x + 2];
                                image_b.pic[n] = (int)(image_g.pic[n] * 0.299 + image_r.pic[n] * 0.587 + image.pic[n] * 0.114);
                            }
                        }
                        else
                        {
                            image.pic[n] = uptr[x];
                            if (bmp.ChannelCount > 1)
                            {
                                image_r.pic[n] = uptr[x + 1];
                                image_g.pic[n] = uptr[x + 2];
                                image_b.pic[n] = (int)(image.pic[n] * 0.299 + image_r.pic[n] * 0.587 + image_g.pic[n] * 0.114);
                            }
                        }
                        n++;
                    }
                }
            }

            // One channel: only channel 0 is written, and the weighted grey is never computed.
            if (bmp.ChannelCount == 1)
            {
                string nom = path + nom_out + Global.FITS;
                if (!file.writeFits32(nom, image, header))
                    return false;
                txtOut.Text += "---> " + nom + System.Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            else
                if (bmp.IsBGR)
                {
                    // ecrit couleur
                    string nom = path + nom_out + Global.FITS;
                    // BGR mapping: the grey goes to nom_out, channel 2 (image_g) to _R, channel 1
                    // (image_r) to _G and channel 0 (image) to _B.
                    if (!file.writeFits32(nom, image_b, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                    nom = path + nom_out + "_R" + Global.FITS;
                    if (!file.writeFits32(nom, image_g, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                    nom = path + nom_out + "_G" + Global.FITS;
                    if (!file.writeFits32(nom, image_r, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                    nom = path + nom_out + "_B" + Global.FITS;
                    if (!file.writeFits32(nom, image, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    // Non-BGR mapping: the grey goes to nom_out, channel 0 to _R, channel 1 to _G
                    // and channel 2 to _B.
                    string nom = path + nom_out + Global.FITS;
                    if (!file.writeFits32(nom, image_b, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                    nom = path + nom_out + "_R" + Global.FITS;
                    if (!file.writeFits32(nom, image, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                    nom = path + nom_out + "_G" + Global.FITS;
                    if (!file.writeFits32(nom, image_r, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                    nom = path + nom_out + "_B" + Global.FITS;
                    if (!file.writeFits32(nom, image_g, header))
                        return false;
                    txtOut.Text += "---> " + nom + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }

            bmp.UnlockBits();

            return true;
        }

        /// <summary>
        /// Converts the first frame of path+nom_in.tif, or .tiff if the .tif file is absent, into
        /// one FITS image at path+nom_out, using the WPF decoder. Returns false on a missing file,
        /// a write failure or any exception.
        /// </summary>
        public bool loadtiff(string path, string nom_in, string nom_out, ref FITS_2D header, TextBox txtOut)
        {
            // convertit un tiff en fit (8 ou 16 bits)

            try
            {
                FileIO file = new FileIO();
                MathUtil math = new MathUtil();

                string chemin;
                chemin = path + nom_in + ".tif";
                // Prefers the .tif extension; chemin keeps the .tiff name when neither exists, so
                // the not-found message shows that second name.
                if (!File.Exists(chemin))
                    chemin = path + nom_in + ".tiff";
                if (File.Exists(chemin))
                {
                    // PreservePixelFormat keeps the stored depth instead of converting it. OnLoad
                    // reads the whole file at once, so the decoder holds no open stream
                    // afterwards.
                    var decoder = new TiffBitmapDecoder(new Uri(chemin), BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                    BitmapSource bitmapSource = decoder.Frames[0];
                    int w = bitmapSource.PixelWidth;
                    int h = bitmapSource.PixelHeight;
                    IMAGE image = new IMAGE();
                    int taille = w * h;
                    image.pic = new int[taille];
                    image.date = null;
                    image.imax = w;
                    image.jmax = h;
                    image.jd = 0;
                    image.exposure = 0;
                    image.sh = 4096;
                    image.sb = 0;

                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Taille : " + w.ToString() + " X " + h.ToString() + System.Environment.NewLine;
                    else
                        txtOut.Text += "Size: " + w.ToString() + " X " + h.ToString() + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();

                    // conversion en 16bits gray
                    var data = new ushort[bitmapSource.PixelWidth * bitmapSource.PixelHeight];
                    // The stride of 2 * width bytes means one 16-bit sample per pixel. A format
                    // needing more bytes per row makes CopyPixels throw, and the catch below
                    // reports it.
                    bitmapSource.CopyPixels(data, 2 * bitmapSource.PixelWidth, 0);
                    for (int n = 0; n < taille; n++)
                    {
                        // Pixels are copied in decoder row order, top row first; unlike loadtiff2,
                        // no rows are flipped.
                        image.pic[n] = data[n];
                    }

                    string nom2;
                    nom2 = path + nom_out + Global.FITS;
                    // The caller's header is written with the image. Only size, with zero date and
                    // exposure fields, comes from the TIFF.
                    if (!file.writeFits32(nom2, image, header))
                        return false;
                }
                else
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Fichier " + chemin + " nom trouvé.\r\n";
                    else
                        txtOut.Text += "File " + chemin + " not found\r\n";
                    return false;
                }


            }
            catch (Exception excpt)
            {
                MessageBox.Show("Erreur : " + excpt.Message);
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Adds Gaussian noise to a two-column spectrum in place. The noise sigma combines the
        /// fixed sigma with a term of flux divided by adu when adu is usable. Successive draws
        /// share box_muller's cached deviate, so one call to box_muller in two does no sampling.
        /// </summary>
        public void l_addnoise(double[,] spectre, double sigma, double adu)
        {
            // For a [rows, 2] array, Length / 2 is the number of rows.
            int taille = spectre.Length / 2;
            Random rd = new Random();
            for (int i = 0; i < taille; i++)
            {
                double sigma2;
                // An adu below 0.0001 is treated as absent, so only the fixed sigma applies.
                // Otherwise the variances add: sigma = 3 and value/adu = 16 give sigma2 = 5.
                if (adu < 0.0001)
                    sigma2 = sigma;
                else
                    sigma2 = Math.Sqrt(sigma * sigma + spectre[1, i] / adu);
                // Each sample gets its own draw with mean 0 and its own sigma2.
                double y = box_muller(0, sigma2, rd);
                spectre[1, i] = spectre[1, i] + y;
            }
        }

        /// <summary>
        /// Draws a normal deviate with the polar form of the Box-Muller method. Each pass of the
        /// rejection loop yields two independent deviates: one is returned and the other is cached
        /// in y2 for the next call. The cache is shared by the whole instance, so a deviate made
        /// with one Random may be returned to a caller passing another.
        /// </summary>
        private double box_muller(double mean, double sigma, Random rd)
        {
            double w, z1, x1, x2;
            int RAND_MAX = 100000;  //exclus
            // Second call of a pair: returns the cached deviate, scaled by this call's sigma and
            // mean.
            if (use_last)		        /* use value from previous call */
            {
                z1 = y2;
                use_last = false;
            }
            else
            {
                do
                {
                    // rd.Next(100000) gives 0..99999, which maps to a value from -1 up to just
                    // under 1. x1 = 0 would need Next to return 50000.5, so x1 and x2 are never
                    // exactly zero and w is never zero.
                    x1 = 2.0 * rd.Next(RAND_MAX) / (RAND_MAX + 1) - 1.0;
                    x2 = 2.0 * rd.Next(RAND_MAX) / (RAND_MAX + 1) - 1.0;
                    // Draws are retried until the point lies inside the unit circle, which the
                    // polar method needs for the log transform below.
                    w = x1 * x1 + x2 * x2;
                } while (w >= 1.0);

                // Scales both coordinates by sqrt(-2 ln w / w). Because 0 < w < 1 the logarithm is
                // negative and the root is real.
                w = Math.Sqrt((-2.0 * Math.Log(w)) / w);
                z1 = x1 * w;
                // Kept for the next call instead of being thrown away.
                y2 = x2 * w;
                use_last = true;
            }
            return (mean + (z1 * sigma));
        }

        /// <summary>
        /// Applies one arithmetic operation between two spectra and saves the result as
        /// path+nom_sortie on the abscissa of nom_op1. flag 1 adds nom_op2 to nom_op1, flag 2
        /// subtracts it, flag 3 multiplies and flag 4 divides. Any other flag saves nom_op1
        /// unchanged.
        /// </summary>
        public bool l_math(string path, string nom_op1, string nom_op2, string nom_sortie, int flag)
        {
            FileIO file = new FileIO();
            Processing cProcessing = new Processing();
            int taille1 = 0;
            string nom;

            // recup les spectres
            nom = path + nom_op2 + Global.FITS;
            int taille2 = 0;
            // nom_op2 is loaded first and copied out, because loading nom_op1 replaces
            // file.spectre.
            if (file.ChargeSpectreFits(nom, ref taille2) != 0)
                return false;

            double[,] mintof = new double[1, 2];
            // specref copies both columns of the second operand so SameBase can bring it onto the
            // first operand's abscissa.
            double[,] specref = new double[taille2, 2];
            for (int i = 0; i < taille2; i++)
            {
                specref[i, 0] = file.spectre[i, 0];
                specref[i, 1] = file.spectre[i, 1];
            }
            nom = path + nom_op1 + Global.FITS;
            // Failure to load either operand returns false without writing anything.
            if (file.ChargeSpectreFits(nom, ref taille1) != 0)
                return false;

            double[,] spectre = new double[taille1, 2];
            double[,] mintoi = new double[taille1, 2];
            for (int i = 0; i < taille1; i++)
            {
                mintoi[i,0] = spectre[i, 0] = file.spectre[i, 0];
                mintoi[i,1] = spectre[i, 1] = file.spectre[i, 1];
            }

            // mintof is replaced through ref by SameBase. The loops below read it at every index
            // of spectre, so it must come back with at least taille1 rows.
            cProcessing.SameBase(spectre, specref, ref mintof, true);

            // Add, subtract and multiply skip samples of the first operand equal to -32000.0,
            // which are then saved unchanged.
            if (flag == 1)
            {
                for (int i = 0; i < taille1; i++)
                {
                    if (spectre[i, 1] != -32000.0)
                    {
                        spectre[i, 1] += mintof[i, 1];
                    }
                }
            }
            else
                if (flag == 2)
                {
                    for (int i = 0; i < taille1; i++)
                    {
                        if (spectre[i, 1] != -32000.0)
                        {
                            spectre[i, 1] -= mintof[i, 1];
                        }
                    }
                }
                else
                    if (flag == 3)
                    {
                        for (int i = 0; i < taille1; i++)
                        {
                            if (spectre[i, 1] != -32000.0)
                            {
                                spectre[i, 1] *= mintof[i, 1];
                            }
                        }
                    }
                    else
                        if (flag == 4)
                        {
                            for (int i = 0; i < taille1; i++)
                            {
                                // Division checks the second operand instead: samples where it
                                // equals -32000.0 or 0 keep the first operand's value, so there is
                                // no division by zero.
                                if ((mintof[i, 1] != -32000.0) && (mintof[i, 1] != 0))
                                {
                                    spectre[i, 1] /= mintof[i, 1];
                                }
                            }
                        }

            // A fresh array of taille1 rows replaces file.spectre, so the saved length matches the
            // first operand.
            file.spectre = new double[taille1, 2];
            for (int i = 0; i < taille1; i++)
            {
                file.spectre[i, 0] = spectre[i, 0];
                file.spectre[i, 1] = spectre[i, 1];
            }
            nom = path + nom_sortie + Global.FITS;
            file.SauveSpectreFits(nom, taille1);

            return true;
        }

        /// <summary>
        /// Zeroes the pixels of path+nom_entree on one side of the threshold seuil and writes
        /// path+nom_sortie. flag 1 clears pixels above seuil; any other flag clears pixels below
        /// it. Pixels equal to seuil are always kept.
        /// </summary>
        public bool ClipImage(string path, string nom_entree, string nom_sortie, int seuil, int flag, FITS_2D header)
        {
            FileIO file = new FileIO();
            // Charge l'image
            string nom;
            nom = path + nom_entree + Global.FITS;
            IMAGE image = new IMAGE();
            image.sh = 4095;
            // The file's own header goes into header_tmp; the output carries the header parameter
            // instead.
            if (!file.LoadImage(nom, ref image, ref header_tmp))
                return false;

            int n = 0;
            // n walks pic in storage order; the i and j loops only count imax * jmax pixels.
            if (flag == 1)
            {
                for (int j = 0; j < image.jmax; j++)
                    for (int i = 0; i < image.imax; i++)
                    {
                        if (image.pic[n] > seuil)
                            image.pic[n] = 0;
                        n++;
                    }
            }
            else
            {
                for (int j = 0; j < image.jmax; j++)
                    for (int i = 0; i < image.imax; i++)
                    {
                        if (image.pic[n] < seuil)
                            image.pic[n] = 0;
                        n++;
                    }
            }

            //écrit le résultat
            nom = path + nom_sortie + Global.FITS;
            if (!file.writeFits32(nom, image, header))
                return false;

            return true;

        }

        /// <summary>
        /// Sets every border pixel of path+nom_entree to valeur — the first and last column, the
        /// first and last row — and writes the result to path+nom_sortie. Inner pixels are
        /// unchanged.
        /// </summary>
        public bool FrameImage(string path, string nom_entree, string nom_sortie, int valeur, FITS_2D header)
        {
            FileIO file = new FileIO();
            // Charge l'image
            string nom;
            nom = path + nom_entree + Global.FITS;
            IMAGE image = new IMAGE();
            image.sh = 4095;
            if (!file.LoadImage(nom, ref image, ref header_tmp))
                return false;

            // Row j starts at j * imax, so n and n + imax - 1 are the first and last pixels of
            // that row.
            for (int j = 0; j < image.jmax; j++)
            {
                int n = j * image.imax;
                image.pic[n] = valeur;
                image.pic[n + image.imax - 1] = valeur;
            }
            // i covers the first row, and i + (jmax - 1) * imax covers the matching pixel of the
            // last row; the corners are written by both loops with the same value.
            for (int i = 0; i < image.imax; i++)
            {
                image.pic[i] = valeur;
                image.pic[i + (image.jmax - 1) * image.imax] = valeur;
            }
            //écrit le résultat
            nom = path + nom_sortie + Global.FITS;
            if (!file.writeFits32(nom, image, header))
                return false;

            return true;

        }
    

        /// <summary>
        /// Continuum of the profile n_spectre.dat written to n_continuum.dat: the upper envelope
        /// found by the eShel routine (iterated moving average).
        /// </summary>
        public bool find_continuum(string path, string n_spectre, string n_continuum, TextBox txtOut)
        {
            Eshel eshel = new Eshel();
            return eshel.find_continuum(path, n_spectre, n_continuum, txtOut);
        }

        /// <summary>
        /// Crops every FITS image of the folder src_dir to the rectangle (x1, y1)-(x2, y2)
        /// (1-based, inclusive) and writes it under the same name into dest_path. An image too
        /// small for the rectangle is written unchanged. Returns false when the folder does not
        /// exist, holds no FITS image, or a file fails.
        /// </summary>
        public bool crop_files(string src_dir, string dest_path, int x1, int y1, int x2, int y2, ref FITS_2D header, TextBox txtOut)
        {
            if (!Directory.Exists(src_dir))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le répertoire " + src_dir + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Directory " + src_dir + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The pattern matches names ending in the FITS extension. Subfolders are not searched.
            string[] files = Directory.GetFiles(src_dir, "*" + Global.FITS);
            if (files.Length == 0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Aucune image FITS dans le répertoire " + src_dir, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("No FITS image in directory " + src_dir, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Sorted so the files are processed and logged in name order.
            Array.Sort(files);

            Processing proc = new Processing();
            foreach (string f in files)
            {
                // Lets a stop request from the form be handled before each file; Form1.StopPgm
                // then ends the run, and files already cropped stay written.
                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Arrêt utilisateur." + Environment.NewLine;
                    else
                        txtOut.Text += "User stop." + Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    return false;
                }
                string nom = Path.GetFileName(f);
                // An empty path is passed with the full source file name f, and the output goes to
                // dest_path under the bare name nom. The first failure aborts the remaining files.
                if (!proc.Window("", dest_path, f, nom, x1, y1, x2, y2, ref header))
                    return false;
                // dest_path is joined to nom by plain concatenation, so it is expected to end with
                // a directory separator.
                txtOut.Text += f + " ---> " + dest_path + nom + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Builds a scan image from the series nom_in1 .. nom_in{nombre}: in each image the
        /// window of lx columns and ly rows starting at (x, y) (1-based) is averaged over its
        /// columns, and that profile of ly values becomes column i-1 of the result, which is
        /// nombre wide and ly high.
        /// </summary>
        public bool Make_Scan(string path, string nom_in, int nombre, string nom_out, int x, int y, int lx, int ly, ref FITS_2D header, TextBox txtOut)
        {
            FileIO fio = new FileIO();
            IMAGE p;
            // p is filled by each LoadImage and then reused as the output image, so the fields set
            // here matter only before the first load.
            p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
            int[] points = new int[nombre * ly];

            for (int i = 1; i <= nombre; i++)
            {
                string nom = path + nom_in + i.ToString() + Global.FITS;
                if (!fio.LoadImage(nom, ref p, ref header))
                    return false;
                // The area is checked on every image because each file may have its own size. The
                // window covers columns x .. x+lx-1 and rows y .. y+ly-1, 1-based.
                if (x < 1 || y < 1 || lx < 1 || ly < 1 || x + lx - 1 > p.imax || y + ly - 1 > p.jmax)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La zone (X, Y, LX, LY) sort de l'image " + nom, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Area (X, Y, LX, LY) out of image " + nom, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                for (int r = 0; r < ly; r++)
                {
                    double somme = 0.0;
                    // Index of the window's first pixel on row y+r, moving from 1-based to 0-based
                    // coordinates.
                    int index = (y - 1 + r) * p.imax + x - 1;
                    for (int c = 0; c < lx; c++)
                        somme += p.pic[index + c];
                    // The result is row-major with width nombre, so image i puts row r at column
                    // i-1. With nombre = 5, image 3 and r = 2, the index is 2 + 10 = 12.
                    // Math.Round rounds halves to the nearest even integer.
                    points[i - 1 + r * nombre] = (int)Math.Round(somme / lx);
                }
                txtOut.Text += nom + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            // The scan image replaces the last input's pixels but keeps its other fields, and the
            // header comes from the last load.
            p.pic = points;
            p.imax = nombre;
            p.jmax = ly;
            string sortie = path + nom_out + Global.FITS;
            if (!fio.writeFits32(sortie, p, header))
                return false;
            txtOut.Text += " -----> " + sortie + Environment.NewLine;
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            return true;
        }

        /// <summary>
        /// Flat-field with the slow variations across the dispersion removed: each column is
        /// divided by itself smoothed along Y with a Gaussian of sigma coef (pixels), then scaled
        /// to the median level of the input. The slit illumination and the lamp's spectral shape
        /// go away; the dust lines (transversalium) and the pixel response stay.
        /// </summary>
        public bool Trans_Flat(string path, string nom_in, string nom_out, double coef, ref FITS_2D header)
        {
            if (coef <= 0.0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le coefficient doit être positif.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("The coefficient must be positive.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            FileIO fio = new FileIO();
            IMAGE p;
            p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
            if (!fio.LoadImage(path + nom_in + Global.FITS, ref p, ref header))
                return false;

            // The median is taken on a copy, because hmedian receives the array by ref and p.pic
            // must keep its order for the division below.
            int[] tri = (int[])p.pic.Clone();
            double niveau = new Processing().hmedian(ref tri);

            // The kernel reaches 3 sigma each side. coef = 1.5 gives nb = 5 and 11 taps, with
            // weights exp(-k² / (2 coef²)); they are not normalised here because each sum is
            // divided by its own weight total.
            int nb = (int)Math.Ceiling(3.0 * coef);
            double[] g = new double[2 * nb + 1];
            for (int k = -nb; k <= nb; k++)
                g[k + nb] = Math.Exp(-0.5 * k * k / (coef * coef));

            // The result goes into a separate array so every column is smoothed from the original
            // pixels.
            int[] res = new int[p.pic.Length];
            for (int i = 0; i < p.imax; i++)
                for (int j = 0; j < p.jmax; j++)
                {
                    // Taps falling outside the image are left out and the weights renormalised.
                    double s = 0.0, w = 0.0;
                    for (int k = -nb; k <= nb; k++)
                    {
                        int jj = j + k;
                        if (jj < 0 || jj >= p.jmax) continue;
                        s += g[k + nb] * p.pic[i + jj * p.imax];
                        w += g[k + nb];
                    }
                    // w is never zero, because the k = 0 tap always falls inside the image.
                    double lisse = s / w;
                    int n = i + j * p.imax;
                    // Divides by the local smooth level and rescales to the median. With pixel
                    // 1100, smooth 1000 and median 2000, the output is 2200. A zero smooth level
                    // copies the pixel unchanged.
                    res[n] = (lisse != 0.0) ? (int)Math.Round(niveau * p.pic[n] / lisse) : p.pic[n];
                }
            p.pic = res;
            return fio.writeFits32(path + nom_out + Global.FITS, p, header);
        }

        /// <summary>
        /// Periodic error of a mount from star positions: in_file.dat holds one line per frame,
        /// "frame_number position_in_pixels". Time is frame_number * time_step (s) and the error
        /// is position * scale (arcsec/pixel), less the straight-line drift fitted over the run.
        /// out_file.dat receives "time error" lines; the peak-to-peak error is reported.
        /// </summary>
        public bool PeriodicError(string path, string in_file, string out_file, double scale, double time_step, TextBox txtOut)
        {
            FileIO fio = new FileIO();
            int n = 0;
            // Reads two columns per line into fio.spectre; n receives the number of lines. A
            // nonzero status counts as failure.
            if (fio.ChargeSpectre(path + in_file + ".dat", 2, ref n) != 0)
                return false;

            double[] t = new double[n];
            double[] e = new double[n];
            for (int i = 0; i < n; i++)
            {
                t[i] = fio.spectre[i, 0] * time_step;
                e[i] = fio.spectre[i, 1] * scale;
            }
            double a = 0.0, b = 0.0;
            // a is used below as the slope in arcsec/s and b as the intercept, so the residual is
            // e - (a t + b).
            new MathLib2().RegLin(t, e, n, ref a, ref b);

            double emin = double.MaxValue, emax = double.MinValue;
            for (int i = 0; i < n; i++)
            {
                // For example, frame 10 with time_step 2 gives t = 20 s; position 3.5 px with
                // scale 1.2 gives 4.2 arcsec; with a = 0.01 and b = 4.0 the residual is 0.
                double r = e[i] - (a * t[i] + b);
                // Overwrites fio.spectre with time and residual so SauveSpectre writes the "time
                // error" lines.
                fio.spectre[i, 0] = t[i];
                fio.spectre[i, 1] = r;
                if (r < emin) emin = r;
                if (r > emax) emax = r;
            }
            string sortie = path + out_file + ".dat";
            // The peak-to-peak value is reported only after the file is written.
            if (fio.SauveSpectre(sortie, n) != 0)
                return false;

            if (Global.LANGUE == "FR")
                txtOut.Text += "Erreur crête à crête : " + (emax - emin).ToString("0.00") + " arcsec" + Environment.NewLine
                    + "Dérive : " + a.ToString("0.0000") + " arcsec/s" + Environment.NewLine + "---> " + sortie + Environment.NewLine;
            else
                txtOut.Text += "Peak to peak error: " + (emax - emin).ToString("0.00") + " arcsec" + Environment.NewLine
                    + "Drift: " + a.ToString("0.0000") + " arcsec/s" + Environment.NewLine + "---> " + sortie + Environment.NewLine;
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            return true;
        }

        /// <summary>
        /// Measures the curvature (smile) of a spectral line in the rectangle (x1, y1)-(x2, y2)
        /// (1-based) of img: the line's centroid is taken on each row, x(y) is fitted with a
        /// parabola, and the results are given in the terms of Processing.Smile: slant receives
        /// the row of the vertex (smile Y) and rayon the radius that straightens the line
        /// (Smile moves a row at distance d from the vertex by d^2 / 2R). amp is the line's
        /// displacement, in pixels, between the vertex and the row of the rectangle farthest
        /// from it. Returns false when fewer than three rows give a centroid or the line is
        /// straight.
        /// </summary>
        public bool compute_smile(string path, IMAGE img, int x1, int y1, int x2, int y2, ref double amp, ref double slant, ref double rayon)
        {
            // Clamps the rectangle to the image. Only x1, y1 are raised and x2, y2 lowered, so a
            // rectangle given in reverse order is not reordered.
            if (x1 < 1) x1 = 1;
            if (y1 < 1) y1 = 1;
            if (x2 > img.imax) x2 = img.imax;
            if (y2 > img.jmax) y2 = img.jmax;
            int nmax = y2 - y1 + 1;
            if (nmax < 3) return false;
            double[] ly = new double[nmax];
            double[] lx = new double[nmax];
            double[] poids = new double[nmax];
            int n = 0;
            for (int y = y1; y <= y2; y++)
            {
                int ligne = (y - 1) * img.imax;
                // The row minimum inside the rectangle is the background, so the darkest pixel
                // weighs zero and the centroid follows the line and not the level.
                int fond = int.MaxValue;
                for (int x = x1; x <= x2; x++)
                    if (img.pic[ligne + x - 1] < fond) fond = img.pic[ligne + x - 1];
                double s = 0.0, sx = 0.0;
                for (int x = x1; x <= x2; x++)
                {
                    double v = img.pic[ligne + x - 1] - fond;
                    s += v;
                    sx += v * x;
                }
                // A row where every pixel equals the minimum has zero weight and gives no
                // centroid; it is skipped.
                if (s <= 0.0) continue;
                ly[n] = y;
                lx[n] = sx / s;
                poids[n] = 1.0;
                n++;
            }
            if (n < 3) return false;

            double[] c = new double[3];
            double rms = 0.0;
            MathLib m = new MathLib();
            // Every weight is 1, so this is an unweighted least-squares parabola x = c0 + c1 y +
            // c2 y². A zero c2 means the fit is a straight line, with no vertex.
            if (!m.fitPoly(n, 2, ly, lx, poids, c, ref rms) || c[2] == 0.0)
                return false;

            // Vertex of the parabola. For example, c1 = -0.2 and c2 = 0.001 give y0 = 100.
            double y0 = -c[1] / (2.0 * c[2]);
            double d = Math.Max(Math.Abs(y1 - y0), Math.Abs(y2 - y0));
            slant = y0;
            // With c2 = 0.001, rayon = -500; the sign follows the direction in which the line
            // bends.
            rayon = -1.0 / (2.0 * c[2]);
            // With y1 = 50, y2 = 180 and y0 = 100, d = max(50, 80) = 80, so amp = 0.001 × 6400 =
            // 6.4 pixels.
            amp = c[2] * d * d;
            return true;
        }

        /// <summary>
        /// Resamples spectre (rows of wavelength, flux) onto a uniform grid of step sample, from
        /// the first wavelength up to the last (the same grid as the spline resampling), by
        /// windowed sinc interpolation over 64 input samples (Blackman window, ends mirrored as
        /// in Processing3.l_sinc). The input wavelengths must increase. spectre is replaced.
        /// </summary>
        public bool sinc_resample(ref double[,] spectre, double sample)
        {
            int n = spectre.GetLength(0);
            if (n < 2 || sample <= 0.0) return false;

            double pmin = spectre[0, 0];
            double pmax = spectre[n - 1, 0];
            int taille = 0;
            // Counts the output points with the same floating stepping as the fill loop, so k
            // never outruns sortie. For example, 6500 to 6510 with step 2.5 gives 5 points.
            for (double q = pmin; q <= pmax; q += sample)
                taille += 1;

            Processing3 p3 = new Processing3();
            int demi = 32;
            double[,] sortie = new double[taille, 2];
            int k = 0;
            int i0 = 0;
            for (double q = pmin; q <= pmax; q += sample)
            {
                // Fractional index of q on the input grid.
                while (i0 < n - 2 && spectre[i0 + 1, 0] <= q) i0++;
                // i0 only moves forward, because q increases, and stops at n - 2 so i0 + 1 is
                // always valid. Wavelengths 6500 and 6502 with q = 6501 give pos = i0 + 0.5.
                double pos = i0 + (q - spectre[i0, 0]) / (spectre[i0 + 1, 0] - spectre[i0, 0]);
                int ip = (int)Math.Floor(pos);
                double somme = 0.0;
                // j runs from -31 to 32: 64 taps around the floor of pos.
                for (int j = -demi + 1; j <= demi; j++)
                {
                    double val = pos - ip - j;
                    int idx = ip + j;
                    // Indices before the start reflect about sample 0 (-3 becomes 3); past the end
                    // they reflect about sample n-1 (with n = 100, index 100 becomes 98 and 101
                    // becomes 97). The clamp then catches short inputs, where a reflection can
                    // still fall outside.
                    if (idx < 0) idx = -idx;
                    if (idx >= n) idx = 2 * n - idx - 2;
                    idx = Math.Max(0, Math.Min(n - 1, idx));
                    // The sinc weight of each tap is multiplied by a window from Processing3.apo,
                    // taken at val / demi so the window spans the 32-sample half-width.
                    somme += spectre[idx, 1] * p3.sinc(val) * p3.apo(val / demi, 3);
                }
                sortie[k, 0] = q;
                sortie[k, 1] = somme;
                k++;
            }
            // The caller's reference now points to the resampled array; the input array is not
            // modified.
            spectre = sortie;
            return true;
        }
    }
}
