/*
 * Measures a bright spot and a bright trace in an IMAGE, and turns a band of rows into one value
 * per column. Pixels are read from the flat array p.pic, where column i and row j (both 0-based)
 * sit at j*imax + i; the public coordinates are 1-based and are shifted by one before indexing.
 * l_fwhm fits each of two summed 1-D projections with MipsParaFit. l_ori, l_slant and l_slant_lisa
 * locate a peak along two cross-cuts and turn the shift between them into an angle in degrees.
 * l_opt, l_opt2 and l_opt3 weight each column by a profile normalised to unit sum; the methods
 * share no state apart from the helpers they call.
 */
using System;
using System.Windows.Forms;
using dalsavan;

namespace dalsavan
{
    partial class Processing
    {

        /// <summary>
        /// Returns the x and y width, centre and a flux estimate of the object inside the 1-based
        /// box (x1,y1)-(x2,y2). Each axis is handled alone: the box is collapsed onto that axis, a
        /// first guess is built from the collapsed array, MipsParaFit refines it, and the widths,
        /// positions and amplitudes are read back from the same array a.
        /// </summary>
        public void l_fwhm(IMAGE p, int x1, int y1, int x2, int y2, ref double fwhmx, ref double fwhmy, ref double posx, ref double posy, ref double intensite)
        {
            double[] a = new double[4];
            double Q = 0;
            int imax = p.imax;
            int jmax = p.jmax;
            int i, j;
            int k;

            // Corners may be given in any order; after the swaps x1<=x2 and y1<=y2, which the
            // array sizes and loop bounds below depend on.
            if (x2 < x1)
            {
                k = x2; x2 = x1; x1 = k;
            }
            if (y2 < y1)
            {
                k = y2; y2 = y1; y1 = k;
            }

            // A coordinate below 1 becomes 2 and one above the image size becomes size-1, so the
            // 0-based indices x1-1..x2-1 and y1-1..y2-1 stay inside the image; values already in
            // range are left as they are.
            if (y1 < 1) y1 = 2;
            if (y2 > jmax) y2 = jmax - 1;
            if (x1 < 1) x1 = 2;
            if (x2 > imax) x2 = imax - 1;

            int l;

            // One entry for each column of the box; when the loop ends, m equals x2-x1+1.
            double[] p1 = new double[x2 - x1 + 1];

            int m = 0;
            // Column sums: entry m is the total of column x1-1+m over all rows of the box, giving
            // the X projection.
            for (i = x1 - 1; i < x2; i++)
            {
                double sum = 0;
                for (j = y1 - 1; j < y2; j++)
                {
                    l = j * imax + i;
                    sum = sum + p.pic[l];
                }
                p1[m] = sum;
                m++;
            }

            // Starting guess for the fit: a[0] is the largest projected value and a[1] is its
            // index. The -32000 seed means that if every sum is below it, the index stays 0.
            a[0] = -32000;
            a[1] = 0;
            for (i = 0; i < m; i++)
            {
                if (p1[i] > a[0])
                {
                    a[0] = p1[i];
                    a[1] = i;
                }
            }
            // Starting width 4, baseline a[3] taken as the mean of the two end samples, and a[0]
            // turned into the height above that baseline. For example, ends 100 and 140 with a
            // peak of 620 give a[3]=120 and a[0]=500.
            a[2] = 4;
            a[3] = (p1[0] + p1[m - 1]) / 2;
            a[0] = a[0] - a[3];


            // a is passed by reference as an array, and the results below are read from a[0], a[1]
            // and a[2] after this call.
            MipsParaFit(m, p1, a, ref Q);


            // Width from a[2]: with a[2]=9, sigma2=3 and fwhmx=1.665109*3, about 4.995 pixels.
            double sigma2 = Math.Sqrt(a[2]);
            fwhmx = 1.665109 * sigma2;
            // a[1] is a 0-based index into p1, whose entry 0 is 1-based column x1. Adding x1
            // therefore gives a 1-based column: index 3.2 with x1=40 gives posx=43.2.
            posx = a[1] + x1;

            // Amplitude times this scaled width: with sigma2=3, sigma is about 2.121, and a height
            // of 100 gives Ix of about 100*2.121*2.507, about 531.8.
            double sigma = sigma2 * 0.70710888398165454401;
            double Ix = a[0] * sigma * 2.5070000;

            // Same steps for the Y projection: entry m is the sum of row y1-1+m across the box
            // columns.
            double[] p2 = new double[y2 - y1 + 1];
            m = 0;
            for (j = y1 - 1; j < y2; j++)
            {
                double sum = 0;
                for (i = x1 - 1; i < x2; i++)
                {
                    l = j * imax + i;
                    sum = sum + p.pic[l];
                }
                p2[m] = sum;
                m++;
            }

            // The guess is rebuilt from scratch because a still holds the X fit results.
            a[0] = -32000;
            a[1] = 0;
            for (i = 0; i < m; i++)
            {
                if (p2[i] > a[0])
                {
                    a[0] = p2[i];
                    a[1] = i;
                }
            }
            a[2] = 4;
            a[3] = (p2[0] + p2[m - 1]) / 2;
            a[0] = a[0] - a[3];
            MipsParaFit(m, p2, a, ref Q);
            double sigma3 = Math.Sqrt(a[2]);
            fwhmy = 1.665109 * sigma3;
            posy = a[1] + y1;

            sigma = sigma3 * 0.70710888398165454401;
            double Iy = a[0] * sigma * 2.5070000;
            // The reported intensity is the mean of the two per-axis flux estimates.
            intensite = (Ix + Iy) / 2;

        }

