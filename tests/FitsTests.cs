/*
 * Round-trip tests of the program's FITS input and output: most tests write an image, spectrum or
 * mask into a fresh temporary directory and read it back through FileIO or FitsUtil, then compare
 * pixels, wavelengths and header keywords with what was written. The constructor creates the
 * directory and sets Global.FITS, which every file name here appends, so it must run before any
 * name is built. Dispose deletes the directory and everything written into it. One test builds a
 * multi-extension file byte by byte, without the program's writers.
 */
using System;
using System.IO;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// FITS images and spectra written by the program and read back by it.
    /// </summary>
    public class FitsTests : IDisposable
    {
        /// <summary>
        /// Ends with the directory separator, so file names are built by plain concatenation, as
        /// dir + "img" + Global.FITS.
        /// </summary>
        private readonly string dir;

        public FitsTests()
        {
            // xUnit builds a new instance for each test, so the GUID gives each test its own
            // directory.
            dir = Path.Combine(Path.GetTempPath(), "fits_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Global.FITS = ".fits";
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Every string field gets a value, "" where unused; bin1, observer, telescop and exptime
        /// are checked again after the read-back.
        /// </summary>
        private static FITS_2D Header2D()
        {
            FITS_2D h = new FITS_2D();
            h.bin1 = 2; h.bin2 = 1;
            h.date_obs = "2021-03-04T18:00:00"; h.date_end = "";
            h.exptime = 120.5;
            h.objname = ""; h.observer = "Moi"; h.telescop = "C11";
            h.swcreate = ""; h.sitename = ""; h.sitelong = ""; h.sitelat = ""; h.siteelev = "";
            h.comment1 = ""; h.comment2 = "";
            return h;
        }

        [Fact]
        public void Image_written_as_fits32_loads_back_with_same_pixels_and_header()
        {
            IMAGE img = new IMAGE();
            img.imax = 3; img.jmax = 2;
            // 70000 and -100000 lie outside the 16-bit range, so only a 32-bit write keeps these
            // pixels exactly.
            img.pic = new int[] { 0, -5, 70000, 12, 32767, -100000 };
            string nom = dir + "img" + Global.FITS;
            FileIO io = new FileIO();
            Assert.True(io.writeFits32(nom, img, Header2D()));

            IMAGE lu = new IMAGE();
            FITS_2D h = new FITS_2D();
            Assert.True(io.LoadImage(nom, ref lu, ref h));
            Assert.Equal(img.pic, lu.pic);
            Assert.Equal(3, lu.imax);
            Assert.Equal(2, lu.jmax);
            Assert.Equal(32, h.bitpix);
            Assert.Equal(2, h.bin1);
            Assert.Equal("Moi", h.observer);
            Assert.Equal("C11", h.telescop);
            Assert.Equal(120.5, lu.exposure);
            // 2021-03-04 0h UT is JD 2459277.5, and 18:00 adds 0.75 d. Half of 120.5 s would add
            // about 0.0007 d and break the 6-decimal match, so jd is the start date.
            Assert.Equal(2459278.25, lu.jd, 6);
        }

        [Fact]
        public void Spectrum_saved_from_memory_reads_back_with_its_keywords()
        {
            int n = 5;
            double[,] profil = new double[n, 2];
            for (int i = 0; i < n; i++)
            {
                profil[i, 0] = 6500.0 + 0.5 * i;
                profil[i, 1] = 1.0 + 0.25 * i;
            }
            FITS h = new FITS();
            h.crval1 = 1; h.cdelt1 = 1; // replaced by the profile's own scale
            h.objname = "gam Cas";
            h.date_obs = "2021-03-04T18:00:00";
            h.jd_mid = 2459278.2512;
            h.bss_vhel = -12.345;
            h.bss_inst = "LHIRES";
            h.exptime2 = "3x600 s";
            h.comment1 = "premier";
            h.comment2 = "second";
            h.q_cal = 2;

            FitsUtil fu = new FitsUtil();
            // The profile has 5 points from 6500 by 0.5, which the read-back shows as crval1 and
            // cdelt1 instead of the 1 and 1 set above.
            Assert.True(fu.WriteMemory2BeSS(profil, dir, "spec", h));

            FitsUtil lu = new FitsUtil();
            FITS h2 = new FITS();
            int nb = 0;
            Assert.True(lu.readFits_Bess(dir + "spec" + Global.FITS, ref nb, ref h2));
            Assert.Equal(n, nb);
            Assert.Equal(6500.0, h2.crval1);
            Assert.Equal(0.5, h2.cdelt1);
            Assert.Equal(-32, h2.bitpix);
            Assert.Equal("gam Cas", h2.objname);
            Assert.Equal("2021-03-04T18:00:00", h2.date_obs);
            Assert.Equal(2459278.2512, h2.jd_mid, 6);
            Assert.Equal(-12.345, h2.bss_vhel, 6);
            Assert.Equal("LHIRES", h2.bss_inst);
            Assert.Equal("3x600 s", h2.exptime2);
            Assert.Equal("premier", h2.comment1);
            Assert.Equal("second", h2.comment2);
            Assert.Equal(2, h2.q_cal);
        }

        [Fact]
        public void Reference_pixel_other_than_one_shifts_the_wavelengths()
        {
            FITS h = new FITS();
            // The wavelength of 1-based pixel i is crval1 + (i - crpix1) cdelt1: pixel 1 gives
            // 4000 + (1 - 3) 2 = 3996 and pixel 3 gives 4000.
            h.crpix1 = 3;
            h.crval1 = 4000.0;
            h.cdelt1 = 2.0;
            FileIO io = new FileIO();
            string nom = dir + "crpix" + Global.FITS;
            Assert.Equal(0, io.writeFits_Bess(nom, new float[] { 1f, 2f, 3f, 4f }, h));

            int nb = 0;
            FITS h2 = new FITS();
            Assert.True(io.readFits_Bess(nom, ref nb, ref h2));
            Assert.Equal(3, h2.crpix1);
            Assert.Equal(3996.0, io.spectre[0, 0], 9);
            Assert.Equal(4000.0, io.spectre[2, 0], 9);
            Assert.Equal(4f, (float)io.spectre[3, 1]);
        }

        [Fact]
        public void Image_in_the_extension_of_a_multi_extension_file_loads_with_its_pixels()
        {
            // A primary header with EXTEND and no data, then an IMAGE extension of 3 x 2 shorts.
            Func<string[], byte[]> entete = cartes =>
            {
                string t = "";
                // Each card is the 8-character keyword, "= " and the value right-aligned to 20
                // columns, padded to 80; END stays bare, and the header is padded to a 2880-byte
                // block.
                foreach (string c in cartes) t += (c == "END" ? c : c.Substring(0, 8) + "= " + c.Substring(8).PadLeft(20)).PadRight(80);
                return System.Text.Encoding.ASCII.GetBytes(t.PadRight(2880));
            };
            string nom = dir + "mef" + Global.FITS;
            using (FileStream fs = File.Create(nom))
            {
                byte[] b = entete(new[] { "SIMPLE  T", "BITPIX  16", "NAXIS   0", "EXTEND  T", "END" });
                fs.Write(b, 0, b.Length);
                b = entete(new[] { "XTENSION'IMAGE   '", "BITPIX  16", "NAXIS   2", "NAXIS1  3", "NAXIS2  2", "PCOUNT  0", "GCOUNT  1", "END" });
                fs.Write(b, 0, b.Length);
                // FITS stores integers big-endian, so the high byte goes first.
                foreach (short v in new short[] { 1, -2, 300, 32767, -32768, 0 }) { fs.WriteByte((byte)(v >> 8)); fs.WriteByte((byte)v); }
                // The 6 shorts take 12 bytes; 2868 zero bytes fill the data block to 2880.
                fs.Write(new byte[2868], 0, 2868);
            }

            IMAGE lu = new IMAGE();
            FITS_2D h = new FITS_2D();
            // The primary header has NAXIS 0, so the pixels can only come from the IMAGE extension
            // that follows it.
            Assert.True(new FileIO().LoadImageExtension(nom, ref lu, ref h));
            Assert.Equal(new int[] { 1, -2, 300, 32767, -32768, 0 }, lu.pic);
        }

        [Fact]
        public void Animation_image_of_shorts_loads_back_as_16_bit_fits()
        {
            // The values include both ends of the short range, so any sign or byte-order slip
            // shows in the comparison.
            short[] jf = { 1, -2, 300, 32767, -32768, 0 };
            string nom = dir + "anim" + Global.FITS;
            Assert.Equal(0, new FitsUtil().writeFits(nom, jf, 3, 2));

            IMAGE lu = new IMAGE();
            FITS_2D h = new FITS_2D();
            Assert.True(new FileIO().LoadImage(nom, ref lu, ref h));
            Assert.Equal(16, h.bitpix);
            Assert.Equal(new int[] { 1, -2, 300, 32767, -32768, 0 }, lu.pic);
        }

        [Fact]
        public void Ccf_mask_gives_the_window_edges_and_weights_of_each_line()
        {
            string nom = dir + "mask_G2_1.lst";
            // The text has a blank line, tabs and runs of spaces between the start, end and weight
            // of each line; only the two lines with numbers count.
            File.WriteAllText(nom, "4000.10 4000.30 0.5\n\n  4100.00\t4100.25  1.0\n");
            double[] ll1 = new double[1], ll2 = new double[1], pond = new double[1];
            int n = 0;
            // The arrays go in with one entry, and the asserts show they come back with n entries.
            Assert.Equal(0, new FileIO().ChargeMask(nom, ref ll1, ref ll2, ref pond, ref n));
            Assert.Equal(2, n);
            Assert.Equal(new double[] { 4000.10, 4100.00 }, ll1);
            Assert.Equal(new double[] { 4000.30, 4100.25 }, ll2);
            Assert.Equal(new double[] { 0.5, 1.0 }, pond);
        }
    }
}
