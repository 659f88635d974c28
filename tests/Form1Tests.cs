using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Jobs of Form1's tabs, run through the main window as built by its designer parts.
    /// WinForms needs a display (Xvfb); the working folder is joined with a backslash, so Mono
    /// needs MONO_IOMAP=all.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        private readonly Form1 f = new Form1();
        private readonly string dir;

        public Form1Tests()
        {
            dir = Path.Combine(Path.GetTempPath(), "dalsavan_form1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Champ<TextBox>("txtPath").Text = dir;
        }

        public void Dispose()
        {
            f.Dispose();
            Directory.Delete(dir, true);
        }

        private T Champ<T>(string nom)
        {
            return (T)typeof(Form1).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// Raises the button's Click as a user click does, through whatever the designer wired.
        /// </summary>
        private void Clic(string bouton)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Champ<Button>(bouton), new object[] { EventArgs.Empty });
        }

        private void Ecrire(string nom, int imax, int jmax, Func<int, int, int> pixel)
        {
            IMAGE img = new IMAGE { imax = imax, jmax = jmax, pic = new int[imax * jmax], sh = 4095 };
            for (int j = 0; j < jmax; j++)
                for (int i = 0; i < imax; i++)
                    img.pic[i + j * imax] = pixel(i, j);
            object h = new FITS_2D();
            foreach (FieldInfo c in typeof(FITS_2D).GetFields())
                if (c.FieldType == typeof(string)) c.SetValue(h, "");
            Assert.True(new FileIO().writeFits32(Path.Combine(dir, nom + Global.FITS), img, (FITS_2D)h));
        }

        [Fact]
        public void Automatic_spectrum_tab_counts_the_numbered_input_images()
        {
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
            Ecrire("brut", 4, 2, (i, j) => i + 10 * j);
            Champ<TextBox>("txtCMED_BIN_input").Text = "brut";
            Champ<TextBox>("txtCMED_BIN_output").Text = "bin";
            Champ<RadioButton>("radioCMED_BIN2X2").Checked = true;

            Clic("btnCMED_BINGo");

            IMAGE res = new IMAGE();
            FITS_2D h = new FITS_2D();
            Assert.True(new FileIO().LoadImage(Path.Combine(dir, "bin" + Global.FITS), ref res, ref h));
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
                return (int)(1000 - 800 * Math.Exp(-(i - x0) * (i - x0) / 4.0));
            });
            Champ<TextBox>("txtSERDistorEntree").Text = "trame";
            Champ<TextBox>("txtSERDistorX1").Text = "5";
            Champ<TextBox>("txtSERDistorX2").Text = "40";
            Champ<TextBox>("txtSERDistorY1").Text = "1";
            Champ<TextBox>("txtSERDistorY2").Text = "60";

            Clic("btnSERDistorGo");

            Assert.InRange(double.Parse(Champ<TextBox>("txtSmileRadius").Text), 11.8, 12.2);
            Assert.InRange(double.Parse(Champ<TextBox>("txtSlantAngle").Text), 0.09, 0.11);
            Assert.InRange(double.Parse(Champ<TextBox>("txtSmileY").Text), 0.0038, 0.0042);
        }
    }
}
