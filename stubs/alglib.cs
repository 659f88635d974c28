// Stands in for the ALGLIB numerical library (class alglib, interpolation part), which no
// package registry reachable here serves. Only the members the program calls are present:
// 1D splines (linear, Akima, natural cubic) built from (x, y) points and evaluated with
// spline1dcalc, and the barycentric interpolant evaluated with barycentriccalc (it is filled
// by MathLib.interpolPoly_algib). Written from the callers' use, not from the library's code.
using System;

public class alglib
{
    /// <summary>
    /// Piecewise cubic: on [x[i], x[i+1]], s(t) = c0[i] + c1[i] d + c2[i] d^2 + c3[i] d^3 with
    /// d = t - x[i]. Outside the nodes the end pieces are extended.
    /// </summary>
    public class spline1dinterpolant
    {
        internal double[] x, c0, c1, c2, c3;
    }

    /// <summary>
    /// Barycentric rational form: f(t) = sum(w[k] y[k] / (t - x[k])) / sum(w[k] / (t - x[k])),
    /// equal to y[k] at node x[k].
    /// </summary>
    public class barycentricinterpolant
    {
        internal double[] x = new double[0], y = new double[0], w = new double[0];
    }

    // Copies the points sorted by increasing x.
    private static void trie(double[] x, double[] y, out double[] xs, out double[] ys)
    {
        xs = (double[])x.Clone();
        ys = new double[x.Length];
        Array.Copy(y, ys, x.Length);
        Array.Sort(xs, ys);
    }

    // Cubic Hermite pieces from node values y and node slopes d.
    private static spline1dinterpolant hermite(double[] x, double[] y, double[] d)
    {
        int n = x.Length;
        spline1dinterpolant s = new spline1dinterpolant();
        s.x = x;
        s.c0 = new double[n - 1];
        s.c1 = new double[n - 1];
        s.c2 = new double[n - 1];
        s.c3 = new double[n - 1];
        for (int i = 0; i < n - 1; i++)
        {
            double h = x[i + 1] - x[i];
            double m = (y[i + 1] - y[i]) / h;
            s.c0[i] = y[i];
            s.c1[i] = d[i];
            s.c2[i] = (3.0 * m - 2.0 * d[i] - d[i + 1]) / h;
            s.c3[i] = (d[i] + d[i + 1] - 2.0 * m) / (h * h);
        }
        return s;
    }

    /// <summary>
    /// Piecewise linear interpolation through the points (at least 2).
    /// </summary>
    public static void spline1dbuildlinear(double[] x, double[] y, out spline1dinterpolant c)
    {
        double[] xs, ys;
        trie(x, y, out xs, out ys);
        int n = xs.Length;
        c = new spline1dinterpolant();
        c.x = xs;
        c.c0 = new double[n - 1];
        c.c1 = new double[n - 1];
        c.c2 = new double[n - 1];
        c.c3 = new double[n - 1];
        for (int i = 0; i < n - 1; i++)
        {
            c.c0[i] = ys[i];
            c.c1[i] = (ys[i + 1] - ys[i]) / (xs[i + 1] - xs[i]);
        }
    }

    /// <summary>
    /// Akima spline: node slopes are the averages of the neighbouring segment slopes weighted
    /// by how much the slopes on the far side differ, which keeps the curve from overshooting
    /// near steps. The two missing slopes at each end are extrapolated linearly.
    /// </summary>
    public static void spline1dbuildakima(double[] x, double[] y, out spline1dinterpolant c)
    {
        double[] xs, ys;
        trie(x, y, out xs, out ys);
        int n = xs.Length;
        if (n < 3)
        {
            spline1dbuildlinear(xs, ys, out c);
            return;
        }
        // m[k + 2] is the slope of segment k; two extra slopes on each side.
        double[] m = new double[n + 3];
        for (int k = 0; k < n - 1; k++)
            m[k + 2] = (ys[k + 1] - ys[k]) / (xs[k + 1] - xs[k]);
        m[1] = 2.0 * m[2] - m[3];
        m[0] = 2.0 * m[1] - m[2];
        m[n + 1] = 2.0 * m[n] - m[n - 1];
        m[n + 2] = 2.0 * m[n + 1] - m[n];

        double[] d = new double[n];
        for (int i = 0; i < n; i++)
        {
            // Slopes around node i: m[i], m[i+1] on the left, m[i+2], m[i+3] on the right.
            double w1 = Math.Abs(m[i + 3] - m[i + 2]);
            double w2 = Math.Abs(m[i + 1] - m[i]);
            if (w1 + w2 == 0.0)
                d[i] = 0.5 * (m[i + 1] + m[i + 2]);
            else
                d[i] = (w1 * m[i + 1] + w2 * m[i + 2]) / (w1 + w2);
        }
        c = hermite(xs, ys, d);
    }

