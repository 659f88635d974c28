/*
 * Checks FileIO without the main window, in a temporary folder made for each test instance. The
 * test writes a minimal DNG byte by byte and has LoadImageRaw_SplitCFA split it into four FITS
 * planes. It loads two of them back to check their size and which mosaic pixels they hold.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    public class LibTests : IDisposable
    {
        readonly string dir;

        public LibTests()
        {
            // The trailing separator lets paths be built as dir + name, as the loads below do.
            dir = Path.Combine(Path.GetTempPath(), "libtests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Global.FITS = ".fits";
            Global.LANGUE = "EN";
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        static FITS_2D EmptyHeader()
        {
            // Held as object so that SetValue writes to the instance returned even if FITS_2D is a
            // value type; each string field becomes empty rather than null.
            object h = new FITS_2D();
            foreach (var f in typeof(FITS_2D).GetFields())
                if (f.FieldType == typeof(string)) f.SetValue(h, "");
            return (FITS_2D)h;
        }

        [Fact]
        public void Raw_frame_is_split_into_its_four_CFA_planes()
        {
            int w = 32, h = 24;
            // Pixel k holds 100 * row + column + 1: (0,0) = 1, (2,0) = 3 and (1,1) = 102, C1's
            // first two pixels and C4's first.
            WriteDng(dir + "t.dng", w, h, k => 100 * (k / w) + k % w + 1);
            FITS_2D header = EmptyHeader();
            FileIO io = new FileIO();
            Assert.True(io.LoadImageRaw_SplitCFA(dir, "t.dng", "out", ref header, new TextBox()));
            Assert.StartsWith("TestMake TestModel", header.comment1);

            IMAGE c1 = new IMAGE(), c4 = new IMAGE();
            FITS_2D hd = EmptyHeader();
            Assert.True(io.LoadImage(dir + "out_C1.fits", ref c1, ref hd));
            Assert.True(io.LoadImage(dir + "out_C4.fits", ref c4, ref hd));
            Assert.Equal(w / 2, c1.imax);
            Assert.Equal(h / 2, c1.jmax);
            // C1: even rows and columns; C4: odd rows and columns of the mosaic
            Assert.Equal(1, c1.pic[0]);
            Assert.Equal(3, c1.pic[1]);
            Assert.Equal(102, c4.pic[0]);
        }

        /// <summary>
        /// Minimal uncompressed DNG (16-bit RGGB mosaic) with make, model, date and exposure time.
        /// </summary>
        static void WriteDng(string file, int w, int h, Func<int, int> value)
        {
            byte[] img = new byte[w * h * 2];
            for (int k = 0; k < w * h; k++) BitConverter.GetBytes((ushort)value(k)).CopyTo(img, 2 * k);
            var tags = new List<Tuple<ushort, ushort, int, byte[]>>();
            Action<ushort, ushort, int, byte[]> add = (t, type, n, b) => tags.Add(Tuple.Create(t, type, n, b));
            Action<ushort, uint> lng = (t, v) => add(t, 4, 1, BitConverter.GetBytes(v));
            Action<ushort, ushort[]> sht = (t, v) => { byte[] b = new byte[2 * v.Length]; for (int i = 0; i < v.Length; i++) BitConverter.GetBytes(v[i]).CopyTo(b, 2 * i); add(t, 3, v.Length, b); };
            Action<ushort, string> asc = (t, v) => { byte[] b = Encoding.ASCII.GetBytes(v + "\0"); add(t, 2, b.Length, b); };
            // The IFD follows the 8-byte header and the pixel data, which tag 273 places at offset
            // 8; for 32 x 24 that is 8 + 1536 = 1544.
            int ifd = 8 + img.Length;
            // Tags go in ascending number, as TIFF requires. 262 = 32803 marks a CFA image, 33421
            // and 33422 give a 2x2 RGGB pattern, and 33434 is the exposure of 1/250 s.
            lng(254, 0); lng(256, (uint)w); lng(257, (uint)h); sht(258, new ushort[] { 16 }); sht(259, new ushort[] { 1 });
            sht(262, new ushort[] { 32803 }); asc(271, "TestMake"); asc(272, "TestModel"); lng(273, 8); sht(277, new ushort[] { 1 });
            lng(278, (uint)h); lng(279, (uint)img.Length); asc(306, "2021:03:04 05:06:07");
            sht(33421, new ushort[] { 2, 2 }); add(33422, 1, 4, new byte[] { 0, 1, 1, 2 });
            add(33434, 5, 1, new byte[] { 1, 0, 0, 0, 250, 0, 0, 0 });
            add(50706, 1, 4, new byte[] { 1, 4, 0, 0 }); asc(50708, "TestModel");

            MemoryStream extra = new MemoryStream();
            // Long values follow the IFD: its 2-byte count, 12 bytes per entry and a 4-byte
            // next-IFD offset, so with 18 tags they start at 1544 + 222 = 1766.
            int extraStart = ifd + 2 + 12 * tags.Count + 4;
            using (BinaryWriter bw = new BinaryWriter(new FileStream(file, FileMode.Create)))
            {
                bw.Write(new byte[] { 0x49, 0x49, 42, 0 }); bw.Write(ifd); bw.Write(img);
                bw.Write((ushort)tags.Count);
                foreach (var t in tags)
                {
                    bw.Write(t.Item1); bw.Write(t.Item2); bw.Write(t.Item3);
                    // Values of up to 4 bytes sit zero padded in the entry. Longer ones, the
                    // strings and the rational, go to the extra area at an offset, padded to an
                    // even length.
                    if (t.Item4.Length <= 4) { byte[] b = new byte[4]; t.Item4.CopyTo(b, 0); bw.Write(b); }
                    else { bw.Write((int)(extraStart + extra.Length)); extra.Write(t.Item4, 0, t.Item4.Length); if (extra.Length % 2 == 1) extra.WriteByte(0); }
                }
                bw.Write(0);
                bw.Write(extra.ToArray());
            }
        }
    }
}
