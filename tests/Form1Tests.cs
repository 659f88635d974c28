/*
 * Runs Form1's tabs as a user would. Each test writes its input files into the working folder,
 * fills the tab's fields with Champ or Saisir, and raises the button's Click with Clic. It then
 * checks a text field of the form or the images read back with Lire.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Jobs of Form1's tabs, run through the main window as Program.Main shows it.
    /// </summary>
    public class Form1Tests : Poste
    {
        [Fact]
        public void Automatic_spectrum_tab_counts_the_numbered_input_images()
        {
            // With obj3 absent the expected count is 2, so counting stops at the first gap and
            // obj4 is left out.
            Ecrire("obj1", 2, 2, (i, j) => 1);
            Ecrire("obj2", 2, 2, (i, j) => 1);
            Ecrire("obj4", 2, 2, (i, j) => 1);
            Champ<TextBox>("txt_SA_INPUT").Text = "obj";

            Clic("btnSANombreImage");

            Assert.Equal("2", Champ<TextBox>("txt_SA_Nombre").Text);
        }

        [Fact]
        public void CMOS_binning_sums_each_block_into_the_output_image()
        {
            // Rows 0 1 2 3 and 10 11 12 13; binning this 4 x 2 image by 2x2 gives a 2 x 1 image of
            // 22 and 30.
            Ecrire("brut", 4, 2, (i, j) => i + 10 * j);
            Champ<TextBox>("txtCMED_BIN_input").Text = "brut";
            Champ<TextBox>("txtCMED_BIN_output").Text = "bin";
            Champ<RadioButton>("radioCMED_BIN2X2").Checked = true;

            Clic("btnCMED_BINGo");

            IMAGE res = Lire("bin");
            Assert.Equal(2, res.imax);
            Assert.Equal(1, res.jmax);
            Assert.Equal(new[] { 0 + 1 + 10 + 11, 2 + 3 + 12 + 13 }, res.pic);
        }

        [Fact]
        public void SER_distortion_gives_the_smile_coefficients_of_the_line()
        {
            // A dark line whose centre follows x = 12 + 0.1 y + 0.004 y² (0-based pixels).
            Ecrire("trame", 40, 60, (i, j) =>
            {
                double x0 = 12 + 0.1 * j + 0.004 * j * j;
                // A Gaussian dip 800 deep below a level of 1000: about 200 at the centre, and
                // about 706 two pixels away.
                return (int)(1000 - 800 * Math.Exp(-(i - x0) * (i - x0) / 4.0));
            });
            Champ<TextBox>("txtSERDistorEntree").Text = "trame";
            Champ<TextBox>("txtSERDistorX1").Text = "5";
            Champ<TextBox>("txtSERDistorX2").Text = "40";
            Champ<TextBox>("txtSERDistorY1").Text = "1";
            Champ<TextBox>("txtSERDistorY2").Text = "60";

            Clic("btnSERDistorGo");

            // Each range brackets one coefficient of the curve above in 0-based pixels: 12, 0.1
            // and 0.004.
            Assert.InRange(double.Parse(Champ<TextBox>("txtSmileRadius").Text), 11.8, 12.2);
            Assert.InRange(double.Parse(Champ<TextBox>("txtSlantAngle").Text), 0.09, 0.11);
            Assert.InRange(double.Parse(Champ<TextBox>("txtSmileY").Text), 0.0038, 0.0042);
        }

        [Fact]
        public void SER_conversion_averages_each_group_of_frames_of_a_12_bit_capture()
        {
            // 4 x 3 frames of 12 bits (two bytes per sample) at 1000, 1200 and 3000, averaged two by two.
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "cap.ser"))))
            {
                w.Write(System.Text.Encoding.ASCII.GetBytes("LUCAM-RECORDER"));
                // After the 14-byte identifier come seven 32-bit SER header fields: camera id,
                // colour id, endianness flag, width 4, height 3, 12 bits and 3 frames.
                foreach (int v in new[] { 0, 0, 0, 4, 3, 12, 3 }) w.Write(v);
                w.Write(new byte[3 * 40 + 2 * 8]);
                foreach (int v in new[] { 1000, 1200, 3000 })
                    for (int k = 0; k < 12; k++) w.Write((ushort)v);
            }
            Saisir("txtSEREntree", "cap");
            Saisir("txtSERSortie", "moy");
            Champ<CheckBox>("chkSERFenetre").Checked = false;
            Champ<CheckBox>("chkSERZone").Checked = true;
            // Frames 1 to 3 taken by 2 make the groups {1, 2} and {3}. So moy1 gets (1000 + 1200)
            // / 2 = 1100 and moy2 gets 3000.
            Saisir("txtSERStart", "1");
            Saisir("txtSEREnd", "3");
            Saisir("txtSERStep", "2");

            Clic("btnSEROk");

            Egal(Lire("moy1"), (i, j) => 1100);
            Egal(Lire("moy2"), (i, j) => 3000);   // the last group holds a single frame
        }
    }
}
