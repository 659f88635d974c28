/*
 * Reads numbered FITS image sequences, built as path + base name + index + Global.FITS, and either
 * processes each frame or reduces the whole stack to one image, writing 32-bit FITS results
 * through FileIO. cmos_burst and cmos_burst_full work frame by frame. cmos_burst_full can first
 * subtract a scaled dark and an offset frame, then apply a median-type window filter, a
 * gauss_filter call and summing binning, writing one output per input. ComputeMoyenne, ComputeMax,
 * ComputeOffset and smean first hold every frame in memory and then combine them pixel by pixel
 * into a single output. Each routine reuses one IMAGE struct across loads and passes the same
 * header by ref to every LoadImage and then to writeFits32. Progress lines are appended to the
 * TextBox, in French or English depending on Global.LANGUE where both texts exist.
 * Application.DoEvents is then called so the form can repaint during these long loops on the UI
 * thread.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dalsavan
{
    ////////////////////////////////////////////////////////
    partial class Processing
    {


        ////////////////////////////////////////
        public bool cmos_burst(string path, string nom_in, string nom_out, int nombre, int taille_kernel, ref FITS_2D header, TextBox txtOut)
        {

            // Handles frames 1..nombre one at a time. It loads path+nom_in+k and, when
            // taille_kernel is not zero, replaces each interior pixel with the value hmedian
            // returns for its square window. It then sums 2x2 blocks and writes path+nom_out+k. It
            // returns false on a missing input or a failed load or write; an exception is only
            // shown in a message box, after which the method returns true.
            string filename;

            // Each output pixel is the sum of a 2x2 block, not its mean, so output values can
            // reach four times the input range and the image halves in each direction.
            int binning = 2; // 2x2 binning


            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text + "Calcul de la mediane et du binning 2x2 d'une séquence...\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text + "Compute median and 2x2 binning of a sequence...\r\n";
            }
            // Moving the caret to the end and scrolling keeps the newest message visible; DoEvents
            // lets the window repaint, because this work blocks the UI thread.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            try
            {

                //----------------
                // FIRST : test if all files exist
                for (int n = 1; n <= nombre; n++)
                {

                    // Indexes have no zero padding: with path "seq\\" and nom_in "img", frame 3 is
                    // "seq\\img3" and frame 10 is "seq\\img10" followed by Global.FITS. The path
                    // must already end with a separator because plain concatenation is used.
                    filename = path + nom_in + n.ToString() + Global.FITS;

                    // Every input is checked before any processing, so a missing frame stops the
                    // run before a single output file is written.
                    if (!File.Exists(filename))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("L'image " + filename + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("Image " + filename + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }
                //----------------

                FileIO fitsIO = new FileIO();
                IMAGE buffer;

                // buffer is a struct local assigned field by field, so every field must be set
                // before it can be passed by ref to LoadImage.
                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4095;
                buffer.sb = 0;

                int i, j, k, l;

                for (k = 1; k <= nombre; k++)
                {

                    filename = path + nom_in + k.ToString() + Global.FITS;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Chargement de l'image " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Load image " + filename + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Load the image file
                    if (!fitsIO.LoadImage(filename, ref buffer, ref header))
                    {
                        return false;
                    }

                    // imax is the row length and is used as the stride, jmax is the number of
                    // rows; pixel (x, y) sits at x + y * imax.
                    int imax = buffer.imax;
                    int jmax = buffer.jmax;

                    //*************************************************
                    // Median filtering
                    //*************************************************

                    if (taille_kernel != 0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Filtrage médian...\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Median filter...\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        // d is the window half-width: for taille_kernel 3, d = 1, offsets run from
                        // -1 to 1 and t receives 9 values; the loops assume an odd kernel size so
                        // that 2d+1 equals taille_kernel.
                        int d = taille_kernel / 2;
                        int[] t = new int[(taille_kernel * taille_kernel)];
                        // res starts as a full copy, so the border pixels within d of an edge,
                        // which the loops skip, keep their original values. Windows always read
                        // from buffer.pic and never from res, so pixels already replaced do not
                        // feed later windows.
                        int[] res = new int[imax * jmax];
                        buffer.pic.CopyTo(res, 0);
                        // i walks rows from d to jmax-d-1 and j walks columns from d to imax-d-1,
                        // so every window stays inside the image: for a 100x80 frame with d = 1,
                        // rows 1..78 and columns 1..98 are filtered.
                        for (i = d; i < jmax - d; i++)
                        {
                            int pi = i * imax;
                            for (j = d; j < imax - d; j++)
                            {
                                int indx = 0;
                                int pij = pi + j;
                                for (int k2 = -d; k2 <= d; k2++)
                                {
                                    int ptemp = pij + k2 * imax;
                                    for (l = -d; l <= d; l++)
                                    {
                                        t[indx] = buffer.pic[ptemp + l];
                                        indx++;
                                    }
                                }
                                // t is rebuilt in full for each pixel before hmedian receives it
                                // by ref, so whatever hmedian does to its contents does not carry
                                // over to the next window.
                                int tmp = hmedian(ref t);
                                res[pi + j] = tmp;
                            }
                        }

                        // Copying back into the existing array keeps buffer.pic at its full size
                        // for the binning step.
                        res.CopyTo(buffer.pic, 0);

                    } // if (taille_kernel != 0)

                    //*************************************************
                    // 2x2 binning
                    //*************************************************

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Opération de binning...\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Binning operation...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Integer division drops a trailing odd row or column: 1001x667 becomes
                    // 500x333. With ii = imax / binning, px + jx never exceeds ii*binning - 1,
                    // which is at most imax - 1, so the edge checks below do not trigger.
                    int ii = imax / binning;
                    int jj = jmax / binning;
                    int nn = ii * jj;
                    int[] res2 = new int[nn];

                    for (int ly = 0; ly < jj; ly++)
                    {
                        for (int lx = 0; lx < ii; lx++)
                        {
                            int px = lx * binning;
                            int py = ly * binning;
                            int val = 0;
                            for (int jy = 0; jy < binning; jy++)
                            {
                                int yy = py + jy;
                                if (yy > jmax - 1)
                                {
                                    break;
                                }
                                for (int jx = 0; jx < binning; jx++)
                                {
                                    int xx = px + jx;
                                    if (xx > imax - 1)
                                    {
                                        break;
                                    }
                                    int p = xx + yy * imax;
                                    // val accumulates the raw int sum of the block.
                                    val += buffer.pic[p];
                                }
                            }
                            int p2 = lx + ly * ii;
                            res2[p2] = val;
                        }
                    }

                    // The binned pixels replace the frame and imax/jmax are updated so that
                    // writeFits32 writes the smaller size; the locals imax and jmax are not used
                    // after this point.
                    buffer.pic = new int[nn];

                    buffer.imax = ii;
                    buffer.jmax = jj;
                    res2.CopyTo(buffer.pic, 0);

                    // The output keeps the input's index k, so frame 7 is written as
                    // path+nom_out+"7".
                    filename = path + nom_out + k.ToString() + Global.FITS;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Save image " + filename + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // A failed write stops the loop, but outputs already written for earlier
                    // frames stay on disk.
                    if (!fitsIO.writeFits32(filename, buffer, header))
                    {
                        return false;
                    }

                } // for (k = 1; k <= nombre; k++)

            } // try
            catch (Exception err)
            {
                // The exception text is shown without language selection, and execution then falls
                // through to the return below.
                MessageBox.Show("Erreur : " + err);
            }

            return true;
        }

        ////////////////////////////////////////
        public bool cmos_burst_full(string path, string nom_in, string nom_out, int nombre, string nom_offset, string nom_dark, int taille_kernel, int bin_factor, double sigma, Boolean reverse, ref FITS_2D header, TextBox txtOut)
        {
            // Full pipeline per frame: optional dark subtraction scaled by exposure, optional
            // offset subtraction, a window filter with outlier test either before or after binning
            // depending on reverse, gauss_filter with sigma, and bin_factor x bin_factor summing.
            // With nombre < 1 it processes the single unnumbered file path+nom_in and writes
            // path+nom_out.
            string filename, filename_calib;

            // Calibration frames are taken from a "calib" subfolder of path when one exists,
            // otherwise from path itself: with path "seq\\" and that folder present, the dark is
            // read from "seq\\calib\\" + nom_dark + Global.FITS.
            if (Directory.Exists(path + "calib"))
            {
                filename_calib = path + "calib\\";
            }
            else
            {
                filename_calib = path;
            }

            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text + "Calcul de la mediane et du binning " + bin_factor.ToString() + "x" + bin_factor.ToString() + " d'une séquence...\r\n";
            }
            else
            {
                txtOut.Text = txtOut.Text + "Compute median filter and " + bin_factor.ToString() + "x" + bin_factor.ToString() + " binning of a sequence...\r\n";
            }
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            try
            {
                //----------------
                // FIRST : test if all files exist
                if (nombre < 1)
                {
                    // nombre below 1 selects single-file mode, where the input name carries no
                    // index.
                    filename = path + nom_in + Global.FITS;

                    if (!File.Exists(filename))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("L'image " + filename + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("Image " + filename + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }
                else
                {
                    for (int k = 1; k <= nombre; k++)
                    {

                        filename = path + nom_in + k.ToString() + Global.FITS;

                        if (!File.Exists(filename))
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("L'image " + filename + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show("Image " + filename + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                    }
                }
                //----------------

                int k_start; // start index

                FileIO fitsIO = new FileIO();
                IMAGE buffer, buffer_dark, buffer_offset;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4095;
                buffer.sb = 0;

                buffer_dark.pic = null;
                buffer_dark.date = null;
                buffer_dark.imax = 0;
                buffer_dark.jmax = 0;
                buffer_dark.jd = 0;
                buffer_dark.exposure = 0;
                buffer_dark.sh = 4095;
                buffer_dark.sb = 0;

                buffer_offset.pic = null;
                buffer_offset.date = null;
                buffer_offset.imax = 0;
                buffer_offset.jmax = 0;
                buffer_offset.jd = 0;
                buffer_offset.exposure = 0;
                buffer_offset.sh = 4095;
                buffer_offset.sb = 0;

                double exposure_dark = 0.0;
                double exposure_image;

                //*************************************************
                // Load dark image
                //*************************************************

                if (nom_dark.Length != 0)
                {
                    // The dark is loaded into its own buffer but through the same header ref;
                    // every later image load also receives that header before it is written.
                    filename = filename_calib + nom_dark + Global.FITS;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Chargement de l'image dark : " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Load dark image : " + filename + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Load the image dark file
                    if (!fitsIO.LoadImage(filename, ref buffer_dark, ref header))
                    {
                        return false;
                    }

                    // A zero exposure ends the run, because the dark coefficient below divides the
                    // image exposure by the dark exposure.
                    if (buffer_dark.exposure == 0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le temps de pose de l'image " + filename + " est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("The exposure time of image " + filename + " is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return false;
                    }

                    exposure_dark = buffer_dark.exposure;

                }

                //*************************************************
                // Load offset image
                //*************************************************

                if (nom_offset.Length != 0)
                {
                    // The offset frame is subtracted as is, so no exposure time is read for it.
                    filename = filename_calib + nom_offset + Global.FITS;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Chargement de l'image offset : " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Load offset image : " + filename + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Load the image offset file
                    if (!fitsIO.LoadImage(filename, ref buffer_offset, ref header))
                    {
                        return false;
                    }

                }

                //*************************************************
                // Process all images
                //*************************************************

                if (nombre < 1)
                {
                    // k_start 0 marks single-file mode and nombre is forced to 1 so the loop below
                    // runs once; nombre is a value parameter, so the caller's count is unchanged.
                    k_start = 0;
                    nombre = 1;
                }
                else
                {
                    k_start = 1;
                }


                for (int k = 1; k <= nombre; k++)
                {

                    if (0 == k_start)
                    {
                        // In single-file mode k is not used in the file name, which matches the
                        // existence check made earlier.
                        filename = path + nom_in + Global.FITS;
                    }
                    else
                    {
                        filename = path + nom_in + k.ToString() + Global.FITS;
                    }

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Chargement de l'image " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Load image " + filename + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Load the image file
                    if (!fitsIO.LoadImage(filename, ref buffer, ref header))
                    {
                        return false;
                    }

                    int imax = buffer.imax;
                    int jmax = buffer.jmax;

                    //****************************************************************************
                    // 1)
                    // Buffer dark subtraction
                    // WARNING the image pixels must be int32
                    //****************************************************************************

                    if (nom_dark.Length != 0 && nom_offset.Length != 0)
                    {
                        // Sizes are compared only when both a dark and an offset are named.
                        if (imax != buffer_dark.imax ||
                            jmax != buffer_dark.jmax ||
                            imax != buffer_offset.imax ||
                            jmax != buffer_offset.jmax)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("Tailles des images incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                MessageBox.Show("Incompatible images size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            return false;
                        }
                    }

                    if (nom_dark.Length != 0)
                    {

                        // The dark is scaled to the frame's exposure. With an image exposure of 30
                        // and a dark exposure of 60, coef = 0.5; a dark pixel of 201 gives
                        // (int)100.5 = 100, since the cast truncates toward zero.
                        exposure_image = buffer.exposure;

                        double coef = 1;
                        if (exposure_dark != 0)
                        {
                            coef = (exposure_image / exposure_dark);
                        }
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Coefficient du dark = " + coef.ToString("0.0000") + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Dark coefficient = " + coef.ToString("0.0000") + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();


                        // Each iteration reads and writes only index i, so the parallel iterations
                        // never write the same element.
                        Parallel.For(0, (buffer.pic.Length), i =>
                        {
                            buffer.pic[i] = (int)buffer.pic[i] - (int)((double)buffer_dark.pic[i] * coef);
                        });

                    } // if (nom_dark != "")

                    //****************************************************************************
                    // 2)
                    // Buffer offset subtraction
                    // WARNING the image buffer must be int32
                    //****************************************************************************

                    if (nom_offset.Length != 0)
                    {
                        // The offset is subtracted after the scaled dark, so each pixel becomes
                        // image - (int)(dark * coef) - offset.
                        Parallel.For(0, (buffer.pic.Length), i =>
                        {
                            buffer.pic[i] = (int)buffer.pic[i] - (int)((double)buffer_offset.pic[i]);
                        });
                    }

                    //*************************************************
                    // Median filtering
                    //*************************************************

                    if (reverse == false && taille_kernel > 1)
                    {
                        // With reverse false the window filter runs here at full resolution,
                        // before the Gaussian and binning steps; with reverse true it runs after
                        // binning instead. A taille_kernel of 0 or 1 skips it in both cases.
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Filtrage médian (" + taille_kernel.ToString() + "x" + taille_kernel.ToString() + ")...\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Median filter (" + taille_kernel.ToString() + "x" + taille_kernel.ToString() + ")...\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        int d = taille_kernel / 2;
                        int[] t = new int[(taille_kernel * taille_kernel)];
                        // t2 holds one entry less than t: for a 3x3 window, 9 window values give 8
                        // deviations.
                        int[] t2 = new int[t.Length - 1];
                        // residu starts as a copy of the frame, so border pixels are kept and
                        // windows always read the pixels as they were before this step.
                        int[] residu = new int[imax * jmax];
                        buffer.pic.CopyTo(residu, 0);
                        for (int i = d; i < jmax - d; i++)
                        {
                            int pi = i * imax;
                            for (int j = d; j < imax - d; j++)
                            {
                                int indx = 0;
                                int pij = pi + j;
                                for (int k2 = -d; k2 <= d; k2++)
                                {
                                    int ptemp = pij + k2 * imax;
                                    for (int l = -d; l <= d; l++)
                                    {
                                        t[indx] = buffer.pic[ptemp + l];
                                        indx++;
                                    }
                                }
                                // tmp is the value hmedian returns for the window and serves as
                                // the reference level for the outlier test below.
                                int tmp = hmedian(ref t);

                                // The entry at index t.Length/2 (index 4 for 3x3) is skipped. This
                                // is t as it stands after hmedian received it by ref, and the
                                // other entries become absolute deviations from tmp.
                                indx = 0;
                                for (int m = 0; m < t.Length; m++)
                                {
                                    if (m != (t.Length / 2))
                                    {
                                        t2[indx] = Math.Abs(t[m] - tmp);
                                        indx++;
                                    }
                                }
                                // ecart is the hmedian of those deviations and sets how far the
                                // centre pixel may stray from tmp before it is replaced.
                                int ecart = hmedian(ref t2);
                                int residu2 = Math.Abs(residu[pi + j] - tmp);
                                // Only pixels farther from tmp than ecart are replaced. With tmp =
                                // 11 and ecart = 1, a centre of 50 (deviation 39) becomes 11,
                                // while a centre of 12 (deviation 1, not greater than 1) is kept.
                                if (residu2 > ecart)
                                {
                                    residu[pi + j] = tmp;
                                }
                            }
                        }

                        // The filtered values are copied back into the same array, so buffer.pic
                        // keeps its size.
                        residu.CopyTo(buffer.pic, 0);

                    } // if (reverse == false)


                    //*************************************************
                    // 2D Gaussian filtering
                    //*************************************************

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Opération de filtrage gaussien (sigma = " + sigma.ToString() + ")...\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Gaussian filtering operation (sigma = " + sigma.ToString() + ")...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // gauss_filter runs on every frame whatever sigma is. The binning below still
                    // uses the imax and jmax read before this call, so it relies on the buffer
                    // keeping its dimensions.
                    gauss_filter(ref buffer, sigma);


                    //*************************************************
                    // Binning
                    //*************************************************

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Opération de binning...\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Binning operation...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Incomplete blocks are dropped: with bin_factor 3, a 1000x750 frame becomes
                    // 333x250 and the last column is not used. The edge checks below do not
                    // trigger for the same reason as in cmos_burst.
                    int ii = imax / bin_factor;
                    int jj = jmax / bin_factor;
                    int nn = ii * jj;
                    int[] res2 = new int[nn];

                    for (int ly = 0; ly < jj; ly++)
                    {
                        for (int lx = 0; lx < ii; lx++)
                        {
                            int px = lx * bin_factor;
                            int py = ly * bin_factor;
                            int val = 0;
                            for (int jy = 0; jy < bin_factor; jy++)
                            {
                                int yy = py + jy;
                                if (yy > jmax - 1)
                                {
                                    break;
                                }
                                for (int jx = 0; jx < bin_factor; jx++)
                                {
                                    int xx = px + jx;
                                    if (xx > imax - 1)
                                    {
                                        break;
                                    }
                                    int p = xx + yy * imax;
                                    val += buffer.pic[p];
                                }
                            }
                            int p2 = lx + ly * ii;
                            res2[p2] = val;
                        }
                    }

                    // The binned data replaces the frame array, and the header dimensions are
                    // updated so the written file has the reduced size.
                    buffer.pic = new int[nn];

                    // The locals are updated as well, because the reverse filter step below must
                    // work on the binned size and not on the original one.
                    imax = buffer.imax = ii;
                    jmax = buffer.jmax = jj;
                    res2.CopyTo(buffer.pic, 0);



                    // This repeats the window filter with outlier test on the binned image when
                    // reverse is true; each window then covers taille_kernel input blocks in each
                    // direction instead of original pixels.
                    if (reverse == true && taille_kernel > 1)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Filtrage médian (" + taille_kernel.ToString() + "x" + taille_kernel.ToString() + ")...\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Median filter (" + taille_kernel.ToString() + "x" + taille_kernel.ToString() + ")...\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        int d = taille_kernel / 2;
                        int[] t = new int[(taille_kernel * taille_kernel)];
                        int[] t2 = new int[t.Length - 1];
                        int[] residu = new int[imax * jmax];
                        buffer.pic.CopyTo(residu, 0);
                        for (int i = d; i < jmax - d; i++)
                        {
                            int pi = i * imax;
                            for (int j = d; j < imax - d; j++)
                            {
                                int indx = 0;
                                int pij = pi + j;
                                for (int k2 = -d; k2 <= d; k2++)
                                {
                                    int ptemp = pij + k2 * imax;
                                    for (int l = -d; l <= d; l++)
                                    {
                                        t[indx] = buffer.pic[ptemp + l];
                                        indx++;
                                    }
                                }
                                int tmp = hmedian(ref t);

                                indx = 0;
                                for (int m = 0; m < t.Length; m++)
                                {
                                    if (m != (t.Length / 2))
                                    {
                                        t2[indx] = Math.Abs(t[m] - tmp);
                                        indx++;
                                    }
                                }
                                int ecart = hmedian(ref t2);
                                int residu2 = Math.Abs(residu[pi + j] - tmp);
                                if (residu2 > ecart)
                                {
                                    residu[pi + j] = tmp;
                                }
                            }
                        }

                        residu.CopyTo(buffer.pic, 0);

                    } // if (reverse)





                    if (0 == k_start)
                    {
                        // Single-file mode writes an unnumbered output, mirroring how the input
                        // was named.
                        filename = path + nom_out + Global.FITS;
                    }
                    else
                    {
                        filename = path + nom_out + k.ToString() + Global.FITS;
                    }

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Save image " + filename + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                    // Write the result file
                    if (!fitsIO.writeFits32(filename, buffer, header))
                    {
                        // A failed write stops the run, leaving outputs of earlier frames on disk.
                        return false;
                    } // end if
                } // for k

                // "Ok." is logged only after every frame has been written.
                txtOut.Text = txtOut.Text + "Ok.\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            } // try
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
            }

            return true;
        }

        ////////////////////////////////////////
        public bool ComputeMoyenne(string nom_in, string nom_out, int nombre, PARAM param, ref FITS_2D header, bool flag_crop, TextBox txtOut)
        {
            // Averages nom_in1..nom_in{nombre} pixel by pixel into nom_out, where nom_in already
            // includes any folder. With flag_crop, each frame is first cut to a full-width band of
            // param.wide_y rows centred on param.pos_y. The header of frame 1 is read first so
            // that the stack can be sized before any pixels are loaded.
            try
            {
                int k;
                string filename;

                FileIO fitsIO = new FileIO();

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Calcul d'une image moyenne...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Compute mean image...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                IMAGE buffer;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4095;
                buffer.sb = 0;

                filename = nom_in + "1" + Global.FITS;

                // Only the header is read here, to learn imax and jmax for sizing the stack array
                // t.
                if (!fitsIO.readFitsHeader(filename, ref buffer))
                {
                    return false;
                }

                // t keeps every frame in memory, one row per frame: 50 frames of 4000x3000 pixels
                // take 600 million ints, about 2.4 GB.
                int[,] t;

                if (flag_crop)
                {
                    t = new int[nombre, buffer.imax * param.wide_y];
                }
                else
                {
                    t = new int[nombre, buffer.imax * buffer.jmax];
                }

                k = 1;
                while (k <= nombre)
                {
                    filename = nom_in + k.ToString() + Global.FITS;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Chargement de l'image " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Load image " + filename + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Load the image file
                    if (!fitsIO.LoadImage(filename, ref buffer, ref header))
                    {
                        return false;
                    }

                    //************
                    // Crop image
                    //************

                    if (flag_crop)
                    {
                        // The crop keeps all columns and a band of wide_y rows: pos_y 500 and
                        // wide_y 100 give j_start 450 and j_stop 549, which is 100 rows.
                        int i_start = 1;
                        int i_stop = buffer.imax;
                        int j_start = param.pos_y - param.wide_y / 2;
                        int j_stop = j_start + param.wide_y - 1;
                        if (!Crop(ref buffer, i_start, j_start, i_stop, j_stop))
                        {
                            return false;
                        }
                    }

                    // Each frame (or crop) must have no more pixels than the stack row sized from
                    // frame 1.
                    for (int i = 0; i < buffer.pic.Length; i++)
                    {
                        t[k - 1, i] = buffer.pic[i];
                    }

                    k++;
                }

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Traitement... \r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Processing... \r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // The loop length comes from the last loaded frame, which all earlier frames are
                // expected to match.
                for (int i = 0; i < buffer.pic.Length; i++)
                {
                    int tmp = 0;
                    k = 0;
                    while (k < nombre)
                    {
                        tmp = tmp + t[k, i];
                        k++;
                    }
                    // The sum is an int and is divided with truncation toward zero: a sum of 10
                    // over 4 frames gives 2, and -10 gives -2.
                    buffer.pic[i] = tmp / nombre;
                }

                // The output name is nom_out plus the extension, with no index and no separate
                // path parameter.
                filename = nom_out + Global.FITS;

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image " + filename + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Write the result file
                if (!fitsIO.writeFits32(filename, buffer, header))
                {
                    return false;
                }

                // "Ok." marks a successful write; a failed write returns false before it is
                // logged.
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + err);
            }

            return true;
        }



        ////////////////////////////////////////
        public bool ComputeMax(string path, string nom_in, string nom_out, int nombre, ref FITS_2D header, TextBox txtOut)
        {
            // Writes path+nom_out as the per-pixel value hmax returns over frames 1..nombre of
            // path+nom_in. The stack is sized from the header of frame 1, and all progress
            // messages are in French only.
            try
            {
                int k;
                string filename;

                FileIO fitsIO = new FileIO();
                txtOut.Text = txtOut.Text + "Calcul d'une image max...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                IMAGE buffer;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4095;
                buffer.sb = 0;

                filename = path + nom_in + "1" + Global.FITS;

                if (!fitsIO.readFitsHeader(filename, ref buffer))
                {
                    return false;
                }

                // The whole stack is held in memory, nombre rows of imax*jmax ints each.
                int[,] t = new int[nombre, buffer.imax * buffer.jmax];

                for (k = 1; k <= nombre; k++)
                {
                    filename = path + nom_in + k.ToString() + Global.FITS;
                    txtOut.Text = txtOut.Text + "Chargement de l'image " + filename + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Load the image file
                    if (!fitsIO.LoadImage(filename, ref buffer, ref header))
                    {
                        return false;
                    }


                    for (int i = 0; i < buffer.pic.Length; i++)
                    {
                        t[k - 1, i] = buffer.pic[i];
                    }
                }

                txtOut.Text = txtOut.Text + "Traitement... \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // t2 is reused for every pixel and is refilled with all nombre values before each
                // hmax call, so changes hmax makes through ref do not leak between pixels.
                int[] t2 = new int[nombre];
                for (int i = 0; i < buffer.pic.Length; i++)
                {
                    for (int j = 0; j < nombre; j++)
                    {
                        t2[j] = t[j, i];
                    }
                    // The result overwrites the last loaded frame in place, so the output keeps
                    // that frame's size and header.
                    buffer.pic[i] = hmax(ref t2);
                }

                filename = path + nom_out + Global.FITS;
                txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Write the result file
                if (!fitsIO.writeFits32(filename, buffer, header))
                {
                    return false;
                }


            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
            }

            return true;

        }

        ////////////////////////////////////////
        public bool ComputeOffset(string nom_in, string nom_out, int nombre, PARAM param, ref FITS_2D header, bool flag_crop, TextBox txtOut)
        {
            // Builds a combined offset frame. For each frame, the value hmedian returns over the
            // whole frame is taken as its level, and every frame is shifted so its level matches
            // the last frame's level. Then each pixel is replaced by the value hmedian returns
            // over the shifted stack. Messages are in French only.
            try
            {
                int k;
                string filename;

                FileIO fitsIO = new FileIO();
                txtOut.Text = txtOut.Text + "Calcul d'une image d'offset...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                IMAGE buffer;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4095;
                buffer.sb = 0;

                filename = nom_in + "1" + Global.FITS;

                if (!fitsIO.readFitsHeader(filename, ref buffer))
                {
                    return false;
                }

                // v holds every frame's pixels and t holds one level per frame.
                int[,] v = new int[nombre, buffer.imax * buffer.jmax];
                int[] t = new int[nombre];

                for (k = 1; k <= nombre; k++)
                {
                    filename = nom_in + k.ToString() + Global.FITS;
                    txtOut.Text = txtOut.Text + "Chargement de l'image " + filename + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Load the image file
                    if (!fitsIO.LoadImage(filename, ref buffer, ref header))
                    {
                        return false;
                    }

                    // hmedian receives a copy, so buffer.pic stays intact for the copy into v
                    // whatever hmedian does with its ref argument.
                    int[] tmp = new int[buffer.pic.Length];
                    buffer.pic.CopyTo(tmp, 0);

                    t[k - 1] = hmedian(ref tmp);
                    for (int i = 0; i < buffer.pic.Length; i++)
                    {
                        v[k - 1, i] = buffer.pic[i];
                    }
                }

                txtOut.Text = txtOut.Text + "Traitement... \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                for (int i = 0; i < nombre; i++)
                {
                    // dr moves frame i onto the last frame's level: with levels 100 and 104 and
                    // nombre = 2, frame 0 gets +4 and the last frame gets 0.
                    int dr = t[(nombre - 1)] - t[i];
                    for (int j = 0; j < buffer.pic.Length; j++)
                    {
                        v[i, j] = v[i, j] + dr;
                    }
                }

                // tm is refilled with all nombre shifted values for each pixel before hmedian is
                // called on it.
                int[] tm = new int[nombre];
                for (int i = 0; i < buffer.pic.Length; i++)
                {
                    for (int j = 0; j < nombre; j++)
                    {
                        tm[j] = v[j, i];
                    }
                    buffer.pic[i] = hmedian(ref tm);
                }

                // Like ComputeMoyenne, the output name has no path prefix other than what nom_out
                // carries.
                filename = nom_out + Global.FITS;
                txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Write the result file
                if (!fitsIO.writeFits32(filename, buffer, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
            }

            return true;
        }



        /// <summary>
        /// Combines the series nom_in1 .. nom_in{nombre} of path pixel by pixel into nom_out:
        /// the mean (mode 0, rounded) or the median (mode 1). All images must have the same
        /// size; the header of the last one is written.
        /// </summary>
        public bool smean(string path, string nom_in, string nom_out, int nombre, int mode, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO fitsIO = new FileIO();
                IMAGE buffer;
                buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0;
                buffer.jd = 0; buffer.exposure = 0; buffer.sh = 4095; buffer.sb = 0;

                // Frames are kept as a jagged array of their pixel arrays. Every frame's size is
                // checked against frame 1, so a mismatch stops the run before any combining.
                int[][] images = new int[nombre][];
                int imax = 0, jmax = 0;
                for (int k = 1; k <= nombre; k++)
                {
                    string filename = path + nom_in + k.ToString() + Global.FITS;
                    if (!fitsIO.LoadImage(filename, ref buffer, ref header))
                        return false;
                    if (k == 1)
                    {
                        imax = buffer.imax;
                        jmax = buffer.jmax;
                    }
                    else if (buffer.imax != imax || buffer.jmax != jmax)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("La taille des images est incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Image sizes do not match.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    images[k - 1] = buffer.pic;
                    // Only the file name is logged for each loaded frame, with no
                    // language-specific text.
                    txtOut.Text = txtOut.Text + filename + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }

                int[] res = new int[imax * jmax];
                int[] pile = new int[nombre];
                // res has the shape of frame 1, and the later frames match it because of the size
                // check, so index i refers to the same pixel in every frame.
                for (int i = 0; i < res.Length; i++)
                {
                    if (mode == 0)
                    {
                        // The sum is kept in a double so large stacks do not overflow int.
                        // Math.Round uses banker's rounding, so means of 2.5 and 3.5 give 2 and 4.
                        double somme = 0.0;
                        for (int k = 0; k < nombre; k++) somme += images[k][i];
                        res[i] = (int)Math.Round(somme / nombre);
                    }
                    else
                    {
                        // Any mode other than 0, not only 1, takes this branch; pile is refilled
                        // with all nombre values before each hmedian call.
                        for (int k = 0; k < nombre; k++) pile[k] = images[k][i];
                        res[i] = hmedian(ref pile);
                    }
                }
                // The combined pixels replace the last loaded frame's array; buffer still has that
                // frame's imax and jmax, which equal the checked size.
                buffer.pic = res;

                string nom = path + nom_out + Global.FITS;
                if (!fitsIO.writeFits32(nom, buffer, header))
                    return false;
                txtOut.Text = txtOut.Text + "---> " + nom + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception err)
            {
                // Here an exception returns false after the message, unlike the other routines in
                // this class, which return true after their catch.
                MessageBox.Show("Erreur : " + err);
                return false;
            }
        }

        ////////////////////////////////////////
    }// class Processing
}
