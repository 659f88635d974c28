using System;
using System.IO;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The typed command language: a line typed in Form1's command box and run with Enter goes
    /// to Commande.GoCommande. Needs Xvfb and MONO_IOMAP=all (the working folder is joined with a
    /// backslash).
    /// </summary>
    public class CommandTests : Poste
    {
        [Fact]
        public void Typed_smean_and_smedian_give_the_pixel_mean_and_median_of_the_series()
        {
            Ecrire("img1", 3, 1, (i, j) => i);
            Ecrire("img2", 3, 1, (i, j) => 2 * i + 4);
            Ecrire("img3", 3, 1, (i, j) => 5);

            Taper("smean img moy 3");
            Taper("smedian img med 3");

            Assert.Equal(new[] { 3, 4, 5 }, Lire("moy").pic);
            Assert.Equal(new[] { 4, 5, 5 }, Lire("med").pic);
        }

        [Fact]
        public void Typed_crop_files_crops_every_image_of_the_source_folder_into_the_working_folder()
        {
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(src);
            Ecrire(Path.Combine("src", "a"), 4, 3, (i, j) => i + 10 * j);
            Ecrire(Path.Combine("src", "b"), 4, 3, (i, j) => 100 + i + 10 * j);

            Taper("crop_files " + src + " 2 2 3 3");

            IMAGE a = Lire("a");
            Assert.Equal(2, a.imax);
            Assert.Equal(2, a.jmax);
            Assert.Equal(new[] { 11, 12, 21, 22 }, a.pic);
            Assert.Equal(new[] { 111, 112, 121, 122 }, Lire("b").pic);
        }

        [Fact]
        public void Typed_l_merge_scales_the_part_of_the_second_spectrum_past_the_first_to_its_level()
        {
            // Level 1 over 6000..6100 A and level 0.5 over 6050..6200 A: the second is scaled by 2.
            EcrireProfil("a", 101, 6000, 1, l => 1);
            EcrireProfil("b", 151, 6050, 1, l => 0.5);

            Taper("l_merge a b ab");

            double[,] p = LireProfil("ab");
            Assert.True(p[p.GetLength(0) - 1, 0] > 6150);
            for (int k = 0; k < p.GetLength(0); k++) Assert.Equal(1, p[k, 1], 3);
        }

        [Fact]
        public void Typed_perror_takes_the_time_step_then_the_scale_and_removes_the_drift()
        {
            // Frames 0..4 at positions 0 0 1 0 0 pixels: the fitted drift is flat at 1/5 pixel.
            File.WriteAllLines(Path.Combine(dir, "pos.dat"), new[] { "0 0", "1 0", "2 1", "3 0", "4 0" });

            Taper("perror pos pe 2 10");

            FileIO fio = new FileIO();
            int n = 0;
            Assert.Equal(0, fio.ChargeSpectre(Path.Combine(dir, "pe.dat"), 2, ref n));
            Assert.Equal(5, n);
            double[] temps = { 0, 2, 4, 6, 8 };
            double[] erreur = { -2, -2, 8, -2, -2 };
            for (int k = 0; k < n; k++)
            {
                Assert.Equal(temps[k], fio.spectre[k, 0], 6);
                Assert.Equal(erreur[k], fio.spectre[k, 1], 6);
            }
        }

        [Fact]
        public void Typed_l_register_with_lambda2_past_the_end_registers_up_to_the_end()
        {
            // A line at 6602 A in the input, at 6600 A in the reference; lambda2 lies past the end.
            EcrireProfil("ref", 1000, 6000, 1, x => 100 - 50 * Math.Exp(-(x - 6600) * (x - 6600) / 8.0));
            EcrireProfil("spec1", 1000, 6000, 1, x => 100 - 50 * Math.Exp(-(x - 6602) * (x - 6602) / 8.0));

            Taper("l_register spec ref out 1 6500 7100");

            Assert.Empty(Messages);
            double[,] p = LireProfil("out1");
            int kmin = 0;
            for (int k = 0; k < p.GetLength(0); k++) if (p[k, 1] < p[kmin, 1]) kmin = k;
            Assert.Equal(6600, p[kmin, 0], 0);
        }

        [Fact]
        public void Typed_poly_line_marks_the_fitted_line_also_where_it_leaves_the_frame()
        {
            // A dark line at column j + 5, searched on the first 20 rows only: it leaves the
            // 40-column frame at row 35.
            Ecrire("raie", 40, 40, (i, j) => i == j + 5 ? 10 : 1000);

            Taper("poly_line raie 1 1 40 20");

            Assert.Empty(Messages);
            Egal(Lire("check"), (i, j) => i == j + 5 ? 262540 : 0);
        }
    }
}