    /// <summary>
    /// Natural cubic spline (second derivative zero at both ends) through the points.
    /// </summary>
    public static void spline1dbuildcubic(double[] x, double[] y, out spline1dinterpolant c)
    {
        double[] xs, ys;
        trie(x, y, out xs, out ys);
        int n = xs.Length;
        if (n < 3)
        {
            spline1dbuildlinear(xs, ys, out c);
            return;
        }
        // Second derivatives M[i] from the tridiagonal system, M[0] = M[n-1] = 0.
        double[] M = new double[n];
        double[] diag = new double[n];
        double[] rhs = new double[n];
        double[] h = new double[n - 1];
        for (int i = 0; i < n - 1; i++) h[i] = xs[i + 1] - xs[i];
        for (int i = 1; i < n - 1; i++)
        {
            diag[i] = 2.0 * (h[i - 1] + h[i]);
            rhs[i] = 6.0 * ((ys[i + 1] - ys[i]) / h[i] - (ys[i] - ys[i - 1]) / h[i - 1]);
        }
        // Thomas algorithm on rows 1..n-2 (sub- and super-diagonals h[i-1], h[i]).
        for (int i = 2; i < n - 1; i++)
        {
            double f = h[i - 1] / diag[i - 1];
            diag[i] -= f * h[i - 1];
            rhs[i] -= f * rhs[i - 1];
        }
        for (int i = n - 2; i >= 1; i--)
            M[i] = (rhs[i] - h[i] * M[i + 1]) / diag[i];

        c = new spline1dinterpolant();
        c.x = xs;
        c.c0 = new double[n - 1];
        c.c1 = new double[n - 1];
        c.c2 = new double[n - 1];
        c.c3 = new double[n - 1];
        for (int i = 0; i < n - 1; i++)
        {
            c.c0[i] = ys[i];
            c.c1[i] = (ys[i + 1] - ys[i]) / h[i] - h[i] * (2.0 * M[i] + M[i + 1]) / 6.0;
            c.c2[i] = M[i] / 2.0;
            c.c3[i] = (M[i + 1] - M[i]) / (6.0 * h[i]);
        }
    }

    /// <summary>
    /// Value of the spline at t.
    /// </summary>
    public static double spline1dcalc(spline1dinterpolant c, double t)
    {
        int lo = 0;
        int hi = c.x.Length - 1;
        while (hi > lo + 1)
        {
            int mid = (lo + hi) >> 1;
            if (t < c.x[mid]) hi = mid;
            else lo = mid;
        }
        double d = t - c.x[lo];
        return c.c0[lo] + d * (c.c1[lo] + d * (c.c2[lo] + d * c.c3[lo]));
    }

    /// <summary>
    /// Value of the barycentric interpolant at t (the node value when t is a node).
    /// </summary>
    public static double barycentriccalc(barycentricinterpolant b, double t)
    {
        double num = 0.0, den = 0.0;
        for (int k = 0; k < b.x.Length; k++)
        {
            double dt = t - b.x[k];
            if (dt == 0.0) return b.y[k];
            double q = b.w[k] / dt;
            num += q * b.y[k];
            den += q;
        }
        return num / den;
    }
}