        /// <summary>
        /// Returns, in degrees, the tilt of a roughly horizontal bright trace. It finds the trace's
        /// row centroid in column x1 and again in column x2, then takes the arctangent of the row
        /// shift over the column distance.
        /// </summary>
        public void l_ori(IMAGE p, int x1, int y1, int x2, int y2, ref double angle)
        {
            int imax, jmax, i, j, k, q, n1, n2, m;
            int pos = 0;
            imax = p.imax;
            jmax = p.jmax;

            if (x2 < x1)
            {
                k = x2; x2 = x1; x1 = k;
            }
            if (y2 < y1)
            {
                k = y2; y2 = y1; y1 = k;
            }
            // Only the rows are clamped (below 1 becomes 2, above jmax becomes jmax-1). x1 and x2
            // are used as given, so the caller must keep them inside the image.
            if (y1 < 1) y1 = 2;
            if (y2 > jmax) y2 = jmax - 1;

            // Brightest pixel of column x1-1 within the box rows; pos keeps its 0-based row.
            int max = -1032768;
            i = x1 - 1;
            for (j = y1 - 1; j < y2; j++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = j;
                    max = q;
                }
            }

            double b1 = 0;
            double b2 = 0;

            // The sampled column is moved one step away from the left or right edge, so that i-1
            // and i+1 below are valid columns.
            i = x1 - 1;
            if (i == 0) i = i + 1;
            if (i == imax - 1) i = i - 1;
            // m is the smallest pixel in the 15 rows pos-7..pos+7 of that column, skipping rows
            // outside the image; it is subtracted below as a local background.
            m = 1032767;
            for (j = -7; j < 8; j++)
            {
                if ((pos + j >= 0) && (pos + j < jmax))
                {
                    k = (pos + j) * imax + i;
                    q = p.pic[k];
                    if (q < m) m = q;
                }
            }

            // Intensity-weighted centroid over the same 15 rows. Each row's weight is the sum of
            // columns i-1, i and i+1 after subtracting m from each of them.
            for (j = -7; j < 8; j++)
            {
                if ((pos + j >= 0) && (pos + j < jmax))
                {
                    k = (pos + j) * imax + i;
                    n1 = p.pic[k] - m;
                    k = (pos + j) * imax + i - 1;
                    n2 = p.pic[k] - m;
                    k = (pos + j) * imax + i + 1;
                    q = p.pic[k] - m;
                    double som = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + j) * som;
                    b2 = b2 + som;
                }
            }
            // b1/b2 is a 0-based row, so adding 1 makes it 1-based. If every weight is 0, b2 is 0
            // and a1 becomes NaN.
            double a1 = b1 / b2 + 1;

            // Same peak search, background and centroid for column x2-1.
            max = -1032768;
            i = x2 - 1;

