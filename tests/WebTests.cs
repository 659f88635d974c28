using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The two jobs that reach outside programs: the Simbad lookup (through the stand-in service
    /// stubs/simbad.py) and the gnuplot plots (through the stand-in stubs/gnuplot/).
    /// </summary>
    public class WebTests : IDisposable
    {
        private readonly string dir;

        public WebTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "web_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Global.FITS = ".fits";
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static string Stubs()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "stubs", "simbad.py")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(d, "stubs");
        }

        // Runs body with the program's web requests going to the Simbad stand-in on a free port.
        private static void ThroughSimbadStub(Action body)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Path.Combine(Stubs(), "simbad.py") + "\" " + port);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process p = Process.Start(psi);
            p.BeginErrorReadLine();
            IWebProxy saved = WebRequest.DefaultWebProxy;
            try
            {
                p.StandardOutput.ReadLine(); // printed once the port is open
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                body();
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
                p.Kill();
                p.WaitForExit();
                p.Dispose();
            }
        }

        [Fact]
        public void Simbad_lookup_splits_coordinates_type_and_magnitude_as_the_callers_read_them()
        {
            string h = "", m = "", s = "", d = "", dm = "", ds = "", type = "", mag = "";
            bool ok = false;
            ThroughSimbadStub(() => ok = new Web().GetRaDec2(dir, "gam Cas", ref h, ref m, ref s, ref d, ref dm, ref ds, ref type, ref mag));
            Assert.True(ok);
            Assert.Equal(new[] { "00", "56", "42.531" }, new[] { h, m, s });
            Assert.Equal(new[] { "+60", "43", "00.27" }, new[] { d, dm, ds });
            Assert.Equal("B0.5IVpe", type);
            Assert.Equal("2.39", mag);
        }

        [Fact]
        public void Simbad_lookup_of_an_unknown_object_fails()
        {
            string h = "", m = "", s = "", d = "", dm = "", ds = "", type = "", mag = "";
            bool ok = true;
            ThroughSimbadStub(() => ok = new Web().GetRaDec2(dir, "no such star", ref h, ref m, ref s, ref d, ref dm, ref ds, ref type, ref mag));
            Assert.False(ok);
            Assert.Equal("", h);
        }

        [Fact]
        public void Manual_plot_runs_gnuplot_on_the_spectrum_and_writes_the_png_at_the_asked_size()
        {
            // The plot code looks for bin\ or binary\pgnuplot.exe; without the mapping it shows a message box and waits.
            Assert.Equal("all", Environment.GetEnvironmentVariable("MONO_IOMAP"));
            // A gnuplot folder laid out as the settings tab names it: std.gnu beside binary/pgnuplot.exe.
            string g = dir + "gnuplot" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(g + "binary");
            File.Copy(Path.Combine(Stubs(), "gnuplot", "std.gnu"), g + "std.gnu");
            File.Copy(Path.Combine(Stubs(), "gnuplot", "binary", "pgnuplot.exe"), Path.Combine(g, "binary", "pgnuplot.exe"));

            FITS h = new FITS();
            h.crval1 = 6500.0;
            h.cdelt1 = 50.0;
            h.crpix1 = 1;
            Assert.Equal(0, new FileIO().writeFits_Bess(dir + "spec.fits", new float[] { 1f, 0.4f, 1.1f }, h));

            Assert.True(new Spectro().plot_spectre_manu(dir, dir, g, "spec", "graph", 6500, 0, 6600, 1.2, 500, 300, "H alpha", new TextBox()));
            using (Image png = Image.FromFile(dir + "graph.png"))
            {
                Assert.Equal(500, png.Width);
                Assert.Equal(300, png.Height);
            }
        }
    }
}
