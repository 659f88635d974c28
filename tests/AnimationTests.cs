using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Pictures read by the program through GDI+ from the working folder, whose path it joins with
    /// a backslash: the GIF of the Animation tab, the JPEG and TIFF loading commands.
    /// </summary>
    public class AnimationTests : Poste
    {
        [Fact]
        public void Animation_tab_writes_a_GIF_with_one_plot_per_date()
        {
            // two spectra, flat at 0.2 then 0.8, two days apart; a list gives their dates
            foreach (var s in new[] { Tuple.Create("s1", 0.2), Tuple.Create("s2", 0.8) })
                File.WriteAllLines(Path.Combine(dir, s.Item1 + ".dat"), Enumerable.Range(0, 101).Select(k => (6500 + k) + " " + s.Item2));
            File.WriteAllLines(Path.Combine(dir, "in.lst"), new[] { "s1 2460000", "s2 2460002" });
            Saisir("txtPathGnuplot", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/gnuplot")) + "/");
            Champ<RadioButton>("radioAnimDat").Checked = true;
            Champ<CheckBox>("chkMakeGif").Checked = true;
            string[,] champs = {
                { "txtAnimInList", "in" }, { "txtAnimJD1", "2460000" }, { "txtAnimJD2", "2460002" }, { "txtAnimJdPas", "1" },
                { "txtAnimX1", "6510" }, { "txtAnimX2", "6590" }, { "txtAnimLambdaPas", "1" }, { "txtAnimY1", "0" },
                { "txtAnimY2", "1" }, { "txtAnimCoef", "1000" }, { "txtPlotTailleX2", "160" }, { "txtPlotTailleY2", "120" },
                { "txtAnimNomInterpol", "fr" }, { "txtAnimDelay", "50" }, { "txtAnimTitre", "t" } };
            for (int k = 0; k < champs.GetLength(0); k++) Saisir(champs[k, 0], champs[k, 1]);
            Clic("btnGoAnimation");
            Assert.Empty(Messages);

            using (Image gif = Image.FromFile(Path.Combine(dir, "@fr.gif")))
            {
                // one frame a day; the curve of day 2 lies halfway between those of days 1 and 3
                Assert.Equal(3, gif.GetFrameCount(FrameDimension.Time));
                Assert.Equal(new Size(160, 120), gif.Size);
                List<int> ligne = new List<int>();
                for (int f = 0; f < 3; f++)
                {
                    gif.SelectActiveFrame(FrameDimension.Time, f);
                    ligne.Add(Enumerable.Range(0, 120).Single(y =>
                    {
                        Color c = ((Bitmap)gif).GetPixel(100, y);
                        return c.G < 100 && c.B > 100;
                    }));
                }
                Assert.True(ligne[0] > ligne[2] + 20);
                Assert.InRange(ligne[1], (ligne[0] + ligne[2]) / 2 - 1, (ligne[0] + ligne[2]) / 2 + 1);
            }
        }

        [Fact]
        public void Phase_folding_refuses_a_reference_date_or_period_that_is_not_a_number()
        {
            Saisir("txtAnimIn", "in");
            Saisir("txtAnimOut2", "out");
            Saisir("txt_JD0", "2460000,5x");
            Saisir("txt_Periode", "1.5");
            Clic("btnGoPhase");
            Saisir("txt_JD0", "2460000");
            Saisir("txt_Periode", "");
            Clic("btnGoPhase");
            Assert.Equal(new[] { "JD 0 incorrect.", "Période incorrecte." }, Messages);
        }

        [Fact]
        public void Jpeg_and_compressed_tiff_pictures_load_as_images()
        {
            using (Bitmap b = new Bitmap(8, 6))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.FromArgb(100, 100, 100));
                b.Save(Path.Combine(dir, "p.jpg"), ImageFormat.Jpeg);
            }
            Taper("loadjpeg p pj");
            // a grey level is stored as R + G + B
            Assert.All(Lire("pj").pic, v => Assert.InRange(v, 294, 306));

            // 3 x 2 grey TIFF, PackBits compressed (one literal run a row): pixel (i, j) = 10 + i + 3 j
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(0x002A4949); w.Write(16);
            w.Write(new byte[] { 2, 10, 11, 12, 2, 13, 14, 15 });
            int[,] tags = { { 256, 3 }, { 257, 2 }, { 258, 8 }, { 259, 32773 }, { 262, 1 }, { 273, 8 }, { 277, 1 }, { 278, 2 }, { 279, 8 } };
            w.Write((short)9);
            for (int k = 0; k < 9; k++) { w.Write((short)tags[k, 0]); w.Write((short)4); w.Write(1); w.Write(tags[k, 1]); }
            w.Write(0);
            File.WriteAllBytes(Path.Combine(dir, "q.tif"), m.ToArray());
            Taper("loadtiff q qt");
            // FITS rows go up from the bottom row of the picture
            Assert.Equal(new[] { 13, 14, 15, 10, 11, 12 }, Lire("qt_R").pic);
        }
    }
}
