using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The profile tool windows and the save dialogs of Form1 (Fwhm, Shift, RemoveH2O, ...).
    /// WinForms needs a display: run under Xvfb (DISPLAY=:99).
    /// </summary>
    public class DialogTests2
    {
        private static T Champ<T>(object o, string nom)
        {
            return (T)o.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Shows the dialog modally, clicks the given buttons in order once it is on screen and
        /// returns what ShowDialog returned, as Form1 sees it.
        /// </summary>
        private static DialogResult Montrer(Form f, Action a)
        {
            f.Shown += (s, e) => a();
            return f.ShowDialog();
        }

        [Fact]
        public void SaveProfil_OK_hands_back_the_standard_name_the_format_and_the_overwrite_check()
        {
            SaveProfil f = new SaveProfil();
            f.Nom = "ancien";
            f.Nom2 = "_vega_20200101_750";
            f.Type = 1;
            f.FileExist = true;
            DialogResult res = Montrer(f, () =>
            {
                Champ<Button>(f, "btnNomStandard").PerformClick();
                Champ<Button>(f, "btnOK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, res);
            Assert.Equal("_vega_20200101_750", f.Nom);
            Assert.Equal(1, f.Type);
            Assert.True(f.FileExist);
        }

        [Fact]
        public void SaveProfil_without_a_standard_name_disables_its_button()
        {
            SaveProfil f = new SaveProfil();
            f.Nom2 = "";
            Assert.False(Champ<Button>(f, "btnNomStandard").Enabled);
        }

        [Fact]
        public void SaveImage_OK_hands_back_the_name_and_PNG_and_Annuler_cancels()
        {
            SaveImage f = new SaveImage();
            f.Nom = "m42";
            DialogResult res = Montrer(f, () =>
            {
                Champ<RadioButton>(f, "radioPNG").Checked = true;
                Champ<Button>(f, "btnOK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, res);
            Assert.Equal("m42", f.Nom);
            Assert.True(f.Image_Type);

            SaveImage g = new SaveImage();
            Assert.Equal(DialogResult.Cancel, Montrer(g, () => Champ<Button>(g, "btnAnnuler").PerformClick()));
            Assert.False(g.Image_Type);
        }

        [Fact]
        public void RemoveH2O_keeps_the_last_valid_maximum_when_the_box_does_not_parse()
        {
            // Form1 writes these maxima to the settings at exit without any check.
            RemoveH2O f = new RemoveH2O();
            f.FWHM_MAX = 2.0;
            TextBox max = Champ<TextBox>(f, "txtFwhmMax");
            max.Text = "abc";
            Assert.Equal(2.0, f.FWHM_MAX);
            max.Text = "4.5";
            Assert.Equal(4.5, f.FWHM_MAX);
        }

        [Fact]
        public void Profil_CreateWndPro_keeps_the_profile_as_it_was_when_copied()
        {
            double[,] courant = { { 6560.0, 1.0 }, { 6561.0, 2.0 } };
            Profil f = new Profil();
            f.CreateWndPro(courant, "copie");
            courant[1, 1] = 5.0;
            Assert.Equal(2.0, Champ<double[,]>(f, "m_profil")[1, 1]);
            Assert.Equal("copie", f.Text);

            // Copier with no profile loaded opens an empty window.
            Profil g = new Profil();
            g.CreateWndPro(null, "");
            Assert.Null(Champ<double[,]>(g, "m_profil"));
        }
    }
}
