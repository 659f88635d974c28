/*
 * Loads FITS images and spectra through FileIO, processes them with Processing helpers and the
 * numeric routines below, and writes the results back with writeFits32 or SauveSpectreFits, adding
 * progress lines to a TextBox and calling Application.DoEvents so the form can repaint. The class
 * keeps no state between calls: each public method creates its own FileIO, so file names built
 * from path, a base name and Global.FITS are the only link between steps. The disk methods find
 * the limb where pixels cross a threshold and fit a circle with arc_center, which the detection,
 * drawing and cregister methods share. pregister crops frames to a power-of-two square and
 * measures shifts with _fcorrel2, which chains tfd, frecpol, fpolrec, tfi and fpermut. The rest
 * covers unsharp masking, an Airy pattern generator, and sinc resampling and Fourier modulus of
 * one-dimensional spectra.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Has no fields; every method works only on locals and its arguments, so the methods can be
    /// called in any order.
    /// </summary>
    class Processing3
    {
        // Masquer le centre du disque d'une image
        public bool fill_disk1(string path, string nom_in, string nom_out, double xc, double yc, double r, ref FITS_2D header, TextBox txtOut)
        {
            // Blanks the inside of a circle of radius r centred on (xc, yc), given in 1-based
            // pixel coordinates, and writes the result to nom_out. The edge of the blanked zone is
            // softened by blurring the mask, so pixels near the circle are dimmed rather than cut.
            int i, j, k;
            double x, y, d;
            try
            {
                // Charger l'image
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();
                string ext;

                // The fields start cleared. The code below relies on LoadImage filling pic, imax
                // and jmax through the ref parameter, and header is loaded alongside so the output
                // carries the input's keywords.
                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // Names are plain concatenations, so path must already end with a directory
                // separator: path dir\ and nom_in img read dir\img followed by the Global.FITS
                // suffix.
                ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                int imax, jmax;
                imax = buffer.imax;
                jmax = buffer.jmax;

                k = 0;
                // Moves the centre to 0-based indices to match j and i below: a caller's xc = 100
                // refers to column index 99.
                xc--;
                yc--;

                // bloc keeps the original pixels, because buffer.pic is about to be overwritten
                // with the mask and then blurred by gauss_filter.
                int[] bloc = new int[imax * jmax];
                buffer.pic.CopyTo(bloc, 0);
                // Row-major walk: i is the row, j the column, and k equals i*imax + j at each
                // step.
                for (i = 0; i < jmax; i++)
                {
                    for (j = 0; j < imax; j++)
                    {
                        x = j - xc;
                        y = i - yc;
                        d = Math.Sqrt(x * x + y * y);

                        // Pixels strictly inside the circle get 0; the boundary and outside get
                        // 10000. Example: centre (49, 49) after the decrement and r = 10; pixel j
                        // = 59, i = 49 has d = 10, which is not below r, so it gets 10000.
                        if (d < r)
                            buffer.pic[k] = 0;
                        else
                            buffer.pic[k] = 10000;
                        k++;
                    }
                }

                // Blurring the 0/10000 step with sigma 1.0 gives intermediate mask values over a
                // few pixels around the circle, which become fractional weights below.
                pro.gauss_filter(ref buffer, 1.0);

                // image masquée sortante
                k = 0;
                for (i = 0; i < jmax; i++)
                {
                    for (j = 0; j < imax; j++)
                    {
                        // The mask acts as a weight out of 10000: 10000 keeps the pixel, 5000
                        // halves it, 0 clears it. Example: original 2000 with blurred mask 2500
                        // gives 2000*2500/10000 = 500. The int cast truncates toward zero.
                        bloc[k] = (int)((double)bloc[k] * buffer.pic[k] / 10000.0);
                        k++;
                    }
                }

                // The results go back into buffer.pic so writeFits32 writes the masked data with
                // the dimensions and header loaded from the input.
                bloc.CopyTo(buffer.pic, 0);

                // Sauvegarde 
                ext = path + nom_out + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;
            }
            catch (Exception e)
            {
                // The exception text is shown and control then reaches the final return true;
                // false comes only from a LoadImage or writeFits32 call that returns false.
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // Masquer l'extérieur du disque d'une image
        public bool fill_disk2(string path, string nom_in, string nom_out, double xc, double yc, double r, ref FITS_2D header, TextBox txtOut)
        {
            // Same steps as fill_disk1 with the mask inverted: the disk of radius r around the
            // 1-based centre (xc, yc) is kept and everything outside it is cleared, with a blurred
            // transition at the edge.
            int i, j, k;
            double x, y, d;
            try
            {
                // Charger l'image
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();
                string ext;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                int imax, jmax;
                imax = buffer.imax;
                jmax = buffer.jmax;

                k = 0;
                xc--;
                yc--;

                int[] bloc = new int[imax * jmax];
                buffer.pic.CopyTo(bloc, 0);
                for (i = 0; i < jmax; i++)
                {
                    for (j = 0; j < imax; j++)
                    {
                        x = j - xc;
                        y = i - yc;
                        d = Math.Sqrt(x * x + y * y);

                        // The boundary and outside get weight 0, the inside 10000. After the blur,
                        // the product below keeps the disk and fades its surroundings.
                        if (d >= r)
                            buffer.pic[k] = 0;
                        else
                            buffer.pic[k] = 10000;
                        k++;
                    }
                }

                pro.gauss_filter(ref buffer, 1.0);

                // image masquée sortante
                k = 0;
                for (i = 0; i < jmax; i++)
                {
                    for (j = 0; j < imax; j++)
                    {
                        // Example: a pixel just outside the edge whose blurred mask reads 3000
                        // keeps 30% of its value; wherever the mask stays 0 the pixel becomes 0.
                        bloc[k] = (int)((double)bloc[k] * buffer.pic[k] / 10000.0);
                        k++;
                    }
                }

                bloc.CopyTo(buffer.pic, 0);

                // Sauvegarde 
                ext = path + nom_out + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }
                
        // Détecter le cercle du disque d'une image 
        public bool appel_center(string path, string nom_in, int level, ref FITS_2D header, TextBox txtOut)
        {
            // Loads one image, fits a circle to the disk edge over the whole frame using the
            // caller's threshold level, and reports the centre and radius in txtOut; nothing is
            // written to disk.
            try
            {
                // Charger l'image
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();
                string ext;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // Charger l'image
                ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                // Calcul du centre
                int x1, y1, x2, y2;

                // The window is the full frame in 1-based inclusive coordinates, which is exactly
                // the largest window that arc_center's bounds check accepts.
                x1 = 1;
                y1 = 1;
                x2 = buffer.imax;
                y2 = buffer.jmax;

                double xc = 0.0;
                double yc = 0.0;
                double radius = 0.0;

                // When arc_center returns false it has already shown its own warning; nothing is
                // printed and the method still returns true.
                if (arc_center(buffer, x1, y1, x2, y2, level, ref xc, ref yc, ref radius))
                {
                    // The custom format .00 gives two decimals and no forced integer digit, so 0.5
                    // prints as .50 and 123.456 as 123.46; the decimal separator follows the
                    // current culture.
                    string ligne = "XC = " + (xc + 0.0).ToString(".00")
                        + " - YC = " + (yc + 0.0).ToString(".00")
                        + " - R = " + (radius + 0.0).ToString(".00");

                    // Appending text and then moving the caret to the end with ScrollToCaret keeps
                    // the newest line visible. Application.DoEvents lets the form repaint while
                    // this synchronous work runs on the UI thread.
                    txtOut.Text = txtOut.Text + ligne + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();                   
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // Détecter et dessiner le cercle du disque d'une image 
        public bool appel_center2(string path, string nom_in, string nom_out, int level, ref FITS_2D header, TextBox txtOut)
        {
            // Runs the same detection as appel_center, then traces the fitted circle into the
            // image and saves it under nom_out.
            double r, x, y;
            try
            {
                // Charger l'image
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();
                string ext;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // Charger l'image
                ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                // Calcul du centre
                int x1, y1, x2, y2;

                x1 = 1;
                y1 = 1;
                x2 = buffer.imax;
                y2 = buffer.jmax;

                double xc = 0.0;
                double yc = 0.0;
                double radius = 0.0;

                if (arc_center(buffer, x1, y1, x2, y2, level, ref xc, ref yc, ref radius))
                {
                    string ligne = "XC = " + (xc + 0.0).ToString(".00")
                        + " - YC = " + (yc + 0.0).ToString(".00")
                        + " - R = " + (radius + 0.0).ToString(".00");

                    txtOut.Text = txtOut.Text + ligne + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }

                // Dessiner le cercle
                for (r = 0.0; r <= 360.6; r += 0.5)
                {
                    // The angle r steps in degrees from 0 to 360.5 by 0.5, giving 722 samples.
                    // 0.0174532 converts degrees to radians, sine drives x and cosine drives y, so
                    // r = 0 lands at (xc, yc + radius). If arc_center failed, the centre and
                    // radius are still 0, every sample maps to index -1 and is skipped, and the
                    // input is saved unchanged.
                    x = radius * Math.Sin(0.0174532 * r) + xc;
                    y = radius * Math.Cos(0.0174532 * r) + yc;

                    int xi, yi, index;

                    // Adding 0.5 before the int cast rounds non-negative coordinates to the
                    // nearest integer, and subtracting 1 turns the 1-based fitted centre into a
                    // 0-based index. Example: x = 10.6 gives 11, which is column 10.
                    xi = ((int)(x + 0.5)) - 1;
                    yi = ((int)(y + 0.5)) - 1;
                    // Samples off the frame are skipped, so a circle that extends past an edge is
                    // drawn only where it falls inside.
                    if ((xi < 0) || (xi >= buffer.imax) || (yi < 0) || (yi >= buffer.jmax))
                        continue;

                    index = xi + (int)(buffer.imax * yi);

                    // Overwrites the pixel with the fixed marker value 262140; samples that land
                    // on the same pixel simply write it again.
                    buffer.pic[index] = 262140;
                }

                // Sauvegarder l'image
                ext = path + nom_out + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // Détecter et dessiner le cercle du disque d'une image 
        public bool appel_center3(string path, string nom_in, string nom_out, ref FITS_2D header, TextBox txtOut)
        {
            // Works like appel_center2, but chooses the threshold itself and shrinks the search
            // window by a 3-pixel border on each side.
            double r, x, y;
            try
            {
                // Charger l'image
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();
                string ext;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // Charger l'image
                ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                // Calcul du centre
                int x1, y1, x2, y2, level;

                level = 0;
                // GetMax2 returns its result through level. A fifth of it, by integer division,
                // becomes the crossing threshold, so a result of 20003 gives 4000.
                pro.GetMax2(buffer, ref level);
                level = level / 5;

                x1 = 1;
                y1 = 1;
                x2 = buffer.imax;
                y2 = buffer.jmax;

                // Trims 3 pixels from every side. A 512-pixel-wide frame is scanned over columns 4
                // to 509, so crossings in the outer 3 pixels are not collected.
                x1 = x1 + 3;
                x2 = x2 - 3;
                y1 = y1 + 3;
                y2 = y2 - 3;


                double xc = 0.0;
                double yc = 0.0;
                double radius = 0.0;

                if (arc_center(buffer, x1, y1, x2, y2, level, ref xc, ref yc, ref radius))
                {
                    string ligne = "XC = " + (xc + 0.0).ToString(".00")
                        + " - YC = " + (yc + 0.0).ToString(".00")
                        + " - R = " + (radius + 0.0).ToString(".00");

                    txtOut.Text = txtOut.Text + ligne + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }

                // Dessiner le cercle
                for (r = 0.0; r <= 360.6; r += 0.5)
                {
                    x = radius * Math.Sin(0.0174532 * r) + xc;
                    y = radius * Math.Cos(0.0174532 * r) + yc;

                    int xi, yi, index;

                    xi = ((int)(x + 0.5)) - 1;
                    yi = ((int)(y + 0.5)) - 1;
                    if ((xi < 0) || (xi >= buffer.imax) || (yi < 0) || (yi >= buffer.jmax))
                        continue;

                    index = xi + (int)(buffer.imax * yi);

                    buffer.pic[index] = 262140;
                }

                // Sauvegarder l'image
                ext = path + nom_out + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // Calcul d'un polynôme de correction X0
        public bool poly_line(string path, string nom_in, int x1, int y1, int x2, int y2, ref double A0, ref double A1, ref double A2, bool flag_interpol, ref FITS_2D header, TextBox txtOut)
        {
            // Traces a dark curve through a window: in each row it takes the column of the
            // smallest non-zero pixel and fits the column as a quadratic of the row. It then
            // shifts every image row so the curve lines up with its mid-image position, writes
            // check2 (corrected) and check (curve trace) under path, and returns the coefficients
            // through A0, A1 and A2.
            try
            {
                // flag_corr is fixed to true here, so the row-by-row shift below always runs.
                bool flag_corr = true;

                // Charger l'image
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();
                string ext;

                txtOut.Text = txtOut.Text + "Start..." + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // Charger l'image
                ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                // Réordonner les points
                int z;

                // Orders the corners so x1 <= x2 and y1 <= y2; callers may pass the two points in
                // either order.
                if (x1 > x2)
                {
                    z = x1;
                    x1 = x2;
                    x2 = z;
                }
                if (y1 > y2)
                {
                    z = y1;
                    y1 = y2;
                    y2 = z;
                }

                // Fenêtre de recherche
                if (x1 < 1)
                    x1 = 1;
                // Together with the x1 clamp above, this pulls the window edges into the 1-based
                // frame: an x2 above imax becomes imax, and a y2 above jmax becomes jmax.
                if (x2 > buffer.imax)
                    x2 = buffer.imax;
                if (y1 < 1)
                    y1 = 1;
                if (y2 > buffer.jmax)
                    y2 = buffer.jmax;

                // Contrôle des coordonnées de la loupe
                int imax, jmax, size_x, size_y;

                imax = buffer.imax;
                jmax = buffer.jmax;

                size_x = x2 - x1 + 1;
                size_y = y2 - y1 + 1;

                // Rejects a window that would index outside the pixel array, with a warning in the
                // language selected by Global.LANGUE.
                if ((size_x > imax) || (size_y > jmax) || (x2 > imax) || (y2 > jmax)
                    || (x1 < 1) || (y1 < 1))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Fenêtre incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Incorrect window.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }

                // Centroïdes
                double[] x = new double[size_y];
                double[] y = new double[size_y];
                double[] b = new double[size_y];

                int i = 0, j, k, bloc, point, xmin;

                for (j = y1 - 1; j < y2; j++)
                {
                    bloc = j * imax;

                    // point starts at 565000, so any smaller non-zero pixel replaces it, and zero
                    // pixels are ignored. If a row has no eligible pixel, xmin stays 0 and the
                    // sample still enters the fit at column 0.
                    point = 565000;
                    xmin = 0;

                    for (k = x1 - 1; k < x2; k++)
                    {
                        int val = buffer.pic[bloc + k];

                        if (val == 0)
                            continue;
                        if (val < point)
                        {
                            point = val;
                            xmin = k;
                        }
                    }

                    // Both coordinates are 0-based, because k and j are array indices. Every
                    // sample has weight 1.0.
                    x[i] = xmin;
                    y[i] = j;
                    b[i] = 1.0;
                    i++;
                }

                int nmax = i;

                // Moindres carrés
                int order = 2;
                // order 2 asks fitPoly for a quadratic. c has five slots, all zeroed first, and
                // the trace below evaluates up to c[4], so those extra slots add nothing unless
                // they are filled.
                double[] c = new double[5];
                double stdev = 0.0;
                MathLib math = new MathLib();

                c[4] = c[3] = c[2] = c[1] = c[0] = 0.0;
                // The fit treats the row y as the variable and the column x as the value; stdev
                // receives the spread that is printed as RMS.
                math.fitPoly(nmax, order, y, x, b, c, ref stdev);

                // The reference column is the fitted curve at the middle row. jmax / 2 is integer
                // division, so jmax = 301 uses row 150.
                double v = (jmax / 2);
                double ref0 = c[0] + (v * c[1]) + (v * v * c[2]);

                // Correction
                int length;
                if (flag_corr)
                {
                    for (length = 0; length < jmax; length++)
                    {
                        double jj = (double)(length);
                        // Each row is shifted by the distance from its fitted column to the
                        // reference. Example: c0 = 100, c1 = 0, c2 = 1e-4 and jmax = 200 give ref0
                        // = 101; row 0 has xx = 100 and value = 1, and row 100 has value 0.
                        double xx = c[0] + jj * c[1] + jj * jj * c[2];
                        double value = ref0 - xx;

                        // translate_line22 gets buffer by ref and the row index, so the rows are
                        // corrected in place one after another; flag_interpol is passed through
                        // unchanged.
                        pro.translate_line22(ref buffer, length, value, flag_interpol);
                    }
                }

                // The corrected image is saved under the fixed name check2 in path, replacing any
                // earlier file of that name.
                ext = path + "check2" + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;

                // Affichage de la correction
                int length2 = buffer.imax * buffer.jmax;
                int[] bloc2 = new int[length2];
                int l, pos_offset, m;
                double yy, x_curve, result;

                for (l = 0; l < jmax; l++)
                {
                    pos_offset = l * imax;

                    for (m = 0; m < imax; m++)
                    {
                        yy = l;

                        x_curve = c[0] + yy * c[1] + yy * yy * c[2]
                            + yy * yy * yy * c[3] + yy * yy * yy * yy * c[4];

                        result = x_curve + 0.5;

                        // result is tested before the cast, so only columns 0 to imax - 1 are
                        // marked; a row where the curve leaves the frame stays blank.
                        if ((result >= 0.0) && (result < imax))
                            bloc2[pos_offset + (int)result] = 262540;
                    }
                }

                // From here buffer holds only the curve trace, which is saved as check; the
                // corrected pixels exist only in check2.
                bloc2.CopyTo(buffer.pic, 0);

                ext = path + "check" + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;

                // The coefficients describe column = A0 + A1*row + A2*row² with a 0-based row and
                // column. A0 is printed with one decimal, and A1 and A2 in scientific form such as
                // 1.234E-04.
                A0 = c[0];
                A1 = c[1];
                A2 = c[2];
                string texte = "A0 = " + ((double)c[0]).ToString("0.0") + Environment.NewLine;
                texte = texte + "A1 = " + ((double)c[1]).ToString("0.000E00") + Environment.NewLine;
                texte = texte + "A2 = " + ((double)c[2]).ToString("0.000E00") + Environment.NewLine;
                texte = texte + "RMS = " + ((double)stdev).ToString("0.000") + Environment.NewLine;
                txtOut.Text = txtOut.Text + texte;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // Here an exception makes the method return false.
                MessageBox.Show("Erreur : " + e);
                return false;
            }

            return true;
        }

        // Recentrage d'une série d'images sur le centre du disque
        public bool cregister(string path, string nom_in, string nom_out, int level, bool interpolateur, int nombre, ref FITS_2D header, TextBox txtOut)
        {
            // Recentres a numbered series nom_in1 to nom_inN. The disk centre found in image 1 is
            // the reference, each later image is translated by the gap between that reference and
            // its own centre, and every image is written as nom_out plus the same index.
            try
            {
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // Lire l'entête de la première image
                string ext = path + nom_in + "1" + Global.FITS;
                // Only the header of image 1 is read, to size the full-frame window that is then
                // reused for every image of the series.
                if (!fio.readFitsHeader(ext, ref buffer))
                    return false;

                int x1, y1, x2, y2;

                x1 = 1;
                y1 = 1;
                x2 = buffer.imax;
                y2 = buffer.jmax;

                double xc_ref = 0.0;
                double yc_ref = 0.0;

                // Boucle sur les images
                for (int kk = 1; kk <= nombre; kk++)
                {
                    // File numbers have no padding: nom_in followed by 1, 2, and so on up to 10
                    // and beyond.
                    string ext1 = path + nom_in + kk.ToString() + Global.FITS;
                    if (!fio.LoadImage(ext1, ref buffer, ref header))
                        return false;

                    double xc = 0.0;
                    double yc = 0.0;
                    double radius = 0.0;

                    // Image 1 only sets the reference centre and is written unchanged.
                    if (kk == 1)
                    {
                        // Centre de référence
                        if (!arc_center(buffer, x1, y1, x2, y2, level, ref xc_ref, ref yc_ref, ref radius))
                            break;
                    }
                    else
                    {
                        // A failed detection breaks out of the loop: images already written stay,
                        // later ones are skipped, and the method still returns true.
                        if (!arc_center(buffer, x1, y1, x2, y2, level, ref xc, ref yc, ref radius))
                            break;

                        // The shift is the reference minus the current centre; the radius is not
                        // used. Example: reference (250.3, 240.0) and current (248.1, 241.5) give
                        // dx = 2.2 and dy = -1.5.
                        double dx = xc_ref - xc;
                        double dy = yc_ref - yc;

                        pro.translate_interpol(dx, dy, interpolateur, ref buffer);
                    }

                    string ext2 = path + nom_out + kk.ToString() + Global.FITS;

                    txtOut.Text = txtOut.Text + ext1 + " ---> " + ext2 + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    if (!fio.writeFits32(ext2, buffer, header))
                        return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // Calcul du centre circulaire
        private bool arc_center(IMAGE buffer, int x1, int y1, int x2, int y2, int level, ref double xc, ref double yc, ref double radius)
        {
            // Fits a circle to the boundary between pixels at or above level and pixels below it,
            // inside a 1-based inclusive window. Each row is scanned left to right, and wherever a
            // pixel's state differs from the one before, its 1-based position is stored. The
            // stored points feed a least-squares circle whose centre and radius are returned
            // through the ref arguments. Every failure shows a warning and returns false, leaving
            // the outputs as they were.
            int first;
            int i, j;
            int pointx, nmax;
            // Capacity for edge points; once 28192 points are stored, any further crossing makes
            // the fit fail.
            int max = 28192;
            int imax, jmax;

            first = 0;

            imax = buffer.imax;
            jmax = buffer.jmax;

            // Réordonner les points
            int z;

            // Orders the corners. buffer is only read in this method.
            if (x1 > x2)
            {
                z = x1;
                x1 = x2;
                x2 = z;
            }
            if (y1 > y2)
            {
                z = y1;
                y1 = y2;
                y2 = z;
            }

            // Contrôle des coordonnées de la loupe
            int size_x, size_y;

            size_x = x2 - x1 + 1;
            size_y = y2 - y1 + 1;

            // Rejects windows that reach outside the frame; x1 = 1 with x2 = imax, and y1 = 1 with
            // y2 = jmax, is the largest window accepted.
            if ((size_x > imax) || (size_y > jmax) || (x2 > imax) || (y2 > jmax)
                || (x1 < 1) || (y1 < 1))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Fenêtre incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Incorrect window.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Tableau des bords
            int[] x = new int[max];
            int[] y = new int[max];

            pointx = 0;

            // Example with level 1000 and a row 0, 0, 5000, 5000, 0: the first pixel sets first =
            // 0, index 2 switches to 1 and stores column 3, and index 4 switches back and stores
            // column 5. A rising edge is recorded at the first bright pixel and a falling edge at
            // the first dark one.
            for (j = y1 - 1; j < y2; j++)
            {
                int bloc = j * imax;

                for (i = x1 - 1; i < x2; i++)
                {
                    int point = buffer.pic[bloc + i];

                    // The first pixel of each row only sets the starting state, so no crossing is
                    // recorded between the end of one row and the start of the next.
                    if (i == (x1 - 1))
                    {
                        if (point >= level)
                            first = 1;
                        else
                            first = 0;
                    }
                    else
                    {
                        int point2;
                        if (point >= level)
                            point2 = 1;
                        else
                            point2 = 0;

                        if (point2 != first)
                        {
                            // The capacity is checked before storing, so at most 28192 points are
                            // kept and the method fails rather than drop crossings.
                            if (pointx >= max)
                            {
                                if (Global.LANGUE == "FR")
                                    MessageBox.Show("Fenêtre trop grande.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                else
                                    MessageBox.Show("Window too big.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                return false;
                            }
                            x[pointx] = i + 1;
                            y[pointx] = j + 1;
                            pointx++;

                            first = point2;
                        }
                    }
                }
            }

            nmax = pointx;

            // At least three points are needed to define a circle.
            if (nmax < 3)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Fenêtre trop petite.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Window too small.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Calcul de X0, Y0 RAYON            
            double sumx = 0.0;
            double sumy = 0.0;
            double u = 0.0;
            double v = 0.0;
            double w = 0.0;
            double p = 0.0;
            double q = 0.0;
            double sumxcube = 0.0;
            double sumycube = 0.0;

            i = 0;

            // Accumulates the sums of x, y, x², y², xy, x²y, xy², x³ and y³ over all points; the
            // solution below uses only these sums, so the points are read once.
            while (i < nmax)
            {
                double xi = x[i];
                double yi = y[i];

                sumx = sumx + xi;
                sumy = sumy + yi;
                u = u + xi * xi;
                v = v + yi * yi;
                w = w + xi * yi;
                p = p + xi * xi * yi;
                q = q + xi * yi * yi;
                sumxcube = sumxcube + xi * xi * xi;
                sumycube = sumycube + yi * yi * yi;

                i = i + 1;
            }

            // ZERO DES DERIVEES PARTIELLES
            double a11 = 2.0 * (sumx * sumx - nmax * u);
            // The zeroed partial derivatives give a 2x2 linear system in the centre (a, b): a11*a
            // + a12*b = b1 and a21*a + a22*b = b2. It is solved below by Cramer's rule with
            // determinant c3.
            double a12 = 2.0 * (sumx * sumy - nmax * w);
            double a21 = a12;
            double a22 = 2.0 * (sumy * sumy - nmax * v);
            double b1 = u * sumx - nmax * sumxcube + sumx * v - nmax * q;
            double b2 = u * sumy - nmax * sumycube + sumy * v - nmax * p;
            double b3 = b1 * a22 - b2 * a12;
            double c3 = a11 * a22 - a21 * a12;
            // c3 is zero for degenerate points, for example when every crossing lies in one row:
            // then all y are equal, a12 and a22 both vanish, and so does the determinant.
            if (c3 == 0.0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur interne.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Internal error.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The x centre is taken half a pixel below the solved value, while y is used as
            // solved; the radius below is measured from this shifted point.
            double xcu = b3 / c3 - 0.5;

            b3 = a11 * b2 - a21 * b1;
            double ycu = b3 / c3;

            // The radius is the root mean square distance from the stored points to (xcu, ycu),
            // written in terms of the sums: sum((x - xcu)² + (y - ycu)²) / nmax.
            double ray = Math.Sqrt((u - 2.0 * sumx * xcu + nmax * xcu * xcu + v - 2.0 * sumy * ycu + nmax * ycu * ycu) / nmax);

            xc = xcu;
            yc = ycu;
            radius = ray;

            return true;
        }

        // Calcul du centre Circulaire
        private bool arc_center_line(string path, ref FITS_2D header, IMAGE buffer, int x1, int y1, int x2, int y2, ref double xc, ref double yc, ref double radius, ref double residu)
        {
            // Charger l'image
            Processing pro = new Processing();
            // Variant that takes the column of the smallest non-zero pixel in each window row as
            // an edge point. It writes a diagnostic image to check2 under path, fits the same
            // circle as arc_center, and also returns residu, the sum of squared radial deviations.
            FileIO fio = new FileIO();

            int  z, i, j;
            int pointx, nmax;
            int max = 28192;
            int imax, jmax;

            // Réordonner les points
            if (x1 > x2)
            {
                z = x1;
                x1 = x2;
                x2 = z;
            }
            if (y1 > y2)
            {
                z = y1;
                y1 = y2;
                y2 = z;
            }

            imax = buffer.imax;
            jmax = buffer.jmax;

            // Contrôle des coordonnées de la loupe
            int size_x, size_y;

            size_x = x2 - x1 + 1;
            size_y = y2 - y1 + 1;

            if ((size_x > imax) || (size_y > jmax) || (x2 > imax) || (y2 > jmax)
                || (x1 < 1) || (y1 < 1))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Fenêtre incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Incorrect window.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Tableau des bords
            int[] x = new int[max];
            int[] y = new int[max];

            // bloc2 starts at zero and gets a marker at each chosen point, then is copied over the
            // image for the check2 output.
            int[] bloc2 = new int[buffer.imax * buffer.jmax];

            pointx = 0;

            for (j = y1 - 1; j < y2; j++)
            {
                int bloc = j * imax;

                // Running minimum; any non-zero pixel below it replaces it. Zero pixels are
                // skipped, and a row with no eligible pixel keeps xmin = 0.
                int point = 565000;
                int xmin = 0;

                for (i = x1 - 1; i < x2; i++)
                {
                    int value = buffer.pic[bloc + i];

                    if (value == 0)
                        continue;

                    if (value < point)
                    {
                        point = value;
                        xmin = i;
                    }
                }

                // The stored coordinates add both 1 and the window corner to absolute 0-based
                // indices: with x1 = 1, a minimum at index 9 is stored as column 11, and row index
                // 4 with y1 = 1 as row 6. Exactly one point is stored per window row.
                x[pointx] = xmin + 1 + x1;
                y[pointx] = j + 1 + y1;
                pointx++;

                // Creer l'image des bords
                int index = j * buffer.imax + xmin;

                // The marker goes at the unshifted 0-based position xmin in row j.
                bloc2[index] = 262140;
            }

            // IMAGE is a struct, so the copy held in buffer shares its pic array with the caller;
            // this CopyTo replaces the caller's pixels with the marker image.
            bloc2.CopyTo(buffer.pic, 0);

            // Inversion X
            pro.Mirrorx(buffer);

            // The diagnostic image is written before the point count is checked, so it exists even
            // when the fit then fails.
            string ext = path + "check2" + Global.FITS;
            if (!fio.writeFits32(ext, buffer, header))
                return false;

            nmax = pointx;

            if (nmax < 3)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Fenêtre trop petite.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Window too small.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Calcul de X0, Y0 RAYON            
            double sumx = 0.0;
            double sumy = 0.0;
            double u = 0.0;
            double v = 0.0;
            double w = 0.0;
            double p = 0.0;
            double q = 0.0;
            double sumxcube = 0.0;
            double sumycube = 0.0;

            i = 0;

            while (i < nmax)
            {
                double xi = x[i];
                double yi = y[i];

                sumx = sumx + xi;
                sumy = sumy + yi;
                u = u + xi * xi;
                v = v + yi * yi;
                w = w + xi * yi;
                p = p + xi * xi * yi;
                q = q + xi * yi * yi;
                sumxcube = sumxcube + xi * xi * xi;
                sumycube = sumycube + yi * yi * yi;

                i = i + 1;
            }

            // ZERO DES DERIVEES PARTIELLES
            double a11 = 2.0 * (sumx * sumx - nmax * u);
            double a12 = 2.0 * (sumx * sumy - nmax * w);
            double a21 = a12;
            double a22 = 2.0 * (sumy * sumy - nmax * v);
            double b1 = u * sumx - nmax * sumxcube + sumx * v - nmax * q;
            double b2 = u * sumy - nmax * sumycube + sumy * v - nmax * p;
            double b3 = b1 * a22 - b2 * a12;
            double c3 = a11 * a22 - a21 * a12;
            if (c3 == 0.0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur interne.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Internal error.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            double xcu = b3 / c3 - 0.5;

            b3 = a11 * b2 - a21 * b1;
            double ycu = b3 / c3;

            double ray = Math.Sqrt((u - 2.0 * sumx * xcu + nmax * xcu * xcu + v - 2.0 * sumy * ycu + nmax * ycu * ycu) / nmax);

            xc = xcu;
            yc = ycu;
            radius = ray;

            // Calcul du residu
            double res = 0.0;

            // residu sums (distance to centre minus radius)² over all points, measured from the
            // shifted centre; 0 means every point lies on the circle.
            for (i = 0; i < nmax; i++)
            {
                double xx = x[i];
                double yy = y[i];

                double rr = Math.Sqrt(Math.Pow(xx - xc, 2.0) + Math.Pow(yy - yc, 2.0));

                res = res + Math.Pow(rr - radius, 2.0);
            }

            residu = res;

            return true;
        }

        // Calcul du centre Cyclique
        private bool arc_center_line(IMAGE buffer, int x1, int y1, int x2, int y2, ref double xc, ref double yc, ref double radius, ref double residu)
        {
            // Charger l'image
            Processing pro = new Processing();
            // Same fit as the overload above, without the diagnostic image or any file output. The
            // points are the 1-based positions of each row's smallest non-zero pixel, and residu
            // is again the sum of squared radial deviations.
            FileIO fio = new FileIO();

            int i, j, nmax;
            int z;
            int max = 28192;
            int imax, jmax;

            // Réordonner les points
            if (x1 > x2)
            {
                z = x1;
                x1 = x2;
                x2 = z;
            }
            if (y1 > y2)
            {
                z = y1;
                y1 = y2;
                y2 = z;
            }

            imax = buffer.imax;
            jmax = buffer.jmax;

            // Contrôle des coordonnées de la loupe
            int size_x, size_y;

            size_x = x2 - x1 + 1;
            size_y = y2 - y1 + 1;

            if ((size_x > imax) || (size_y > jmax) || (x2 > imax) || (y2 > jmax)
                || (x1 < 1) || (y1 < 1))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Fenêtre incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Incorrect window.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Tableau des bords
            int[] x = new int[max];
            int[] y = new int[max];

            int pointx = 0;

            for (j = y1 - 1; j < y2; j++)
            {
                int bloc = j * imax;

                int point = 565000;
                int xmin = 0;

                for (i = x1 - 1; i < x2; i++)
                {
                    int value = buffer.pic[bloc + i];

                    if (value == 0)
                        continue;

                    if (value < point)
                    {
                        point = value;
                        xmin = i;
                    }
                }

                // Here the stored coordinates are only shifted to 1-based: index 9 in row 4
                // becomes (10, 5).
                x[pointx] = xmin + 1;
                y[pointx] = j + 1;
                pointx++;
            }

            nmax = pointx;

            if (nmax < 3)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Fenêtre trop petite.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Window too small.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Calcul de X0, Y0 RAYON            
            double sumx = 0.0;
            double sumy = 0.0;
            double u = 0.0;
            double v = 0.0;
            double w = 0.0;
            double p = 0.0;
            double q = 0.0;
            double sumxcube = 0.0;
            double sumycube = 0.0;

            i = 0;

            while (i < nmax)
            {
                double xi = x[i];
                double yi = y[i];

                sumx = sumx + xi;
                sumy = sumy + yi;
                u = u + xi * xi;
                v = v + yi * yi;
                w = w + xi * yi;
                p = p + xi * xi * yi;
                q = q + xi * yi * yi;
                sumxcube = sumxcube + xi * xi * xi;
                sumycube = sumycube + yi * yi * yi;

                i = i + 1;
            }

            // ZERO DES DERIVEES PARTIELLES
            double a11 = 2.0 * (sumx * sumx - nmax * u);
            double a12 = 2.0 * (sumx * sumy - nmax * w);
            double a21 = a12;
            double a22 = 2.0 * (sumy * sumy - nmax * v);
            double b1 = u * sumx - nmax * sumxcube + sumx * v - nmax * q;
            double b2 = u * sumy - nmax * sumycube + sumy * v - nmax * p;
            double b3 = b1 * a22 - b2 * a12;
            double c3 = a11 * a22 - a21 * a12;
            if (c3 == 0.0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur interne.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Internal error.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            double xcu = b3 / c3 - 0.5;

            b3 = a11 * b2 - a21 * b1;
            double ycu = b3 / c3;

            double ray = Math.Sqrt((u - 2.0 * sumx * xcu + nmax * xcu * xcu + v - 2.0 * sumy * ycu + nmax * ycu * ycu) / nmax);

            xc = xcu;
            yc = ycu;
            radius = ray;

            // Calcul du residu
            double res = 0.0;

            for (i = 0; i < nmax; i++)
            {
                double xx = x[i];
                double yy = y[i];

                double rr = Math.Sqrt(Math.Pow(xx - xc, 2.0) + Math.Pow(yy - yc, 2.0));

                res = res + Math.Pow((rr - radius), 2.0);
            }

            residu = res;

            return true;
        }

        // TFD conjugue alglib
        private void tfd(double[] real_in, double[] imag_in, double[] real_out, double[] imag_out, int puissance)
        {
            // Two-dimensional transform of a square row-major array of side 2^puissance: first
            // every column, then every row, each through faFFT with flag 1. Each pass divides by
            // the side length, so the total scale is 1/side²; puissance 8 gives side 256 and an
            // overall factor of 1/65536.
            int i, j;

            MathUtil mac = new MathUtil();

            int largeur = (int)Math.Pow(2.0, (double)puissance);
            double dim = (double)largeur;

            double[] x = new double[largeur];
            double[] y = new double[largeur];

            // Selon les x
            for (i = 0; i < largeur; i++)
            {
                // Gathers column i by stepping the index by largeur. The results are read back
                // from x and y after the call, so faFFT is relied on to work in place.
                int index = i;
                for (j = 0; j < largeur; j++)
                {
                    x[j] = real_in[index];
                    y[j] = imag_in[index];

                    index = index + largeur;
                }

                mac.faFFT((int)Math.Pow(2.0, (double)puissance), x, y, 1);

                index = i;
                for (j = 0; j < largeur; j++)
                {
                    real_out[index] = x[j] / dim;
                    imag_out[index] = y[j] / dim;
                    index = index + largeur;
                }
            }

            // Selon les y
            for (i = 0; i < largeur; i++)
            {
                // The second pass reads real_out and imag_out, so it transforms the output of the
                // column pass along rows and writes back into the same arrays.
                int index = i * largeur;
                for (j = 0; j < largeur; j++)
                {
                    x[j] = real_out[index];
                    y[j] = imag_out[index];
                    index++;
                }

                mac.faFFT((int)Math.Pow(2.0, (double)puissance), x, y, 1);

                index = i * largeur;
                for (j = 0; j < largeur; j++)
                {
                    real_out[index] = x[j] / dim;
                    imag_out[index] = y[j] / dim;
                    index++;
                }
            }
        }

        // TFI conjugué alglib
        private void tfi(double[] real_in, double[] imag_in, double[] real_out, double[] imag_out, int puissance)
        {
            // Same two passes and the same faFFT flag as tfd, but each pass multiplies by the side
            // length, for an overall factor of side²; real_in and imag_in are only read.
            int i, j;

            MathUtil mac = new MathUtil();

            int largeur = (int)Math.Pow(2.0, (double)puissance);
            double dim = (double)largeur;

            double[] x = new double[largeur];
            double[] y = new double[largeur];

            // Selon les x
            for (i = 0; i < largeur; i++)
            {
                int index = i;

                for (j = 0; j < largeur; j++)
                {
                    x[j] = real_in[index];
                    y[j] = imag_in[index];
                    index = index + largeur;
                }

                mac.faFFT((int)Math.Pow(2.0, (double)puissance), x, y, 1);

                index = i;
                for (j = 0; j < largeur; j++)
                {
                    real_out[index] = x[j] * dim;
                    imag_out[index] = y[j] * dim;
                    index = index + largeur;
                }
            }

            // Selon les y
            for (i = 0; i < largeur; i++)
            {
                int index = i * largeur;
                for (j = 0; j < largeur; j++)
                {
                    x[j] = real_out[index];
                    y[j] = imag_out[index];
                    index++;
                }

                mac.faFFT((int)Math.Pow(2.0, (double)puissance), x, y, 1);

                index = i * largeur;
                for (j = 0; j < largeur; j++)
                {
                    real_out[index] = x[j] * dim;
                    imag_out[index] = y[j] * dim;
                    index++;
                }
            }
        }

        // Calcul module et phase
        private void frecpol(double[] r1, double[] i1, int largeur)
        {
            // Replaces each complex value in place, in row-major order over largeur² entries, with
            // its modulus in r1 and its phase in i1.
            int i, j, index;
            double a, x, y, ang;
            double PI = Math.PI;

            for (i = 0; i < largeur; i++)
            {
                index = i * largeur;

                for (j = 0; j < largeur; j++)
                {
                    x = r1[index];
                    y = i1[index];
                    a = Math.Sqrt(x * x + y * y);

                    ang = 0.0;
                    // The phase is atan(y/x), plus pi when x is negative, which gives values
                    // between -pi/2 and 3pi/2: (-1, 0) gives pi, (0, 2) gives pi/2, and (0, 0)
                    // gives 0. The atan term passes through Single, so it keeps only float
                    // precision.
                    if (x == 0.0)
                        ang = Math.Sign(y) * PI / 2.0;
                    else
                        ang = (Single)Math.Atan(y / x) + (1.0 - Math.Sign(x)) * PI / 2.0;

                    r1[index] = a;
                    i1[index] = ang;
                    index++;
                }
            }
        }

        // Calcul partie reelle + imaginaire
        private void fpolrec(double[] r1, double[] i1, int largeur)
        {
            // Reverses frecpol: on entry r1 holds the modulus and i1 the phase, and both are
            // overwritten with a*cos and a*sin.
            int i, j, index;
            double a, x;

            for (i = 0; i < largeur; i++)
            {
                index = i * largeur;

                for (j = 0; j < largeur; j++)
                {
                    a = r1[index];
                    x = i1[index];
                    r1[index] = a * Math.Cos(x);
                    i1[index] = a * Math.Sin(x);
                    index++;
                }
            }
        }

        // Permutation quadrants
        private void fpermut(double[] p, double[] p2, int largeur)
        {
            // Writes into p2 a copy of p with the four quadrants swapped diagonally, so element 0
            // moves to (d, d) at the centre; p is left unchanged. Example with largeur 8 and d =
            // 4: p2 at column 5, row 1 takes p at column 1, row 5.
            int i, j, k, d, r;

            d = largeur / 2;

            for (j = 0; j < largeur; j++)
            {
                for (i = 0; i < largeur; i++)
                {
                    if ((i + 1) > d)
                    {
                        if ((j + 1) > d)
                        {
                            k = i - d;
                            r = j - d;
                        }
                        else
                        {
                            k = i - d;
                            r = j + d;
                        }
                    }
                    else
                    {
                        if ((j + 1) > d)
                        {
                            k = i + d;
                            r = j - d;
                        }
                        else
                        {
                            k = i + d;
                            r = j + d;
                        }
                    }

                    p2[j * largeur + i] = p[r * largeur + k];
                }
            }
        }

        // Calcul de la puissance
        private int power(int nfft)
        {
            // Returns the smallest i of at least 1 with nfft / 2^i <= 1, which is log2(nfft) for a
            // power of two: 256 gives 8, 300 gives 9, and 1 gives 1.
            int i = 0;
            double r;

            do
            {
                i++;
                r = nfft / Math.Pow(2.0, i);
            }
            while (r > 1);

            return i;
        }

        // Procedure de correlation au coeur du programme de calcul croix
        private void _fcorrel(int[] buf_in1, int[] buf_in2, double[] buf_out, int nfft)
        {
            // Fills buf_out with a correlation surface of two nfft by nfft images. Both are
            // transformed, their moduli multiplied and their phases subtracted, and the product
            // divided by its own modulus so only the phase difference remains. The result is
            // transformed back and quadrant-swapped, so index 0 moves to index nfft/2 in each
            // direction. nfft should be a power of two, because tfd and tfi work on a side of
            // 2^power(nfft).
            int i;
            int log2n;
            int carre = nfft * nfft;

            double[] re_tmp = new double[carre]; //Buffer work
            double[] im_tmp = new double[carre];
            double[] re_ref = new double[carre];
            double[] im_ref = new double[carre];
            double[] re_im = new double[carre];
            double[] im_im = new double[carre];

            //Séparation des reals et images
            log2n = power(nfft);

            // The first image is the real part and the imaginary part is zero; re_tmp and im_tmp
            // are reused as input buffers for both transforms.
            for (i = 0; i < carre; i++)
            {
                re_tmp[i] = (double)buf_in1[i];
                im_tmp[i] = 0.0;
            }

            // Calcul de T.F
            tfd(re_tmp, im_tmp, re_ref, im_ref, log2n);

            for (i = 0; i < carre; i++)
            {
                re_tmp[i] = (double)buf_in2[i];
                im_tmp[i] = 0.0;
            }

            // Calcul de T.F	
            tfd(re_tmp, im_tmp, re_im, im_im, log2n);

            // Calcul module et phase
            frecpol(re_ref, im_ref, nfft);
            frecpol(re_im, im_im, nfft);

            // Calcul du produit
            for (i = 0; i < carre; i++)
            {
                // After the polar conversion, the re arrays hold moduli and the im arrays hold
                // phases. re_ref keeps the product of the moduli for the division below, and
                // im_tmp holds the reference phase minus the image phase.
                re_tmp[i] = re_ref[i] * re_im[i];
                re_ref[i] = re_tmp[i];
                im_tmp[i] = im_ref[i] - im_im[i];
            }

            // Calcul partie reelle + imaginaire
            fpolrec(re_tmp, im_tmp, nfft);

            // Calcul T.F.Inverse
            for (i = 0; i < carre; i++)
            {
                // Dividing both parts by the product of moduli leaves unit-modulus values, the cos
                // and sin of the phase difference. Where that product is 0, the frequency is set
                // to 0 instead.
                if (re_ref[i] != 0.0)
                {
                    re_tmp[i] = re_tmp[i] / re_ref[i];
                    im_tmp[i] = im_tmp[i] / re_ref[i];
                }
                else
                {
                    re_tmp[i] = 0;
                    im_tmp[i] = 0;
                }
            }

            // re_ref and im_ref are no longer needed at this point and receive the inverse
            // transform.
            tfi(re_tmp, im_tmp, re_ref, im_ref, log2n);

            // Permutation Quadrants
            fpermut(re_ref, im_ref, nfft);

            // fpermut wrote the quadrant-swapped real part into im_ref, so buf_out receives that
            // real surface, not an imaginary part.
            for (i = 0; i < carre; i++)
            {
                buf_out[i] = im_ref[i];
            }
        }

        // Calcul du pic de cross-correlation
        private bool _fcorrel2(int[] buf_in1, int[] buf_in2, int nfft, ref double px, ref double py, ref double intensity)
        {
            // Locates the correlation peak: the surface from _fcorrel is smoothed with a Gaussian
            // of sigma 1.5, the maximum is searched for away from the border, and compute_psf2
            // refines it over a window around that maximum. The offset is returned relative to the
            // centre where fpermut placed index 0, with the peak value in intensity.
            Processing pro = new Processing();
            int x = 0;
            int y = 0;
            int carre = nfft * nfft;

            double[] buf_out2 = new double[carre];

            _fcorrel(buf_in1, buf_in2, buf_out2, nfft);

            if (!pro.gauss_filter(buf_out2, nfft, nfft, 1.5))
                return false;

            // Recherche du max
            double max = -0.1E+11;
            // A 10-pixel margin on each side is skipped; when nfft is 20 or less the loops do
            // nothing and x and y stay 0.
            for (int j = 10; j < (nfft - 10); j++)
            {
                int bloc = j * nfft;
                for (int i = 10; i < (nfft - 10); i++)
                {
                    int index = bloc + i;
                    if (buf_out2[index] > max)
                    {
                        max = buf_out2[index];
                        x = i;
                        y = j;
                    }
                }
            }

            // Calcul centroide 9 pixels
            int x1 = x + 1 - 4;
            // In 1-based terms the window runs from 3 pixels before to 5 after the 0-based peak
            // index, 9 pixels per side; a peak at x = 130 gives x1 = 127 and x2 = 135.
            int y1 = y + 1 - 4;
            int x2 = x + 1 + 4;
            int y2 = y + 1 + 4;

            // With the 10-pixel margin, this test fails only when no maximum was found and x or y
            // stayed 0, for example when nfft <= 20.
            if ((x1 < 0) || (y1 < 0)
                || (x2 > (nfft - 1)) || (y2 > (nfft - 1)))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Impossible d'effectuer le calcul.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Unable to compute.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            double xx = 0.0, yy = 0.0, hh = 0.0;

            // hh is passed for every output except the centroid coordinates xx and yy, so the
            // other results are discarded.
            pro.compute_psf2(buf_out2, nfft, nfft, x1, y1, x2, y2, ref hh, ref hh, ref xx, ref yy, ref hh, ref hh);

            // The centroid is 1-based, and index nfft/2 in 0-based terms is nfft/2 + 1 in 1-based
            // terms. Example: nfft 256 and a centroid at 131.4 give px = 2.4.
            px = xx - (nfft / 2 + 1);
            py = yy - (nfft / 2 + 1);
            intensity = max;

            return true;
        }

        // Pre-register 
        public bool pregister(string path, string nom_in, string nom_out, bool interpolateur, int nb, ref FITS_2D header, TextBox txtOut)
        {
            // Registers a numbered series against image 1 by correlation. Image 1 is copied
            // unchanged to nom_out1, and the top-left power-of-two square of it becomes the
            // reference. Each later image is cropped the same way and correlated with it, then
            // reloaded at full size, translated by the negated offset and written as nom_out plus
            // its index.
            try
            {
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();
                string ext;

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                ext = path + nom_in + "1" + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                int imax, jmax;

                // imax and jmax keep the uncropped size of image 1, which every later image is
                // checked against before cropping.
                imax = buffer.imax;
                jmax = buffer.jmax;

                string ext2 = path + nom_out + "1" + Global.FITS;

                // Image 1 is written at full size, before any cropping.
                txtOut.Text = txtOut.Text + ext + " ---> " + ext2 + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (!fio.writeFits32(ext2, buffer, header))
                    return false;

                // Finds the largest power of two that fits in both dimensions: 640 by 480 gives
                // floor(log2) of 9 and 8, so n = 8 and nx = 256.
                int ii = (int)Math.Floor(Math.Log10((double)buffer.imax) / Math.Log10(2.0));
                int jj = (int)Math.Floor(Math.Log10((double)buffer.jmax) / Math.Log10(2.0));
                int n = Math.Min(ii, jj);
                int nx = (int)Math.Round(Math.Pow(2.0, (Single)n));

                int xx1 = 1;
                int yy1 = 1;
                int xx2 = nx;
                int yy2 = nx;

                // Crop keeps the 1-based square from (1, 1) to (nx, nx), the top-left corner;
                // buffer.pic then holds the nx*nx pixels copied as the reference.
                if (!pro.Crop(ref buffer, xx1, yy1, xx2, yy2))
                    return false;

                int nfft = nx;
                int carre = nfft * nfft;

                int[] buf_in1 = new int[carre];
                for (int k = 0; k < carre; k++)
                    buf_in1[k] = buffer.pic[k];

                int[] buf_in2 = new int[carre];

                double x, y, intens;

                // Boucle sur les images
                for (int kk = 2; kk <= nb; kk++)
                {
                    // Images 2 to nb are processed; with nb = 1 only the copy of image 1 is made.
                    ext = path + nom_in + kk.ToString() + Global.FITS;
                    if (!fio.LoadImage(ext, ref buffer, ref header))
                        return false;

                    // A size that differs from image 1 stops the series with a warning and returns
                    // false; the outputs written before it stay.
                    if ((imax != buffer.imax) || (jmax != buffer.jmax))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Taille incohérente des images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Uncoherent images size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return false;
                    }

                    if (!pro.Crop(ref buffer, xx1, yy1, xx2, yy2))
                        return false;

                    for (int k = 0; k < carre; k++)
                        buf_in2[k] = buffer.pic[k];

                    x = y = intens = 0.0;

                    if (!_fcorrel2(buf_in1, buf_in2, nfft, ref x, ref y, ref intens))
                        return false;

                    // The image is loaded again because Crop replaced the buffer with the square,
                    // and the shift is applied to the full frame.
                    if (!fio.LoadImage(ext, ref buffer, ref header))
                        return false;

                    // An offset of (2.4, -1.0) is applied as (-2.4, 1.0); interpolateur is passed
                    // through unchanged.
                    pro.translate_interpol(-x, -y, interpolateur, ref buffer);

                    ext2 = path + nom_out + kk.ToString() + Global.FITS;
                    if (!fio.writeFits32(ext2, buffer, header))
                        return false;

                    txtOut.Text = txtOut.Text + ext + " ---> " + ext2 + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // FFT ou FFD
        public bool _computeFFD(string path, string nom_in, string module, ref FITS_2D header, TextBox txtOut)
        {
            // Writes the centred Fourier modulus of an image. The top-left power-of-two square is
            // transformed with tfd, converted to modulus and quadrant-swapped so index 0 sits at
            // the centre. It is then scaled so the largest value becomes 32767 and saved under the
            // name given by module; the phase is discarded.
            try
            {
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                IMAGE buffer = new IMAGE();

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // Charger l'image
                string ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                int nx, ny, n, nw;
                int xx1, yy1, xx2, yy2;

                // Example: a 1000 by 700 frame gives 9 for both logs, so n = 9 and the crop is 512
                // by 512.
                nx = (int)Math.Floor(Math.Log10((double)buffer.imax) / Math.Log10(2.0));
                ny = (int)Math.Floor(Math.Log10((double)buffer.jmax) / Math.Log10(2.0));
                n = Math.Min(nx, ny);
                nw = (int)Math.Round(Math.Pow(2.0, (Single)n));

                xx1 = 1;
                yy1 = 1;
                xx2 = nw;
                yy2 = nw;

                if (!pro.Crop(ref buffer, xx1, yy1, xx2, yy2))
                    return false;

                // largeur here counts pixels, nw*nw, while tfd, frecpol and fpermut take the
                // exponent n or the side length nw.
                int largeur = nw * nw;

                double[] buf_r = new double[largeur];
                double[] buf_i = new double[largeur];
                double[] buf_out_r = new double[largeur];
                double[] buf_out_i = new double[largeur];

                for (int j = 0; j < largeur; j++)
                {
                    buf_r[j] = (double)buffer.pic[j];
                    buf_i[j] = 0.0;
                }

                // Calcul de T.F. Directe
                tfd(buf_r, buf_i, buf_out_r, buf_out_i, n);

                // Calcul module et phase
                frecpol(buf_out_r, buf_out_i, nw);

                // Permutation Quadrants
                double[] buf = new double[largeur];
                fpermut(buf_out_r, buf, nw);

                // Normalisation
                double max = 0.0;
                for (int j = 0; j < largeur; j++)
                {
                    if (buf[j] > max)
                        max = buf[j];
                }

                // The scale maps the largest modulus to 32767, and the int cast truncates, so a
                // value at half the maximum becomes 16383.
                double norm = 32767.0 / max;
                for (int j = 0; j < largeur; j++)
                    buffer.pic[j] = (int)(buf[j] * norm);

                // Sauvegarde
                ext = path + module + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // Filtrage unsharp masking
        public bool _unsharp(string path, string nom_in, string nom_out, double sigma, double coef, bool flag_regulation, ref FITS_2D header)
        {
            // Unsharp masking: the image minus its Gaussian blur is added back, scaled by coef,
            // only where the image is brighter than the blur. With flag_regulation, the result is
            // then dimmed where its Sobel gradient is strongest. r2 is the exponent applied to
            // that gradient magnitude.
            double r2 = 3.0;

            try
            {
                // Charger l'image
                FileIO fio = new FileIO();
                Processing pro = new Processing();

                IMAGE buffer = new IMAGE();

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 32767;
                buffer.sb = 0;

                // sigma must lie in (0, 20]; the check runs before any file is read.
                if ((sigma <= 0.0) || (sigma > 20.0))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Valeur de sigma incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Incorrect sigma value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }

                // Charger l'image
                string ext = path + nom_in + Global.FITS;
                if (!fio.LoadImage(ext, ref buffer, ref header))
                    return false;

                int imax, jmax;

                imax = buffer.imax;
                jmax = buffer.jmax;

                int length = imax * jmax;

                // bloc keeps the original because buffer.pic is read back blurred after
                // gauss_filter.
                int[] bloc = new int[length];
                buffer.pic.CopyTo(bloc, 0);

                if (!pro.gauss_filter(ref buffer, sigma))
                    return false;

                // Soustraction flou
                int k = 0;
                for (int j = 0; j < jmax; j++)
                {
                    for (int i = 0; i < imax; i++)
                    {
                        int val1 = bloc[k];
                        int val2 = buffer.pic[k];

                        // Only pixels brighter than their blurred value are enhanced; the others
                        // keep the original. Example: original 1000, blur 900 and coef 2 give 1000
                        // + 2*100 = 1200, while an original of 800 under the same blur stays 800.
                        if ((val1 - val2) > 0)
                        {
                            double val3 = val1 + coef * (val1 - val2);
                            // Adding 0.5 before truncation rounds non-negative results to the
                            // nearest integer.
                            buffer.pic[k] = (int)(val3 + 0.5);
                        }
                        else
                            buffer.pic[k] = val1;

                        k++;
                    }
                }

                if (flag_regulation)
                {
                    double sigma2 = 1.3;
                    // dir is fixed to 1, so c1 = 2 and c2 = -2, and the kernels use the Sobel
                    // weights 1, 2, 1.
                    int dir = 1;
                    double[] buf2 = new double[length];

                    int p1, p2, p3, p4, p5, p6;
                    double c1 = 0.0;
                    double c2 = 0.0;

                    // Offsets to the neighbours in row-major order: p1 to p3 are the row above and
                    // p4 to p6 the row below.
                    p1 = -imax - 1;
                    p2 = -imax;
                    p3 = -imax + 1;
                    p4 = imax - 1;
                    p5 = imax;
                    p6 = imax + 1;

                    if (dir == 1)
                    {
                        c1 = 2.0;
                        c2 = -2.0;
                    }
                    else
                    {
                        c1 = 1.0;
                        c2 = -1.0;
                    }

                    // Calcul du degre d'activation du flou
                    for (int j = 1; j < (jmax - 1); j++)
                    {
                        // Only interior pixels are computed, so every neighbour index stays in
                        // range; the border entries of buf2 are left at 0 by this loop.
                        int pp = j * imax;
                        for (int i = 1; i < (imax - 1); i++)
                        {
                            double d1 = buffer.pic[pp + p4 + i];
                            double d2 = c1 * buffer.pic[pp + p5 + i];
                            double d3 = buffer.pic[pp + p6 + i];
                            double d4 = c2 * buffer.pic[pp - 1 + i];
                            double d5 = c1 * buffer.pic[pp + 1 + i];
                            double d6 = -buffer.pic[pp + p1 + i];
                            double d7 = c2 * buffer.pic[pp + p2 + i];
                            double d8 = -buffer.pic[pp + p3 + i];

                            // sum1 is the row below minus the row above, weighted 1, 2, 1; sum2 is
                            // the right column minus the left column, with the same weights.
                            double sum1 = d1 + d2 + d3 + d6 + d7 + d8;
                            double sum2 = -d1 + d3 + d4 + d5 + d6 - d8;

                            double val1 = Math.Sqrt(sum1 * sum1 + sum2 * sum2);
                            // Raising the magnitude to the power 3 favours strong edges: a
                            // gradient of 10 gives 1000 and one of 20 gives 8000.
                            val1 = Math.Pow(val1, r2);
                            buf2[pp + i] = val1;
                        }
                    }

                    // Filtrage Gaussien sigma = 1.3
                    if (!pro.gauss_filter(buf2, imax, jmax, sigma2))
                        return false;

                    // Normalisation maximum a 1
                    double val2 = -1.0E3;
                    // Takes the maximum over interior pixels only. It starts at -1000, so any
                    // non-negative maximum is found; a maximum of 0 is replaced by 1 so a flat
                    // image does not divide by zero.
                    for (int j = 1; j < (jmax - 1); j++)
                    {
                        int pp = j * imax;
                        for (int i = 1; i < (imax - 1); i++)
                        {
                            if (buf2[pp + i] > val2)
                                val2 = buf2[pp + i];
                        }

                    }
                    if (val2 == 0.0) val2 = 1.0;
                    double level = 1.0;

                    for (int j = 1; j < (jmax - 1); j++)
                    {
                        int pp = j * imax;
                        for (int i = 1; i < (imax - 1); i++)
                        {
                            // The weights are scaled so the largest is 1, and any at or above
                            // level are set to 1.
                            buf2[pp + i] = buf2[pp + i] / val2;
                            if (buf2[pp + i] >= level)
                                buf2[pp + i] = level;
                        }
                    }

                    // Convolution avec image originale
                    for (int j = 0; j < length; j++)
                    {
                        // Each pixel is scaled by 1 - weight: weight 1 gives 0, and weight 0.25
                        // keeps 75%, so 1200 becomes 900.
                        buffer.pic[j] = (int)(buffer.pic[j] * (1.0 - buf2[j]) + 0.5);
                    }
                }

                // Sauvegarde
                ext = path + nom_out + Global.FITS;
                if (!fio.writeFits32(ext, buffer, header))
                    return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }

            return true;
        }

        // Approximation de la fonction de Bessel ordre 1
        private double bessj1(double x)
        {
            // Approximates the Bessel function J1: for |x| < 8, x times a ratio of polynomials in
            // x²; beyond that, an amplitude falling as 1/sqrt(|x|) times a phase-shifted
            // oscillation. The result is odd in x: the first branch carries the factor x, and the
            // second negates its result for negative x.
            double ax, z;
            double xx, y, ans, ans1, ans2;

            if ((ax = Math.Abs(x)) < 8.0)
            {
                y = x * x;
                ans1 = x * (72362614232.0 + y * (-7895059235.0 + y * (242396853.1 + y * (-2972611.439 + y * (15704.48260 + y * (-30.16036606))))));
                ans2 = 144725228442.0 + y * (2300535178.0 + y * (18583304.74 + y * (99447.43394 + y * (376.9991397 + y * 1.0))));
                ans = ans1 / ans2;
            }
            else
            {
                z = 8.0 / ax;
                y = z * z;
                xx = ax - 2.356194491;
                ans1 = 1.0 + y * (0.183105e-2 + y * ((-0.3516396496e-4) + y * (0.2457520174e-5 + y * (-0.240337019e-6))));
                ans2 = 0.04687499995 + y * ((-0.2002690873e-3) + y * (0.8449199096e-5 + y * ((-0.88228987e-6) + y * 0.105787412e-6)));
                ans = Math.Sqrt(0.636619772 / ax) * (Math.Cos(xx) * ans1 - z * Math.Sin(xx) * ans2);
                if (x < 0.0) ans = -ans;
            }

            return ans;
        }

        // Tracer l'image de la fonction d'Airy, angle en secondes
        private double calc_airy(double i0, double d, double epsilon, double lambda, double angle)
        {
            // angle arrives in arcseconds and is converted to radians: 1 arcsecond is pi/648000,
            // about 4.85e-6.
            angle = ((angle * Math.PI) / 180.0) / 3600.0;

            // x and y are the arguments for the full aperture d and for the central obstruction
            // ratio epsilon; dividing by 0.001 multiplies d / lambda by 1000.
            double x = (Math.PI * angle * d) / lambda / 0.001;
            double y = (Math.PI * angle * d * epsilon) / lambda / 0.001;
            double val;

            // At angle 0 the result is i0, which avoids 0/0. With epsilon = 0, y is 0 and the
            // unobstructed form i0 * (2 J1(x)/x)² applies. Otherwise the annular form subtracts
            // the obstruction term and divides by (1 - epsilon²)², which is 0.8281 when epsilon =
            // 0.3.
            if (x == 0.0)
                val = i0;
            else if (y == 0.0)
            {
                double z = 2.0 * bessj1(x) / x;
                val = i0 * z * z;
            }
            else
            {
                double z = 2.0 * bessj1(x) / x - 2.0 * epsilon * epsilon * bessj1(y) / y;
                val = i0 *
                    1.0 / (1.0 - epsilon * epsilon) / (1.0 - epsilon * epsilon) * z * z;
            }

            return val;
        }

        // Calcul de l'image de la fonction d'Airy
        public bool draw_airy(string path, string nom, int size_x, int size_y, int pos_x, int pos_y, double i0, double d, double epsilon, double lambda, double scale, TextBox txtOut)
        { 
            // Builds an Airy pattern image of size_x by size_y centred on the 0-based pixel
            // (pos_x, pos_y), with scale converting pixel distance to arcseconds, and writes it to
            // path + nom; no input file is read.
            double x, y;
            int i, j;
            FITS_2D header;

            // FITS_2D and IMAGE are structs filled field by field; here the header is set directly
            // rather than loaded.
            header.bitpix = 16;
            header.naxis = 2;
            header.naxis1 = 256;
            header.naxis2 = 256;
            header.bscale = 1.0;
            header.bzero = 0.0;
            header.bin1 = 1;
            header.bin2 = 1;
            header.date_obs = "";
            header.date_end = "";
            header.exptime = 0.0;
            header.objname = "";
            header.observer = "";
            header.telescop = "";
            header.swcreate = "";
            header.sitename = "";
            header.sitelong = "";
            header.sitelat = "";
            header.siteelev = "";
            header.comment1 = "";
            header.comment2 = "";

            IMAGE buffer;

            buffer.pic = null;
            buffer.date = null;
            buffer.imax = size_x;
            buffer.jmax = size_y;
            buffer.jd = 0.0;
            buffer.exposure = 0.0;
            buffer.sh = 32767;
            buffer.sb= 0;

            // pic is allocated with size_x*size_y pixels, row-major with index i + j*size_x.
            buffer.pic = new int[buffer.imax * buffer.jmax];

            FileIO fio = new FileIO();
            string ext = path + nom + Global.FITS;

            double xc = pos_x;
            double yc = pos_y;

            for (j = 0; j < size_y; j++)
            {
                for (i = 0; i < size_x; i++)
                {
                    // The distance from the centre in pixels, times scale, is the angle passed to
                    // calc_airy, so pixel (pos_x, pos_y) itself gets i0. Values are truncated to
                    // int, so a peak i0 of 1000.9 is stored as 1000.
                    x = Math.Sqrt(((double)(i) - xc) * ((double)(i) - xc) + ((double)(j) - yc) * ((double)(j) - yc));
                    x = x * scale;
                    y = calc_airy(i0, d, epsilon, lambda, x);
                    int index = i + j * size_x;
                    buffer.pic[index] = (int)y;
                }
            }

            txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + ext + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            // Sauvegarde de l'image cible
            if (!fio.writeFits32(ext, buffer, header))
                return false;

            return true;
        }

        // Sinus cardinal
        internal double sinc(double v)
        {
            // Normalised sinc: sin(pi v)/(pi v), which is 1 at v = 0 and 0 at every other integer
            // v.
            v *= 3.141592653589793;
            if (v == 0.0)
                return 1.0;
            else
                return (Math.Sin(v) / v);
        }

        // Fonction d'apodization
        internal double apo(double v, int mode)
        { 
            // Window over |v| < 1, zero outside and for any mode other than 1 to 3: mode 1 Hann,
            // mode 2 Hamming, mode 3 Blackman. Each is 1 at v = 0 (mode 3: 0.5 + 0.08 + 0.42). As
            // |v| approaches 1, modes 1 and 3 approach 0 and mode 2 approaches 0.08.
            if(mode == 1)
            {
                if(Math.Abs(v) < 1.0)
                    return 0.5 * Math.Cos(v * 3.141592653589793) + 0.5;
                else
                    return 0.0;
            }
            else if(mode == 2)
            {
                if(Math.Abs(v) < 1.0)
                    return 0.46 * Math.Cos(v * 3.141592653589793) + 0.54;
                else
                    return 0.0;
            }
            else if(mode == 3)
            {
                if(Math.Abs(v) < 1.0)
                    return 0.5 * Math.Cos(v * 3.141592653589793) + 0.08 * Math.Cos(2.0 * v * 3.141592653589793) + 0.42;
                else
                    return 0.0;
            }

            return 0.0;
        }

        // Interpolation de spectre en sinus cardinal
        public bool l_sinc(string path, string nom_in, string nom_out, double factor, TextBox txtOut)
        {
            // Resamples a two-column spectrum by factor with a 64-tap sinc kernel tapered by the
            // mode 3 window, treating both columns the same way. The samples are read from
            // fio.spectre after ChargeSpectreFits has set height.
            int i, j;

            // Lire le spectre d'entrée
            string ext = path + nom_in + Global.FITS;

            FileIO fio = new FileIO();

            // width is the kernel length: j runs from -31 to 32 and distances are divided by 32,
            // so taps at |val| of 32 or more get zero weight.
            int width = 64;
            int height = 0;

            if (File.Exists(ext))
            {
                // Any non-zero status from ChargeSpectreFits ends the method with false; otherwise
                // height holds the point count used below.
                if (fio.ChargeSpectreFits(ext, ref height) != 0)
                    return false;

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + ext + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + ext + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();

                Application.DoEvents();

                // The output length truncates factor*height: height 1000 and factor 2 give 2000
                // points, and output point i sits at input position i / factor.
                int height2 = (int)(factor * (double)(height));
                double[,] out1 = new double[height2, 2];

                // Boucle sur le nouveau spectre                
                for (i = 0; i < height2; i++)
                {
                    double x1 = ((double)i + 0.0) / factor;
                    int x1_int = (int)Math.Floor(x1);

                    double y = 0.0;
                    double x = 0.0;

                    // Boucle d'interpolation
                    for (j = ((width / 2) * -1 + 1); j <= (width / 2); j++)
                    {
                        // val is the distance from the target position to tap x1_int + j. Example:
                        // factor 2 and i = 3 give x1 = 1.5 and x1_int = 1, so tap j = 0 has val
                        // 0.5 and tap j = 1 has val -0.5.
                        double val = x1 - x1_int - (double)(j);

                        // Taps before the start are mirrored about index 0, so index -3 reads
                        // sample 3.
                        if ((x1_int + j) < 0)
                        {
                            x = x + fio.spectre[((x1_int + j) * -1), 1] * sinc(val) * apo(val / ((double)(width / 2.0)), 3);
                            y = y + fio.spectre[((x1_int + j) * -1), 0] * sinc(val) * apo(val / ((double)(width / 2.0)), 3);
                        }
                        else if ((x1_int + j) >= height)
                        {
                            // Taps past the end are mirrored about the last sample: with height
                            // 100, index 100 reads 98 and index 101 reads 97.
                            x = x + fio.spectre[(2 * height - (x1_int + j) - 2), 1] * sinc(val) * apo(val / ((double)(width / 2.0)), 3);
                            y = y + fio.spectre[(2 * height - (x1_int + j) - 2), 0] * sinc(val) * apo(val / ((double)(width / 2.0)), 3);
                        }
                        else
                        {
                            x = x + fio.spectre[(x1_int + j), 1] * sinc(val) * apo(val / ((double)(width / 2.0)), 3);
                            y = y + fio.spectre[(x1_int + j), 0] * sinc(val) * apo(val / ((double)(width / 2.0)), 3);
                        }
                    }

                    // Column 1 accumulates into x and column 0 into y, and each is stored back in
                    // its own column.
                    out1[i, 1] = x;
                    out1[i, 0] = y;
                }

                // Copier le resultat
                fio.spectre = new double[height2, 2];

                // The new array is filled before SauveSpectreFits is called with height2 as the
                // point count.
                for (i = 0; i < height2; i++)
                {
                    fio.spectre[i, 0] = out1[i, 0];
                    fio.spectre[i, 1] = out1[i, 1];
                }

                // Sauvegarde le spectre
                string ext2 = path + nom_out + Global.FITS;
                fio.SauveSpectreFits(ext2, height2);

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + ext2 + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + ext2 + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();

                Application.DoEvents();
            }
            else
            {
                // A missing input file shows a message and returns false. This method has no try
                // block, so exceptions go to the caller.
                MessageBox.Show("Erreur : le fichier " + ext + " n'est pas trouvé.");
                return false;
            }

            return true;
        }

        // FFT 
        public bool l_fft(string path, string nom_in, string nom_out, TextBox txtOut)
        {
            // Writes the normalised Fourier modulus of column 1 of a spectrum. The largest
            // power-of-two prefix is transformed with faFFT and divided by its length, then saved
            // with column 0 set to j / n and column 1 to the modulus.
            try
            {
                // Lire le spectre d'entrée
                string ext = path + nom_in + Global.FITS;

                FileIO fio = new FileIO();

                int height = 0;

                if (File.Exists(ext))
                {
                    if (fio.ChargeSpectreFits(ext, ref height) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre d'entrée : " + ext + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Input spectrum: " + ext + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();

                    Application.DoEvents();

                    // Example: height 1500 gives floor(log2) 10 and n = 1024; samples from index
                    // 1024 on are not used.
                    int ii = (int)Math.Floor(Math.Log10((double)(height)) / Math.Log10(2.0));
                    int n = (int)Math.Round(Math.Pow(2.0, (Single)(ii)));

                    double[] buf_r = new double[n];
                    double[] buf_i = new double[n];
                    double[] buf_out_r = new double[n];
                    double[] buf_out_i = new double[n];

                    for (int j = 0; j < n; j++)
                    {
                        buf_r[j] = (double)(fio.spectre[j, 1]);
                        buf_i[j] = 0.0;
                    }

                    // Calcul de T.F. Directe
                    MathUtil math = new MathUtil();

                    // The transform happens in place in buf_r and buf_i, as in the per-line calls
                    // inside tfd.
                    math.faFFT(n, buf_r, buf_i, 1);

                    for (int j = 0; j < n; j++)
                    {
                        buf_out_r[j] = buf_r[j] / (double)(n);
                        buf_out_i[j] = buf_i[j] / (double)(n);
                    }

                    // Calcul module et phase
                    for (int j = 0; j < n; j++)
                    {
                        double r = buf_out_r[j];
                        double i = buf_out_i[j];

                        double a = Math.Sqrt(r * r + i * i);

                        double ang = 0.0;
                        // Uses the same phase rule as frecpol; only the modulus in buf_out_r is
                        // written out.
                        if (r == 0.0)
                            ang = Math.Sign(i) * Math.PI / 2.0;
                        else
                            ang = (Single)Math.Atan(i / r) + (1.0 - Math.Sign(r)) * Math.PI / 2.0;

                        buf_out_r[j] = a;
                        buf_out_i[j] = ang;
                    }

                    fio.spectre = new double[n, 2];

                    for (int j = 0; j < n; j++)
                    {
                        // Column 0 becomes the frequency index as a fraction of n, from 0 to (n -
                        // 1)/n; with n = 1024, entry 512 is 0.5.
                        fio.spectre[j, 0] = j / (double)(n);
                        fio.spectre[j, 1] = buf_out_r[j];
                    }

                    // Sauvegarde le spectre
                    string ext2 = path + nom_out + Global.FITS;
                    fio.SauveSpectreFits(ext2, n);

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre de sortie : " + ext2 + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Output spectrum: " + ext2 + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();

                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + ext + " n'est pas trouvé.");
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

        // Calcul spectre test SINUS
        public bool l_sin(string path, string nom_in, string nom_out, double periode, TextBox txtOut)
        {
            // Overwrites column 1 of an existing spectrum with sin(2 pi i / periode) and saves it
            // under nom_out; column 0 and the length come from the input file.
            int i;

            try
            {
                // Lire le spectre d'entrée
                string ext = path + nom_in + Global.FITS;

                FileIO fio = new FileIO();

                int height = 0;

                if (File.Exists(ext))
                {
                    if (fio.ChargeSpectreFits(ext, ref height) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre d'entrée : " + ext + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Input spectrum: " + ext + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();

                    Application.DoEvents();

                    for (i = 0; i < height; i++)
                    {
                        // Example: periode 8 gives 0 at i = 0, 1 at i = 2 and, up to rounding, 0
                        // again at i = 4.
                        fio.spectre[i, 1] = Math.Sin(2.0 * Math.PI * (double)(i) / periode);
                    }
                    // Sauvegarde le spectre
                    string ext2 = path + nom_out + Global.FITS;
                    fio.SauveSpectreFits(ext2, height);

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre de sortie : " + ext2 + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Output spectrum: " + ext2 + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();

                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + ext + " n'est pas trouvé.");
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
    }
}
