/*
 * Geometric and photometric corrections on FITS images held as IMAGE structs, whose pixels form a
 * row-major int array of width imax and height jmax. The file-level methods build a name from
 * path, base name and Global.FITS, load it through FileIO.LoadImage, change the pixels in memory
 * and write the result with writeFits32. They return false as soon as a load, check or write
 * fails. Shifts of single rows or columns (translate_line22, translate_col22, translate_col)
 * underlie the tilt and flat-rectification routines. Whole-image translation, keystone and
 * rotation resample every output pixel through interpol_image into a copy before writing it back.
 * Other steps cover a transverse profile correction, zero padding, mean filling of a rectangle and
 * median replacement of listed cosmetic pixels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing
    {
        /// <summary>
        /// Flattens the profile along the rows. Columns x1..x2 (1-based, inclusive) of the
        /// reference image are summed per row into a profile O, O is smoothed with a normalised
        /// Gaussian of width coef into S, and every row of the input image is divided by O/S for
        /// that row. O, S and O/S are also saved as @.dat, @@.dat and @@@.dat in path. Returns
        /// false on any failed load or write, and after a message box for a bad X range or a
        /// row-count mismatch.
        /// </summary>
        public bool CorrectTransversalium2(string path, string nom_entree, string nom_ref, string nom_sortie, FITS_2D header, int x1, int x2, double coef)
        {

            double sigma, n, y, sum1;

            double maxi;
            int r, b, m;
            int jj, ii, ji;
            int jc;
            int maximum, max2;
            int kmax;

            IMAGE I;
            // The fields are set before LoadImage so that the struct local is definitely assigned
            // when it is passed by ref; sh and sb start at 4095 and 0.
            I.pic = null; I.date = null; I.imax = 0; I.jmax = 0; I.jd = 0.0; I.exposure = 0.0; I.sh = 4095; I.sb = 0;


            string fich_global, fich_ref;
            FileIO fitsfile = new FileIO();

            sigma = coef;
            

            // image de reference
            fich_ref = path + nom_ref + Global.FITS;
            // A failed load of the reference returns false at once, before any .dat file is
            // written.
            if (!fitsfile.LoadImage(fich_ref, ref I, ref header_tmp))
                return false;
            kmax = I.jmax;    // nombre de lignes

            //
            // addition sur les lignes entre x1 et x2
            //
            int tmpSwapVar;
            // x1 and x2 may arrive in either order; after the swap x1 <= x2, so the column loop
            // below runs left to right.
            if (x1 > x2)
            {
                tmpSwapVar = x1;
                x1 = x2;
                x2 = tmpSwapVar;
            };

            // Both bounds are 1-based columns and must lie in 1..imax, otherwise the column sum
            // would index outside the row.
            if ((x1 < 1) || (x1 > I.imax) || (x2 < 1) || (x2 > I.imax))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Coordonnées X incorrectes.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Unvalid X-coordinates.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // One value per image row: O is the summed profile, S its smoothed version and C the
            // ratio O/S used as divisor.
            double[] spectrumO = new double[I.jmax];
            double[] spectrumS = new double[I.jmax];
            double[] spectrumC = new double[I.jmax];

            
              //
              // convolution avec une gaussienne
              //

             double[] gaussian = new double[900];

             // The kernel length is about 12 sigma, at least 3, and forced odd, with max2 as its
             // half width. For coef = 2 this gives maximum = 25 and max2 = 12, so the taps run
             // from y = -12 to +12.
             maximum = (int)((12.0 * sigma) + 1.0);
             if (maximum < 3)
                 maximum = 3;
             max2 = maximum % 2;
             if (max2 == 0)
                 maximum++;
             max2 = (maximum - 1) / 2;
             if (max2 < 2)
                 max2 = 2;


             //
             //gaussienne normalisee a 1.0
             //
             n = 0.0;
             // Each tap is exp(-y²/(2σ²)). n accumulates their total so the next loop can scale
             // the kernel to sum 1.0, which leaves a flat profile unchanged by the convolution.
             for (m = 0; m < maximum; m++)
             {
                 y = (double)(m - max2);
                 gaussian[m] = Math.Exp((-(double)(y * y)) / (2.0 * sigma * sigma));
                 n = n + gaussian[m];
             }
             
             for (m = 0; m < maximum; m++)
                 gaussian[m] = gaussian[m] / n;



            // max1 tracks the brightest single pixel inside the column band and maxi the largest
            // row sum; both start at -1000 as a floor below the expected values.
            double max1 = -1000;
            maxi = -1000.0;
            for (jj = 0; jj < I.jmax; jj++)        // boucle globale
            {
                // ji is the offset of row jj in the row-major pixel array; columns x1-1..x2-1 are
                // the 0-based form of the 1-based band.
                ji = jj * I.imax;
                sum1 = 0.0;
                for (ii = x1 - 1;ii < x2;ii++)
                {
                    sum1 = sum1 + I.pic[ji + ii];
                    if (I.pic[ji + ii] > max1)
                        max1 = I.pic[ji + ii];
                }
                spectrumO[jj] = sum1;
                if (sum1 > maxi)
                    maxi = sum1;
            }

            double rap;

            // rap rescales the summed profile so that its peak equals the brightest single pixel;
            // a peak sum of 50000 with a brightest pixel of 5000 gives rap = 0.1. S is a linear
            // smoothing of O, so this factor cancels in O/S and only changes the levels written to
            // @.dat and @@.dat.
            rap = max1/maxi;

            for (int j = 0; j < I.jmax; j++)
                spectrumO[j] = rap * spectrumO[j];


            // sauvegarde du signal original
            // et ecriture dans le fichier @.dat
                 
             fich_global = path + "@.dat";

             // SauveRawSpec writes the scaled profile to @.dat in path; a failed write stops the
             // correction before any image is written.
             if (!fitsfile.SauveRawSpec(fich_global, spectrumO))

                 return false;

             //
             // convolution du spectre original
             // 
             int indice;
             double sum;
             // Each S[b] is the kernel-weighted sum of O over rows b-max2..b+max2.
             for (b = 0; b < kmax; b++)    // pour toutes les lignes
             {
                 // D'ABORD  la convolution du spectre transversal O

                 sum = 0.0;
                 for (m = 0; m < maximum; m++)    // boucle sur la convolution
                 {
                     // Indices past either end are reflected about the end sample without
                     // repeating it. With jmax = 100, index -3 reads 3 and index 101 reads 97.
                     // This mirroring stays in range only while max2 is below jmax.
                     indice = b + m - max2;

                     if (indice < 0)
                         indice = (0 - indice);
                     if (indice > (I.jmax) - 1)
                         indice = (2 * (I.jmax) - indice - 2);

                     sum = sum + gaussian[m] * spectrumO[indice];

                 }

                 // S has the same length as O, so C below can be formed row by row.
                 spectrumS[b] = sum;

             }


            // sauvegarde du signal original apres convolution
            // et ecriture dans le fichier @@.dat

             fich_global = path + "@@.dat";
             if (!fitsfile.SauveRawSpec(fich_global,spectrumS) )
                 return false;

             //
             // division terme a terme
             //
             for (r = 0; r < I.jmax; r++)
             {
                 // The ratio C = O/S is above 1 where a row is brighter than its smoothed
                 // neighbourhood. Rows where S is exactly zero get 1.0, so they pass through
                 // unchanged.
                 if (spectrumS[r] != 0.0)
                 {
                     spectrumC[r] = spectrumO[r] / spectrumS[r];
                 }
                 else
                     spectrumC[r] = 1.0;

             }


            
             // sauvegarde du signal divise par le signal convolué
             // et ecriture dans le fichier @@@.dat

             fich_global = path + "@@@.dat";
             // @@@.dat holds the exact divisors applied to the input rows below.
             if (!fitsfile.SauveRawSpec(fich_global, spectrumC))
                 return false;

             //
             // correction du transversal
             //


             fich_global = path + nom_entree + Global.FITS;
             // The input image replaces the reference in I. Its pixels are what gets corrected,
             // while the profile came from the reference.
             if (!fitsfile.LoadImage(fich_global, ref I, ref header_tmp))
                 return false;

             // The profile has one entry per reference row, so the input must have the same number
             // of rows; only jmax is compared.
             if (kmax != I.jmax)
             {
                 if (Global.LANGUE == "FR")
                     MessageBox.Show("Taille des images incompatible.", Global.APPLICATION,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                 else
                     MessageBox.Show("Unvalid images size.", Global.APPLICATION,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return false;
             }

             // jc is the start offset of row jj. Every pixel in that row is divided by the same
             // C[jj] and truncated to int.
             jc = 0;
             for (jj = 0; jj < I.jmax; jj++)    // boucle sur les lignes     
             {
                 r = jc;
                 for (ii = 0; ii < I.imax; ii++)    // boucle sur les colonnes 
                 {
                     I.pic[r] = (int)((double)I.pic[r] / spectrumC[jj]);
                     r = r + 1;
                 }
                 jc = jc + I.imax;
             }

             fich_global = path + nom_sortie + Global.FITS;
             // The output is written as 32-bit FITS with the header passed in by the caller, not
             // with the header read from either file.
             if (!fitsfile.writeFits32(fich_global, I, header))
                 return false;

             return true;
         }

        /// <summary>
        /// Pads the image with dx zero columns on each side and dy zero rows at top and bottom. A
        /// 100 x 50 image with dx = 10 and dy = 5 becomes 120 x 60, and pixel (0,0) moves to
        /// (10,5). The new array starts zeroed, so only the original area receives data.
        /// </summary>
        public bool Extend(string path, string nom_entree, string nom_sortie, FITS_2D header, 
            int dx, int dy)
        {
            FileIO fitsfile = new FileIO();
            
            string file = path + nom_entree + Global.FITS;
            IMAGE I;
            I.pic = null; I.date = null; I.imax = 0; I.jmax = 0; I.jd = 0.0; I.exposure = 0.0; 
            I.sh = 4095; I.sb = 0;
            if (!fitsfile.LoadImage(file, ref I, ref header_tmp))
                return false;

            int nx1 = I.imax;
            int ny1 = I.jmax;

            int nx2 = nx1 + 2 * dx;
            int ny2 = ny1 + 2 * dy;
            
            // The original pixels are copied out before I.pic is replaced by the larger array,
            // because the copy loop reads the old layout with row stride nx1.
            int[] copie = new int[nx1 * ny1];
            I.pic.CopyTo(copie, 0);

            I.pic = new int[nx2 * ny2];

            // imax and jmax must describe the new array before writeFits32 uses them.
            I.imax = nx2;
            I.jmax = ny2;

            for (int jj = 0; jj < ny1; jj++)
                for (int ii = 0; ii < nx1; ii++)
                {
                    int ind1 = jj * nx1 + ii;
                    // ind2 places each source pixel dy rows down and dx columns right, using the
                    // wider row stride nx2.
                    int ind2 = (jj + dy) * nx2 + (ii + dx);

                    I.pic[ind2] = copie[ind1];
                }

            file = path + nom_sortie + Global.FITS;
            if (!fitsfile.writeFits32(file, I, header))
                return false;

            return true;

        }

        /// <summary>
        /// Shifts one 0-based row horizontally by delta_x, in place. Output column ii takes the
        /// value found at position ii - delta_x, so a positive delta_x moves content to the right.
        /// flag_interpol selects the Akima spline branch, otherwise the two-point linear branch.
        /// Each branch fills a row-sized buffer and writes it back only after every sample is
        /// computed, so no read sees an already shifted value. Positions that a branch cannot
        /// evaluate become 0.
        /// </summary>
        public void translate_line22(ref IMAGE p, int line, double delta_x, bool flag_interpol)
        {
            int interpolation;

            if (flag_interpol)
            {
                interpolation = (int)Global.INTERP.AKIMA_SPLINE;
            }
            else
            {
                interpolation = (int)Global.INTERP.NO_INTERPOL;
            }

            int nx = p.imax;

            int[] copie = new int[nx];

            if (interpolation == (int)Global.INTERP.NO_INTERPOL)
            {
                // algo rapide sans interpolation
                double val = 0.0;
                for (int ii = 0; ii < nx; ii++)
                {
                    // This is the source position for output column ii; x0 is its integer part and
                    // dx the fraction. With delta_x = 2.3 and ii = 10: x1 = 7.7, x0 = 7, dx = 0.7,
                    // and the value is 0.3·p[7] + 0.7·p[8].
                    double x1 = ii - delta_x;
                    int x0 = (int)x1;
                    // The neighbour x0+1 must stay below nx-1, so x0 must lie in 0..nx-3; outside
                    // that range the output is 0.
                    if ((x0 >= 0) && (x0 + 1 < (nx - 1)))
                    {
                        int ind = line * nx + x0;
                        double dx = x1 - x0;
                        double p1 = p.pic[ind];
                        double p2 = p.pic[ind + 1];
                        val = p1 + dx * (p2 - p1);
                    }
                    else
                        val = 0.0;

                    // Adding 0.5 before the int cast rounds positive values to the nearest
                    // integer, so 12.6 becomes 13.
                    copie[ii] = (int)(val + 0.5);
                }

                for (int ii = 0; ii < nx; ii++)
                    p.pic[line * nx + ii] = copie[ii];
            }

            else if (interpolation == (int)Global.INTERP.LAGRANGE)
            {
                // interpolation de Lagrange
                double valeur = 0.0;
                for (int ii = 0; ii < nx; ii++)
                {
                    double x1 = (double)ii - delta_x;
                    int x0 = (int)x1;
                    // This branch reads neighbours x0-1..x0+2, so x0 must run from 1 to nx-4.
                    if ((x0 >= 1) && (x0 + 2 < (nx - 1)))
                    {
                        double xm2 = -0.5;
                        double xm1 = 0.0;
                        double x = 0.5;
                        double dx = x1 - x0;
                        double dx2 = dx * dx;
                        double dx3 = dx2 * dx;
                        int ind = line * nx + x0;
                        double pm1 = p.pic[ind - 1];
                        double p0 = p.pic[ind];
                        double p1 = p.pic[ind + 1];
                        double p2 = p.pic[ind + 2];
                        // lm2 and lm1 are slopes at p0 and p1, built from adjacent differences
                        // with fixed weights. With xm1 = 0, xm2 = -0.5 and x = 0.5 they reduce to
                        // 0.375(p0-pm1)+1.125(p1-p0) and 1.125(p1-p0)+0.375(p2-p1).
                        double lm2 = ((p0 - pm1) * (1.0 + xm1)) * (1.0 - xm2) * (1.0 - x) / 2.0;
                        lm2 += ((p1 - p0) * (1.0 - xm1) * (1.0 - xm2) * (1.0 + x)) / 2.0;
                        double lm1 = ((p1 - p0) * (1.0 + xm1) * (1.0 - xm2) * (1.0 + x)) / 2.0;
                        lm1 += ((p2 - p1) * (1.0 - xm1) * (1.0 - xm2) * (1.0 - x)) / 2.0;
                        // h0, hm2, hm1 and h1 are the cubic Hermite basis functions in dx. The
                        // result equals p0 at dx = 0 and p1 at dx = 1, with the slopes above at
                        // those two ends.
                        double h0 = 2.0 * dx3 - 3.0 * dx2 + 1.0;
                        double hm2 = dx3 - 2.0 * dx2 + dx;
                        double hm1 = dx3 - dx2;
                        double h1 = -2.0 * dx3 + 3.0 * dx2;
                        valeur = h0 * p0 + hm2 * lm2 + hm1 * lm1 + h1 * p1;
                    }
                    else
                        valeur = 0.0;

                    copie[ii] = (int)(valeur + 0.5);
                }

                for (int ii = 0; ii < nx; ii++)
                    p.pic[line * nx + ii] = copie[ii];
            }

            else if (interpolation == (int)Global.INTERP.CUBIC)
            {
                // interpolation cubique
                double val = 0.0;

                for (int ii = 0; ii < nx; ii++)
                {
                    double x1 = ii - delta_x;
                    int x0 = (int)x1;
                    if ((x0 >= 1) && (x0 + 2 < nx - 1))
                    {
                        double dx = x1 - x0;
                        double dx2 = dx * dx;
                        int ind = line * nx + x0;
                        double pm1 = p.pic[ind - 1];
                        double p0 = p.pic[ind];
                        double p1 = p.pic[ind + 1];
                        double p2 = p.pic[ind + 2];
                        // These coefficients make the cubic pass through p0 at dx = 0 and through
                        // p1 at dx = 1 (c1+c2+c3+c4 = p1), with slope p1 - pm1 at the start.
                        double c1 = p2 - p1 - pm1 + p0;
                        double c2 = pm1 - p0 - c1;
                        double c3 = p1 - pm1;
                        double c4 = p0;
                        val = c1 * dx * dx2 + c2 * dx2 + c3 * dx + c4;
                    }
                    else
                        val = 0.0;

                    copie[ii] = (int)(val + 0.5);
                }

                for (int ii = 0; ii < nx; ii++)
                    p.pic[line * nx + ii] = copie[ii];
            }


            else if (interpolation == (int)Global.INTERP.CUBIC_SPLINE)
            {
                // Interpolation cubique Spline
                double val = 0.0;

                for (int ii = 0; ii < nx; ii++)
                {
                    double x1 = ii - delta_x;
                    int x0 = (int)x1;
                    if ((x0 >= 1) && (x0 + 2 < (nx - 1)))
                    {
                        double dx = x1 - x0;
                        double dx2 = dx * dx;
                        int ind = line * nx + x0;
                        double pm1 = p.pic[ind - 1];
                        double p0 = p.pic[ind];
                        double p1 = p.pic[ind + 1];
                        double p2 = p.pic[ind + 2];
                        // Catmull-Rom coefficients: the curve passes through p0 at dx = 0 and p1
                        // at dx = 1. Its end slopes are half the central differences, (p1-pm1)/2
                        // and (p2-p0)/2.
                        double c1 = -0.5 * pm1 + 1.5 * p0 - 1.5 * p1 + 0.5 * p2;
                        double c2 = pm1 - 2.5 * p0 + 2.0 * p1 - 0.5 * p2;
                        double c3 = -0.5 * pm1 + 0.5 * p1;
                        double c4 = p0;
                        val = c1 * dx * dx2 + c2 * dx2 + c3 * dx + c4;
                    }
                    else
                        val = 0.0;

                    copie[ii] = (int)(val + 0.5);
                }

                for (int ii = 0; ii < nx; ii++)
                    p.pic[line * nx + ii] = copie[ii];
            }

            else if (interpolation == (int)Global.INTERP.SPLINE1)
            {
                // interpolation des spline cubique
                // solution d'alglib

                double[] x = new double[nx];
                // x holds the sample positions 0..nx-1 and y the row values. The spline is fitted
                // over the whole row once and then evaluated at each shifted position.
                double[] y = new double[nx];
                alglib.spline1dinterpolant s;

                for (int ii = 0; ii < nx; ii++)
                {
                    x[ii] = ii;
                    y[ii] = p.pic[line * nx + ii];
                }
                alglib.spline1dbuildcubic(x, y, out s);


                for (int ii = 0; ii < nx; ii++)
                {
                    double x1 = (double)ii - delta_x;
                    int x0 = (int)x1;
                    // The spline covers the whole row, but a result is kept only when the
                    // truncated position lies in 0..nx-3, as in the linear branch; other columns
                    // become 0.
                    if ((x0 >= 0) && (x0 + 1 < (nx - 1)))
                    {
                        double val = alglib.spline1dcalc(s, x1);
                        copie[ii] = (int)(val + 0.5);
                    }
                    else
                        copie[ii] = 0;
                }

                for (int ii = 0; ii < nx; ii++)
                    p.pic[line * nx + ii] = copie[ii];
            }

            else if (interpolation == (int)Global.INTERP.AKIMA_SPLINE)
            {
                // interpolation des spline-akima cubique
                // solution d'alglib

                double[] x = new double[nx];
                double[] y = new double[nx];
                alglib.spline1dinterpolant s;

                for (int ii = 0; ii < nx; ii++)
                {
                    x[ii] = ii;
                    y[ii] = p.pic[line * nx + ii];
                }

                // The fit uses Akima's method instead of a plain cubic spline; evaluation and the
                // range rule are the same as above.
                alglib.spline1dbuildakima(x, y, out s);

                for (int ii = 0; ii < nx; ii++)
                {
                    double x1 = (double)ii - delta_x;
                    int x0 = (int)x1;
                    if ((x0 >= 0) && (x0 + 1 < (nx - 1)))
                    {
                        double val = alglib.spline1dcalc(s, x1);
                        copie[ii] = (int)(val + 0.5);
                    }
                    else
                        copie[ii] = 0;
                }

                for (int ii = 0; ii < nx; ii++)
                    p.pic[line * nx + ii] = copie[ii];
            }
        }
            
        /// <summary>
        /// Loads nom_entree, shears it vertically through the in-memory Tilt22 overload and writes
        /// nom_sortie with the caller's header. Returns false if the load or the write fails.
        /// </summary>
        public bool Tilt22(string path, string nom_entree, string nom_sortie,FITS_2D header, int x0, double alpha, bool flag_interpol)
        {
            FileIO fitsfile = new FileIO();

            string file = path + nom_entree + Global.FITS;
            IMAGE I;
            I.pic = null; I.date = null; I.imax = 0; I.jmax = 0; I.jd = 0.0; I.exposure = 0.0; 
            I.sh = 4095; I.sb = 0;
            if (!fitsfile.LoadImage(file, ref I, ref header_tmp))
                return false;

            Tilt22(ref I, x0, alpha, flag_interpol);

            file = path + nom_sortie + Global.FITS;
            if (!fitsfile.writeFits32(file, I, header))
                return false;

            return true;

        }

        /// <summary>
        /// Shears the image vertically. Each column kk moves along its length by (kk + 1 -
        /// x0)·tan(alpha), with alpha in degrees and x0 the 1-based column that stays put. For x0 =
        /// 100 and alpha = 0.5°, column 200 (1-based) moves by 100 × 0.00873 ≈ 0.87 pixel. Always
        /// returns true.
        /// </summary>
        public bool Tilt22(ref IMAGE p, int x0, double alpha, bool flag_interpol)
        {
            int nx = p.imax;

            double a0 = (alpha * Math.PI / 180.0);

            for (int kk = 0; kk < nx; kk++)
            {
                // x1 is the signed distance of this column from column x0, so the shift grows
                // linearly across the image and changes sign at x0.
                double x1 = (double)kk + 1.0 - (double)x0;
                double dy = x1 * Math.Tan(a0);

                translate_col22(ref p, kk, dy, flag_interpol);
            }

            return true;
        }

        /// <summary>
        /// Column counterpart of translate_line22 for a 0-based column col. Output row ll takes the
        /// value at row ll - delta_y, stepping through the pixel array by nx per row. flag_interpol
        /// selects the Catmull-Rom CUBIC_SPLINE branch, otherwise the two-point linear one. Results
        /// go to a column buffer and are written back together, and samples whose neighbours would
        /// leave the image become 0.
        /// </summary>
        private void translate_col22(ref IMAGE p, int col, double delta_y, bool flag_interpol)
        {
            // col commence à 0
            int interpolation;

            if (flag_interpol)
            {
                interpolation = (int)Global.INTERP.CUBIC_SPLINE;
            }
            else
            {
                interpolation = (int)Global.INTERP.NO_INTERPOL;
            }

            int nx = p.imax;
            int ny = p.jmax;

            int[] copie = new int[ny];

            if (interpolation == (int)Global.INTERP.NO_INTERPOL)
            {
                // algo rapide sans interpolation 
                double val = 0.0;
                for (int ll = 0; ll < ny; ll++)
                {
                    double y1 = ll - delta_y;
                    int y0 = (int)y1;
                    // The neighbour y0+1 is one row further on, at ind + nx, so y0 must lie in
                    // 0..ny-3.
                    if ((y0 >= 0) && (y0 + 1 < (ny - 1)))
                    {
                        int ind = y0 * nx + col;
                        double dy = y1 - y0;
                        double p1 = p.pic[ind];
                        double p2 = p.pic[ind + nx];
                        val = p1 + dy * (p2 - p1);

                    }
                    else
                        val = 0.0;

                    copie[ll] = (int)(val + 0.5);
                }

                for (int ll = 0; ll < ny; ll++)
                    p.pic[ll * nx + col] = copie[ll];
            }
            else if (interpolation == (int)Global.INTERP.LAGRANGE)
            {
                // interpolation de Lagrange
                double valeur = 0.0;
                for (int ll = 0; ll < ny; ll++)
                {
                    double y1 = (double)ll - delta_y;
                    int y0 = (int)y1;
                    // This branch reads rows y0-1..y0+2 at strides of nx, so y0 must run from 1 to
                    // ny-4.
                    if ((y0 >= 1) && (y0 + 2 < (ny - 1)))
                    {
                        double xm2 = -0.5;
                        double xm1 = 0.0;
                        double x = 0.5;
                        double dx = y1 - y0;
                        double dx2 = dx * dx;
                        double dx3 = dx2 * dx;
                        int ind = y0 * nx + col;
                        double pm1 = p.pic[ind - nx];
                        double p0 = p.pic[ind];
                        double p1 = p.pic[ind + nx];
                        double p2 = p.pic[ind + 2 * nx];
                        double lm2 = ((p0 - pm1) * (1.0 + xm1)) * (1.0 - xm2) * (1.0 - x) / 2.0;
                        lm2 += ((p1 - p0) * (1.0 - xm1) * (1.0 - xm2) * (1.0 + x)) / 2.0;
                        double lm1 = ((p1 - p0) * (1.0 + xm1) * (1.0 - xm2) * (1.0 + x)) / 2.0;
                        lm1 += ((p2 - p1) * (1.0 - xm1) * (1.0 - xm2) * (1.0 - x)) / 2.0;
                        double h0 = 2.0 * dx3 - 3.0 * dx2 + 1.0;
                        double hm2 = dx3 - 2.0 * dx2 + dx;
                        double hm1 = dx3 - dx2;
                        double h1 = -2.0 * dx3 + 3.0 * dx2;
                        valeur = h0 * p0 + hm2 * lm2 + hm1 * lm1 + h1 * p1;
                    }
                    else
                        valeur = 0.0;

                    copie[ll] = (int)(valeur + 0.5);
                }

                for (int ll = 0; ll < ny; ll++)
                    p.pic[ll * nx + col] = copie[ll];
            }
            else if (interpolation == (int)Global.INTERP.CUBIC)
            {
                // interpolation cubique
                double val = 0.0;

                for (int ll = 0; ll < ny; ll++)
                {
                    double y1 = ll - delta_y;
                    int y0 = (int)y1;
                    if ((y0 >= 1) && (y0 + 2 < ny - 1))
                    {
                        double dx = y1 - y0;
                        double dx2 = dx * dx;
                        int ind = y0 * nx + col;
                        double pm1 = p.pic[ind - nx];
                        double p0 = p.pic[ind];
                        double p1 = p.pic[ind + nx];
                        double p2 = p.pic[ind + 2 * nx];
                        double c1 = p2 - p1 - pm1 + p0;
                        double c2 = pm1 - p0 - c1;
                        double c3 = p1 - pm1;
                        double c4 = p0;
                        val = c1 * dx * dx2 + c2 * dx2 + c3 * dx + c4;
                    }
                    else
                        val = 0.0;

                    copie[ll] = (int)(val + 0.5);
                }

                for (int ll = 0; ll < ny; ll++)
                    p.pic[ll * nx + col] = copie[ll];
            }


            else if (interpolation == (int)Global.INTERP.CUBIC_SPLINE)
            {
                // interpolation des splines cubique

                double val = 0.0;

                for (int ll = 0; ll < ny; ll++)
                {
                    double y1 = ll - delta_y;
                    int y0 = (int)y1;
                    // Rows y0-1..y0+2 are needed, so y0 must run from 1 to ny-4; the rows nearest
                    // each end get 0.
                    if ((y0 >= 1) && (y0 + 2 < ny - 1))
                    {
                        double dx = y1 - y0;
                        double dx2 = dx * dx;
                        int ind = y0 * nx + col;
                        double pm1 = p.pic[ind - nx];
                        double p0 = p.pic[ind];
                        double p1 = p.pic[ind + nx];
                        double p2 = p.pic[ind + 2 * nx];
                        // The same Catmull-Rom weights as in the row version, taken from rows
                        // instead of columns.
                        double c1 = -0.5 * pm1 + 1.5 * p0 - 1.5 * p1 + 0.5 * p2;
                        double c2 = pm1 - 2.5 * p0 + 2.0 * p1 - 0.5 * p2;
                        double c3 = -0.5 * pm1 + 0.5 * p1;
                        double c4 = p0;
                        val = c1 * dx * dx2 + c2 * dx2 + c3 * dx + c4;
                    }
                    else
                        val = 0.0;

                    copie[ll] = (int)(val + 0.5);
                }

                for (int ll = 0; ll < ny; ll++)
                    p.pic[ll * nx + col] = copie[ll];
            }
        }

        /// <summary>
        /// Applies the same shear as Tilt22, but every column goes through translate_col, which
        /// takes no interpolation flag. Always returns true.
        /// </summary>
        public bool Tilt(ref IMAGE p, int x0, double alpha)
        {
            int nx = p.imax;

            double a0 = (alpha * Math.PI / 180.0);

            for (int kk = 0; kk < nx; kk++)
            {
                double x1 = (double)kk + 1.0 - (double)x0;
                double dy = x1 * Math.Tan(a0);

                translate_col(ref p, kk, dy);
            }

            return true;
        }

        /// <summary>
        /// Loads nom_entree, shears it with the in-memory Tilt and writes nom_sortie with the
        /// caller's header. Returns false on a failed load or write.
        /// </summary>
        public bool Tilt(string path, string nom_entree, string nom_sortie, 
            FITS_2D header, int x0, double alpha)
        {
            FileIO fitsfile = new FileIO();

            string file = path + nom_entree + Global.FITS;
            IMAGE I;
            I.pic = null; I.date = null; I.imax = 0; I.jmax = 0; I.jd = 0.0; I.exposure = 0.0; 
            I.sh = 4095; I.sb = 0;
            if (!fitsfile.LoadImage(file, ref I, ref header_tmp))
                return false;

            this.Tilt(ref I, x0, alpha);

            file = path + nom_sortie + Global.FITS;
            if (!fitsfile.writeFits32(file, I, header))
                return false;

            return true;
        }


        /// <summary>
        /// Builds a flat field from the image itself and divides by it. The image is straightened
        /// with the same column shear as Tilt and each row is summed over columns xmin..xmax. Rows
        /// strictly between ymin and ymax get 1000 × sum / (largest such sum), and all other rows
        /// get 1000. The flat is sheared back with -alpha, and the original pixels are divided by
        /// it and multiplied by 1000. All four bounds are 1-based.
        /// </summary>
        public bool rectify_flat(ref IMAGE p, 
            int x0, 
            double alpha, 
            int xmin, 
            int xmax,
            int ymin,
            int ymax)
        {
            int nx = p.imax; 
            int ny = p.jmax;

            double a0 = (alpha * Math.PI / 180.0);

            // xmin and xmax are checked only against the image width, and the message is always in
            // French.
            if (xmin < 1 || xmax > nx)
            {
                MessageBox.Show("La zone de validité (xmin, xmax) est incorrecte.",
                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //
            // creation de la matrice de copie
            // de l'original
            //
            double[] copie = new double[nx * ny];
            int nxy = nx * ny;

            for (int kk = 0; kk < nxy; kk++)
                copie[kk] = p.pic[kk];

            //
            // redressement du spectre
            //
            for (int kk = 0; kk < nx; kk++)
            {
                double x1 = (double)kk + 1.0 - (double)x0;
                double dy = x1 * Math.Tan(a0);

                translate_col(ref p, kk, dy);
            }

            //
            // construction du profil spatial
            //
            ymin--;
            ymax--;

            int tmp;
            if (ymin > ymax)
            {
                tmp = ymin;
                ymin = ymax;
                ymax = tmp;
            }

            if (ymin < 0)
                ymin = 0;

            if (ymax > ny - 1)
                ymax = ny - 1;

            double[] correction = new double[nx * ny];

            //
            // calcul du max du profil spatial
            //
            int k = 0;
            double spectrum_max = -1.0e10;
            // Rows of the straightened image are summed over the column band. Only rows with ymin
            // < ii < ymax, both bounds excluded, can set the maximum; with ymin = 10 and ymax = 20
            // after conversion, rows 11 to 19 are used.
            for (int ii = 0; ii < ny; ii++)
            {
                double sum = 0.0;
                for (int jj = xmin - 1; jj < xmax; jj++)
                {
                    k = jj + ii * nx;
                    sum = sum + p.pic[k];
                }
                if (ii > ymin && ii < ymax)
                {
                    if (sum > spectrum_max)
                        spectrum_max = sum;
                }
            }

            //
            // creation du fichier de correction
            //      
            k = 0;

            for (int ii = 0; ii < ny; ii++)
            {
                double sum = 0.0;
                for (int jj = xmin - 1; jj < xmax; jj++)
                {
                    k = jj + ii * nx;
                    sum = sum + p.pic[k];
                }

                if (ii > ymin && ii < ymax)
                {
                    for (int jj = 0; jj < nx; jj++)
                    {
                        k = jj + ii * nx;
                        // Every column of an in-band row gets the same flat level; a row summing
                        // to 80% of the peak gets 800.
                        correction[k] = 1000.0 * sum / spectrum_max;
                    }
                }
                else
                {
                    for (int jj = 0; jj < nx; jj++)
                    {
                        k = jj + ii * nx;
                        // Rows outside the band get 1000, which the final division and
                        // multiplication by 1000 turn into no change.
                        correction[k] = 1000.0;
                    }
                }
            }


            // ecriture dans l'image
            for (int ii = 0; ii < ny; ii++)
                for (int jj = 0; jj < nx; jj++)
                {
                    k = jj + ii * nx;
                    // The flat is truncated to int because it has to pass through the int pixel
                    // array to be sheared back by translate_col.
                    p.pic[k] = (int)correction[k];
                }


            //
            // fonction et image de travail identique-detilt-shift
            //
            for (int i = 0; i < nx; i++)
            {
                double x1 = (double)i + 1.0 - (double)x0;
                // Shearing with -a0 returns the flat rows to the original tilt, so they line up
                // with the uncorrected pixels kept in copie.
                double dy = x1 * Math.Tan(-a0);

                translate_col(ref p, i, dy);
            }


            //
            // division du spectre par le flat
            //
            for (int i = 0; i < nxy; i++)
            {
                // A pixel of 400 under a flat of 800 becomes 400 / 800 × 1000 = 500; where the
                // flat is 0 the original value is kept.
                if (p.pic[i] != 0)
                    copie[i] = (copie[i] / p.pic[i]) * 1000.0;
            }

            // The result replaces p, truncated to int. The method returns true whenever the width
            // check has passed.
            for (int ii = 0; ii < nxy; ii++)
                p.pic[ii] = (int)copie[ii];

            return true;
        }


        public bool Cosmic_File(string path, string path_calib, string entree, string sortie, string file,
            ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                FileIO fitsfile = new FileIO();

                string fich = path + entree + Global.FITS;
                IMAGE I;
                I.pic = null; I.date = null; I.imax = 0; I.jmax = 0; I.jd = 0.0; I.exposure = 0.0; 
                I.sh = 4095; I.sb = 0;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Chargement de l'image : " + fich + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Load image : " + fich + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // header is passed by ref, so after this call the caller's header holds the one
                // read from the input, and that header is used for the output.
                if (!fitsfile.LoadImage(fich, ref I, ref header))
                    return false;

                string cosme_file = path_calib + file + ".lst";

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Traitement cosmétique...\r\n";
                else
                    txtOut.Text = txtOut.Text + "Cosmetic processing...\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // A false return from Cosmic, which shows its own message for a bad token count or
                // an exception, stops the work before anything is written.
                if (!Cosmic(ref I, cosme_file))
                {
                    return false;
                }

                fich = path + sortie + Global.FITS;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fich + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Save image : " + fich + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (!fitsfile.writeFits32(fich, I, header))
                    return false;

                txtOut.Text = txtOut.Text + "Ok.\r\n";

                return true;
            }

            catch (System.Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
        }


        /// <summary>
        /// Reads a cosmetic list in which each non-blank line must hold exactly three tokens
        /// separated by spaces or tabs: a type, then 1-based x and y. Lines of type P or p replace
        /// that pixel with the value hmedian returns for its eight neighbours; other types are read
        /// and ignored. A line with a different token count stops with a message and false, keeping
        /// the repairs already made. A non-numeric coordinate throws, is caught, and also returns
        /// false.
        /// </summary>
        public bool Cosmic(string path, ref IMAGE p, string nom_cosme)
        {

            try
            {
                string file = path + nom_cosme + ".lst";

                StreamReader sr;
                int nb_cols = 3;
                char[] delimiterChars = { ' ', '\t' };
                string[] words;
                string s;

                sr = new StreamReader(file);
                int n = 0;

                while (true)
                {
                    s = sr.ReadLine();
                    if (s == null) break;

                    s = s.Trim();
                    if (s.Length != 0)
                    {

                        // RemoveEmptyEntries lets runs of several spaces or tabs act as one
                        // separator.
                        words = s.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                        if (words.Length != nb_cols)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nb_cols.ToString());
                            sr.Close();
                            sr.Dispose();
                            return false;
                        }

                        string type = words[0];
                        int[] pixs = new int[8];

                        if ((type.CompareTo("P") == 0) || ((type.CompareTo("p") == 0)))
                        {
                            int x0 = Convert.ToInt32(words[1]);
                            int y0 = Convert.ToInt32(words[2]);

                            // Coordinates in 3..imax-3 and 3..jmax-3 keep the 3×3 neighbourhood
                            // inside the image; pixels nearer the edge are skipped without a
                            // message.
                            if (x0 > 2 && y0 > 2 && x0 < p.imax - 2 && y0 < p.jmax - 2)
                            {
                                // offs converts the 1-based position to a row-major index. The
                                // index comments correspond to imax = 255 and offs = 510, where
                                // the neighbours are 510 ± 255 ± 1.
                                int offs = (x0 - 1) + (y0 - 1) * p.imax;

                                //    254  255  256
                                //    509  510  511
                                //    764  765  766

                                pixs[0] = p.pic[offs - p.imax - 1];    // 254
                                pixs[1] = p.pic[offs - 1];        // 509
                                pixs[2] = p.pic[offs + p.imax - 1];    // 764
                                pixs[3] = p.pic[offs - p.imax];        // 255
                                pixs[4] = p.pic[offs + p.imax];        // 765
                                pixs[5] = p.pic[offs - p.imax + 1];    // 256
                                pixs[6] = p.pic[offs + 1];        // 511
                                pixs[7] = p.pic[offs + p.imax + 1];    // 766
                                // Repairs are made in place in list order, so a pixel repaired
                                // earlier feeds the median of a later listed neighbour.
                                p.pic[offs] = hmedian(ref pixs);
                            }
                        }

                        // n counts the non-blank lines read; it does not affect the result.
                        n++;

                    }
                }

                sr.Close();
                sr.Dispose();

                return true;
            }

            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Applies the same list processing as the overload above, but reads the list from the full
        /// path cosme_file; Cosmic_File calls this overload.
        /// </summary>
        public bool Cosmic(ref IMAGE p, string cosme_file)
        {
            try
            {
                StreamReader sr;
                int nb_cols = 3;
                char[] delimiterChars = { ' ', '\t' };
                string[] words;
                string s;

                sr = new StreamReader(cosme_file);
                int n = 0;

                while (true)
                {
                    s = sr.ReadLine();
                    if (s == null) break;

                    s = s.Trim();
                    if (s.Length != 0)
                    {

                        words = s.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                        if (words.Length != nb_cols)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nb_cols.ToString());
                            sr.Close();
                            sr.Dispose();
                            return false;
                        }

                        string type = words[0];
                        int[] pixs = new int[8];

                        if ((type.CompareTo("P") == 0) || ((type.CompareTo("p") == 0)))
                        {
                            int x0 = Convert.ToInt32(words[1]);
                            int y0 = Convert.ToInt32(words[2]);

                            // This is the same edge margin as above, so every one of the eight
                            // neighbour offsets stays within pic.
                            if (x0 > 2 && y0 > 2 && x0 < p.imax - 2 && y0 < p.jmax - 2)
                            {
                                int offs = (x0 - 1) + (y0 - 1) * p.imax;

                                //    254  255  256
                                //    509  510  511
                                //    764  765  766

                                pixs[0] = p.pic[offs - p.imax - 1];    // 254
                                pixs[1] = p.pic[offs - 1];        // 509
                                pixs[2] = p.pic[offs + p.imax - 1];    // 764
                                pixs[3] = p.pic[offs - p.imax];        // 255
                                pixs[4] = p.pic[offs + p.imax];        // 765
                                pixs[5] = p.pic[offs - p.imax + 1];    // 256
                                pixs[6] = p.pic[offs + 1];        // 511
                                pixs[7] = p.pic[offs + p.imax + 1];    // 766
                                p.pic[offs] = hmedian(ref pixs);
                            }
                        }

                        n++;

                    }
                }

                sr.Close();
                sr.Dispose();

                return true;
            }

            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + e.Message);
                return false;
            }

        }


        /// <summary>
        /// Replaces a rectangle with a per-row mean of its neighbouring columns. After ordering and
        /// conversion to 0-based, rows y1..y2-1 and columns x1..x2-1 (1-based) are filled. Each row
        /// gets the integer mean of the four columns just left of x1 and the four columns starting
        /// at x2. For x1 = 10 and x2 = 20 the samples are columns 6-9 and 20-23, and columns 10-19
        /// are filled. The result is written and logged to txtOut.
        /// </summary>
        public bool Fill_Area(string path, string nom_entree, string nom_sortie,FITS_2D header, 
            int x1, int x2, int y1, int y2, TextBox txtOut)
        {
            FileIO fitsfile = new FileIO();

            string file = path + nom_entree + Global.FITS;
            IMAGE I;
            I.pic = null; I.date = null; I.imax = 0; I.jmax = 0; I.jd = 0.0; I.exposure = 0.0; 
            I.sh = 4095; I.sb = 0;
            if (!fitsfile.LoadImage(file, ref I, ref header_tmp))
                return false;

            int swapVar;

            if (x1 > x2)
            {
                swapVar = x1;
                x1 = x2;
                x2 = swapVar;
            };

            if (y1 > y2)
            {
                swapVar = y1;
                y1 = y2;
                y2 = swapVar;
            };

            // From here on the bounds are 0-based array indices.
            x1 = x1 - 1;
            x2 = x2 - 1;
            y1 = y1 - 1;
            y2 = y2 - 1;

            // boucle sur les lignes
            for (int jj = y1; jj < y2; jj++)
            {
                int offs2 = 0;
                int the_mean = 0;

                // The left window is the four pixels immediately before the first filled column of
                // the same row.
                for (int m = x1 - 4; m < x1; m++)
                {
                    int act_off2 = m + jj * I.imax;
                    the_mean = the_mean + I.pic[act_off2];
                    offs2++;
                }

                for (int m = x2; m < x2 + 4; m++)
                {
                    int act_off2 = m + jj * I.imax;
                    the_mean = the_mean + I.pic[act_off2];
                    offs2++;
                }

                // offs2 is always 8 here, and integer division truncates, so a sum of 1003 gives
                // 125.
                the_mean = the_mean / offs2;

                // The upper bounds x2 and y2 are exclusive, so the column and row numbered x2 and
                // y2 keep their values.
                for (int ii = x1; ii < x2; ii++)
                    I.pic[ii + jj * I.imax] = the_mean;
            }

            file = path + nom_sortie + Global.FITS;
            if (!fitsfile.writeFits32(file, I, header))
                return false;

            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Ecriture du fichier image : " + file + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Write image file : " + file + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            return true;
        }

        /// <summary>
        /// Shifts the whole image by (delta_x, delta_y). Each output pixel (ii, jj) gets
        /// interpol_image's value at (ii - delta_x, jj - delta_y) with method 0, so positive deltas
        /// move content right and down. Results go to a full-size copy and are copied back at the
        /// end, because sampling must read the unshifted image.
        /// </summary>
        public void translate_interpol(double delta_x, double delta_y, ref IMAGE p)
        {
            double x1, y1;
            int method = 0;
            // copie is indexed in the same row-major order the loops visit, one slot per output
            // pixel.
            int[] copie = new int[p.pic.Length];

            int ind_copie = 0;
            for (int jj = 0; jj < p.jmax; jj++)
            {
                for (int ii = 0; ii < p.imax; ii++)
                {
                    x1 = ii - delta_x;
                    y1 = jj - delta_y;
                    interpol_image(x1, y1, ref p, ref copie[ind_copie], method);
                    ind_copie++;
                }
            }

            for (int ii = 0; ii < p.pic.Length; ii++)
                p.pic[ii] = copie[ii];
        }


        /// <summary>
        /// Applies the same shift, with interpolateur choosing method 5 instead of method 0 for
        /// interpol_image.
        /// </summary>
        public void translate_interpol(double delta_x, double delta_y, bool interpolateur, ref IMAGE p)
        {
            double x1, y1;
            int method;
            if (interpolateur == false)
            {
                method = 0;
            }
            else
            {
                method = 5;
            }


            int[] copie = new int[p.pic.Length];

            int ind_copie = 0;
            for (int jj = 0; jj < p.jmax; jj++)
            {
                for (int ii = 0; ii < p.imax; ii++)
                {
                    x1 = ii - delta_x;
                    y1 = jj - delta_y;

                    interpol_image(x1, y1, ref p, ref copie[ind_copie], method);
                    ind_copie++;
                }
            }

            for (int ii = 0; ii < p.pic.Length; ii++)
                p.pic[ii] = copie[ii];
        }

        /// <summary>
        /// Applies a row-dependent vertical shear. For row jj the slope is gamma·(jj - y0)/jmax,
        /// and output pixel (ii, jj) samples the source at (ii, jj + slope·ii). With gamma = 10,
        /// jmax = 100 and y0 = 50, row 60 has slope 1 so column 5 reads row 65, while row 50 is
        /// copied unchanged.
        /// </summary>
        public void keystone_interpol(double gamma, double y0, ref IMAGE p)
        {
            double x1, y1;

            int method = 0;
            int[] copie = new int[p.pic.Length];

            int ind_copie = 0;
            for (int jj = 0; jj < p.jmax; jj++)
            {
                double delta_y = 0.0;
                for (int ii = 0; ii < p.imax; ii++)
                {
                    // The slope depends only on jj, so it is computed once, at the start of each
                    // row.
                    if (ii == 0)
                        delta_y = (gamma * (jj - y0)) / (p.jmax);
                    x1 = ii;
                    y1 = delta_y * ii + jj;
                    interpol_image(x1, y1, ref p, ref copie[ind_copie], method);
                    ind_copie++;
                }
            }

            for (int ii = 0; ii < p.pic.Length; ii++)
                p.pic[ii] = copie[ii];
        }

        /// <summary>
        /// Rotates the image by angle degrees about (ic, jc) using inverse mapping. Output (ii, jj)
        /// samples x = ic + c(ii-ic) + s(jj-jc) and y = jc - s(ii-ic) + c(jj-jc), where c and s are
        /// the cosine and sine. For angle = 90, output (ic+1, jc) reads source (ic, jc-1). The
        /// result is built in a copy and then written over p.
        /// </summary>
        public void rotation_interpol(double ic, double jc, double angle, ref IMAGE p)
        {

            int method = 0;
            int[] copie = new int[p.pic.Length];

            int ind_copie = 0;
            // rad is π/180.
            double rad = 0.017453292519943295;		// conversion degre/radian

            double c = Math.Cos(angle * rad);
            double s = Math.Sin(angle * rad);

            for (int jj = 0; jj < p.jmax; jj++)
            {
                // The row-dependent terms are computed once per row; the inner loop adds the
                // column terms.
                double delta_x = (s * (jj - jc)) + ic;
                double delta_y = (c * (jj - jc)) + jc;

                for (int ii = 0; ii < p.imax; ii++)
                {

                    double x1 = (c * (ii - ic)) + delta_x;
                    double y1 = (s * (ic - ii)) + delta_y;
                    interpol_image(x1, y1, ref p, ref copie[ind_copie], method);
                    ind_copie++;
                }
            }

            for (int ii = 0; ii < p.pic.Length; ii++)
                p.pic[ii] = copie[ii];

        }

        /// <summary>
        /// Rotates about (ic, jc) and moves that centre to (x0, y0). The sums reduce to x = ic +
        /// c(ii-x0) + s(jj-y0) and y = jc - s(ii-x0) + c(jj-y0), so output (x0, y0) reads source
        /// (ic, jc). With angle = 0 this is a pure shift by (x0 - ic, y0 - jc).
        /// </summary>
        public void rotation_translation_interpol(double ic, double jc, double angle, double x0, double y0, ref IMAGE p)
        {
            int method = 0;
            int[] copie = new int[p.pic.Length];

            int ind_copie = 0;
            double rad = 0.017453292519943295;		// conversion degre/radian

            double c = Math.Cos(angle * rad);
            double s = Math.Sin(angle * rad);

            for (int jj = 0; jj < p.jmax; jj++)
            {
                // (jj - jc) + (jc - y0) is simply jj - y0, the row offset from the destination
                // centre.
                double delta_x = (s * ((jj - jc) + (jc - y0))) + ic;
                double delta_y = (c * ((jj - jc) + (jc - y0))) + jc;

                for (int ii = 0; ii < p.imax; ii++)
                {

                    double x1 = (c * ((ii - ic) + (ic - x0))) + delta_x;
                    double y1 = (s * (ic - ii - (ic - x0))) + delta_y;
                    interpol_image(x1, y1, ref p, ref copie[ind_copie], method);
                    ind_copie++;
                }
            }

            for (int ii = 0; ii < p.pic.Length; ii++)
                p.pic[ii] = copie[ii];
        }
        
    }
}