            for (j = y1 - 1; j < y2; j++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = j;
                    max = q;
                }
            }

            b1 = 0; b2 = 0;

            i = x2 - 1;
            if (i == 0) i = i + 1;
            if (i == imax - 1) i = i - 1;
            m = 1032767;
            for (j = -7; j < 8; j++)
            {
                if ((pos + j >= 0) && (pos + j < jmax))
                {
                    k = (pos + j) * imax + i;
                    q = p.pic[k];
                    if (q < m) m = q;
                }
            }

            for (j = -7; j < 8; j++)
            {
                if ((pos + j >= 0) && (pos + j < jmax))
                {
                    k = (pos + j) * imax + i;
                    n1 = p.pic[k] - m;
                    k = (pos + j) * imax + i - 1;
                    n2 = p.pic[k] - m;
                    k = (pos + j) * imax + i + 1;
                    q = p.pic[k] - m;
                    double som = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + j) * som;
                    b2 = b2 + som;
                }
            }
            double a2 = b1 / b2 + 1;

            // Example: a1=100.4, a2=102.4, x1=50 and x2=250 give atan(-2/200), about -0.573
            // degrees. When x1 equals x2, the division is by 0.0, giving ±Infinity (±90 degrees)
            // or NaN.
            angle = Math.Atan((a1 - a2) / (x2 - x1)) * 180 / 3.141592654;
        }

        /// <summary>
        /// Transposed form of l_ori for a roughly vertical trace. It finds the column centroid of
        /// the peak in row y1 and in row y2, and returns atan(shift/(y2-y1)) in degrees.
        /// </summary>
        public void l_slant(IMAGE p, int x1, int y1, int x2, int y2, ref double angle)
        {
            int imax, jmax, i, j, k, q, n1, n2, m;
            int pos;
            int chk1 = -1000;
            int chk2 = -1000;


            pos = 0;
            imax = p.imax;
            jmax = p.jmax;
            if (x2 < x1)
            {
                k = x2; x2 = x1; x1 = k;
            }
            if (y2 < y1)
            {
                k = y2; y2 = y1; y1 = k;
            }
            // Only the columns are clamped here. y1 and y2 are used unchanged, so they must lie
            // between 1 and jmax.
            if (x1 < 1) x1 = 2;
            if (x2 > imax) x2 = imax - 1;
            // Brightest pixel of row y1-1 within the box columns; pos keeps its 0-based column.
            int max = -1032768;
            j = y1 - 1;
            for (i = x1 - 1; i < x2; i++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = i;
                    max = q;
                }
            }

            double b1 = 0, b2 = 0;

            // Row nudged one step away from the top or bottom edge before sampling.
            j = y1 - 1;
            if (j == 0) j = j + 1;
            if (j == jmax - 1) j = j - 1;
            m = 1032767;

            // Local minimum over the 15 columns pos-7..pos+7 that fall inside the image; it is
            // used as background below.
            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    q = p.pic[k];
                    if (q < m) m = q;
                    if (q > chk1) chk1 = q;
                }
            }

            // Column centroid. Each column's weight is the background-subtracted sum of that
            // column in rows j-1, j and j+1 (offsets of ±1 in row index).
            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    n1 = p.pic[k] - m;
                    k = j * imax + i - 1 + pos;
                    n2 = p.pic[k] - m;
                    k = j * imax + i + 1 + pos;
                    q = p.pic[k] - m;
                    double som = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + i) * som;
                    b2 = b2 + som;
                }
            }
            // The 0-based centroid plus 1 gives a 1-based column.
            double a1 = b1 / b2 + 1;

            // Same steps for row y2-1.
            max = -1032768;
            j = y2 - 1;
            for (i = x1 - 1; i < x2; i++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = i;
                    max = q;
                }
            }
            b1 = 0; b2 = 0;

            j = y2 - 1;
            if (j == 0) j = j + 1;
            if (j == jmax - 1) j = j - 1;
            m = 1032767;
            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    q = p.pic[k];
                    if (q < m) m = q;
                    if (q > chk2) chk2 = q;
                }
            }

            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    n1 = p.pic[k] - m;
                    k = j * imax + i - 1 + pos;
                    n2 = p.pic[k] - m;
                    k = j * imax + i + 1 + pos;
                    q = p.pic[k] - m;
                    double som = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + i) * som;
                    b2 = b2 + som;
                }
            }
            double a2 = b1 / b2 + 1;

            // A positive angle means the trace's column in row y1 is larger than in row y2.
            angle = Math.Atan((a1 - a2) / (y2 - y1)) * 180 / 3.141592654;
        }

        /// <summary>
        /// Like l_slant, but the two rows are placed 50 above and 50 below posy. If one of them
        /// catches a much weaker peak than the other, that row is moved to wy/2 from posy and both
        /// centroids are measured again. chk1 and chk2 hold the brightest pixel in each centroid
        /// window.
        /// </summary>
        public void
         l_slant_lisa(IMAGE p, int x1, int x2, int posy, int wy, ref double angle)
        {
            int imax, jmax, i, j, k, q, n1, n2, m;
            int pos;
            int y1, y2;

            pos = 0;
            imax = p.imax;
            jmax = p.jmax;

            // y1 < y2 by construction, so the swap below never fires. No row clamp follows, so
            // posy-50 must be at least 1 and posy+50 at most jmax.
            y1 = posy - 50;
            y2 = posy + 50;
            if (x2 < x1)
            {
                k = x2; x2 = x1; x1 = k;
            }
            if (y2 < y1)
            {
                k = y2; y2 = y1; y1 = k;
            }
            if (x1 < 1) x1 = 2;
            if (x2 > imax) x2 = imax - 1;

            int chk1 = -1000;
            int chk2 = -1000;

            // First pass, row y1-1: peak column, local minimum and centroid a1, exactly as in
            // l_slant.
            int max = -1032768;
            j = y1 - 1;
            for (i = x1 - 1; i < x2; i++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = i;
                    max = q;
                }
            }

            double b1 = 0; double b2 = 0;
            j = y1 - 1;
            if (j == 0) j = j + 1;
            if (j == jmax - 1) j = j - 1;
            m = 1032767;

            // Besides the minimum, chk1 records the brightest pixel in the window; the seed -1000
            // remains if every pixel is at or below it.
            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    q = p.pic[k];
                    if (q < m) m = q;
                    if (q > chk1) chk1 = q;
                }
            }

            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    n1 = p.pic[k] - m;
                    k = j * imax + i - 1 + pos;
                    n2 = p.pic[k] - m;
                    k = j * imax + i + 1 + pos;
                    q = p.pic[k] - m;
                    double number = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + i) * number;
                    b2 = b2 + number;
                }
            }
            // a1 is the 1-based column centroid in row y1.
            double a1 = b1 / b2 + 1;

            max = -1032768;

            // Row y2-1: chk2 and a2 are computed the same way.
            j = y2 - 1;
            for (i = x1 - 1; i < x2; i++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = i;
                    max = q;
                }
            }
            b1 = 0; b2 = 0;
            j = y2 - 1;
            if (j == 0) j = j + 1;
            if (j == jmax - 1) j = j - 1;
            m = 1032767;

            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    q = p.pic[k];
                    if (q < m) m = q;
                    if (q > chk2) chk2 = q;
                }
            }

            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    n1 = p.pic[k] - m;
                    k = j * imax + i - 1 + pos;
                    n2 = p.pic[k] - m;
                    k = j * imax + i + 1 + pos;
                    q = p.pic[k] - m;
                    double number = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + i) * number;
                    b2 = b2 + number;
                }
            }
            double a2 = b1 / b2 + 1;
            // The unsorted peaks are saved before the swap, so that it is still known which row
            // was the dimmer one.
            int savant1, savant2;
            savant1 = chk1;
            savant2 = chk2;
            if (chk1 < chk2)
            {
                int save; save = chk1; chk1 = chk2; chk2 = save;
            }
            // After the swap chk1 is the larger; the first measurement is kept unless the dimmer
            // peak chk2 is at most a quarter of the brighter one.
            if (chk2 > 0.25 * chk1)
            {
                angle = Math.Atan((a1 - a2) / (y2 - y1)) * 180 / 3.141592654;
                return;
            }

            // The dimmer row is moved toward posy. Example: posy=300, wy=30, chk1=800 at row 250
            // and chk2=150 at row 350. Since 150 is not above 200, and savant1 is not below
            // savant2, y2 becomes 300+15=315. wy/2 uses integer division, so wy=31 also gives 15.
            if (savant1 < savant2)
            {
                y1 = posy - wy / 2;
            }
            else
            {
                y2 = posy + wy / 2;
            }

            // Second pass over the adjusted pair of rows. It repeats the peak search, background
            // and centroid for both rows, starting from fresh seeds.
            chk1 = -1000;
            chk2 = -1000;
            max = -1032768;

            j = y1 - 1;
            for (i = x1 - 1; i < x2; i++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = i;
                    max = q;
                }
            }

            b1 = 0; b2 = 0;
            j = y1 - 1;
            if (j == 0) j = j + 1;
            if (j == jmax - 1) j = j - 1;
            m = 1032767;

            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    q = p.pic[k];
                    if (q < m) m = q;
                    if (q > chk1) chk1 = q;
                }
            }

            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    n1 = p.pic[k] - m;
                    k = j * imax + i - 1 + pos;
                    n2 = p.pic[k] - m;
                    k = j * imax + i + 1 + pos;
                    q = p.pic[k] - m;
                    double number = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + i) * number;
                    b2 = b2 + number;
                }
            }
            a1 = b1 / b2 + 1;

            max = -1032768;
            j = y2 - 1;
            for (i = x1 - 1; i < x2; i++)
            {
                k = j * imax + i;
                q = p.pic[k];
                if (q > max)
                {
                    pos = i;
                    max = q;
                }
            }
            b1 = 0; b2 = 0;
            j = y2 - 1;
            if (j == 0) j = j + 1;
            if (j == jmax - 1) j = j - 1;
            m = 1032767;
            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    q = p.pic[k];
                    if (q < m) m = q;
                    if (q > chk2) chk2 = q;
                }
            }
            for (i = -7; i < 8; i++)
            {
                if ((pos + i >= 0) && (pos + i < imax))
                {
                    k = j * imax + i + pos;
                    n1 = p.pic[k] - m;
                    k = j * imax + i - 1 + pos;
                    n2 = p.pic[k] - m;
                    k = j * imax + i + 1 + pos;
                    q = p.pic[k] - m;
                    double number = (double)n2 + (double)n1 + q;
                    b1 = b1 + (pos + i) * number;
                    b2 = b2 + number;
                }
            }
            a2 = b1 / b2 + 1;

            // In the example, the angle is now taken over y2-y1 = 315-250 = 65 rows instead of
            // 100.
            angle = Math.Atan((a1 - a2) / (y2 - y1)) * 180 / 3.141592654;
        }

        /// <summary>
        /// Fills profil with one value per column. Each value is the least-squares scale that best
        /// matches a unit-sum spatial profile to that column's pixels in rows lmin..lmax (1-based).
        /// It returns false after showing a message when the row range is invalid, and profil is
        /// then left untouched.
        /// </summary>
        public bool l_opt(IMAGE p, ref double[] profil, int lmin, int lmax)
        {
            int i, j, k, q;
            double b1, q1, p1, bg, som;
            int[] pixt = new int[7];
            int imax = p.imax;
            int jmax = p.jmax;

            // The rows may be given in either order.
            if (lmax < lmin)
            {
                q = lmax; lmax = lmin; lmin = q;
            }
            // Both rows must lie in 1..jmax, and at least five rows (lmax-lmin>=4) are required.
            if ((lmax > jmax) || (lmin < 1))
            {
                MessageBox.Show("ERREUR : position de ligne(s) en dehors de l'image");
                return false;
            }
            if ((lmax - lmin) < 4)
            {
                MessageBox.Show("ERREUR : valeur ligne2-ligne1 trop petite (min=4)");
                return false;
            }

            // optimum starts at zero, so a column whose profile sums to zero (all its pixels <=0)
            // reports 0.
            double[] optimum = new double[imax];
            double[] profil1 = new double[lmax - lmin + 1];

            // The first three columns use their own raw pixels as the profile, because a
            // seven-wide window centred on them would reach past the left edge.
            for (i = 0; i < 3; i++)
            {
                b1 = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = (double)p.pic[j * imax + i];
                    k++;
                };

                // Negative pixels are set to 0 in the profile and the sum bg is taken, so that
                // dividing by bg leaves a non-negative profile summing to 1.
                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };
                k = 0;
                if (bg != 0)
                {
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        profil1[k] = profil1[k] / bg;
                        k++;
                    };

                    bg = 0;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        bg = bg + (profil1[k] * profil1[k]);
                        k++;
                    };
                    // p1 is the sum of P squared, and b1 the sum of P times the unclipped data D.
                    // Example: D=[0,2,6,2,0] gives P=[0,.2,.6,.2,0], p1=0.44 and b1=4.4, so the
                    // value is 10, the column total.
                    p1 = bg;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        q1 = (double)p.pic[j * imax + i];
                        som = profil1[k];
                        b1 = b1 + (som * q1);
                        k++;
                    };
                    if (p1 == 0)
                    {
                        optimum[i] = 0;
                    }
                    else
                    {
                        optimum[i] = b1 / p1;
                    }
                }
            }

            // The last three columns are handled the same way for the right edge.
            for (i = imax - 3; i < imax; i++)
            {
                b1 = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = (double)p.pic[j * imax + i];
                    k++;
                };

                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };
                k = 0;
                if (bg != 0)
                {
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        profil1[k] = profil1[k] / bg;
                        k++;
                    };

                    bg = 0;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        bg = bg + (profil1[k] * profil1[k]);
                        k++;
                    };
                    p1 = bg;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        q1 = (double)p.pic[j * imax + i];
                        som = profil1[k];
                        b1 = b1 + (som * q1);
                        k++;
                    };
                    if (p1 == 0)
                    {
                        optimum[i] = 0;
                    }
                    else
                    {
                        optimum[i] = b1 / p1;
                    }
                }
            }

            // Interior columns build the profile from the hmedian result of the seven pixels
            // i-3..i+3 in each row. The numerator still uses the column's own raw pixels.
            for (i = 3; i < imax - 3; i++)
            {
                b1 = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    pixt[0] = p.pic[j * imax + i - 3];
                    pixt[1] = p.pic[j * imax + i - 2];
                    pixt[2] = p.pic[j * imax + i - 1];
                    pixt[3] = p.pic[j * imax + i];
                    pixt[4] = p.pic[j * imax + i + 1];
                    pixt[5] = p.pic[j * imax + i + 2];
                    pixt[6] = p.pic[j * imax + i + 3];
                    profil1[k] = hmedian(ref pixt);
                    k++;
                };
                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };

                k = 0;
                if (bg != 0)
                {
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        profil1[k] = profil1[k] / bg;
                        k++;
                    };

                    bg = 0;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        bg = bg + (profil1[k] * profil1[k]);
                        k++;
                    };
                    p1 = bg;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        q1 = (double)p.pic[j * imax + i];
                        som = profil1[k];
                        b1 = b1 + (som * q1);
                        k++;
                    };
                    if (p1 == 0)
                    {
                        optimum[i] = 0;
                    }
                    else
                    {
                        optimum[i] = b1 / p1;
                    }
                }
            }

            // profil is written in place and needs at least imax elements.
            for (i = 0; i < imax; i++)
            {
                profil[i] = optimum[i];
            }
            return true;
        }

        /// <summary>
        /// Same input checks and profile construction as l_opt, but each column value is refined
        /// over five passes. Each pass weights rows by 1/V, where V = (spread/noise)^2 + |s*P|, and
        /// s is the previous estimate. It starts from the plain column total.
        /// </summary>
        public bool l_opt2(IMAGE p, ref double[] profil, int lmin, int lmax)
        {
            int i, j, k, q;
            double b1, q1, p2, bg, som;
            int[] pixt = new int[7];

            int imax = p.imax;
            int jmax = p.jmax;

            if (lmax < lmin)
            {
                q = lmax; lmax = lmin; lmin = q;
            }
            if ((lmax > jmax) || (lmin < 1))
            {
                MessageBox.Show("ERREUR : position de ligne(s) en dehors de l'image");
                return false;
            }
            if ((lmax - lmin) < 4)
            {
                MessageBox.Show("ERREUR : valeur ligne2-ligne1 trop petite (min=4)");
                return false;
            }

            // Half-width of the horizontal window. pixt is reallocated to 2*hfen+1 entries, so
            // changing hfen also changes the window size and the width of the edge bands.
            int hfen;
            hfen = 3;
            pixt = new int[2 * hfen + 1];
            // The constant part of V is (4.3/0.255)^2, about 284.4.
            double spread = 4.3;
            double noise = 0.255;

            double[] optimum = new double[imax];
            double[] profil1 = new double[lmax - lmin + 1];
            double[] profil2 = new double[lmax - lmin + 1];
            double[] profil3 = new double[lmax - lmin + 1];

            // Edge columns (the first hfen) take their profile from their own pixels.
            for (i = 0; i < hfen; i++)
            {
                b1 = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = (double)p.pic[j * imax + i];
                    k++;
                };

                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };
                k = 0;
                if (bg != 0)
                {
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        profil1[k] = profil1[k] / bg;
                        k++;
                    };

                    // s seeds the first pass with the raw column sum over the band.
                    som = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        som = som + (double)p.pic[j * imax + i];
                    };
                    double s = som;
                    for (int itr = 1; itr <= 5; itr++)
                    {
                        k = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            // With s=1000 and P=0.2, V is about 284.4+200=484.4. profil2 holds
                            // P/V, and profil3 holds P^2/V.
                            double denom = (spread / noise) * (spread / noise) + Math.Abs((s) * profil1[k]);
                            profil2[k] = profil1[k] / denom;
                            profil3[k] = profil1[k] * profil1[k] / denom;
                            k++;
                        };
                        // p2 is the sum of P^2/V and is the denominator of the estimate.
                        som = 0;
                        k = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            som = som + profil3[k];
                            k++;
                        };
                        p2 = som;
                        k = 0;
                        bg = 0;
                        // In the first pass the numerator is the plain sum of the data. From the
                        // second pass on it is the sum of P*D/V.
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            q1 = (double)p.pic[j * imax + i];
                            if (itr == 1)
                                bg = bg + q1;
                            else
                                bg = bg + profil2[k] * q1;
                            k++;
                        };
                        // Each pass's estimate becomes s for the next pass. A zero denominator
                        // gives 0 and resets s, so the later passes see V equal to the constant
                        // alone.
                        if (p2 == 0)
                        {
                            optimum[i] = 0;
                            s = 0;
                        }
                        else
                        {
                            optimum[i] = bg / p2;
                            s = bg / p2;
                        }
                    }
                }
            }

            // Right edge band: the last hfen columns, using their own pixels.
            for (i = imax - hfen; i < imax; i++)
            {
                b1 = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = (double)p.pic[j * imax + i];
                    k++;
                };

                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };
                k = 0;
                if (bg != 0)
                {
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        profil1[k] = profil1[k] / bg;
                        k++;
                    };

                    som = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        som = som + (double)p.pic[j * imax + i];
                    };
                    double s = som;
                    for (int itr = 1; itr <= 5; itr++)
                    {
                        k = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            double denom = (spread / noise) * (spread / noise) + Math.Abs((s) * profil1[k]);
                            profil2[k] = profil1[k] / denom;
                            profil3[k] = profil1[k] * profil1[k] / denom;
                            k++;
                        };
                        som = 0;
                        k = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            som = som + profil3[k];
                            k++;
                        };
                        p2 = som;
                        k = 0;
                        bg = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            q1 = (double)p.pic[j * imax + i];
                            if (itr == 1)
                                bg = bg + q1;
                            else
                                bg = bg + profil2[k] * q1;
                            k++;
                        };
                        if (p2 == 0)
                        {
                            optimum[i] = 0;
                            s = 0;
                        }
                        else
                        {
                            optimum[i] = bg / p2;
                            s = bg / p2;
                        }
                    }
                }
            }

            // Interior columns: the profile for row j is the hmedian result over columns
            // i-hfen..i+hfen.
            for (i = hfen; i < imax - hfen; i++)
            {
                b1 = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    int addp = 0;
                    for (int ad = -hfen; ad <= hfen; ad++)
                    {
                        pixt[addp] = p.pic[j * imax + i + ad];
                        addp++;
                    }
                    profil1[k] = hmedian(ref pixt);
                    k++;
                };
                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };

                k = 0;
                if (bg != 0)
                {
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        profil1[k] = profil1[k] / bg;
                        k++;
                    };

                    som = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        som = som + (double)p.pic[j * imax + i];
                    };
                    double s = som;
                    for (int itr = 1; itr <= 5; itr++)
                    {
                        k = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            double denom = (spread / noise) * (spread / noise) + Math.Abs((s) * profil1[k]);
                            profil2[k] = profil1[k] / denom;
                            profil3[k] = profil1[k] * profil1[k] / denom;
                            k++;
                        };
                        som = 0;
                        k = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            som = som + profil3[k];
                            k++;
                        };
                        p2 = som;
                        k = 0;
                        bg = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            q1 = (double)p.pic[j * imax + i];
                            if (itr == 1)
                                bg = bg + q1;
                            else
                                bg = bg + profil2[k] * q1;
                            k++;
                        };
                        if (p2 == 0)
                        {
                            optimum[i] = 0;
                            s = 0;
                        }
                        else
                        {
                            optimum[i] = bg / p2;
                            s = bg / p2;
                        }
                    }
                }
            }

            // Only the estimate from the fifth pass of each column is copied out.
            for (i = 0; i < imax; i++)
            {
                profil[i] = optimum[i];
            }
            return true;
        }


        /// <summary>
        /// Like l_opt2, but the interior columns also reject outlying rows. Across three passes,
        /// the still-flagged row whose residual is largest is dropped, provided its squared
        /// residual exceeds sigma^2*V. The edge columns use the plain least-squares scale from
        /// l_opt.
        /// </summary>
        public bool l_opt3(IMAGE p, ref double[] profil, int lmin, int lmax)
        {
            int i, j, k, q;
            double b1, q1, p2, bg, som = 10;
            int[] pixt = new int[7];
            int imax = p.imax;
            int jmax = p.jmax;
            int hfen;
            hfen = 3;
            pixt = new int[2 * hfen + 1];

            double spread = 4.3;
            double noise = 0.255;
            // Rejection threshold: a row is flagged when (D - som*P)^2 > 25*V.
            double sigma = 5;

            if (lmax < lmin)
            {
                q = lmax; lmax = lmin; lmin = q;
            }
            // One combined check with a single message: the rows must lie in 1..jmax and span at
            // least five rows.
            if ((lmax > jmax) || (lmin < 1) || ((lmax - lmin) < 4))
            {
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return false;
            }

            double[] optimum = new double[imax];
            double[] profil1 = new double[lmax - lmin + 1];
            double[] profil2 = new double[lmax - lmin + 1];
            // flagpix holds 1 for each row that still counts and 0 for a rejected row; it is
            // multiplied into every sum.
            int[] flagpix = new int[lmax - lmin + 1];

            // Left edge band. There is no bg check here: if every pixel is <=0, 0/0 makes P NaN,
            // and the NaN test below then reports 0.
            for (i = 0; i < hfen; i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = p.pic[j * imax + i];
                    k++;
                };
                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = profil1[k] / bg;
                    k++;
                };

                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    bg = bg + (profil1[k] * profil1[k]);
                    k++;
                };
                p2 = bg;
                b1 = 0;
                // Also guards the case where bg was 0 and p2 became NaN.
                if (p2 != 0 && !System.Double.IsNaN(p2))
                {
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        q1 = p.pic[j * imax + i];
                        som = profil1[k];
                        b1 = b1 + (som * q1);
                        k++;
                    };
                    optimum[i] = b1 / p2;
                }
                else
                    optimum[i] = 0;


            }

            // Right edge band, handled the same way as the left one.
            for (i = imax - hfen; i < imax; i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = p.pic[j * imax + i];
                    k++;
                };
                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (profil1[k] < 0) profil1[k] = 0;
                    bg = bg + profil1[k];
                    k++;
                };
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    profil1[k] = profil1[k] / bg;
                    k++;
                };

                bg = 0;
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    bg = bg + (profil1[k] * profil1[k]);
                    k++;
                };
                p2 = bg;
                b1 = 0;
                if (p2 != 0 && !System.Double.IsNaN(p2))
                {
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        q1 = p.pic[j * imax + i];
                        som = profil1[k];
                        b1 = b1 + (som * q1);
                        k++;
                    };
                    optimum[i] = b1 / p2;
                }
                else
                    optimum[i] = 0;
            }
            som = 0;

            // Each interior column restarts with all rows flagged and runs three passes.
            for (i = hfen; i < imax - hfen; i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    flagpix[k] = 1;
                    k++;
                }
                for (int iter = 0; iter < 3; iter++)
                {
                    b1 = 0;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        int addp = 0;
                        for (int ad = -hfen; ad <= hfen; ad++)
                        {
                            pixt[addp] = p.pic[j * imax + i + ad];
                            addp++;
                        }
                        // The profile is rebuilt in every pass from the same pixels, so it is the
                        // same in each pass.
                        profil1[k] = hmedian(ref pixt);
                        k++;
                    };
                    bg = 0;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        if (profil1[k] < 0) profil1[k] = 0;
                        bg = bg + profil1[k];
                        k++;
                    };

                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        profil1[k] = profil1[k] / bg;
                        k++;
                    };

                    // Only the first pass seeds som with the column total over flagged rows, which
                    // are all of them at that point. Later passes reuse the estimate stored at the
                    // end of the previous pass.
                    if (iter == 0)
                    {
                        k = 0;
                        som = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            som = som + (double)p.pic[j * imax + i] * (double)flagpix[k];
                            k++;
                        }
                    }
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        // profil2 now holds the variance V = |P*som| + (spread/noise)^2, not P/V
                        // as in l_opt2.
                        profil2[k] = (Math.Abs(profil1[k] * som) + Math.Pow((spread / noise), 2));
                        k++;
                    }

                    bg = 0;
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        // Weighted least squares over the flagged rows: p2 is the sum of f*P^2/V,
                        // and below, b1 is the sum of f*P*D/V.
                        bg = bg + (flagpix[k] * profil1[k] * profil1[k] / profil2[k]);
                        k++;
                    };
                    p2 = bg;

                    b1 = 0;

                    if ((p2 != 0) && !System.Double.IsNaN(p2))
                    {
                        k = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            q1 = (flagpix[k] * profil1[k] * p.pic[j * imax + i] / profil2[k]);
                            b1 = b1 + q1;
                            k++;
                        };
                        // The estimate is written to optimum and to som at once, so the next
                        // pass's variance and the residual test use it.
                        optimum[i] = som = b1 / p2;
                    }
                    else
                        optimum[i] = som = 0;

                    k = 0;
                    // Among the flagged rows, keeps the one with the largest squared residual
                    // above 25*V. Example: P=0.2 and som=1000 give V=484.4, so a residual above
                    // about 110 counts qualifies.
                    double maxp = -1e-10;
                    long maxadd = -1;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        if ((flagpix[k] == 1) && Math.Pow((p.pic[j * imax + i] - som * profil1[k]), 2) > sigma * sigma * profil2[k] &&
                                 (Math.Pow((p.pic[j * imax + i] - som * profil1[k]), 2) > maxp))
                        {
                            maxp = Math.Pow((p.pic[j * imax + i] - som * profil1[k]), 2);
                            maxadd = k;
                        }

                        k++;
                    };
                    // At most one row is cleared per pass, so up to three rows can be rejected per
                    // column.
                    if (maxadd != -1) { flagpix[maxadd] = 0; }
                }
            }


            k = 0;
            // profil must hold at least imax elements; optimum holds the estimate from the third
            // pass of each interior column.
            for (i = 0; i < imax; i++)
            {
                profil[i] = optimum[i];
            }

            return true;
        }
    }
}
