/*
 * Tests the program's Simbad lookup against a local Python stub server instead of the network.
 * Each test gets its own temporary folder, made in the constructor and deleted in Dispose.
 * ThroughSimbadStub finds the script with Stubs and starts it on a free loopback port. It waits
 * for the script's first output line, then routes web requests to it while the test body runs. The
 * tests call Web.GetRaDec2 with ref strings and check its result and the fields it fills.
 */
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
    /// stubs/simbad.py).
    /// </summary>
    public class WebTests : IDisposable
    {
        private readonly string dir;

        public WebTests()
        {
            // The path ends with a directory separator.
            dir = Path.Combine(Path.GetTempPath(), "web_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Global.FITS = ".fits";
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        internal static string Stubs()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until one holds stubs/simbad.py.
            while (!File.Exists(Path.Combine(d, "stubs", "simbad.py")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(d, "stubs");
        }

        // Runs body with the program's web requests going to the Simbad stand-in on a free port.
        private static void ThroughSimbadStub(Action body)
        {
            // Port 0 lets the system pick a free port; the listener is stopped so the script can
            // bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Path.Combine(Stubs(), "simbad.py") + "\" " + port);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process p = Process.Start(psi);
            // Reading standard error asynchronously drains that pipe, so the script cannot stall
            // writing to it.
            p.BeginErrorReadLine();
            IWebProxy saved = WebRequest.DefaultWebProxy;
            try
            {
                p.StandardOutput.ReadLine(); // printed once the port is open
                // Going through a proxy leaves the program's request URLs unchanged while sending
                // them to the stub.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                body();
            }
            finally
            {
                // Restored in finally so a failing assertion does not leave later tests using the
                // stub.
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
            // The declination's degrees field keeps its sign, as in "+60".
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
            // After a failed lookup the hours field keeps the empty string it started with.
            Assert.Equal("", h);
        }
    }
}
