/*
 * Applies geometric changes to astronomical images held as IMAGE structs whose pic array stores
 * int pixels row by row, with pixel (i, j) at index i + j * imax. Each public entry point follows
 * the same path: it appends a progress line to the TextBox (French when Global.LANGUE is "FR",
 * English otherwise), loads a FITS file with FileIO.LoadImage into a fresh IMAGE and the caller's
 * header, transforms the pixels, and writes the result with writeFits32. The mirror routines read
 * from a copy of the pixel array so that no pixel is read after it has been overwritten, and the
 * shift, rotation and keystone steps are handed to interpolation helpers. interpol_image samples
 * one value at a fractional position with a kernel chosen by mode, and translate_line shifts a
 * single row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace dalsavan
{
    partial class Processing
    {
        // Mirror methods based on image structure IMAGE
        public bool ComputeMirror(string nom_in, string nom_out, int nombre, int mode, ref FITS_2D header, TextBox txtOut)
        {
            // Processes either a numbered sequence or one file. With nombre >= 1 it reads nom_in +
            // 1 through nom_in + nombre, each followed by Global.FITS, and writes nom_out with the
            // same number. With nombre of zero or below it reads only nom_in + Global.FITS. mode 0
            // reverses each row, 1 reverses the row order, 2 swaps the axes, and any other value
            // saves the image unchanged.
            try
            {
                // Any LANGUE value other than "FR" gives the English message.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Permutation d'une séquence d'images...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Invert a sequence of images...\r\n";
                }
                // Moving the caret to the end and scrolling keeps the newest line visible.
                // Application.DoEvents then processes pending window messages so the text box
                // repaints while the work runs on the UI thread.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                int i;
                string nom, nom2;
                // One FileIO instance serves every load and save of the run.
                FileIO fichier = new FileIO();
                IMAGE pic;

                // IMAGE is a struct, since its fields are assigned on an unassigned local. Every
                // field gets a value here so that the local is definitely assigned before it is
                // passed by ref to LoadImage.
                pic.pic = null;
                pic.date = null;
                pic.imax = 0;
                pic.jmax = 0;
                pic.jd = 0.0;
                pic.exposure = 0;
                pic.sh = 4095;
                pic.sb = 0;
                if (nombre >= 1)
                {
                    // The loop is 1-based, so nombre = 3 handles names ending in 1, 2 and 3. The
                    // same pic struct and header are passed to LoadImage on every pass.
                    for (i = 1; i <= nombre; i++)
                    {
                        // i.ToString() adds no zero padding, so the names run ...9, ...10 rather
                        // than ...09.
                        nom = nom_in + i.ToString() + Global.FITS;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Chargement de l'image " + nom + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Load image " + nom + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        // A failed load stops the whole sequence with false, and images written on
                        // earlier passes are not removed.
                        if (!fichier.LoadImage(nom, ref pic, ref header))
                        {
                            return false;
                        }
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Traitement...\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Processing...\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        // Mirrory and Mirrorx take the struct by value. That copies the struct but
                        // not its pic array, which is a reference type, so their in-place writes
                        // to the array still reach pic here.
                        if (mode == 0)
                        {
                            Mirrory(pic);
                        }
                        else if (mode == 1)
                        {
                            Mirrorx(pic);
                        }
                        else if (mode == 2)
                        {
                            // Mirrorxy changes imax and jmax, so it takes the struct by ref. The
                            // header axes are then set from the swapped sizes so that the header
                            // written with the image matches them.
                            Mirrorxy(ref pic);
                            header.naxis1 = pic.imax; header.naxis2 = pic.jmax;
                        }

                        // The output name uses the same index as the input, so image i of the
                        // sequence is written to nom_out + i.
                        nom2 = nom_out + i.ToString() + Global.FITS;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + nom2 + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Save image " + nom2 + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        // writeFits32 receives the header as LoadImage filled it, apart from the
                        // axis sizes changed for mode 2.
                        if (!fichier.writeFits32(nom2, pic, header))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // With nombre below 1 no index is appended, so nom_in and nom_out each name a
                    // single file.
                    nom = nom_in + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Chargement de l'image " + nom + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Load image " + nom + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fichier.LoadImage(nom, ref pic, ref header))
                    {
                        return false;
                    }
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Traitement...\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Processing...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Same mode dispatch as in the sequence loop, including leaving the image
                    // unchanged for an unknown mode.
                    if (mode == 0)
                    {
                        Mirrory(pic);
                    }
                    else if (mode == 1)
                    {
                        Mirrorx(pic);
                    }
                    else if (mode == 2)
                    {
                        Mirrorxy(ref pic);
                        header.naxis1 = pic.imax; header.naxis2 = pic.jmax;
                    }

                    nom2 = nom_out + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + nom2 + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Save image " + nom2 + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fichier.writeFits32(nom2, pic, header))
                    {
                        return false;
                    }
                }

                // Reached only when every load and save succeeded.
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception e)
            {
                // The exception is only reported and control falls through to return true. A false
                // result therefore comes only from a failed load or write.
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }
        /// <summary>
        /// Reverses the order of pixels inside each row: column i moves to column imax - 1 - i.
        /// With imax = 4, a row 10 20 30 40 becomes 40 30 20 10. This overload takes the struct by
        /// ref, runs the rows one after another, and always returns true.
        /// </summary>
        public bool Mirrory(ref IMAGE p)
        {
            int i, j;
            // All reads come from this full copy. Writing in place would overwrite a pixel, for
            // example the last one of the row, before it is read as the source of its mirror.
            int[] tampon = new int[p.pic.Length];
            p.pic.CopyTo(tampon, 0);
			// Flip Y
            for (j = 0; j < p.jmax; j++)
            {
                // Start index of row j. Reads and writes for this row stay within pos_in to pos_in
                // + imax - 1.
                int pos_in = j * p.imax;
                for (i = 0; i < p.imax; i++)
                {
                    p.pic[pos_in + p.imax - i - 1] = tampon[pos_in + i]; 
                }
            }
            return true;
        }
        /// <summary>
        /// Same row reversal as the ref overload, run with Parallel.For over the rows. The struct
        /// is passed by value, but it holds the same pic array as the caller's struct, so the
        /// caller sees the result.
        /// </summary>
        public bool Mirrory(IMAGE p)
        {
            int[] tampon = new int[p.pic.Length];
            p.pic.CopyTo(tampon, 0);
            // The iterations need no locking. Row j reads only the copy, which nothing writes to,
            // and writes only its own row, so no two iterations touch the same element.
            Parallel.For(0, p.jmax, delegate (int j)
            {
                  // Flip Y
                  int pos_in = j * p.imax;
                for (int i = 0; i < p.imax; i++)
                {
                    p.pic[pos_in + p.imax - i - 1] = tampon[pos_in + i];
                }
            });
            return true;
        }
        /// <summary>
        /// Reverses the order of rows: row j moves to row jmax - 1 - j, and pixels within a row
        /// keep their column. With jmax = 3, rows 0, 1 and 2 land in rows 2, 1 and 0. With an odd
        /// jmax the middle row is copied onto itself.
        /// </summary>
        public bool Mirrorx(ref IMAGE p)
        {
            int i, j;
            // The copy is required because row j's destination is another row whose original
            // content is still needed as a source later in the loop.
            int[] tampon = new int[p.pic.Length];
            p.pic.CopyTo(tampon, 0);
			// Flip X
            for (j = 0; j < p.jmax; j++)
            {
                int pos_in = j * p.imax;
                // For j = 0 and jmax = 3, pos_out is 2 * imax, the start of the last row.
                int pos_out = (p.jmax - j - 1) * p.imax;
                for (i = 0; i < p.imax; i++)
                {
                    p.pic[pos_out + i] = tampon[pos_in + i];
                }
            }
            return true;
        }
        /// <summary>
        /// Parallel version of the row reversal, returning true once all rows are done.
        /// </summary>
        public bool Mirrorx(IMAGE p)
        {
            int[] tampon = new int[p.pic.Length];
            p.pic.CopyTo(tampon, 0);
            // Distinct j values map to distinct destination rows, and every read comes from the
            // copy, so the parallel iterations never write the same element.
            Parallel.For(0, p.jmax, delegate (int j)
            {

                int pos_in = j * p.imax;
                int pos_out = (p.jmax - j - 1) * p.imax;
                for (int i = 0; i < p.imax; i++)
                {
                    p.pic[pos_out + i] = tampon[pos_in + i];
                }
            });
            return true;
        }

        /// <summary>
        /// Transposes the image: pixel (i, j) goes to (j, i), so the width becomes jmax and the
        /// height becomes imax. It needs ref because it swaps p.imax and p.jmax. ComputeMirror
        /// copies the swapped sizes into the header afterwards.
        /// </summary>
        public bool Mirrorxy(ref IMAGE p)
        {
            int i, j, pos_in;
            // Every read in the loop uses this copy while p.pic is rewritten.
            int[] pic = new int[p.pic.Length];
            p.pic.CopyTo(pic, 0);

			// Flip X and Y
            for (j = 0; j < p.jmax; j++)
            {
                pos_in = j * p.imax;
                for (i = 0; i < p.imax; i++)
                {
                    // In the transposed layout a row holds jmax pixels, so the new pixel (j, i)
                    // sits at i * jmax + j. With imax = 3 and jmax = 2, source pixel (i = 2, j =
                    // 0) at index 2 goes to index 4, which is the first pixel of the third row of
                    // the 2-wide result.
                    p.pic[i * p.jmax + j] = pic[pos_in + i];
                }
            }
            // The sizes are swapped only after the loop, because the loop indexes with the
            // original imax and jmax.
            int naxis1 = p.imax, naxis2 = p.jmax;
            p.imax = naxis2;
            p.jmax = naxis1;
            return true;
        }

        // -----------------------------------------------
        // Move/Rotate/Keystone images
        // -----------------------------------------------
        public bool TransImage(string path, string nom_in, string nom_out, double dx, double dy, ref FITS_2D header, TextBox txtOut)
        {
            // Shifts one image by (dx, dy) through translate_interpol. It loads path + nom_in +
            // Global.FITS and writes the result to path + nom_out + Global.FITS.
            try
            {
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Translation d'une image...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Shift an image...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                string nom;
                FileIO fichier = new FileIO();
                IMAGE pic;

                pic.pic = null;
                pic.date = null;
                pic.imax = 0;
                pic.jmax = 0;
                pic.jd = 0.0;
                pic.exposure = 0;
                pic.sh = 4095;
                pic.sb = 0;

                // path is joined directly to nom_in, so it must already end with a directory
                // separator.
                nom = path + nom_in + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Chargement de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Load image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // A failed load returns false before anything is written.
                if (!fichier.LoadImage(nom, ref pic, ref header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Translation...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Shift...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // The struct goes to translate_interpol by ref. The header is written afterwards
                // as LoadImage left it, without copying imax or jmax back into it the way
                // ComputeMirror does after a transpose.
                translate_interpol(dx, dy, ref pic);

                nom = path + nom_out + Global.FITS;

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fichier.writeFits32(nom, pic, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }
            // As in the other entry points, an exception shown in the catch still ends with true
            // here.
            return true;
        }
        
		// Rotate an astronomical image (x,y) by angle (rad)
        public bool RotImage(string path, string nom_in, string nom_out, double cx, double cy, double angle, ref FITS_2D header, TextBox txtOut)
        {
            // Follows the same load, transform and save path as TransImage, with rotation_interpol
            // applied about (cx, cy) by angle. The result goes to path + nom_out + Global.FITS.
            try
            {
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Rotation d'une image...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Rotate an image...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                string nom;
                FileIO fichier = new FileIO();
                IMAGE pic;

                pic.pic = null;
                pic.date = null;
                pic.imax = 0;
                pic.jmax = 0;
                pic.jd = 0.0;
                pic.exposure = 0;
                pic.sh = 4095;
                pic.sb = 0;

                nom = path + nom_in + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Chargement de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Load image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fichier.LoadImage(nom, ref pic, ref header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Rotation...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Rotate...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                rotation_interpol(cx, cy, angle, ref pic);

                nom = path + nom_out + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fichier.writeFits32(nom, pic, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }

        // Apply keystone y = gamma*x^2 + y0 to an image
        public bool KeystoneImage(string path, string nom_in, string nom_out, double gamma, double y0, ref FITS_2D header, TextBox txtOut)
        {
            // Follows the same load, transform and save path as TransImage, with
            // keystone_interpol(gamma, y0) as the transform.
            try
            {
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Keystone d'une image...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Image keystone...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                string nom;
                FileIO fichier = new FileIO();
                IMAGE pic;

                pic.pic = null;
                pic.date = null;
                pic.imax = 0;
                pic.jmax = 0;
                pic.jd = 0.0;
                pic.exposure = 0;
                pic.sh = 4095;
                pic.sb = 0;

                nom = path + nom_in + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Chargement de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Load image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fichier.LoadImage(nom, ref pic, ref header))
                {
                    return false;
                }
                if (Global.LANGUE == "FR")
                {
                    // Both language branches print the same word.
                    txtOut.Text = txtOut.Text + "Keystone...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Keystone...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                keystone_interpol(gamma, y0, ref pic);

                nom = path + nom_out + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fichier.writeFits32(nom, pic, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }

        // Rotate and translate an astronomical image around (cx,cy) by angle (rad) shifting (x0,y0)
        public bool RotTransImage(string path, string nom_in, string nom_out, int cx, int cy, double angle, double x0, double y0, ref int current_x, ref int current_y, ref FITS_2D header, TextBox txtOut)
        {
            // Unlike the other entry points, this one prints no opening message. It first locates
            // a position near (cx, cy) with l_max and then l_fwhm. It rotates and shifts the image
            // about that measured position and reports the position back through current_x and
            // current_y.
            try
            {
                string nom;
                FileIO fichier = new FileIO();
                IMAGE pic;

                pic.pic = null;
                pic.date = null;
                pic.imax = 0;
                pic.jmax = 0;
                pic.jd = 0.0;
                pic.exposure = 0;
                pic.sh = 4095;
                pic.sb = 0;

                nom = path + nom_in + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Chargement de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Load image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fichier.LoadImage(nom, ref pic, ref header))
                {
                    return false;
                }

				// Recalage
                double cx2 = 0, cy2 = 0;
                double intens = 0, fx = 0, fy = 0;
                // The first search window spans cx - 12 to cx + 12 and cy - 12 to cy + 12 around
                // the caller's guess.
                int xmin = cx - 12, xmax = cx + 12, ymin = cy - 12, ymax = cy + 12;
                int cxg = 0, cyg = 0;

                // l_max writes cxg and cyg, which become the centre of a narrower window from cxg
                // - 10 to cxg + 10, and likewise in y. The second measurement is therefore centred
                // on l_max's result rather than on the caller's guess.
                l_max(pic, xmin, ymin, xmax, ymax, ref cxg, ref cyg);
                xmin = cxg - 10; xmax = cxg + 10;
                ymin = cyg - 10; ymax = cyg + 10;
                // Of l_fwhm's outputs, only fx and fy are used below. They drive both current_x
                // and current_y and the rotation centre.
                l_fwhm(pic, xmin, ymin, xmax, ymax, ref cx2, ref cy2, ref fx, ref fy, ref intens);
                // Rounds half up for non-negative values: fx = 103.6 gives 104 and 103.4 gives
                // 103. For a negative fx the cast truncates toward zero after adding 0.5, so -0.7
                // becomes 0.
                current_x = (int)(fx + 0.5);
                current_y = (int)(fy + 0.5);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Transformation géométrique...\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Geometric transformation...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // The centre passed is the measured (fx, fy) at full precision, not the integer
                // cx, cy or the rounded current_x, current_y.
                rotation_translation_interpol(fx, fy, angle, x0, y0, ref pic);

                nom = path + nom_out + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + nom + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image " + nom + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fichier.writeFits32(nom, pic, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }

        // Image interpolated at float position x,y
        public void interpol_image(double x, double y, ref IMAGE p, ref int p2, int mode)
        {
            // Writes into p2 the value of p at the fractional position (x, y). When the position
            // is outside the image, or mode is outside 0 to 6, the method returns without touching
            // p2, so the caller's previous value stands. Modes 1 to 6 are separable: card weights
            // are applied along x on each of card source rows, then a second set of weights along
            // y combines those row sums.
            int i, j, i1, i2, j1, j2, imax, jmax, pos;
            double dx, dx2, dy, dy2, f, imaxd, jmaxd;
            int p1, p3, p5, p7;
            int card, start, ix, iy, x_pix, y_pix;
            double sum, weight;
            // Sixteen entries cover the widest kernel, card = 16 in mode 6. A larger card would
            // index past these arrays.
            double[] xvalues = new double[16];
            double[] yvalues = new double[16];

            imax = p.imax;
            jmax = p.jmax;
            imaxd = imax; jmaxd = jmax;
            // i2 and j2 are the last valid column and row, used to clamp neighbour indices.
            i2 = imax - 1;
            j2 = jmax - 1;
            // Coordinates exactly equal to imax or jmax are rejected, while 0 is accepted.
            if (x >= 0 && x < imaxd && y >= 0 && y < jmaxd)
            {
                // Mode 0 is a direct two-by-two bilinear blend of pixels (i, j), (i1, j), (i, j1)
                // and (i1, j1).
                if (mode == 0)
                {
                    // Bi-linear interpolation
                    i = (int)x;
                    j = (int)y;
                    // On the last column or row the neighbour is clamped to the pixel itself, so
                    // the blend becomes one-dimensional there.
                    i1 = System.Math.Min(i + 1, i2);
                    j1 = System.Math.Min(j + 1, j2);
                    dx = x - i;
                    dx2 = 1.0 - dx;
                    dy = y - j;
                    dy2 = 1.0 - dy;
                    // pix(x, y)
                    pos = i + j * imax;
                    p1 = p.pic[pos];
                    pos = i1 + j * imax;
                    p3 = p.pic[pos];
                    pos = i + j1 * imax;
                    p5 = p.pic[pos];
                    pos = i1 + j1 * imax;
                    p7 = p.pic[pos];
                    // Worked example: x = 2.25 and y = 3.5 give i = 2, j = 3, dx = 0.25 and dy =
                    // 0.5, so f = 0.75 * (0.5 * p1 + 0.5 * p5) + 0.25 * (0.5 * p3 + 0.5 * p7).
                    // With p1 = p5 = 100 and p3 = p7 = 200, f = 125.
                    f = dx2 * (dy2 * p1 + dy * p5) + dx * (dy2 * p3 + dy * p7);
                    // Adding 0.5 before the int cast rounds half up for positive results, so 125.5
                    // becomes 126.
                    p2 = (int)(f + 0.5);
                    return;
                }
                // Mode 1 uses a single tap of weight 1.0. With card = 1 and start = 0, the sample
                // is pixel (floor(x) + 1, floor(y) + 1), clamped to the last column and row. For x
                // = 2.3 and y = 4.9 it reads pixel (3, 5).
                if (mode == 1)
                {
                    // Replication
                    card = 1;
                    start = card / 2;
                    ix = (int)Math.Floor(x);
                    dx = x - ix;
                    iy = (int)Math.Floor(y);
                    dy = y - iy;
                    y_pix = iy + 1 - start;
                    x_pix = ix + 1 - start;

                    // In the x direction
                    xvalues[0] = 1.0;
                    for (j = 0; j < card; j++)
                    {
                        sum = 0;
                        for (i = 0; i < card; i++)
                        {
                            weight = xvalues[i];
                            // Clamping with Min and then Max keeps every tap within 0 to i2 and 0
                            // to j2. Taps past an edge therefore repeat the edge pixel instead of
                            // reading outside the array.
                            ix = System.Math.Min(x_pix + i, i2);
                            iy = System.Math.Min(y_pix + j, j2);
                            ix = System.Math.Max(ix, 0);
                            iy = System.Math.Max(iy, 0);
                            pos = ix + iy * imax;
                            sum = sum + p.pic[pos] * weight;
                        }
                        yvalues[j] = sum;
                    }

                    // Calculate the value of the interpolated point
                    xvalues[0] = 1.0;
                    sum = 0;
                    for (i = 0; i < card; i++)
                    {
                        weight = xvalues[i];
                        sum = sum + yvalues[i] * weight;
                    }

                    p2 = (int)(sum + 0.5);
                    return;
                }
                // Mode 2 is bilinear again, but through the generic separable path. card = 2 and
                // start = 1 give taps at floor(x) and floor(x) + 1, and the same in y, weighted by
                // intpol_bilin.
                if (mode == 2)
                {
                    // Bi-linear interpolation
                    card = 2;
                    start = card / 2;
                    ix = (int)Math.Floor(x);
                    dx = x - ix;
                    iy = (int)Math.Floor(y);
                    dy = y - iy;
                    y_pix = iy + 1 - start;
                    x_pix = ix + 1 - start;

                    //Use xvalues to hold the bilinear weights in this section
                    intpol_bilin(dx, ref xvalues);

                    // In the x direction
                    for (j = 0; j < card; j++)
                    {
                        // First pass: for each of the card source rows y_pix + j, yvalues[j]
                        // receives the x-weighted sum of card pixels from that row.
                        sum = 0.0;
                        for (i = 0; i < card; i++)
                        {
                            weight = xvalues[i];
                            ix = System.Math.Min(x_pix + i, i2);
                            iy = System.Math.Min(y_pix + j, j2);
                            ix = System.Math.Max(ix, 0);
                            iy = System.Math.Max(iy, 0);
                            pos = ix + iy * imax;
                            sum = sum + p.pic[pos] * weight;
                        }
                        yvalues[j] = sum;
                    }
                    //Use xvalues to hold the bilinear weights in this section
                    intpol_bilin(dy, ref xvalues);

                    // Calculate the value of the interpolated point
                    sum = 0.0;
                    // Second pass: xvalues now holds the y weights, refilled just above after the
                    // first pass finished, so the order of the two weight calls matters. These
                    // weights combine the row sums into one value.
                    for (i = 0; i < card; i++)
                    {
                        weight = xvalues[i];
                        sum = sum + yvalues[i] * weight;
                    }

                    p2 = (int)(sum + 0.5);
                    return;
                }
                // Mode 3 applies intpol_cubic weights over a 4 by 4 block of pixels.
                if (mode == 3)
                {
                    // Bicubic interpolation
                    card = 4;
                    // With card = 4 and start = 2, x_pix = floor(x) - 1, so the taps run from
                    // floor(x) - 1 to floor(x) + 2, two on each side of the sample point. For x =
                    // 5.4 that is columns 4 to 7.
                    start = card / 2;
                    ix = (int)Math.Floor(x);
                    dx = x - ix;
                    iy = (int)Math.Floor(y);
                    dy = y - iy;
                    y_pix = iy + 1 - start;
                    x_pix = ix + 1 - start;
                    // The weights depend only on the fractional part dx, which lies in 0 <= dx <
                    // 1.
                    intpol_cubic(dx, ref xvalues);

                    // In the x direction
                    for (j = 0; j < card; j++)
                    {
                        sum = 0;
                        for (i = 0; i < card; i++)
                        {
                            weight = xvalues[i];
                            ix = System.Math.Min(x_pix + i, i2);
                            iy = System.Math.Min(y_pix + j, j2);
                            ix = System.Math.Max(ix, 0);
                            iy = System.Math.Max(iy, 0);
                            pos = ix + iy * imax;
                            sum = sum + p.pic[pos] * weight;
                        }
                        yvalues[j] = sum;
                    }
                    intpol_cubic(dy, ref xvalues);

                    // Calculate the value of the interpolated point
                    sum = 0;
                    for (i = 0; i < card; i++)
                    {
                        weight = xvalues[i];
                        sum = sum + yvalues[i] * weight;
                    }

                    p2 = (int)(sum + 0.5);
                    return;
                }

                // Mode 4 uses intpol_spline16 weights on the same 4 by 4 tap block as mode 3.
                if (mode == 4)
                {
                    // B-Spline de degre 2 : SPLINE16
                    card = 4;
                    start = card / 2;
                    ix = (int)Math.Floor(x);
                    dx = x - ix;
                    iy = (int)Math.Floor(y);
                    dy = y - iy;
                    y_pix = iy + 1 - start;
                    x_pix = ix + 1 - start;
                    intpol_spline16(dx, ref xvalues);

                    // In the x direction
                    for (j = 0; j < card; j++)
                    {
                        sum = 0;
                        for (i = 0; i < card; i++)
                        {
                            weight = xvalues[i];
                            ix = System.Math.Min(x_pix + i, i2);
                            iy = System.Math.Min(y_pix + j, j2);
                            ix = System.Math.Max(ix, 0);
                            iy = System.Math.Max(iy, 0);
                            pos = ix + iy * imax;
                            sum = sum + p.pic[pos] * weight;
                        }
                        yvalues[j] = sum;
                    }
                    intpol_spline16(dy, ref xvalues);

                    // Calculate the value of the interpolated point
                    sum = 0;
                    for (i = 0; i < card; i++)
                    {
                        weight = xvalues[i];
                        sum = sum + yvalues[i] * weight;
                    }

                    p2 = (int)(sum + 0.5);
                    return;
                }

                // Mode 5 uses intpol_spline32 weights over 6 by 6 taps.
                if (mode == 5)
                {
                    // Spline de degre 3 : SPLINE32
                    card = 6;
                    // start = 3 gives x_pix = floor(x) - 2, so the taps run from floor(x) - 2 to
                    // floor(x) + 3. For x = 5.4 that is columns 3 to 8.
                    start = card / 2;
                    ix = (int)Math.Floor(x);
                    dx = x - ix;
                    iy = (int)Math.Floor(y);
                    dy = y - iy;
                    y_pix = iy + 1 - start;
                    x_pix = ix + 1 - start;
                    intpol_spline32(dx, ref xvalues);

                    // In the x direction
                    for (j = 0; j < card; j++)
                    {
                        sum = 0;
                        for (i = 0; i < card; i++)
                        {
                            weight = xvalues[i];
                            ix = System.Math.Min(x_pix + i, i2);
                            iy = System.Math.Min(y_pix + j, j2);
                            ix = System.Math.Max(ix, 0);
                            iy = System.Math.Max(iy, 0);
                            pos = ix + iy * imax;
                            sum = sum + p.pic[pos] * weight;
                        }
                        yvalues[j] = sum;
                    }
                    intpol_spline32(dy, ref xvalues);

                    // Calculate the value of the interpolated point
                    sum = 0;
                    for (i = 0; i < card; i++)
                    {
                        weight = xvalues[i];
                        sum = sum + yvalues[i] * weight;
                    }

                    p2 = (int)(sum + 0.5);
                    return;
                }
                // Mode 6 uses intpol_sinc over 16 by 16 taps, and card is passed to intpol_sinc as
                // well.
                if (mode == 6)
                {
                    // Sinc interpolation
                    card = 16;
                    // start = 8 gives taps from floor(x) - 7 to floor(x) + 8. Near an edge, many
                    // of these taps clamp to the same border pixel.
                    start = card / 2;
                    ix = (int)Math.Floor(x);
                    dx = x - ix;
                    iy = (int)Math.Floor(y);
                    dy = y - iy;
                    y_pix = iy + 1 - start;
                    x_pix = ix + 1 - start;
                    intpol_sinc(dx, ref xvalues, card);

                    // In the x direction
                    for (j = 0; j < card; j++)
                    {
                        sum = 0;
                        for (i = 0; i < card; i++)
                        {
                            weight = xvalues[i];
                            ix = System.Math.Min(x_pix + i, i2);
                            iy = System.Math.Min(y_pix + j, j2);
                            ix = System.Math.Max(ix, 0);
                            iy = System.Math.Max(iy, 0);
                            pos = ix + iy * imax;
                            sum = sum + p.pic[pos] * weight;
                        }
                        yvalues[j] = sum;
                    }
                    intpol_sinc(dy, ref xvalues, card);

                    // Calculate the value of the interpolated point
                    sum = 0;
                    for (i = 0; i < card; i++)
                    {
                        weight = xvalues[i];
                        sum = sum + yvalues[i] * weight;
                    }

                    p2 = (int)(sum + 0.5);
                    return;
                }
            }
            return;
        }

        // Move image by delta_x pixels in x axis (along line 'line'), with interpolation if enabled
        private void translate_line(ref IMAGE p, int line, double delta_x, bool flag_interpol)
        {
            // Shifts row line by delta_x pixels along x: output column i takes the value at source
            // x = i - delta_x from the same row. Without flag_interpol it blends the two
            // neighbouring columns linearly. With it, mode 3 here means intpol_spline32 over 6 by
            // 6 taps, which differs from mode 3 of interpol_image. Only row line of p.pic is
            // rewritten.
            int i, j, k, l, i2, j2, imax, jmax, pos, index;
            double dx, dy, x, y, f, xpix;
            int p1, p3, p5, p7;
            int card, mode, start, ix, iy, x_pix, y_pix;
            int[] tab_line;
            double sum, weight;
            double[] xvalues = new double[16];
            double[] yvalues = new double[16];

            mode = 0;
            if (flag_interpol) mode = 3;

            imax = p.imax;
            jmax = p.jmax;
            i2 = imax - 1;
            j2 = jmax - 1;

            // A new int array starts at zero, so columns whose source falls outside the row stay 0
            // in the result.
            tab_line = new int[imax];
            index = 0;
            j = line;
            for (i = 0; i < imax; i++)
            {
                xpix = (double)i;
                yvalues[0] = j;
                // Worked example: delta_x = 2.5 maps output column 5 to source x = 2.5. It maps
                // columns 0, 1 and 2 to -2.5, -1.5 and -0.5, which fail the range test and stay 0.
                // A negative delta_x shifts the other way and leaves zeros at the right end
                // instead.
                x = xpix - delta_x;
                y = yvalues[0];
                if (x >= 0 && x < imax)
                {
                    if (mode == 0)
                    {
                        // Bi-linear interpolation
                        int i_v = (int)x;
                        int j_v = (int)y;
                        int i1_v = Math.Min(i_v + 1, i2);
                        int j1_v = Math.Min(j_v + 1, j2);
                        double dx_v = x - i_v;
                        double dx2_v = 1.0 - dx_v;
                        // dy_v = 0 and dy2_v = 1 give row j1_v no weight, so f reduces to (1 - dx)
                        // * p1 + dx * p3 from row line alone. j1_v is still clamped so that the p5
                        // and p7 reads stay inside the array on the last row.
                        double dy_v = 0.0;
                        double dy2_v = 1.0;
                        // pix(x, y)
                        pos = i_v + j_v * imax;
                        p1 = p.pic[pos];
                        pos = i1_v + j_v * imax;
                        p3 = p.pic[pos];
                        pos = i_v + j1_v * imax;
                        p5 = p.pic[pos];
                        pos = i1_v + j1_v * imax;
                        p7 = p.pic[pos];
                        f = dx2_v * (dy2_v * p1 + dy_v * p5) + dx_v * (dy2_v * p3 + dy_v * p7);
                        tab_line[index] = (int)(f + 0.5);
                    }
                    else if (mode == 3)
                    {
                        // Spline de degre 3 : SPLINE32
                        card = 6;
                        // With start = 3, the horizontal taps run from floor(x) - 2 to floor(x) +
                        // 3. y is the integer row line, so the vertical taps are rows line - 2 to
                        // line + 3, clamped to the image.
                        start = card / 2;
                        ix = (int)Math.Floor(x);
                        dx = x - ix;
                        iy = (int)Math.Floor(y);
                        dy = 0.0;
                        y_pix = iy + 1 - start;
                        x_pix = ix + 1 - start;
                        intpol_spline32(dx, ref xvalues);

                        // In the x direction
                        for (k = 0; k < card; k++)
                        {
                            sum = 0;
                            for (l = 0; l < card; l++)
                            {
                                weight = xvalues[l];
                                ix = System.Math.Min(x_pix + l, i2);
                                iy = System.Math.Min(y_pix + k, j2);
                                ix = System.Math.Max(ix, 0);
                                iy = System.Math.Max(iy, 0);
                                pos = ix + iy * imax;
                                sum = sum + p.pic[pos] * weight;
                            }
                            yvalues[k] = sum;
                        }
                        // The vertical weights come from intpol_spline32 at a fractional offset of
                        // 0.0 and mix the six row sums. Rows other than line contribute whatever
                        // weight that routine gives at 0.0.
                        intpol_spline32(dy, ref xvalues);

                        // Calculate the value of the interpolated point
                        sum = 0;
                        for (l = 0; l < card; l++)
                        {
                            weight = xvalues[l];
                            sum = sum + yvalues[l] * weight;
                        }

                        tab_line[index] = (int)(sum + 0.5);
                    }
                }
                // index advances for every column, including skipped ones, so it always equals i.
                index++;
            }

            // Sauvegarde résultat
            for (i = 0; i < imax; i++)
            {
                // The row is written back only after all its columns are computed, because the
                // taps read p.pic, including row line itself. Writing each value as soon as it was
                // produced would feed already-shifted pixels into later columns.
                pos = line * imax + i;
                p.pic[pos] = tab_line[i];
            }
        }
    }
}
