/*
 * Handlers on the main form read values from text boxes, check them, and pass the work to
 * Processing, Spectro, FitsUtil or FileIO objects created for each call. The same form also holds
 * the logic of the ratio comparison window. Most handlers follow one pattern: read the working
 * directory from txtPath and make it end with a backslash, parse the numeric inputs, disable the
 * related buttons, run the operation on the UI thread, then enable the buttons again. The ratio
 * feature keeps state. btn_Ratio_Click toggles showStateRatio and shows frm_ratio. ComputeRatio
 * and ComputeRatioSave load the reference spectrum named by NomRatio. OKRatio or CancelRatio hide
 * the window and either keep the result or restore the profile. These methods share
 * profil_courant, its copies profil_courant_copie and profil_courant_copie2, profil_ratio,
 * profil_H2O and m_nb_graph_to_plot, and they invalidate picPlot3 after changing them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace dalsavan
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {


        /// <summary>
        /// Builds the input base name and the output name inside the working directory. It checks
        /// that every expected input file exists, picks a direction code from the radio buttons,
        /// and runs Processing.ComputeMirror, which reports in txtOutInfo5.
        /// </summary>
        private void btnGoPermut_Click(object sender, System.EventArgs e)
        {
            try
            {
                string path = txtPath.Text.Trim();
                // An empty directory stops here. This also guarantees at least one character for
                // the Substring call on the next line.
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                // Appends a missing trailing backslash. For example, "C:\obs" becomes "C:\obs\",
                // while "C:\obs\" is left unchanged, so file names can be appended directly.
                if (path.Substring(path.Length - 1, 1) != @"\") path += @"\";

                // These names already include the directory. The spectrum handlers further down
                // pass the path and the name separately instead.
                string nom_generique_input = path + txtGenPermut.Text.Trim();
                string nom_fichier_output = path + txtOutPermut.Text.Trim();

                Int32 Nb;
                // A non-numeric count stops here. Zero and negative counts parse without error and
                // take the single-file branch below.
                bool result = Int32.TryParse(txtNbPermut.Text, out Nb);
                if (!result)
                {
                    MessageBox.Show("ERREUR : nombre d'images incorrect");
                    return;
                }

                // With Nb of 1 or more, the inputs are numbered from 1. For example, base "img"
                // with Nb = 3 requires img1, img2 and img3 with the Global.FITS extension. The
                // first missing file aborts before anything is processed.
                if (Nb >= 1)
                {
                    for (int i = 1; i <= Nb; i++)
                    {
                        string file_name = path + ((txtGenPermut.Text).Trim()) + (i).ToString() + Global.FITS;
                        if (!File.Exists(file_name))
                        {
                            MessageBox.Show("Le fichier " + file_name + " est introuvable", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                else
                {
                    // With Nb of 0 or less, one unnumbered file (base + Global.FITS) must exist
                    // instead. Nb itself is still passed to ComputeMirror unchanged.
                    string file_name = path + ((txtGenPermut.Text).Trim()) + Global.FITS;
                    if (!File.Exists(file_name))
                    {
                        MessageBox.Show("Le fichier " + file_name + " est introuvable", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Direction code passed to ComputeMirror: 0 when radioHorizontal is checked, 1
                // when radioVertical is checked, 2 when neither is.
                int Sens = 0;
                if (radioHorizontal.Checked) Sens = 0;
                else if (radioVertical.Checked) Sens = 1;
                else Sens = 2;

                Processing process = new Processing();
                // The operation runs on the UI thread, so these buttons stay disabled until it
                // returns. The catch block enables the same set again, so an exception does not
                // leave them greyed out.
                btnSomme2DGo.Enabled = false;
                btnCosmicGo.Enabled = false;
                btnConstanteGo.Enabled = false;
                btnGo32To16.Enabled = false;
                btnDivGo.Enabled = false;
                btnGoPermut.Enabled = false;
                txt_Cosme_Go.Enabled = false;
                btn2DSoustraireGo_bis.Enabled = false;
                // header_2D_courant is passed by reference, so the call can replace the form's
                // current 2D header.
                process.ComputeMirror(nom_generique_input, nom_fichier_output, Nb, Sens, ref header_2D_courant, txtOutInfo5);
                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
            catch (Exception ex)
            {
                // ex.ToString() shows the exception type and stack trace as well as the message.
                MessageBox.Show("Erreur : " + ex.ToString());
                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
        }


        /// <summary>
        /// Multiplies a spectrum by a constant through Spectro.MultSpectre. The input and output
        /// names are passed untrimmed and separately from the normalized directory, and progress
        /// goes to txtOutInfo2.
        /// </summary>
        private void btnMult_Click(object sender, System.EventArgs e)
        {
            try
            {
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != @"\") path += @"\";

                string nomSpectreIn = txtMultIn.Text;
                string nomSpectreOut = txtMultOut.Text;
                double k;
                // Double.TryParse without a culture argument uses the current culture. The decimal
                // separator must therefore match the system settings; for example, "1,5" is
                // accepted under a French locale.
                bool result = Double.TryParse(txtMultValue.Text, out k);
                if (!result)
                {
                    MessageBox.Show("Le coefficient n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Spectro sp = new Spectro();
                // Same disable, run and enable sequence as the mirror handler. btnGoPermut is part
                // of this set too.
                btnAdd.Enabled = false;
                btnAdd2.Enabled = false;
                btnMult.Enabled = false;
                btnSommeGo.Enabled = false;
                btnBin.Enabled = false;
                btnGoPermut.Enabled = false;
                sp.MultSpectre(path, nomSpectreIn, k, nomSpectreOut, txtOutInfo2);
                btnAdd.Enabled = true;
                btnAdd2.Enabled = true;
                btnMult.Enabled = true;
                btnSommeGo.Enabled = true;
                btnBin.Enabled = true;
                btnGoPermut.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.ToString());
                btnAdd.Enabled = true;
                btnAdd2.Enabled = true;
                btnMult.Enabled = true;
                btnSommeGo.Enabled = true;
                btnBin.Enabled = true;
                btnGoPermut.Enabled = true;
            }
        }


        /// <summary>
        /// Parses six numeric inputs, then runs Spectro.ComputeExtinction. It writes the named
        /// output in the working directory and reports in txtOutInfo8.
        /// </summary>
        private void btnExtincGo_Click(object sender, System.EventArgs e)
        {
            try
            {
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != @"\") path += @"\";

                string nomSpectreOut = txtExtincNom.Text;
                double lambda1, lambda2, pas, hauteur, Altitude, AOD;

                // Fields are parsed in screen order. The first failure stops with a message in the
                // language set by Global.LANGUE: French for "FR", English otherwise. Nothing is
                // computed until all six values are valid.
                bool result = double.TryParse(txtExtincLambda1.Text, out lambda1);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur de  la longueur d'onde 1 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wavelength value #1 is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                result = double.TryParse(txtExtincLambda2.Text, out lambda2);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur de  la longueur d'onde 2 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Wavelength value #2 is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                result = double.TryParse(txtExtincPas.Text, out pas);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur du pas de calcul est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Computation step value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                result = double.TryParse(txtExtincHauteur.Text, out hauteur);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur de la hauteur angulaire est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Angular elevation value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                result = double.TryParse(txtExtincAltitude.Text, out Altitude);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur de l'altitude de l'observatoire est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The observatory altitude value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                result = double.TryParse(txtExtincAOD.Text, out AOD);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur du paramètre AOD est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The AOD parameter value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Spectro sp = new Spectro();
                btnExtincGo.Enabled = false;
                btnRefracGo.Enabled = false;
                // The info box is cleared first so that it shows only this run's output.
                txtOutInfo8.Text = "";
                // Altitude is passed before hauteur, which is the reverse of the parse order
                // above. Keep this argument order if either input is edited.
                sp.ComputeExtinction(lambda1, lambda2, pas, Altitude, hauteur, AOD, path, nomSpectreOut, txtOutInfo8);
                btnExtincGo.Enabled = true;
                btnRefracGo.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.ToString());
            }
        }



        /// <summary>
        /// Computes refraction at two wavelengths with the same observing conditions. It then
        /// derives the angular length of the spectrum and the angular width of the slit, and prints
        /// every value in txtOutInfo8.
        /// </summary>
        private void btnRefracGo_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Double.Parse throws on invalid text, and the exception is caught below. Any bad
                // field therefore aborts before anything is computed or written.
                double angleZenith = Double.Parse(txtRefracHauteur.Text);
                double temperature = Double.Parse(txtRefracTemperature.Text);
                double pression = Double.Parse(txtRefracPression.Text);
                double humidity = Double.Parse(txtRefracHumidite.Text);
                double focale = Double.Parse(txtRefracFocale.Text);
                double lambda1 = Double.Parse(txtRefracLambda1.Text);
                double lambda2 = Double.Parse(txtRefracLambda2.Text);
                double fente = Double.Parse(txtRefracFente.Text);

                Spectro sp = new Spectro();
                double refractionRadian = 0.0;
                double refractionIndex1 = 0.0;
                double refractionRadian2 = 0.0;
                double refractionIndex2 = 0.0;
                double airMass = 0;

                // The two calls differ only in wavelength. airMass is passed to both by reference,
                // so the value displayed is whatever the second call leaves in it.
                sp.ComputeRefraction2(angleZenith, temperature, pression, humidity, lambda1, ref refractionRadian, ref refractionIndex1, ref airMass);
                sp.ComputeRefraction2(angleZenith, temperature, pression, humidity, lambda2, ref refractionRadian2, ref refractionIndex2, ref airMass);
                // The output labels both refraction values in arcseconds. Their difference is the
                // angular spread of the spectrum between lambda1 and lambda2.
                double spectralLength = refractionRadian - refractionRadian2;
                // The slit value is divided by 1000 before being divided by the focal length. The
                // result is a ratio in radians when the slit is entered in units one thousandth of
                // the focal length's unit. The factor 180/π × 3600 ≈ 206265 converts radians to
                // arcseconds. For example, fente 25 and focale 1000 give 2.5e-5 rad, about 5.16
                // arcsec.
                fente /= 1000.0;
                double fentelength = fente / (focale) * 180.0 / Math.PI * 3600.0;
                txtOutInfo8.Text = "Masse d'air : " + airMass.ToString("0.000") + "\r\n";
                txtOutInfo8.Text += "Lambda #1 : " + lambda1.ToString("0.0") + " A\r\n";
                txtOutInfo8.Text += "Indice : " + refractionIndex1.ToString("0.00000000") + "       Angle de réfraction : " + refractionRadian.ToString("0.00") + " arcsec\r\n";
                txtOutInfo8.Text += "Lambda #2 : " + lambda2.ToString("0.0") + " A \r\n";
                txtOutInfo8.Text += "Indice : " + refractionIndex2.ToString("0.00000000") + "       Angle de réfraction : " + refractionRadian2.ToString("0.00") + " arcsec\r\n";
                txtOutInfo8.Text += "Longueur angulaire du spectre : " + spectralLength.ToString("0.00") + " arcsec \r\n";
                txtOutInfo8.Text += "Largeur angulaire de la fente : " + fentelength.ToString("0.00") + " arcsec \r\n";
                txtOutInfo8.Text += "Ok. \r\n";
                // Moving the caret to the end and scrolling keeps the last lines visible. DoEvents
                // lets the box repaint at once.
                txtOutInfo8.SelectionStart = txtOutInfo8.TextLength;
                txtOutInfo8.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.ToString());
            }
        }

        private void chkEtalonnageSpectral_CheckedChanged(object sender, System.EventArgs e)
        {
            // When spectral calibration is checked, the calibration controls are enabled only if
            // comboModel's selected index is neither 3 nor 4. Unchecking disables them whatever
            // the model is.
            if (chkEtalonnageSpectral.Checked)
            {
                if ((comboModel.SelectedIndex != 3) && (comboModel.SelectedIndex != 4))
                {
                    txtProCalib.Enabled = true;
                    txtLoadCalibBis.Enabled = true;
                    btnLoadCalibBis.Enabled = true;
                }
            }
            else
            {
                txtProCalib.Enabled = false;
                txtLoadCalibBis.Enabled = false;
                btnLoadCalibBis.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the comparison window. When showStateRatio is false, the click shows frm_ratio
        /// and disables the profile commands while it is open. When it is true, the click hides the
        /// window and keeps the result the same way OKRatio does. The flag is flipped at the end in
        /// both cases.
        /// </summary>
        private void btn_Ratio_Click(object sender, EventArgs e)
        {
            if (!showStateRatio)
            {
                if (Global.LANGUE == "FR")
                    btn_Ratio.Text = "Fermer";
                else
                    btn_Ratio.Text = "Close";
                btn_Ratio.ForeColor = System.Drawing.Color.Red;
                frm_ratio.Show();
                // Focus returns to the plot after the comparison form is shown.
                picPlot3.Focus();

                // Enable & Disable Commands
                btnSaveProfil.Enabled = false;
                btn_Decouper.Enabled = false;
                btn_Dispersion.Enabled = false;
                btn_Reponse.Enabled = false;
                btn_Normalisation.Enabled = false;
                btn_Normalisation2.Enabled = false;
                btn_Filtrage.Enabled = false;
                btn_Shift.Enabled = false;
                btn_Math.Enabled = false;
                btn_FWHM.Enabled = false;
                btn_H2O.Enabled = false;
                btn_DisplayDataBase.Enabled = false;
                btn_Editer.Enabled = false;
                BtnCopier.Enabled = false;
            }
            else if (showStateRatio == true)
            {
                if (Global.LANGUE == "FR")
                    btn_Ratio.Text = "Comparer";
                else
                    btn_Ratio.Text = "Compare";
                btn_Ratio.ForeColor = System.Drawing.Color.Black;
                frm_ratio.Hide();

                // If frm_ratio.CheckRatio is set and profil_ratio has the same row count, the
                // ratio Y values replace the current profile. Otherwise profil_courant keeps
                // whatever the last ComputeRatio left in it.
                int length = profil_courant.GetLength(0);
                if (frm_ratio.CheckRatio && (length == profil_ratio.GetLength(0)))
                {
                    for (int i = 0; i < length; i++)
                        profil_courant[i, 1] = profil_ratio[i, 1];
                }

                // Copie de profil_courant
                if (profil_courant != null)
                {
                    // Refreshing the copies makes the kept profile the new baseline. ComputeRatio
                    // and CancelRatio both restore profil_courant from profil_courant_copie.
                    // profil_courant_copie2 holds only the Y column.
                    for (int i = 0; i < length; i++)
                    {
                        profil_courant_copie[i, 0] = profil_courant[i, 0];
                        profil_courant_copie[i, 1] = profil_courant[i, 1];
                        profil_courant_copie2[i] = profil_courant[i, 1];
                    }
                }

                // Returns the plot to a single curve. Invalidate triggers a repaint of the updated
                // profile.
                m_nb_graph_to_plot = 1;
                picPlot3.Invalidate();

                btnSaveProfil.Enabled = true;
                btn_Decouper.Enabled = true;
                btn_Dispersion.Enabled = true;
                btn_Reponse.Enabled = true;
                btn_Normalisation.Enabled = true;
                btn_Normalisation2.Enabled = true;
                btn_Filtrage.Enabled = true;
                btn_Shift.Enabled = true;
                btn_Math.Enabled = true;
                btn_FWHM.Enabled = true;
                btn_H2O.Enabled = true;
                btn_DisplayDataBase.Enabled = true;
                btn_Editer.Enabled = true;
                BtnCopier.Enabled = true;
            }
            // Flipping here means the next click takes the other branch.
            showStateRatio = !showStateRatio;
        }

        /// <summary>
        /// Accept path for the comparison window. It does the same as closing through
        /// btn_Ratio_Click, but also enables btn_Ratio. It sets showStateRatio to false directly
        /// instead of toggling it, so the next click on btn_Ratio opens the window again.
        /// </summary>
        public void OKRatio()
        {
            if (Global.LANGUE == "FR")
                btn_Ratio.Text = "Comparer";
            else
                btn_Ratio.Text = "Compare";
            btn_Ratio.ForeColor = System.Drawing.Color.Black;
            frm_ratio.Hide();

            int length = profil_courant.GetLength(0);
            // Same rule as the button path: the ratio is copied in only when CheckRatio is set and
            // the two lengths agree.
            if (frm_ratio.CheckRatio && (length == profil_ratio.GetLength(0)))
            {
                for (int i = 0; i < length; i++)
                    profil_courant[i, 1] = profil_ratio[i, 1];
            }

            // Copie de profil_courant		
            if (profil_courant != null)
            {
                // The accepted profile becomes the baseline that later comparisons and cancels
                // restore from.
                for (int i = 0; i < length; i++)
                {
                    profil_courant_copie[i, 0] = profil_courant[i, 0];
                    profil_courant_copie[i, 1] = profil_courant[i, 1];
                    profil_courant_copie2[i] = profil_courant[i, 1];
                }
            }
            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();

            btnSaveProfil.Enabled = true;
            btn_Decouper.Enabled = true;
            btn_Normalisation.Enabled = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled = true;
            btn_Shift.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_Reponse.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Math.Enabled = true;
            btn_Ratio.Enabled = true;
            btn_Editer.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            BtnCopier.Enabled = true;
            showStateRatio = false;
        }


        /// <summary>
        /// Cancel path for the comparison window. It discards the shift and any ratio applied since
        /// the last baseline by restoring Y values from profil_courant_copie. It then enables the
        /// commands again and sets showStateRatio to false.
        /// </summary>
        public void CancelRatio()
        {
            if (Global.LANGUE == "FR")
                btn_Ratio.Text = "Comparer";
            else
                btn_Ratio.Text = "Compare";
            btn_Ratio.ForeColor = System.Drawing.Color.Black;
            frm_ratio.Hide();

            int length = profil_courant.GetLength(0);
            // Only column 1 (Y) is restored; the X values in profil_courant are left as they are.
            for (int i = 0; i < length; i++)
                profil_courant[i, 1] = profil_courant_copie[i, 1];

            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();

            btnSaveProfil.Enabled = true;
            btn_Decouper.Enabled = true;
            btn_Normalisation.Enabled = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled = true;
            btn_Shift.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_Reponse.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Math.Enabled = true;
            btn_Ratio.Enabled = true;
            btn_Editer.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            BtnCopier.Enabled = true;
            showStateRatio = false;
        }

        /// <summary>
        /// Loads the reference spectrum NomRatio and compares it with the current profile. format
        /// selects FITS (true) or a two-column .dat file (false). mode selects TranslateSpectre
        /// (false) or TranslateSpectre2 (true) for the shift. Nothing happens while m_profil_valide
        /// is false.
        /// </summary>
        public void ComputeRatio(bool mode, bool format)
        {
            if (m_profil_valide)
            {
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != "\\") path += "\\";

                // Chargement du profil
                int size = 0;
                FitsUtil fits = new FitsUtil();
                FileIO fic = new FileIO();
                string file_name;

                // Fits
                if (format)
                {
                    // A name whose second character is a colon is used as an absolute path. For
                    // example, "D:\ref\vega" is kept as is, while "vega" becomes path + "vega".
                    // The FITS branch needs Length > 1 and the .dat branch needs Length > 2 before
                    // testing that character.
                    if (NomRatio.Length > 1)
                    {
                        if (NomRatio.Substring(1, 1) == @":")
                            file_name = NomRatio + Global.FITS;
                        else
                            file_name = path + NomRatio + Global.FITS;
                    }
                    else
                        file_name = path + NomRatio + Global.FITS;


                    this.Cursor = Cursors.WaitCursor;
                    // readFits_Bess fills header_courant by reference, so loading the reference
                    // replaces the form's current header with the reference file's header. On
                    // failure the cursor is reset and the method returns.
                    if (!fits.readFits_Bess(file_name, ref size, ref header_courant))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // .dat
                else
                {
                    if (NomRatio.Length > 2)
                    {
                        if (NomRatio.Substring(1, 1) == @":")
                            file_name = NomRatio + ".dat";
                        else
                            file_name = path + NomRatio + ".dat";
                    }
                    else
                        file_name = path + NomRatio + ".dat";

                    this.Cursor = Cursors.WaitCursor;
                    // Any nonzero return from ChargeSpectre is treated as a failed load.
                    if (fic.ChargeSpectre(file_name, 2, ref size) != 0)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // Chargement...
                double[,] profil = new double[size, 2];
                // Copies the loaded data out of the reader's spectre array into profil, size rows
                // by two columns (X, Y).
                if (format)
                {
                    for (int i = 0; i < size; i++)
                    {
                        profil[i, 0] = fits.spectre[i, 0];
                        profil[i, 1] = fits.spectre[i, 1];
                    }
                }
                else
                {
                    for (int i = 0; i < size; i++)
                    {
                        profil[i, 0] = fic.spectre[i, 0];
                        profil[i, 1] = fic.spectre[i, 1];
                    }
                }
                this.Cursor = Cursors.Default;

                // Calcul du ratio pour tous les points (y compris les plages de host)
                size = profil_courant.GetLength(0);
                // profil_ratio is rebuilt at the current profile's length. X comes from the
                // baseline copy and Y starts at 1.0, so skipped points show 1.0, as does every
                // point when flagRatio is false.
                profil_ratio = new double[size, 2];
                for (int i = 0; i < size; i++)
                {
                    profil_ratio[i, 0] = profil_courant_copie[i, 0];
                    profil_ratio[i, 1] = 1.0;
                }

                Processing processing = new Processing();
                // The current Y values are reset from the baseline before each computation, so
                // repeated shifts do not accumulate. For example, a shift of 2 followed by a shift
                // of 3 leaves a shift of 3, not 5.
                for (int i = 0; i < size; i++)
                    profil_courant[i, 1] = profil_courant_copie[i, 1];
                // SameBase receives the current profile and the loaded one, and fills profil_H2O
                // by reference; radioInterpolSpline selects the interpolation. The ratio loop
                // below reads profil_H2O with the current profile's indices.
                processing.SameBase(profil_courant, profil, ref profil_H2O, radioInterpolSpline.Checked);

                // A zero shift skips translation. plage_host is a new all-zero array of the
                // current profile's length.
                if (ShiftRatio != 0)
                {
                    int[] plage_host = new int[size];
                    if (!mode)
                        processing.TranslateSpectre(profil_courant, plage_host, ShiftRatio);
                    else
                        processing.TranslateSpectre2(profil_courant, plage_host, ShiftRatio);
                }

                if (flagRatio)
                {
                    for (int i = 0; i < size; i++)
                    {
                        // Each point becomes current divided by reference. A reference value of
                        // exactly -32000, exactly zero, or of magnitude at most 1E-19 gives 1.0
                        // instead. For example, 1200 / 1000 gives 1.2, and a reference of 0 gives
                        // 1.0.
                        if ((profil_H2O[i, 1] != -32000) && (profil_H2O[i, 1] != 0) && (Math.Abs(profil_H2O[i, 1]) > 1E-19))
                            profil_ratio[i, 1] = profil_courant[i, 1] / profil_H2O[i, 1];
                        else profil_ratio[i, 1] = 1.0;
                    }
                }

                // Requests 4 curves when no ratio was computed, or 5 when profil_ratio holds one.
                if (!flagRatio)
                    m_nb_graph_to_plot = 4;
                else
                    m_nb_graph_to_plot = 5;

                picPlot3.Invalidate();
            }
        }

        /// <summary>
        /// Shifts the reference spectrum itself and writes it back over the file it was read from.
        /// The shift applied is -ShiftRatio, the opposite sign of the one ComputeRatio applies to
        /// the current profile. The saved reference thus has the same offset relative to the
        /// profile that ComputeRatio displayed.
        /// </summary>
        public void ComputeRatioSave(bool mode, bool format)
        {
            if (m_profil_valide)
            {
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != "\\") path += "\\";

                // Chargement du profil
                int size = 0;
                FitsUtil fits = new FitsUtil();
                FileIO fic = new FileIO();
                string file_name;

                if (format)
                {
                    if (NomRatio.Length > 1)
                    {
                        if (NomRatio.Substring(1, 1) == @":")
                            file_name = NomRatio + Global.FITS;
                        else
                            file_name = path + NomRatio + Global.FITS;
                    }
                    else
                        file_name = path + NomRatio + Global.FITS;

                    this.Cursor = Cursors.WaitCursor;
                    // As in ComputeRatio, header_courant is replaced by the reference file's
                    // header, and that header is written back with the data below.
                    if (!fits.readFits_Bess(file_name, ref size, ref header_courant))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    if (NomRatio.Length > 2)
                    {
                        if (NomRatio.Substring(1, 1) == @":")
                            file_name = NomRatio + ".dat";
                        else
                            file_name = path + NomRatio + ".dat";
                    }
                    else
                        file_name = path + NomRatio + ".dat";

                    this.Cursor = Cursors.WaitCursor;
                    if (fic.ChargeSpectre(file_name, 2, ref size) != 0)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // Chargement...
                double[,] profil = new double[size, 2];
                if (format)
                {
                    for (int i = 0; i < size; i++)
                    {
                        profil[i, 0] = fits.spectre[i, 0];
                        profil[i, 1] = fits.spectre[i, 1];
                    }
                }
                else
                {
                    for (int i = 0; i < size; i++)
                    {
                        profil[i, 0] = fic.spectre[i, 0];
                        profil[i, 1] = fic.spectre[i, 1];
                    }
                }
                this.Cursor = Cursors.Default;

                Processing processing = new Processing();
                // Unlike ComputeRatio, this method leaves profil_courant untouched; only the
                // loaded reference is translated.
                if (ShiftRatio != 0)
                {
                    int[] plage_host = new int[size];
                    if (!mode)
                        processing.TranslateSpectre(profil, plage_host, -ShiftRatio);
                    else
                        processing.TranslateSpectre2(profil, plage_host, -ShiftRatio);
                }

                // Sauvegarde du résultat
                if (format)
                {
                    // Shifted values go back into the reader's own spectre array, because the
                    // write calls below take no data argument.
                    for (int i = 0; i < size; i++)
                    {
                        fits.spectre[i, 0] = profil[i, 0];
                        fits.spectre[i, 1] = profil[i, 1];
                    }
                }
                else
                {
                    for (int i = 0; i < size; i++)
                    {
                        fic.spectre[i, 0] = profil[i, 0];
                        fic.spectre[i, 1] = profil[i, 1];
                    }
                }

                if (format)  // .fits
                {
                    string file_name2;
                    // The output name follows the same drive-letter rule as the input name, so the
                    // source file is overwritten.
                    if (NomRatio.Length > 1)
                    {
                        if (NomRatio.Substring(1, 1) == @":")
                            file_name2 = NomRatio + Global.FITS;
                        else
                            file_name2 = path + NomRatio + Global.FITS;
                    }
                    else
                        file_name2 = path + NomRatio + Global.FITS;

                    this.Cursor = Cursors.WaitCursor;
                    // A nonzero return from either writer resets the cursor and ends the method.
                    if (fits.writeFits_Bess(file_name2, header_courant) != 0)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else  // .dat
                {
                    string file_name2;
                    if (NomRatio.Length > 2)
                    {
                        if (NomRatio.Substring(1, 1) == @":")
                            file_name2 = NomRatio + ".dat";
                        else
                            file_name2 = path + NomRatio + ".dat";
                    }
                    else
                        file_name2 = path + NomRatio + ".dat";

                    this.Cursor = Cursors.WaitCursor;
                    if (fic.SauveSpectre(file_name2, size) != 0)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps the two format radio buttons consistent: true selects FITS, false selects .dat.
        /// </summary>
        public void ComputeRatioChangeFileType(bool mode)
        {
            if (mode)
            {
                radio_FITS.Checked = true;
                radio_DAT.Checked = false;
            }
            else
            {
                radio_FITS.Checked = false;
                radio_DAT.Checked = true;
            }
        }

        /// <summary>
        /// The handler ignores Checked, so it sets "FR" on any change of this radio, including when
        /// it becomes unchecked.
        /// </summary>
        private void radioFrancais_CheckedChanged(object sender, System.EventArgs e)
        {
            Global.LANGUE = "FR";
        }

        /// <summary>
        /// Like the French handler, this sets "US" on any change of this radio, whether it becomes
        /// checked or unchecked.
        /// </summary>
        private void radioAnglais_CheckedChanged(object sender, System.EventArgs e)
        {
            Global.LANGUE = "US";
        }

        /// <summary>
        /// Measures FWHM and position inside the selected rectangle of buffer_display. It then
        /// copies the position into the four txt_SA fields.
        /// </summary>
        private void btnComputeFWHM_Click(object sender, System.EventArgs e)
        {
            if (buffer_display.pic != null)
            {
                int tampon;
                // Corners are swapped so that x1 ≤ x2 and y1 ≤ y2. The swap is written back to the
                // shared rectangle fields, so the rectangle stays ordered for later use.
                if (m_rec_x2 < m_rec_x1)
                {
                    tampon = m_rec_x1;
                    m_rec_x1 = m_rec_x2;
                    m_rec_x2 = tampon;
                }
                if (m_rec_y2 < m_rec_y1)
                {
                    tampon = m_rec_y1;
                    m_rec_y1 = m_rec_y2;
                    m_rec_y2 = tampon;
                }

                // A rectangle with zero width or zero height, or with a left edge at 0, counts as
                // no selection.
                if ((m_rec_x1 == m_rec_x2) || (m_rec_y1 == m_rec_y2) || (m_rec_x1 == 0))
                {
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                Processing process = new Processing();
                double fwhm_x, fwhm_y, pos_x, pos_y, InterFond;
                fwhm_x = 0; fwhm_y = 0; pos_x = 0; pos_y = 0; InterFond = 0;

                btnComputeFWHM.Enabled = false;
                process.l_fwhm(buffer_display, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref fwhm_x, ref fwhm_y, ref pos_x, ref pos_y, ref InterFond);
                btnComputeFWHM.Enabled = true;

                MessageBox.Show("FWHM X = " + fwhm_x.ToString("0.00") + "    FWHM Y = " + fwhm_y.ToString("0.00") + "\r\nPos X = " + pos_x.ToString("0.00") + "     Pos Y = " + pos_y.ToString("0.00") + "\r\n I = " + InterFond.ToString("0.0000E0"));

                // The centre fields and the initial-position fields all receive the measured
                // position rounded to one decimal.
                txt_SA_CX.Text = pos_x.ToString("0.0");
                txt_SA_CY.Text = pos_y.ToString("0.0");
                txt_SA_PX0.Text = pos_x.ToString("0.0");
                txt_SA_PY0.Text = pos_y.ToString("0.0");
            }
        }

        /// <summary>
        /// Same steps as btnComputeFWHM_Click, but on buffer_display_Bis with the same shared
        /// rectangle fields. Its message omits I.
        /// </summary>
        private void btnComputeFWHMBis_Click(object sender, System.EventArgs e)
        {
            if (buffer_display_Bis.pic != null)
            {
                int tampon;
                if (m_rec_x2 < m_rec_x1)
                {
                    tampon = m_rec_x1;
                    m_rec_x1 = m_rec_x2;
                    m_rec_x2 = tampon;
                }
                if (m_rec_y2 < m_rec_y1)
                {
                    tampon = m_rec_y1;
                    m_rec_y1 = m_rec_y2;
                    m_rec_y2 = tampon;
                }

                if ((m_rec_x1 == m_rec_x2) || (m_rec_y1 == m_rec_y2) || (m_rec_x1 == 0))
                {
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    return;
                }

                Processing process = new Processing();
                double fwhm_x, fwhm_y, pos_x, pos_y, InterFond;
                fwhm_x = 0; fwhm_y = 0; pos_x = 0; pos_y = 0; InterFond = 0;

                btnComputeFWHMBis.Enabled = false;
                process.l_fwhm(buffer_display_Bis, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref fwhm_x, ref fwhm_y, ref pos_x, ref pos_y, ref InterFond);
                btnComputeFWHMBis.Enabled = true;

                MessageBox.Show("FWHM X = " + fwhm_x.ToString("0.00") + "    FWHM Y = " + fwhm_y.ToString("0.00") + "\r\nPos X = " + pos_x.ToString("0.00") + "     Pos Y = " + pos_y.ToString("0.00"));

                txt_SA_CX.Text = pos_x.ToString("0.0");
                txt_SA_CY.Text = pos_y.ToString("0.0");
                txt_SA_PX0.Text = pos_x.ToString("0.0");
                txt_SA_PY0.Text = pos_y.ToString("0.0");
            }
        }

        /// <summary>
        /// Sums a numbered series of spectra through Spectro.AddSpectre2, which reports in
        /// txtOutInfo9.
        /// </summary>
        private void btnSommeSpectreGo_Click(object sender, System.EventArgs e)
        {
            try
            {
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != "\\") path += @"\";

                string nom_generique_input = txtSommeSpectreNom.Text;
                string nom_fichier_output = txtSommeSpectreSortie.Text;
                int Nb;
                // The count must parse and be at least 1. Both failures show the same message.
                bool result = Int32.TryParse(txtSommeSpectreNombre.Text, out Nb);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre de spectres est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of spectra.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Nb < 1)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre de spectres est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of spectra.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Spectro sp = new Spectro();
                btnSommeSpectreGo.Enabled = false;
                btnSoustraireSpectreGo.Enabled = false;
                btnExtractProfil.Enabled = false;
                // The directory and the untrimmed names are passed separately. The spline radio
                // button's state is passed along as the interpolation choice.
                sp.AddSpectre2(path, nom_generique_input, nom_fichier_output, Nb, radioInterpolSpline.Checked, txtOutInfo9);
                btnSommeSpectreGo.Enabled = true;
                btnSoustraireSpectreGo.Enabled = true;
                btnExtractProfil.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.ToString());
                btnSommeSpectreGo.Enabled = true;
            }
        }
    }
}
