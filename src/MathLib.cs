using System;

namespace dalsavan
{
    /// <summary>
    /// The numerical routines of MathUtil under the name most of the processing code uses
    /// (fitPoly, spline, seval, interpol_2p, interpol_3p, faFFT come from MathUtil), plus the
    /// linear/spline choice of seval, the three-point parabola, the polynomial fit handed on as
    /// a barycentric interpolant, and the 2D polynomial surface fit used to model a sky
    /// background or a flat field (fmodele, GeneralLeastSquare, SyntheImage).
    /// </summary>
    class MathLib : MathUtil
    {
        /// <summary>
        /// Evaluates at u the spline built by spline(). With flag_interpol the cubic spline is
        /// used; otherwise the value is interpolated on a straight line between the two nodes
        /// around u (the end segments are extended outside [x[0], x[n-1]]).
        /// </summary>
        public double seval(int n, double u, double[] x, double[] y, double[] b, double[] c, double[] d, bool flag_interpol)
        {
            if (flag_interpol) return seval(n, u, x, y, b, c, d);

            int i = 0;
            int j = n - 1;
            while (j > i + 1)
            {
                int k = (i + j) >> 1;
                if (u < x[k]) j = k;
                else i = k;
            }
            double v = 0.0;
            interpol_2p(x[i], y[i], x[i + 1], y[i + 1], u, ref v);
            return v;
        }

        /// <summary>
        /// Parabola through three points, written y = a (x - b)^2 + y0: b is the abscissa of
        /// the extremum, y0 its value, x0 the offset of the extremum from the middle point
        /// (b - x2) and r the radius of curvature at the extremum, 1 / (2a). The x values must
        /// be distinct and the points not on a line.
        /// </summary>
        public void interpol_parabolique(double x1, double y1, double x2, double y2, double x3, double y3,
            ref double x0, ref double y0, ref double a, ref double b, ref double r)
        {
            double p12 = (y2 - y1) / (x2 - x1);
            double p23 = (y3 - y2) / (x3 - x2);
            a = (p23 - p12) / (x3 - x1);
            // slope of y = a x^2 + s x + c
            double s = p12 - a * (x1 + x2);
            b = -s / (2.0 * a);
            y0 = y2 + a * (b * b - x2 * x2) + s * (b - x2);
            x0 = b - x2;
            r = 1.0 / (2.0 * a);
        }

        /// <summary>
        /// Least-squares polynomial of degree ordre through the first num_pts points (unit
        /// weights), handed on in p as a barycentric interpolant: the polynomial's values on
        /// ordre + 1 Chebyshev nodes spanning the data, so alglib.barycentriccalc returns the
        /// polynomial anywhere. rms receives the fit residual. When the fit fails p is left as
        /// it was.
        /// </summary>
        public void interpolPoly_algib(int num_pts, int ordre, double[] x, double[] y, alglib.barycentricinterpolant p, ref double rms)
        {
            double xmin = x[0], xmax = x[0];
            for (int i = 1; i < num_pts; i++)
            {
                if (x[i] < xmin) xmin = x[i];
                if (x[i] > xmax) xmax = x[i];
            }
            // The fit is made on u = (x - centre) / half-width, in [-1, 1], so that powers of
            // wavelengths of several thousand angstroms keep the normal equations solvable.
            double centre = 0.5 * (xmin + xmax);
            double demi = (xmax > xmin) ? 0.5 * (xmax - xmin) : 1.0;
            double[] u = new double[num_pts];
            double[] wt = new double[num_pts];
            for (int i = 0; i < num_pts; i++)
            {
                u[i] = (x[i] - centre) / demi;
                wt[i] = 1.0;
            }
            double[] coef = new double[ordre + 1];
            if (!fitPoly(num_pts, ordre, u, y, wt, coef, ref rms)) return;

            int n = ordre + 1;
            p.x = new double[n];
            p.y = new double[n];
            p.w = new double[n];
            for (int k = 0; k < n; k++)
            {
                // Chebyshev points of the second kind, with weights (-1)^k, halved at both ends.
                double t = (n == 1) ? 0.0 : Math.Cos(Math.PI * k / (n - 1));
                double yk = 0.0;
                for (int m = ordre; m >= 0; m--) yk = yk * t + coef[m];
                p.x[k] = centre + demi * t;
                p.y[k] = yk;
                p.w[k] = ((k % 2 == 0) ? 1.0 : -1.0) * ((k == 0 || k == n - 1) ? 0.5 : 1.0);
            }
        }

        /// <summary>
        /// Value of term m of the surface model at (x, y): 1, x, y, x^2, y^2, x^3, y^3, ... A
        /// model of nparam terms is a polynomial in x and y without cross terms (3 terms for
        /// order 1, 5 for order 2, 9 for order 4).
        /// </summary>
        private static double terme_modele(int m, double x, double y)
        {
            if (m == 0) return 1.0;
            if (m % 2 == 1) return Math.Pow(x, (m + 1) / 2);
            return Math.Pow(y, m / 2);
        }

