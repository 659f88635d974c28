using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace dalsavan
{
    /// <summary>
    /// Holds only methods and no fields, so one instance can be reused for any sequence of calls.
    /// </summary>
    class MathUtil
    {
        /* ajustement gaussien sommet decale */
        public void MipsParaFit(int n, double[] y, double[] p, ref double ecart)
        {  
            // Fits y[a] ≈ p[0]*exp(-(a-p[1])^2/p[2]) + p[3], with the sample index a as abscissa,
            // by searching one parameter at a time. p must hold four starting values and is
            // updated in place to the last accepted set. ecart receives sqrt(sum of squared
            // residuals / (n - 4)) for the latest trial, so n must exceed 4 for a finite value.
            int i, j, k, m;
            double threshold, erreur, save1, save2, x, ytheo, save3, save4 = 0;
            double[] dp = new double[4];

            // ecart stays 1.0 if the method returns before any trial, for example when p[2] starts
            // below 0.05.
            ecart = 1.0;
            m = 4;
            threshold = 0.0001;
            erreur = 0.5;
            k = 250;

            // Each parameter gets its own relative step, and a trial value is p*(1 - dp). The
            // starting step of 0.5 therefore first tries half the current value.
            for (i = 0; i < m; i++)	/* definit les pas */
                dp[i] = erreur;

            j = 0;
            // A previous-pass error of 1e10 ensures the relative-change test cannot stop the first
            // pass.
            save1 = 1e10;	/* initialisation */
            do
            {
                // Each parameter is searched with the other three held fixed. Because the step
                // multiplies the current value, a parameter that is exactly zero cannot move.
                for (i = 0; i < m; i++) /* minimise chaque parametre */
                {
                    save2 = p[i];
                    // Repeats until a trial is not worse. Example: with dp 0.5, a failed trial
                    // turns the step into -0.25, so the next try is save2*1.25; if that also fails
                    // the step becomes 0.125, giving save2*0.875, which narrows the search around
                    // the kept value.
                    do
                    {
                        save4 = 0;
                        for (int a1 = 0; a1 < n; a1++)		/* calcul ecart */
                        {
                            x = a1;
                            // A width p[2] below 0.05 ends the whole fit at once and leaves p as
                            // it stands, including any trial value just set.
                            if (p[2] < 0.05) return;
                            ytheo = p[0] * Math.Exp(-(x - p[1]) * (x - p[1]) / p[2]) + (double)p[3];
                            save4 += (y[a1] - ytheo) * (y[a1] - ytheo);
                        }
                        // save3 is the error at the kept value save2 and is the reference for
                        // judging the trial.
                        save3 = save4;

                        p[i] = save2 * (1.0 - dp[i]);

                        save4 = 0;
                        for (int a2 = 0; a2 < n; a2++)
                        {       /* calcul ecart */
                            x = a2;
                            if (p[2] < 0.05) return;
                            ytheo = p[0] * Math.Exp(-(x - p[1]) * (x - p[1]) / p[2]) + (double)p[3];
                            save4 += (y[a2] - ytheo) * (y[a2] - ytheo);
                        }
                        ecart = Math.Sqrt((double)save4 / (n - m));
                        erreur = save4;

                        // A worse trial reverses and halves the step and then restores p[i]. A
                        // better one grows the step by 1.2 and keeps the new value. An exactly
                        // equal error ends the loop with the step unchanged.
                        if (erreur > save3)
                            dp[i] = -dp[i] / 2.0;	/* si echec inverse le pas */
                        if (erreur < save3)
                            dp[i] = 1.2 * dp[i];	/* sinon augmente le pas */


                        if (erreur > save3)
                            p[i] = save2;		/* si echec retablit valeur precedente */


                    } while (erreur > save3);
                }

                // j counts complete passes over all four parameters, and k caps them at 250.
                j += 1;
                if (j == k) return;	/* pas plus de k iterations */

                // save4 here is the error of the last trial, which was not worse than the kept
                // value. Zero means a perfect fit, and stopping here also keeps the next line from
                // dividing by it.
                if (save4 == 0) return;
                // Example: a previous pass error of 100.0 and a current one of 99.995 give a
                // relative change of about 5e-5, which is below 1e-4, so the fit stops.
                if (Math.Abs((save1 - save4) / save4) < threshold) return; /* on s'arrete des que l'erreur relative est inferieure a threshold */

                save1 = save4;
            } while (true);
        }

        /// <summary>
        /// Math.Pow with an integer exponent; an exponent of 0 gives 1 even for x = 0, which
        /// fitPoly relies on for the constant term.
        /// </summary>
        private double intPower(double x, int const_val)
        {
            return (Math.Pow(x, const_val));
        }
        /////////////////////////////////////////////////////
        private int linCholeskyDecomp(int dim, int order, double[,] a, double[] b)
        {
            // Solves a symmetric positive-definite system in place. Only the upper triangle of a
            // (a[j,m] with j <= m) is read, and it is replaced by R with A = R^T R; b is replaced
            // by the solution. Returns 0 on success, 1 if order exceeds dim, or the 1-based index
            // of the column whose pivot is not positive. In that last case a is partly overwritten
            // and b is untouched. Example: a = [[4]], b = [8] gives R = 2, then z = 4, then x = 2.
            if (order > dim) return 1;
            double value, sum, sum2;
            int i, j, k, l, m;
            // Column m of R is built by forward substitution against the earlier columns for the
            // entries above the diagonal; the diagonal entry comes from what remains.
            for (m = 0; m < order; m++)
            {
                i = m + 1;
                sum = 0.0;
                l = m - 1;
                if (l >= 0)
                {
                    for (j = 0; j <= l; j++)
                    {
                        sum2 = 0.0;
                        for (k = 0; k <= j - 1; k++)
                            sum2 += a[k, j] * a[k, m];
                        value = a[j, m] - sum2;
                        value /= a[j, j];
                        a[j, m] = value;
                        sum += (value * value);
                    }
                }

                // sum is the original diagonal entry minus the squares of the new entries above
                // it. A value of zero or below means the matrix is not positive definite at
                // working precision.
                sum = a[m, m] - sum;
                if (sum <= 0.0) return i;
                a[m, m] = Math.Sqrt(sum);
            }

            // Forward substitution solves R^T z = b, with z replacing b.
            for (j = 0; j < order; j++)
            {
                sum2 = 0.0;
                for (k = 0; k <= j - 1; k++)
                    sum2 += a[k, j] * b[k];
                sum = sum2;
                b[j] = (b[j] - sum) / a[j, j];
            }

            // Back substitution solves R x = z column by column: once b[j] is final, its
            // contribution is subtracted from every earlier row.
            for (k = 0; k < order; k++)
            {
                j = order - k - 1;
                b[j] /= a[j, j];
                sum = -b[j];
                for (l = 0; l <= j - 1; l++)
                    b[l] += sum * a[l, j];
            }
            return (0);

        }
        ////////////////////////////////////////////////
        public bool fitPoly(int numpts, int degree, double[] x, double[] y, double[] wt, double[] coeffs, ref double rms)
        {
            int i, j, k, errnum;
            // Weighted least-squares polynomial fit. alpha[i,j] accumulates Σ wt·x^(i+j) and
            // coeffs[i] accumulates Σ wt·y·x^i; Cholesky then turns coeffs into the coefficients
            // in ascending powers. coeffs needs degree + 1 entries, and x, y and wt need numpts
            // entries each.
            int numcoef = degree + 1;
            double xsum, yfit, resid;
            double[,] alpha = new double[numcoef, numcoef];
            for (i = 0; i <= degree; i++)
            {
                // Only the upper triangle (j >= i) is filled, because that is all
                // linCholeskyDecomp reads.
                for (j = i; j <= degree; j++)
                {
                    alpha[i, j] = 0.0;
                }
                coeffs[i] = 0.0;
            }
            for (k = 0; k < numpts; k++)
            {
                for (i = 0; i <= degree; i++)
                {
                    xsum = intPower(x[k], i);
                    for (j = i; j <= degree; j++)
                        alpha[i, j] += (xsum * intPower(x[k], j) * wt[k]);
                    coeffs[i] += y[k] * xsum * wt[k];
                }
            }
            // On failure coeffs still holds the right-hand sums and rms is left unchanged.
            errnum = linCholeskyDecomp(numcoef, numcoef, alpha, coeffs);
            if (errnum != 0)
            {
                return (false);
            }
            rms = 0.0;
            for (k = 0; k < numpts; k++)
            {
                yfit = coeffs[0];
                for (j = 1; j <= degree; j++)
                    yfit += coeffs[j] * intPower(x[k], j);
                resid = yfit - y[k];
                rms += (resid * resid);
            }
            // Degrees of freedom: 10 points with degree 2 divide by 7. With no more points than
            // coefficients, the plain point count is used instead, which avoids a zero or negative
            // divisor.
            if (numpts <= numcoef) rms = Math.Sqrt(rms / (double)numpts);
            else rms = Math.Sqrt(rms / (double)(numpts - numcoef));
            return (true);
        }

        public int normalise_spectre(double[,] table, int taille, double b1, double b2)
        {
            // Divides every row's value by the mean of the values whose abscissa lies in [b1, b2],
            // bounds included; all rows are scaled, not only the window. Example: window values 2
            // and 4 give a mean of 3, so a value of 6 becomes 2. Returns -1 with the table
            // unchanged when no abscissa falls in the window, otherwise 0. A window mean of zero
            // produces infinite or NaN values.
            double val = 0;
            int n = 0;

            /* calcul de la moyenne */
            for (int u = 0; u < taille; u++)
            {
                if ((table[u, 0] >= b1) && (table[u, 0] <= b2))
                {
                    val += table[u, 1];
                    n++;
                }
            }
            if (n != 0)
                val /= n;
            else
                return -1;

            /* normalise */
            for (int u = 0; u < taille; u++)
                table[u, 1] = (table[u, 1] / val);
            return 0;
        }

        public int divise_spectre(double[,] table_num, int taille_num, double[,] table_den, int taille_den)
        {
            // Divides table_num's values by table_den's curve, resampled at table_num's abscissae
            // through a cubic spline. table_den's abscissae must increase strictly, because the
            // range test reads only its first and last rows and spline divides by the gaps. Rows
            // outside the denominator's range, or where the interpolated denominator is exactly 0,
            // are set to 0. Always returns 0.
            double[] x = new double[taille_den];
            double[] y = new double[taille_den];
            double[] b = new double[taille_den];
            double[] c = new double[taille_den];
            double[] d = new double[taille_den];
            double null_val = 0;
            double lambda;
            double den;

            for (int i = 0; i < taille_den; i++)
            {
                x[i] = table_den[i, 0];
                y[i] = table_den[i, 1];
            }

            // x and y are copies, so b, c and d describe the denominator independently of later
            // changes to either table.
            spline(taille_den, x, y, b, c, d);

            for (int i = 0; i < taille_num; i++)
            {
                lambda = table_num[i, 0];
                if (lambda < table_den[0, 0] || lambda > table_den[taille_den - 1, 0])
                    table_num[i, 1] = null_val;
                else
                {
                    den = seval(taille_den, lambda, x, y, b, c, d);
                    if (den != 0.0)
                        table_num[i, 1] = (table_num[i, 1] / den);
                    else
                        table_num[i, 1] = null_val;
                }
            }
            return 0;
        }

        public int translate_spectre(double [,] table_in, int taille, double delta_lambda)
        {
            // Shifts the curve along the abscissa without moving the sample points: each row takes
            // the spline's value at its own abscissa minus delta_lambda. Example: with
            // delta_lambda 0.5, the row at 10.0 takes the curve's value at 9.5. A row whose source
            // point falls outside the original range becomes 0, so a positive shift zeroes the
            // first rows. Always returns 0.
            double[] x = new double[taille];
            double[] y = new double[taille];
            double[] b = new double[taille];
            double[] c = new double[taille];
            double[] d = new double[taille];
            double[] table_out = new double[taille];
            double null_val = 0;
            double lambda;

            for (int i = 0; i < taille; i++)
            {
                x[i] = table_in[i, 0];
                y[i] = table_in[i, 1];
            }

            spline(taille, x, y, b, c, d);

            for (int i = 0; i < taille; i++)
            {
                lambda = table_in[i, 0] - delta_lambda;
                if (lambda < table_in[0, 0] || lambda > table_in[taille - 1, 0])
                    table_out[i] = null_val;
                else
                    table_out[i] = seval(taille, lambda, x, y, b, c, d);
            }
            // Every new value is computed first and only then written back, in a single pass.
            for (int i = 0; i < taille; i++)
                table_in[i, 1] = table_out[i];

           return 0;
        }

        public int spline(int n, double[] x, double[] y, double[] b, double[] c, double[] d)
        {
            int k1, ib, nm1, nm2, nm3, nm4;
            // Computes cubic spline coefficients such that on [x[i], x[i+1]] the curve is y[i] +
            // b[i]h + c[i]h^2 + d[i]h^3 with h = u - x[i], the form seval evaluates. x must
            // increase strictly, and b, c and d need n entries. For n < 2 it returns 1 without
            // touching them; n == 2 gives a straight line with c = d = 0; otherwise it returns 0.
            nm1 = n - 1;
            nm2 = n - 2;
            nm3 = n - 3;
            nm4 = n - 4;

            if (n < 2) return (1);
            if (n >= 3)						/*regular spline*/
            {
                // Setup: d holds the interval widths, c first holds the slopes and then the
                // differences of consecutive slopes, and b holds the diagonal 2(h[i-1] + h[i]).
                // Together these form the tridiagonal system solved below.
                d[0] = x[1] - x[0];
                c[1] = (y[1] - y[0]) / d[0];
                for (ib = 1; ib < nm1; ib++)
                {
                    k1 = ib + 1;
                    d[ib] = x[k1] - x[ib];
                    b[ib] = 2.0 * (d[ib - 1] + d[ib]);
                    c[k1] = (y[k1] - y[ib]) / d[ib];
                    c[ib] = c[k1] - c[ib];
                }
                // End rows use -d on the diagonal. For n >= 4, their right sides come from third
                // divided differences over the first and last four points, so the ends follow the
                // cubic through those points. For n == 3 the end right sides stay 0.
                b[0] = -d[0];
                b[nm1] = -d[nm2];
                c[0] = 0.0;
                c[nm1] = 0.0;
                if (n != 3)
                {
                    c[0] = c[2] / (x[3] - x[1]) - c[1] / (x[2] - x[0]);
                    c[nm1] = c[nm2] / (x[nm1] - x[nm3]) - c[nm3] / (x[nm2] - x[nm4]);
                    c[0] = c[0] * d[0] * d[0] / (x[3] - x[0]);
                    c[nm1] = -c[nm1] * d[nm2] * d[nm2] / (x[nm1] - x[nm4]);
                }
                // Forward elimination of the tridiagonal system, whose off-diagonal entries are
                // the widths in d.
                for (ib = 0; ib < nm1; ib++)
                {
                    k1 = ib + 1;
                    double term = d[ib] / b[ib];
                    b[k1] = b[k1] - term * d[ib];
                    c[k1] = c[k1] - term * c[ib];
                }
                c[nm1] = c[nm1] / b[nm1];
                int ibb;
                // Back substitution from row n-2 down to row 0; row n-1 was solved just before.
                for (ibb = 1; ibb <= nm1; ibb++)
                {
                    ib = n - ibb - 1;
                    c[ib] = (c[ib] - d[ib] * c[ib + 1]) / b[ib];
                }
                // The slope at the last knot must be computed before the next loop, which rescales
                // c[nm2] and overwrites d[nm2].
                b[nm1] = (y[nm1] - y[nm2]) / d[nm2] + d[nm2] * (c[nm2] + 2.0 * c[nm1]);

                // Converts the solution into polynomial form: b is the slope at x[ib], d is the
                // cubic coefficient from the change in c across the interval, and c is scaled by
                // 3.
                for (ib = 0; ib < nm1; ib++)
                {
                    k1 = ib + 1;
                    b[ib] = (y[k1] - y[ib]) / d[ib] - d[ib] * (c[k1] + 2.0 * c[ib]);
                    d[ib] = (c[k1] - c[ib]) / d[ib];
                    c[ib] = 3.0 * c[ib];
                }
                c[nm1] = 3.0 * c[nm1];
                // The last row takes the final interval's cubic term, so seval can use row n-1 for
                // u at or beyond x[n-1].
                d[nm1] = d[nm2];
                return (0);
            }
            else						/*linear spline*/
            {
                // Two points give a single straight line, and both rows share its slope.
                b[0] = (y[1] - y[0]) / (x[1] - x[0]);
                c[0] = 0.0;
                d[0] = 0.0;
                b[1] = b[0];
                c[1] = 0.0;
                d[1] = 0.0;
                return (0);

            }
        }
        public double seval(int n, double u, double[]  x, double[]  y, double[]  b, double []c, double[] d)
        {
            // Evaluates the spline from spline at u by locating the interval k with x[k] <= u <
            // x[k+1] and applying Horner's form. A u below x[0] uses the first interval's cubic,
            // and a u at or beyond x[n-1] uses row n-1.
            int i, j, k;
            i = 1;
            if (i >= n) i = 1;
            // The first interval is tested directly; anything else is found by bisection.
            if (u < x[i - 1] || u > x[i])
            {
                i = 1;
                j = n + 1;
                do
                {
                    // Example: x = {0,1,2,3} and u = 2.5. Starting from i = 1, j = 5: k = 3 and
                    // x[2] = 2 <= 2.5, so i = 3; then k = 4 and x[3] = 3 > 2.5, so j = 4. The loop
                    // ends with i = 3, so k = 2 and the interval is [2, 3].
                    k = (i + j) >> 1;
                    if (u < x[k - 1]) j = k;
                    if (u >= x[k - 1]) i = k;
                }
                while (j > i + 1);
            }
            k = i - 1;
            double frag, retval;
            frag = u - x[k];
            retval = y[k] + frag * (b[k] + frag * (c[k] + frag * d[k]));
            return (retval);
        }

        public bool linInverseMatrix(int dim, int order, double[,] a, double[,] inverse)
        {
            int j, k;
            bool success; double root, condnum;
            // Inverts a by LU factorisation, solving once per unit vector to fill one column of
            // inverse at a time. a is overwritten by its factors. Every failure shows a message
            // box and returns false.
            root = 1.0e15;
            if (order > dim)
            {
                MessageBox.Show("Inverse: order is greater than dim!");
                return (false);
            }
            double[] b = new double[order];
            int[] p = new int[order];
            condnum = 0.0;
            success = linLuDecomp(dim, order, a, p, ref condnum);
            if (!success)
            {
                MessageBox.Show("In Inverse, error detected in function linLuDecomp.");
                return (false);
            }
            // A condition estimate above 1e15 is treated as singular.
            if (condnum > root)
            {
                MessageBox.Show("Inverse: Matrix singular to double precision.");
                return (false);
            }
            for (j = 0; j < order; j++)
            {
                // linSystemSolve replaces b with the solution, so the unit vector e_j must be
                // rebuilt for every column.
                for (k = 0; k < order; k++)
                    if (k == j) b[k] = 1.0;
                    else b[k] = 0.0;
                success = linSystemSolve(dim, order, a, b, p);
                if (!success)
                {
                    MessageBox.Show("In Inverse, error detected in function linSystemSolve.");
                    return (false);
                }
                for (k = 0; k < order; k++)
                    inverse[k, j] = b[k];
            }
            return (true);
        }

        public bool linLuDecomp(int dim, int order, double [,] a, int[] pivot, ref double condnum)
        {
            double[] vv;
            double big, temp, sign, anorm, ainvnm, ynorm;
            int j, k, l, m, piv;
            // Gaussian elimination with partial pivoting, done in place. The upper triangle of a
            // becomes U and the part below the diagonal holds the negated multipliers. pivot[j]
            // records the row swapped with row j at step j, and pivot[order-1] ends as +1 or -1
            // according to the parity of the swaps. A condition estimate goes into condnum. pivot
            // needs order entries.
            bool success = false;
            if (order > dim)
            {
                MessageBox.Show("In linLuDecomp: order > Max. dim.");
                return (false);
            }
            if (order < 1)
            {
                MessageBox.Show("In linLuDecomp: order < 1");
                return (false);
            }
            vv = new double[order];
            // Starts the sign at +1; each actual row swap flips it.
            pivot[order - 1] = 1;
            // A 1×1 matrix has nothing to eliminate; a zero entry sets condnum to 3.33E33 and
            // returns false.
            if (order == 1)
            {
                if (a[0, 0] != 0.0)
                {
                    condnum = 1.0;
                    return (true);
                }
                else
                {
                    condnum = 3.33E33;
                    return (false);
                }
            }
            // anorm is the largest column sum of absolute values, taken before elimination changes
            // a.
            anorm = 0.0;
            for (k = 0; k < order; k++)
            {
                big = 0.0;
                for (j = 0; j < order; j++)
                    big += Math.Abs(a[j, k]);
                if (big > anorm) anorm = big;
            }
            for (j = 0; j < (order - 1); j++)
            {
                k = j + 1;
                piv = j;
                // Chooses the largest magnitude at or below the diagonal in column j. The
                // comparison is strict, so on a tie the upper row is kept.
                for (l = k; l < order; l++)
                {
                    if (Math.Abs(a[l, j]) > Math.Abs(a[piv, j]))
                        piv = l;
                }
                pivot[j] = piv;
                if (piv != j) pivot[order - 1] = -pivot[order - 1];
                // A column that is all zero is skipped here and caught later as a zero diagonal
                // entry.
                if (a[piv, j] != 0.0)
                {
                    if (piv != j)
                    {
                        temp = a[piv, j]; a[piv, j] = a[j, j]; a[j, j] = temp;
                    }
                    // Multipliers are stored as -a[l,j]/a[j,j], so linSystemSolve adds rather than
                    // subtracts.
                    temp = -1.0 / a[j, j];
                    for (l = k; l < order; l++)
                        a[l, j] = a[l, j] * temp;
                    for (m = k; m < order; m++)
                    {
                        // The row swap is done one column at a time, together with that column's
                        // update. Columns to the left of j are not swapped, which is why
                        // linSystemSolve replays the swaps step by step.
                        temp = a[piv, m]; a[piv, m] = a[j, m]; a[j, m] = temp;
                        if (temp != 0.0)
                        {
                            for (l = k; l < order; l++)
                                a[l, m] = a[l, m] + a[l, j] * temp;
                        }
                    }
                }
            }
            // Condition estimate: a vector vv is built from the factors and then solved for, and
            // condnum = anorm·|y|₁/|vv|₁, raised to at least 1. A zero diagonal entry in U sets
            // condnum to 3.33E33 and returns false.
            for (j = 0; j < order; j++)
            {
                temp = 0.0;
                if (j != 0)
                {
                    for (l = 0; l < (j - 1); l++)
                        temp += a[l, j] * vv[l];
                }
                if (temp < 0.0) sign = -1.0; else sign = 1.0;
                if (a[j, j] == 0.0)
                {
                    condnum = 3.33E33;
                    return (false);
                }
                vv[j] = -(sign + temp) / a[j, j];
            }
            for (j = (order - 2); j >= 0; j--)
            {
                temp = 0.0;
                for (l = j + 1; l < order; l++)
                    temp += a[l, j] * vv[j];
                vv[j] = temp;
                m = pivot[j];
                if (m != j)
                {
                    temp = vv[m];
                    vv[m] = vv[j];
                    vv[j] = temp;
                }
            }
            // ainvnm must be taken now, because the next call replaces vv with the solution.
            ainvnm = 0.0;
            for (l = 0; l < order; l++)
                ainvnm += Math.Abs(vv[l]);
            success = linSystemSolve(dim, order, a, vv, pivot);
            if (!success)
            {
                MessageBox.Show("In linLuDecomp: error detected in function linSystemSolve.");
                return (false);
            }
            ynorm = 0.0;
            for (l = 0; l < order; l++)
                ynorm += Math.Abs(vv[l]);
            condnum = (anorm * ynorm) / ainvnm;
            if (condnum < 1.0) condnum = 1.0;
            return (true);
        }

        public bool linSystemSolve(int dim, int order, double[,] a, double[] b, int[] pivot)
        {
            // Solves using a and pivot exactly as linLuDecomp left them, and overwrites b with the
            // solution. Returns false on a zero diagonal entry, in which case b is partly changed.
            // With order 1 the pivot array is not read.
            if (order == 1)
            {
                if (a[0, 0] == 0.0)
                    return (false);
                b[0] = b[0] / a[0, 0];
                return (true);
            }
            int k, l;
            // Step k swaps b[k] with b[pivot[k]] and then adds each stored negated multiplier
            // times the value now in b[k].
            for (k = 0; k < (order - 1); k++)
            {
                l = pivot[k];
                double temp = b[l];
                b[l] = b[k];
                b[k] = temp;
                for (int m = k + 1; m < order; m++)
                    b[m] = b[m] + a[m, k] * temp;
            }
            // Column-oriented back substitution with U: each finished b[k] is removed from all
            // rows above it.
            for (k = order - 1; k >= 0; k--)
            {
                if (a[k, k] == 0.0) return (false);
                b[k] = b[k] / a[k, k];
                double temp = -b[k];
                for (l = 0; l < k; l++)
                    b[l] = b[l] + a[l, k] * temp;
            }
            return (true);
        }

        /* faFFT uses Coolies/Tukeys algorithm to perform an FFT and returns complex  
           numbers in separate arrays, it can also be used to perfrom an
           iFFT (inverse FFT), in which case the data that is input is normalised after
           the calculation - included as a param for facility - (npts, xreal, ximag, 1) for FFT      
	   (npts, xreal, ximag, -1) for iFFT*/

        public void faFFT(int npts, double[] xreal, double[] ximag, int dir)
        {
            // npts must be a power of two; nu is log2(npts) rounded, so 1024 gives 10. Each stage
            // multiplies the upper element of a pair by exp(-i·dir·2π·p/npts) before the
            // butterfly, so dir 1 uses the negative exponent.
            double twopi = 6.28318530717959;
            int nu = (int)(Math.Log((double)npts) / Math.Log((double)2) + 0.5);
            int n2;
            n2 = npts / 2;

            int nu1;
            nu1 = nu - 1;

            int k = 0;
            double tr, pr, ti, pi;

            int p, amod;
            int plow, pmid, P, l;
            double twoPtoNu1;

            int i;
            for (l = 0; l < nu; l++)
            {
                /* for each stage*/
                {
                    // P = 2^(nu1), and the twiddle index is k / P with its nu bits reversed.
                    // Example for npts = 8, second stage: P = 2, so k = 0,1 pair with 2,3 using
                    // index 0, and k = 4,5 pair with 6,7 using reverseBits(2,3) = 2, an angle of
                    // 2π·2/8.
                    P = (int)Math. Pow(2.0, nu1);		/* bits to switch*/
                    do			/* for each butterfly in stage*/
                    {
                        // n2 consecutive butterflies pair k with k + n2; n2 halves each stage,
                        // from npts/2 down to 1.
                        for (i = 0; i < n2; i++)	/* do butterflies - n/2 for each stage*/
                        {
                            p = reverseBits(k / P, nu);
                            amod = p;

                            twoPtoNu1 = twopi * amod / npts;

                            double costmp = Math.Cos(twoPtoNu1);
                            double sintmp = Math.Sin(twoPtoNu1);

                            plow = k;
                            pmid = plow + n2;

                            tr = xreal[pmid] * costmp + dir * ximag[pmid] * sintmp;
                            ti = ximag[pmid] * costmp - dir * xreal[pmid] * sintmp;

                            xreal[pmid] = xreal[plow] - tr;
                            ximag[pmid] = ximag[plow] - ti;

                            xreal[plow] = xreal[plow] + tr;
                            ximag[plow] = ximag[plow] + ti;
                            k++;
                        }
                        // Skips the n2 partners already used. Example with n2 = 2: after k = 0,1
                        // it jumps to 4, and after 4,5 it reaches 8, which ends the stage.
                        k = k + n2;
                    } while (k < npts - 1);
                    k = 0;
                    nu1--;
                }
                n2 = n2 / 2;
            }
            // The stages leave the results in bit-reversed order. Swapping only when p > k
            // exchanges each pair exactly once.
            for (k = 0; k < npts; k++)		/* bit reverse the ordering*/
            {
                {
                    p = reverseBits(k, nu);
                    if (p > k)
                    {
                        pr = xreal[k];
                        pi = ximag[k];
                        xreal[k] = xreal[p];
                        ximag[k] = ximag[p];
                        xreal[p] = pr;
                        ximag[p] = pi;
                    }
                }
            }
            // The inverse divides by npts, so a forward transform followed by an inverse returns
            // the input.
            if (dir == -1)
                for (k = 0; k < npts; k++)
                {
                    {	/* normalise iFFT values */
                        xreal[k] = xreal[k] / npts;
                        ximag[k] = ximag[k] / npts;
                    }
                }
        }
        /*******************
         find bit reversal order - used in all Cooley-Tukey algorithms
         returns index of bit reversal (xn)  */
        private int reverseBits(int j, int nu)
        {
            int ctr, rev;
            int srcN, thisN, tmpN;
            // Reverses the lowest nu bits of j by peeling bits off the low end, and ignores any
            // higher bits. Example: j = 6 (110) with nu = 3 gives 0, then 1, then 3 (011).
            srcN = j;
            rev = 0;
            for (ctr = 0; ctr < nu; ctr++)
            {
                tmpN = srcN / 2;
                thisN = srcN - 2 * tmpN;
                rev = (rev * 2) + thisN;
                srcN = tmpN;
            }
            return rev;
        }

        /* matrix handling*/

        public void transposeMatrix(int Nligne, int Ncolonne, double[,] a, double [,]atrans)
        {

            // atrans needs at least Ncolonne rows and Nligne columns, and it must be a different
            // array from a, because elements are copied without swapping.
            for (int i = 0; i < Nligne; i++)
            {
                for (int j = 0; j < Ncolonne; j++)
                {
                    if (i !=j)atrans[j, i] = a[i, j];
                    else atrans[i, i] = a[i, i];
                }
            }
        }
        public bool Prod_Matrix(int Nligne1, int Ncolonne1,int Nligne2,int Ncolonne2,double[,] Mat1, double[,] Mat2,double[,] Mat)
        {
            // Mat = Mat1·Mat2, with Mat sized Nligne1 × Ncolonne2; Nligne2 is used only for the
            // size check. On a mismatch only a message box appears and Mat is untouched; the
            // method returns true either way. Mat must not be Mat1 or Mat2, since entries are
            // written while others are still being read.
            if (Ncolonne1!=Nligne2)
            {MessageBox.Show("Erreur produit matriciel ");}
            else
            {
                for (int ly1 = 0; ly1 < Nligne1; ly1++)
		            {for ( int cy2 = 0; cy2<Ncolonne2; cy2++)
                        {double prov = 0;
	                     for (int cy1 = 0; cy1 < Ncolonne1;cy1 ++)
			                  {prov+=Mat1[ly1,cy1]*Mat2[cy1,cy2];
				                  
			                  }
                         Mat[ly1,cy2] = prov;
			          }
		           }
            }
            return true;
        }
        /// <summary>
        /// Left pseudo-inverse (A^T A)^-1 A^T of an Nligne x Ncolonne matrix. It needs full column
        /// rank; a singular A^T A raises a message box and returns false, Mat_inv left untouched.
        /// </summary>
        public bool CALCUL_PINV (int Nligne,int Ncolonne, double[,] Mat,  double[,] Mat_inv)
        {
            double[,] Mat_trans = new double [Ncolonne,Nligne] ;
            transposeMatrix(Nligne,Ncolonne,Mat,Mat_trans);
            double[,] Mat_carre = new double[Ncolonne, Ncolonne];
            // Mat_carre = AᵀA, of size Ncolonne × Ncolonne. linInverseMatrix then replaces it with
            // its LU factors.
            Prod_Matrix(Ncolonne,Nligne, Nligne,Ncolonne, Mat_trans, Mat, Mat_carre);
            double[,] inv_Mat_carre=new double[Ncolonne, Ncolonne];
            if (!linInverseMatrix(Ncolonne, Ncolonne, Mat_carre, inv_Mat_carre)) return false;
            // Mat_inv is Ncolonne × Nligne. Example: for A a column of three ones, AᵀA = 3 and
            // Mat_inv = [1/3, 1/3, 1/3], so Mat_inv·b is the mean of b.
            Prod_Matrix(Ncolonne, Ncolonne, Ncolonne, Nligne, inv_Mat_carre, Mat_trans, Mat_inv);
            return true;
        }

        public bool Prod_Matrix_Vecteur(int Nligne1, int Ncolonne1, double[,] Mat1, double[] V1, double[] V2)
        {
            // V2 = Mat1·V1, with V2 of length Nligne1. V1 and V2 must be separate arrays because
            // V2 is written while V1 is still being read. Always returns true.
            for (int ly1 = 0; ly1 < Nligne1; ly1++)
            {
                double prov = 0;
	            for (int cy1 = 0; cy1 < Ncolonne1;cy1 ++)
	            {
		            prov+=Mat1[ly1,cy1]*V1[cy1];
	            }
                V2[ly1] = prov;
            }
            return true;
        }



        public int crvLinearLeastSqr(int numpts, double[] xarray, double [] yarray,double[] wt,
    		ref double a0, ref double a1, ref double rms)
        {
            // Weighted straight-line fit y = a0 + a1·x from the closed-form normal equations.
            // Example: points (0,1), (1,3), (2,5) with unit weights give sums of 3, 3, 5, 9 and
            // 13, so d = 15 - 9 = 6, a0 = (45 - 39)/6 = 1, a1 = (39 - 27)/6 = 2, and rms = 0.
            double n=0;
            int i;
            double d, xy;
            double sumw,sumwy,sumwx,sumwxy,sumwy2,sumwx2;
            double yfit;
            int ipx = 0, ipy = 0, kk = 0;
            // Every sum starts at n, which is 0.
            sumw = sumwy = sumwx = sumwxy = sumwy2 = sumwx2 = n;
            for (i = 0; i < numpts; i++)
            {
                sumw += wt[kk];
                sumwy += yarray[ipy] * wt[kk];
                sumwx += xarray[ipx] * wt[kk];
                sumwy2 += yarray[ipy] * yarray[ipy] * wt[kk];
                sumwx2 += xarray[ipx] * xarray[ipx] * wt[kk];
                sumwxy += xarray[ipx] * yarray[ipy] * wt[kk];
                kk++;
                ipx++;
                ipy++;
            }
            // d is 0 when all weighted x values coincide or the weights sum to zero; the method
            // then returns 1 with a0, a1 and rms unchanged.
            d = sumw * sumwx2 - sumwx * sumwx;
            if (d == 0.0) return (1);
            a0 = (sumwy * sumwx2 - sumwxy * sumwx) / d;
            a1 = (sumw * sumwxy - sumwx * sumwy) / d;

            kk = 0;
            ipx = 0; ipy = 0;
            rms = 0.0;
            for (i = 0; i < numpts; i++)
            {
                yfit = a0 + a1 * xarray[kk];
                xy = yfit - yarray[ipy];
                rms += xy * xy;
                kk++;
                ipx++;
                ipy++;
            }
            // Divides by numpts - 2 when there are more than two points, otherwise by numpts.
            if (numpts <= 2) rms = Math.Sqrt(rms / (double)numpts);
            else rms = Math.Sqrt(rms / (double)(numpts - 2));
            return (0);
        }

        public int smthMovingAverage(int pts, int n, double[] data)
        {
            // Centred moving average over n points, done in place. n must be odd, at least 3 and
            // at most pts; otherwise it shows a message box and returns 1. The first and last
            // (n-1)/2 values are left unchanged.
            if (n % 2 == 0 || n < 3 || n > pts)
            {
                MessageBox.Show("smthMovingAverage: Invalid smoothing parameter.");
                return 1;
            }
            int i, half, k;
            double sumPrev, sumNext;
            // prev keeps the original values of the half points to the left of i, newest first,
            // because those slots of data already hold averages. Example n = 5: it starts as
            // {data[1], data[0]}, and the average at i = 2 is (data0 + data1 + data2 + data3 +
            // data4)/5.
            double[] prev = new double[n / 2 + 1];
            half = (n - 1) / 2;
            for (i = 0; i < half; i++)
                prev[i] = data[half - i - 1];
            for (i = half; i < pts - half; i++)
            {
                sumPrev = 0.0;
                sumNext = data[i];
                for (k = 0; k < half; k++)
                {
                    sumPrev += prev[k];
                    sumNext += data[i + k + 1];
                }
                // The shift happens before data[i] is overwritten, so prev[0] receives its
                // original value.
                for (k = half - 1; k > 0; k--)
                    prev[k] = prev[k - 1];
                prev[0] = data[i];
                data[i] = (sumPrev + sumNext) / n;
            }
            return 0;
        }

        /* spline de lissage (Reinsch) */
        public void interpol_spline(int n1, int n2, double[] x, double[] y, double[] dy, double s, int nn, double[] xx, double[] ff)
        {
            // Reinsch smoothing spline over points n1..n2, with dy as per-point standard
            // deviations. It finds the least-bending curve whose Σ((f(x_i) - y_i)/dy_i)² comes as
            // close to s as the iteration allows, then evaluates it at xx[1..nn] into ff[1..nn]. x
            // must increase strictly over the range. Points outside [x[n1], x[n2]) get 0,
            // including a point exactly at x[n2].
            int i, k, m1, m2, size;
            double e, f, f2, h, p;
            double g = 0;
            // The work arrays are indexed by the original point numbers, so their size must reach
            // n2 + 2.
            size = n2 + 2;
            double[] r = new double[size];
            double[] r1 = new double[size];
            double[] r2 = new double[size];
            double[] t = new double[size];
            double[] t1 = new double[size];
            double[] u = new double[size];
            double[] v = new double[size];
            double[] a = new double[size];
            double[] b = new double[size];
            double[] c = new double[size];
            double[] d = new double[size];
            // Zeroes the entries just outside n1..n2 that the recurrences read before writing. p
            // starts at 0, which corresponds to pure interpolation.
            m1 = n1 - 1;
            m2 = n2 + 1;
            p = 0;
            r[m1] = r[n1] = r1[n2] = r2[n2] = r2[m2] = u[m1] = u[n1] = u[n2] = u[m2] = p;
            // h and f are the width and slope of the first interval.
            m1 = n1 + 1;
            m2 = n2 - 1;
            h = x[m1] - x[n1];
            f = (y[m1] - y[n1]) / h;
            // For each interior point, a holds the change in slope, t and t1 hold the diagonal and
            // off-diagonal of the tridiagonal matrix of widths, and r2, r1 and r hold the three
            // nonzero second-difference weights of column i scaled by dy.
            for (i = m1; i <= m2; i++)
            {
                g = h;
                h = x[i + 1] - x[i];
                e = f;
                f = (y[i + 1] - y[i]) / h;
                a[i] = f - e;
                t[i] = 2.0 * (g + h) / 3.0;
                t1[i] = h / 3.0;
                r2[i] = dy[i - 1] / g;
                r[i] = dy[i + 1] / h;
                r1[i] = -dy[i] / g - dy[i] / h;
            }
            // b, c and d are the diagonals of the five-band matrix formed by products of those
            // scaled weights.
            for (i = m1; i <= m2; i++)
            {
                b[i] = r[i] * r[i] + r1[i] * r1[i] + r2[i] * r2[i];
                c[i] = r[i] * r1[i + 1] + r1[i] * r2[i + 1];
                d[i] = r[i] * r2[i + 2];
            }
            // f2 starts at -s, so the first pass cannot pass the "no rise" test unless s <= 0.
            f2 = -s;
            // Each pass factors p·(five-band) + tridiagonal and solves for u, and then f2 = e·p²
            // is the weighted squared deviation. With s <= 0 the loop ends after the first pass
            // with p = 0, giving the interpolating spline.
            while (true)
            {
                // Forward elimination stores the factor rows in r, r1 and r2.
                for (i = m1; i <= m2; i++)
                {
                    r1[i - 1] = f * r[i - 1];
                    r2[i - 2] = g * r[i - 2];
                    r[i] = 1.0 / (p * b[i] + t[i] - f * r1[i - 1] - g * r2[i - 2]);
                    u[i] = a[i] - r1[i - 1] * u[i - 1] - r2[i - 2] * u[i - 2];
                    f = p * c[i] + t1[i] - h * r1[i - 1];
                    g = h;
                    h = d[i] * p;
                }
                // Back substitution yields u.
                for (i = m2; i >= m1; i--)
                    u[i] = r[i] * u[i] - r1[i] * u[i + 1] - r2[i] * u[i + 2];
                e = h = 0.0;
                // v is dy² times the jump in slope of u at each point, and e is the weighted sum
                // of squares of those jumps.
                for (i = n1; i <= m2; i++)
                {
                    g = h;
                    h = (u[i + 1] - u[i]) / (x[i + 1] - x[i]);
                    v[i] = (h - g) * dy[i] * dy[i];
                    e += v[i] * (h - g);
                }
                g = v[n2] = -h * dy[n2] * dy[n2];
                e -= g * h;
                g = f2;
                // The loop stops once f2 reaches s or fails to rise above the previous pass.
                f2 = e * p * p;
                if (f2 >= s || f2 <= g) break;
                f = 0.0;
                h = (v[m1] - v[n1]) / (x[m1] - x[n1]);
                for (i = m1; i <= m2; i++)
                {
                    g = h;
                    h = (v[i + 1] - v[i]) / (x[i + 1] - x[i]);
                    g = h - g - r1[i - 1] * r[i - 1] - r2[i - 2] * r[i - 2];
                    f += g * r[i] * g;
                    r[i] = g;
                }
                // h acts as the derivative in the Newton-type update of p. If it is not positive,
                // the current p is kept.
                h = e - p * f;
                if (h <= 0.0) break;
                p += (s - f2) / ((Math.Sqrt(s / e) + p) * h);
            }
            // a = y - p·v are the smoothed values and c = u; b and d follow per interval in the
            // next loop.
            for (i = n1; i <= n2; i++)
            {
                a[i] = y[i] - p * v[i];
                c[i] = u[i];
            }
            for (i = n1; i <= m2; i++)
            {
                h = x[i + 1] - x[i];
                d[i] = (c[i + 1] - c[i]) / (3.0 * h);
                b[i] = (a[i + 1] - a[i]) / h - (h * d[i] + c[i]) * h;
            }
            // A linear scan over the intervals for each xx[k], so the cost is nn·(n2 - n1).
            for (k = 1; k <= nn; k++)
            {
                ff[k] = 0.0;
                for (i = n1; i < n2; i++)
                {
                    if (xx[k] >= x[i] && xx[k] < x[i + 1])
                    {
                        h = xx[k] - x[i];
                        ff[k] = ((d[i] * h + c[i]) * h + b[i]) * h + a[i];
                        break;
                    }
                }
            }
        }

        public void interpol_2p(double xa, double ya, double xb, double yb, double x, ref double y)
        {
            // Straight line through (xa, ya) and (xb, yb), which extrapolates outside them. xa ==
            // xb divides by zero.
            y = ya + (x - xa) * (yb - ya) / (xb - xa);
        }

        public void interpol_3p(double x1, double y1, double x2, double y2, double x3, double y3, double x, ref double y)
        {
            // Lagrange quadratic through three points. Example: (0,0), (1,1), (2,4) at x = 3 gives
            // l1 = 1, l2 = -3, l3 = 3, so y = 9.
            double l1 = (x - x2) * (x - x3) / (x1 - x2) / (x1 - x3);
            double l2 = (x - x1) * (x - x3) / (x2 - x1) / (x2 - x3);
            double l3 = (x - x1) * (x - x2) / (x3 - x1) / (x3 - x2);
            y = y1 * l1 + y2 * l2 + y3 * l3;
        }

        public void interpol_3p2(double x1, double y1, double x2, double y2, double x3, double y3, double x, ref double y)
        {
            // The same parabola in Taylor form around x2: deriv2 is its second derivative and
            // deriv1 its slope at x2.
            double deriv2 = 2.0 * ((y3 - y2) / (x3 - x2) - (y2 - y1) / (x2 - x1)) / (x3 - x1);
            double deriv1 = 0;
            // The slope is taken from the longer of the two intervals (x3 + x1 >= 2·x2 means x3 -
            // x2 >= x2 - x1); both branches agree in exact arithmetic. With the points above,
            // deriv2 = 2 and deriv1 = 2, so y(3) = 1 + 2·(2 + 2) = 9.
            if (x3 + x1 >= 2.0 * x2)
                deriv1 = (y3 - y2) / (x3 - x2) - deriv2 / 2.0 * (x3 - x2);
            else
                deriv1 = (y2 - y1) / (x2 - x1) + deriv2 / 2.0 * (x2 - x1);
            double dx = x - x2;
            y = y2 + dx * (deriv1 + deriv2 * dx / 2.0);
        }

        public bool polyint(double[] x0, double[] y0, double x, ref double y, ref double dy)
        {
            // Neville tableau over all points, with 1-based copies. It starts from the point
            // nearest x and adds one correction per order. dy receives the last correction as an
            // error estimate. Duplicate abscissae show a message box and return false.
            int ns = 1;
            int n = x0.Length;
            double[] c = new double[n + 1];
            double[] d = new double[n + 1];
            double[] xa = new double[n + 1];
            double[] ya = new double[n + 1];
            for (int i = 0; i < n; i++)
            {
                xa[i + 1] = x0[i];
                ya[i + 1] = y0[i];
            }
            double dif = Math.Abs(x - xa[1]);
            for (int i = 1; i <= n; i++)
            {
                double dift = Math.Abs(x - xa[i]);
                if (dift < dif)
                {
                    ns = i;
                    dif = dift;
                }
                c[i] = ya[i];
                d[i] = ya[i];
            }
            // ns is decremented after use, so the corrections below start from the tableau row
            // just above the nearest point.
            y = ya[ns--];
            for (int m = 1; m < n; m++)
            {
                for (int i = 1; i <= n - m; i++)
                {
                    double ho = xa[i] - x;
                    double hp = xa[i + m] - x;
                    double w = c[i + 1] - d[i];
                    double den = ho - hp;
                    if (den == 0.0)
                    {
                        MessageBox.Show("Erreur: interpolation impossible");
                        return false;
                    }
                    den = w / den;
                    d[i] = hp * den;
                    c[i] = ho * den;
                }
                // Chooses the correction that keeps the path near the middle of the remaining
                // tableau, which limits error growth.
                dy = 2.0 * ns < n - m ? c[ns + 1] : d[ns--];
                y = y + dy;
            }
            return true;
        }

        public bool ratint(double[] x0, double[] y0, double x, ref double y, ref double dy)
        {
            // Rational-function interpolation with the same tableau walk as polyint.
            int ns = 1;
            int n = x0.Length;
            double[] c = new double[n + 1];
            double[] d = new double[n + 1];
            double[] xa = new double[n + 1];
            double[] ya = new double[n + 1];
            for (int i = 0; i < n; i++)
            {
                xa[i + 1] = x0[i];
                ya[i + 1] = y0[i];
            }
            double hh = Math.Abs(x - xa[1]);
            for (int i = 1; i <= n; i++)
            {
                double h = Math.Abs(x - xa[i]);
                // An exact abscissa match returns that point's y with dy = 0, which avoids
                // dividing by zero later.
                if (h == 0.0)
                {
                    y = ya[i];
                    dy = 0.0;
                    return true;
                }
                if (h < hh)
                {
                    ns = i;
                    hh = h;
                }
                c[i] = ya[i];
                // The tiny offset keeps a zero-valued start from producing 0/0.
                d[i] = ya[i] + 1e-15;
            }
            y = ya[ns--];
            for (int m = 1; m < n; m++)
            {
                for (int i = 1; i <= n - m; i++)
                {
                    double w = c[i + 1] - d[i];
                    double h = xa[i + m] - x;
                    double t = (xa[i] - x) * d[i] / h;
                    double dd = t - c[i + 1];
                    // dd == 0 means the rational function has a pole at x; the method shows a
                    // message box and returns false.
                    if (dd == 0.0)
                    {
                        MessageBox.Show("Erreur: interpolation impossible");
                        return false;
                    }
                    dd = w / dd;
                    d[i] = c[i + 1] * dd;
                    c[i] = t * dd;
                }
                dy = 2.0 * ns < n - m ? c[ns + 1] : d[ns--];
                y = y + dy;
            }
            return true;
        }

        public void smtGaussFFT(double[] y, double sigma, double dx)
        {
            // Smooths y in place by circular convolution with a Gaussian whose standard deviation
            // is sigma, in units of dx, computed through FFTs. The length is padded to the next
            // power of two, so 1000 points become 1024; a length that is already a power of two is
            // not padded.
            int n = y.Length;
            int nfft = (int)Math.Ceiling(Math.Log10((double)n) / Math.Log10(2.0));
            nfft = (int)Math.Round(Math.Pow(2.0, (double)nfft));
            double[] dataRe = new double[nfft];
            double[] dataIm = new double[nfft];
            double[] kernRe = new double[nfft];
            double[] kernIm = new double[nfft];
            // The kernel is symmetric about index 0, with negative offsets wrapped to the end of
            // the array, so the convolution does not shift the data. Its entries are divided by
            // sum.
            kernRe[0] = 1.0;
            kernIm[0] = 0.0;
            double sum = 1.0;
            for (int i = 1; i <= nfft / 2; i++)
            {
                double t = i * dx / sigma;
                double g = Math.Exp(-0.5 * t * t);
                kernRe[i] = g;
                kernIm[i] = 0.0;
                int j = nfft - i;
                kernRe[j] = g;
                kernIm[j] = 0.0;
                sum += 2.0 * g;
            }
            for (int i = 0; i < nfft; i++)
                kernRe[i] = kernRe[i] / sum;
            for (int i = 0; i < n; i++)
            {
                dataRe[i] = y[i];
                dataIm[i] = 0.0;
            }
            // The padding ramp runs from y[n-1] at i = n-1 to y[0] at i = nfft, so the periodic
            // extension has no jump at the wrap.
            if (nfft > n)
            {
                /* raccord lineaire entre la fin et le debut */
                double slope = (y[0] - y[n - 1]) / (nfft - n + 1);
                double offset = y[0] - slope * nfft;
                for (int i = n; i < nfft; i++)
                {
                    dataRe[i] = slope * i + offset;
                    dataIm[i] = 0.0;
                }
            }
            // The kernel and data are transformed, multiplied as complex numbers and inverted;
            // faFFT divides by nfft on the inverse.
            faFFT(nfft, kernRe, kernIm, 1);
            faFFT(nfft, dataRe, dataIm, 1);
            for (int i = 0; i < nfft; i++)
            {
                double re = dataRe[i] * kernRe[i] - dataIm[i] * kernIm[i];
                double im = dataRe[i] * kernIm[i] + dataIm[i] * kernRe[i];
                dataRe[i] = re;
                dataIm[i] = im;
            }
            faFFT(nfft, dataRe, dataIm, -1);
            // Only the first n values are copied back, and the padding is discarded.
            for (int i = 0; i < n; i++)
                y[i] = dataRe[i];
        }

        public void smtGauss(double[] y, double sigma)
        {
            // Direct Gaussian convolution in place, with edge samples repeated beyond the ends.
            int n = y.Length;
            // A sigma of zero or below is replaced by 0.4.
            if (sigma <= 0.0) sigma = 0.4;
            int width = 0;
            // Example: sigma = 1 gives width 16, which is raised to 17 to make it odd, so half = 8
            // and the weights cover offsets -8..8. Above 50 the window is narrower, for instance
            // sigma 100 gives 501.
            if (sigma <= 50.0)
                width = (int)(15.0 * sigma + 1.0);
            else
                width = (int)(5.0 * sigma + 1.0);
            if (width < 3) width = 3;
            int rest = width % 2;
            if (rest == 0) width++;
            double[] kernel = new double[width];
            int half = (width - 1) / 2;
            if (half < 2) half = 2;
            double sum = 0.0;
            double den = -2.0 * sigma * sigma;
            int i;
            double pos;
            for (i = 0; i < width; i++)
            {
                pos = i - half;
                kernel[i] = Math.Exp(pos * pos / den);
                sum += kernel[i];
            }
            for (i = 0; i < width; i++)
                kernel[i] = kernel[i] / sum;
            // A separate result array ensures every output uses only unsmoothed inputs.
            double[] result = new double[n];
            for (int l = 0; l < n; l++)
            {
                double val = 0.0;
                for (int k = 0; k < width; k++)
                {
                    // Near the ends, out-of-range offsets reuse y[0] or y[n-1].
                    int idx = l + k - half;
                    if (idx < 0) idx = 0;
                    if (idx > n - 1) idx = n - 1;
                    val += kernel[k] * y[idx];
                }
                result[l] = val;
            }
            for (int l = 0; l < n; l++)
                y[l] = result[l];
        }

        public bool SolveLin (double[] a, double[] b,int order,int methode)
        {
            // Solves A·x = b for a square system stored row-major in a flat array (a[order*i + j]
            // is row i, column j) and overwrites b with x; a is left unchanged. methode 1 uses the
            // SVD least-squares solver, and any other value uses pivoted LU.
            bool retval;
            // The pivot array has a fixed 2048 entries, so order must not exceed 2048.
            int[] pivot = new int[2048];
            double condnum = 0.0;

            // The SVD path reports failure only through the return value.
            if (methode == 1)
            {
                retval = linSVDSolve(order, order, a, b);
                return retval;
            }
            // The matrix is copied because linLuDecomp overwrites its input with factors.
            double[,] a2 = new double[order, order];
            for (int i = 0; i < order; i++)
            {
                for (int j = 0; j < order; j++)
                {
                    a2[i,j] = a[order * i + j];
                }
            }

            retval = linLuDecomp(order, order, a2, pivot, ref condnum);
            if (!retval)
            {
                MessageBox.Show("Internal error: Linear solve internal error");
                return (false);
            }
            // A condition estimate above 1e15 is rejected as singular.
            if ((double)condnum > (double)1.0e15)
            {
                MessageBox.Show("Internal error: Matrix singular to double precision");
                return (false);
            }

            retval = linSystemSolve(order, order, a2, b, pivot);
            if (!retval)
            {
                MessageBox.Show("Internal error: Linear solve internal error");
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Least-squares solve x = V * diag(1/w) * U^T * b, with singular values below 1e-6 treated
        /// as zero, so singular systems get a minimum-norm style answer. Returns false when the
        /// singular value decomposition fails.
        /// </summary>
        private bool linSVDSolve(int coldim, int order, double[] a, double[] b)
        {
            int i, j, m, n;
            double sum;
            // u and v are flat arrays with row stride coldim, matching the layout of a.
            double[] v = new double[coldim * coldim];
            double[] u = new double[coldim * coldim];
            double[] w = new double[coldim];
            double[] temp = new double[coldim];
            m = n = order;

            if (!linSingleValueDecomp(coldim, m, n, a,w, true,u, true,v)) return (false);

            // The cut-off is absolute, not relative to the largest singular value.
            for (i = 0; i < m; i++)
            {
                if (w[i] < 1.0E-06) w[i] = 0.0;
            }

            // temp = diag(1/w)·Uᵀ·b, where a zeroed w contributes 0 to temp.
            for (j = 0; j < n; j++)
            {
                sum = 0.0;
                if (w[j] != 0.0)
                {
                    for (i = 0; i < m; i++)
                    {
                        sum += u[coldim * i + j] * b[i];
                    }
                    sum /= w[j];
                }
                temp[j] = sum;
            }

            // b = V·temp.
            for (j = 0; j < n; j++)
            {
                sum = 0.0;
                for (i = 0; i < n; i++)
                {
                    sum += v[coldim * j + i] * temp[i];
                }
                b[j] = sum;
            }
            return (true);
        }

        /* singular value decomposition (Golub and Reinsch): A = U * Q * transpose(V),
           q receives the singular values, u the matrix U and v the matrix V */
        private bool linSingleValueDecomp(int coldim, int m, int n, double[] a, double[] q, bool matu, double[] u, bool matv, double[] v)
        {
            // tolerance1 marks a Householder column or row as already zero; tolerance2 is later
            // scaled by the largest bidiagonal norm. m is the number of rows and n the number of
            // columns; n must not exceed coldim or m, since rv1 has m entries. u receives a copy
            // of a, so a itself is not written.
            double tolerance1 = 1.0E-30;
            double tolerance2 = 1.5E-8;
            int i, j, k, l = 0, nm;
            int its = 0;
            double fouramu, c, f, g, h, s, x, y, z;
            bool notlast = false;

            if (n > coldim)
            {
                MessageBox.Show("Internal error: order > max col dimension");
                return (false);
            }

            double[] rv1 = new double[m];

            for (i = 0; i < m; i++) for (j = 0; j < n; j++)
                    u[coldim * i + j] = a[coldim * i + j]; /* sdo */

            /* Householder reduction to bidiagonal form */
            g = x = 0.0;
            // Bidiagonalisation: for each i, a left reflection zeroes column i below the diagonal
            // and a right reflection zeroes row i beyond the superdiagonal. q receives the
            // diagonal and rv1 the superdiagonal, and x tracks the largest |q| + |rv1|. The
            // reflection vectors stay in u for the accumulation steps.
            for (i = 0; i < n; i++)
            {
                rv1[i] = g;
                s = 0.0;
                l = i + 1;
                for (j = i; j < m; j++)
                {
                    s += u[coldim * j + i] * u[coldim * j + i];
                }
                if (s < tolerance1)
                {
                    g = 0.0;
                }
                else
                {
                    f = u[coldim * i + i];
                    // Giving g the opposite sign to f avoids cancellation in f - g.
                    if (f < 0.0) g = Math.Sqrt(s);
                    else g = -Math.Sqrt(s);
                    h = f * g - s;
                    u[coldim * i + i] = f - g; /* sdo */
                    for (j = l; j < n; j++)
                    {
                        s = 0.0;
                        for (k = i; k < m; k++)
                        {
                            s += u[coldim * k + i] * u[coldim * k + j]; /* sdo */
                        }
                        f = s / h;

                        for (k = i; k < m; k++)
                        {
                            u[coldim * k + j] += f * u[coldim * k + i]; /* sdo */
                        }
                    }
                }

                q[i] = g;
                s = 0.0;
                for (j = l; j < n; j++)
                {
                    s += u[coldim * i + j] * u[coldim * i + j]; /* sdo */
                }
                if (s < tolerance1)
                {
                    g = 0.0;
                }
                else
                {
                    f = u[coldim * i + i + 1];
                    if (f < 0.0) g = Math.Sqrt(s); else g = -Math.Sqrt(s);
                    h = f * g - s;
                    u[coldim * i + i + 1] = f - g; /* sdo */
                    for (j = l; j < n; j++)
                    {
                        rv1[j] = u[coldim * i + j] / h; /* sdo */

                    }
                    for (j = l; j < m; j++)
                    {
                        s = 0.0;
                        for (k = l; k < n; k++)
                        {
                            s += u[coldim * j + k] * u[coldim * i + k]; /* sdo */
                        }
                        for (k = l; k < n; k++)
                        {
                            u[coldim * j + k] += s * rv1[k]; /* sdo */
                        }
                    }
                }
                y = Math.Abs(q[i]) + Math.Abs(rv1[i]);
                if (y > x) x = y;
            }

            /* Accumlation of right-hand transformations */
            if (matv)
            {
                // V is built backwards from the stored right vectors; g and l carry over from the
                // previous i, and on the first pass both inner loops are empty.
                for (i = n - 1; i >= 0; i--)
                {
                    if (g != 0.0)
                    {
                        h = u[coldim * i + i + 1] * g; /* sdo */
                        for (j = l; j < n; j++)
                        {
                            v[coldim * j + i] = u[coldim * i + j] / h; /* sdo */
                        }
                        for (j = l; j < n; j++)
                        {
                            s = 0.0;
                            for (k = l; k < n; k++)
                            {
                                s += u[coldim * i + k] * v[coldim * k + j]; /* sdo */
                            }
                            for (k = l; k < n; k++)
                            {
                                v[coldim * k + j] += s * v[coldim * k + i];
                            }
                        }
                    }
                    /* if g */
                    for (j = l; j < n; j++)
                    {
                        v[coldim * i + j] = v[coldim * j + i] = 0.0;
                    }

                    v[coldim * i + i] = 1.0;
                    g = rv1[i];
                    l = i;

                }
            }  /* matv */

            /* accumulation of left-hand transformations*/
            if (matu)
            {
                // For m > n this fills the extra rows with the identity; when m == n it does
                // nothing.
                for (i = n; i < m; i++)
                {
                    for (j = n; j < m; j++) u[coldim * i + j] = 0.0; /* sdo */
                    u[coldim * i + i] = 1.0; /* sdo */
                }
            }

            /* accumulation of left-hand transformations*/
            if (matu)
            {
                // U is built backwards in place, overwriting the stored left vectors.
                for (i = n - 1; i >= 0; i--)
                {
                    l = i + 1;
                    g = q[i];
                    for (j = l; j < m; j++)
                    {
                        u[coldim * i + j] = 0.0;   /* sdo */
                    }
                    if (g != 0.0)
                    {
                        h = u[coldim * i + i] * g; /* sdo */

                        for (j = l; j < m; j++)
                        {
                            s = 0.0;
                            for (k = l; k < m; k++)
                            {
                                s += u[coldim * k + i] * u[coldim * k + j]; /* sdo */
                            }
                            f = s / h;
                            for (k = i; k < m; k++)
                            {
                                u[coldim * k + j] += f * u[coldim * k + i]; /* sdo */
                            }
                        }
                        for (j = i; j < m; j++)
                        {
                            u[coldim * j + i] /= g; /* sdo */
                        }
                    }
                    else
                    {
                        for (j = i; j < m; j++)
                        {
                            u[coldim * j + i] = 0.0; /* sdo */
                        }
                    }
                    u[coldim * i + i]++;  /* sdo */
                }
            } /* matu */

            /* diagonalization of the bidiagonal form*/
            tolerance2 *= x;

            // For each k from the last, implicit shifted QR steps run on the bidiagonal block
            // until rv1[k] is negligible. More than 30 steps for one singular value returns false.
            for (k = n - 1; k >= 0; k--)  /* k , sdo */
            {     /* loop over singular values*/
                its = 0;
                while (true)
                {	/* loop over allowed iterations */
                    notlast = false;
                    // Scans upward for a split. A negligible rv1[l] lets the block l..k be treated
                    // alone, while a negligible q[l-1] means rv1[l] must first be removed by
                    // rotations. rv1[0] is 0 from the bidiagonalisation, so the scan stops at l =
                    // 0 at the latest.
                    for (l = k; l >= 0; l--)
                    {
                        if (Math.Abs(rv1[l]) <= tolerance2)
                        {
                            notlast = true;
                            break;
                        }
                        if (Math.Abs(q[l - 1]) <= tolerance2)
                            break;
                    }
                    if (!notlast)
                    {
                        // Givens rotations push rv1[l..k] into the diagonal, combining column l-1
                        // of U with each column i.
                        c = 0.0;
                        s = 1.0;
                        nm = l - 1;
                        for (i = l; i <= k; i++)
                        {
                            f = s * rv1[i];
                            rv1[i] *= c;
                            if (Math.Abs(f) <= tolerance2) break;
                            g = q[i];
                            h = Math.Sqrt(f * f + g * g);
                            q[i] = h;
                            c = g / h;
                            s = -f / h;
                            if (matu)
                            {
                                for (j = 0; j < m; j++)
                                {
                                    y = u[coldim * j + nm];  /* sdo */
                                    z = u[coldim * j + i];  /* sdo */
                                    u[coldim * j + nm] = y * c + z * s; /* sdo */
                                    u[coldim * j + i] = -y * s + z * c; /* sdo */
                                }
                            }
                        }
                    }
                    z = q[k];
                    
                    /* convergence*/
                    if (l == k)
                    {
                        // A negative singular value is made positive, and the matching column of V
                        // is negated so that the product is unchanged.
                        if (z < 0.0)
                        {
                            q[k] = -z;
                            if (matv)
                            {
                                for (j = 0; j < n; j++)
                                {
                                    v[coldim * j + k] = -v[coldim * j + k]; /* sdo */
                                }
                            }
                        }
                        break; /* convergence point ... */
                    }
                    else
                    {
                        if (its == 30)
                        {
                            return (false);
                        }
                        else
                        {
                            its++;
                        }
                    }

                    /* shift from bottom two by two diagonal*/
                    y = q[l];
                    // fouramu takes the sign of f so that f ± g does not cancel, and the first
                    // rotation starts from the shifted f.
                    x = q[k - 1];
                    g = rv1[k - 1];
                    h = rv1[k];
                    f = ((x - z) * (x + z) + (g - h) * (g + h)) / (2.0 * h * x);
                    g = Math.Sqrt(f * f + 1.0);

                    if (f < 0.0) fouramu = f - g;
                    else fouramu = f + g;
                    f = ((y - z) * (y + z) + h * (x / fouramu - h)) / y;

                    /* next qr transformation*/
                    c = s = 1.0;
                    // Chases the bulge down the block: each i applies a right rotation (updating V
                    // columns i-1 and i) and then a left rotation (updating U columns), until the
                    // bulge leaves at k.
                    for (i = l + 1; i <= k; i++)
                    {
                        g = rv1[i];
                        x = q[i];
                        h = s * g;
                        g *= c;
                        rv1[i - 1] = Math.Sqrt(f * f + h * h);
                        fouramu = rv1[i - 1];
                        c = f / fouramu;
                        s = h / fouramu;
                        f = y * c + g * s;
                        g = -y * s + g * c;
                        h = x * s;
                        x *= c;

                        if (matv)
                        {
                            for (j = 0; j < n; j++)
                            {
                                y = v[coldim * j + i - 1];  /* sdo */
                                fouramu = v[coldim * j + i];  /* sdo */
                                v[coldim * j + i - 1] = y * c + fouramu * s; /* sdo */
                                v[coldim * j + i] = -y * s + fouramu * c; /* sdo */
                            }
                        }

                        fouramu = Math.Sqrt(f * f + h * h);

                        q[i - 1] = fouramu;
                        c = f / fouramu;
                        s = h / fouramu;

                        f = c * g + s * x;
                        y = -s * g + c * x;
                        if (matu)
                        {
                            for (j = 0; j < m; j++)
                            {
                                x = u[coldim * j + i - 1];  /* sdo */
                                fouramu = u[coldim * j + i];  /* sdo */
                                u[coldim * j + i - 1] = x * c + fouramu * s; /* sdo */
                                u[coldim * j + i] = -x * s + fouramu * c; /* sdo */
                            }
                        }
                    }	/* i */

                    // Stores the sweep's results; rv1[l] is cleared because the block starts at l.
                    rv1[l] = 0.0;
                    rv1[k] = f;
                    q[k] = y;
                }	/* end of while (true) */
            }	/* for k */
            // q holds nonnegative singular values in no sorted order, u the left vectors and v the
            // right vectors.
            return (true);
        }
}
}
