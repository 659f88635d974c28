/*
 * Reads spectra from FITS files and derives linear polarisation spectra from them, sample by
 * sample: Stokes I, Q and U plus the degree P and an angle A. Each public method loads its inputs
 * one at a time through a single FileIO object whose spectre buffer every load overwrites, so each
 * input is copied into its own array before the next load. All inputs must have the same sample
 * count as the first. Outputs are written by refilling that buffer and calling SauveSpectreFits,
 * with every file read or written logged to the text box. Each method returns false on a missing
 * file, a failed load, a size mismatch or any exception, and true otherwise.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing2
    {

        /// <summary>
        /// Inputs P1..P4 are the spectra taken at 0, 45, 90 and 135 degrees, in the order of the
        /// polar_45 command's syntax, so Q = P1 - P3 and U = P2 - P4 (the French labels below give
        /// another order). Writes five spectra: I, Q, U, P and A.
        /// </summary>
        public bool l_polarisation_45(string path, string P1, string P2, string P3, string P4, TextBox txtOut)
        {
            //path pas de backslash a la fin
            //calcul polarisation lineaire 45°
            //entree en 4 fichiers
            //on en calcule 5 sorties
            //stockes I Q U P A
            //P le taux de polarisation
            //A l'angle de polarisation
            //
            //les 4 entrees sont polarisés à 0,90,45et 135
            
            try
            {
                // One FileIO instance serves as the shared buffer for every load and save in this
                // method; f.spectre holds column 0 (read back as the abscissa) and column 1 (the
                // value) of the spectrum last loaded or about to be saved.
                FileIO f = new FileIO();

                string Entree;
                double[,] stock0;
                double[,] stock1;
                double[,] stock2;
                double[,] stock3;

                // Sample count of the first input; every later input must match it, and it sizes
                // all result arrays and every save.
                int nbEchantillons = 0;

                // The name is appended to path with no separator, so any backslash must already be
                // part of P1 or path; Global.FITS supplies the extension.
                Entree = path + P1 + Global.FITS;
                if (!File.Exists(Entree))
                {
                    // This message is in French only, unlike the size-mismatch messages further
                    // down, and nothing has been written to disk yet at this point.
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                //**************************************************

                Int32 nbpt = 0;
                // The load sets nbpt through the ref argument and leaves the spectrum in
                // f.spectre; a non-zero return ends the method with false and no message from this
                // code.
                int r = f.ChargeSpectreFits(Entree, ref nbpt);
                if (r != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                // With the selection moved to the end of the text, this scrolls the log so the
                // line just appended stays visible.
                txtOut.ScrollToCaret();
                // Lets the window process pending messages, so the log repaints between steps of a
                // run that otherwise blocks the UI thread.
                System.Windows.Forms.Application.DoEvents();

                //stockage resultat 
                stock0 = new double[nbpt, 2];
                // Copying is needed because the next ChargeSpectreFits call overwrites f.spectre;
                // stock0 also keeps column 0, which later becomes the abscissa of every output.
                for (int i = 0; i < nbpt; i++)
                {
                    stock0[i, 0] = f.spectre[i, 0];
                    stock0[i, 1] = f.spectre[i, 1];
                }

                //nombre d'echantillons idem pour tous les spectres
                nbEchantillons = nbpt;

                //
                //pol 90
                //**************************************************
                Entree = path + P2 + Global.FITS;
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt2 = 0;
                // This second load replaces the first spectrum in f.spectre, which is why stock0
                // was filled beforehand.
                int r2 = f.ChargeSpectreFits(Entree, ref nbpt2);
                if (r2 != 0)
                {
                    return false;
                }

                //entree pb
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt2 != nbEchantillons)
                {
                    // Only the sample counts are compared; the column 0 values are not, so spectra
                    // of equal length are combined index by index whatever their abscissas.
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Returning here leaves no output on disk, since all saves come after the four
                    // inputs are loaded.
                    return false;
                }

                //stockage resultat si taille ok
                stock1 = new double[nbpt2, 2];
                // nbpt2 equals nbEchantillons at this point, so stock1 lines up index for index
                // with stock0.
                for (int i = 0; i < nbpt2; i++)
                {
                    stock1[i, 0] = f.spectre[i, 0];
                    stock1[i, 1] = f.spectre[i, 1];
                }

                ///////
                //pol 45
                Entree = path + P3 + Global.FITS;
                // Same sequence as for the first two inputs: check the file, load it, log it,
                // compare its size, then copy it out of the shared buffer.
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt3 = 0;
                int r3 = f.ChargeSpectreFits(Entree, ref nbpt3);
                if (r3 != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt3 != nbEchantillons)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                //stockage resultat si taille ok
                stock2 = new double[nbpt3, 2];
                // stock2 holds P3, which the calculation below subtracts from P1 to form Q.
                for (int i = 0; i < nbpt3; i++)
                {
                    stock2[i, 0] = f.spectre[i, 0];
                    stock2[i, 1] = f.spectre[i, 1];
                }

                ///////
                //pol 135
                Entree = path + P4 + Global.FITS;
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt4 = 0;
                int r4 = f.ChargeSpectreFits(Entree, ref nbpt4);
                if (r4 != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt4 != nbEchantillons)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                //stockage resultat si taille ok
                stock3 = new double[nbpt4, 2];
                // stock3 holds P4, which the calculation below subtracts from P2 to form U.
                for (int i = 0; i < nbpt4; i++)
                {
                    stock3[i, 0] = f.spectre[i, 0];
                    stock3[i, 1] = f.spectre[i, 1];
                }

                //calcul polar lineaire P et A
                double[] stockI = new double[nbEchantillons];
                // One value per sample for each of the five outputs; with zero samples these are
                // empty and the loops below do nothing.
                double[] stockQ = new double[nbEchantillons];
                double[] stockU = new double[nbEchantillons];
                double[] stockP = new double[nbEchantillons];
                double[] stockA = new double[nbEchantillons];

                // Only column 1 of each input is used here; column 0 is taken from stock0 alone
                // when saving.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    double stokesI = 0.5 * (stock0[i, 1] + stock1[i, 1] + stock2[i, 1] + stock3[i, 1]);
                    // Q = P1 - P3; with the example values, 10 - 4 = 6.
                    double stokesQ = stock0[i, 1] - stock2[i, 1];
                    // U = P2 - P4; with the example values, 6 - 4 = 2.
                    double stokesU = stock1[i, 1] - stock3[i, 1];

                    stockI[i] = stokesI;
                    stockQ[i] = stokesQ;
                    stockU[i] = stokesU;

                    // P = sqrt(Q*Q + U*U) / I; the example gives sqrt(40)/12 ≈ 0.527. With I = 0
                    // the division yields infinity or NaN rather than an exception, and that value
                    // is saved as is.
                    double polar = Math.Sqrt(stokesQ * stokesQ + stokesU * stokesU) / stokesI;

                    double pfactor = 0.0;
                    // Picks a quarter-turn offset from the signs: U>=0 and Q>=0 give 0, Q<0 with
                    // any U gives 1, U<0 and Q>=0 give 2. Every sign pair falls into one branch;
                    // for NaN inputs all tests fail and pfactor stays 0.
                    if (stokesU >= 0 && stokesQ >= 0)
                    { pfactor = 0.0; }
                    else if ((stokesU >= 0 && stokesQ <= 0) || (stokesU < 0 && stokesQ < 0))
                    { pfactor = 1.0; }
                    else if (stokesU <= 0 && stokesQ >= 0)
                    { pfactor = 2.0; }

                    //angle position
                    double ang = 0.5 * Math.Atan(stokesU / stokesQ) + pfactor * Math.PI / 2.0;

                    //degrés 0 a 180
                    ang = (ang * 180.0 /Math.PI);
                    // The half-arctangent plus offset lies between -45 and 225 degrees, so
                    // mirroring it about 180 and at most one shift below bring it into 0..180.
                    // Example Q=6, U=2: pfactor 0, 0.5*atan(1/3) ≈ 9.22 degrees, and 180 - 9.22 ≈
                    // 170.78.
                    ang = 180.0 - ang;
                    // Values above 180 come from a half-angle below zero, e.g. Q=-1, U=-1 gives
                    // 112.5 and then 180 - 112.5 = 67.5, so neither shift applies there.
                    if (ang > 180.0)
                    {
                        ang = ang - 180.0;
                    }
                    // Values below 0 come from a half-angle above 180; one shift of 180 is always
                    // enough given the range above.
                    if (ang < 0)
                    {
                        ang = ang + 180.0;
                    }
                    //orientation 
                    if (ang < 90.0)
                    {
                        // Folding values under 90 maps every finite result into 90..180. Example:
                        // 67.5 becomes 112.5, and Q=1, U=-1 (pfactor 2, half-angle 157.5, mirrored
                        // 22.5) becomes 157.5, the same angle as for Q=1, U=1. For Q=0 and U=0 the
                        // ratio U/Q is 0/0, so A is NaN.
                        ang = 180.0 - ang;
                    }
                    
                    // P and A are stored per sample; nothing here limits P to 0..1, because it
                    // depends on the measured values.
                    stockP[i] = polar;
                    stockA[i] = ang;
                }//fi boucle i

                //sauve stokesI
                string Sortie = path + "_stocke_i" + Global.FITS;
                // The output name is path plus a fixed suffix, so all five outputs go next to path
                // and replace files of the same name from an earlier run.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    // Column 0 is set only in this first output loop; the four later loops rewrite
                    // column 1 alone and rely on column 0 still holding stock0's values.
                    f.spectre[i, 0] = stock0[i, 0];
                    f.spectre[i, 1] = stockI[i];
                }//fi boucle
                // Outputs are saved one after another, so if a later save throws, the files
                // already written stay on disk while the method returns false.
                f.SauveSpectreFits(Sortie, nbEchantillons);

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 



                //sauve stokesQ
                Sortie = path + "_stocke_q" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockQ[i];
                }//fi boucle
                // The Q and U files hold raw differences of the inputs, not values divided by I.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 

                //sauve stokesU
                Sortie = path + "_stocke_u" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockU[i];
                }//fi boucle
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //
               

                //sauve P
                Sortie = path + "_polar_P" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockP[i];
                }//fi boucle
                // The P file holds the ratio computed in the loop above, one value per sample.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //

                //sauve A
                Sortie = path + "_polar_A" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockA[i];
                }//fi boucle
                // The A file holds the folded angle in degrees, so its values lie between 90 and
                // 180 except where they are NaN.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //
            }
            catch (Exception ex)
            {
                // Any exception from the loads, the arithmetic, the saves or the text box lands
                // here; the message shows only ex.Message, and files saved before the failure
                // remain.
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            // Reached only after all five outputs have been saved and logged.
            return true;
        }


        /// <summary>
        /// Same flow as l_polarisation_45 but with three inputs, so that Stokes I, Q and U come
        /// from three intensities instead of four; the outputs use the same five suffixes and
        /// therefore replace the files l_polarisation_45 writes for the same path.
        /// </summary>
        public bool l_polarisation_60(string path, string P1, string P2, string P3, TextBox txtOut)
        {
            //path pas de backslash a la fin
            //calcul polarisation lineaire 60°
            //entree en 3 fichiers
            //on en calcul 5 sorties polarisation
            //stockes I Q U P A
            //P le taux de polarisation
            //A l'angle de polarisation

            try
            {
                // As in the four-input method, this one buffer is overwritten by each load, so
                // every input is copied out before the next is read.
                FileIO f = new FileIO();

                string Entree;
                double[,] stock0;
                double[,] stock1;
                double[,] stock2;

                int nbEchantillons = 0;

                // P1 is the first input; it alone sets the sample count and supplies column 0 for
                // the outputs.
                Entree = path + P1 + Global.FITS;
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                //**************************************************

                Int32 nbpt = 0;
                int r = f.ChargeSpectreFits(Entree, ref nbpt);
                if (r != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //stockage resultat 
                stock0 = new double[nbpt, 2];
                // stock0 takes both columns because its column 0 is reused when saving.
                for (int i = 0; i < nbpt; i++)
                {
                    stock0[i, 0] = f.spectre[i, 0];
                    stock0[i, 1] = f.spectre[i, 1];
                }

                //nombre d'echantillons idem pour tous les spectres
                nbEchantillons = nbpt;

                //
                //orientation 2
                //**************************************************
                Entree = path + P2 + Global.FITS;
                // The second input follows the same check, load, log, size check and copy
                // sequence.
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt2 = 0;
                int r2 = f.ChargeSpectreFits(Entree, ref nbpt2);
                if (r2 != 0)
                {
                    return false;
                }

                //entree pb
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt2 != nbEchantillons)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                //stockage resultat si taille ok
                stock1 = new double[nbpt2, 2];
                // Copied only after the size check has passed, so stock1 has exactly
                // nbEchantillons entries.
                for (int i = 0; i < nbpt2; i++)
                {
                    stock1[i, 0] = f.spectre[i, 0];
                    stock1[i, 1] = f.spectre[i, 1];
                }

                ///////
                //orientation 3
                Entree = path + P3 + Global.FITS;
                // Third and last input; after it loads, f.spectre holds P3 until the output loops
                // overwrite it.
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt3 = 0;
                int r3 = f.ChargeSpectreFits(Entree, ref nbpt3);
                if (r3 != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt3 != nbEchantillons)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                //stockage resultat si taille ok
                stock2 = new double[nbpt3, 2];
                // After this copy all three inputs sit in stock0..stock2, and f.spectre is free
                // for use as the output buffer.
                for (int i = 0; i < nbpt3; i++)
                {
                    stock2[i, 0] = f.spectre[i, 0];
                    stock2[i, 1] = f.spectre[i, 1];
                }

                
                //calcul polar lineaire P et A
                double[] stockI = new double[nbEchantillons];
                double[] stockQ = new double[nbEchantillons];
                double[] stockU = new double[nbEchantillons];
                double[] stockP = new double[nbEchantillons];
                double[] stockA = new double[nbEchantillons];

                for (int i = 0; i < nbEchantillons; i++)
                {
                    // For intensities read as 0.5*(I + Q cos2t + U sin2t) at t = 0, 60 and 120
                    // degrees (P1, P2, P3 in that order), summing the three gives 1.5*I, hence the
                    // 2/3 factor. Example: P1=3, P2=2, P3=1 gives I = 2/3*6 = 4.
                    double stokesI = 2.0 / 3.0 * (stock0[i, 1] + stock1[i, 1] + stock2[i, 1]);
                    // The cos2t terms weight the inputs 1, -1/2, -1/2, so 2*P1 - P2 - P3 equals
                    // 1.5*Q. Example: 2/3*(6-2-1) = 2.
                    double stokesQ = 2.0 / 3.0 * ((2.0 * stock0[i, 1] - stock1[i, 1] - stock2[i, 1]));
                    // The sin2t terms at 60 and 120 degrees differ by sqrt(3), so P2 - P3 equals
                    // (sqrt(3)/2)*U. Example: 2/sqrt(3)*1 ≈ 1.155; swapping P2 and P3 flips the
                    // sign of U and so changes A.
                    double stokesU = 2.0 / Math.Sqrt(3.0) * ((stock1[i, 1] - stock2[i, 1]));

                    stockI[i] = stokesI;
                    stockQ[i] = stokesQ;
                    stockU[i] = stokesU;

                    // With the example, P = sqrt(4 + 1.333)/4 ≈ 0.577. Three equal inputs give Q =
                    // U = 0, so P = 0 and the angle below is NaN.
                    double polar = Math.Sqrt(stokesQ * stokesQ + stokesU * stokesU) / stokesI;

                    double pfactor = 0.0;
                    // The sign rules and offsets are the same as in the four-input method, so the
                    // angle follows the same convention.
                    if (stokesU >= 0 && stokesQ >= 0)
                    { pfactor = 0; }
                    else if ((stokesU >= 0 && stokesQ <= 0) || (stokesU < 0 && stokesQ < 0))
                    { pfactor = 1; }
                    else if (stokesU <= 0 && stokesQ >= 0)
                    { pfactor = 2; }

                    //angle position
                    double ang = 0.5 * Math.Atan(stokesU / stokesQ) + pfactor * Math.PI / 2.0;

                    //degrés 0 a 180
                    ang = (ang * 180.0 /Math.PI);
                    // Example Q=2, U≈1.155: pfactor 0, 0.5*atan(0.577) = 15 degrees, and 180 - 15
                    // = 165, which the checks below leave unchanged.
                    ang = 180.0 - ang;
                    if (ang > 180.0)
                    {
                        ang = ang - 180.0;
                    }
                    if (ang < 0)
                    {
                        ang = ang + 180.0;
                    }
                    //orientation 
                    if (ang < 90.0)
                    {
                        // As in the four-input method, this fold keeps every finite angle between
                        // 90 and 180.
                        ang = 180.0 - ang;
                    }

                    stockP[i] = polar;
                    stockA[i] = ang;
                }//fi boucle i

                //sauve stokesI
                string Sortie = path + "_stocke_i" + Global.FITS;
                // Column 0 again comes from the first input, written once here and kept through
                // the later saves.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 0] = stock0[i, 0];
                    f.spectre[i, 1] = stockI[i];
                }//fi boucle
                // The file names match those of l_polarisation_45, so running both on the same
                // path keeps only the latest set.
                f.SauveSpectreFits(Sortie, nbEchantillons);

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 

                //sauve stokesQ
                Sortie = path + "_stocke_q" + Global.FITS;
                // Q is saved with the 2/3 scaling applied, not as the raw combination of inputs.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockQ[i];
                }//fi boucle
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 

                //sauve stokesU
                Sortie = path + "_stocke_u" + Global.FITS;
                // U likewise carries the 2/sqrt(3) factor.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockU[i];
                }//fi boucle
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //
               

                //sauve P
                Sortie = path + "_polar_P" + Global.FITS;
                // P is the same ratio form as in the four-input method, so the two methods' P
                // outputs can be compared directly.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockP[i];
                }//fi boucle
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //

                //sauve A
                Sortie = path + "_polar_A" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockA[i];
                }//fi boucle
                // This save finishes the output set; the log then records it like the others.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //
            }
            catch (Exception ex)
            {
                // A failure at any step ends the run with false, and outputs written so far are
                // left in place.
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }//fin l_polarisation 60

        /// <summary>
        /// Takes ready-made Stokes I, Q and U spectra instead of raw intensities and writes four
        /// outputs: Q/I, U/I, P and A. These use the suffixes _stockes_Qn, _stockes_Un, _polar_p
        /// and _polar_a, so they do not share names with the I, Q, U outputs of the two methods
        /// above.
        /// </summary>
        public bool l_stockes(string path, string I, string Q, string U, TextBox txtOut)
        {
            //path pas de backslash a la fin
            //entree en 3 fichiers : stokes I, Q et U
            //sauvegarde stokes Q et U normalisés ainsi que P et A
            
            try
            {
                FileIO f = new FileIO();

                string Entree;
                double[,] stockI;
                double[,] stockQ;
                double[,] stockU;

                int nbEchantillons = 0;

                Entree = path + I + Global.FITS;
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                //**************************************************

                Int32 nbpt = 0;
                int r = f.ChargeSpectreFits(Entree, ref nbpt);
                if (r != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //stockage resultat 
                stockI = new double[nbpt, 2];
                // stockI is kept in full because both its columns are needed later.
                for (int i = 0; i < nbpt; i++)
                {
                    stockI[i, 0] = f.spectre[i, 0];
                    stockI[i, 1] = f.spectre[i, 1];
                }

                //nombre d'echantillons idem pour tous les spectres
                nbEchantillons = nbpt;

                //
                //stokes Q
                //**************************************************
                Entree = path + Q + Global.FITS;
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt2 = 0;
                int r2 = f.ChargeSpectreFits(Entree, ref nbpt2);
                if (r2 != 0)
                {
                    return false;
                }

                //entree pb
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt2 != nbEchantillons)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                //stockage resultat si taille ok
                stockQ = new double[nbpt2, 2];
                for (int i = 0; i < nbpt2; i++)
                {
                    stockQ[i, 0] = f.spectre[i, 0];
                    stockQ[i, 1] = f.spectre[i, 1];
                }

                ///////
                //stokes U
                Entree = path + U + Global.FITS;
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt3 = 0;
                int r3 = f.ChargeSpectreFits(Entree, ref nbpt3);
                if (r3 != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt3 != nbEchantillons)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                //stockage resultat si taille ok
                stockU = new double[nbpt3, 2];
                // After this copy the three Stokes spectra are held locally and f.spectre can be
                // refilled for output.
                for (int i = 0; i < nbpt3; i++)
                {
                    stockU[i, 0] = f.spectre[i, 0];
                    stockU[i, 1] = f.spectre[i, 1];
                }

                //calcul polar lineaire P et A
                double[] stockQn = new double[nbEchantillons];
                double[] stockUn = new double[nbEchantillons];
                double[] stockP = new double[nbEchantillons];
                double[] stockA = new double[nbEchantillons];

                // The angle uses only Q and U, so it does not depend on I; P and the normalised
                // values do.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    double stokesI = stockI[i, 1];
                    double stokesQ = stockQ[i, 1];
                    double stokesU = stockU[i, 1];

                    // Same P as the intensity-based methods compute from their own I, Q and U.
                    // Example I=4, Q=2, U≈1.155 gives P ≈ 0.577 and, below, A = 165.
                    double polar = Math.Sqrt(stokesQ * stokesQ + stokesU * stokesU) / stokesI;

                    double pfactor = 0.0;
                    if (stokesU >= 0 && stokesQ >= 0)
                    { pfactor = 0; }
                    else if ((stokesU >= 0 && stokesQ <= 0) || (stokesU < 0 && stokesQ < 0))
                    { pfactor = 1; }
                    else if (stokesU <= 0 && stokesQ >= 0)
                    { pfactor = 2; }

                    //angle position
                    double ang = 0.5 * Math.Atan(stokesU / stokesQ) + pfactor * Math.PI / 2.0;

                    //degrés 0 a 180
                    ang = (ang * 180.0 /Math.PI);
                    ang = 180.0 - ang;
                    if (ang > 180.0)
                    {
                        ang = ang - 180.0;
                    }
                    if (ang < 0)
                    {
                        ang = ang + 180.0;
                    }
                    //orientation 
                    if (ang < 90.0)
                    {
                        ang = 180.0 - ang;
                    }


                    stockP[i] = polar;
                    stockA[i] = ang;
                    stockQn[i] = stokesQ / stokesI;
                    stockUn[i] = stokesU / stokesI;

                }//fi boucle i

                //sauve stokesQn
                string Sortie = path + "_stockes_Qn" + Global.FITS;
                // Column 0 is set from stockI only in this first loop; the next three saves reuse
                // it.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 0] = stockI[i, 0];
                    f.spectre[i, 1] = stockQn[i];
                }//fi boucle
                // Qn is written before Un, P and A; a failure partway through leaves the earlier
                // files in place.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 

                //sauve stokesUn
                Sortie = path + "_stockes_Un" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockUn[i];
                }//fi boucle
                // Un is saved on the same abscissa as Qn.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 

                //sauve P
                Sortie = path + "_polar_p" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockP[i];
                }//fi boucle
                // These two file names are the same as the ones l_stockes2 writes, so running
                // either method on the same path replaces the other's P and A.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //

                //sauve A
                Sortie = path + "_polar_a" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockA[i];
                }//fi boucle
                // Last save of this method; A is in degrees and lies between 90 and 180 for finite
                // Q and U.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }//fin l_stockes

        /// <summary>
        /// Works from already normalised Q/I and U/I spectra, such as the Qn and Un files l_stockes
        /// writes, and saves only P and A.
        /// </summary>
        public bool l_stockes2(string path, string Qn, string Un, TextBox txtOut)
        {
            //path pas de backslash a la fin
            //calcul P et A polarisation lineaire
            //entree en 2 fichiers : stokes Q et U "normalisés"
            //sortie deux fichiers de angle et polar linéaires
            
            try
            {
                FileIO f = new FileIO();

                string Entree;
                double[,] stockQn;
                double[,] stockUn;

                int nbEchantillons = 0;

                // Qn is loaded first and fixes the sample count that Un must match.
                Entree = path + Qn + Global.FITS;
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                //**************************************************

                Int32 nbpt = 0;
                int r = f.ChargeSpectreFits(Entree, ref nbpt);
                if (r != 0)
                {
                    return false;
                }
                //entree pb

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //nombre d'echantillons idem pour tous les spectres
                nbEchantillons = nbpt;

                //stockage resultat 
                stockQn = new double[nbpt, 2];
                // stockQn keeps column 0, but this method never writes it back to the output
                // buffer.
                for (int i = 0; i < nbpt; i++)
                {
                    stockQn[i, 0] = f.spectre[i, 0];
                    stockQn[i, 1] = f.spectre[i, 1];
                }

                //
                //stokes U
                //**************************************************
                Entree = path + Un + Global.FITS;
                // After this load f.spectre holds Un, and its column 0 is what the outputs will
                // carry.
                if (!File.Exists(Entree))
                {
                    MessageBox.Show("Erreur : le fichier " + Entree + " n'est pas trouvé.");
                    return false;
                }
                Int32 nbpt2 = 0;
                int r2 = f.ChargeSpectreFits(Entree, ref nbpt2);
                if (r2 != 0)
                {
                    return false;
                }

                //entree pb
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + Entree + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Input spectrum: " + Entree + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                //controle entrées coherentes !!
                if (nbpt2 != nbEchantillons)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Taille non homogène des fichiers d'entrée.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Non homegeneous input files size.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                //stockage resultat si taille ok
                stockUn = new double[nbpt2, 2];
                // Only column 1 of stockUn is used below; the copy of column 0 is not read again.
                for (int i = 0; i < nbpt2; i++)
                {
                    stockUn[i, 0] = f.spectre[i, 0];
                    stockUn[i, 1] = f.spectre[i, 1];
                }

                //calcul polar lineaire P et A
                double[] stockP = new double[nbEchantillons];
                double[] stockA = new double[nbEchantillons];

                // Both inputs are already ratios to I, so no intensity is needed in this loop.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    double stokesQ = stockQn[i, 1];
                    double stokesU = stockUn[i, 1];

                    double polar = Math.Sqrt(stokesQ * stokesQ + stokesU * stokesU);

                    double pfactor = 0.0;
                    // Same sign rules as the other methods; because the angle depends only on U/Q,
                    // normalised inputs give the same A as raw Q and U with positive I.
                    if (stokesU >= 0 && stokesQ >= 0)
                    { pfactor = 0; }
                    else if ((stokesU >= 0 && stokesQ <= 0) || (stokesU < 0 && stokesQ < 0))
                    { pfactor = 1; }
                    else if (stokesU <= 0 && stokesQ >= 0)
                    { pfactor = 2; }

                    //angle position
                    double ang = 0.5 * Math.Atan(stokesU / stokesQ) + pfactor * Math.PI / 2.0;

                    //degrés 0 a 180
                    ang = (ang * 180.0 /Math.PI);
                    ang = 180.0 - ang;
                    if (ang > 180.0)
                    {
                        ang = ang - 180.0;
                    }
                    if (ang < 0)
                    {
                        ang = ang + 180.0;
                    }
                    //orientation 
                    if (ang < 90.0)
                    {
                        ang = 180.0 - ang;
                    }


                    // With the example inputs, A = 165, the same angle l_stockes gives for the
                    // unnormalised values.
                    stockP[i] = polar;
                    stockA[i] = ang;

                }//fi boucle i

                //sauve P
                string Sortie = path + "_polar_p" + Global.FITS;
                // Only column 1 is replaced, so column 0 of both outputs keeps what the Un load
                // left in f.spectre, not Qn's column 0.
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockP[i];
                }//fi boucle
                f.SauveSpectreFits(Sortie, nbEchantillons);
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //

                //sauve A
                Sortie = path + "_polar_a" + Global.FITS;
                for (int i = 0; i < nbEchantillons; i++)
                {
                    f.spectre[i, 1] = stockA[i];
                }//fi boucle
                // Second and last output; like the P save, it relies on f.spectre still holding
                // Un's column 0.
                f.SauveSpectreFits(Sortie, nbEchantillons);
                
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + Sortie + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Output spectrum: " + Sortie + "\r\n";
                }
                //Log
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents(); 
                //
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            // True means both outputs were saved and logged without an exception.
            return true;
        }//fin l_stockes2








    }
}
