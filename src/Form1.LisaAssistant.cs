/*
 * Handlers and helpers on the main form for cropping 2D files, converting a spectrum to flux,
 * computing a PSF on a selected rectangle, refreshing tabs and driving the LISA assistant windows.
 * Most handlers read the working directory from txtPath, add a trailing backslash, and check
 * numeric text boxes, with French or English messages chosen by Global.LANGUE. They then disable
 * related buttons, hand the work to Processing2, Spectro or Processing, and re-enable the buttons.
 * tabControl1_Selected and LISA_Nom_Auto share one sequence: build the first image name from
 * txtProIn and txtProNb, then either load it into buffer_display_Bis through ChargeAfficheImageBis
 * or clear that buffer, and optionally estimate the spectrum Y position. The selection rectangle
 * fields m_rec_* are shared by both PSF handlers, which reorder them in place.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Linq;

namespace dalsavan
{
	public partial class Form1 : Form
	{
        /// <summary>
        /// Parses the four crop corners and passes them to Processing2.crop_files, together with
        /// header_2D_courant by reference and txt2DOut2 for progress text. Buttons end up
        /// re-enabled after a false result, a normal end or an exception.
        /// </summary>
        private void btn2DCropFiles_Click(object sender, EventArgs e) {
            try {
                string loc_path = txtPath.Text.Trim();
                if (loc_path == "") {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                else {
                    // Adds a trailing backslash so file names can be appended directly, e.g.
                    // "C:\data" becomes "C:\data\". The empty check above means Substring never
                    // receives a negative index.
                    if (loc_path.Substring(loc_path.Length - 1, 1) != @"\") {loc_path += @"\";}
                }

                // The source path is trimmed but not checked here; it goes to crop_files as typed.
                string src_path = txt2DSourcePath.Text.Trim ();

                // Corners are parsed in the order X1, Y1, X2, Y2, so only the first invalid value
                // is reported, and nothing has been disabled yet when the handler returns.
                int x1; bool parse_x1 = int.TryParse(txtCropX12.Text, out x1);
                if (!parse_x1) {
                    if (Global.LANGUE == "FR") {
                        MessageBox.Show("Coordonnée X1 est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else {
                        MessageBox.Show("Invalid X1 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } return;
                }

                int y1; bool parse_y1 = int.TryParse(txtCropY12.Text, out y1);
                if (!parse_y1) {
                    if (Global.LANGUE == "FR") {
                        MessageBox.Show("Coordonnée Y1 est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else {
                        MessageBox.Show("Invalid Y1 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } return;
                }

                int x2; bool parse_x2 = int.TryParse(txtCropX22.Text, out x2);
                if (!parse_x2) {
                    if (Global.LANGUE == "FR") {
                        MessageBox.Show("Coordonnée X2 est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else {
                        MessageBox.Show("Invalid X2 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } return;
                }

                int y2; bool parse_y2 = int.TryParse(txtCropY22.Text, out y2);
                if (!parse_y2) {
                    if (Global.LANGUE == "FR") {
                        MessageBox.Show("Coordonnée Y2 est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else {
                        MessageBox.Show("Invalid Y2 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } return;
                }

                Processing2 proc2 = new Processing2();
                // Resets the progress box and scrolls to its end; DoEvents lets the text repaint
                // before the crop runs on the UI thread.
                if (Global.LANGUE == "FR") { txt2DOut2.Text = "Recadre..." + Environment.NewLine; }
                else { txt2DOut2.Text = "Crop..." + Environment.NewLine; }
                txt2DOut2.SelectionStart = txt2DOut2.TextLength;
                txt2DOut2.ScrollToCaret();
                Application.DoEvents();

                // Related buttons stay disabled while crop_files runs, so no other file operation
                // can start from these controls.
                this.Cursor = Cursors.WaitCursor;
                btn2DCropFiles.Enabled = false;
                btn2DCropGo.Enabled = false; btnCrop2Go.Enabled = false; btnRenameDrop.Enabled = false; btnConvertDrop.Enabled = false;
                // A false result restores the cursor and buttons and leaves at once.
                if (!proc2.crop_files(src_path, loc_path, x1, y1, x2, y2, ref header_2D_courant, txt2DOut2)) {
                    this.Cursor = Cursors.Default;
                    btn2DCropFiles.Enabled = true;
                    btn2DCropGo.Enabled = true; btnCrop2Go.Enabled = true; btnRenameDrop.Enabled = true; btnConvertDrop.Enabled = true;
                    return;
                }

                this.Cursor = Cursors.Default;
                btn2DCropFiles.Enabled = true;
                btn2DCropGo.Enabled = true; btnCrop2Go.Enabled = true; btnRenameDrop.Enabled = true; btnConvertDrop.Enabled = true;
            }
            catch (Exception ex) {
                this.Cursor = Cursors.Default;
                btn2DCropFiles.Enabled = true;
                btn2DCropGo.Enabled = true; btnCrop2Go.Enabled = true; btnRenameDrop.Enabled = true; btnConvertDrop.Enabled = true;
                // Concatenating the exception shows its full ToString text, including the stack
                // trace.
                MessageBox.Show("Erreur : " + ex);
            }
            finally {
                // finally also runs after every return inside try, so the cursor and buttons are
                // reset on each exit, including the early parse failures where nothing was
                // disabled.
                this.Cursor = Cursors.Default;
                btn2DCropFiles.Enabled = true;
                btn2DCropGo.Enabled = true; btnCrop2Go.Enabled = true; btnRenameDrop.Enabled = true; btnConvertDrop.Enabled = true;
            }
        }
        /// <summary>
        /// The threshold box can be edited only while the rejection box is checked.
        /// </summary>
        private void chk2DSommeRejection_CheckedChanged(object sender, EventArgs e)
        {
            if (chk2DSommeRejection.Checked == false) { txt2DSommeSeuil.Enabled = false; }
            else { txt2DSommeSeuil.Enabled = true; }
        }

        /// <summary>
        /// Takes the input and output spectrum names untrimmed and parses the magnitude as a double
        /// with the current culture. radio_Flux1 selects FluxConverter, otherwise
        /// FluxConverter_bessel is used; both write their messages to txtOutInfo20.
        /// </summary>
        private void btnFluxGo_Click(object sender, EventArgs e)
        {
            try
            {
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                else { if (path.Substring(path.Length - 1, 1) != @"\") { path += @"\"; } }

                string name0 = txtFluxEntree.Text;
                string name1 = txtFluxSortie.Text;

                double magnitude; bool parse = Double.TryParse(txtFluxMagnitude.Text, out magnitude);
                if (!parse)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Magnitude V invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Invalid V-magnitude.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }

                // There is no finally here, so the five buttons are re-enabled both after the call
                // and in the catch block.
                Spectro processing = new Spectro();
                btnRenameSpectre.Enabled = false;
                btnConvertFormatGo.Enabled = false;
                btnEchantGo.Enabled = false;
                btnMiroirGo.Enabled = false;
                btnFluxGo.Enabled = false;
                if (radio_Flux1.Checked)
                {
                    processing.FluxConverter(path, name0, magnitude, name1, txtOutInfo20);
                }
                else
                {
                    processing.FluxConverter_bessel(path, name0, magnitude, name1, txtOutInfo20);
                }
                btnRenameSpectre.Enabled = true;
                btnConvertFormatGo.Enabled = true;
                btnEchantGo.Enabled = true;
                btnMiroirGo.Enabled = true;
                btnFluxGo.Enabled = true;
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                btnRenameSpectre.Enabled = true;
                btnConvertFormatGo.Enabled = true;
                btnEchantGo.Enabled = true;
                btnMiroirGo.Enabled = true;
                btnFluxGo.Enabled = true;
            }
        }

        /// <summary>
        /// With the single-star option the second and third translation points are disabled; any
        /// other state enables them.
        /// </summary>
        private void radio_UneEtoile_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_UneEtoile.Checked)
            {
                txt2DTranslationX2.Enabled = false;
                txt2DTranslationY2.Enabled = false;
                txt2DTranslationX3.Enabled = false;
                txt2DTranslationY3.Enabled = false;
            }
            else
            {
                txt2DTranslationX2.Enabled = true;
                txt2DTranslationY2.Enabled = true;
                txt2DTranslationX3.Enabled = true;
                txt2DTranslationY3.Enabled = true;
            }
        }

        /// <summary>
        /// Computes a PSF on the rectangle selected in the main display, held in m_rec_x1..m_rec_x2
        /// and m_rec_y1..m_rec_y2. Nothing happens when no picture is loaded.
        /// </summary>
        private void btnComputePSF_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            else { if (path.Substring(path.Length - 1, 1) != @"\") { path += @"\"; } }

            if (buffer_display.pic != null)
            {
                // Swaps the corners so x1 <= x2 when the drag went right to left, e.g. x1=120,
                // x2=40 becomes 40, 120. The fields themselves are rewritten, so later users of
                // the rectangle see the ordered values.
                if (m_rec_x2 < m_rec_x1)
                {
                    int temp = m_rec_x1;
                    m_rec_x1 = m_rec_x2;
                    m_rec_x2 = temp;
                }
                if (m_rec_y2 < m_rec_y1)
                {
                    int temp = m_rec_y1;
                    m_rec_y1 = m_rec_y2;
                    m_rec_y2 = temp;
                }
                // A zero-width or zero-height rectangle is refused, and so is one whose left edge
                // is 0; each case shows the same "select a zone" warning.
                if ((m_rec_x1 == m_rec_x2) || (m_rec_y1 == m_rec_y2) || (m_rec_x1 == 0))
                {
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Spectro processing = new Spectro();
                btnComputePSF.Enabled = false;
                // Bounds are passed as x1, x2, y1, y2, with "@psf" as the name argument.
                processing.compute_psf(path, buffer_display, "@psf", m_rec_x1, m_rec_x2, m_rec_y1, m_rec_y2);
                btnComputePSF.Enabled = true;
            }
        }

        /// <summary>
        /// Does the same for the image in buffer_display_Bis, using the same shared rectangle
        /// fields, so a selection made on either display reaches both handlers.
        /// </summary>
        private void btnComputePSFBis_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            else { if (path.Substring(path.Length - 1, 1) != @"\") { path += @"\"; } }

            if (buffer_display_Bis.pic != null)
            {
                if (m_rec_x2 < m_rec_x1)
                {
                    int temp = m_rec_x1;
                    m_rec_x1 = m_rec_x2;
                    m_rec_x2 = temp;
                }
                if (m_rec_y2 < m_rec_y1)
                {
                    int temp = m_rec_y1;
                    m_rec_y1 = m_rec_y2;
                    m_rec_y2 = temp;
                }
                if ((m_rec_x1 == m_rec_x2) || (m_rec_y1 == m_rec_y2) || (m_rec_x1 == 0))
                {
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Spectro processing = new Spectro();
                btnComputePSF.Enabled = false;
                processing.compute_psf(path, buffer_display_Bis, "@psf", m_rec_x1, m_rec_x2, m_rec_y1, m_rec_y2);
                btnComputePSF.Enabled = true;
            }
        }

        // mise a jour des onglets si necessaire
        void tabControl1_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            // Tab index 2 is refreshed from the General tab settings each time it is selected, and
            // m_calib_flag is cleared first.
            if (e.TabPageIndex == 2)
            {
                m_calib_flag = false;

                string name_in = txtProIn.Text.Trim();

                // If the image count in txtProNb is not an integer, the refresh stops here, with
                // only m_calib_flag changed.
                int nb1; bool parse = Int32.TryParse(txtProNb.Text, out nb1);
                if (!parse)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le nombre d'images à traiter est incorrect (voir l'onglet Général).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("The number of images to process is unvalid (see General tab).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } return;
                }

                // Sequence files are named root plus index. With a count below 1 the root alone is
                // used as the file name; otherwise it is the first image, e.g. root "obj-" with
                // count 5 gives "obj-1".
                if (nb1 < 1) { txtLoadNameBis.Text = name_in; } else { txtLoadNameBis.Text = name_in + "1"; }

                txtLoadCalibBis.Text = txtProCalib.Text;
                // Passes the object name and image root to the first assistant form.
                frm_assistant_LISA1.AUTO_OBJET = txtOutObjet.Text.Trim();
                frm_assistant_LISA1.AUTO_IMAGE = txtNomRacine.Text.Trim();

                // Exactly one of three layouts is chosen. The first test wins, so model index 1
                // together with mode index 6 under radio_Mode shows the X-coordinate label instead
                // of the assistant button.
                if ((radio_Mode.Checked) && (comboMode.SelectedIndex == 6) && (comboModel.SelectedIndex == 1)) {
                    btnAssistantLISA1.Visible = false;
                    if (Global.LANGUE == "FR") { lbl_Warning_Calib.Text = "<- Inscrire ici la coordonnée X"; }
                    else { lbl_Warning_Calib.Text = "<- Write here x-coordinate"; }
                    lbl_Warning_Calib.Visible = true;
                }
                else if ((comboModel.SelectedIndex == 1) || (comboModel.SelectedIndex == 5)) {
                    btnAssistantLISA1.Visible = true;
                    lbl_Warning_Calib.Visible = false;
                }
                else {
                    btnAssistantLISA1.Visible = false;
                    lbl_Warning_Calib.Visible = false;
                }

                // The path is checked only after the text fields above were updated; an empty path
                // leaves those updates in place.
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                else { if (path.Substring(path.Length - 1, 1) != @"\") { path += @"\"; } }

                // voir si le fichier .fit to load associé à la séquence existe
                string name1 = path + txtLoadNameBis.Text.Trim() + Global.FITS;
                // When the first image file is missing, the secondary buffer is cleared and the
                // tools that act on it are disabled, so none of them runs on stale data.
                if (!(File.Exists(name1)))
                {
                    m_bmpBuffer_Bis = null;
                    txtLoadNameBis.Text = "";
                    buffer_display_Bis.pic = null;
                    buffer_display_Bis.date = null;
                    buffer_display_Bis.imax = 0;
                    buffer_display_Bis.jmax = 0;
                    buffer_display_Bis.jd = 0; buffer_display_Bis.exposure = 0;
                    btnSaveImageBis.Enabled = false;
                    btn_header_2DBis.Enabled = false;
                    if ((comboModel.SelectedIndex == 4) || (comboModel.SelectedIndex == 5))
                    {
                        // doublet
                        btnComputeSlantBis.Enabled = false;
                        btnComputeSmileBis.Enabled = false;
                    }
                    else
                    {
                        btnComputeSlantBis.Enabled = false;
                        btnComputeSmileBis.Enabled = false;
                    }
                    btnComputeTiltBis.Enabled = false;
                    btnComputeStatBis.Enabled = false;
                    btnComputeFWHMBis.Enabled = false;
                    btnComputePSFBis.Enabled = false;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    // A wait cursor is shown while ChargeAfficheImageBis loads and displays the
                    // image.
                    ChargeAfficheImageBis(0, "");
                    this.Cursor = Cursors.Default;

                    // Auto Y position runs only when the box is checked, a picture was loaded and
                    // the model index is not 3.
                    if ((comboModel.SelectedIndex != 3) && (chkAutoPosY.Checked) && (buffer_display_Bis.pic != null))
                    {
                        // calcul automatique de la position en y du spectre
                        int lloc_i1 = (buffer_display_Bis.imax / 2) - (int)(0.125 * buffer_display_Bis.imax);
                        int lloc_i2 = (buffer_display_Bis.imax / 2) + (int)(0.125 * buffer_display_Bis.imax);

                        // en dehors des bords de l'image (on laisse une grande marge)
                        int lloc_j1 = 20;
                        int lloc_j2 = buffer_display_Bis.jmax - 20; // doit rester inf a jmax, soit 255 ou 511 normalement

                        //*** traitement des niveaux **************
                        Processing processing = new Processing();
                        double pos_y = 0;
                        // l_pos_y4 writes the estimate into pos_y by reference; it is rounded to
                        // the nearest integer before it is shown in txtProPosY.
                        processing.l_pos_y4(buffer_display_Bis, lloc_i1, lloc_i2, lloc_j1, lloc_j2, ref pos_y);
                        int pos_y2 = (int)Math.Round(pos_y);
                        txtProPosY.Text = pos_y2.ToString();
                        //*****************************************
                    }
                }
                return;
            }

            // The summary tab copies the object, instrument, observatory and observer texts from
            // the General tab each time it is selected.
            if (e.TabPageIndex == 3)
            {
                txtResumeNomObjet.Text = txtOutObjet.Text;
                txtResumeInstrument.Text = comboInstrument.Text;
                txtResumeObservatoire.Text = comboObservatoire.Text;
                txtResumeObservateur.Text = comboObservateur.Text;
                return;
            }
        }

        /// <summary>
        /// Shows the assistant form and disables the button until Fermer_AssistantLISA1 re-enables
        /// it, so the form is not opened twice.
        /// </summary>
        private void btnAssistantLISA1_Click(object sender, EventArgs e)
        {
            if (comboModel.SelectedIndex == 3)
            {
                frm_assistant_LISA1.Show();
                btnAssistantLISA1.Enabled = false;
            }
            else
            {
                frm_assistant_LISA1.Show();
                btnAssistantLISA1.Enabled = false;
            }
        }

        /// <summary>
        /// Hides the assistant instead of closing it, so the same form object and its fields remain
        /// for the next Show.
        /// </summary>
        public void Fermer_AssistantLISA1()
        {
            frm_assistant_LISA1.Hide();
            btnAssistantLISA1.Enabled = true;
            return;
        }

        // compte les images de la séquence et les GEN-FLAT3-xxx.fit existants
        // donne un nom par défaut au fichier de sortie de lissage des images
        public void LISA_Nom_Auto(string generique, string objet, ref string gen_moyenne2, ref string nb_image)
        {
            // Fills the General tab from a generic name and an object name and returns the
            // sequence root and image count through the ref parameters. txtProIn and gen_moyenne2
            // are set before the path check, so an empty path leaves them updated while nb_image
            // is left unchanged.
            txtProIn.Text = generique + "-";
            gen_moyenne2 = generique + "-";

            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else { if (path.Substring(path.Length - 1, 1) != @"\") { path += @"\"; } }

            // Counts consecutive files starting at index 1 and stops at the first gap. With obj-1
            // to obj-3 present, j reaches 4, finds no file, and drops back to 3. No files gives 0.
            // If obj-2 is missing, only 1 is counted, even when obj-3 exists.
            string name;
            int j = 0;
            do
            {
                j++;
                name = path + txtProIn.Text.Trim() + j.ToString() + Global.FITS;
            } while (File.Exists(name));
            j--;
            txtProNb.Text = j.ToString();
            nb_image = j.ToString();

            // Flat names are derived from the same generic name: output "flat_" + generique and
            // input root generique + "_tung-". The input files are counted with the same probe
            // loop.
            frm_assistant_LISA2.OUT_FLAT3 = "flat_" + generique;
            frm_assistant_LISA2.GEN_FLAT3 = generique + "_tung-";

            j = 0;
            do
            {
                j++;
                name = path + frm_assistant_LISA2.GEN_FLAT3.Trim() + j.ToString() + Global.FITS;
            } while (File.Exists(name));
            j--;
            frm_assistant_LISA2.NB_FLAT3 = j.ToString();

            // The calibration file name is the generic name, the suffix from txtSuffixeEtalonnage
            // and "1". It is written both to the form and to the first assistant.
            string s = txtSuffixeEtalonnage.Text.Trim();
            txtProCalib.Text = generique + s + "1";
            frm_assistant_LISA1.NEON_NOM = generique + s + "1";


            txtOutObjet.Text = objet; // objet
            // The response name "reponse_" + generique is shared by the second assistant and
            // txtProReponse.
            frm_assistant_LISA2.LISA_REPONSE = "reponse_" + generique;
            txtProReponse.Text = "reponse_" + generique;

            m_calib_flag = false;

            string name_in = txtProIn.Text.Trim();

            int nb1; bool parse = Int32.TryParse(txtProNb.Text, out nb1);
            if (!parse)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le nombre d'images à traiter est incorrect (voir l'onglet Général).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("The number of images to process is unvalid (see General tab).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } return;
            }
            // Same first-image naming rule as the tab handler: the root alone for a count below 1,
            // otherwise root plus "1".
            if (nb1 < 1) { txtLoadNameBis.Text = name_in; } else { txtLoadNameBis.Text = name_in + "1"; }
            txtLoadCalibBis.Text = txtProCalib.Text;

            if ((radio_Mode.Checked) && (comboMode.SelectedIndex == 6) && (comboModel.SelectedIndex == 1)) {
                btnAssistantLISA1.Visible = false;
                if (Global.LANGUE == "FR") { lbl_Warning_Calib.Text = "<- Inscrire ici la coordonnée X"; }
                else { lbl_Warning_Calib.Text = "<- Write here x-coordinate"; }
                lbl_Warning_Calib.Visible = true;
            }
            else if ((comboModel.SelectedIndex == 1) || (comboModel.SelectedIndex == 5)) {
                btnAssistantLISA1.Visible = true;
                lbl_Warning_Calib.Visible = false;
            }
            else {
                btnAssistantLISA1.Visible = false;
                lbl_Warning_Calib.Visible = false;
            }

            // voir si le fichier .fit to load associé à la séquence existe
            name = path + txtLoadNameBis.Text.Trim() + Global.FITS;
            // Unlike the tab handler, a missing first image also repaints picDisplayBis with the
            // cleared buffer and tells the user that no sequence matches the root name.
            if (!(File.Exists(name)))
            {
                // non, initialiser la séquence en cours
                m_bmpBuffer_Bis = null;
                txtLoadNameBis.Text = "";
                buffer_display_Bis.pic = null;
                buffer_display_Bis.date = null;
                buffer_display_Bis.imax = 0;
                buffer_display_Bis.jmax = 0;
                buffer_display_Bis.jd = 0; buffer_display_Bis.exposure = 0;
                btnSaveImageBis.Enabled = false;
                btn_header_2DBis.Enabled = false;
                btnComputeSlantBis.Enabled = false;
                btnComputeSmileBis.Enabled = false;
                btnComputeTiltBis.Enabled = false;
                btnComputeStatBis.Enabled = false;
                btnComputeFWHMBis.Enabled = false;
                btnComputePSFBis.Enabled = false;
                picDisplayBis.Invalidate();

                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le nom racine donné ne correspond à aucune séquence d'images présente dans le répertoire de travail.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("The given root name is not associated to an image sequence present on the working directory.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } return;
            }

            // affichage s'il y a eu succes de la séquence correspondante
            this.Cursor = Cursors.WaitCursor;
            // Loads and displays the first image, then runs the same auto Y estimate and band
            // limits as the tab handler.
            ChargeAfficheImageBis(0, "");
            this.Cursor = Cursors.Default;

            if ((comboModel.SelectedIndex != 3) && (chkAutoPosY.Checked) && (buffer_display_Bis.pic != null))
            {
                // calcul automatique de la position en y du spectre
                int lloc_i1 = (buffer_display_Bis.imax / 2) - (int)(0.125 * buffer_display_Bis.imax);
                int lloc_i2 = (buffer_display_Bis.imax / 2) + (int)(0.125 * buffer_display_Bis.imax);

                // en dehors des bords de l'image (on laisse une grande marge)
                int lloc_j1 = 20;
                int lloc_j2 = buffer_display_Bis.jmax - 20; // doit rester inf a jmax, soit 255 ou 511 normalement

                //*** traitement des niveaux **************
                Processing processing = new Processing();
                double pos_y = 0;
                processing.l_pos_y4(buffer_display_Bis, lloc_i1, lloc_i2, lloc_j1, lloc_j2, ref pos_y);
                int pos_y2 = (int)Math.Round(pos_y);
                txtProPosY.Text = pos_y2.ToString();
                //*****************************************
            }
        }
    }
}
