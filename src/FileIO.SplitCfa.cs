/*
 * Splits single-sensor mosaic images into their four 2x2 sample phases and writes each phase as a
 * half-size FITS image. One method reads a camera RAW file through the LIBDCRAW wrapper, fills the
 * caller's FITS_2D header from the RAW metadata, and writes the full mosaic plus the four planes.
 * The next three work on numbered FITS series named path + prefix + index + Global.FITS, loaded
 * with LoadImage and written with writeFits32 or writeFits16; splitcfa2 also keeps a running sum
 * over the series. job_reduc_spectro reduces a fixed RAW series to four text tables of region
 * means. Each method logs progress to the given TextBox and returns false at the first failed
 * check, load or write, leaving files already written on disk.
 */
namespace dalsavan
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;

    internal partial class FileIO
    {
        /// <summary>
        /// Reads one RAW file and writes its full mosaic as nom_out_R and its four phases as
        /// nom_out_C1 to nom_out_C4, all in path. The header is passed by ref and is left holding
        /// the RAW metadata with naxis1/naxis2 set to the half size, so the caller sees what was
        /// last written. Returns false if the file is missing, the decoder reports a negative
        /// result, or any write fails.
        /// </summary>
        public bool LoadImageRaw_SplitCFA
       (
            string path,
            string nom_in,
            string nom_out,
            ref   FITS_2D header,
            TextBox txtOut
)
        {
            // nom_in is appended to path as it stands, so path must already end with a directory
            // separator.
            string nom_complet = path + nom_in;
            if (!System.IO.File.Exists(nom_complet))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le fichier " + nom_complet + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("File " + nom_complet + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            // Only pic is set here so that image_in is definitely assigned for the out argument
            // below; the remaining fields are filled after a successful decode.
            IMAGE image_in;
            image_in.pic = null;
            LIBDCRAW.Libdcraw32 w32 = new LIBDCRAW.Libdcraw32();
            LIBDCRAW.Libdcraw64 w64 = new LIBDCRAW.Libdcraw64();
            LIBDCRAW.DataInfo data = new LIBDCRAW.DataInfo();
            int res = 0;
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this test and the one
            // below pick the wrapper that matches the process bitness.
            if (IntPtr.Size == 4)
            {
                int v = w32.getDLLVersion();
            }
            else
            {
                int v = w64.getDLLVersion();
            }

            if (IntPtr.Size == 4)
            {
                // fileRaw2Cfa fills data with the RAW metadata and hands back the undemosaiced
                // samples in pic, read below as one int per photosite in row-major order with a
                // row length of data.width.
                res = w32.fileRaw2Cfa(nom_complet, ref data, out image_in.pic);
            }
            else
            {
                res = w64.fileRaw2Cfa(nom_complet, ref data, out image_in.pic);
            }
            // A negative result goes to the error message at the end; zero or a positive result
            // counts as success.
            if (res >= 0)
            {
                // imax is the row length and jmax the row count, matching the x + y * width
                // indexing in the loops below.
                int width = image_in.imax = data.width;
                int height = image_in.jmax = data.height;
                image_in.jd = 0;
                image_in.exposure = 0;
                image_in.sh = 4096;
                image_in.sb = 0;
                image_in.date = null;
                // With BITPIX 16 and BZERO 32768, the FITS convention stores unsigned 16-bit
                // values in signed form.
                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1;
                header.bzero = 32768;
                // Truncates the shutter time to four decimals: a shutter of 0.0166667 s gives
                // 166.667, cut to 166, so exptime becomes 0.0166.
                header.exptime = (int)(10000 * data.shutter) / 10000.0;
                header.naxis = 2;
                header.naxis1 = data.width;
                header.naxis2 = data.height;
                header.objname = "";
                header.observer = "";
                // make and model come back as fixed-size char arrays padded with NUL characters;
                // TrimEnd strips the padding so that comment1 reads as make, space, model, then ",
                // ISO=" and the speed.
                header.comment1 = new string(data.make).TrimEnd('\0') + " " + new string(data.model).TrimEnd('\0') + ", ISO=" + data.iso_speed.ToString();
                // filters is stored as its decimal string, unchanged.
                header.comment2 = data.filters.ToString();
                // timestamp is taken as seconds after 1970-01-01 00:00:00; for example, 86400
                // gives date_obs 1970-01-02T00:00:00. The DateTime has an unspecified Kind, so no
                // time-zone shift is applied.
                System.DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                date = date.AddSeconds(data.timestamp);
                header.date_obs = date.ToString("yyyy-MM-ddTHH:mm:ss");
                // date_end is date_obs plus the shutter time, so a 30 s exposure ends 30 s later;
                // any fractional second stays in the DateTime but the format drops it.
                date = date.AddSeconds(data.shutter);
                header.date_end = date.ToString("yyyy-MM-ddTHH:mm:ss");
                // The full mosaic is written first, at full size, before naxis1/naxis2 are halved
                // below.
                nom_complet = path + nom_out + "_R" + Global.FITS;
                if (!writeFits32(nom_complet, image_in, header))
                {
                    // A failed write returns at once; files written before it stay on disk.
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                // Moving the caret to the end and scrolling keeps the newest line visible, and
                // DoEvents lets the text box repaint while the file writes run.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // d'abord en R + 2*V1 + 2*V2 + B
                int nax1 = image_in.imax / 2;
                // Each phase plane has half the width and half the height, so a 6000 x 4000 mosaic
                // gives 3000 x 2000 planes. The loops below fill exactly nax1 * nax2 entries only
                // when width and height are even.
                int nax2 = image_in.jmax / 2;
                IMAGE image_out;
                // One buffer serves all four planes. Each pass overwrites every entry, so each
                // plane has to be written before the next pass begins.
                image_out.pic = new int[nax1 * nax2];
                image_out.imax = nax1;
                image_out.jmax = nax2;
                image_out.jd = 0;
                image_out.exposure = 0;
                image_out.sh = 4096;
                image_out.sb = 0;
                image_out.date = null;
                // From here on, the header describes the half-size planes, and the caller receives
                // it in this state.
                header.naxis1 = nax1;
                header.naxis2 = nax2;
                // Phase 1 takes even rows and even columns, the top-left sample of each 2x2 cell,
                // and k walks the output in row-major order. For width 6, the pixel at x=2, y=2
                // has p = 2 + 2*6 = 14 and lands at k = 1 + 1*3 = 4.
                int k = 0;
                for (int y = 0; y < height; y += 2)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                nom_complet = path + nom_out + "_C1" + Global.FITS;
                if (!writeFits32(nom_complet, image_out, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 2 takes even rows and odd columns, the top-right sample of each cell.
                k = 0;
                for (int y = 0; y < height; y += 2)
                {
                    for (int x = 1; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                nom_complet = path + nom_out + "_C2" + Global.FITS;
                if (!writeFits32(nom_complet, image_out, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 3 takes odd rows and even columns, the bottom-left sample.
                k = 0;
                for (int y = 1; y < height; y += 2)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                nom_complet = path + nom_out + "_C3" + Global.FITS;
                if (!writeFits32(nom_complet, image_out, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 4 takes odd rows and odd columns, the bottom-right sample.
                k = 0;
                for (int y = 1; y < height; y += 2)
                {
                    for (int x = 1; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                nom_complet = path + nom_out + "_C4" + Global.FITS;
                if (!writeFits32(nom_complet, image_out, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + nom_complet + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            else
            {
                // nom_complet still holds the input path here, because the output names are
                // assigned only on the success branch.
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Impossible de lire l'image RAW " + nom_complet, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Unable to read RAW image " + nom_complet, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            // Reached only after all five files have been written.
            return true;
        }

        //*************************************************************************************************
        //*                                        splitcfa                                               *
        //*************************************************************************************************	
        public bool splitcfa
        (
            string path,
            string nom_in,
            string nom_out,
            int nombre,
            ref   FITS_2D header,
            TextBox txtOut
        )
        {
            // Splits each frame of the series path + nom_in + i + Global.FITS, for i = 1 to
            // nombre, into four phase planes written as nom_out_C1-i to nom_out_C4-i. Only frame 1
            // is checked for existence here; a later frame that is missing or unreadable stops the
            // run only through LoadImage returning false. With nombre below 1 the loop does not
            // run, and the method returns true after the check.
            string nom_complet = path + nom_in + "1" + Global.FITS;
            if (!System.IO.File.Exists(nom_complet))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le fichier " + nom_complet + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("File " + nom_complet + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            IMAGE image_in;
            image_in.pic = null;
            string name;
            // Frames are processed one at a time. image_in is reset before each load, and the same
            // header goes to LoadImage for every frame before its naxis1/naxis2 are overwritten
            // with the half size.
            for (int i = 1; i <= nombre; i++)
            {
                image_in.date = null;
                image_in.imax = 0;
                image_in.jmax = 0;
                image_in.jd = 0;
                image_in.exposure = 0;
                image_in.sh = 4095;
                image_in.sb = 0;
                nom_complet = path + nom_in + i.ToString() + Global.FITS;
                if (!LoadImage(nom_complet, ref image_in, ref header))
                {
                    return false;
                }
                // The dimensions come from the frame just loaded, so each frame is split at its
                // own size.
                int width = image_in.imax;
                int height = image_in.jmax;
                // d'abord en R + 2*V1 + 2*V2 + B
                int nax1 = image_in.imax / 2;
                int nax2 = image_in.jmax / 2;
                IMAGE image_out;
                // A fresh buffer is allocated for each frame because the plane size follows that
                // frame's dimensions.
                image_out.pic = new int[nax1 * nax2];
                image_out.imax = nax1;
                image_out.jmax = nax2;
                image_out.jd = 0;
                // The planes carry the exposure value of the frame they come from.
                image_out.exposure = image_in.exposure;
                image_out.sh = 4096;
                image_out.sb = 0;
                image_out.date = null;
                header.naxis1 = nax1;
                header.naxis2 = nax2;
                int k = 0;
                for (int y = 0; y < height; y += 2)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                // Output names carry the phase and the frame index; for example, nom_out "x" and
                // frame 3 give x_C1-3 followed by Global.FITS.
                name = path + nom_out + "_C1" + "-" + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out, header))
                {
                    // A failed write ends the whole series; planes of earlier frames stay on disk.
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 2 takes even rows and odd columns, overwriting the buffer in place after
                // phase 1 has been written.
                k = 0;
                for (int y = 0; y < height; y += 2)
                {
                    for (int x = 1; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                name = path + nom_out + "_C2" + "-" + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 3 takes odd rows and even columns.
                k = 0;
                for (int y = 1; y < height; y += 2)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                name = path + nom_out + "_C3" + "-" + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 4 takes odd rows and odd columns.
                k = 0;
                for (int y = 1; y < height; y += 2)
                {
                    for (int x = 1; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                name = path + nom_out + "_C4" + "-" + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            // Returns true only after all four planes of every frame have been written.
            return true;
        }

        //*************************************************************************************************
        //*                                        splitcfa2                                              *
        //*************************************************************************************************	
        public bool splitcfa2
        (
            string path,
            string nom_in,
            string nom_out1,
            string nom_out2,
            string nom_out3,
            string nom_out4,
            string nom_fusion,
            string nom_somme,
            int nombre,
            ref FITS_2D header,
            TextBox txtOut
        )
        {
            // Works like splitcfa but gives each phase its own output prefix, and writes two more
            // kinds of image. For each frame, a fusion image nom_fusion + i holds the sum of that
            // frame's four phases, one pixel per 2x2 cell. Once at the end, nom_somme holds those
            // cell sums added over all frames.
            string nom_complet = path + nom_in + "1" + Global.FITS;
            if (!System.IO.File.Exists(nom_complet))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le fichier " + nom_complet + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("File " + nom_complet + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }

            IMAGE image_in;
            image_in.pic = null;
            image_in.date = null;
            image_in.imax = 0;
            image_in.jmax = 0;
            image_in.jd = 0;
            image_in.exposure = 0;
            image_in.sh = 4095;
            image_in.sb = 0;

            nom_complet = path + nom_in + "1" + Global.FITS;
            txtOut.Text = txtOut.Text + nom_complet + Environment.NewLine;
            // Frame 1 is loaded here only to size the running-sum buffer, and the loop loads it
            // again. Every later frame must have frame 1's dimensions, because the sum buffer is
            // never reallocated.
            if (!LoadImage(nom_complet, ref image_in, ref header))
            {
                return false;
            }
            int width = image_in.imax;
            int height = image_in.jmax;
            // d'abord en R + 2*V1 + 2*V2 + B
            int nax1 = image_in.imax / 2;
            int nax2 = image_in.jmax / 2;
            IMAGE image_out;
            // A new int array starts at zero, so the running sum needs no clearing. With nombre
            // below 1 the loop is skipped, and an all-zero sum with zero exposure is written.
            image_out.pic = new int[nax1 * nax2];
            image_out.imax = nax1;
            image_out.jmax = nax2;
            image_out.jd = 0;
            image_out.exposure = 0;
            image_out.sh = 4096;
            image_out.sb = 0;
            image_out.date = null;
            // somme
            string name;
            for (int i = 1; i <= nombre; i++)
            {
                nom_complet = path + nom_in + i.ToString() + Global.FITS;
                // Input names are logged before each load without an arrow; outputs are logged
                // with "---> ".
                txtOut.Text = txtOut.Text + nom_complet + Environment.NewLine;
                if (!LoadImage(nom_complet, ref image_in, ref header))
                {
                    return false;
                }
                // Exposures add up across frames, so ten frames of 30 give 300 for the header of
                // the sum. The date is taken from frame 1 only.
                image_out.exposure = image_out.exposure + image_in.exposure;
                if (i == 1)
                {
                    image_out.date = image_in.date;
                }
                width = image_in.imax;
                height = image_in.jmax;
                // d'abord en R + 2*V1 + 2*V2 + B
                nax1 = image_in.imax / 2;
                nax2 = image_in.jmax / 2;
                IMAGE image_out2;
                // image_out2 is the per-phase plane, refilled by each pass. image_out3 is this
                // frame's fusion image and is rebuilt for each frame.
                image_out2.pic = new int[nax1 * nax2];
                image_out2.imax = nax1;
                image_out2.jmax = nax2;
                image_out2.jd = 0;
                image_out2.exposure = image_in.exposure;
                image_out2.sh = 4096;
                image_out2.sb = 0;
                image_out2.date = image_in.date;
                IMAGE image_out3;
                image_out3.pic = new int[nax1 * nax2];
                image_out3.imax = nax1;
                image_out3.jmax = nax2;
                image_out3.jd = 0;
                image_out3.exposure = image_in.exposure;
                image_out3.sh = 4096;
                image_out3.sb = 0;
                image_out3.date = image_in.date;

                header.naxis1 = nax1;
                header.naxis2 = nax2;
                // The first pass assigns image_out3 instead of adding to it, which clears the
                // previous frame's values; the next three passes add. For one cell with samples
                // 100, 200, 210 and 300, the fusion pixel is 810, and the running sum gains 810
                // for this frame.
                int k = 0;
                for (int y = 0; y < height; y += 2)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out2.pic[k] = image_in.pic[p];
                        image_out.pic[k] = image_out.pic[k] + image_in.pic[p];
                        image_out3.pic[k] = image_in.pic[p];
                        k++;
                    }
                }
                // Each phase plane is written right after its pass, before image_out2 is refilled
                // by the next one.
                name = path + nom_out1 + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out2, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 2 takes even rows and odd columns; each sample is also added to both sums.
                k = 0;
                for (int y = 0; y < height; y += 2)
                {
                    for (int x = 1; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out2.pic[k] = image_in.pic[p];
                        image_out.pic[k] = image_out.pic[k] + image_in.pic[p];
                        image_out3.pic[k] = image_out3.pic[k] + image_in.pic[p];
                        k++;
                    }
                }
                name = path + nom_out2 + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out2, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 3 takes odd rows and even columns.
                k = 0;
                for (int y = 1; y < height; y += 2)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out2.pic[k] = image_in.pic[p];
                        image_out.pic[k] = image_out.pic[k] + image_in.pic[p];
                        image_out3.pic[k] = image_out3.pic[k] + image_in.pic[p];
                        k++;
                    }
                }
                name = path + nom_out3 + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out2, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Phase 4 takes odd rows and odd columns; after this pass, image_out3 holds the
                // complete fusion for the frame.
                k = 0;
                for (int y = 1; y < height; y += 2)
                {
                    for (int x = 1; x < width; x += 2)
                    {
                        int p = x + y * width;
                        image_out2.pic[k] = image_in.pic[p];
                        image_out.pic[k] = image_out.pic[k] + image_in.pic[p];
                        image_out3.pic[k] = image_out3.pic[k] + image_in.pic[p];
                        k++;
                    }
                }
                name = path + nom_out4 + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out2, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The fusion image can be written only here, after all four passes have added into
                // it.
                name = path + nom_fusion + i.ToString() + Global.FITS;
                if (!writeFits32(name, image_out3, header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            // The other header fields are whatever the last LoadImage call and the last frame's
            // naxis update left. exptime becomes the summed exposure, and date_obs becomes frame
            // 1's date, or an empty string when that date is null.
            header.exptime = image_out.exposure;
            header.date_obs = image_out.date ?? "";
            // The sum's name has no frame index: path + nom_somme + Global.FITS.
            name = path + nom_somme + Global.FITS;
            if (!writeFits32(name, image_out, header))
            {
                return false;
            }
            if (Global.LANGUE == "FR")
            {
                txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
            }
            else
            {
                txtOut.Text = txtOut.Text + "---> " + name + Environment.NewLine;
            }
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            // "Ok" is logged only on this path, after every file has been written.
            txtOut.Text = txtOut.Text + "Ok" + Environment.NewLine;
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            return true;
        }


        //*************************************************************************************************
        //*                                        _32to16                                                *
        //*************************************************************************************************	
        public bool _32to16(
            string path,
            string nom_in,
            string nom_out,
            int nombre,
            ref FITS_2D header,
            TextBox txtOut)
        {

            // Rewrites frames 1 to nombre of path + nom_in + i as 16-bit FITS files path + nom_out
            // + i through writeFits16, passing along the header that LoadImage filled for the same
            // frame. minmax is passed unchanged for every frame. With nombre below 1, nothing is
            // read and true is returned.
            bool minmax = false;

            string nom_complet;
            string name;
            for (int i = 1; i <= nombre; i++)
            {
                nom_complet = path + nom_in + i.ToString() + Global.FITS;
                // image_in is declared inside the loop, so every frame starts from the same reset
                // fields.
                IMAGE image_in;
                image_in.pic = null;
                image_in.date = null;
                image_in.imax = 0;
                image_in.jmax = 0;
                image_in.jd = 0;
                image_in.exposure = 0;
                image_in.sh = 4095;
                image_in.sb = 0;
                if (!LoadImage(nom_complet, ref image_in, ref header))
                {
                    // A frame that fails to load ends the run; frames converted before it stay on
                    // disk.
                    return false;
                }
                name = path + nom_out + i.ToString() + Global.FITS;
                if (!writeFits16(name, image_in, header, minmax))
                {
                    return false;
                }
                // Each log line pairs the source name with the name it was written to.
                txtOut.Text = txtOut.Text + nom_complet + " ----> " + name + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            return true;
        }

        //*************************************************************************************************
        //*                                        job_reduc_spectro                                      *
        //*************************************************************************************************	
        public bool job_reduc_spectro(
            string path,
            ref   FITS_2D header,
            TextBox txtOut)
        {
            // Measures one fixed region in each phase plane of a RAW series and writes one table
            // per phase, sp_c1.dat to sp_c4.dat, under path + "coin_droit\\". The inputs are
            // coin_droit\<v>\VP1_<kkkk>.CR2 for v from 400 to 760 in steps of 8, which is 46
            // files. Each table line is v*10 followed by the region mean; k is the running file
            // number.
            int k = 1;
            string c1 = path + "coin_droit\\sp_c1.dat";
            // A StreamWriter opened on a path creates or overwrites the file, so each run replaces
            // the four tables. All four writers stay open for the whole loop.
            StreamWriter fs1 = new StreamWriter(c1);
            string c2 = path + "coin_droit\\sp_c2.dat";
            StreamWriter fs2 = new StreamWriter(c2);
            string c3 = path + "coin_droit\\sp_c3.dat";
            StreamWriter fs3 = new StreamWriter(c3);
            string c4 = path + "coin_droit\\sp_c4.dat";
            StreamWriter fs4 = new StreamWriter(c4);
            string name;
            double mean;
            string chaine;
            IMAGE image_in;
            // v runs 400, 408, ... 760, that is (760 - 400) / 8 = 45 steps and 46 values. Whole
            // numbers in a double add exactly, so the <= test reaches 760.
            for (double v = 400; v <= 760; v += 8)
            {
                string s = "";
                // k goes 1, 6, 11, ... up to 1 + 45*5 = 226 and is padded to four digits: 6 gives
                // "0006", 16 gives "0016" and 106 gives "0106".
                if (k < 10)
                {
                    s = "000" + k.ToString();
                }
                else if (k < 100)
                {
                    s = "00" + k.ToString();
                }
                else if (k < 1000)
                {
                    s = "0" + k.ToString();
                }
                // For v = 408 and k = 6 the name is path + coin_droit\408\VP1_0006.CR2. v.ToString
                // gives "408" because v holds only whole numbers.
                name = path + "coin_droit\\" + v.ToString() + "\\VP1_" + s + ".CR2";
                // A missing file in the series stops the whole run. Lines already written are
                // flushed when the writers are closed before returning.
                if (!System.IO.File.Exists(name))
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier " + name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("File " + name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    fs1.Close();
                    fs2.Close();
                    fs3.Close();
                    fs4.Close();
                    return false;
                }
                image_in.pic = null;
                // Wrappers are created fresh for each file, and IntPtr.Size picks the 32- or
                // 64-bit one as in LoadImageRaw_SplitCFA.
                LIBDCRAW.Libdcraw32 w32 = new LIBDCRAW.Libdcraw32();
                LIBDCRAW.Libdcraw64 w64 = new LIBDCRAW.Libdcraw64();
                LIBDCRAW.DataInfo data = new LIBDCRAW.DataInfo();
                int res = 0;
                if (IntPtr.Size == 4)
                {
                    int a = w32.getDLLVersion();
                }
                else
                {
                    int a = w64.getDLLVersion();
                }
                if (IntPtr.Size == 4)
                {
                    res = w32.fileRaw2Cfa(name, ref data, out image_in.pic);
                }
                else
                {
                    res = w64.fileRaw2Cfa(name, ref data, out image_in.pic);
                }
                if (res >= 0)
                {
                    int width = image_in.imax = data.width;
                    int height = image_in.jmax = data.height;
                    image_in.jd = 0;
                    image_in.exposure = 0;
                    image_in.sh = 4096;
                    image_in.sb = 0;
                    image_in.date = null;
                    header.bin1 = 1;
                    header.bin2 = 1;
                    header.bitpix = 16;
                    header.bscale = 1;
                    header.bzero = 32768;
                    header.exptime = (int)(10000 * data.shutter) / 10000.0;
                    header.naxis = 2;
                    header.naxis1 = data.width;
                    header.naxis2 = data.height;
                    header.objname = "";
                    header.observer = "";
                    header.comment1 = new string(data.make).TrimEnd('\0') + " " + new string(data.model).TrimEnd('\0') + ", ISO=" + data.iso_speed.ToString();
                    header.comment2 = data.filters.ToString();
                    System.DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    date = date.AddSeconds(data.timestamp);
                    header.date_obs = date.ToString("yyyy-MM-ddTHH:mm:ss");
                    date = date.AddSeconds(data.shutter);
                    header.date_end = date.ToString("yyyy-MM-ddTHH:mm:ss");
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Image : " + name + Environment.NewLine;
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Image: " + name + Environment.NewLine;
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // d'abord en R + 2*V1 + 2*V2 + B
                    int nax1 = image_in.imax / 2;
                    int nax2 = image_in.jmax / 2;
                    IMAGE image_out;
                    image_out.pic = new int[nax1 * nax2];
                    image_out.imax = nax1;
                    image_out.jmax = nax2;
                    image_out.jd = 0;
                    image_out.exposure = 0;
                    image_out.sh = 4096;
                    image_out.sb = 0;
                    image_out.date = null;
                    header.naxis1 = nax1;
                    header.naxis2 = nax2;
                    // The region covers columns 2626 to 2691, since x2 is exclusive, and rows 335
                    // to 406, since y2 is inclusive: 66 x 72 = 4752 samples. Because z uses nax1
                    // as the row stride, the plane is expected to be wider than 2691 columns.
                    int x1 = 2626;
                    int x2 = 2692;
                    int y1 = 335;
                    int y2 = 406;
                    int t = 0;
                    for (int y = 0; y < height; y += 2)
                    {
                        for (int x = 0; x < width; x += 2)
                        {
                            int p = x + y * width;

                            image_out.pic[t] = image_in.pic[p];
                            t++;
                        }
                    }
                    // mean sums each sample minus 2048 over the region and is then divided by the
                    // counter nb.
                    mean = 0;
                    int nb = 1;
                    for (int y = y1; y <= y2; y++)
                    {
                        for (int x = x1; x < x2; x++)
                        {
                            int z = x + y * nax1;
                            mean = mean + image_out.pic[z] - 2048;
                            nb = nb + 1;
                        }
                    }
                    mean = mean / nb;
                    txtOut.Text = txtOut.Text + "C1 = " + mean.ToString() + Environment.NewLine;
                    // lambda is v times ten as an integer, so v = 408 gives 4080, and the line
                    // reads "4080" followed by a space and the mean.
                    int lambda = (int)(v * 10);
                    chaine = lambda.ToString() + " " + mean.ToString();
                    fs1.WriteLine(chaine);
                    // Phase 2 (even rows, odd columns) overwrites the same buffer, and the same
                    // region is measured in it for sp_c2.
                    t = 0;
                    for (int y = 0; y < height; y += 2)
                    {
                        for (int x = 1; x < width; x += 2)
                        {
                            int p = x + y * width;
                            image_out.pic[t] = image_in.pic[p];
                            t++;
                        }
                    }
                    mean = 0;
                    nb = 1;
                    for (int y = y1; y <= y2; y++)
                    {
                        for (int x = x1; x < x2; x++)
                        {
                            int z = x + y * nax1;
                            mean = mean + image_out.pic[z] - 2048;
                            nb = nb + 1;
                        }
                    }
                    mean = mean / nb;
                    txtOut.Text = txtOut.Text + "C2 = " + mean.ToString() + Environment.NewLine;
                    lambda = (int)(v * 10);
                    chaine = lambda.ToString() + " " + mean.ToString();
                    fs2.WriteLine(chaine);
                    // Phase 3 (odd rows, even columns) is measured for sp_c3.
                    t = 0;
                    for (int y = 1; y < height; y += 2)
                    {
                        for (int x = 0; x < width; x += 2)
                        {
                            int p = x + y * width;
                            image_out.pic[t] = image_in.pic[p];
                            t++;
                        }
                    }
                    mean = 0;
                    nb = 1;
                    for (int y = y1; y <= y2; y++)
                    {
                        for (int x = x1; x < x2; x++)
                        {
                            int z = x + y * nax1;
                            mean = mean + image_out.pic[z] - 2048;
                            nb = nb + 1;
                        }
                    }
                    mean = mean / nb;
                    txtOut.Text = txtOut.Text + "C3 = " + mean.ToString() + Environment.NewLine;
                    lambda = (int)(v * 10);
                    chaine = lambda.ToString() + " " + mean.ToString();
                    fs3.WriteLine(chaine);
                    // Phase 4 (odd rows, odd columns) is measured for sp_c4.
                    t = 0;
                    for (int y = 1; y < height; y += 2)
                    {
                        for (int x = 1; x < width; x += 2)
                        {
                            int p = x + y * width;
                            image_out.pic[t] = image_in.pic[p];
                            t++;
                        }
                    }
                    mean = 0;
                    nb = 1;
                    for (int y = y1; y <= y2; y++)
                    {
                        for (int x = x1; x < x2; x++)
                        {
                            int z = x + y * nax1;
                            mean = mean + image_out.pic[z] - 2048;
                            nb = nb + 1;
                        }
                    }
                    mean = mean / nb;
                    txtOut.Text = txtOut.Text + "C4 = " + mean.ToString() + Environment.NewLine;
                    lambda = (int)(v * 10);
                    chaine = lambda.ToString() + " " + mean.ToString();
                    fs4.WriteLine(chaine);
                }
                else
                {
                    // A decode failure also closes the writers before returning, so lines already
                    // written for earlier wavelengths are kept.
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Impossible d'image RAW " + name, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Unable to read RAW image " + name, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    fs1.Close();
                    fs2.Close();
                    fs3.Close();
                    fs4.Close();
                    return false;
                }
                // k advances by 5 for each wavelength step, so v = 400 reads file 0001 and v = 408
                // reads file 0006.
                k = k + 5;
            }
            // After the whole series has been read, the writers are flushed and closed here.
            fs1.Flush();
            fs1.Close();
            fs2.Flush();
            fs2.Close();
            fs3.Flush();
            fs3.Close();
            fs4.Flush();
            fs4.Close();
            return true;
        }
    }
}
