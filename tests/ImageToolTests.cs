/*
 * Drives the 2D image tools through the form's own fields. Each test writes small images whose
 * pixels follow a formula in column i and row j, fills the tool's text boxes and check boxes, and
 * clicks its button. It then reads the output and compares every pixel with a closed-form value
 * worked out from that formula. Two tests call Processing and FileIO directly instead of going
 * through the form. An empty Messages list is checked before any output is read, so a tool that
 * reported an error fails there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The 2D image tools of Outils > Image 2, Image 3 and Image 4, on images the test writes,
    /// through each tool's fields and button.
    /// </summary>
    public class ImageToolTests : Poste
    {
        [Fact]
        public void Series_sum_adds_the_images_pixel_by_pixel()
        {
            for (int k = 1; k <= 3; k++)
                Ecrire("s" + k, 6, 4, (i, j) => 100 * k + i + 10 * j);
            Saisir("txt2DSommeNom1", "s");
            Saisir("txt2DSommeNom2", "somme");
            Saisir("txt2DSommeNombre", "3");
            // With rejection off, every frame counts in the sum. Frame k holds 100k + i + 10j, so
            // the three frames add to 600 + 3(i + 10j).
            Champ<CheckBox>("chk2DSommeRejection").Checked = false;
            Clic("btn2DSommeGo");
            Assert.Empty(Messages);
            Egal(Lire("somme"), (i, j) => 600 + 3 * (i + 10 * j));
        }

        [Fact]
        public void Series_subtraction_removes_one_image_from_each_frame()
        {
            for (int k = 1; k <= 2; k++)
                Ecrire("a" + k, 6, 4, (i, j) => 500 + 10 * k + i + j);
            Ecrire("d", 6, 4, (i, j) => 100 + i);
            Saisir("txt2DSoustraireNom1", "a");
            // The unused name fields here and on the cosmetic and division tabs are emptied, so
            // the expected output is the subtraction of d alone.
            Saisir("txt2DSoustraireNom2", "");
            Saisir("txt2DSoustraireNom3", "b");
            Saisir("txt2DSoustraireNom4", "d");
            Saisir("txt2DSoustraireNombre", "2");
            Saisir("txt2DCosmetiqueNom2", "");
            Saisir("txt2DDiviserNom2", "");
            Clic("btn2DSoustraireGo");
            Assert.Empty(Messages);
            // Frame k minus d is (500 + 10k + i + j) - (100 + i) = 400 + 10k + j, so the column
            // term cancels.
            for (int k = 1; k <= 2; k++)
                Egal(Lire("b" + k), (i, j) => 400 + 10 * k + j);
        }

        [Fact]
        public void Sky_removal_takes_a_plane_sky_down_to_zero()
        {
            Ecrire("ciel", 40, 30, (i, j) => 1000 + 2 * i + 3 * j);
            Saisir("txt2DSubskyNom1", "ciel");
            Saisir("txt2DSubskyNom2", "net");
            // An order-1 fit is a plane, and the input is the plane 1000 + 2i + 3j exactly, so
            // every residual pixel is 0.
            Saisir("txt2DSubskyOrdre", "1");
            Saisir("txt2DSubskySeuil", "");
            Clic("btn2DSubskyGo");
            Assert.Empty(Messages);
            Egal(Lire("net"), (i, j) => 0);
        }

        [Fact]
        public void Registration_on_one_star_shifts_the_second_image_onto_the_first()
        {
            // A star at column 20, row 20 (0-based), then moved by (+2, -1).
            Func<int, int, Func<int, int, int>> etoile = (x0, y0) => (i, j) =>
                100 + (int)Math.Round(1000 * Math.Exp(-((i - x0) * (i - x0) + (j - y0) * (j - y0)) / 4.0));
            Ecrire("r1", 40, 40, etoile(20, 20));
            Ecrire("r2", 40, 40, etoile(22, 19));
            Saisir("txt2DTranslationNom1", "r");
            Saisir("txt2DTranslationNom2", "c");
            Saisir("txt2DTranslationNombre", "2");
            // The search fields take 21, which is the star's column and row 20 counted from 1.
            foreach (string n in new[] { "X", "Y", "X2", "Y2", "X3", "Y3" }) Saisir("txt2DTranslation" + n, "21");
            Saisir("txt2DTranslationW", "12");
            Champ<RadioButton>("radio_UneEtoile").Checked = true;
            // With spline interpolation off, the whole-pixel shift (-2, +1) moves values without
            // resampling them, so exact equality holds.
            Champ<RadioButton>("radioInterpolSpline").Checked = false;
            Clic("btn2DTranslationGo");
            Assert.Empty(Messages);
            // The first frame is the reference with shift 0. The second frame needs (-2, +1) to
            // undo its (+2, -1) offset.
            Assert.Equal(new[] { "0.000  0.000", "-2.000 1.000" }, File.ReadAllLines(Path.Combine(dir, "shift.lst")));
            IMAGE c = Lire("c2");
            Func<int, int, int> r = etoile(20, 20);
            // Only pixels 5 to 34 are compared, because border pixels receive values from outside
            // the shifted frame.
            for (int j = 5; j < 35; j++)
                for (int i = 5; i < 35; i++)
                    Assert.Equal(r(i, j), c.pic[i + j * 40]);
        }

        [Fact]
        public void Spectrum_row_found_in_a_search_band_is_measured_above_the_band_sky()
        {
            // Sky 100 with the spectrum on row 60 (0-based), searched from the row given as 61:
            // the band's own top and bottom rows give the baseline, so the sky does not pull the
            // centroid toward the middle of its window.
            IMAGE p = new IMAGE();
            p.imax = 40; p.jmax = 120;
            p.pic = new int[40 * 120];
            // k / 40 is the row index, so row 60 holds 1100 and every other row holds 100.
            for (int k = 0; k < p.pic.Length; k++) p.pic[k] = 100 + (k / 40 == 60 ? 1000 : 0);
            double pos = 0;
            Assert.True(new Processing().l_pos_y2(p, 61, ref pos));
            // The expected 61 is row 60 counted from 1.
            Assert.Equal(61, pos, 6);
        }

        [Fact]
        public void Conversion_32_to_16_bits_scales_the_maximum_to_32767()
        {
            Ecrire("i32", 4, 2, (i, j) => (i == 0 && j == 0) ? 65534 : 1001 + 2 * i + 1000 * j);
            Saisir("txtImage32bits", "i32");
            Saisir("txtImage16bits", "i16");
            Champ<CheckBox>("chkFitsScale").Checked = true;
            Clic("btnGo32To16");
            Assert.Empty(Messages);
            IMAGE p = new IMAGE();
            FITS_2D h = new FITS_2D();
            Assert.True(new FileIO().LoadImage(Path.Combine(dir, "i16.fit"), ref p, ref h));
            // Scale 32767 / 65534 = 0.5, truncated: 1001 gives 500.
            Egal(p, (i, j) => (i == 0 && j == 0) ? 32767 : 500 + i + 500 * j);
        }

        [Fact]
        public void CFA_split_writes_the_four_bayer_planes_their_fusion_and_the_sum()
        {
            for (int k = 1; k <= 2; k++)
                Ecrire("cfa" + k, 4, 4, (i, j) => 100 * k + i + 10 * j, 0, ""); // DATE-OBS is optional
            Saisir("txtCFAEntree", "cfa");
            for (int n = 1; n <= 4; n++) Saisir("txtCFASortie" + n, "p" + n + "_");
            Saisir("txtCFAFusion", "fu");
            Saisir("txtCFASomme", "so");
            Saisir("txtCFANombre", "2");
            Clic("btnCFAOk");
            Assert.Empty(Messages);
            // Plane n of frame 1 holds the pixels at column offset dx, row offset dy of each cell.
            int[] dx = { 0, 1, 0, 1 }, dy = { 0, 0, 1, 1 };
            for (int n = 0; n < 4; n++)
                Egal(Lire("p" + (n + 1) + "_1"), (a, b) => 100 + 2 * a + dx[n] + 10 * (2 * b + dy[n]));
            // The fusion adds the four planes: 4 x 200 + 8a + 80b + (0+1+0+1) + 10(0+0+1+1) = 822
            // + 8a + 80b for frame 2.
            Egal(Lire("fu2"), (a, b) => 822 + 8 * a + 80 * b);
            // The sum adds the two fusions: frame 1 gives 422 + 8a + 80b and frame 2 gives 822 +
            // 8a + 80b, for a total of 1244 + 16a + 160b.
            Egal(Lire("so"), (a, b) => 1244 + 16 * a + 160 * b);
        }
    }
}