        /// <summary>
        /// Fills the design matrix A[k, m] with the nparam model terms at the sample (X[k],
        /// Y[k]) (X the column, Y the row of the image) and copies the sample values Z into F,
        /// the right-hand side of GeneralLeastSquare.
        /// </summary>
        public void fmodele(int nparam, double[] X, double[] Y, double[] Z, double[,] A, double[] F)
        {
            int n = Z.Length;
            for (int k = 0; k < n; k++)
            {
                for (int m = 0; m < nparam; m++)
                    A[k, m] = terme_modele(m, X[k], Y[k]);
                F[k] = Z[k];
            }
        }

        /// <summary>
        /// Weighted linear least squares: the nparam coefficients P minimising
        /// sum_k ((F[k] - sum_m A[k, m] P[m]) / W[k])^2 over the n samples, W being each
        /// sample's standard deviation. Each column is scaled to unit norm before the normal
        /// equations are solved (Gauss elimination with partial pivoting), so high powers of
        /// pixel coordinates stay solvable. A singular system leaves the undetermined
        /// coefficients at 0.
        /// </summary>
        public void GeneralLeastSquare(double[] F, double[] W, double[,] A, int n, int nparam, double[] P)
        {
            double[] scale = new double[nparam];
            for (int m = 0; m < nparam; m++)
            {
                double s = 0.0;
                for (int k = 0; k < n; k++) s += A[k, m] * A[k, m] / (W[k] * W[k]);
                scale[m] = (s > 0.0) ? Math.Sqrt(s) : 1.0;
            }

            double[,] N = new double[nparam, nparam + 1];
            for (int k = 0; k < n; k++)
            {
                double w2 = 1.0 / (W[k] * W[k]);
                for (int i = 0; i < nparam; i++)
                {
                    double ai = A[k, i] / scale[i] * w2;
                    for (int j = i; j < nparam; j++)
                        N[i, j] += ai * A[k, j] / scale[j];
                    N[i, nparam] += ai * F[k];
                }
            }
            for (int i = 0; i < nparam; i++)
                for (int j = 0; j < i; j++)
                    N[i, j] = N[j, i];

            for (int c = 0; c < nparam; c++)
            {
                int piv = c;
                for (int i = c + 1; i < nparam; i++)
                    if (Math.Abs(N[i, c]) > Math.Abs(N[piv, c])) piv = i;
                if (piv != c)
                    for (int j = 0; j <= nparam; j++)
                    {
                        double t = N[c, j]; N[c, j] = N[piv, j]; N[piv, j] = t;
                    }
                if (Math.Abs(N[c, c]) < 1e-14) continue;
                for (int i = c + 1; i < nparam; i++)
                {
                    double f = N[i, c] / N[c, c];
                    for (int j = c; j <= nparam; j++) N[i, j] -= f * N[c, j];
                }
            }
            for (int i = nparam - 1; i >= 0; i--)
            {
                if (Math.Abs(N[i, i]) < 1e-14) { P[i] = 0.0; continue; }
                double s = N[i, nparam];
                for (int j = i + 1; j < nparam; j++) s -= N[i, j] * P[j] * scale[j];
                P[i] = s / N[i, i] / scale[i];
            }
        }

        /// <summary>
        /// Writes the fitted surface (coefficients P of the nparam-term model) into every pixel
        /// of photo, x being the column and y the row (both from 1, as the window centres of
        /// subsky in calc_sig_moy's coordinates), rounded to integers.
        /// </summary>
        public void SyntheImage(int nparam, IMAGE photo, double[] P)
        {
            for (int j = 0; j < photo.jmax; j++)
                for (int i = 0; i < photo.imax; i++)
                {
                    double v = 0.0;
                    for (int m = 0; m < nparam; m++) v += P[m] * terme_modele(m, i + 1, j + 1);
                    photo.pic[i + j * photo.imax] = (int)Math.Round(v);
                }
        }
    }

    /// <summary>
    /// Straight-line regression used for the sky background across the slit.
    /// </summary>
    class MathLib2
    {
        /// <summary>
        /// Least-squares line y = a x + b through the first n points of X, Y.
        /// </summary>
        public void RegLin(double[] X, double[] Y, int n, ref double a, ref double b)
        {
            double sx = 0.0, sy = 0.0, sxx = 0.0, sxy = 0.0;
            for (int i = 0; i < n; i++)
            {
                sx += X[i];
                sy += Y[i];
                sxx += X[i] * X[i];
                sxy += X[i] * Y[i];
            }
            a = (n * sxy - sx * sy) / (n * sxx - sx * sx);
            b = (sy - a * sx) / n;
        }
    }
}
