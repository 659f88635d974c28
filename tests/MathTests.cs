/*
 * Checks the numerical routines of MathLib, MathUtil, Processing, Processing2 and FileIO on arrays
 * and images built in code, without the form. Each test picks an input whose answer is known in
 * closed form, such as a quadratic, a second-difference system, a ramp, a linear sky, a parabolic
 * line or a sine. It then asserts that the routine returns that answer within a stated tolerance.
 * The constructor gives each test instance its own temporary directory and sets the static
 * Global.FITS extension, which the file-based jobs append to names. Dispose deletes the directory
 * and everything in it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The numerical rules the processing jobs rest on: polynomial fits, splines and their
    /// linear/Akima stand-ins, the surface fit of a flat, sky regression, smile measurement and
    /// sinc resampling.
    /// </summary>
    public class MathTests : IDisposable
    {
        /// <summary>
        /// Ends with a directory separator, so file names are joined by plain concatenation, as in
        /// dir + "flat" + Global.FITS.
        /// </summary>
        private readonly string dir;

        public MathTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "math_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Global.FITS = ".fits";
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Binning is set to 1 and every string field to "", so no string in the header written
        /// below stays null.
        /// </summary>
        private static FITS_2D Header2D()
        {
            FITS_2D h = new FITS_2D();
            h.bin1 = 1; h.bin2 = 1;
            h.date_obs = ""; h.date_end = "";
            h.objname = ""; h.observer = ""; h.telescop = "";
            h.swcreate = ""; h.sitename = ""; h.sitelong = ""; h.sitelat = ""; h.siteelev = "";
            h.comment1 = ""; h.comment2 = "";
            return h;
        }

        // Centroid of row j of p over columns 40..60, the background of 100 removed.
        private static double Centroid(IMAGE p, int j)
        {
            double s = 0, sx = 0;
            for (int i = 40; i <= 60; i++)
            {
                // Removing the background of 100 leaves only the line's own signal as weights.
                // Otherwise the flat wings would pull the centroid toward 50, the middle of
                // columns 40 to 60.
                double v = p.pic[i + j * p.imax] - 100;
                s += v; sx += v * i;
            }
            return sx / s;
        }

        [Fact]
        public void Polynomial_fit_recovers_known_coefficients()
        {
            double[] x = new double[10], y = new double[10], w = new double[10];
            // The ten points lie exactly on 2 - 3x + 0.5x², so the fit must return those
            // coefficients with an rms of 0.
            for (int i = 0; i < 10; i++)
            {
                x[i] = i; w[i] = 1.0;
                y[i] = 2.0 - 3.0 * i + 0.5 * i * i;
            }
            double[] c = new double[3];
            double rms = -1;
            Assert.True(new MathLib().fitPoly(10, 2, x, y, w, c, ref rms));
            Assert.Equal(2.0, c[0], 8);
            Assert.Equal(-3.0, c[1], 8);
            Assert.Equal(0.5, c[2], 8);
            Assert.Equal(0.0, rms, 8);
        }

        [Fact]
        public void Polynomial_fit_fails_when_the_points_cannot_fix_every_coefficient()
        {
            // Two distinct abscissae cannot fix a parabola: the normal matrix fails at its third row.
            double[] x = { 0, 0, 1, 1 }, y = { 1, 1, 2, 2 }, w = { 1, 1, 1, 1 };
            double rms = -1;
            // False means the fit failed. The coefficient array is never inspected.
            Assert.False(new MathLib().fitPoly(4, 2, x, y, w, new double[3], ref rms));
        }

        [Fact]
        public void Svd_solve_of_twenty_unknowns_and_of_a_zero_column()
        {
            // The second-difference matrix (2 on the diagonal, -1 beside it) times 1..20 gives 0
            // but for 21 at the end; each singular value takes a few QR sweeps.
            int n = 20;
            double[] a = new double[n * n], b = new double[n];
            for (int i = 0; i < n; i++)
            {
                a[i * n + i] = 2.0;
                if (i > 0) a[i * n + i - 1] = -1.0;
                if (i < n - 1) a[i * n + i + 1] = -1.0;
            }
            // Only the last row of the second-difference matrix times 1..20 is nonzero: -19 + 2 x
            // 20 = 21. Every other row gives -(k-1) + 2k - (k+1) = 0.
            b[n - 1] = 21.0;
            // The solution overwrites b, so b is checked against 1..20.
            Assert.True(new MathUtil().SolveLin(a, b, n, 1));
            for (int j = 0; j < n; j++)
                Assert.Equal(j + 1.0, b[j], 5);

            // A zero first column leaves a zero on the bidiagonal; the least-squares solution of
            // least norm for (1, 0, 0) is (0, -4/3, 13/12).
            a = new double[] { 0, 1, 2, 0, 3, 4, 0, 5, 6 };
            b = new double[] { 1, 0, 0 };
            Assert.True(new MathUtil().SolveLin(a, b, 3, 1));
            Assert.Equal(0.0, b[0], 9);
            Assert.Equal(-4.0 / 3.0, b[1], 9);
            Assert.Equal(13.0 / 12.0, b[2], 9);
        }

        [Fact]
        public void Pseudo_inverse_fails_without_full_column_rank()
        {
            // The second column is twice the first, so A^T A cannot be inverted; the message box
            // this raises is closed as a user would.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form w in Application.OpenForms)
                    if (w.GetType().FullName.Contains("MessageBox")) { w.Close(); return; }
            };
            t.Start();
            bool ok = new MathUtil().CALCUL_PINV(3, 2, new double[,] { { 1, 2 }, { 2, 4 }, { 3, 6 } }, new double[2, 3]);
            t.Dispose();
            Assert.False(ok);
        }

        [Fact]
        public void Spline_returns_its_nodes_and_linear_mode_joins_them_straight()
        {
            int n = 8;
            double[] x = new double[n], y = new double[n], b = new double[n], c = new double[n], d = new double[n];
            // The nodes are x = 0, 1.5, ..., 10.5 on y = x³ - 4x.
            for (int i = 0; i < n; i++) { x[i] = 1.5 * i; y[i] = x[i] * x[i] * x[i] - 4.0 * x[i]; }
            MathLib m = new MathLib();
            m.spline(n, x, y, b, c, d);
            for (int i = 0; i < n; i++)
                Assert.Equal(y[i], m.seval(n, x[i], x, y, b, c, d, true), 9);
            // A cubic is reproduced between the nodes by the spline (its end conditions fit
            // cubics), not by the straight line.
            Assert.Equal(Math.Pow(3.75, 3) - 15.0, m.seval(n, 3.75, x, y, b, c, d, true), 6);
            // 3.75 is midway between nodes 3 (y = 15) and 4.5 (y = 73.125). The line gives their
            // mean, 44.0625, while the cubic is 37.734.
            Assert.Equal((y[2] + y[3]) / 2.0, m.seval(n, 3.75, x, y, b, c, d, false), 9);
        }

        [Fact]
        public void Smoothing_spline_from_a_later_starting_index_gives_the_same_curve()
        {
            // The same ten points, held from index 1 and from index 3.
            double[] x = new double[13], y = new double[13], dy = new double[13];
            double[] x3 = new double[13], y3 = new double[13], dy3 = new double[13];
            double[] xx = new double[10], f1 = new double[10], f3 = new double[10];
            for (int i = 1; i <= 10; i++) { x[i] = i; y[i] = i % 3; dy[i] = 1.0; }
            // Nine evaluation points, 1.5 to 9.5, sit between the nodes and fill xx[1..9].
            for (int k = 1; k < 10; k++) xx[k] = k + 0.5;
            // The copies place the same ten points at indices 3 to 12, so the first and last index
            // passed to interpol_spline differ by 2 while the data stay the same.
            Array.Copy(x, 1, x3, 3, 10); Array.Copy(y, 1, y3, 3, 10); Array.Copy(dy, 1, dy3, 3, 10);
            MathUtil m = new MathUtil();
            m.interpol_spline(1, 10, x, y, dy, 2.0, 9, xx, f1);
            m.interpol_spline(3, 12, x3, y3, dy3, 2.0, 9, xx, f3);
            for (int k = 1; k < 10; k++)
                Assert.Equal(f1[k], f3[k], 12);
        }

        [Fact]
        public void Calibrated_profile_resampled_with_linear_or_akima_spline()
        {
            // Pixel i (from 0) is calibrated at 1000 + (i + 1) A; the profile is i^2.
            double[] profil = new double[12];
            for (int i = 0; i < 12; i++) profil[i] = i * i;
            Processing proc = new Processing();
            double[,] lin = null, aki = null;
            // Twenty-two output samples spaced 0.5 apart, so every even k falls on pixel k / 2 and
            // must return that pixel's value exactly.
            proc.pic2data3_raw(profil, ref lin, 0, 0, 0, 1.0, 1000.0, 1001.0, 0.5, false, 22);
            proc.pic2data3_raw(profil, ref aki, 0, 0, 0, 1.0, 1000.0, 1001.0, 0.5, true, 22);

            for (int k = 0; k < 22; k += 2)
            {
                Assert.Equal(profil[k / 2], lin[1, k], 9);
                Assert.Equal(profil[k / 2], aki[1, k], 9);
            }
            // Half-way between pixels 4 and 5 (16 and 25): the straight line gives the mean, the
            // Akima curve follows the parabola (20.25) more closely.
            Assert.Equal(20.5, lin[1, 9], 9);
            Assert.True(Math.Abs(aki[1, 9] - 20.25) < Math.Abs(lin[1, 9] - 20.25));
        }

        [Fact]
        public void Row_shift_through_akima_keeps_a_ramp_straight()
        {
            IMAGE p = new IMAGE();
            p.imax = 20; p.jmax = 1;
            p.pic = new int[20];
            for (int i = 0; i < 20; i++) p.pic[i] = 100 + 10 * i;
            new Processing().translate_line22(ref p, 0, 2.5, true);
            // A shift of 2.5 maps pixel i to the value at i - 2.5: 100 + 10(i - 2.5) = 75 + 10i.
            // Pixels 0 to 2 and 18 to 19 need samples outside the row and are skipped.
            for (int i = 3; i < 18; i++)
                Assert.Equal(75 + 10 * i, p.pic[i]);
        }

        [Fact]
        public void Flat_fitted_by_surface_model_divides_a_gradient_to_a_constant()
        {
            IMAGE img = new IMAGE();
            img.imax = 40; img.jmax = 30;
            img.pic = new int[40 * 30];
            for (int j = 0; j < 30; j++)
                for (int i = 0; i < 40; i++)
                    img.pic[i + j * 40] = 1000 + 3 * i + 2 * j + (i * i) / 20;
            FileIO io = new FileIO();
            Assert.True(io.writeFits32(dir + "flat" + Global.FITS, img, Header2D()));

            FITS_2D h = Header2D();
            Assert.True(new Processing2().DivFit(dir, "flat", "plat", ref h));

            IMAGE res = new IMAGE();
            Assert.True(io.LoadImage(dir + "plat" + Global.FITS, ref res, ref h));
            int min = int.MaxValue, max = int.MinValue;
            foreach (int v in res.pic) { min = Math.Min(min, v); max = Math.Max(max, v); }
            Assert.True(max - min <= 2, "range " + min + ".." + max);
        }

        [Fact]
        public void Sky_bands_fitted_by_a_line_are_removed_under_the_spectrum()
        {
            IMAGE p = new IMAGE();
            p.imax = 5; p.jmax = 30;
            p.pic = new int[5 * 30];
            for (int j = 0; j < 30; j++)
                for (int i = 0; i < 5; i++)
                    p.pic[i + j * 5] = 100 + 3 * j + ((j >= 13 && j <= 16) ? 500 : 0);
            Assert.True(new Processing().l_sky2(ref p, 3, 8, 22, 27));
            for (int j = 2; j < 26; j++)
                Assert.Equal((j >= 13 && j <= 16) ? 500 : 0, p.pic[2 + j * 5]);
        }

        [Fact]
        public void Smile_measured_on_a_curved_line_straightens_it()
        {
            // A line at x = 50 - (y - 41)^2 / 400 (y from 1), on a background of 100.
            IMAGE img = new IMAGE();
            img.imax = 100; img.jmax = 81;
            img.pic = new int[100 * 81];
            for (int j = 0; j < 81; j++)
            {
                // The curve is x = 50 - (y - 41)² / 400. This is a parabola with vertex y = 41 and
                // radius R = 200, since 2R = 400. At the ends, y = 1 or 81, it is offset by -1600
                // / 400 = -4, hence the expected amp near -4.
                double xc = 50.0 - Math.Pow(j + 1 - 41, 2) / 400.0;
                for (int i = 0; i < 100; i++)
                    img.pic[i + j * 100] = 100 + (int)Math.Round(1000.0 * Math.Exp(-0.5 * Math.Pow((i - xc) / 1.5, 2)));
            }
            double amp = 0, y0 = 0, rayon = 0;
            Assert.True(new Processing2().compute_smile(dir, img, 35, 1, 65, 81, ref amp, ref y0, ref rayon));
            Assert.Equal(41.0, y0, 0);
            Assert.InRange(rayon, 190.0, 210.0);
            Assert.InRange(amp, -4.2, -3.8);

            // The vertex row is rounded because Smile takes an integer row. After correction, each
            // row's centroid must lie within 0.2 of column 50.
            new Processing().Smile(ref img, (int)Math.Round(y0), rayon, false);
            for (int j = 5; j < 76; j++)
                Assert.InRange(Centroid(img, j), 49.8, 50.2);
        }

        [Fact]
        public void Sinc_resampling_keeps_the_samples_and_follows_a_smooth_profile()
        {
            double[,] s = new double[64, 2];
            for (int i = 0; i < 64; i++)
            {
                s[i, 0] = 6000.0 + i;
                s[i, 1] = 1000.0 + 100.0 * Math.Sin(2.0 * Math.PI * i / 16.0);
            }
            // A step of 0.5 over 64 samples spaced 1 apart gives (64 - 1) / 0.5 + 1 = 127 points,
            // from 6000 to 6063.
            Assert.True(new Processing2().sinc_resample(ref s, 0.5));
            Assert.Equal(127, s.GetLength(0));
            Assert.Equal(6000.0, s[0, 0], 9);
            Assert.Equal(6063.0, s[126, 0], 9);
            // Only the middle samples, t = 20 to 44.5, are compared, away from both ends. The sine
            // has a period of 16 samples, well above two samples per cycle.
            for (int k = 40; k < 90; k++)
            {
                double t = k * 0.5;
                Assert.InRange(s[k, 1] - (1000.0 + 100.0 * Math.Sin(2.0 * Math.PI * t / 16.0)), -0.5, 0.5);
            }
        }
    }
}
