/*
 * Runs the LISA spectrograph assistant steps for the main form: averaging a numbered image series,
 * building a flat from a numbered series, computing the instrumental spectral response, and
 * filling in or counting the names shown in the two assistant windows. Every step reads the
 * working directory from txtPath and adds a trailing backslash. Numbered files are found as
 * directory + generic name + index + Global.FITS, with the index starting at 1. The long steps
 * disable the assistant buttons while they run and enable them again on every way out. The
 * response step chains its work through shared form state: it saves a clipped reference as 0.dat,
 * runs the general processing, loads the result, divides it by 0.dat through NomMathDiv, crops it,
 * smooths it and saves it as a FITS file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Averages the series named in frm_assistant_LISA1. The method checks the working
        /// directory, the image count and that every numbered file exists, then passes everything
        /// to Processing.ComputeMoyenne. Every validation failure shows a message and returns
        /// before any processing starts.
        /// </summary>
        public void LISA_moyenne()
        {
            try
            {
                // param is a struct local that is never created with new, so the compiler requires
                // every field, including path and path_calib below, to be assigned before param is
                // passed on. A field added to PARAM needs an assignment here.
                PARAM param;
                param.wide_y = 30;
                param.pos_y = 500;
                param.coef_dark = 1.0;
                param.slant = 0.0;
                param.tilt = 0.0;
                param.lambda1 = 0.0;
                param.lambda2 = 0.0;
                param.radius = 0.0;

                // Path
                string path = txtPath.Text.Trim();
                // This message is always in French, whatever Global.LANGUE is set to.
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                // The path is known to be non-empty here, so reading its last character is safe.
                // Adding the backslash lets later concatenations form subpaths, e.g. "C:\obs"
                // becomes "C:\obs\" and "C:\obs\calib".
                if (path.Substring(path.Length - 1, 1) != "\\")
                {
                    path = path + "\\";
                }
                param.path = path;
                // Calibration files come from a "calib" subfolder when one exists; otherwise they
                // come from the working directory itself.
                if (Directory.Exists(path + "calib"))
                {
                    param.path_calib = path + "calib" + "\\";
                }
                else
                {
                    param.path_calib = path;
                }

                // ON DEBUTE ICI
                string gen_moyenne = path + frm_assistant_LISA1.GEN_MOYENNE;
                // ComputeMoyenne receives the generic prefix and the output name as full paths
                // under the working directory.
                string out_moyenne = path + frm_assistant_LISA1.OUT_MOYENNE;
                int nb_moyenne;
                // A count that is not numeric and a count below 1 get the same message, so a value
                // of 0 is rejected like a non-number.
                bool ok = int.TryParse(frm_assistant_LISA1.NB_MOYENNE, out nb_moyenne);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                if (nb_moyenne < 1)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                // Every file from 1 to the count must exist before any work begins. With generic
                // "m-", a count of 3 and Global.FITS ".fits", the files checked are m-1.fits,
                // m-2.fits and m-3.fits. The first missing file stops the run.
                for (int i = 1; i <= nb_moyenne; i++)
                {
                    string f = path + frm_assistant_LISA1.GEN_MOYENNE.Trim() + i.ToString() + Global.FITS;
                    if (!File.Exists(f))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le fichier " + f + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("File " + f + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return;
                    }
                }

                // The four assistant buttons are switched off so the user cannot start another
                // step or close the window during the synchronous call.
                Processing p = new Processing();
                frm_assistant_LISA1.BTN_LISA_ETALONNAGE = false;
                frm_assistant_LISA1.BTN_LISA_MOYENNE = false;
                frm_assistant_LISA1.BTN_LISA_NOM_AUTO = false;
                frm_assistant_LISA1.BTN_FERMER = false;
                // header_2D_courant is passed by ref, so ComputeMoyenne can replace the form's
                // current 2D header. flag_crop and the BOXOUT log box are passed through
                // unchanged.
                p.ComputeMoyenne(gen_moyenne, out_moyenne, nb_moyenne, param, ref header_2D_courant, flag_crop, frm_assistant_LISA1.BOXOUT);
                frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                frm_assistant_LISA1.BTN_FERMER = true;
            }
            catch (Exception ex)
            {
                // Concatenating the exception shows its full ToString text, stack trace included.
                MessageBox.Show("Erreur : " + ex, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The finally block also runs after the validation returns and after an exception,
                // so the buttons end up enabled however the method exits.
                frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                frm_assistant_LISA1.BTN_FERMER = true;
            }
        }

        /// <summary>
        /// Shows the second assistant and disables its launcher button so the window is not opened
        /// twice. Fermer_AssistantLISA2 reverses both changes.
        /// </summary>
        void btnAssistantLISA2_Click(object sender, EventArgs e)
        {
            // Show the Form 
            frm_assistant_LISA2.Show();
            btnAssistantLISA2.Enabled = false;
        }

        /// <summary>
        /// Hides the second assistant rather than disposing it, so the same instance and its field
        /// values are reused the next time it opens.
        /// </summary>
        public void Fermer_AssistantLISA2()
        {
            frm_assistant_LISA2.Hide();
            btnAssistantLISA2.Enabled = true;
            btnAssistantLISA2.Visible = true;
        }

        /// <summary>
        /// Builds the instrumental response. The method validates the inputs and clips the
        /// reference spectrum to a wavelength window, then saves it as path\0.dat. It runs the
        /// general processing, loads the result, divides it by 0.dat, crops it to the common range,
        /// smooths it and saves it as LISA_REPONSE + Global.FITS. At the end the saved file is
        /// shown and its name is written to txtProReponse. Any failure after the buttons are
        /// disabled re-enables them and restores the cursor.
        /// </summary>
        public void LISA_Reponse()
        {
            try
            {
                // ultra_violet_limit is the upper wavelength bound used with the fixed lower bound
                // 3600 when the reference spectrum is clipped. Models at combo index 4 or 5 get
                // the wider bound.
                double ultra_violet_limit = 7600;
                if ((comboModel.SelectedIndex == 4) || (comboModel.SelectedIndex == 5))
                {
                    ultra_violet_limit = 8700;
                }

                // Path
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != "\\")
                {
                    path = path + "\\";
                }

                // The database folder must be given and is normalized with a trailing backslash in
                // the same way as the working path.
                string database = txtDataBase.Text.Trim();
                if (database == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de la base de travail n'est pas fourni.");
                    return;
                }
                if (database.Substring(database.Length - 1, 1) != "\\")
                {
                    database = database + "\\";
                }

                if (frm_assistant_LISA2.NOM_ETALON.Trim() == "")
                {
                    Cursor = Cursors.Default;
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Fournir le nom du fichier de référence spectrale.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Give the name of reference spectrum file.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                // The reference name is split into directory, base name and extension. A name with
                // no directory is resolved in the working directory. For example, "vega.dat" with
                // path "C:\obs\" gives "C:\obs\vega" and the text format, while "D:\ref\star.fits"
                // gives "D:\ref\star" and the FITS format.
                string refer_ext = Path.GetExtension(frm_assistant_LISA2.NOM_ETALON.Trim());
                string no_extension = Path.GetFileNameWithoutExtension(frm_assistant_LISA2.NOM_ETALON.Trim());
                string dir = Path.GetDirectoryName(frm_assistant_LISA2.NOM_ETALON.Trim());
                string dirFile = (string.IsNullOrEmpty(dir) ? path.TrimEnd('\\') : dir) + "\\" + no_extension;
                string refer = dirFile;
                bool estFITS;
                // Only ".dat" (in any letter case) selects the text reader. Any other extension,
                // including none, is read as FITS. This matters because GetNomEtalon stores the
                // name without its extension.
                if (refer_ext.ToLower() == ".dat")
                {
                    estFITS = false;
                }
                else
                {
                    estFITS = true;
                }

                if (frm_assistant_LISA2.LISA_REPONSE.Trim() == "")
                {
                    Cursor = Cursors.Default;
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Fournir un nom valide pour le fichier de réponse spectrale instrumentale à calculer.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Give a valid name for the instrumental spectral response file to be computed.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                if (txtOutObjet.Text.Trim() == "")
                {
                    Cursor = Cursors.Default;
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le nom de l'objet n'est pas défini dans l'onglet \"Général\".", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("The object name is not defined in \"General\" tab.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                double val_lissage;
                try
                {
                    // Double.Parse uses the current culture's number format. Any parse failure
                    // ends the run with the smoothing message.
                    val_lissage = Double.Parse(frm_assistant_LISA2.LISSAGE.Trim());
                }
                catch (Exception)
                {
                    Cursor = Cursors.Default;
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coefficient de lissage incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("The smoothing coefficient is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                if (txtProFlat.Text.Trim() != "")
                {
                    // A flat-field is optional, but when one is named it must exist as a FITS file
                    // in the working directory.
                    string referFlat = path + txtProFlat.Text.Trim() + Global.FITS;
                    if (!File.Exists(referFlat))
                    {
                        Cursor = Cursors.Default;
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le fichier flat-field " + referFlat + " est introuvable (voir l'onglet \"Général\").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("The flat-field file " + referFlat + " is not found (see \"General\" tab).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return;
                    }
                }

                if (!chkEtalonnageSpectral.Checked)
                {
                    // The response is only computed when spectral calibration is enabled in the
                    // General tab.
                    Cursor = Cursors.Default;
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Vous devez sélectionner l'option \"Faire l'étalonnage spectral\" depuis l'onglet \"Général\".", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("You have to select the \"Make spectral calibration\" option from \"General\" tab.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                FitsUtil fit = new FitsUtil();
                FileIO profil = new FileIO();
                int np = 0;
                string strReferFile;
                string strReferFileWithExtension;

                if (estFITS == true)
                {
                    // Le fichier pour normaliser est un FITS... On sauvegarde dans un FITS
                    if (refer.Length > 1)
                    {
                        if (refer.Substring(1, 1) == ":")
                        {
                            strReferFile = refer + refer_ext;
                        }
                        else
                        {
                            strReferFile = refer + refer_ext;
                        }
                    }
                    else
                    {
                        strReferFile = refer + refer_ext;
                    }
                    Cursor = Cursors.WaitCursor;

                    // readFits_Bess fills fit.spectre and np and can replace header_courant
                    // through ref. On false the method returns without a message of its own. The
                    // finally block restores the cursor.
                    if (fit.readFits_Bess(strReferFile, ref np, ref header_courant) == false)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // Le fichier pour normaliser est un texte... On sauvegarde dans un texte
                    if (refer.Length > 2)
                    {
                        if (refer.Substring(1, 1) == ":")
                        {
                            strReferFileWithExtension = refer + ".dat";
                        }
                        else
                        {
                            strReferFileWithExtension = refer + ".dat";
                        }
                    }
                    else
                    {
                        strReferFileWithExtension = refer + ".dat";
                    }
                    Cursor = Cursors.WaitCursor;

                    // ChargeSpectre fills profil.spectre and np from the .dat file. Any nonzero
                    // return is treated as failure.
                    if (profil.ChargeSpectre(strReferFileWithExtension, 2, ref np) != 0)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }

                // ----
                double[,] copySpectre = new double[np, 2];

                // A copy is needed because fit.spectre and profil.spectre are replaced below with
                // arrays sized for the clipped range, and the original samples must still be read.
                if (estFITS == true)
                {
                    for (int i = 0; i < np; i++)
                    {
                        copySpectre[i, 0] = fit.spectre[i, 0];
                        copySpectre[i, 1] = fit.spectre[i, 1];
                    }
                }
                else
                {
                    for (int i = 0; i < np; i++)
                    {
                        copySpectre[i, 0] = profil.spectre[i, 0];
                        copySpectre[i, 1] = profil.spectre[i, 1];
                    }
                }

                // Counts the samples whose wavelength lies in [3600, ultra_violet_limit], bounds
                // included, to size the clipped arrays. For samples at 3500, 3600, 5000, 7600 and
                // 8000 with the 7600 limit, the count is 3.
                int nb_lambda = 0;

                if (estFITS == true)
                {
                    for (int i = 0; i < np; i++)
                    {
                        if ((fit.spectre[i, 0] >= 3600.0) && (fit.spectre[i, 0] <= ultra_violet_limit))
                        {
                            nb_lambda++;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < np; i++)
                    {
                        if ((profil.spectre[i, 0] >= 3600.0) && (profil.spectre[i, 0] <= ultra_violet_limit))
                        {
                            nb_lambda++;
                        }
                    }
                }

                int j;

                if (estFITS == true)
                {
                    // In the FITS case profil.spectre is filled as well, because the save to 0.dat
                    // below always writes from profil. Samples keep their original order.
                    fit.spectre = new double[nb_lambda, 2];
                    profil.spectre = new double[nb_lambda, 2];

                    j = 0;
                    for (int i = 0; i < np; i++)
                    {
                        if ((copySpectre[i, 0] >= 3600.0) && (copySpectre[i, 0] <= ultra_violet_limit))
                        {
                            fit.spectre[j, 0] = copySpectre[i, 0];
                            fit.spectre[j, 1] = copySpectre[i, 1];

                            profil.spectre[j, 0] = copySpectre[i, 0];
                            profil.spectre[j, 1] = copySpectre[i, 1];

                            j++;
                        }
                    }
                }
                else
                {
                    profil.spectre = new double[nb_lambda, 2];

                    j = 0;
                    for (int i = 0; i < np; i++)
                    {
                        if ((copySpectre[i, 0] >= 3600.0) && (copySpectre[i, 0] <= ultra_violet_limit))
                        {
                            profil.spectre[j, 0] = copySpectre[i, 0];
                            profil.spectre[j, 1] = copySpectre[i, 1];

                            j++;
                        }
                    }
                }

                // np now counts only the clipped samples. If none fall in range, np is 0, reading
                // index np - 1 below throws, and the run ends in the generic error box.
                np = nb_lambda;

                // The clipped reference is always written as text to path\0.dat, whatever its
                // source format. This file becomes the divisor through NomMathDiv.
                string saveReferFile = path + "0.dat";
                if (profil.SauveSpectre(saveReferFile, nb_lambda) != 0)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // After the save the reference exists only as text, so estFITS is forced false.
                // That makes the wavelengths below come from profil and makes MakeMath22 receive
                // the text format.
                estFITS = false;

                // On récupère le 1er lambda et le lambda final
                double lambda0;
                double lambdaN;

                // lambda0 and lambdaN are the wavelengths of the first and last clipped samples.
                // They bound the crop applied after the division.
                if (estFITS == true)
                {
                    lambda0 = fit.spectre[0, 0];
                    lambdaN = fit.spectre[np - 1, 0];
                }
                else
                {
                    lambda0 = profil.spectre[0, 0];
                    lambdaN = profil.spectre[np - 1, 0];
                }

                // ON S'OCCUPE MAINTENANT DES TEXTBOX DE L'ONGLET "CALIBRATION"

                if (comboModel.SelectedIndex == 1)
                {
                    // Model index 1 gets one line position and every other model gets the other.
                    // The value is written to the Calibration tab box before processing.
                    txtProPosLambda.Text = "5944.83";
                }
                else
                {
                    txtProPosLambda.Text = "5852.49";
                }

                try
                {
                    // Only checks that the X coordinate parses as an integer. The parsed value is
                    // discarded.
                    int.Parse(txtProPosX.Text.Trim());
                }
                catch (Exception)
                {
                    Cursor = Cursors.Default;
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("La valeur de la coordonnée X de la raie du néon à la longueur d'onde de 5944.83 A est non valide (voir l'onglet \"Etalonnage\").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("The X coordinate value for neon line at 5944.83 A wavelength is not valid (see \"Calibration\" tab).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                radio_2400_2.Checked = true;

                if (Global.LANGUE == "FR")
                {
                    // Each log write appends to BOXOUT, moves the caret to the end and scrolls
                    // there. DoEvents lets the window repaint while this long method runs on the
                    // UI thread.
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Calcul de la réponse instrumentale..." + "\r\n";
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Prétraitement... " + "\r\n";
                }
                else
                {
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Compute instrumental response..." + "\r\n";
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Preprocessing... " + "\r\n";
                }
                frm_assistant_LISA2.BOXOUT.SelectionStart = frm_assistant_LISA2.BOXOUT.TextLength;
                frm_assistant_LISA2.BOXOUT.ScrollToCaret();
                Application.DoEvents();

                // From here on, every early return re-enables these buttons itself, and the
                // finally block does so again.
                frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = false;
                frm_assistant_LISA2.BTN_FERMER = false;
                frm_assistant_LISA2.BTN_GO_FLAT3 = false;

                // The response box is cleared now and filled only when every step succeeds.
                txtProReponse.Text = "";

                //---------------------------------------------------------------------------------------------------------------
                // 1. On fait d'abord le traitement général de la spectro sur le fichier "normaliser" sans normaliser
                //---------------------------------------------------------------------------------------------------------------

                GoTraitementGeneral();

                //---------------------------------------------------------------------------------------------------------------
                // 2. Ensuite on reprend le fichier "normaliser" pour le visualiser
                //---------------------------------------------------------------------------------------------------------------

                radio_FITS.Checked = true;
                // The general processing writes its result under txtLoadNameNorm. The result is
                // loaded as FITS and displayed, and a load failure ends the run.
                radio_DAT.Checked = false;
                string load_name_normalization = path + txtLoadNameNorm.Text.Trim() + Global.FITS;
                if (ChargeAfficheSpectre(1, load_name_normalization) == false)
                {
                    Cursor = Cursors.Default;

                    frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = true;
                    frm_assistant_LISA2.BTN_FERMER = true;
                    frm_assistant_LISA2.BTN_GO_FLAT3 = true;
                    return;
                }

                // A single graph is plotted, and Invalidate makes picPlot3 repaint with the loaded
                // profile.
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                // ATTENTION TRES IMPORTANT POUR QUE CA LE FASSE
                txtLoadNameNorm.Text = txtOutObjet.Text.Trim();

                // Marks the loaded profile as valid for the steps that follow.
                m_profil_valide = true;

                //---------------------------------------------------------------------------------------------------------------
                // 3. Ensuite on fait une division mathématique
                //---------------------------------------------------------------------------------------------------------------

                string refer_file = frm_assistant_LISA2.NOM_ETALON.Trim();
                // refer_file is only used in the log. The file that is actually divided by is
                // 0.dat, passed to MakeMath22 through NomMathDiv.
                NomMathDiv = saveReferFile;

                if (Global.LANGUE == "FR")
                {
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Division par le spectre théorique de référence : " + refer_file + "\r\n";
                }
                else
                {
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Division by the theoritical reference spectrum : " + refer_file + "\r\n";
                }
                frm_assistant_LISA2.BOXOUT.SelectionStart = frm_assistant_LISA2.BOXOUT.TextLength;
                frm_assistant_LISA2.BOXOUT.ScrollToCaret();
                Application.DoEvents();

                // MakeMath22 runs the division. On false the buttons are restored and the run
                // stops.
                if (!MakeMath22(3, estFITS))
                {
                    Cursor = Cursors.Default;

                    frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = true;
                    frm_assistant_LISA2.BTN_FERMER = true;
                    frm_assistant_LISA2.BTN_GO_FLAT3 = true;
                    return;
                }

                //---------------------------------------------------------------------------------------------------------------
                // 4. Découpage du résultat
                //---------------------------------------------------------------------------------------------------------------

                double up_left, bottom_rigth;
                // The crop window is the overlap of the reference range and the divided profile's
                // range, narrowed by 2.0 on each side. For a reference from 3600.4 to 7599.8 and a
                // profile from 3800 to 7200, the window is 3802 to 7198.
                up_left = lambda0;
                bottom_rigth = lambdaN;

                if (profil_courant[0, 0] > up_left)
                {
                    up_left = profil_courant[0, 0];
                }

                if (profil_courant[profil_courant.GetLength(0) - 1, 0] < bottom_rigth)
                {
                    bottom_rigth = profil_courant[profil_courant.GetLength(0) - 1, 0];
                }

                up_left = up_left + 2.0;
                bottom_rigth = bottom_rigth - 2.0;

                // Cropping works on the current profile. On false the run stops before smoothing.
                if (!Cropping(up_left, bottom_rigth))
                {
                    Cursor = Cursors.Default;

                    frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = true;
                    frm_assistant_LISA2.BTN_FERMER = true;
                    frm_assistant_LISA2.BTN_GO_FLAT3 = true;
                    return;
                }

                //---------------------------------------------------------------------------------------------------------------
                // 5. Lissage
                //---------------------------------------------------------------------------------------------------------------

                showStateDecouper = (!showStateDecouper);

                if (Global.LANGUE == "FR")
                {
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Lissage... " + "\r\n";
                }
                else
                {
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Smoothing... " + "\r\n";
                }
                frm_assistant_LISA2.BOXOUT.SelectionStart = frm_assistant_LISA2.BOXOUT.TextLength;
                frm_assistant_LISA2.BOXOUT.ScrollToCaret();
                Application.DoEvents();

                // profil_courant is copied into a separate array. lisse_spectre_A then smooths
                // that array through ref, using the coefficient parsed earlier.
                np = profil_courant.GetLength(0);

                double[,] spectre = new double[np, 2];
                for (int i = 0; i < np; i++)
                {
                    spectre[i, 0] = profil_courant[i, 0];
                    spectre[i, 1] = profil_courant[i, 1];
                }

                Spectro spt = new Spectro();
                spt.lisse_spectre_A(path, ref spectre, val_lissage);

                //---------------------------------------------------------------------------------------------------------------
                // 6. Sauve le profil division lissé sur disque (format fits obligatoire)
                //---------------------------------------------------------------------------------------------------------------

                string final_name = frm_assistant_LISA2.LISA_REPONSE;
                // The response is always saved as FITS in the working directory under the name
                // given in the assistant.
                string saveFileNameFits = path + final_name + Global.FITS;

                if (Global.LANGUE == "FR")
                {
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Sauvegarde du fichier de réponse spectrale : " + saveFileNameFits + " " + "\r\n";
                }
                else
                {
                    frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Save the spectral response file : " + saveFileNameFits + " " + "\r\n";
                }
                frm_assistant_LISA2.BOXOUT.SelectionStart = frm_assistant_LISA2.BOXOUT.TextLength;
                frm_assistant_LISA2.BOXOUT.ScrollToCaret();
                Application.DoEvents();

                np = profil_courant.GetLength(0);

                // profil.spectre is rebuilt from the smoothed samples because SauveSpectreFits
                // writes from profil. The clipped reference left there earlier is discarded.
                profil.spectre = new double[np, 2];
                for (int i = 0; i < np; i++)
                {
                    profil.spectre[i, 0] = spectre[i, 0];
                    profil.spectre[i, 1] = spectre[i, 1];
                }
                profil.clear_header_profil();
                profil.SauveSpectreFits(saveFileNameFits, np);

                //---------------------------------------------------------------------------------------------------------------
                // 7. Ensuite on reprend le fichier "normaliser" lissé pour le visualiser
                //---------------------------------------------------------------------------------------------------------------

                radio_FITS.Checked = true;
                radio_DAT.Checked = false;
                // The saved response is reloaded from disk so the plot shows exactly what was
                // written.
                string load_name_normalization_last = path + final_name + Global.FITS;
                if (ChargeAfficheSpectre(1, load_name_normalization_last) == false)
                {
                    Cursor = Cursors.Default;

                    frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = true;
                    frm_assistant_LISA2.BTN_FERMER = true;
                    frm_assistant_LISA2.BTN_GO_FLAT3 = true;
                    return;
                }

                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                // ATTENTION TRES IMPORTANT POUR QUE CA LE FASSE
                txtLoadNameNorm.Text = final_name;

                m_profil_valide = true;

                // The response name reaches txtProReponse only here, after the save and the reload
                // have both succeeded.
                txtProReponse.Text = final_name;

                frm_assistant_LISA2.BOXOUT.Text = frm_assistant_LISA2.BOXOUT.Text + "Ok." + "\r\n";
                frm_assistant_LISA2.BOXOUT.SelectionStart = frm_assistant_LISA2.BOXOUT.TextLength;
                frm_assistant_LISA2.BOXOUT.ScrollToCaret();

                // Switches to the Profil tab so the final response plot is visible.
                tabControl1.SelectedTab = Profil;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // Unlike the other steps, this error box has no caption or icon and shows the full
                // exception text.
                MessageBox.Show("Erreur : " + ex);
            }
            finally
            {
                // The finally block restores the buttons and the cursor on every exit path,
                // including the early returns.
                frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = true;
                frm_assistant_LISA2.BTN_FERMER = true;
                frm_assistant_LISA2.BTN_GO_FLAT3 = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a flat from the numbered series named in frm_assistant_LISA2. It checks the
        /// count, the tilt and that every file exists, then calls Processing.ComputeFlat_LISA. On
        /// success the output name is copied to txtProFlat, the flat-field name that LISA_Reponse
        /// checks. There is no finally block, so the buttons are re-enabled after the call and
        /// again in the catch block.
        /// </summary>
        public void GoFlat3()
        {
            try
            {
                // Path
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != "\\")
                {
                    path = path + "\\";
                }
                string gen_flat1;
                // The dark and offset frames are looked up in the "calib" subfolder when it
                // exists. The flat series and its output always stay in the working directory.
                if (Directory.Exists(path + "calib"))
                {
                    gen_flat1 = path + "calib" + "\\";
                }
                else
                {
                    gen_flat1 = path;
                }

                // Flat 3
                string gen_flat3 = path + frm_assistant_LISA2.GEN_FLAT3.Trim();
                string create_dark = gen_flat1 + txtProDark.Text.Trim();
                string create_offset = gen_flat1 + txtProOffset.Text.Trim();
                string out_flat3 = path + frm_assistant_LISA2.OUT_FLAT3.Trim();

                int nb_flat3;
                // A count that is not numeric and a count below 1 get the same message.
                bool ok = int.TryParse(frm_assistant_LISA2.NB_FLAT3, out nb_flat3);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                if (nb_flat3 < 1)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                // Paramètre tilt
                double tilt = 0.0;
                // The tilt is read with the current culture's number format. An unparsable value
                // stops the run before any file is checked.
                ok = double.TryParse(txtProTilt.Text, out tilt);
                if (!ok)
                {
                    MessageBox.Show("Angle de tilt incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Files 1 to nb_flat3 must all exist, e.g. gen "flat-" with a count of 2 needs
                // flat-1 and flat-2 with the Global.FITS extension. This message is French only.
                for (int i = 1; i <= nb_flat3; i++)
                {
                    string f = gen_flat3 + i.ToString() + Global.FITS;
                    if (!File.Exists(f))
                    {
                        MessageBox.Show("Le fichier " + f + " est introuvable", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                Processing p = new Processing();
                frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = false;
                frm_assistant_LISA2.BTN_FERMER = false;
                frm_assistant_LISA2.BTN_GO_FLAT3 = false;
                // GAIN and the tilt are passed straight from the inputs, and header_2D_courant can
                // be replaced through ref.
                p.ComputeFlat_LISA(gen_flat3, create_dark, create_offset, out_flat3, nb_flat3, ref header_2D_courant, tilt, frm_assistant_LISA2.GAIN, frm_assistant_LISA2.BOXOUT);
                frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = true;
                frm_assistant_LISA2.BTN_FERMER = true;
                frm_assistant_LISA2.BTN_GO_FLAT3 = true;
                txtProFlat.Text = frm_assistant_LISA2.OUT_FLAT3;
            }
            catch (Exception ex)
            {
                // Errors show the full exception text, and the buttons are re-enabled here because
                // nothing else does it on this path.
                MessageBox.Show("Erreur : " + ex, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                frm_assistant_LISA2.BTN_LISA_LISA_REPONSE = true;
                frm_assistant_LISA2.BTN_FERMER = true;
                frm_assistant_LISA2.BTN_GO_FLAT3 = true;
            }
        }

        /// <summary>
        /// Lets the user pick one file of a flat series and derives the series prefix from it. The
        /// filter and the extension stripping both follow Global.FITS, with 4 characters removed
        /// for ".fit" and 5 otherwise. The text after the last hyphen is dropped. For example,
        /// "flat-3.fits" becomes "flat-", "my-flat-12.fits" becomes "my-flat-", and "flat3.fits",
        /// which has no hyphen, is kept whole as "flat3".
        /// </summary>
        public void GenGetFlat3()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                {
                    dlg.Filter = "Image FITS (*.fit)|*.fit";
                }
                else
                {
                    dlg.Filter = "Image FITS (*.fits)|*.fits";
                }
            }
            else
            {
                if (Global.FITS == ".fit")
                {
                    dlg.Filter = "FITS image (*.fit)|*.fit";
                }
                else
                {
                    dlg.Filter = "FITS image (*.fits)|*.fits";
                }
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.FileName.Length > 0)
                {
                    string my_gen1 = dlg.SafeFileName;

                    if (Global.FITS == ".fit")
                    {
                        my_gen1 = my_gen1.Remove(my_gen1.Length - 4);
                    }
                    else
                    {
                        my_gen1 = my_gen1.Remove(my_gen1.Length - 5);
                    }

                    string[] words;
                    char[] splitter = { '-' }; // La chaine ou il faut couper
                    // RemoveEmptyEntries merges runs of hyphens, so "a--1" splits into "a" and "1"
                    // and yields "a-".
                    words = my_gen1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

                    string aux1 = "";
                    int nb_words = words.Length - 1;          // Il ne faut pas prendre en compte le dernier element
                    if (nb_words == 0)
                    {
                        aux1 = my_gen1;
                    }
                    else
                    {

                        for (int i = 0; i < nb_words; i++)
                        {
                            aux1 = aux1 + words[i] + "-";
                        }
                    }

                    frm_assistant_LISA2.GEN_FLAT3 = aux1;
                }
                // The dialog is disposed only when the user confirms it.
                dlg.Dispose();
            }
        }


        /// <summary>
        /// Lets the user pick the reference spectrum and stores only its file name, with no
        /// directory and no extension. LISA_Reponse therefore looks for it in the working directory
        /// and, because it sees no extension, reads it as FITS.
        /// </summary>
        public void GetNomEtalon()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                {
                    dlg.Filter = "Image FITS (*.fit)|*.fit";
                }
                else
                {
                    dlg.Filter = "Image FITS (*.fits)|*.fits";
                }
            }
            else
            {
                if (Global.FITS == ".fit")
                {
                    dlg.Filter = "FITS image (*.fit)|*.fit";
                }
                else
                {
                    dlg.Filter = "FITS image (*.fits)|*.fits";
                }
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.FileName.Length > 0)
                {
                    string my_gen1 = dlg.SafeFileName;
                    if (Global.FITS == ".fit")
                    {
                        my_gen1 = my_gen1.Remove(my_gen1.Length - 4);
                    }
                    else
                    {
                        my_gen1 = my_gen1.Remove(my_gen1.Length - 5);
                    }
                    frm_assistant_LISA2.NOM_ETALON = my_gen1;
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Counts the flat files by probing generic + 1, generic + 2 and so on in the working
        /// directory until a file is missing. The last index found is written to NB_FLAT3. If files
        /// 1 to 4 exist, the probe stops at 5 and the count is 4. A missing file 2 gives 1 even
        /// when later files exist, and no files give 0.
        /// </summary>
        public void NombreFlat3()
        {
            // Path
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (path.Substring(path.Length - 1, 1) != "\\")
            {
                path = path + "\\";
            }

            //Technique Brute
            string my_gen = "";
            int indice = 0;
            do
            {
                indice += 1;
                my_gen = path + frm_assistant_LISA2.GEN_FLAT3.Trim() + indice.ToString() + Global.FITS;
            } while (File.Exists(my_gen));

            indice -= 1;
            frm_assistant_LISA2.NB_FLAT3 = indice.ToString();
        }

        /// <summary>
        /// Counts the averaging series with the same probe used for flats, starting at index 1 and
        /// stopping at the first missing file. The result goes to NB_MOYENNE, which LISA_moyenne
        /// later rejects when it is 0.
        /// </summary>
        public void NombreMoyenne2()
        {
            // Path
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (path.Substring(path.Length - 1, 1) != "\\")
            {
                path = path + "\\";
            }

            //Technique Brute
            string my_gen = "";
            int indice = 0;
            do
            {
                indice += 1;
                my_gen = path + frm_assistant_LISA1.GEN_MOYENNE.Trim() + indice.ToString() + Global.FITS;
            } while (File.Exists(my_gen));

            indice -= 1;
            frm_assistant_LISA1.NB_MOYENNE = indice.ToString();
        }
    }
}
