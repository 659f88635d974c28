/*
 * Provides pixel operations on single-channel images held as row-major int arrays, where pixel (i,
 * j) sits at index j * imax + i with 0-based i and j, while callers pass 1-based, inclusive window
 * coordinates. The methods crop, find maxima, estimate a median background and window statistics,
 * filter noise with median and local-variance filters, and fit the x and y profiles of a window to
 * estimate a peak's width, position, background and integral. The call_median_filter wrappers load
 * a FITS file through FileIO, run a median filter on its pixels and write the result to a new
 * file. IMAGE is a struct, so methods taking it by value still change the caller's pixels when
 * they write into the contents of p.pic, while Crop needs ref to swap in a new array and new
 * sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing
    {
        // *******************************************************************
        FITS_2D header_tmp;

        // *******************************************************************
        //
        // Create a new image
        //
        // *******************************************************************
        public IMAGE NewImage(ref IMAGE p, int imax, int jmax)
        {

            // allocate new image
            p.pic = new int[imax * jmax];

            // set dimensions
            p.imax = imax;
            p.jmax = jmax;

            // p is passed by ref, so the caller's variable already holds the new zero-filled array
            // and sizes; the returned value is a copy of the same struct that shares that array.
            return p;
        }

        // *******************************************************************
        //
        // Crop an image
        //
        // *******************************************************************
        public bool Crop(ref IMAGE p, int x1, int y1, int x2, int y2)
        {
            // Coordinates are 1-based and inclusive, so columns x1..x2 map to 0-based columns
            // x1-1..x2-1. Example: on a 10-wide image, x1=3, x2=5, y1=2, y2=3 gives a 3 by 2
            // result read from indices 12..14 and 22..24.
            int i, j, c, l, k;
            int imaxin, jmaxin, imaxout, jmaxout;

            imaxin = p.imax;
            jmaxin = p.jmax;

            // reorder if necessary
            if (x1 > x2)
            {
                // Swapping lets the two corners arrive in either order, and keeps the sizes
                // computed below positive.
                c = x1;
                x1 = x2;
                x2 = c;
            }
            if (y1 > y2)
            {
                c = y1;
                y1 = y2;
                y2 = c;
            }

            // dimensions
            imaxout = x2 - x1 + 1;
            // Both end points are counted, so x1=3 and x2=5 give three columns.
            jmaxout = y2 - y1 + 1;

            // out of limits?
            if (imaxout > imaxin || jmaxout > jmaxin || x2 > imaxin || y2 > jmaxin || x1 < 1 || y1 < 1)
            {
                // Any corner outside 1..imax or 1..jmax is rejected and p is left unchanged; the
                // message language follows Global.LANGUE.
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée d'entrée située en dehors de l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Input coordinate out of the image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            // allocate new image
            int[] qout = new int[imaxout * jmaxout];

            // crop image
            k = 0;
            // k walks the output in the same row-major order, so the crop's rows are packed
            // without gaps at width imaxout.
            for (j = y1 - 1; j < y2; j++)
            {
                l = j * imaxin;
                for (i = x1 - 1; i < x2; i++)
                {
                    qout[k] = p.pic[l + i];
                    k++;
                }
            }

            // output image
            p.pic = new int[imaxout * jmaxout];
            // p.pic now refers to a new array, and any other holder of the old array keeps the
            // uncropped pixels. The sizes below must change together with it so that later j *
            // imax + i indexing stays valid.
            qout.CopyTo(p.pic, 0);

            // dimensions
            p.imax = imaxout;
            p.jmax = jmaxout;

            return true;
        }

        // *******************************************************************
        //
        // Crop an image
        //
        // *******************************************************************
        public bool Crop2(ref IMAGE p, int x1, int y1, int x2, int y2)
        {
            // Same crop as Crop, with the same 1-based inclusive coordinates, but an out-of-range
            // window only returns false, with no message box, and leaves p unchanged.
            int i, j, k, l, c;
            int imaxin, jmaxin, imaxout, jmaxout;

            imaxin = p.imax;
            jmaxin = p.jmax;

            // reorder if necessary
            if (x1 > x2)
            {
                c = x1;
                x1 = x2;
                x2 = c;
            }
            if (y1 > y2)
            {
                c = y1;
                y1 = y2;
                y2 = c;
            }
            imaxout = x2 - x1 + 1;
            jmaxout = y2 - y1 + 1;

            // out of limits?
            if (imaxout > imaxin || jmaxout > jmaxin || x2 > imaxin || y2 > jmaxin || x1 < 1 || y1 < 1)
            {
                return false;
            }

            // allocate new image
            int[] qout = new int[imaxout * jmaxout];

            // crop image
            k = 0;
            for (j = y1 - 1; j < y2; j++)
            {
                l = j * imaxin;
                for (i = x1 - 1; i < x2; i++)
                {
                    qout[k] = p.pic[l + i];
                    k++;
                }
            }

            // output image
            p.pic = new int[imaxout * jmaxout];
            qout.CopyTo(p.pic, 0);

            // dimensions
            p.imax = imaxout;
            p.jmax = jmaxout;

            return true;
        }

        // *******************************************************************
        //
        // Get maxi
        //
        // *******************************************************************
        public bool GetMax(IMAGE p, ref int level)
        {
            // Scans every pixel of the imax * jmax array for the largest value. The search starts
            // at -32768, so an empty image, or one whose pixels are all at or below that value,
            // reports -32768. The method always returns true.
            long i, size;
            int valeur;

            size = p.imax * p.jmax;

            valeur = -32768;

            for (i = 0; i < size; i++)
            {
                if ((int)(p.pic[i]) > valeur)
                {
                    valeur = (int)(p.pic[i]);
                }
            }
            level = valeur;

            return true;
        }

        // *******************************************************************
        //
        // Get maxi
        //
        // *******************************************************************
        public bool GetMax2(IMAGE p, ref int level)
        {
            // Like GetMax, but it skips a 5% margin on each side. It scans 0-based columns from
            // (int)(imax * 0.05) up to, but not including, (int)(imax * 0.95), and rows the same
            // way. Example: imax=100 scans columns 5..94, and imax=10 scans columns 0..8.
            long i, j;
            int valeur;
            int x1, x2, y1, y2;

            x1 = (int)(p.imax * 0.05);
            x2 = (int)(p.imax * 0.95);
            y1 = (int)(p.jmax * 0.05);
            y2 = (int)(p.jmax * 0.95);

            // If the scanned range is empty, for example imax=1 giving x1=0 and x2=0, level stays
            // -32768.
            valeur = -32768;

            for (j = y1; j < y2; j++)
            {
                int l = (int)j * p.imax;
                for (i = x1; i < x2; i++)
                {
                    if ((int)(p.pic[l + i]) > valeur)
                    {
                        valeur = (int)(p.pic[l + i]);
                    }
                }
            }
            level = valeur;

            return true;
        }


        // ***************************************************
        // ***************************************************
        public bool GetBackground(IMAGE p, ref int level)
        {
            //copy table
            int[] h = (int[])p.pic.Clone();
            p.pic.CopyTo(h, 0);

            // Taking the median from a copy keeps p.pic unaltered, whatever hmedian does with the
            // array it receives by ref. The level is the median over every pixel of the image.
            level = hmedian(ref h);

            return true;
        }


        // ***************************************************
        // ***************************************************
        public bool GetBackground(IMAGE p, int y0, ref int level)
        {
            int i;
            // y0 is a 1-based row number: y0=1 reads indices 0..imax-1 and y0=2 reads
            // imax..2*imax-1. Level is the median of that single row.
            int[] h = new int[p.imax];

            //copy line into table
            for (i = 0; i < p.imax; i++)
                h[i] = (int)(p.pic[i + (y0 - 1) * p.imax]);

            level = hmedian(ref h);

            return true;
        }

        // ***************************************************
        // ***************************************************
        public bool GetBackground(IMAGE p, int limite_x1, int limite_x2, int y0, ref int level)
        {
            int i, j, c;
            // limite_x1 and limite_x2 are 1-based inclusive columns on the 1-based row y0, and
            // they are converted to 0-based before reordering. Example: limite_x1=10 and
            // limite_x2=4 give x1=3, x2=9 and a table of 7 values.
            int x1 = limite_x1 - 1;
            int x2 = limite_x2 - 1;
            if (x1 > x2)
            {
                c = x1;
                x1 = x2;
                x2 = c;
            }
            int[] h = new int[x2 - x1 + 1];

            //copy line into table
            j = 0;
            for (i = x1; i <= x2; i++)
            {
                h[j] = (int)(p.pic[i + (y0 - 1) * p.imax]);
                j++;
            }

            level = hmedian(ref h);

            return true;
        }

        // ***************************************************
        // ***************************************************
        public void calc_sig_moy(IMAGE p, int x1, int y1, int x2, int y2, ref double sigma, ref double moyenne)
        {
            // Calcul de la moyenne et de l'ecart type.

            double value;
            // Accumulates the sum and the sum of squares over the 1-based inclusive window. Sigma
            // is then the square root of mean(x^2) - mean^2, a population deviation that divides
            // by the pixel count. Example: pixels 2 and 4 give mean 3, mean of squares 10 and
            // sigma 1.
            double zsg = 0.0;
            double zs = 0.0;

            int imax = p.imax;

            int nbx = 0;
            int i, j;

            // Scan the window
            for (j = (y1 - 1); j < y2; j++)
            {
                int l = j * imax;

                for (i = (x1 - 1); i < x2; i++)
                {
                    nbx = nbx + 1;
                    value = (double)(p.pic[l + i]);
                    zs = zs + value;
                    zsg = zsg + value * value;
                } // for (i
            } // for (j

            // The window is not reordered here. With x1 > x2 or y1 > y2 the loops do nothing, nbx
            // stays 0 and is forced to 1, so mean and sigma both come out 0.
            if (nbx == 0)
                nbx = 1;

            zs = zs / nbx;
            // Math.Abs keeps the square root defined when rounding makes mean(x^2) slightly
            // smaller than mean^2 on a nearly flat window.
            sigma = Math.Sqrt(Math.Abs(zsg / nbx - zs * zs));

            moyenne = zs;
        }


        // ***************************************************
        // Dans la fenetre de coordonnees limites x1,y1 a x2,y2
        // calcule sigma et la moyenne.
        // Determine le maxi et le mini de la fenetre.
        // Retourne le fond median de la zone.
        // ***************************************************
        public bool compute_stat(IMAGE p, int x1, int y1, int x2, int y2,
                                  ref double InfoStat_moyenne,
                                  ref double InfoStat_sigma,
                                  ref double InfoStat_maxi,
                                  ref int InfoStat_xmaxi,
                                  ref int InfoStat_ymaxi,
                                  ref double InfoStat_mini,
                                  ref int InfoStat_xmini,
                                  ref int InfoStat_ymini,
                                  ref double InfoStat_vol_max,
                                  ref double InfoStat_vol_min,
                                  ref int InfoStat_median)
        {
            // All outputs are written together at the end, so a refused window or an exception
            // leaves every ref argument with its incoming value.
            try
            {
                // Holds the background samples for the median. The nine 5 by 5 blocks taken below
                // fill 225 of its 1000 slots.
                int[] nbfondo_data = new int[1000];
                int i, j, c;
                if (x1 > x2)
                {
                    c = x1;
                    x1 = x2;
                    x2 = c;
                }
                if (y1 > y2)
                {
                    c = y1;
                    y1 = y2;
                    y2 = c;
                }

                // After reordering, a window narrower or shorter than 2 pixels is refused with a
                // message and false.
                if (x2 - x1 + 1 < 2 || y2 - y1 + 1 < 2)
                {
                    MessageBox.Show("compute_stat : Internal error.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                int imax = p.imax;
                int nbpix = 0;
                double zsg = 0.0;
                double zs = 0.0;
                double zs_max = 0.0;
                double zs_min = 0.0;
                int xx_maxi = 0;
                int yy_maxi = 0;
                int xx_mini = 0;
                int yy_mini = 0;
                // These are the start values for the extremes. If no pixel exceeds -32768, ValMax
                // stays -32768 at position (0, 0); if no pixel is below 32767, ValMin stays 32767
                // at (0, 0).
                double ValMax = (double)(-32768);
                double ValMin = (double)(32767);

                for (j = y1 - 1; j < y2; j++)
                {
                    int l = j * imax;

                    for (i = x1 - 1; i < x2; i++)
                    {
                        // zs_max sums only the pixels at or above zero and zs_min only those
                        // below, so zs_max + zs_min equals the plain sum zs before it is divided.
                        nbpix = nbpix + 1;
                        double value = (double)(p.pic[l + i]);

                        // moyenne
                        zs = zs + value;

                        // moyenne de x*x
                        zsg = zsg + value * value;

                        // flux croissant
                        if (value >= 0)
                            zs_max += value;
                        else
                            zs_min += value;

                        // minimum
                        if (value < ValMin)
                        {
                            // The strict comparisons keep the first pixel met in row-major order
                            // when an extreme value repeats. The stored positions are 0-based (i,
                            // j), one less than the 1-based window coordinates.
                            ValMin = value;
                            xx_mini = i;
                            yy_mini = j;
                        }

                        // maximum
                        if (value > ValMax)
                        {
                            ValMax = value;
                            xx_maxi = i;
                            yy_maxi = j;
                        }
                    } // for (i...
                } // for (j...

                // nbpix cannot be 0 after the 2 by 2 check above; this guard only avoids a
                // division by zero.
                if (nbpix == 0)
                    nbpix = 1;

                zs = zs / nbpix;
                zsg = Math.Sqrt(Math.Abs(zsg / nbpix - zs * zs));

                // A flat window gets a sigma of exactly 0 and a mean equal to its value, which
                // drops any rounding left by the sum-of-squares formula.
                if (ValMin == ValMax)
                {
                    zsg = 0.0;
                    zs = ValMax;
                }

                // **********************
                // **** calcul medianne
                // **********************
                int fond_median = 0;
                int jj;
                // The sampled median needs x2 - x1 > 6 and y2 - y1 > 6, that is, a window at least
                // 8 pixels wide and high. Smaller windows fall back to the truncated mean below.
                if ((x2 - x1 > 6) && (y2 - y1 > 6))
                {

                    // ligne 1 => pourtour sup
                    jj = 0;
                    // Samples nine 5 by 5 blocks: four near the corners, one at the centre and
                    // four between the centre and each side. Worked for x1=1, y1=1, x2=20, y2=20,
                    // in 0-based columns and rows: the corners use cols 0-4 or 14-18 with rows 0-4
                    // or 14-18; the centre uses cols 8-12, rows 8-12; left uses cols 2-6, rows
                    // 8-12; top uses cols 7-11, rows 3-7; right uses cols 12-16, rows 8-12; bottom
                    // uses cols 7-11, rows 13-17.
                    for (j = y1 - 1; j < y1 - 1 + 5; j++)
                    {
                        int l = j * imax;
                        for (i = x1 - 1; i < x1 - 1 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i];
                            jj++;
                        }
                    }

                    for (j = y1 - 1; j < y1 - 1 + 5; j++)
                    {
                        int l = j * imax;
                        for (i = x2 - 1; i < x2 - 1 + 5; i++)
                        {
                            // The loop counts from x2-1, and the -5 shifts the block left to
                            // columns x2-6..x2-2, which keeps it inside the window.
                            nbfondo_data[jj] = p.pic[l + i - 5];
                            jj++;
                        }
                    }

                    // ligne 2 => pourtour inf
                    for (j = y2 - 1; j < y2 - 1 + 5; j++)
                    {
                        // (j - 5) shifts these rows up to y2-6..y2-2, the same inward shift used
                        // for the right-hand columns.
                        int l = (j - 5) * imax;
                        for (i = x1 - 1; i < x1 - 1 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i];
                            jj++;
                        }
                    }

                    for (j = y2 - 1; j < 5 + y2 - 1; j++)
                    {
                        int l = (j - 5) * imax;
                        for (i = x2 - 1; i < x2 - 1 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i - 5];
                            jj++;
                        }
                    }

                    // ligne 3 => zone centrale
                    int dep_i = x1 + (x2 - x1) / 2 - 1;
                    int dep_j = y1 + (y2 - y1) / 2 - 1;
                    for (j = dep_j - 1; j < dep_j - 1 + 5; j++)
                    {
                        int l = j * imax;
                        for (i = dep_i - 1; i < dep_i - 1 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i];
                            jj++;
                        }
                    }

                    // ligne 4 => zone gauche verticale
                    int dep_i2 = x1 + (x2 - x1) / 4 - 1;
                    int dep_j2 = y1 + (y2 - y1) / 2 - 1;
                    for (j = dep_j2 - 1; j < dep_j2 - 1 + 5; j++)
                    {
                        int l = j * imax;
                        // From this block on, each block starts two columns left of its centre
                        // column, so it is centred horizontally on it; its rows still start one
                        // above the centre row.
                        for (i = dep_i2 - 2; i < dep_i2 - 2 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i];
                            jj++;
                        }
                    }

                    // ligne 5 => zone haute horizontale
                    int dep_i3 = x1 + (x2 - x1) / 2 - 1;
                    int dep_j3 = y1 + (y2 - y1) / 4 - 1;
                    for (j = dep_j3 - 1; j < dep_j3 - 1 + 5; j++)
                    {
                        int l = j * imax;
                        for (i = dep_i3 - 2; i < dep_i3 - 2 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i];
                            jj++;
                        }
                    }

                    // ligne 6 => zone droite verticale
                    int dep_i4 = x1 + 3 * (x2 - x1) / 4 - 1;
                    int dep_j4 = y1 + (y2 - y1) / 2 - 1;
                    for (j = dep_j4 - 1; j < dep_j4 - 1 + 5; j++)
                    {
                        int l = j * imax;
                        for (i = dep_i4 - 2; i < dep_i4 - 2 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i];
                            jj++;
                        }
                    }

                    // ligne 7 => zone basse horizontale
                    int dep_i5 = x1 + (x2 - x1) / 2 - 1;
                    int dep_j5 = y1 + 3 * (y2 - y1) / 4 - 1;
                    for (j = dep_j5 - 1; j < dep_j5 - 1 + 5; j++)
                    {
                        int l = j * imax;
                        for (i = dep_i5 - 2; i < dep_i5 - 2 + 5; i++)
                        {
                            nbfondo_data[jj] = p.pic[l + i];
                            jj++;
                        }
                    }
                    // Copies only the jj filled samples (225 here), so the unused slots of the
                    // 1000-slot buffer do not enter the median.
                    int[] nbfondo_data2 = new int[jj];
                    for (int k = 0; k < jj; k++)
                    {
                        nbfondo_data2[k] = nbfondo_data[k];
                    }
                    fond_median = hmedian(ref nbfondo_data2);
                }
                else
                {
                    // Small windows report their mean as the background, truncated toward zero by
                    // the cast: a mean of 12.7 gives 12 and -3.4 gives -3.
                    fond_median = (int)(zs);
                }

                // ecrit resultats globaux
                InfoStat_moyenne = zs;
                InfoStat_sigma = zsg;
                InfoStat_maxi = ValMax;
                InfoStat_xmaxi = xx_maxi;
                InfoStat_ymaxi = yy_maxi;
                InfoStat_mini = ValMin;
                InfoStat_xmini = xx_mini;
                InfoStat_ymini = yy_mini;
                InfoStat_vol_max = zs_max;
                InfoStat_vol_min = zs_min;
                InfoStat_median = fond_median;

                return true;
            }
            catch (Exception e)
            {
                // Any exception lands here, such as an index past the end of pic when the window
                // reaches outside the image. It is shown as a message and yields false, with the
                // ref outputs unwritten.
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // *******************************************************************
        // ***** remove hot & cold pixels single image **********************
        // *******************************************************************
        public bool call_median_filter(string path, string nom_in, string nom_out, int taille_kernel, ref FITS_2D header)
        {
            //process
            IMAGE im;
            // IMAGE is a struct, so every field is assigned before the local can be passed by ref
            // to LoadImage together with header.
            im.pic = null;
            im.date = null;
            im.imax = 0;
            im.jmax = 0;
            im.jd = 0.0;
            im.exposure = 0.0;
            im.sh = 4095;
            im.sb = 0;
            FileIO io = new FileIO();
            // The name is path + nom_in + Global.FITS with no separator added, so path has to end
            // with any separator the caller needs.
            string name_in = path + nom_in + Global.FITS;
            if (!io.LoadImage(name_in, ref im, ref header))
            {
                return false;
            }
            // median_filter takes the struct by value but writes into the shared pic array, so im
            // carries the filtered pixels to the write below. Each failed step returns false at
            // once, and the output file is written only after both the load and the filter
            // succeed.
            if (!this.median_filter(im, taille_kernel))
            {
                return false;
            }
            // The variable is reused for the output name, path + nom_out + Global.FITS, and the
            // header from the input goes out with it.
            name_in = path + nom_out + Global.FITS;
            if (!io.writeFits32(name_in, im, header))
            {
                return false;
            }
            return true;
        }

        // *******************************************************************
        // ***** remove hot & cold pixels single image **********************
        // *******************************************************************
        public bool call_median_filter_opt(string path, string nom_in, string nom_out, int taille_kernel, ref FITS_2D header)
        {
            //process
            IMAGE im;
            // Same load, filter and write sequence as call_median_filter; only the filter differs,
            // median_filter_opt, which replaces just the pixels that stand out from their
            // neighbourhood.
            im.pic = null;
            im.date = null;
            im.imax = 0;
            im.jmax = 0;
            im.jd = 0.0;
            im.exposure = 0.0;
            im.sh = 4095;
            im.sb = 0;
            FileIO io = new FileIO();
            string name_in = path + nom_in + Global.FITS;
            if (!io.LoadImage(name_in, ref im, ref header))
            {
                return false;
            }
            if (!this.median_filter_opt(im, taille_kernel))
            {
                return false;
            }
            name_in = path + nom_out + Global.FITS;
            if (!io.writeFits32(name_in, im, header))
            {
                return false;
            }
            return true;
        }

        // *******************************************************************
        // ***** remove hot & cold pixels several images ********************
        // *******************************************************************
        public bool call_median_filter(string path,
                                       string nom_in, string nom_out, int taille_kernel,
                                       int nb, ref FITS_2D header,
                                       TextBox txtOut)
        {

            //process
            IMAGE im;
            im.pic = null;
            im.date = null;
            im.imax = 0;
            im.jmax = 0;
            im.jd = 0.0;
            im.exposure = 0.0;
            im.sh = 4095;
            im.sb = 0;
            FileIO io = new FileIO();

            // Files are numbered from 1 to nb, and the number goes between the base name and
            // Global.FITS: nom_in "img" with nb=3 reads img1, img2 and img3. With nb of 0 or less
            // nothing is processed and true is returned.
            for (int i = 1; i <= nb; i++)
            {
                // DoEvents lets pending window messages run before Form1.StopPgm is checked, so
                // the check can see a change those messages made. Files written for earlier
                // numbers stay on disk after a stop.
                Application.DoEvents();
                // stop
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop." + Environment.NewLine;
                    }

                    // Moving the caret to the end and scrolling keeps the newest log line in view.
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }

                // write name
                string name_in = path + nom_in + i.ToString() + Global.FITS;

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Image : " + name_in + Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Image: " + name_in + Environment.NewLine;
                }

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // load image
                if (!io.LoadImage(name_in, ref im, ref header))
                {
                    // The first failing load, filter or write ends the batch with false, and later
                    // numbers are not processed. im and header are the same variables for every
                    // file and go to LoadImage again on each pass.
                    return false;
                }

                // median filter
                if (!this.median_filter(im, taille_kernel))
                    return false;

                // write output fits files
                name_in = path + nom_out + i.ToString() + Global.FITS;
                if (!io.writeFits32(name_in, im, header))
                    return false;
            }
            return true;
        }

        // ***********************************************************************
        // ***** remove cold pixels **********************************************
        // ***********************************************************************
        public bool median_filter(IMAGE p, int taille_kernel)
        {
            try
            {
                // taille_kernel is expected to be odd. The window spans 2 * demi_taille + 1 pixels
                // per side, which equals taille_kernel only for odd values. Example: 3 gives
                // demi_taille 1 and a 3 by 3 window that fills all 9 slots of h.
                int demi_taille = taille_kernel / 2;

                int[] h = new int[taille_kernel * taille_kernel];

                // loop
                int imax = p.imax;
                int jmax = p.jmax;

                int i, j, j1, k, k1, l;

                int[] h1 = new int[imax * jmax];

                // Medians are read from p.pic and written to the copy h1, so each window sees only
                // original pixels and never a value already filtered in this pass. Pixels within
                // demi_taille of an edge are never visited and keep their copied values.
                p.pic.CopyTo(h1, 0);

                // Example: on a 5 by 5 image with kernel 3, only 0-based columns and rows 1..3 are
                // filtered, which is 9 of the 25 pixels.
                for (j = demi_taille; j < jmax - demi_taille; j++)
                {
                    int l2 = j * imax;
                    for (i = demi_taille; i < imax - demi_taille; i++)
                    {
                        k = 0;
                        int k2 = l2 + i;
                        for (j1 = -demi_taille; j1 <= demi_taille; j1++)
                        {
                            l = k2 + j1 * imax;
                            for (k1 = -demi_taille; k1 <= demi_taille; k1++)
                            {
                                // h is filled row by row from the top-left, so for an odd kernel
                                // the centre pixel sits at index h.Length / 2.
                                h[k] = p.pic[l + k1];
                                k = k + 1;
                            }
                        }
                        int r = hmedian(ref h);
                        h1[l2 + i] = r;
                    }
                }

                // clean
                h1.CopyTo(p.pic, 0);
                // The result is copied back into the existing array rather than replacing it,
                // which is what lets the caller see it through a by-value IMAGE. An exception
                // before that copy leaves p.pic untouched.
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // ***********************************************************************
        // ***** remove cold pixels **********************************************
        // ***********************************************************************
        public bool median_filter(int[] p, int imax, int jmax, int taille_kernel)
        {
            try
            {
                // Same median filter as the IMAGE overload, on a bare row-major array whose sizes
                // the caller supplies. The length of p must be imax * jmax, because p.CopyTo(h1,
                // 0) needs room in h1 for all of p. p is overwritten in place with the result.
                int demi_taille = taille_kernel / 2;

                int[] h = new int[taille_kernel * taille_kernel];

                // loop
                int i, j, j1, k, k1, l;

                int[] h1 = new int[imax * jmax];

                p.CopyTo(h1, 0);

                for (j = demi_taille; j < jmax - demi_taille; j++)
                {
                    int l2 = j * imax;
                    for (i = demi_taille; i < imax - demi_taille; i++)
                    {
                        k = 0;
                        int k2 = l2 + i;
                        for (j1 = -demi_taille; j1 <= demi_taille; j1++)
                        {
                            l = k2 + j1 * imax;
                            for (k1 = -demi_taille; k1 <= demi_taille; k1++)
                            {
                                h[k] = p[l + k1];
                                k = k + 1;
                            }
                        }
                        int r = hmedian(ref h);
                        h1[l2 + i] = r;
                    }
                }

                // clean
                h1.CopyTo(p, 0);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // ***********************************************************************
        // ***** remove cold pixels **********************************************
        // ***********************************************************************
        public bool median_filter_opt(IMAGE p, int taille_kernel)
        {
            try
            {
                // A pixel is replaced by its window median only when it lies farther from that
                // median than the median of the absolute deviations around it; other pixels keep
                // their value.
                int demi_taille = taille_kernel / 2;

                int[] h = new int[taille_kernel * taille_kernel];

                // hh has one slot fewer than h because the deviation loop below skips index
                // h.Length / 2. For kernel 3 that gives 8 deviations from a 9-value window.
                int[] hh = new int[h.Length - 1];

                // limits
                int imax = p.imax;
                int jmax = p.jmax;

                int i, j, j1, k, k1, l;

                int[] h1 = new int[imax * jmax];

                p.pic.CopyTo(h1, 0);

                for (j = demi_taille; j < jmax - demi_taille; j++)
                {
                    l = j * imax;
                    for (i = demi_taille; i < imax - demi_taille; i++)
                    {
                        k = 0;
                        int k2 = l + i;
                        for (j1 = -demi_taille; j1 <= demi_taille; j1++)
                        {
                            int m = k2 + j1 * imax;
                            for (k1 = -demi_taille; k1 <= demi_taille; k1++)
                            {
                                h[k] = p.pic[m + k1];
                                k = k + 1;
                            }
                        }
                        int median = hmedian(ref h);
                        k = 0;
                        for (int j2 = 0; j2 < h.Length; j2++)
                        {
                            if (j2 != h.Length / 2)
                            {
                                hh[k] = Math.Abs(h[j2] - median);
                                k = k + 1;
                            }
                        }
                        int val = hmedian(ref hh);
                        // h1[l + i] still holds the original pixel here, since each step writes
                        // only to the current index. Because the test is strict, a pixel within
                        // val of the median is kept. Example: with median 10 and val 3, a pixel of
                        // 12 stays and a pixel of 14 becomes 10; when val is 0, any pixel that
                        // differs from the median is replaced.
                        int abs = Math.Abs(h1[l + i] - median);
                        if (abs > val)
                        {
                            h1[l + i] = median;
                        }
                    }
                }

                h1.CopyTo(p.pic, 0);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // ***********************************************************************
        // ***** remove cold pixels **********************************************
        // ***********************************************************************
        public bool median_filter_opt2(IMAGE p, int taille_kernel)
        {
            try
            {
                // Runs the outlier test of median_filter_opt twice per pixel on the same window,
                // so the second pass sees a centre that the first pass may already have replaced.
                int demi_taille = taille_kernel / 2;

                int[] h = new int[taille_kernel * taille_kernel];

                // hhh keeps the window as read, row by row, so its centre pixel is at hhh.Length /
                // 2. h gets a fresh copy on each pass for the median calls.
                int[] hhh = new int[taille_kernel * taille_kernel];

                int[] hh = new int[h.Length - 1];

                // limits
                int imax = p.imax;
                int jmax = p.jmax;

                int i, j, j1, k, k1, l;

                int[] h1 = new int[imax * jmax];

                p.pic.CopyTo(h1, 0);

                // This is a fixed number of passes over each window; only the centre entry of hhh
                // can change between passes.
                int iterations = 2;

                for (j = demi_taille; j < jmax - demi_taille; j++)
                {
                    l = j * imax;
                    for (i = demi_taille; i < imax - demi_taille; i++)
                    {
                        k = 0;
                        int k2 = l + i;
                        for (j1 = -demi_taille; j1 <= demi_taille; j1++)
                        {
                            int m = k2 + j1 * imax;
                            for (k1 = -demi_taille; k1 <= demi_taille; k1++)
                            {
                                // copy inline
                                hhh[k] = p.pic[m + k1];
                                k = k + 1;
                            }
                        } // j1

                        // Recursives ******************
                        for (int iter = 0; iter < iterations; iter++)
                        {
                            // Refilling h from hhh gives each pass the window with its current
                            // centre, whatever the earlier median calls did to h.
                            for (int kk = 0; kk < hhh.Length; kk++)
                            {
                                h[kk] = hhh[kk];
                            }

                            int median = hmedian(ref h);

                            k = 0;
                            for (int j2 = 0; j2 < h.Length; j2++)
                            {
                                if (j2 != h.Length / 2)
                                {
                                    hh[k] = Math.Abs(h[j2] - median);
                                    k = k + 1;
                                }
                            }
                            int val = hmedian(ref hh);

                            // The value tested is the window centre held in hhh. After a
                            // replacement in the first pass it already equals that pass's median.
                            int abs = Math.Abs(hhh[hhh.Length / 2] - median);
                            if (abs > val)
                            {
                                hhh[hhh.Length / 2] = median;
                            }
                        } // iter
                        // Only the final centre is stored in h1. The windows are always read from
                        // the unmodified p.pic, so the results do not depend on scan order.
                        h1[l + i] = hhh[hhh.Length / 2];

                    } // i

                } // j

                h1.CopyTo(p.pic, 0);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // ***********************************************************************
        // ***** Mmse filter *****************************************************
        // ***********************************************************************
        public bool mmse_filter(IMAGE p, double sigma, int taille_kernel)
        {
            try
            {
                // Each interior pixel moves toward its window mean by the gain max(0, var - sigma)
                // / var, where var is the window's population variance. sigma is subtracted from
                // the variance directly, so it is in the same squared units as var.
                int demi_taille = taille_kernel / 2;

                int[] h = new int[taille_kernel * taille_kernel];

                int imax = p.imax;
                int jmax = p.jmax;

                int i, j, j1, k, k1, l;

                int[] h1 = new int[imax * jmax];

                p.pic.CopyTo(h1, 0);

                for (j = demi_taille; j < jmax - demi_taille; j++)
                {
                    l = j * imax;
                    for (i = demi_taille; i < imax - demi_taille; i++)
                    {
                        k = 0;
                        int k2 = l + i;
                        for (j1 = -demi_taille; j1 <= demi_taille; j1++)
                        {
                            int k3 = k2 + j1 * imax;
                            for (k1 = -demi_taille; k1 <= demi_taille; k1++)
                            {
                                h[k] = p.pic[k3 + k1];
                                k++;
                            }
                        }

                        // n is the number of window samples, taille_kernel squared for an odd
                        // kernel.
                        int n = k;
                        double zs = 0;
                        int jjj;
                        for (jjj = 0; jjj < n; jjj++)
                        {
                            zs = zs + h[jjj];
                        }
                        double mu_x = zs / n;

                        zs = 0;
                        int jj;
                        for (jj = 0; jj < n; jj++)
                        {
                            zs = zs + (h[jj] - mu_x) * (h[jj] - mu_x);
                        }
                        double sigma_z2 = zs / n;

                        // A flat window has zero variance. Copying the pixel avoids a division by
                        // zero and keeps its value, which then equals the window mean.
                        if (sigma_z2 == 0)
                        {
                            h1[l + i] = p.pic[l + i];
                            continue;
                        }

                        double max = Math.Max(0, sigma_z2 - sigma);
                        // Example: mean 100, variance 50, sigma 20 and pixel 110 give a gain of 30
                        // / 50 = 0.6 and a result of 100 + 0.6 * 10 = 106. With the variance at or
                        // below sigma the gain is 0 and the pixel becomes the mean. The int cast
                        // truncates toward zero, so 105.7 would store 105.
                        h1[l + i] = (int)(mu_x + (max / sigma_z2) * (p.pic[l + i] - mu_x));
                    }
                }

                // clean
                h1.CopyTo(p.pic, 0);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // *******************************************************************
        //
        // compute_psf
        //
        // *******************************************************************
        public bool compute_psf(IMAGE p, int x1, int y1, int x2, int y2,
                                 ref double psf_fwhmx,
                                 ref double psf_fwhmy,
                                 ref double psf_posx,
                                 ref double psf_posy,
                                 ref double psf_fond,
                                 ref double psf_integrale)
        {
            // Sums the box into a column profile and a row profile, fits each with MipsParaFit,
            // and turns the fitted parameters into widths, position, background and integral. Each
            // four-value parameter array is seeded as peak minus edge level, peak index within the
            // box, 1.0, and edge level.
            try
            {
                // Variables
                double[] arrayx = new double[1000];
                double[] parax = new double[4];
                double[] paray = new double[4];
                // ********************************
                double sx, sy, sigmax, sigmay, fonds, integrale;
                double psf_x, psf_y;
                int i, j;
                int boxx, boxy;
                int imax, jmax;
                int tempx;

                // check rectangle
                if (x1 > x2)
                {
                    tempx = x1;
                    x1 = x2;
                    x2 = tempx;
                }

                if (y1 > y2)
                {
                    tempx = y1;
                    y1 = y2;
                    y2 = tempx;
                }

                // A window narrower than 5 pixels is widened to exactly 5 around its centre: x1=10
                // and x2=12 give centre 11 and columns 9..13.
                if (x2 - x1 + 1 < 5)
                {
                    tempx = (x2 + x1) / 2;
                    x1 = tempx - 2;
                    x2 = tempx + 2;
                }

                if (y2 - y1 + 1 < 5)
                {
                    tempx = (y2 + y1) / 2;
                    y1 = tempx - 2;
                    y2 = tempx + 2;
                }

                // Check limits
                imax = p.imax;
                jmax = p.jmax;

                // Clamping at an edge resets the box to 6 pixels: any x1 below 1 gives columns
                // 1..6 whatever x2 was, and an x2 past imax gives columns imax-5..imax.
                if (x1 < 1)
                {
                    x1 = 1;
                    x2 = x1 + 5;
                }
                if (y1 < 1)
                {
                    y1 = 1;
                    y2 = y1 + 5;
                }
                if (x2 > imax)
                {
                    x2 = imax;
                    x1 = x2 - 5;
                }
                if (y2 > jmax)
                {
                    y2 = jmax;
                    y1 = y2 - 5;
                }
                // arrayx holds 1000 profile values, so a box longer than 999 on either side is
                // refused.
                if ((x2 - x1 + 1) > 999 || (y2 - y1 + 1) > 999)
                {
                    MessageBox.Show("compute_psf : Internal error.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // compute profile : x axis
                int ii = 0;
                // arrayx[ii] is the sum of 0-based column x1-1+ii over all rows of the box, which
                // forms the x profile.
                for (i = x1 - 1; i < x2; i++)
                {
                    sx = 0;
                    for (j = y1 - 1; j < y2; j++)
                    {
                        int l = j * imax;
                        sx = sx + p.pic[l + i];
                    } // loop y
                    arrayx[ii] = sx;
                    ii = ii + 1;
                } // loop x

                // compute area & max
                boxx = x2 - x1 + 1;
                // Seeds the fit with the peak sum and its index in the box, a width term of 1.0,
                // and the mean of the two end sums as a baseline, which is then subtracted from
                // the peak. Example: sums 10, 30, 80, 30, 14 give peak index 2, baseline 12 and
                // height 68.
                parax[0] = -32000.0;
                parax[1] = 0.0;
                for (i = 0; i < boxx; i++)
                {
                    if (arrayx[i] > parax[0])
                    {
                        parax[0] = arrayx[i];
                        parax[1] = i;
                    }
                }
                parax[2] = 1.0;
                parax[3] = (arrayx[0] + arrayx[boxx - 1]) / 2.0;
                parax[0] = parax[0] - parax[3];
                double ErreurFitx = 0;

                // MipsParaFit receives the profile length, the profile and the seeded array; the
                // code below reads its results from parax.
                MipsParaFit(boxx, arrayx, parax, ref ErreurFitx);

                // compute profile : y axis
                ii = 0;
                // arrayx is reused for the row sums, since the x profile is no longer needed once
                // its fit has run.
                for (j = y1 - 1; j < y2; j++)
                {
                    sy = 0;
                    int l = j * imax;
                    for (i = x1 - 1; i < x2; i++)
                    {
                        sy = sy + p.pic[l + i];
                    } // loop x
                    arrayx[ii] = sy;
                    ii = ii + 1;
                } // loop y

                // compute area & max
                boxy = y2 - y1 + 1;
                paray[0] = -32000.0;
                paray[1] = 0.0;
                for (i = 0; i < boxy; i++)
                {
                    if (arrayx[i] > paray[0])
                    {
                        paray[0] = arrayx[i];
                        paray[1] = i;
                    }
                }
                paray[2] = 1.0;
                paray[3] = (arrayx[0] + arrayx[boxy - 1]) / 2.0;
                paray[0] = paray[0] - paray[3];
                double ErreurFity = 0;

                MipsParaFit(boxy, arrayx, paray, ref ErreurFity);

                // compute FWHM
                sigmax = Math.Sqrt(parax[2]);
                sigmay = Math.Sqrt(paray[2]);
                psf_x = 1.665109 * sigmax;
                psf_y = 1.665109 * sigmay;

                // integrale
                integrale = (parax[0] + paray[0]) * (sigmax + sigmay) * 1.7724538 / 4.0;

                parax[0] = parax[0] / sigmay / 1.7724538;
                paray[0] = paray[0] / sigmax / 1.7724538;

                // position
                double psf_pos_x = parax[1] + x1;
                double psf_pos_y = paray[1] + y1;

                // fond
                parax[3] = parax[3] / (x2 - x1 + 1);
                paray[3] = paray[3] / (y2 - y1 + 1);
                fonds = (parax[3] + paray[3]) / 2.0;

                // outputs
                psf_fwhmx = psf_x;
                psf_fwhmy = psf_y;
                psf_posx = psf_pos_x;
                psf_posy = psf_pos_y;
                psf_fond = fonds;
                psf_integrale = integrale;

                // The ref outputs are assigned only just above, on success, so a refused box or an
                // exception leaves them as the caller passed them.
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }

        // *******************************************************************
        //
        // compute_psf
        //
        // *******************************************************************
        public bool compute_psf2(double[] p, int imax, int jmax, int x1, int y1, int x2, int y2,
                                 ref double psf_fwhmx,
                                 ref double psf_fwhmy,
                                 ref double psf_posx,
                                 ref double psf_posy,
                                 ref double psf_fond,
                                 ref double psf_integrale)
        {
            // Same profile fit as compute_psf, on a row-major double array whose sizes are passed
            // in, so pixel values may be fractional. Coordinates are 1-based and inclusive, as in
            // compute_psf.
            try
            {
                // Variables
                double[] arrayx = new double[1000];
                double[] parax = new double[4];
                double[] paray = new double[4];
                // ********************************
                double sx, sy, sigmax, sigmay, fonds, integrale;
                double psf_x, psf_y;
                int i, j;
                int boxx, boxy;
                int tempx;

                // check rectangle
                if (x1 > x2)
                {
                    tempx = x1;
                    x1 = x2;
                    x2 = tempx;
                }

                if (y1 > y2)
                {
                    tempx = y1;
                    y1 = y2;
                    y2 = tempx;
                }

                if (x2 - x1 + 1 < 5)
                {
                    tempx = (x2 + x1) / 2;
                    x1 = tempx - 2;
                    x2 = tempx + 2;
                }

                if (y2 - y1 + 1 < 5)
                {
                    tempx = (y2 + y1) / 2;
                    y1 = tempx - 2;
                    y2 = tempx + 2;
                }

                // Check limits
                if (x1 < 1)
                {
                    x1 = 1;
                    x2 = x1 + 5;
                }
                if (y1 < 1)
                {
                    y1 = 1;
                    y2 = y1 + 5;
                }
                // imax and jmax come from the parameters here, so they must match the layout of p
                // for the j * imax + i indexing to read the right pixels.
                if (x2 > imax)
                {
                    x2 = imax;
                    x1 = x2 - 5;
                }
                if (y2 > jmax)
                {
                    y2 = jmax;
                    y1 = y2 - 5;
                }
                if ((x2 - x1 + 1) > 999 || (y2 - y1 + 1) > 999)
                {
                    MessageBox.Show("compute_psf : Internal error.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // compute profile : x axis
                int ii = 0;
                for (i = x1 - 1; i < x2; i++)
                {
                    sx = 0;

                    for (j = y1 - 1; j < y2; j++)
                    {
                        int l = j * imax;
                        sx = sx + p[l + i];

                    } // loop y
                    arrayx[ii] = sx;
                    ii = ii + 1;
                } // loop x

                // compute area & max
                boxx = x2 - x1 + 1;
                parax[0] = -32000.0;
                parax[1] = 0.0;
                for (i = 0; i < boxx; i++)
                {
                    if (arrayx[i] > parax[0])
                    {
                        parax[0] = arrayx[i];
                        parax[1] = i;
                    }
                }
                parax[2] = 1.0;
                parax[3] = (arrayx[0] + arrayx[boxx - 1]) / 2.0;
                parax[0] = parax[0] - parax[3];
                double ErreurFitx = 0;

                MipsParaFit(boxx, arrayx, parax, ref ErreurFitx);

                // compute profile : y axis
                ii = 0;
                for (j = y1 - 1; j < y2; j++)
                {
                    sy = 0;
                    int l = j * imax;
                    for (i = x1 - 1; i < x2; i++)
                    {
                        sy = sy + p[l + i];
                    } // loop x
                    arrayx[ii] = sy;
                    ii = ii + 1;
                } // loop y

                // compute area & max
                boxy = y2 - y1 + 1;
                paray[0] = -32000.0;
                paray[1] = 0.0;
                for (i = 0; i < boxy; i++)
                {
                    if (arrayx[i] > paray[0])
                    {
                        paray[0] = arrayx[i];
                        paray[1] = i;
                    }
                }
                paray[2] = 1.0;
                paray[3] = (arrayx[0] + arrayx[boxy - 1]) / 2.0;
                paray[0] = paray[0] - paray[3];
                double ErreurFity = 0;

                MipsParaFit(boxy, arrayx, paray, ref ErreurFity);

                // compute FWHM
                sigmax = Math.Sqrt(parax[2]);
                sigmay = Math.Sqrt(paray[2]);
                psf_x = 1.665109 * sigmax;
                psf_y = 1.665109 * sigmay;

                // integrale
                integrale = (parax[0] + paray[0]) * (sigmax + sigmay) * 1.7724538 / 4.0;

                parax[0] = parax[0] / sigmay / 1.7724538;
                paray[0] = paray[0] / sigmax / 1.7724538;

                // position
                double psf_pos_x = parax[1] + x1;
                double psf_pos_y = paray[1] + y1;

                // fond
                parax[3] = parax[3] / (x2 - x1 + 1);
                paray[3] = paray[3] / (y2 - y1 + 1);
                fonds = (parax[3] + paray[3]) / 2.0;

                // outputs
                psf_fwhmx = psf_x;
                psf_fwhmy = psf_y;
                psf_posx = psf_pos_x;
                psf_posy = psf_pos_y;
                psf_fond = fonds;
                psf_integrale = integrale;

                return true;
            }
            catch (Exception e)
            {
                // As in compute_psf, an exception is shown as a message and returns false, and the
                // ref outputs keep their incoming values.
                MessageBox.Show("Erreur : " + e);
                return false;
            }
        }
    }
}
