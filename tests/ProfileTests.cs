using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// Profile tools of the Profil tab (load, shift, normalise, crop, save), through Form1's
    /// buttons and the tool windows they open.
    /// </summary>
    public class ProfileTests : Poste
    {
        /// <summary>
        /// Saves the current profile as FITS with "Enregistrer profil": in the modal window, types
        /// nom, or takes the standard name when nom is null, and clicks OK.
        /// </summary>
        private void Enregistrer(string nom)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form w in Application.OpenForms)
                    if (w is SaveProfil)
                    {
                        t.Stop();
                        Champ<RadioButton>(w, "radioFITS").Checked = true;
                        if (nom == null) Clic(Champ<Button>(w, "btnNomStandard"));
                        else Champ<TextBox>(w, "txtNom").Text = nom;
                        Clic(Champ<Button>(w, "btnOK"));
                        return;
                    }
            };
            t.Start();
            Clic("btnSaveProfil");
            t.Dispose();
        }

        [Fact]
        public void Shifted_normalised_cropped_profile_is_saved_under_its_standard_name()
        {
            // 100 + (lambda - 6500) at 6500, 6501 ... 6600 A.
            EcrireProfil("p", 101, 6500, 1, l => 100 + (l - 6500));
            ChargerProfil("p");

            Clic("btn_Shift");
            Shift s = Champ<Shift>("frm_shift");
            Champ<RadioButton>(s, "radioAngstrom").Checked = true;
            Champ<TextBox>(s, "txtShift").Text = "2";
            Clic(Champ<Button>(s, "btn_Appliquer"));
            Clic("btn_Shift");
            // Now 98 + (lambda - 6500); the mean over 6540..6560 is 148.
            Clic("btn_Normalisation2");
            Normalisation2 n = Champ<Normalisation2>("frm_normalise2");
            Champ<TextBox>(n, "txtLambda1").Text = "6560.5";
            Champ<TextBox>(n, "txtLambda2").Text = "6539.5";
            Clic(Champ<Button>(n, "btnNormaliser"));
            Clic(Champ<Button>(n, "btnFermer"));

            Clic("btn_Decouper");
            Decouper d = Champ<Decouper>("frm_decouper");
            Champ<TextBox>(d, "txtW1").Text = "6510.5";
            Champ<TextBox>(d, "txtW2").Text = "6590.5";
            Clic(Champ<Button>(d, "btnDecouper"));
            // Kept: 6511 ... 6590 A, each (98 + lambda - 6500) / 148.

            // Object "test" observed 2024-05-01 at 22:00, that is day fraction .917.
            Enregistrer(null);
            double[,] r = LireProfil("_test_20240501_917");
            Assert.Equal(80, r.GetLength(0));
            for (int k = 0; k < 80; k++)
            {
                Assert.Equal(6511 + k, r[k, 0], 6);
                Assert.Equal((109 + k) / 148.0, r[k, 1], 5);
            }
        }

        /// <summary>Double-clicks the plot at its point x as the user does (the cursor is moved there first).</summary>
        private void DoubleClicPlot(int x)
        {
            Control plot = Champ<Control>("picPlot3");
            Cursor.Position = plot.PointToScreen(new System.Drawing.Point(x, plot.Height / 2));
            DoubleClic(plot);
        }

        [Fact]
        public void Crop_to_a_single_pixel_keeps_the_dispersion_step()
        {
            // By the window: 6510.2 to 6510.7 A keeps only 6510.5 A.
            EcrireProfil("p", 101, 6500, 0.5, l => l - 6000);
            ChargerProfil("p");
            Clic("btn_Decouper");
            Decouper d = Champ<Decouper>("frm_decouper");
            Champ<TextBox>(d, "txtW1").Text = "6510.2";
            Champ<TextBox>(d, "txtW2").Text = "6510.7";
            Clic(Champ<Button>(d, "btnDecouper"));
            Assert.Equal(new[] { 6510.5, 510.5 }, Champ<double[,]>("profil_courant").Cast<double>());
            Assert.Equal(0.5, Champ<FITS>("header_courant").cdelt1);

            // By two double-clicks on the same point of the plot.
            ChargerProfil("p");
            Clic("btn_Decouper");
            DoubleClicPlot(40);
            DoubleClicPlot(40);
            Assert.Equal(1, Champ<double[,]>("profil_courant").GetLength(0));
            Assert.Equal(0.5, Champ<FITS>("header_courant").cdelt1);
            Assert.Empty(Messages);
        }

        [Fact]
        public void Continuum_fitted_by_a_polynomial_divides_out_to_one()
        {
            Func<double, double> continuum = l => 50 + 0.3 * (l - 6000) - 0.002 * (l - 6000) * (l - 6000);
            EcrireProfil("c", 101, 6000, 2, continuum);
            ChargerProfil("c");
            Clic("btn_Normalisation");
            Normalisation n = Champ<Normalisation>("frm_normalise");
            Champ<TextBox>(n, "txtOrdre").Text = "2";
            Clic(Champ<Button>(n, "btnAuto"));
            Clic(Champ<Button>(n, "btnNormaliser"));
            Clic(Champ<Button>(n, "btnOK"));
            Enregistrer("norme");

            double[,] r = LireProfil("norme");
            for (int k = 0; k < 101; k++)
                Assert.Equal(1.0, r[k, 1], 4);
            // The fitted continuum is also written as @fit.dat in the working folder.
            string[] fit = File.ReadAllLines(Path.Combine(dir, "@fit.dat"));
            Assert.Equal(continuum(6100), double.Parse(fit[50].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)[1]), 3);
        }
    }
}
