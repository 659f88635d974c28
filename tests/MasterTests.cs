using System;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The Master tab: offset, dark and flat masters built from series the test writes, through
    /// the tab's fields and buttons.
    /// </summary>
    public class MasterTests : Poste
    {
        [Fact]
        public void Offset_master_is_the_median_of_frames_brought_to_the_last_frame_level()
        {
            // Levels 102, 104, 106 over rows 0..4; frame 2 holds a cosmic ray.
            for (int k = 1; k <= 3; k++)
                Ecrire("o" + k, 7, 5, (i, j) => (k == 2 && i == 3 && j == 4) ? 5000 : 100 + 2 * k + j);
            Saisir("txtGenOffset", "o");
            Saisir("txtNbOffset", "3");
            Saisir("txtOutOffset", "offset");
            Clic("btnGoOffset");
            Assert.Empty(Messages);
            Egal(Lire("offset"), (i, j) => 106 + j);
        }

        [Fact]
        public void Dark_master_removes_the_offset_matches_levels_and_applies_the_coefficient()
        {
            Ecrire("off", 7, 5, (i, j) => 100 + j);
            // Dark levels 10, 20, 30 above the offset, a hot pixel of 50, a cosmic ray in frame 1.
            for (int k = 1; k <= 3; k++)
                Ecrire("d" + k, 7, 5, (i, j) => 100 + j + 10 * k + (i == 2 && j == 1 ? 50 : 0) + (k == 1 && i == 5 && j == 3 ? 3000 : 0));
            Saisir("txtGenDark", "d");
            Saisir("txtNbDark", "3");
            Saisir("txtOffsetDark", "off");
            Saisir("txtOutDark", "dark");
            Saisir("txtCoefDark", "2");
            Clic("btnGoDark");
            Assert.Empty(Messages);
            Egal(Lire("dark"), (i, j) => (i == 2 && j == 1) ? 160 : 60);
        }

        [Fact]
        public void Flat_master_with_and_without_dark_is_the_median_flat_at_the_last_frame_level()
        {
            // Flat pattern s, frames at gains 1, 2, 4 (10 s). The dark (20 s) is scaled by 0.5:
            // 40 -> 20 and the hot pixel 440 -> 220, the offset is 100.
            Func<int, int, int> s = (i, j) => 1000 + 10 * (i % 4) + j;
            Ecrire("of", 64, 48, (i, j) => 100);
            Ecrire("dk", 64, 48, (i, j) => (i == 10 && j == 5) ? 440 : 40, 20);
            for (int k = 1; k <= 3; k++)
            {
                int g = 1 << (k - 1);
                Ecrire("f" + k, 64, 48, (i, j) => 100 + ((i == 10 && j == 5) ? 220 : 20) + g * s(i, j), 10);
                Ecrire("n" + k, 64, 48, (i, j) => g * s(i, j), 10);
            }
            Saisir("txtNbFlat", "3");
            Saisir("txtGainColonneYmin", "0");
            Saisir("txtGainColonneYmax", "0");
            Champ<System.Windows.Forms.CheckBox>("chkGainColonne").Checked = false;
            foreach (string[] c in new[] { new[] { "f", "dk", "of", "flat" }, new[] { "n", "", "", "flat0" } })
            {
                Saisir("txtGenFlat", c[0]);
                Saisir("txtDarkFlat", c[1]);
                Saisir("txtOffsetFlat", c[2]);
                Saisir("txtOutFlat", c[3]);
                Clic("btnGoFlat");
                Assert.Empty(Messages);
                Egal(Lire(c[3]), (i, j) => 4 * s(i, j));
            }
        }
    }
}
