/*
 * Collapses a band of image rows into a one-dimensional spectrum, one value per column, from
 * images stored row-major in flat int arrays (index row * imax + column, rows and columns 0-based
 * inside, 1-based in the arguments). Every extraction routine first swaps reversed bounds, clamps
 * the column range, and rejects an unusable row band by showing a message box and returning false.
 * The simplest variant sums the band. The others build a per-column cross-band profile, clamp it
 * at zero, normalize it to sum 1 and divide the profile-weighted data by the profile's energy.
 * Some variants also model each row's variance and iteratively drop outlying rows. Results go out
 * as (1-based column, value) pairs in profil, and a separate helper resets a FITS_2D header to
 * fixed defaults.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Eshel
    {
        /*************************************************/
        /* L_OPT                                         */
        /*************************************************/
        public bool l_opt6(int[] p, int[] p2, int imax, int jmax, double[,] profil,
            int lmin, int lmax, int px1, int px2, double coef, double RON, double gain)
        {
            // Profile rows come from p2 and data from p, band rows lmin..lmax and columns px1..px2
            // 1-based. Edge columns get a single profile-weighted estimate. Inner columns use an
            // hmedian-smoothed profile, a background spread from the rows just outside the band,
            // and six reweighted passes with per-row rejection scaled by coef. Output goes to
            // profil[0..1, 0..px2-px1], which the caller must size.
            int i, j, k, l, j_center;
            // The column bounds are ordered and clamped before any indexing, so px1 - 1 and px2 -
            // 1 are valid 0-based columns when 1 <= px1 <= px2 <= imax.
            if (px2 < px1) { l = px2; px2 = px1; px1 = l; }
            if (px2 > imax) { px2 = imax; }
            if (px1 < 1) { px1 = 1; }
            double denom, den, nom, data, filt, filt_sigma;
            // The smoothing window spans med_radius columns on each side, 25 in all. The first 13
            // and last 12 columns of the range get no window, because the window would not fit
            // there.
            int med_radius = 12;
            int[] inten = new int[2 * med_radius + 1];
            // Four background rows of 25 columns each: two rows above the band and two below, as
            // filled in the middle loop.
            int[] bg = new int[4 * (2 * med_radius + 1)];
            // Holds the background variance, truncated to an integer, for the current inner
            // column. It feeds the variance model of the later passes.
            int inter_sigma = 0;

            // The rows are put in order, then rejected unless they lie in 3..jmax - 2, leaving two
            // rows on each side for the background, and span at least 5 rows (lmax - lmin >= 4).
            if (lmax < lmin) { l = lmax; lmax = lmin; lmin = l; }
            if (lmax > jmax - 2 || lmin < 3 || (lmax - lmin) < 4)
            {
                // On rejection profil is left untouched, so callers must check the return value
                // before reading it.
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return (false);
            }
            double[] spec = new double[imax];
            // One entry per image column, zero-initialized. Only columns px1-1..px2-1 are written
            // and copied out.
            double[] prof = new double[imax];
            // filt1 is the normalized profile across the band, filt2 the per-row weight or
            // variance of the current pass, and ron a 0/1 row mask in the pass loop. All are
            // indexed by k = j - (lmin - 1).
            double[] filt1 = new double[lmax - lmin + 1];
            double[] filt2 = new double[lmax - lmin + 1];
            double[] ron = new double[lmax - lmin + 1];
            // 1-я итерация
            for (i = px1 - 1; i < (px1 + med_radius); i++)
            {
                // Left edge: columns px1-1 .. px1+11, 13 in all, take the profile straight from p2
                // with no smoothing.
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p2[j * imax + i];
                    k++;
                }
                filt_sigma = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    // Negative profile samples are set to zero so every weight is non-negative. If
                    // the whole band clamps to zero, filt_sigma is 0, the division below gives
                    // NaN, and the test before the data sum catches it.
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt_sigma = filt_sigma + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt_sigma;
                    k++;
                }
                // den is the profile energy Σf². With the sum normalized to 1 it is small but
                // non-zero for any column that has some positive signal.
                den = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    den = den + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = den;
                nom = 0.0;
                // The estimate is Σ f·p / Σ f², the least-squares scale of the profile to the
                // data. For p2 = p = [0,2,6,2,0]: f = [0,.2,.6,.2,0], Σf² = 0.44, Σf·p = 4.4,
                // result 10, the plain sum. When the guard fails, prof[i] keeps its initial zero.
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    prof[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // 2-я итерация
            for (i = px2 - med_radius; i < px2; i++)
            {
                // Right edge: columns px2-12 .. px2-1, 12 in all, handled exactly like the left
                // edge.
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p2[j * imax + i];
                    k++;
                }
                filt_sigma = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt_sigma = filt_sigma + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt_sigma;
                    k++;
                }
                den = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    den = den + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = den;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    prof[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Итерации внутри диапазона
            for (i = px1 + med_radius; i < px2 - med_radius; i++)
            {
                // Inner columns px1+12 .. px2-13. Every ±12 window here stays within px1-1..px2-1.
                // The loop runs only when px2 - px1 > 24.
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    int idx = 0;
                    for (j_center = -med_radius; j_center <= med_radius; j_center++)
                    {
                        // For each band row, inten collects the 25 p2 samples centred on column i.
                        // Its hmedian value becomes that row's profile sample, which damps
                        // single-column spikes in the profile image.
                        inten[idx] = p2[j * imax + i + j_center];
                        idx++;
                    }
                    filt1[k] = hmedian(ref inten);
                    k++;
                }
                filt_sigma = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt_sigma = filt_sigma + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt_sigma;
                    k++;
                }
                // bg - фоновый массив
                int aa = 0;
                // Rows lmin-2 and lmin-3 (0-based) are the two rows just above the band, and rows
                // lmax and lmax+1 the two just below. The row checks at the top keep all four rows
                // inside the image.
                for (j = lmin - 2, j_center = -med_radius; j_center <= med_radius; j_center++)
                {
                    bg[aa] = p[j * imax + i + j_center];
                    aa++;
                }
                for (j = (lmin - 3), j_center = -med_radius; j_center <= med_radius; j_center++)
                {
                    bg[aa] = p[j * imax + i + j_center];
                    aa++;
                }
                for (j = lmax, j_center = -med_radius; j_center <= med_radius; j_center++)
                {
                    bg[aa] = p[j * imax + i + j_center];
                    aa++;
                }
                for (j = lmax + 1, j_center = -med_radius; j_center <= med_radius; j_center++)
                {
                    bg[aa] = p[j * imax + i + j_center];
                    aa++;
                }
                // The hsigma value of the 100 background samples has the RON/gain term removed in
                // quadrature and is floored at zero. With hsigma 13, RON 10 and gain 2: 169 - 25 =
                // 144, so bg_sigma is 12.
                double bg_sigma = hsigma(ref bg);
                bg_sigma = Math.Sqrt(Math.Max(0.0, Math.Pow(bg_sigma, 2) - Math.Pow((RON / gain), 2)));
                // The cast truncates, so 144.7 becomes 144. A background equal to the RON/gain
                // term gives 0.
                inter_sigma = (int)(bg_sigma * bg_sigma);
                // Делаем 6 итераций
                double RON2 = RON / gain;
                // Each pass reuses prof[i] from the previous pass in the variance model and in the
                // residuals, so the passes must run in order.
                for (int ggg = 0; ggg < 6; ggg++)
                {
                    den = 0.0;
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        if (ggg == 0)
                        {
                            // On the first pass the weights equal the profile. With every filt1[k]
                            // positive, den/den1 becomes Σp / Σf, which is the plain band sum
                            // because Σf is 1.
                            filt2[k] = filt1[k];
                        }
                        else
                        {
                            // Later passes use a variance model: |model + background variance| /
                            // gain + (RON/gain)². With prof 1000, filt1 0.2, inter_sigma 144, gain
                            // 2 and RON/gain 5: |200 + 144| / 2 + 25 = 197.
                            filt2[k] = Math.Abs(prof[i] * filt1[k] + inter_sigma) / gain + Math.Pow(RON2, 2);
                        }
                        k++;
                    }
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // The mask is rebuilt from scratch each pass, so a row rejected in one
                        // pass can return in the next if its residual shrinks.
                        ron[k] = 1.0;
                        k++;
                    }
                    if (ggg != 0)
                    {
                        k = 0;
                        for (j = (lmin - 1); j < lmax; j++)
                        {
                            filt_sigma = (p[j * imax + i]) - (prof[i] * filt1[k]);
                            filt_sigma = filt_sigma * filt_sigma;
                            // A row is masked when its squared residual exceeds coef² times its
                            // variance. With coef 3 and filt2 197 the limit is 1773. A pixel of
                            // 260 against a model of 200 gives 3600 and is dropped.
                            if (filt_sigma > coef * coef * filt2[k])
                            {
                                ron[k] = 0.0;
                            }
                            k++;
                        }
                    }
                    den = 0.0;
                    double den1 = 0.0;
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // This is the inverse-variance weighted scale, Σ m·f·p/V over Σ m·f²/V,
                        // using only unmasked rows.
                        den = den + ((ron[k] * filt1[k] * p[j * imax + i]) / filt2[k]);
                        den1 = den1 + ((ron[k] * filt1[k] * filt1[k]) / filt2[k]);
                        k++;
                    }
                    // If every row is masked, den1 is 0 and the column's value is set to zero
                    // rather than divided.
                    if ((den1 != 0.0) && !double.IsNaN(den1))
                    {
                        prof[i] = den / den1;
                    }
                    else
                    {
                        prof[i] = 0.0;
                    }
                }
            }
            int n = 0;
            // Column n of profil holds the 1-based image column and its extracted value, for n
            // from 0 to px2 - px1.
            for (i = px1 - 1; i < px2; i++)
            {
                profil[0, n] = i + 1;
                profil[1, n] = prof[i];
                n++;
            }
            return (true);
        }
        public bool l_opt(int[] p, int imax, int jmax, int lmin, int lmax,
            int xmin, int xmax, double[,] profil)
        {

            // Takes both the profile and the data from the single image p. Its steps are the same
            // as the two-image overload but without variance weighting or rejection.
            int i, j, k, l;
            double denom, nom, data, filt;
            // proc exists only to reach hmedian for the inner columns.
            Processing proc = new Processing();

            if (lmax < lmin) { l = lmax; lmax = lmin; lmin = l; }
            // The band must lie within rows 1..jmax and span at least 5 rows. Unlike l_opt6, no
            // rows outside the band are read.
            if (lmax > jmax || lmin < 1 || (lmax - lmin) < 4)
            {
                MessageBox.Show("ERREUR : problème interbe dans L_OPT");
                return (false);
            }
            // Columns are ordered and clamped to 1..imax. The edge loops together cover 8 columns:
            // with exactly 8 the middle loop is empty, and with fewer the two edge ranges overlap.
            if (xmax < xmin) { l = xmax; xmax = xmin; xmin = l; }
            if (xmax > imax) { xmax = imax; }
            if (xmin < 1) { xmin = 1; }

            double[] spec = new double[imax];
            double[] filt1 = new double[lmax - lmin + 1];
            // Первые четыре строки
            for (i = xmin - 1; i < (xmin + 3); i++)
            {
                // First four columns, xmin-1 .. xmin+2 (0-based), use the unsmoothed image as
                // their own profile. Where all band samples are non-negative the estimate reduces
                // exactly to their sum: Σ(p/S)·p / Σ(p/S)² = S.
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p[j * imax + i];
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    // filt is reused for three roles in turn: the sum, then the sum of squares,
                    // then a single profile sample. The order of the loops matters.
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Последние четыре строки
            for (i = xmax - 4; i < xmax; i++)
            {
                // Last four columns, xmax-4 .. xmax-1, are treated the same way as the first four.
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p[j * imax + i];
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Все строки в середине
            int[] inten = new int[9]; // Все столбцы в середине
            // Inner columns xmin+3 .. xmax-5 use a 9-column window, i-4 .. i+4. It reaches exactly
            // columns xmin-1 and xmax-1 at the loop ends, so no index leaves the clamped range.
            for (i = xmin + 3; i < (xmax - 4); i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    inten[0] = p[j * imax + i - 4];
                    inten[1] = p[j * imax + i - 3];
                    inten[2] = p[j * imax + i - 2];
                    inten[3] = p[j * imax + i - 1];
                    inten[4] = p[j * imax + i];
                    inten[5] = p[j * imax + i + 1];
                    inten[6] = p[j * imax + i + 2];
                    inten[7] = p[j * imax + i + 3];
                    inten[8] = p[j * imax + i + 4];
                    // The hmedian value of the window replaces the raw pixel in the profile. The
                    // data sum below still uses the unsmoothed pixel at column i.
                    filt1[k] = proc.hmedian(ref inten);
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // profil receives xmax - xmin + 1 columns of (1-based column, value) pairs.
            k = 0;
            for (i = xmin - 1; i < xmax; i++)
            {
                profil[0, k] = i + 1;
                profil[1, k] = spec[i];
                k++;
            }
            return (true);
        }
        public bool l_opt(int[] p_objet, int[] p_tung, int imax, int jmax, int lmin, int lmax,
            int xmin, int xmax, double[,] profil)
        {
            // Same flow as the single-image overload, but the profile is built from p_tung while
            // the weighted sum reads p_objet. Both arrays must share the imax-wide row layout.
            int i, j, k, l;
            double denom, nom, data, filt;
            Processing proc = new Processing();

            if (lmax < lmin) { l = lmax; lmax = lmin; lmin = l; }
            if (lmax > jmax || lmin < 1 || (lmax - lmin) < 4)
            {
                MessageBox.Show("ERREUR : problème interbe dans L_OPT");
                return (false);
            }
            if (xmax < xmin) { l = xmax; xmax = xmin; xmin = l; }
            if (xmax > imax) { xmax = imax; }
            if (xmin < 1) { xmin = 1; }

            double[] spec = new double[imax];
            double[] filt1 = new double[lmax - lmin + 1];
            // Первые четыре строки
            for (i = xmin - 1; i < (xmin + 3); i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    // Profile samples come from p_tung. After clamping and normalization only
                    // their shape matters, not their scale.
                    filt1[k] = p_tung[j * imax + i];
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // Data come from p_objet, so the result is in p_objet units, weighted by
                        // the p_tung shape.
                        data = p_objet[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Последние четыре строки
            for (i = xmax - 4; i < xmax; i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p_tung[j * imax + i];
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p_objet[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Все строки в середине
            int[] inten = new int[9]; // Все столбцы в середине
            // Inner columns take the hmedian of a 9-column p_tung window as the profile, and the
            // unsmoothed p_objet pixel as data.
            for (i = xmin + 3; i < (xmax - 4); i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    inten[0] = p_tung[j * imax + i - 4];
                    inten[1] = p_tung[j * imax + i - 3];
                    inten[2] = p_tung[j * imax + i - 2];
                    inten[3] = p_tung[j * imax + i - 1];
                    inten[4] = p_tung[j * imax + i];
                    inten[5] = p_tung[j * imax + i + 1];
                    inten[6] = p_tung[j * imax + i + 2];
                    inten[7] = p_tung[j * imax + i + 3];
                    inten[8] = p_tung[j * imax + i + 4];
                    filt1[k] = proc.hmedian(ref inten);
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // The denominator Σf² depends only on p_tung, so a column whose p_tung
                        // band clamps entirely to zero yields 0 whatever p_objet holds.
                        data = p_objet[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Output layout matches the other routines: xmax - xmin + 1 pairs.
            k = 0;
            for (i = xmin - 1; i < xmax; i++)
            {
                profil[0, k] = i + 1;
                profil[1, k] = spec[i];
                k++;
            }
            return (true);
        }
        public bool l_opt2(int[] p_objet, int[] p_tung, int imax, int jmax, int lmin, int lmax, int xmin, int xmax, double RMS, double gain,
            double opt_coef, double[,] profil)
        {
            // Profile from p_tung, data from p_objet. The edge columns use the plain estimate.
            // Each inner column runs niter weighted passes with a variance of RMS² plus a
            // gain-scaled signal term, dropping at most one outlying row per pass, chosen with
            // opt_coef.
            int i, j, k, l, k1;
            // sigma is the constant part of every row's standard deviation, so sigma² is the
            // variance floor.
            double sigma = RMS;
            int niter = 5;
            double denom, nom, data, filt;
            Processing proc = new Processing();

            if (lmax < lmin) { l = lmax; lmax = lmin; lmin = l; }
            if (lmax > jmax || lmin < 1 || (lmax - lmin) < 4)
            {
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return (false);
            }
            if (xmax < xmin) { l = xmax; xmax = xmin; xmin = l; }
            if (xmax > imax) { xmax = imax; }
            if (xmin < 1) { xmin = 1; }

            double[] spec = new double[imax];
            double[] filt1 = new double[lmax - lmin + 1];
            double[] filt2 = new double[lmax - lmin + 1];
            // dopusk is the per-row 0/1 inclusion mask for the inner-column passes. Each mask
            // value multiplies both sums.
            int[] dopusk = new int[lmax - lmin + 1];
            // Первые четыре строки
            for (i = xmin - 1; i < (xmin + 3); i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p_tung[j * imax + i];
                    // The edge columns ignore sigma, gain and opt_coef and use the plain Σf·p /
                    // Σf² estimate.
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p_objet[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Последние четыре строки
            for (i = xmax - 4; i < xmax; i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p_tung[j * imax + i];
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p_objet[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            //Все строки в середине
            int[] inten = new int[9];
            //Все столбцы в середине
            double med_background = 0;
            // med_background carries a column's signal level into the variance model and the
            // residual test. It is reset when each new column starts its first pass.
            for (i = xmin + 3; i < (xmax - 4); i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    // Every row starts included for each new column, so rejections never carry
                    // over between columns.
                    dopusk[k] = 1;
                    k++;
                }
                // The profile is recomputed on every pass from p_tung, which doesn't change, so
                // filt1 is the same on each pass. Only the mask and med_background change between
                // passes.
                for (k1 = 0; k1 < niter; k1++)
                {
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        inten[0] = p_tung[j * imax + i - 4];
                        inten[1] = p_tung[j * imax + i - 3];
                        inten[2] = p_tung[j * imax + i - 2];
                        inten[3] = p_tung[j * imax + i - 1];
                        inten[4] = p_tung[j * imax + i];
                        inten[5] = p_tung[j * imax + i + 1];
                        inten[6] = p_tung[j * imax + i + 2];
                        inten[7] = p_tung[j * imax + i + 3];
                        inten[8] = p_tung[j * imax + i + 4];
                        filt1[k] = proc.hmedian(ref inten);
                        k++;
                    }
                    filt = 0.0;
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                        filt = filt + (filt1[k]);
                        k++;
                    }
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        filt1[k] = filt1[k] / filt;
                        k++;
                    }
                    // The first pass sets the signal level to the sum, over band rows, of the
                    // hmedian value of each row's 9-column p_objet window.
                    if (k1 == 0)
                    {
                        med_background = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            inten[0] = p_objet[j * imax + i - 4];
                            inten[1] = p_objet[j * imax + i - 3];
                            inten[2] = p_objet[j * imax + i - 2];
                            inten[3] = p_objet[j * imax + i - 1];
                            inten[4] = p_objet[j * imax + i];
                            inten[5] = p_objet[j * imax + i + 1];
                            inten[6] = p_objet[j * imax + i + 2];
                            inten[7] = p_objet[j * imax + i + 3];
                            inten[8] = p_objet[j * imax + i + 4];
                            med_background = med_background + proc.hmedian(ref inten);
                        }
                    }
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        // With a gain below 0.0001 the variance is the constant sigma², which
                        // makes the weights proportional to the profile alone.
                        if (gain < 0.0001)
                        {
                            filt2[k] = sigma * sigma;
                        }
                        else
                        {
                            // filt2 here is the variance, and the weights
                            // divide by it.
                            filt2[k] = sigma * sigma + filt1[k] * med_background / gain;
                        }
                        k++;
                    }
                    filt = 0.0;
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // Masked rows add nothing to either sum. The result is Σ d·f·p/V over Σ
                        // d·f²/V.
                        filt = filt + ((dopusk[k] * filt1[k] * filt1[k]) / filt2[k]);
                        k++;
                    }
                    denom = filt;
                    nom = 0.0;
                    if ((denom != 0.0) && !double.IsNaN(denom))
                    {
                        k = 0;
                        for (j = (lmin - 1); j < lmax; j++)
                        {
                            data = ((dopusk[k] * filt1[k]) * p_objet[j * imax + i]) / filt2[k];
                            nom = nom + (data);
                            k++;
                        }
                        spec[i] = nom / denom;
                        // After a valid estimate the signal level is recomputed from the same
                        // p_objet windows, so it equals the first-pass value. The rejection test
                        // below compares against that level, not against spec[i].
                        med_background = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            inten[0] = p_objet[j * imax + i - 4];
                            inten[1] = p_objet[j * imax + i - 3];
                            inten[2] = p_objet[j * imax + i - 2];
                            inten[3] = p_objet[j * imax + i - 1];
                            inten[4] = p_objet[j * imax + i];
                            inten[5] = p_objet[j * imax + i + 1];
                            inten[6] = p_objet[j * imax + i + 2];
                            inten[7] = p_objet[j * imax + i + 3];
                            inten[8] = p_objet[j * imax + i + 4];
                            med_background = med_background + proc.hmedian(ref inten);
                        }
                    }
                    else
                    {
                        // When no weight remains, both the output and the level drop to zero. The
                        // residuals below are then the raw pixels.
                        spec[i] = med_background = 0.0;
                    }
                    k = 0;
                    // The start value lies just below zero, so the first row that passes the
                    // threshold always replaces it. After that only a larger residual does.
                    double ssigma = -1.0e-10;
                    int k_max = -1;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // Among included rows, the one with the largest residual above opt_coef·√V
                        // is chosen. With sigma 10, filt1 0.2, level 1000, gain 2 and opt_coef 4:
                        // V = 200, limit ≈ 56.6, and a pixel of 270 (residual 70) qualifies.
                        if (dopusk[k] == 1 && (Math.Abs(p_objet[j * imax + i] - med_background * filt1[k])) > opt_coef * Math.Sqrt(filt2[k])
                            && (Math.Abs(p_objet[j * imax + i] - med_background * filt1[k])) > ssigma)
                        {
                            ssigma = Math.Abs(p_objet[j * imax + i] - med_background * filt1[k]);
                            k_max = k;
                        }
                        k++;
                    }
                    // At most one row is dropped per pass. A row dropped here is left out of the
                    // next pass's sums.
                    if (k_max != -1) { dopusk[k_max] = 0; }
                }
            }
            k = 0;
            for (i = xmin - 1; i < xmax; i++)
            {
                profil[0, k] = i + 1;
                profil[1, k] = spec[i];
                k++;
            }
            return (true);
        }
        public bool l_opt2(int[] p, int imax, int jmax, int lmin, int lmax, int xmin, int xmax, double[,] profil)
        {
            // Single-image version of the iterative estimate: the profile and data both come from
            // p, with a fixed variance floor and 4 passes. Unlike the two-image overload, the
            // signal level is replaced by each pass's estimate.
            int i, j, k, l, k1;
            double denom, nom, data, filt;
            Processing proc = new Processing();
            // RON is squared right away. From here on it is the variance term, 324, added to every
            // row.
            double RON = 18;
            RON = RON * RON;

            if (lmax < lmin) { l = lmax; lmax = lmin; lmin = l; }
            if (lmax > jmax || lmin < 1 || (lmax - lmin) < 4)
            {
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return (false);
            }
            if (xmax < xmin) { l = xmax; xmax = xmin; xmin = l; }
            if (xmax > imax) { xmax = imax; }
            if (xmin < 1) { xmin = 1; }

            double[] spec = new double[imax];
            double[] filt1 = new double[lmax - lmin + 1];
            double[] filt2 = new double[lmax - lmin + 1];
            int[] dopusk = new int[lmax - lmin + 1];
            // Первые четыре строки
            for (i = xmin - 1; i < (xmin + 3); i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    // Edge columns use p as their own unsmoothed profile and the plain estimate,
                    // as in l_opt.
                    filt1[k] = p[j * imax + i];
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            // Последние четыре строки
            for (i = xmax - 4; i < xmax; i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    filt1[k] = p[j * imax + i];
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                    filt = filt + (filt1[k]);
                    k++;
                }
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt1[k] = filt1[k] / filt;
                    k++;
                }
                filt = 0.0;
                k = 0;
                for (j = (lmin - 1); j < lmax; j++)
                {
                    filt = filt + (filt1[k] * filt1[k]);
                    k++;
                }
                denom = filt;
                nom = 0.0;
                if ((denom != 0.0) && !double.IsNaN(denom))
                {
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        data = p[j * imax + i];
                        filt = filt1[k];
                        nom = nom + (filt * data);
                        k++;
                    }
                    spec[i] = nom / denom;
                }
                else
                {
                    spec[i] = 0.0;
                }
            }
            //Все строки в середине
            int[] inten = new int[9];
            double med_background = 0;
            //Все столбцы в середине
            for (i = xmin + 3; i < (xmax - 4); i++)
            {
                k = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    // The mask is reset for each column, so all band rows start included.
                    dopusk[k] = 1;
                    k++;
                }
                // Four passes. Each pass's estimate becomes the level used by the next pass's
                // variances and residuals.
                for (k1 = 0; k1 < 4; k1++)
                {
                    k = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        inten[0] = p[j * imax + i - 4];
                        inten[1] = p[j * imax + i - 3];
                        inten[2] = p[j * imax + i - 2];
                        inten[3] = p[j * imax + i - 1];
                        inten[4] = p[j * imax + i];
                        inten[5] = p[j * imax + i + 1];
                        inten[6] = p[j * imax + i + 2];
                        inten[7] = p[j * imax + i + 3];
                        inten[8] = p[j * imax + i + 4];
                        filt1[k] = proc.hmedian(ref inten);
                        k++;
                    }
                    filt = 0.0;
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        if (filt1[k] < 0.0) { filt1[k] = 0.0; }
                        filt = filt + (filt1[k]);
                        k++;
                    }
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        filt1[k] = filt1[k] / filt;
                        k++;
                    }
                    // On the first pass the level is the plain band sum of p, since every mask
                    // value is still 1.
                    if (k1 == 0)
                    {
                        k = 0;
                        med_background = 0;
                        for (j = lmin - 1; j < lmax; j++)
                        {
                            med_background = med_background + (p[j * imax + i]) * dopusk[k];
                            k++;
                        }
                    }
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // The variance is profile times level plus 324. With a level of 1000 and
                        // filt1 0.1 this gives 424.
                        filt2[k] = (filt1[k]) * med_background + RON;
                        k++;
                    }
                    filt = 0.0;
                    k = 0;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        filt = filt + ((dopusk[k] * filt1[k] * filt1[k]) / filt2[k]);
                        k++;
                    }
                    denom = filt;
                    nom = 0.0;
                    if ((denom != 0.0) && !double.IsNaN(denom))
                    {
                        k = 0;
                        for (j = (lmin - 1); j < lmax; j++)
                        {
                            data = ((dopusk[k] * filt1[k]) * p[j * imax + i]) / filt2[k];
                            nom = nom + (data);
                            k++;
                        }
                        // The estimate is both the output and the new level, so later passes
                        // reweight around the refined value.
                        spec[i] = med_background = nom / denom;
                    }
                    else
                    {
                        spec[i] = med_background = 0.0;
                    }
                    k = 0;
                    double ssigma = -1.0e-10;
                    int k_max = -1;
                    for (j = (lmin - 1); j < lmax; j++)
                    {
                        // The squared residual is tested against 20.2 times the variance. With
                        // filt2 424 the limit is 8564.8, so a pixel of 200 against a model of 100
                        // (squared residual 10000) becomes a candidate. The largest such candidate
                        // is chosen.
                        if (dopusk[k] == 1 && (Math.Pow((p[j * imax + i] - med_background * filt1[k]), 2)) > 20.2 * filt2[k]
                            && (Math.Pow((p[j * imax + i] - med_background * filt1[k]), 2)) > ssigma)
                        {
                            ssigma = Math.Pow((p[j * imax + i] - med_background * filt1[k]), 2);
                            k_max = k;
                        }
                        k++;
                    }
                    // Only the single worst row is dropped, and it stays out for the remaining
                    // passes of this column.
                    if (k_max != -1) { dopusk[k_max] = 0; }
                }
            }
            k = 0;
            for (i = xmin - 1; i < xmax; i++)
            {
                profil[0, k] = i + 1;
                profil[1, k] = spec[i];
                k++;
            }
            return (true);
        }
        public bool l_add(int[] p, int imax, int jmax, int lmin, int lmax,
            int xmin, int xmax, double[,] profil)
        {
            // Sums the band rows lmin..lmax of p for each column, with no profile, weighting or
            // rejection. The bounds checks are the same as in the l_opt routines.
            Processing proc = new Processing();
            int i, j, k, l;
            // data is an int, so each column is summed in integer arithmetic and converted to
            // double only when stored.
            int data;

            if (lmax < lmin) { l = lmax; lmax = lmin; lmin = l; }
            if (lmax > jmax || lmin < 1 || (lmax - lmin) < 4)
            {
                MessageBox.Show("ERREUR : problème interne dans L_ADD");
                return (false);
            }
            if (xmax < xmin) { l = xmax; xmax = xmin; xmin = l; }
            if (xmax > imax) { xmax = imax; }
            if (xmin < 1) { xmin = 1; }

            double[] spec = new double[imax];
            // Every column in xmin-1..xmax-1 is summed independently, so the result does not
            // depend on the window edge handling used elsewhere.
            for (i = xmin - 1; i < xmax; i++)
            {
                data = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    data = data + p[j * imax + i];
                }
                spec[i] = data;
            }
            // Output is the same (1-based column, value) layout as the extraction routines.
            k = 0;
            for (i = xmin - 1; i < xmax; i++)
            {
                profil[0, k] = i + 1;
                profil[1, k] = spec[i];
                k++;
            }
            return (true);
        }
        /// <summary>
        /// Because header is passed by ref, the assignments reach the caller's variable whether
        /// FITS_2D is a struct or a class.
        /// </summary>
        private void Clear_Header_2D(ref FITS_2D header)
        {
            /* cancel header parameters */
            header.bitpix = 16;
            // The defaults describe a 2-axis 256×256 image with 16 bits per pixel, a scale of 1,
            // an offset of 0, unit binning, zero exposure time and empty text fields.
            header.naxis = 2;
            header.naxis1 = 256;
            header.naxis2 = 256;
            header.bscale = 1;
            header.bzero = 0;
            header.bin1 = 1;
            header.bin2 = 1;
            header.date_obs = "";
            header.date_end = "";
            header.exptime = 0;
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
        }
    }
}
