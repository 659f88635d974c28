using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Image display (Visualisation tab), calibration display (Affichage image tab) and the LISA
    /// averaging of the LISA assistant, through Form1's own controls.
    /// </summary>
    public class DisplayTests : Poste
    {
        /// <summary>Raises a mouse event on the control at screen point (x, y) of its client area.</summary>
        private static void Souris(Control c, string evenement, int x, int y)
        {
            typeof(Control).GetMethod("On" + evenement, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>Drags a selection over the image from (x1, y1) to (x2, y2), screen pixels.</summary>
        private void Glisser(string image, int x1, int y1, int x2, int y2)
        {
            PictureBox p = Champ<PictureBox>(image);
            Souris(p, "MouseDown", x1, y1);
            Souris(p, "MouseMove", x2, y2);
            Souris(p, "MouseUp", x2, y2);
        }

        [Fact]
        public void Statistics_of_a_dragged_zone_are_those_of_its_pixels()
        {
            Ecrire("zone", 20, 10, (i, j) => i + 10 * j);
            Saisir("txtLoadName", "zone");
            Entree(Champ<TextBox>("txtLoadName"));
            // The image is drawn bottom row last: screen (4, 7)-(6, 5) is columns 4..6, rows 2..4.
            Glisser("picDisplay", 4, 7, 6, 5);
            Clic("btnComputeStat");
            // Pixels 24..26, 34..36, 44..46: mean 35, sigma sqrt(2/3 + 200/3), sum 315.
            Assert.Contains("Max = 46   Min = 24\r\nMoyenne = 35.00\r\nSigma = 8.206\r\nSomme totale = 315 ADU", Messages[Messages.Count - 1]);
        }

        [Fact]
        public void FWHM_of_a_Gaussian_star_is_2_3548_sigma_at_its_centre()
        {
            // sigma 2 pixels at column 30, row 20 (0-based) on a background of 100.
            Ecrire("etoile", 60, 40, (i, j) => (int)Math.Round(100 + 1000 * Math.Exp(-((i - 30) * (i - 30) + (j - 20) * (j - 20)) / 8.0)));
            Saisir("txtLoadName", "etoile");
            Clic("btnLoad");
            Glisser("picDisplay", 22, 28, 38, 12);
            Clic("btnComputeFWHM");
            Assert.StartsWith("FWHM X = 4.71    FWHM Y = 4.71\r\nPos X = 31.00     Pos Y = 21.00", Messages[Messages.Count - 1]);
            Assert.Equal("31.0", Champ<TextBox>("txt_SA_CX").Text);
        }

        [Fact]
        public void Calibration_image_is_shown_with_its_pixels_under_the_cursor_and_its_exposure()
        {
            Ecrire("neon", 30, 12, (i, j) => 1000 + 3 * i + 100 * j, 25);
            Saisir("txtLoadCalibBis", "neon");
            Clic("btnLoadCalibBis");
            Assert.Equal("Exposition : 25.0 s", Champ<Label>("lbl_display_tiBis").Text);
            // Screen row 2 of a 12-row image is row 9 (0-based), shown as Y 10.
            Souris(Champ<PictureBox>("picDisplayBis"), "MouseMove", 5, 2);
            Assert.Equal("X : 6", Champ<Label>("lblPos2XBis").Text);
            Assert.Equal("Y : 10", Champ<Label>("lblPos2YBis").Text);
            Assert.Equal("I  : 1915", Champ<Label>("lblIntensite2Bis").Text);
        }

        [Fact]
        public void Threshold_reset_with_the_typed_bounds_reversed_keeps_the_sliders()
        {
            Ecrire("neon", 30, 12, (i, j) => 1000 + 3 * i + 100 * j);
            Saisir("txtLoadName", "neon");
            Entree(Champ<TextBox>("txtLoadName"));
            Saisir("txtLoadCalibBis", "neon");
            Clic("btnLoadCalibBis");
            // Upper bound typed below the lower one: the slider position would be negative.
            foreach (string b in new[] { "", "Bis" })
            {
                Saisir("txtRangeMax" + b, "0");
                Saisir("txtRangeMin" + b, "100");
                int sh = Champ<TrackBar>("trackBarSh" + b).Value;
                foreach (string l in b == "" ? new[] { "label_seuil_haut", "label_seuil_bas", "lblDispSh", "lblDispSb" }
                                             : new[] { "label_seuil_haut_bis", "label_seuil_bas_bis", "lblDispShBis", "lblDispSbBis" })
                    DoubleClic(Champ<Label>(l));
                Assert.Equal(sh, Champ<TrackBar>("trackBarSh" + b).Value);
            }
        }

        [Fact]
        public void LISA_assistant_names_the_series_and_averages_it_pixel_by_pixel()
        {
            for (int k = 1; k <= 3; k++)
                Ecrire("vega-" + k, 16, 8, (i, j) => k * (i + 7 * j));
            Clic("btnAssistantLISA1");
            AssistantLISA a = Champ<AssistantLISA>("frm_assistant_LISA1");
            Champ<TextBox>(a, "txtAutoImage").Text = "vega";
            Champ<TextBox>(a, "txtAutoObjet").Text = "Vega";
            Clic(Champ<Button>(a, "btnNomAuto"));
            // Naming counts the series and loads its first image in the calibration display.
            Assert.Equal("vega-1", Champ<TextBox>("txtLoadNameBis").Text);
            Champ<TextBox>(a, "txtOutMoyenne").Text = "moyenne";
            Clic(Champ<Button>(a, "btnMoyenne"));
            IMAGE m = Lire("moyenne");
            Assert.Equal(16 * 8, m.pic.Length);
            for (int n = 0; n < m.pic.Length; n++)
                Assert.Equal(2 * (n % 16 + 7 * (n / 16)), m.pic[n]);
        }

        [Fact]
        public void LISA_response_reads_a_reference_typed_by_name_alone_from_the_working_folder()
        {
            System.IO.File.WriteAllLines(System.IO.Path.Combine(dir, "ref.dat"), new[] { "3500 1", "4000 2", "5000 3", "8000 4" });
            Saisir("txtDataBase", dir);
            Saisir("txtOutObjet", "etoile");
            Saisir("txtProFlat", "");
            Saisir("txtProPosX", "");
            Champ<CheckBox>("chkEtalonnageSpectral").Checked = true;
            Clic("btnAssistantLISA2");
            AssistantLISA2 a = Champ<AssistantLISA2>("frm_assistant_LISA2");
            a.NOM_ETALON = "ref.dat";
            a.LISA_REPONSE = "rep";
            a.LISSAGE = "0";
            Clic(Champ<Button>(a, "btn_LISA_Reponse"));
            // The reference is found and its 3600-7600 A part written to 0.dat; the run then
            // stops at the neon X position left empty.
            Assert.Single(Messages);
            Assert.StartsWith("La valeur de la coordonnée X", Messages[0]);
            string[] l = System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, "0.dat"));
            Assert.Equal(2, l.Length);
            Assert.Equal(new[] { 4000.0, 2 }, Array.ConvertAll(l[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries), double.Parse));
        }
    }
}
