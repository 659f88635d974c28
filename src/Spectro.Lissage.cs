/*
 * Takes a two-column spectrum (wavelength, flux) and overwrites the flux inside fourteen fixed
 * wavelength windows with straight lines between each window's edges. It then smooths the whole
 * profile with a spline routine. The profile is changed in place through the ref array. A FileIO
 * object writes three snapshots next to path: the input (suffix "@"), the bridged profile ("@@")
 * and the smoothed profile ("@@@"), each as .dat and with the Global.FITS extension. Any exception
 * is shown in a message box and the method returns false.
 */
using System;


using System.Windows.Forms;

namespace dalsavan
{
    partial class Spectro
    {

        #region lisse un spectre
        /// <summary>
        /// Needs profil sorted by increasing wavelength in column 0, because each window is located
        /// by the first sample that exceeds its bound. lissage scales the spline parameter. Returns
        /// true once all six files are written.
        /// </summary>
        public bool lisse_spectre_A(String path, ref double[,] profil, double lissage)
        { // intercale des valeurs aux lacunes (raies 'absentes') ie une droite y/c interpol lin/

            try
            {
                // Window i runs from le[i] to lf[i], in the same units as column 0.
                int nbreKilO = 14;// nb de lacunes à combler 
                double[] le = new double[nbreKilO];
                double[] lf = new double[nbreKilO];

                int n_profil = profil.GetLength(0);

                MathLib obj = new MathLib();
                FileIO objfile = new FileIO();

                // FileIO saves from its own spectre buffer, so the profile is copied into that
                // buffer before every save.
                objfile.spectre = new double[n_profil, 2];
                //  recupere la profil actuel
                for (int h = 0; h < n_profil; h++)
                {
                    objfile.spectre[h, 0] = profil[h, 0];
                    objfile.spectre[h, 1] = profil[h, 1];
                }
                string filename = path + "@.dat";
                objfile.SauveSpectre(filename, n_profil);
                filename = path + "@" + Global.FITS;
                objfile.clear_header_profil();
                objfile.SauveSpectreFits(filename, n_profil);
                
                // comble les zones vides

                //comble les zone vide avec une droite entre le debut du trou et la fin du trou

                le[0] = 3760;
                lf[0] = 3783;
                le[1] = 3783;
                lf[1] = 3814;
                le[2] = 3815;
                lf[2] = 3860;
                le[3] = 3863;
                lf[3] = 3920;
                le[4] = 3940;
                lf[4] = 4000;
                le[5] = 4078;
                lf[5] = 4124;
                le[6] = 4295;
                lf[6] = 4375;
                le[7] = 4805;
                lf[7] = 4915;
                le[8] = 5826;
                lf[8] = 6061;
                le[9] = 6260;
                lf[9] = 6312;
                le[10] = 6450;
                lf[10] = 6644;
                le[11] = 6848;
                lf[11] = 7070;
                le[12] = 7129;
                lf[12] = 7400;
                le[13] = 7555;
                lf[13] = 7714;
                int i;
                int je;
                int jf;
                for (i = 0; i < nbreKilO; i++)
                {
                    // These defaults apply when no sample exceeds the bound: je points past the
                    // end and jf points to the last sample.
                    je = n_profil;
                    jf = n_profil - 1;
                    for (int j = 0; j < n_profil; j++)
                    {
                        // je is the first sample strictly above le[i] and becomes the left anchor.
                        if (profil[j, 0] > le[i]) { je = j; break; }
                    }
                    for (int j = 0; j < n_profil; j++)
                    {
                        // jf is the last sample not above lf[i]. If even the first sample exceeds
                        // lf[i], jf becomes -1.
                        if (profil[j, 0] > lf[i]) { jf = j - 1; break; }
                    }

                double l1;
                double f1;
                double l2;
                double f2;
                double pas;
                double lpas;
                int ipas;

                // This case is a window that runs past the end of the profile: je lies at least
                // two samples before the end and no sample exceeds lf[i].
                if ((je < (n_profil - 2)) && (jf >= (n_profil - 1)))
                { // la zone est dans le profil et jusqu'à la fin du profil : jf hors profil ms pas grave
                    // def du pt d'ancrage gauche
                    l1 = profil[je, 0];
                    f1 = profil[je, 1];
                    // def du pt d'ancrage droit
                    l2 = profil[n_profil - 1, 0];
                    // With no real right edge, the right anchor uses the last sample's wavelength
                    // and 0.985 times the left flux; for example, f1 = 2.0 gives f2 = 1.97.
                    f2 = 0.985 * f1;
                }
                else 
                    if ((je < 2) || (jf > n_profil - 2) || (jf == 0))
                    { continue; }
                    else {
                    // def du pt d'ancrage gauche
                        l1 = profil[je, 0];
                        // Reached only when the window starts at index 2 or later and ends before
                        // the last sample; every other window was skipped by the continue above.
                        f1 = profil[je, 1];
                    // def du pt d'ancrage droit
                    l2 = profil[jf, 0];
                    f2 = profil[jf, 1];
                    }

                // Samples je through jf-1 take their value from the line through (l1,f1) and
                // (l2,f2). The sample at jf keeps its own flux.
                pas = 0;
                // remplissage de la série avec les pts de la droite le l'intervalle le dans le profil
                for (ipas = je; ipas < jf; ipas++)
                {
                    lpas = profil[ipas, 0];
                    obj.interpol_2p(l1, f1, l2, f2, lpas, ref pas);
                    profil[ipas, 1] = pas;
                }
            }

                // Second snapshot: the profile after all windows are bridged and before smoothing.
                objfile.spectre = new double[n_profil, 2];
            for (int j = 0; j < n_profil; j++)
            {
                objfile.spectre[j, 0] = profil[j, 0];
                objfile.spectre[j, 1] = profil[j, 1];
            }
            string file = path + "@@.dat";
            objfile.SauveSpectre(file, n_profil);
            file = path + "@@" + Global.FITS;
            objfile.clear_header_profil();
            objfile.SauveSpectreFits(file, n_profil);
      
                // Lissage du spectre par interpolation cubique

                MathUtil mathutil = new MathUtil();

                double v = lissage/5;

                double lambdan = 0.0;

                // The spline routine is called with the index range 1..n_profil, so these arrays
                // are one element longer and slot 0 stays unused.
                double[] lambda_in = new double[n_profil + 1];
                double[] lambda_out = new double[n_profil + 1];
                double[] profil_in = new double[n_profil + 1];
                double[] profil_out = new double[n_profil + 1];
                double[] w = new double[n_profil + 1];
                
                // The parameter grows with both lissage and the sample count: lissage 10 with 5000
                // samples gives v = 2 and lambdan = 2*5000/25000 = 0.4.
                lambdan =v * n_profil / 25000;
                
                // Every sample gets weight 1 and is evaluated at its own wavelength, so the output
                // keeps the input's wavelength grid.
                for (int k = 0; k < n_profil; k++)
                {
                    lambda_in[k + 1] = profil[k, 0];
                    profil_in[k + 1] = profil[k, 1];
                    w[k + 1] = 1;
                    lambda_out[k + 1] = profil[k, 0];
                }
                // Apply the spline transform
      mathutil.interpol_spline(1, n_profil, lambda_in, profil_in, w, lambdan, n_profil, lambda_out, profil_out);
                
              // Copies the smoothed values for all but the last sample, which keeps its bridged
              // flux.
              for (int k = 0; k < n_profil-1; k++)
    {
   profil[k, 1] = profil_out[k+1];

                    }

// maintenant depose le profil nouveau
              for (int k = 0; k < n_profil; k++)
                {
                    objfile.spectre[k, 0] = profil[k, 0];
                    objfile.spectre[k, 1] = profil[k, 1];
                }
              // Third snapshot: the smoothed profile, which also stays in profil for the caller.
              filename = path + "@@@.dat";
              objfile.SauveSpectre(filename, n_profil);
              filename = path + "@@@" + Global.FITS;
              objfile.clear_header_profil();
              objfile.SauveSpectreFits(filename, n_profil);

                return true;
            }
            catch (Exception ex9)
            { MessageBox.Show("Erreur : " + ex9.Message); return false; }
        }
        #endregion

        
    }
}
