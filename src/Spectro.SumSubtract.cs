/*
 * Runs batch operations on one-dimensional spectra: summing a numbered sequence into one profile,
 * summing it in fixed-size groups, copying a sequence under a new prefix, subtracting one
 * reference spectrum from each member of a sequence, and extracting an uncalibrated profile from a
 * 2-D image. Sequence files are named path + prefix + index (counting from 1) + either ".dat" or
 * Global.FITS, and each method checks that every file it needs exists before it loads any of them.
 * Each method creates its own Processing and FileIO, loads data through FileIO, and writes results
 * back through FileIO. The sum and subtract methods combine spectra with Processing.somme_spectre
 * and trim leading and trailing sentinel points before saving. Progress goes to the given TextBox,
 * and the message loop is pumped after each log line; failures return false, mostly after a
 * message box, and exceptions are caught and shown the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Spectro
    {
        /// <summary>
        /// Sums the .dat spectra entree1 … entreeN into one profile saved as path + sortie +
        /// ".dat". The save happens only at the end, so a missing or unreadable input returns false
        /// before anything is written.
        /// </summary>
        public bool AddSpectre2_dat(string path, string entree, string sortie, int nombre, bool flag_interpol, TextBox txtOut)
        {
            try
            {
                Processing proc = new Processing();
                FileIO fileIO = new FileIO();

                string fichier_out;
                // Checks that every input exists before loading any of them, so a gap in the
                // numbering stops the run at once. With nombre = 0 the loop does nothing, but the
                // later load of index "1" still runs.
                for (int i = 1; i <= nombre; i++)
                {
                    fichier_out = path + entree + i.ToString() + ".dat";
                    if (!File.Exists(fichier_out))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("File " + fichier_out + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        return false;
                    }
                }

                txtOut.Text += "Somme d'une séquence de spectres\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                // The work runs on the UI thread, so DoEvents lets the TextBox repaint between
                // steps. Setting SelectionStart to the end and calling ScrollToCaret keeps the
                // newest log line in view; the same three-line pattern follows every log message
                // below.
                Application.DoEvents();

                //-------------------------------
                // Somme des spectres
                //-------------------------------
                string nom = "";
                // charge le premier sepctre de la séquence
                double[,] y1 = new double[1, 1];
                // The first spectrum becomes the accumulator y1, and each later spectrum is summed
                // into it. The file name is built with the literal "1", which matches index 1 of
                // the check loop.
                fichier_out = path + entree + "1" + ".dat";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Chargement de :  " + fichier_out + " ...\r\n";
                }
                else
                {
                    txtOut.Text += "Load :  " + fichier_out + " ...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fileIO.ChargeSpectre(fichier_out, 2, ref y1))
                {
                    return false;
                }

                // A spectrum is a 2 x N array: row 0 is copied as the abscissa and row 1 holds the
                // values. GetLength(1) is N, the number of points.
                int iMax1 = y1.GetLength(1);


                // ajoute les autres spectres ...
                for (int i = 2; i <= nombre; i++)
                {
                    // charge le spectre
                    double[,] y2 = new double[1, 1];
                    nom = i.ToString();
                    fichier_out = path + entree + nom + ".dat";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Addition de :  " + fichier_out + " ...\r\n";
                    }
                    else
                    {
                        txtOut.Text += "Add :  " + fichier_out + " ...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fileIO.ChargeSpectre(fichier_out, 2, ref y2))
                    {
                        return false;
                    }
                    int iMax2 = y2.GetLength(1);

                    // Mode 0 is the sum mode here; the subtraction methods pass 1. y1 is read
                    // afterwards as the running total, and iMax1 is never updated, so the first
                    // spectrum's length bounds every addition and the trimming below.
                    proc.somme_spectre(y1, iMax1, y2, iMax2, 0, flag_interpol);

                }


                int iMin = 0;
                int iMax = 0;
                // Skips leading points whose value is below -31000, which marks them as empty.
                // Example: values [-32000, -32000, 5, 7, 9, -32000] give iMin = 2. The bound iMax1
                // - 1 keeps the index inside the array when every point is empty.
                for (; y1[1, iMin] < -31000.0 && iMin < iMax1 - 1; iMin++) ;
                int i3 = iMin;
                iMax = 0;
                // Counts the run of valid points that starts at iMin. The count stops at the first
                // value not above -31000, or when i3 reaches iMax1 - 1. In the example above this
                // gives iMax = 3 (indices 2..4).
                while (y1[1, i3] > -31000.0 && i3 < iMax1 - 1)
                {
                    i3 += 1;
                    iMax += 1;
                }
                // Copies both rows of the valid run into a new array that starts at index 0. If no
                // point is valid, iMax is 0 and an empty 2 x 0 array is saved.
                double[,] result1 = new double[2, iMax];
                i3 = 0;
                while (i3 < iMax)
                {
                    result1[0, i3] = y1[0, i3 + iMin];
                    result1[1, i3] = y1[1, i3 + iMin];
                    i3 += 1;
                }

                //-------------------------------
                // Sauvegarde
                //-------------------------------
                fichier_out = path + sortie + ".dat";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Sauvegarde de :  " + fichier_out + " ...\r\n";
                }
                else
                {
                    txtOut.Text += "Save :  " + fichier_out + " ...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Writes the trimmed sum. The "Ok." line below follows whatever this call returns.
                fileIO.SauveSpectre(fichier_out, result1);

                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (System.Exception e1)
            {
                // Any exception, such as an index error from arrays of mismatched sizes, is shown
                // in full and turned into a false return.
                MessageBox.Show("Erreur : " + e1);
                return false;
            }
        }

        /// <summary> 
        /// Ajoute un groupe de spectres
        /// </summary>
        public bool copyadd(string path, string entree, string sortie, int nbspectre, int nbadd, bool flag_interpol, TextBox txtOut)
        {
            // Sums a FITS sequence in consecutive groups of nbadd spectra and saves each complete
            // group as sortie1, sortie2, … . Example: nbspectre = 7 and nbadd = 3 give groups 1–3
            // → sortie1 and 4–6 → sortie2; spectrum 7 is loaded but not saved, because its group
            // is incomplete.
            try
            {
                Processing proc = new Processing();
                FileIO fileIO = new FileIO();

                string fichier_out;
                for (int i = 1; i <= nbspectre; i++)
                {
                    fichier_out = path + entree + i.ToString() + Global.FITS;
                    if (!File.Exists(fichier_out))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("File " + fichier_out + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        return false;
                    }
                }

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Somme par groupes d'une séquence de spectres...\r\n";
                }
                else
                {
                    txtOut.Text += "Sum by grouping a spectra sequence...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // A zero or negative group size is raised to 1. Without this the outer loop step
                // would never advance, and with 1 each spectrum is just trimmed and copied.
                if (nbadd <= 0) nbadd = 1;

                //-------------------------------
                // Somme des spectres
                //-------------------------------
                string nom = "";

                double[,] y1 = new double[1, 1];
                int Max1 = 0;
                int numero = 1;
                string dateUTC = "";
                double exptime = 0.0;
                // ajoute les spectres par groupe ...
                for (int i = 1; i <= nbspectre; i = i + nbadd)
                {
                    // The observation date and exposure are reset for each group. They are then
                    // rebuilt from the group's own files.
                    dateUTC = "";
                    exptime = 0.0;
                    int k;
                    // When the loop runs to the end, k finishes equal to nbadd. The break below
                    // leaves k smaller, and the save test later uses k to tell whether the group
                    // was complete.
                    for (k = 0; k < nbadd; k++)
                    {
                        int n = i + k;
                        // n goes past nbspectre only in the last group when nbspectre is not a
                        // multiple of nbadd.
                        if (n > nbspectre)
                        {
                            break;
                        }

                        // The first member of a group reloads y1, which replaces the previous
                        // group's sum. The group therefore starts from this file's data and its
                        // length Max1.
                        if (k == 0)
                        {
                            // charge le premier sepctre de la séquence
                            nom = n.ToString();
                            fichier_out = path + entree + nom + Global.FITS;
                            if (!fileIO.ChargeSpectreFits(fichier_out, ref y1))
                            {
                                return false;
                            }
                            Max1 = y1.GetLength(1);
                            // header_profil belongs to fileIO and is read right after each load.
                            // The date is captured from the group's first spectrum, and exptime
                            // starts from that spectrum's exposure.
                            dateUTC = fileIO.header_profil.date_obs;
                            exptime = fileIO.header_profil.exptime;
                        }
                        else
                        {
                            // charge le spectre courant
                            double[,] y2 = new double[1, 1];
                            nom = n.ToString();
                            fichier_out = path + entree + nom + Global.FITS;
                            if (!fileIO.ChargeSpectreFits(fichier_out, ref y2))
                            {
                                return false;
                            }
                            int iMax2 = y2.GetLength(1);
                            // Exposure times add up across the group. Example: three 300 s
                            // exposures give a saved exptime of 900 s.
                            exptime += fileIO.header_profil.exptime;

                            // Adds into y1 in mode 0. Max1 still comes from the group's first
                            // spectrum.
                            proc.somme_spectre(y1, Max1, y2, iMax2, 0, flag_interpol);
                        }
                    }


                    // Trims the group sum the same way as in AddSpectre2_dat: skip points below
                    // -31000, then count the run above -31000. This runs even for an incomplete
                    // group, whose result is then thrown away.
                    int deb = 0;
                    int Max = 0;
                    for (; y1[1, deb] < -31000.0 && deb < Max1 - 1; deb++) ;
                    int i3 = deb;
                    Max = 0;
                    while (y1[1, i3] > -31000.0 && i3 < Max1 - 1)
                    {
                        i3 += 1;
                        Max += 1;
                    }
                    double[,] result1 = new double[2, Max];
                    i3 = 0;
                    while (i3 < Max)
                    {
                        result1[0, i3] = y1[0, i3 + deb];
                        result1[1, i3] = y1[1, i3 + deb];
                        i3 += 1;
                    }

                    //-------------------------------
                    // Sauvegarde
                    //-------------------------------
                    if (k == nbadd)
                    {
                        // Output files are numbered by group (numero), not by input index.
                        fichier_out = path + sortie + numero.ToString() + Global.FITS;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text += "Sauvegarde de :  " + fichier_out + "\r\n";
                        }
                        else
                        {
                            txtOut.Text += "Save :  " + fichier_out + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        // Later loads in the group went through the same fileIO, so the first
                        // spectrum's date is written back before saving. The summed exposure
                        // replaces the last file's exposure.
                        fileIO.header_profil.date_obs = dateUTC;
                        fileIO.header_profil.exptime = exptime;
                        fileIO.SauveSpectreFits(fichier_out, result1);
                    }
                    // numero advances for every group, including a final incomplete one that was
                    // not saved.
                    numero += 1;

                }
                return true;
            }
            catch (System.Exception e1)
            {
                MessageBox.Show("Erreur : " + e1);
                return false;
            }
        }

        /// <summary>
        /// Copies the FITS sequence entree1…N to sortie1…N by loading and re-saving each spectrum
        /// through FileIO. Source files are left in place.
        /// </summary>
        public bool RenameProfils(string path, string entree, string sortie, int nombre, TextBox txtOut)
        {
            try
            {
                FileIO fileIO = new FileIO();
                for (int i = 1; i <= nombre; i++)
                {
                    string fichier_out = path + entree + i.ToString() + Global.FITS;
                    if (!File.Exists(fichier_out))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("File " + fichier_out + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        return false;
                    }
                }

                // Files are handled one at a time. A failed load or save returns false, leaving
                // earlier copies already written.
                for (int i = 1; i <= nombre; i++)
                {

                    double[,] y1 = new double[1, 1];

                    string fichier_orig = path + entree + i.ToString() + Global.FITS;
                    string fichier_dest = path + sortie + i.ToString() + Global.FITS;
                    // Both language branches write the same "source -----> destination" line.
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += fichier_orig + " ----->  " + fichier_dest + "\r\n";
                    }
                    else
                    {
                        txtOut.Text += fichier_orig + " ----->  " + fichier_dest + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fileIO.ChargeSpectreFits(fichier_orig, ref y1))
                    {
                        return false;
                    }
                    // Unlike the summing methods, this checks the save result and stops on
                    // failure.
                    if (!fileIO.SauveSpectreFits(fichier_dest, y1))
                    {
                        return false;
                    }

                }

                return true;
            }
            catch (System.Exception e1)
            {
                MessageBox.Show("Erreur : " + e1);
                return false;
            }
        }

        /// <summary>
        /// This is the FITS version of AddSpectre2_dat. Inputs are path + entree + i + Global.FITS,
        /// loaded with ChargeSpectreFits, and the sum is saved as path + sortie + Global.FITS.
        /// </summary>
        public bool AddSpectre2(string path, string entree, string sortie, int nombre, bool flag_interpol, TextBox txtOut)
        {
            try
            {
                Processing proc = new Processing();
                FileIO fileIO = new FileIO();

                string fichier_out;
                // All inputs are checked up front, so a missing file returns false before any file
                // is written.
                for (int i = 1; i <= nombre; i++)
                {
                    fichier_out = path + entree + i.ToString() + Global.FITS;
                    if (!File.Exists(fichier_out))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("File " + fichier_out + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        return false;
                    }
                }

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Somme d'une séquence de spectres...\r\n";
                }
                else
                {
                    txtOut.Text += "Sum of a spectra sequences...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                //-------------------------------
                // Somme des spectres
                //-------------------------------
                string nom = "";
                // charge le premier sepctre de la séquence
                double[,] y1 = new double[1, 1];
                fichier_out = path + entree + "1" + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Chargement de :  " + fichier_out + " ...\r\n";
                }
                else
                {
                    txtOut.Text += "Load :  " + fichier_out + " ...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Spectrum 1 is the accumulator. What ChargeSpectreFits leaves in
                // fileIO.header_profil is not changed here, unlike in copyadd.
                if (!fileIO.ChargeSpectreFits(fichier_out, ref y1))
                {
                    return false;
                }

                int iMax1 = y1.GetLength(1);


                // ajoute les autres spectres ...
                for (int i = 2; i <= nombre; i++)
                {
                    // charge le spectre
                    double[,] y2 = new double[1, 1];
                    nom = i.ToString();
                    fichier_out = path + entree + nom + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Addition de :  " + fichier_out + " ...\r\n";
                    }
                    else
                    {
                        txtOut.Text += "Add :  " + fichier_out + " ...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fileIO.ChargeSpectreFits(fichier_out, ref y2))
                    {
                        return false;
                    }
                    int iMax2 = y2.GetLength(1);

                    // Sum mode 0 into y1. The length of the first spectrum, iMax1, bounds every
                    // addition.
                    proc.somme_spectre(y1, iMax1, y2, iMax2, 0, flag_interpol);

                }


                int iMin = 0;
                int iMax = 0;
                // Same sentinel trimming as in AddSpectre2_dat: leading points below -31000 are
                // skipped, then the following run of points above -31000 is kept.
                for (; y1[1, iMin] < -31000.0 && iMin < iMax1 - 1; iMin++) ;
                int i3 = iMin;
                iMax = 0;
                while (y1[1, i3] > -31000.0 && i3 < iMax1 - 1)
                {
                    i3 += 1;
                    iMax += 1;
                }
                double[,] result1 = new double[2, iMax];
                i3 = 0;
                while (i3 < iMax)
                {
                    result1[0, i3] = y1[0, i3 + iMin];
                    result1[1, i3] = y1[1, i3 + iMin];
                    i3 += 1;
                }

                //-------------------------------
                // Sauvegarde
                //-------------------------------
                fichier_out = path + sortie + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Sauvegarde de :  " + fichier_out + " ...\r\n";
                }
                else
                {
                    txtOut.Text += "Save :  " + fichier_out + " ...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Saves the trimmed sum. The return value is not checked, so "Ok." is logged
                // either way.
                fileIO.SauveSpectreFits(fichier_out, result1);

                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (System.Exception e1)
            {
                // Exceptions are shown with their full text and reported as false.
                MessageBox.Show("Erreur : " + e1);
                return false;
            }
        }


        /// <summary>
        /// Subtracts one reference .dat spectrum (path + entree2 + ".dat") from each spectrum
        /// entree1 1…N and saves each result as sortie + i + ".dat". One output is written per
        /// input, in order.
        /// </summary>
        public bool SoustSpectre2_dat(string path, string entree1, string entree2, string sortie, int nombre, bool flag_interpol, TextBox txtOut)
        {
            try
            {
                Processing proc = new Processing();
                FileIO fileIO = new FileIO();

                string fichier_out;
                // The sequence files are checked first, then the single reference file. Both
                // checks finish before any file is read.
                for (int i = 1; i <= nombre; i++)
                {
                    fichier_out = path + entree1 + i.ToString() + ".dat";
                    if (!File.Exists(fichier_out))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("File " + fichier_out + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        return false;
                    }
                }
                string fichier_out2 = path + entree2 + ".dat";
                if (!File.Exists(fichier_out2))
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out2 + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("File " + fichier_out2 + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return false;
                }

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Soustraction d'un spectre à une séquence...\r\n";
                }
                else
                {
                    txtOut.Text += "Substract a spectrum to a sequence...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();


                //-------------------------------
                // Charge le spectre à soustraire
                //-------------------------------
                double[,] y1 = new double[1, 1];
                // The reference spectrum is loaded once and passed to every subtraction as the
                // second operand.
                fichier_out = path + entree2 + ".dat";
                // spec_stellaire only keeps the reference file name for the "file - reference" log
                // lines.
                string spec_stellaire = fichier_out;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Chargement de :  " + fichier_out + " ...\r\n";
                }
                else
                {
                    txtOut.Text += "Load :  " + fichier_out + " ...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!fileIO.ChargeSpectre(fichier_out, 2, ref y1))
                {
                    return false;
                }
                int iMax1 = y1.GetLength(1);

                //-------------------------------
                // Soustraction des spectres
                //-------------------------------
                string nom = "";
                // fait les soustractions
                for (int i = 1; i <= nombre; i++)
                {
                    // charge le spectre
                    double[,] y2 = new double[1, 1];
                    // Each sequence spectrum is loaded into a fresh y2, which receives the result.
                    // This y2 is what gets trimmed and saved.
                    nom = i.ToString();
                    fichier_out = path + entree1 + nom + ".dat";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Calcul de :  " + fichier_out + "  -  " + spec_stellaire + " ...\r\n";
                    }
                    else
                    {
                        txtOut.Text += "Compute :  " + fichier_out + "  -  " + spec_stellaire + " ...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!fileIO.ChargeSpectre(fichier_out, 2, ref y2))
                    {
                        return false;
                    }
                    int iMax2 = y2.GetLength(1);

                    // The operands are swapped compared with the summing methods (y2 first, y1
                    // second) and mode 1 is passed. Each result therefore comes from y2, the
                    // sequence member, combined with the reference y1.
                    proc.somme_spectre(y2, iMax2, y1, iMax1, 1, flag_interpol);

                    int iMin = 0;
                    int Max = 0;
                    // This trimming tests for exactly -32000, not "below -31000" as the summing
                    // methods do. A point such as -31500 is therefore kept here.
                    for (; y2[1, iMin] == -32000.0 && iMin < iMax2 - 1; iMin++) ;
                    int j = iMin;
                    Max = 0;
                    // Counts points that are not exactly -32000, stopping when j reaches iMax2 -
                    // 1. The resulting Max points starting at iMin are then copied to result1.
                    while (y2[1, j] != -32000.0 && j < iMax2 - 1)
                    {
                        j += 1;
                        Max += 1;
                    }
                    double[,] result1 = new double[2, Max];
                    j = 0;
                    while (j < Max)
                    {
                        result1[0, j] = y2[0, j + iMin];
                        result1[1, j] = y2[1, j + iMin];
                        j += 1;
                    }

                    //-------------------------------
                    // Sauvegarde
                    //-------------------------------
                    fichier_out = path + sortie + i.ToString() + ".dat";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Sauvegarde de :  " + fichier_out + " ...\r\n";
                    }
                    else
                    {
                        txtOut.Text += "Save :  " + fichier_out + " ...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Each result is saved as soon as it is computed. A later failure returns
                    // false with the earlier outputs already on disk.
                    fileIO.SauveSpectre(fichier_out, result1);

                }
                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (System.Exception e1)
            {
                MessageBox.Show("Erreur : " + e1);
                return false;
            }
        }

        /// <summary>
        /// This is the FITS version of SoustSpectre2_dat. Each spectrum entree1 1…N has the
        /// reference entree2 applied in mode 1 and is saved as sortie + i + Global.FITS.
        /// </summary>
        public bool SoustSpectre2(string path, string entree1, string entree2, string sortie, int nombre, bool flag_interpol, TextBox txtOut)
        {
            try
            {
                Processing proc = new Processing();
                FileIO fileIO = new FileIO();

                string fichier_out;
                // Every sequence file and the reference are checked before the first load. A
                // missing file therefore returns false before any output is written.
                for (int i = 1; i <= nombre; i++)
                {
                    fichier_out = path + entree1 + i.ToString() + Global.FITS;
                    if (!File.Exists(fichier_out))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("File " + fichier_out + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        return false;
                    }
                }
                string fichier_out2 = path + entree2 + Global.FITS;
                if (!File.Exists(fichier_out2))
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out2 + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("File " + fichier_out2 + " not found.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return false;
                }

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Soustraction d'un spectre à une séquence...\r\n";
                }
                else
                {
                    txtOut.Text += "Substract a spectrum to a sequence...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;

                txtOut.ScrollToCaret();
                Application.DoEvents();


                //-------------------------------
                // Charge le spectre à soustraire
                //-------------------------------
                double[,] y1 = new double[1, 1];
                fichier_out = path + entree2 + Global.FITS;
                string spec_stellaire = fichier_out;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Chargement de :  " + fichier_out + " ...\r\n";
                }
                else
                {
                    txtOut.Text += "Load :  " + fichier_out + " ...\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The reference is loaded once into y1. The loop reuses its length iMax1 for every
                // subtraction.
                if (!fileIO.ChargeSpectreFits(fichier_out, ref y1))
                {
                    return false;
                }
                int iMax1 = y1.GetLength(1);

                //-------------------------------
                // Soustraction des spectres
                //-------------------------------
                string nom = "";
                // fait les soustractions
                for (int i = 1; i <= nombre; i++)
                {
                    // charge le spectre
                    double[,] y2 = new double[1, 1];
                    nom = i.ToString();
                    fichier_out = path + entree1 + nom + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Calcul de :  " + fichier_out + "  -  " + spec_stellaire + " ...\r\n";
                    }
                    else
                    {
                        txtOut.Text += "Compute :  " + fichier_out + "  -  " + spec_stellaire + " ...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Each member loads into its own y2. fileIO.header_profil is not restored here
                    // before saving, unlike in copyadd.
                    if (!fileIO.ChargeSpectreFits(fichier_out, ref y2))
                    {
                        return false;
                    }
                    int iMax2 = y2.GetLength(1);

                    // y2 is the target and y1 the operand, in mode 1, matching SoustSpectre2_dat.
                    proc.somme_spectre(y2, iMax2, y1, iMax1, 1, flag_interpol);

                    int iMin = 0;
                    int Max = 0;
                    // Leading points equal to -32000 are skipped, and the run of points that
                    // follows and are not -32000 is kept, bounded by iMax2 - 1.
                    for (; y2[1, iMin] == -32000.0 && iMin < iMax2 - 1; iMin++) ;
                    int j = iMin;
                    Max = 0;
                    while (y2[1, j] != -32000.0 && j < iMax2 - 1)
                    {
                        j += 1;
                        Max += 1;
                    }
                    double[,] result1 = new double[2, Max];
                    j = 0;
                    while (j < Max)
                    {
                        result1[0, j] = y2[0, j + iMin];
                        result1[1, j] = y2[1, j + iMin];
                        j += 1;
                    }

                    //-------------------------------
                    // Sauvegarde
                    //-------------------------------
                    fichier_out = path + sortie + i.ToString() + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Sauvegarde de :  " + fichier_out + " ...\r\n";
                    }
                    else
                    {
                        txtOut.Text += "Save :  " + fichier_out + " ...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // One FITS result is saved per input index.
                    fileIO.SauveSpectreFits(fichier_out, result1);

                }
                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (System.Exception e1)
            {
                MessageBox.Show("Erreur : " + e1);
                return false;
            }
        }


        /// <summary>
        /// Extrait un profil (non calibré) après slant + smile + tilt
        /// </summary>
        public bool ExtractProfil(string path, string path_calib, string entree, string dark, string offset, double slant, double tilt, double radius_y, double radius_value, int pos_y, int BinHauteur, bool flag_interpol, string Sortie_Image, string sortie, int spectro_model, ref FITS_2D header, TextBox txtOut)
        {

            // Loads a 2-D FITS image, subtracts an optional offset frame and an optional dark
            // frame scaled by exposure, and straightens the image (slant or smile, then tilt). It
            // then saves the rectified image, sums a horizontal band of rows into a profile,
            // scales the profile so its largest value is 1, and saves it as .dat. header is filled
            // by the image load and written with the rectified image.
            try
            {
                //-------------------------------------------------------------
                // chargement des images
                // entrée + dark + offset
                //-------------------------------------------------------------
                Processing proc = new Processing();
                FileIO fileIO = new FileIO();
                // The IMAGE fields are set before LoadImage fills them. sh and sb are set to the
                // same values as for img_calib below.
                IMAGE img = new IMAGE();
                img.pic = null;
                img.date = null;
                img.imax = 0;
                img.jmax = 0;
                img.jd = 0.0;
                img.exposure = 0;
                img.sh = 4095;
                img.sb = 0;

                // image entrée
                string fichier_out = path + entree + Global.FITS;
                // This check and the two below show their messages in French whatever
                // Global.LANGUE is set to.
                if (!File.Exists(fichier_out))
                {
                    System.Windows.Forms.MessageBox.Show("Le fichier " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    return false;

                }
                // le fichier de dark est facultatif
                if (dark.Trim() != "")
                {
                    // Dark and offset names that are blank after trimming are treated as "not
                    // given" and are not checked.
                    fichier_out = path_calib + dark + Global.FITS;
                    if (!File.Exists(fichier_out))
                    {
                        System.Windows.Forms.MessageBox.Show("Le fichier de dark " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        return false;
                    }
                }
                // le fichier d'offset est facultatif
                if (offset.Trim() != "")
                {
                    fichier_out = path_calib + offset + Global.FITS;
                    if (!File.Exists(fichier_out))
                    {
                        System.Windows.Forms.MessageBox.Show("Le fichier d'offet " + fichier_out + " est introuvable.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        return false;
                    }
                }

                //-------------------------------
                // Extraction de la trace
                //-------------------------------
                txtOut.Text += "------------------------------------------\r\n";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Extraction d'un profil spectral... \r\n";
                }
                else
                {
                    txtOut.Text += "Extract spectral profile... \r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                fichier_out = path + entree + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Image d'entrée : " + fichier_out + "\r\n";
                }
                else
                {
                    txtOut.Text += "Input image : " + fichier_out + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // charge l'image de l'entrée
                if (!fileIO.LoadImage(fichier_out, ref img, ref header))
                {
                    return false;
                }
                // A zero exposure stops the run. The dark scaling below divides by exposure times,
                // and a header without EXPTIME also gives 0.
                if (img.exposure == 0.0)
                {
                    if (Global.LANGUE == "FR")
                    {
                        System.Windows.Forms.MessageBox.Show("Le temps de pose de l'image " + fichier_out + " est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("The exposure time of image " + fichier_out + " is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    return false;
                }

                // The input exposure is kept before img_calib is loaded, because it is the
                // numerator of the dark scale factor.
                double exposure = img.exposure;
                // mémorise l'image de l'entrée
                int[] pix = new int[img.pic.Length];
                int i;
                // pix is a working copy of the input pixels. The offset and dark are subtracted
                // from it, and it is copied back into img.pic before rectification.
                img.pic.CopyTo(pix, 0);
                // One IMAGE and one header are reused for both calibration frames. The dark load
                // overwrites the offset data, which has already been subtracted by then.
                IMAGE img_calib = new IMAGE();
                img_calib.sh = 4095;
                img_calib.sb = 0;
                FITS_2D header_calib = new FITS_2D();

                // soustrait l'offset
                if (offset != "")
                {
                    fichier_out = path_calib + offset + Global.FITS;
                    if (!fileIO.LoadImage(fichier_out, ref img_calib, ref header_calib))
                    {
                        return false;
                    }
                    // Pixels are matched by flat index over the calibration frame's length. The
                    // offset must therefore have the same layout as the input; a larger frame
                    // throws and is reported by the catch block.
                    for (i = 0; i < img_calib.pic.Length; i++)
                    {
                        pix[i] -= img_calib.pic[i];
                    }
                }

                // soustrait le dark
                if (dark != "")
                {
                    fichier_out = path_calib + dark + Global.FITS;
                    if (!fileIO.LoadImage(fichier_out, ref img_calib, ref header_calib))
                    {
                        return false;
                    }
                    // A dark with zero exposure stops the run, just like the input image.
                    if (img_calib.exposure == 0.0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            System.Windows.Forms.MessageBox.Show("Le temps de pose de l'image " + fichier_out + " est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("The exposure time of image " + fichier_out + " is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        return false;
                    }
                    double exptime = img_calib.exposure;
                    double coeff_exptime = 1;
                    if (exptime != 0.0)
                    {
                        // The dark is scaled to the input exposure. Example: a 60 s image with a
                        // 120 s dark gives coeff_exptime = 0.5, so a dark pixel of 200 subtracts
                        // 100.
                        coeff_exptime = exposure / exptime;
                    }

                    for (int j = 0; j < img_calib.pic.Length; j++)
                    {
                        // The cast truncates toward zero. Example: 0.5 × 3 = 1.5 subtracts 1.
                        pix[j] -= (int)(img_calib.pic[j] * coeff_exptime);
                    }
                }

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Coordonnée Y de la zone de binning : " + pos_y.ToString() + "\r\n";
                }
                else
                {
                    txtOut.Text += "Y-coordinate of binning zone : " + pos_y.ToString() + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Hauteur de la zone de binning : " + BinHauteur.ToString() + "\r\n";
                }
                else
                {
                    txtOut.Text += "Binning zone width : " + BinHauteur.ToString() + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // remet l'image d'entrée
                pix.CopyTo(img.pic, 0);

                // redressement
                if (spectro_model == 1)
                {
                    // With spectro_model 1 the slant is corrected around row pos_y. Any other
                    // model uses the smile correction, with radius_y cut to an integer row and
                    // radius_value passed unchanged.
                    proc.Slant22(ref img, pos_y, slant, true);
                }
                else
                {
                    int y0 = (int)radius_y;
                    double of = radius_value;
                    proc.Smile(ref img, y0, of, flag_interpol);
                }
                // The tilt is applied after the slant or smile correction, about the image's
                // horizontal middle (imax / 2, integer division).
                proc.Tilt(ref img, img.imax / 2, tilt);

                // sauve l'image rectifiée
                img.pic.CopyTo(pix, 0);
                fichier_out = path + Sortie_Image + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Sauvegarde de l'image rectifiée : " + fichier_out + "\r\n";
                }
                else
                {
                    txtOut.Text += "Sauve the rectified image : " + fichier_out + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The rectified image is written with the header read from the input. A write
                // failure returns false before any profile is extracted.
                if (!fileIO.writeFits32(fichier_out, img, header))
                {
                    return false;
                }
                Application.DoEvents();

                // The DoEvents call above lets a user's stop request set Form1.StopPgm. It is
                // checked only here, between saving the image and extracting the profile.
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text += "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }

                //-------------------------------
                // Somme des lignes : extraction du signal
                //-------------------------------
                int y1 = pos_y - BinHauteur / 2;
                // The band is centred on pos_y with half-height BinHauteur / 2 in integer
                // division. Example: pos_y = 300 and BinHauteur = 11 give y1 = 295 and y2 = 305;
                // BinHauteur = 10 gives the same bounds.
                int y2 = pos_y + BinHauteur / 2;
                // The profile has one value per column (img.imax), which l_add fills from rows
                // y1..y2.
                double[] y = new double[img.imax];
                proc.l_add(img, ref y, y1, y2);

                // normalisation
                double max = -20000;
                // The search for the peak starts from -20000, so any profile value above that
                // becomes the maximum.
                for (i = 0; i < y.Length; i++)
                {
                    if (y[i] > max)
                    {
                        max = y[i];
                    }
                }
                // Dividing by the peak makes the largest value 1 and keeps the shape. Under double
                // arithmetic a peak of 0 would give NaN or infinity.
                for (i = 0; i < y.Length; i++)
                {
                    y[i] = y[i] / max;
                }


                fichier_out = path + sortie + ".dat";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text += "Sauvegarde du profil : " + fichier_out + "  (spectre non calibré)\r\n";
                }
                else
                {
                    txtOut.Text += "Save the profile : " + fichier_out + "  (uncalibrated spectra)\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The profile is saved without calibration, as the log line says. Its return value
                // is not checked, so "Ok." is logged either way.
                fileIO.SauveRawSpec(fichier_out, y);

                txtOut.Text += "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (System.Exception e1)
            {
                // Any exception, for example from mismatched calibration frames, is shown in full
                // and returns false.
                MessageBox.Show("Erreur : " + e1);
                return false;
            }
        }

    }

}
