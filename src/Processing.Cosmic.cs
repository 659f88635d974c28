/*
 * Detects and repairs cosmic-ray hits in integer images, and measures detector non-linearity from
 * a series of exposures. Each cosmic_removal overload runs two passes on the same image. In each
 * pass, _cosmic_med compares the image with a 5×5 conditional median from _median_libre and marks
 * pixels whose excess is above the threshold with 32767 in a map; _cosmic_repair then replaces
 * each marked pixel with the median of its unmarked neighbours. Newly marked pixels collect in a
 * second mask, which is written as a FITS file by swapping it into the pixel buffer and back.
 * ComputeLinearity takes the median signal of a box in a numbered image series, fits a straight
 * line and a quartic through MathLib, writes two-column data files and returns the quartic
 * coefficients.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing
    {
        //==================================================================
        // Eradicate Cosmic Rays
        // per method : median_rejection
        //==================================================================
        private bool _cosmic_med(
            ref IMAGE p,                // input image
            int[] map,                  // map
            double coef,         	// parameter
            int seuil,                  // threshold (detection level)
            ref int nb                  // number of value changed
            )
        {
            int i, n, j;

            int imax = p.imax;
            int jmax = p.jmax;
            // This copy is overwritten in place by _median_libre, while p.pic keeps the caller's
            // pixels for the residual step.
            int[] vo = new int[imax * jmax];
            for (i = 0; i < vo.Length; i++)
            {
                vo[i] = p.pic[i];
            }

            // Kernel size 5 leaves a 2-pixel border that _median_libre sets to 0. The detection
            // loop starts at 3, so those zeros never reach the threshold test.
            if (!_median_libre(vo, imax, jmax, 5, coef))
                return false;

            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    // Where _median_libre kept the original value, the residual is exactly 0; only
                    // pixels it replaced by the median can be nonzero. Example: pixel 500 with
                    // median 400 gives 100, which is marked when seuil is below 100.
                    vo[n] = p.pic[n] - vo[n];
                    n++;
                }

            int somme = 0;
            // Map cells outside this 3-pixel frame are not written here, so they keep what the
            // caller's array held (0 when freshly allocated).
            for (j = 3; j < jmax - 3; j++)
            {
                for (i = 3; i < imax - 3; i++)
                {
                    n = i + j * imax;
                    if (vo[n] > seuil)
                    {
                        // 32767 is the flag value that _cosmic_repair and every cosmic_removal
                        // overload test for.
                        map[n] = 32767;
                        somme++;
                    }
                    else
                    {
                        map[n] = 0;
                    }
                }
            }
            nb = somme;
            // This path returns false like the early exit. The cosmic_removal overloads discard
            // the result and use only map and nb.
            return false;
        }

        /// <summary>
        /// Same detection as the full-frame overload, limited to a band of rows set by limite_y1
        /// and limite_y2; rows outside that band are neither filtered nor written in map.
        /// </summary>
        private bool _cosmic_med(
            ref IMAGE p,                // input image
            int[] map,                  // map
            double coef,         	// parameter
            int seuil,                  // threshold (detection level)
            ref int nb,                 // number of value changed
            int limite_y1,
            int limite_y2
            )
        {
            int i, n, j;

            int imax = p.imax;
            int jmax = p.jmax;

            int[] vo = new int[imax * jmax];
            for (i = 0; i < vo.Length; i++)
            {
                vo[i] = p.pic[i];
            }

            // The filter only smooths rows from limite_y1 + 2 to limite_y2 - 3. The detection loop
            // below scans only those rows, within the 3 .. jmax-3 range.
            if (!_median_libre(vo, imax, jmax, 5, coef, limite_y1, limite_y2))
                return false;

            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    // Outside the filtered band vo holds 0, so the residual there equals the raw
                    // pixel; the row bounds of the next loop keep those rows out of the test.
                    vo[n] = p.pic[n] - vo[n];
                    n++;
                }

            int somme = 0;
            // Example: jmax 100, limite_y1 10 and limite_y2 50 scan rows 12 to 47, the same rows
            // the band filter computed. A limite_y1 of 0 is raised to row 3 by Math.Max.
            for (j = Math.Max(3, limite_y1 + 2); j < Math.Min(jmax - 3, limite_y2 - 2); j++)
            {
                for (i = 3; i < imax - 3; i++)
                {
                    n = i + j * imax;
                    if (vo[n] > seuil)
                    {
                        map[n] = 32767;
                        somme++;
                    }
                    else
                    {
                        map[n] = 0;
                    }
                }
            }
            nb = somme;
            return false;
        }


        //==================================================================
        // Supprimme les pic cosmique en les repla4ant par la médiane des 
        // pixels environnants
        //==================================================================
        private void _cosmic_repair(
            ref IMAGE p,                // input image
            int[] map                   // map
            )
        {
            // Replaces each marked pixel in the 3-pixel inner frame by the median of those of its
            // eight neighbours that are not marked. map is never cleared here, so a pixel repaired
            // earlier in the raster scan still counts as marked and its new value is never used
            // for a later neighbour. Each repair therefore rests only on pixel values that were
            // never marked. A pixel whose eight neighbours are all marked keeps its value.
            int i, j, n;
            // Reused for every pixel, so entries past the current count can still hold values from
            // an earlier pixel.
            int[] voisins = new int[8];

            int imax = p.imax;
            int jmax = p.jmax;

            for (j = 3; j < jmax - 3; j++)
            {
                for (i = 3; i < imax - 3; i++)
                {
                    n = i + j * imax;
                    if (map[n] == 32767)
                    {
                        // nb counts the usable neighbours (0 to 8). Only the first nb entries are
                        // refreshed for this pixel, and hmedian receives only those entries.
                        int nb = 0;
                        // Neighbour indices reach one row and one column on each side, which stays
                        // inside the array because i and j start at 3 and stop 3 short of the
                        // edges.
                        if (map[n - imax - 1] != 32767)
                        {
                            voisins[nb] = p.pic[n - imax - 1];
                            nb++;
                        }
                        if (map[n - 1] != 32767)
                        {
                            voisins[nb] = p.pic[n - 1];
                            nb++;
                        }
                        if (map[n + imax - 1] != 32767)
                        {
                            voisins[nb] = p.pic[n + imax - 1];
                            nb++;
                        }
                        if (map[n - imax] != 32767)
                        {
                            voisins[nb] = p.pic[n - imax];
                            nb++;
                        }
                        if (map[n + imax] != 32767)
                        {
                            voisins[nb] = p.pic[n + imax];
                            nb++;
                        }
                        if (map[n - imax + 1] != 32767)
                        {
                            voisins[nb] = p.pic[n - imax + 1];
                            nb++;
                        }
                        if (map[n + 1] != 32767)
                        {
                            voisins[nb] = p.pic[n + 1];
                            nb++;
                        }
                        if (map[n + imax + 1] != 32767)
                        {
                            voisins[nb] = p.pic[n + imax + 1];
                            nb++;
                        }
                        if (nb > 0)
                        {
                            // Copying exactly nb entries keeps stale entries out of hmedian.
                            // Example: with 3 marked neighbours, the median of the other 5
                            // replaces the pixel.
                            int[] usable = new int[nb];
                            Array.Copy(voisins, usable, nb);
                            p.pic[n] = hmedian(ref usable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Band version of the repair, covering rows limite_y1 to limite_y2 - 1 and columns 3 to
        /// imax - 4. Neighbour reads reach rows limite_y1 - 1 and limite_y2, so limite_y1 must be
        /// at least 1 and limite_y2 at most jmax - 1. The rows next to the band edges are not
        /// written by the band detection, so their map cells hold only what allocation or an
        /// earlier call left there.
        /// </summary>
        private void _cosmic_repair(
            ref IMAGE p,                // input image
            int[] map,                  // map
            int limite_y1,
            int limite_y2
            )
        {
            int i, j, n;
            int[] voisins = new int[8];

            // jmax is not read here because the caller supplies the row range.
            int imax = p.imax;

            for (j = limite_y1; j < limite_y2; j++)
            {
                for (i = 3; i < imax - 3; i++)
                {
                    n = i + j * imax;
                    if (map[n] == 32767)
                    {
                        int nb = 0;
                        if (map[n - imax - 1] != 32767)
                        {
                            voisins[nb] = p.pic[n - imax - 1];
                            nb++;
                        }
                        if (map[n - 1] != 32767)
                        {
                            voisins[nb] = p.pic[n - 1];
                            nb++;
                        }
                        if (map[n + imax - 1] != 32767)
                        {
                            voisins[nb] = p.pic[n + imax - 1];
                            nb++;
                        }
                        if (map[n - imax] != 32767)
                        {
                            voisins[nb] = p.pic[n - imax];
                            nb++;
                        }
                        if (map[n + imax] != 32767)
                        {
                            voisins[nb] = p.pic[n + imax];
                            nb++;
                        }
                        if (map[n - imax + 1] != 32767)
                        {
                            voisins[nb] = p.pic[n - imax + 1];
                            nb++;
                        }
                        if (map[n + 1] != 32767)
                        {
                            voisins[nb] = p.pic[n + 1];
                            nb++;
                        }
                        if (map[n + imax + 1] != 32767)
                        {
                            voisins[nb] = p.pic[n + imax + 1];
                            nb++;
                        }
                        // Same rule as the full-frame repair: with no unmarked neighbour, the
                        // pixel is left as it is.
                        if (nb > 0)
                        {
                            int[] usable = new int[nb];
                            Array.Copy(voisins, usable, nb);
                            p.pic[n] = hmedian(ref usable);
                        }
                    }
                }
            }
        }

        //==================================================================
        // Retrait des pixels brulés
        //==================================================================
        public bool cosmic_removal(
            string path,                // path of file
            ref IMAGE p,                // input image
            int seuil,                  // Threshold
            int index,                  // index of image
            FITS_2D header,             // header (input & output)
            TextBox txtOut              // Logs
                )
        {
            // Runs two passes of detection and repair on p itself, so p.pic leaves this method
            // repaired. map holds the marks of the current pass only, while map_old collects every
            // pixel marked in any pass, and count is the number of distinct pixels in map_old. nb
            // receives each pass's count from _cosmic_med but is not shown to the user.
            int l, v;
            int nb = 0;
            int count = 0;
            int i, j, n;
            // The second pass runs detection on the image already repaired by the first, so its
            // residuals are taken against an image with the first-pass hits replaced.
            int passe = 2;
            
            // Log text is French only when Global.LANGUE is exactly "FR"; any other value gives
            // English.
            if (Global.LANGUE == "FR")
                txtOut.Text += "Correction des impacts de rayons cosmiques..." + Environment.NewLine;
            else
                txtOut.Text += "Cosmic-ray hits correction..." + Environment.NewLine;
            // Moving the caret to the end and calling Application.DoEvents lets the TextBox scroll
            // and repaint while this long computation runs on the UI thread.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            int imax = p.imax;
            int jmax = p.jmax;
            int[] map = new int[imax * jmax];
            int[] map_old = new int[imax * jmax];

            for (n = 0; n < passe; n++)
            {
                // 0.6 is passed on to _median_libre as its replacement factor: the median replaces
                // a pixel only when their difference exceeds 0.6 times the spread v[size-2] - v[1]
                // taken there.
                _cosmic_med(
                        ref p,              /* input image */
                        map,                /* map */
                        0.6,                /* Filter medial parameters*/
                        seuil,              // threshold
                        ref nb              /* number of value changed */
                        );

                // map must come from _cosmic_med of the same pass, because the repair relies on it
                // both for the pixels to change and for the neighbours to skip.
                _cosmic_repair(ref p, map);
                
                for (j = 3; j < jmax - 3; j++)
                {
                    for (i = 3; i < imax - 3; i++)
                    {
                        l = i + j * imax;
                        // Only a change from 0 to 32767 is counted, so a pixel marked in both
                        // passes adds 1, not 2. Example: 40 pixels in pass one and 45 in pass two,
                        // 38 of them shared, give count 47.
                        if ((map_old[l] == 0) && (map[l] == 32767))
                        {
                            map_old[l] = 32767;
                            count++;
                        }
                    }
                }
            }

            // Sauve le masque des pixels CR
            n = 0;
            // Swaps image and mask value by value so writeFits32 can write the mask through the
            // same IMAGE and header. The second swap below restores the pixels, so the two loops
            // must stay paired.
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }
            FileIO file = new FileIO();
            String sortieFits;
            // The mask name is path, then "@map", the index and Global.FITS, so calls with
            // different index values write different files.
            sortieFits = path + "@map" + index.ToString() + Global.FITS;
            if (!file.writeFits32(sortieFits, p, header))
                return false;
            // Rétablie l'image
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }

            // count is the total of distinct pixels over both passes, not the last pass's nb.
            if (Global.LANGUE == "FR")
            {
                txtOut.Text += "Nombre de rayons cosmiques trouvé : " + count.ToString() + Environment.NewLine;
                txtOut.Text += "(voir l'image @map" + index.ToString() + ".fit)" + Environment.NewLine;
            }
            else
            {
                txtOut.Text += "Number of cosmic-ray hits find : " + count.ToString() + Environment.NewLine;
                txtOut.Text += "(see image @map" + index.ToString() + ".fit)" + Environment.NewLine;
            }
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            return true;
        }

        public bool cosmic_removal(
            string path,                // path of file
            ref IMAGE p,                // input image
            int seuil,                  // Threshold
            int index,                  // index of image
            int limite_y1,
            int limite_y2,
            FITS_2D header,             // header (input & output)
            TextBox txtOut              // Logs
            )
        {
            // Band version: same two-pass scheme as the full-frame overload, but with filter
            // factor 0.65, and with detection, repair and counting limited to rows between
            // limite_y1 and limite_y2. The log text is French only. The mask file still covers the
            // whole frame, with zeros outside the band.
            int l, v;
            int nb = 0;
            int count = 0;
            int i, j, n;
            int passe = 2;

            txtOut.Text += "Retrait des rayons cosmiques...\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            int imax = p.imax;
            int jmax = p.jmax;
            int[] map = new int[imax * jmax];
            int[] map_old = new int[imax * jmax];

            // Each pass passes the same limits to both the detection and the repair, so they must
            // describe the same band.
            for (n = 0; n < passe; n++)
            {
                _cosmic_med(
                        ref p,              /* input image */
                        map,                /* map */
                        0.65,                /* Filter medial parameters*/
                        seuil,
                        ref nb,             /* number of value changed */
                        limite_y1,
                        limite_y2
                        );

                _cosmic_repair(ref p,
                              map,
                              limite_y1,
                              limite_y2);

                // Counting spans rows limite_y1 to limite_y2 - 1. The two rows at each end of that
                // range are never written by the band detection, so in this method their map cells
                // stay 0 and add nothing to count.
                for (j = limite_y1; j < limite_y2; j++)
                {
                    for (i = 3; i < imax - 3; i++)
                    {
                        l = i + j * imax;
                        if ((map_old[l] == 0) && (map[l] == 32767))
                        {
                            map_old[l] = 32767;
                            count++;
                        }
                    }
                }
            }

            // Sauve le masque des pixels CR
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }
            FileIO file = new FileIO();
            String sortieFits;
            sortieFits = path + "@map" + index.ToString() + Global.FITS;
            if (!file.writeFits32(sortieFits, p, header))
                return false;
            // Rétablie l'image
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }

            txtOut.Text += "Nombre de rayons cosmiques trouvé : " + count.ToString() + "\r\n";
            txtOut.Text += "(voir l'image @map" + index.ToString() + ".fit)\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            return true;
        }

        //==================================================================
        // Retrait des pixels brulés
        //==================================================================
        public bool cosmic_removal(
            string path,                // path of file
            string image,               // Input image
            string result,              // Out Image
            int seuil,                  // Threshold
            FITS_2D header,             // header (input & output)
            TextBox txtOut              // Logs
                )
        {
            // File-based version. It loads path + image + Global.FITS into a new IMAGE, runs the
            // two passes with factor 0.6, and writes the mask to path + "@map" + Global.FITS with
            // no index. It then writes the repaired image to path + result + Global.FITS with the
            // same header. Returns false if the load or either write fails.
            int l, v;
            int nb = 0;
            int count = 0;
            int i, j, n;
            int passe = 2;

            txtOut.Text += "Retrait des rayons cosmiques...\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            FileIO file = new FileIO();
            String sortieFits;
            sortieFits = path + image + Global.FITS;

            //-------- Lecture de l'image brute ---------------------------
            IMAGE p;
            // IMAGE is a struct used without new, so each field must be assigned before p can be
            // passed by ref; sh is preset to 4095 here.
            p.pic = null;
            p.date = null;
            p.imax = 0;
            p.jmax = 0;
            p.jd = 0;
            p.exposure = 0;
            p.sh = 4095;
            p.sb = 0;

            if (!file.LoadImage(sortieFits, ref p, ref header))
            {
                return false;
            }

            int imax = p.imax;
            int jmax = p.jmax;
            int[] map = new int[imax * jmax];
            int[] map_old = new int[imax * jmax];

            for (n = 0; n < passe; n++)
            {
                _cosmic_med(
                        ref p,              /* input image */
                        map,                /* map */
                        0.6,                /* Filter medial parameters*/
                        seuil,              // threshold
                        ref nb              /* number of value changed */
                        );

                _cosmic_repair(ref p, map);

                for (j = 3; j < jmax - 3; j++)
                {
                    for (i = 3; i < imax - 3; i++)
                    {
                        l = i + j * imax;
                        if ((map_old[l] == 0) && (map[l] == 32767))
                        {
                            map_old[l] = 32767;
                            count++;
                        }
                    }
                }
            }

            // Sauve le masque des pixels CR
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }
            // The mask name has no index, so a later call with the same path writes to the same
            // file.
            sortieFits = path + "@map" + Global.FITS;
            if (!file.writeFits32(sortieFits, p, header))
                return false;
            // Rétablie l'image
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }

            txtOut.Text += "Nombre de rayons cosmiques trouvé : " + count.ToString() + "\r\n";
            txtOut.Text += "(voir l'image @map.fit)\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            //-------- Sauvegarde de l'image corrigée ---------------------------
            sortieFits = path + result + Global.FITS;
            txtOut.Text += "Sauvegarde de l'image " + sortieFits + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            if (!file.writeFits32(sortieFits, p, header))
                return false;

            txtOut.Text += "Ok \r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            return true;
        }

        //==================================================================
        // Retrait des pixels brulés
        //==================================================================
        public bool cosmic_removal(
            string path,                // path of file
            ref IMAGE p,                // input image
            int seuil,                  // Threshold
            FITS_2D header,             // header (input & output)
            TextBox txtOut              // Logs
                )
        {
            // Same as the first in-memory overload, except the mask is written to path + "@map" +
            // Global.FITS with no index, so repeated calls on one path write to the same mask
            // file.
            int l, v;
            int nb = 0;
            int count = 0;
            int i, j, n;
            int passe = 2;

            if (Global.LANGUE == "FR")
                txtOut.Text += "Retrait des impacts de rayons cosmiques..." + Environment.NewLine;
            else
                txtOut.Text += "Removing cosmic-rays hits..." + Environment.NewLine;
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            int imax = p.imax;
            int jmax = p.jmax;
            int[] map = new int[imax * jmax];
            int[] map_old = new int[imax * jmax];

            for (n = 0; n < passe; n++)
            {
                // Detecte les valeurs de signal trop élevées
                _cosmic_med(
                        ref p,              // input image
                        map,                // map
                        0.6,                // Filter medial parameters
                        seuil,              // threshold
                        ref nb              // number of value changed
                        );

                _cosmic_repair(ref p, map);

                for (j = 3; j < jmax - 3; j++)
                {
                    for (i = 3; i < imax - 3; i++)
                    {
                        l = i + j * imax;
                        if ((map_old[l] == 0) && (map[l] == 32767))
                        {
                            map_old[l] = 32767;
                            count++;
                        }
                    }
                }
            }

            // Sauve le masque des pixels CR
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }
            FileIO file = new FileIO();
            String sortieFits;
            sortieFits = path + "@map" + Global.FITS;
            if (!file.writeFits32(sortieFits, p, header))
                return false;
            // Rétablie l'image
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }

            if (Global.LANGUE == "FR")
            {
                txtOut.Text += "Nombre d'impact de rayons cosmiques trouvé : " + count.ToString() + Environment.NewLine;
                txtOut.Text += "(voir l'image @map.fit)" + Environment.NewLine;
            }
            else
            {
                txtOut.Text += "Number of cosmic-ray hits find: " + count.ToString() + Environment.NewLine;
                txtOut.Text += "(see image @map.fit)" + Environment.NewLine;
            }
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            return true;
        }

        public bool cosmic_removal(
            string path,                // path of file
            ref IMAGE p,                // input image
            int seuil,                  // Threshold
            FITS_2D header,             // header (input & output)
            int index,
            TextBox txtOut              // Logs
                )
        {
            // Same as the previous overload, but index is appended to the mask name as in the
            // first overload. Here index follows header in the parameter list, and it differs from
            // the first overload in that order and in the log wording.
            int l, v;
            int nb = 0;
            int count = 0;
            int i, j, n;
            int passe = 2;

            if (Global.LANGUE == "FR")
                txtOut.Text += "Retrait des impacts de rayons cosmiques..." + Environment.NewLine;
            else
                txtOut.Text += "Removing cosmic-rays hits..." + Environment.NewLine;
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            int imax = p.imax;
            int jmax = p.jmax;
            int[] map = new int[imax * jmax];
            int[] map_old = new int[imax * jmax];

            for (n = 0; n < passe; n++)
            {
                // Detecte les valeurs de signal trop élevées
                _cosmic_med(
                        ref p,              // input image
                        map,                // map
                        0.6,                // Filter medial parameters
                        seuil,              // threshold
                        ref nb              // number of value changed
                        );

                _cosmic_repair(ref p, map);

                for (j = 3; j < jmax - 3; j++)
                {
                    for (i = 3; i < imax - 3; i++)
                    {
                        l = i + j * imax;
                        if ((map_old[l] == 0) && (map[l] == 32767))
                        {
                            map_old[l] = 32767;
                            count++;
                        }
                    }
                }
            }

            // Sauve le masque des pixels CR
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }
            FileIO file = new FileIO();
            String sortieFits;
            sortieFits = path + "@map"+index.ToString()+ Global.FITS;
            if (!file.writeFits32(sortieFits, p, header))
                return false;
            // Rétablie l'image
            n = 0;
            for (j = 0; j < jmax; j++)
                for (i = 0; i < imax; i++)
                {
                    v = p.pic[n];
                    p.pic[n] = map_old[n];
                    map_old[n] = v;
                    n++;
                }

            if (Global.LANGUE == "FR")
            {
                txtOut.Text += "Nombre d'impact de rayons cosmiques trouvé : " + count.ToString() + Environment.NewLine;
                txtOut.Text += "(voir l'image @map" + index.ToString() + Global.FITS + ")" + Environment.NewLine;
            }
            else
            {
                txtOut.Text += "Number of cosmic-ray hits find: " + count.ToString() + Environment.NewLine;
                txtOut.Text += "(see image @map" + index.ToString() + Global.FITS + ")" + Environment.NewLine;
            }
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            return true;
        }

        /*-------------------------------------------------------------------------
          parameter = the limit. The median must be at least

            parameter times greater to the next/preceding

            in histogram to be accepted.
         -------------------------------------------------------------------------*/
        private bool _median_libre(
            int[] image,
            int imax,
            int jmax,
            int dimension,
            double parametre)
        {
            // Conditional median filter of size dimension × dimension, written back into image.
            // The kernel must be odd, and each image side must be at least twice the kernel width
            // (10 pixels for 5); otherwise a message box is shown and false is returned with image
            // unchanged. Pixels closer than dimension / 2 to any edge are not computed and come
            // out as 0, because o starts zeroed.
            if (dimension % 2 == 0)
            {
                MessageBox.Show("ERREUR : la dimension de la matrice doit être impaire.");
                return false;
            }

            int ii, i, j;
            int N = dimension;
            int size = N * N;
            int taille = imax * jmax;
            if (imax < 2 * N || jmax < 2 * N)
            {
                MessageBox.Show("ERREUR : Filtre median : kernel trop grand.");
                return false;
            }

            int[] o = new int[taille];     /* sortie */
            int[] v = new int[size];       /* vecteur de travail */
            int[] off = new int[size];     /* tableau d'offset du voisinage du pixel */
            int offset;

            /* calcul du tableau d'offsets relatifs */
            int N2 = N / 2;
            for (i = 0; i < N; i++)
            {
                for (j = 0; j < N; j++)
                {
                    // Relative offsets of the N×N block around a pixel: column offset i - N2, row
                    // offset N2 - j. With N 5 and N2 2, entry 12 (i 2, j 2) is 0, the centre
                    // itself, and entry 0 is two rows further into the array and two columns to
                    // the left.
                    off[i + j * N] = (N2 - j) * imax + i - N2;
                }
            }
            for (j = N2; j < jmax - N2; j++)
            {
                offset = j * imax;
                // k advances with i (k = i - N2), so offset + N2 + k is the index of the pixel at
                // column i, row j, and adding off[ii] visits its block.
                int k = 0;
                for (i = N2; i < imax - N2; i++)
                {
                    for (ii = 0; ii < size; ii++)
                    {
                        v[ii] = image[offset + N2 + off[ii] + k];
                    }
                    // hmedian receives v by ref; the spread test below then reads v[1] and
                    // v[size-2] from v as hmedian leaves it.
                    int mediane = hmedian(ref v);
                    // With parametre 0 or below, every computed pixel becomes the median, which is
                    // a plain median filter.
                    if (parametre > 0)
                    {
                        // On remplace par la médiane si la valeur d'origine est trop differente
                        if (Math.Abs(image[offset + N2 + k] - mediane) > parametre * (v[size - 2] - v[1]))
                        {
                            // Example: parametre 0.6 and v[size-2] - v[1] = 100 give a limit of
                            // 60. A centre of 500 against a median of 400 differs by 100 and is
                            // replaced; a centre of 450 differs by 50 and is kept.
                            o[offset + i] = mediane;
                        }
                        else
                        {
                            o[offset + i] = image[offset + N2 + k];
                        }
                    }
                    else
                    {
                        o[offset + i] = mediane;
                    }
                    k++;
                }
            }
            // The whole array is copied back, including the border that was left at 0.
            for (i = 0; i < o.Length; i++)
            {
                image[i] = o[i];
            }
            return true;
        }


        /// <summary>
        /// Band version: same filter, but only rows limite_y1 + N2 to limite_y2 - N2 - 1 are
        /// computed. After the copy back, every other row of image becomes 0. The kernel reads rows
        /// limite_y1 to limite_y2 - 1, which must lie inside the image; the size checks still test
        /// only the whole frame.
        /// </summary>
        private bool _median_libre(
            int[] image,
            int imax,
            int jmax,
            int dimension,
            double parametre,
            int limite_y1,
            int limite_y2)
        {
            if (dimension % 2 == 0)
            {
                MessageBox.Show("ERREUR : la dimension de la matrice doit être impaire.");
                return false;
            }

            int ii, i, j;
            int N = dimension;
            int size = N * N;
            int taille = imax * jmax;
            if (imax < 2 * N || jmax < 2 * N)
            {
                MessageBox.Show("ERREUR : Filtre median : kernel trop grand.");
                return false;
            }

            int[] o = new int[taille];     /* sortie */
            int[] v = new int[size];       /* vecteur de travail */
            int[] off = new int[size];     /* tableau d'offset du voisinage du pixel */
            int offset;

            /* calcul du tableau d'offsets relatifs */
            int N2 = N / 2;
            for (i = 0; i < N; i++)
            {
                for (j = 0; j < N; j++)
                {
                    off[i + j * N] = (N2 - j) * imax + i - N2;
                }
            }
            // Example: limite_y1 10, limite_y2 50 and N2 2 filter rows 12 to 47.
            for (j = limite_y1 + N2; j < limite_y2 - N2; j++)
            {
                offset = j * imax;
                int k = 0;
                for (i = N2; i < imax - N2; i++)
                {
                    for (ii = 0; ii < size; ii++)
                    {
                        v[ii] = image[offset + N2 + off[ii] + k];
                    }
                    int mediane = hmedian(ref v);
                    if (parametre > 0)
                    {
                        // On remplace par la médiane si la valeur d'origine est trop differente
                        if (Math.Abs(image[offset + N2 + k] - mediane) > parametre * (v[size - 2] - v[1]))
                        {
                            o[offset + i] = mediane;
                        }
                        else
                        {
                            o[offset + i] = image[offset + N2 + k];
                        }
                    }
                    else
                    {
                        o[offset + i] = mediane;
                    }
                    k++;
                }
            }
            for (i = 0; i < o.Length; i++)
            {
                image[i] = o[i];
            }
            return true;
        }

        // Calcul de la non-linéarité
        public bool ComputeLinearity(
            string nom_in,          // root of filename
            string nom_out,         // Out File
            int nombre,             // nb of images
            int x1,
            int y1,
            int x2,
            int y2,
            ref FITS_2D header,     // header
            double[] coefficient,
            TextBox txtOut          // Logs
                )
        {
            // Measures the median signal in a box of images nom_in + 1 to nom_in + nombre and fits
            // it against exposure time. It writes two-column files named nom_out plus _raw, _fit0,
            // _deviation, _fit, _OC_raw, _corrected and _OC, and copies the five quartic
            // coefficients into coefficient, which needs at least 5 elements. A failed read or
            // write returns false. Any exception is shown in a message box, after which the method
            // returns true.
            try
            {
                txtOut.Text += "Calcul de la non linéarité...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                String sortieFits;
                int t;


                // The corners are swapped so the box runs from the smaller to the larger
                // coordinate, whatever order they were given in.
                if (x2 < x1)
                {
                    t = x1;
                    x1 = x2;
                    x2 = t;
                }
                if (y2 < y1)
                {
                    t = y1;
                    y1 = y2;
                    y2 = t;
                }

                FileIO file = new FileIO();

                //----------- Lecture de l'entête des images --------------
                IMAGE p;
                p.pic = null;
                p.date = null;
                p.imax = 0;
                p.jmax = 0;
                p.jd = 0;
                p.exposure = 0;
                p.sh = 32767;
                p.sb = 0;
                // Only image 1's header is read, for its width. Every image in the series is
                // indexed with this imax, so all must share it.
                sortieFits = nom_in + 1.ToString() + Global.FITS;
                if (!file.readFitsHeader(sortieFits, ref p))
                {
                    return false;
                }
                int imax = p.imax;

                // Box size in pixels, inclusive on both sides: x1 1, x2 10, y1 1 and y2 5 give 50.
                int nn = (x2 - x1 + 1) * (y2 - y1 + 1);
                int[] vec = new int[nn];

                double[] moy = new double[nombre];
                double[] exps = new double[nombre];
                double[] p2 = new double[nombre];

                // Starts below any real exposure, so the first image always sets the maximum.
                double exp_max = -1000;

                int f, i, j;
                double e, std, expo;

                // Calcule le signal moyen des n images
                for (f = 1; f <= nombre; f++)
                {
                    // The caller's header is passed by ref to every load of the series.
                    sortieFits = nom_in + f.ToString() + Global.FITS;
                    if (!file.LoadImage(sortieFits, ref p, ref header))
                    {
                        return false;
                    }

                    t = 0;
                    // Box coordinates are 1-based, hence the - 1 before indexing p.pic.
                    for (j = y1 - 1; j <= y2 - 1; j++)
                    {
                        for (i = x1 - 1; i <= x2 - 1; i++)
                        {
                            int o = i + j * imax;
                            vec[t] = p.pic[o];
                            t++;
                        }
                    }
                    // The signal is the box median, so a few outlying pixels in the box barely
                    // move it.
                    e = hmedian(ref vec);

                    expo = p.exposure;           /* temps d'expo */
                    if (expo > exp_max)
                    {
                        exp_max = expo;
                    }
                    exps[f - 1] = expo;
                    moy[f - 1] = e;
                    txtOut.Text += "Image #" + f.ToString() + "     Exposition : " + expo.ToString() + " s        Signal : " + e.ToString() + " ADU" + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }

                // Sauve les données
                FileIO spt = new FileIO();
                // spt holds the rows that SauveSpectre writes; the row count to write is passed
                // with each call.
                spt.spectre = new double[nombre, 2];

                for (t = 0; t < nombre; t++)
                {
                    spt.spectre[t, 0] = exps[t];
                    spt.spectre[t, 1] = moy[t];
                    // Unit weights for every point of the straight-line fit.
                    p2[t] = 1.0;
                }

                sortieFits = nom_out + "_raw.dat";
                txtOut.Text += "\r\n";
                txtOut.Text += "Ecriture de : " + sortieFits + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // A nonzero result from SauveSpectre counts as failure and stops the computation;
                // files already written stay in place.
                if (spt.SauveSpectre(sortieFits, nombre) != 0)
                {
                    return false;
                }

                // Calcule les paramètres d'une droite de la forme y=ax+b
                MathLib li = new MathLib();
                double[] param = new double[5];
                double err = 0;
                // Degree-1 fit of moy against exps. The code below reads param[0] as the intercept
                // and param[1] as the slope, and err receives the fit error that is logged as RMS.
                li.fitPoly(nombre, 1, exps, moy, p2, param, ref err);

                // Vérifie les valeurs fittées
                for (f = 0; f < nombre; f++)
                {
                    spt.spectre[f, 0] = exps[f];
                    std = param[1] * exps[f] + param[0];
                    spt.spectre[f, 1] = std;
                }
                sortieFits = nom_out + "_fit0.dat";
                txtOut.Text += "Ecriture de : " + sortieFits + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (spt.SauveSpectre(sortieFits, nombre) != 0)
                {
                    return false;
                }

                txtOut.Text += "Coefficients d'ajustement :\r\n";
                txtOut.Text += "a0 = " + param[0].ToString() + "\r\n";
                txtOut.Text += "a1 = " + param[1].ToString() + "\r\n";
                txtOut.Text += "RMS = " + err.ToString() + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Calcule les déviations par rapport à la droite de fit
                for (i = 0; i < nombre; i++)
                {
                    spt.spectre[i, 0] = exps[i];
                    // Percent deviation relative to the slope term only. Example: slope 100,
                    // intercept 5, exposure 10 and signal 1030 give a fit of 1005 and 100 × 25 /
                    // 1000 = 2.5. An exposure of 0 divides by zero, which in double arithmetic
                    // gives an infinite or NaN entry rather than an exception.
                    double e2 = 100.0 * (moy[i] - (param[1] * exps[i] + param[0])) / (param[1] * exps[i]);
                    spt.spectre[i, 1] = e2;
                }
                sortieFits = nom_out + "_deviation.dat";
                txtOut.Text += "Ecriture de : " + sortieFits + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (spt.SauveSpectre(sortieFits, nombre) != 0)
                {
                    return false;
                }

                // Calcule la droite sur mesure : non-lineaire a la fin 
                double pente = (moy[nombre - 1] - moy[0]) / (exps[nombre - 1] - exps[0]);
                int count = 0;
                // pas is one hundredth of the longest exposure, so the line is sampled at about
                // 102 points from 0 to just past exp_max.
                double pas = exp_max / 100.0;
                for (e = 0; e <= exp_max + pas; e += pas)
                {
                    count++;
                }
                // The counting loop and the filling loop use the same bounds and step, so the
                // array size matches exactly; change them together.
                spt.spectre = new double[count, 2];
                count = 0;
                for (e = 0; e <= exp_max + pas; e += pas)
                {
                    spt.spectre[count, 0] = e;
                    spt.spectre[count, 1] = pente * e;
                    count++;
                }
                sortieFits = nom_out + "_fit.dat";
                txtOut.Text += "Ecriture de : " + sortieFits + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (spt.SauveSpectre(sortieFits, count) != 0)
                {
                    return false;
                }

                // 2eme Passe
                // Recalcule un fit polynomial degré 4
                double[] p3 = new double[nombre];
                double[] p4 = new double[nombre];
                double[] p5 = new double[nombre];
                double[] pq = new double[5];
                err = 0;
                for (f = 0; f < nombre; f++)
                {
                    p3[f] = moy[f];
                    // The quartic is fitted with the measured signal as x and its shortfall from
                    // the reference line as y, so the polynomial gives the amount to add to a
                    // measured value.
                    p4[f] = pente * exps[f] - moy[f];
                    p5[f] = 1.0;
                }
                err = 0.0;
                li.fitPoly(nombre, 4, p3, p4, p5, pq, ref err);


                spt.spectre = new double[nombre, 2];
                double moy3 = 0.0;
                for (i = 0; i < nombre; i++)
                {
                    // The mean shortfall is subtracted only for the _OC_raw file; the quartic fit
                    // used the unshifted values.
                    moy3 = moy3 + p4[i];
                }
                moy3 = moy3 / nombre;

                for (i = 0; i < nombre; i++)
                {
                    spt.spectre[i, 0] = p3[i];
                    spt.spectre[i, 1] = p4[i] - moy3;
                }
                sortieFits = nom_out + "_OC_raw.dat";
                txtOut.Text += "Ecriture de : " + sortieFits + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (spt.SauveSpectre(sortieFits, nombre) != 0)
                {
                    return false;
                }

                //Calcule le spectre
                spt.spectre = new double[nombre, 2];

                for (i = 0; i < nombre; i++)
                {
                    spt.spectre[i, 0] = exps[i];
                    double val = moy[i];
                    // Evaluates the quartic at the measured signal, constant term pq[0] first; val
                    // + corr is the corrected signal written against exposure time.
                    double corr = pq[4] * val * val * val * val + pq[3] * val * val * val + pq[2] * val * val + pq[1] * val + pq[0];
                    spt.spectre[i, 1] = val + corr;
                }

                sortieFits = nom_out + "_corrected.dat";
                txtOut.Text += "Ecriture de : " + sortieFits + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (spt.SauveSpectre(sortieFits, nombre) != 0)
                {
                    return false;
                }

                spt.spectre = new double[nombre, 2];
                double val2, corr2;
                for (i = 0; i < nombre; i++)
                {
                    double tval = moy[i];
                    spt.spectre[i, 0] = tval;
                    val2 = tval;
                    corr2 = pq[4] * val2 * val2 * val2 * val2 + pq[3] * val2 * val2 * val2 + pq[2] * val2 * val2 + pq[1] * val2 + pq[0];
                    // Distance of the corrected signal from the reference line, written against
                    // the measured signal; it is near zero where the quartic matches the
                    // shortfall.
                    spt.spectre[i, 1] = pente * exps[i] - (val2 + corr2);
                }
                sortieFits = nom_out + "_OC.dat";
                txtOut.Text += "Ecriture de : " + sortieFits + " \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (spt.SauveSpectre(sortieFits, nombre) != 0)
                {
                    return false;
                }

                txtOut.Text += "\r\n";
                txtOut.Text += "Coefficients d'ajustement :\r\n";
                txtOut.Text += "a0 = " + pq[0].ToString() + "\r\n";
                txtOut.Text += "a1 = " + pq[1].ToString() + "\r\n";
                txtOut.Text += "a2 = " + pq[2].ToString() + "\r\n";
                txtOut.Text += "a3 = " + pq[3].ToString() + "\r\n";
                txtOut.Text += "a4 = " + pq[4].ToString() + "\r\n";
                txtOut.Text += "RMS = " + err.ToString() + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // coefficient receives pq[0] to pq[4] in the same order as the correction formula
                // above.
                for (int h = 0; h < 5; h++)
                    coefficient[h] = pq[h];
                txtOut.Text += "Ok \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so execution continues to the return true below.
                MessageBox.Show("Erreur : " + ex);
            }
            return true;
        }
    }
}
