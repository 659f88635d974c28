/*
 * Fills the calibration fields from file choices, counts numbered FITS frames in the working
 * folder, opens and closes the database window, and loads a reference spectrum from the database
 * folder into the profile view. The picker handlers share one pattern. They build a French or
 * English filter from Global.LANGUE and Global.FITS, open in txtPath once when m_work_directory is
 * set, then clear that flag, and write the chosen name without its extension into a text box. The
 * counting handlers probe prefix+1, prefix+2 and so on until a file is missing.
 * btn_DisplayDataBase_Click and Fermer_DataBase share showStateDisplayDataBase and the same list
 * of buttons, while ChargeDataBase fills profil_courant and its copies, resets the view and
 * rewrites the header dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Turns a chosen image into a series prefix for txtProIn by dropping its extension and its
        /// last dash-separated field. A chosen .xml file is handed to LoadXMLGeneral instead, and
        /// the prefix fields stay unchanged.
        /// </summary>
        private void btnGetName_Click(System.Object sender, System.EventArgs e)
        {
            // The previous prefix is kept so that txtOutObjet is cleared only when the new prefix
            // differs from it.
            string filein = txtProIn.Text.Trim();

            OpenFileDialog ofd = new OpenFileDialog();
            // Filter labels follow Global.LANGUE, and the image pattern follows Global.FITS, so
            // only images with the configured extension are listed next to .xml files.
            if (Global.LANGUE == "FR")
            {
                // Any value of Global.FITS other than .fit selects the .fits pattern.
                if (Global.FITS == ".fit")
                    ofd.Filter = "Image FITS (*.fit)|*.fit|" + "Configuration (*.xml)|*.xml";
                else
                    ofd.Filter = "Image FITS (*.fits)|*.fits|" + "Configuration (*.xml)|*.xml";
            }
            else
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "FITS image (*.fit)|*.fit|" + "Configuration (*.xml)|*.xml";
                else
                    ofd.Filter = "FITS image (*.fits)|*.fits|" + "Configuration (*.xml)|*.xml";
            }
            // m_work_directory is a one-shot flag: the first dialog opened after it is set starts
            // in txtPath, and clearing it here means later dialogs in any of these pickers get no
            // InitialDirectory.
            if (m_work_directory)
            {
                ofd.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The extension is lowered, so .XML and .xml both take the configuration path.
                string ext = System.IO.Path.GetExtension(ofd.FileName).ToLower();

                if (ext == ".xml")
                {
                    LoadXMLGeneral(ofd.FileName);
                }
                else if (ofd.FileName.Length > 0)
                {
                    // SafeFileName has no folder part, and the extension is cut by length: 4
                    // characters for .fit and 5 for .fits, which relies on the filter having
                    // limited the choice to that extension. Example: m57-ha-12.fit becomes
                    // m57-ha-12.
                    string str = ofd.SafeFileName;
                    if (Global.FITS == ".fit")
                        str = str.Remove(str.Length - 4);
                    else
                        str = str.Remove(str.Length - 5);

                    string[] parsedfile;
                    char[] splitting2 = { '-' };
                    // Splitting on '-' with empty entries removed, then keeping every field but
                    // the last, each followed by a dash. Example: m57-ha-12 gives m57, ha, 12, so
                    // size is 2 and the prefix is m57-ha- with its trailing dash.
                    parsedfile = str.Split(splitting2, StringSplitOptions.RemoveEmptyEntries);
                    string filepart = "";
                    int size = parsedfile.Length - 1;
                    // size is 0 when one field remains, as for m57 or m57-, and then the whole
                    // stripped name is kept as it is; a name made only of dashes gives an empty
                    // array and size -1, so the loop does not run and the prefix is empty.
                    if (size == 0)
                        filepart = str;
                    else
                    {
                        for (int i = 0; i < size; i++)
                        {
                            filepart = filepart + parsedfile[i] + "-";
                        }
                    }

                    txtProIn.Text = filepart;
                    // Switching to a different series clears the output object name, so it is not
                    // carried over to the new series.
                    if (filepart != filein)
                        txtOutObjet.Text = "";
                }
                ofd.Dispose();
            }

            return;
        }

        /// <summary>
        /// Same picker as btnGetName_Click but with no .xml choice and no prefix split: the chosen
        /// image name, minus only its extension, goes into txtProOffset.
        /// </summary>
        private void btnGetOffset_Click(System.Object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "Image FITS (*.fit)|*.fit";
                else
                    ofd.Filter = "Image FITS (*.fits)|*.fits";
            }
            else
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "FITS image (*.fit)|*.fit";
                else
                    ofd.Filter = "FITS image (*.fits)|*.fits";
            }
            // Shares m_work_directory with the other pickers, so whichever dialog is opened first
            // after the flag is set is the only one that starts in txtPath.
            if (m_work_directory)
            {
                ofd.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The length check guards the extension cut, which would throw on a name shorter
                // than the extension.
                if (ofd.FileName.Length > 0)
                {
                    string str = ofd.SafeFileName;
                    if (Global.FITS == ".fit")
                        str = str.Remove(str.Length - 4);
                    else
                        str = str.Remove(str.Length - 5);
                    // The full base name is kept here, numeric suffix included; for example
                    // offset-master.fit gives offset-master.
                    txtProOffset.Text = str;
                }
                ofd.Dispose();
            }

            return;
        }

        /// <summary>
        /// As btnGetOffset_Click, writing the chosen image name without its extension into
        /// txtProDark.
        /// </summary>
        private void btnGetDark_Click(System.Object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "Image FITS (*.fit)|*.fit";
                else
                    ofd.Filter = "Image FITS (*.fits)|*.fits";
            }
            else
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "FITS image (*.fit)|*.fit";
                else
                    ofd.Filter = "FITS image (*.fits)|*.fits";
            }
            if (m_work_directory)
            {
                ofd.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName.Length > 0)
                {
                    // Cut by 4 or 5 characters to match Global.FITS, as in the other pickers.
                    string str = ofd.SafeFileName;
                    if (Global.FITS == ".fit")
                        str = str.Remove(str.Length - 4);
                    else
                        str = str.Remove(str.Length - 5);
                    txtProDark.Text = str;
                }
                ofd.Dispose();
            }
            return;
        }

        /// <summary>
        /// As btnGetOffset_Click, writing the chosen image name without its extension into
        /// txtProFlat.
        /// </summary>
        private void btnGetFlat_Click(System.Object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "Image FITS (*.fit)|*.fit";
                else
                    ofd.Filter = "Image FITS (*.fits)|*.fits";
            }
            else
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "FITS image (*.fit)|*.fit";
                else
                    ofd.Filter = "FITS image (*.fits)|*.fits";
            }
            if (m_work_directory)
            {
                ofd.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName.Length > 0)
                {
                    string str = ofd.SafeFileName;
                    if (Global.FITS == ".fit")
                        str = str.Remove(str.Length - 4);
                    else
                        str = str.Remove(str.Length - 5);
                    txtProFlat.Text = str;
                }
                ofd.Dispose();
            }
            return;
        }

        /// <summary>
        /// As btnGetOffset_Click, writing the chosen image name without its extension into
        /// txtProCalib.
        /// </summary>
        private void btnGetCalib_Click(System.Object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "Image FITS (*.fit)|*.fit";
                else
                    ofd.Filter = "Image FITS (*.fits)|*.fits";
            }
            else
            {
                if (Global.FITS == ".fit")
                    ofd.Filter = "FITS image (*.fit)|*.fit";
                else
                    ofd.Filter = "FITS image (*.fits)|*.fits";
            }
            if (m_work_directory)
            {
                ofd.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName.Length > 0)
                {
                    string str = ofd.SafeFileName;
                    if (Global.FITS == ".fit")
                        str = str.Remove(str.Length - 4);
                    else
                        str = str.Remove(str.Length - 5);
                    txtProCalib.Text = str;
                }
                ofd.Dispose();
            }
            return;
        }

        /// <summary>
        /// Counts offset frames named working path + txtGenOffset + n + Global.FITS for n = 1, 2,
        /// ..., and shows in txtNbOffset how many exist before the first gap.
        /// </summary>
        private void btbNombreOffset_Click(System.Object sender, System.EventArgs e)
        {
            string DIRECTORY_DATA = txtPath.Text.Trim();
            // An empty working path stops here with an error box, which also keeps the Substring
            // call below from running on an empty string.
            if (DIRECTORY_DATA == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n\'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A trailing backslash is added only when it is missing, so a path typed with or
            // without its final backslash gives the same file names.
            if (DIRECTORY_DATA.Substring(DIRECTORY_DATA.Length - 1, 1) != "\\")
                DIRECTORY_DATA = DIRECTORY_DATA + "\\";

            string fname;
            int n = 0;
            // The do-while always probes n = 1 first and stops at the first missing number, so
            // only consecutive files from 1 are counted. Example: with offset-1 to offset-5
            // present, n reaches 6, the test fails and 5 is shown; if offset-3 is missing the
            // result is 2 even when 4 and 5 exist.
            do
            {
                n = n + 1;
                // Nothing is inserted between prefix and number, so the prefix must carry any
                // separator the file names use.
                fname = DIRECTORY_DATA + txtGenOffset.Text.Trim() + n.ToString() + Global.FITS;
            } while (File.Exists(fname));

            // When the loop ends, n is one past the last existing number, hence the decrement;
            // with no file numbered 1 the result is 0.
            n = n - 1;
            txtNbOffset.Text = n.ToString();
        }

        /// <summary>
        /// Same count as btbNombreOffset_Click, using the txtGenDark prefix and writing the number
        /// of consecutive dark frames into txtNbDark.
        /// </summary>
        private void btnNombreDark_Click(System.Object sender, System.EventArgs e)
        {
            string DIRECTORY_DATA = txtPath.Text.Trim();
            if (DIRECTORY_DATA == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n\'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (DIRECTORY_DATA.Substring(DIRECTORY_DATA.Length - 1, 1) != "\\")
                DIRECTORY_DATA = DIRECTORY_DATA + "\\";

            string fname;
            int n = 0;
            do
            {
                n = n + 1;
                fname = DIRECTORY_DATA + txtGenDark.Text.Trim() + n.ToString() + Global.FITS;
            } while (File.Exists(fname));

            n = n - 1;
            txtNbDark.Text = n.ToString();
        }

        /// <summary>
        /// Same count as btbNombreOffset_Click, using the txtGenFlat prefix and writing the number
        /// of consecutive flat frames into txtNbFlat.
        /// </summary>
        private void btnNombreFlat_Click(System.Object sender, System.EventArgs e)
        {
            string DIRECTORY_DATA = txtPath.Text.Trim();
            if (DIRECTORY_DATA == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n\'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (DIRECTORY_DATA.Substring(DIRECTORY_DATA.Length - 1, 1) != "\\")
                DIRECTORY_DATA = DIRECTORY_DATA + "\\";

            string fname;
            int n = 0;
            do
            {
                n = n + 1;
                fname = DIRECTORY_DATA + txtGenFlat.Text.Trim() + n.ToString() + Global.FITS;
            } while (File.Exists(fname));

            n = n - 1;
            txtNbFlat.Text = n.ToString();
        }

        /// <summary>
        /// Same count as btbNombreOffset_Click, using the txtGenMoyenne prefix and writing the
        /// result into txtNbMoyenne.
        /// </summary>
        private void btnNombreMoyenne_Click(System.Object sender, System.EventArgs e)
        {
            string DIRECTORY_DATA = txtPath.Text.Trim();
            if (DIRECTORY_DATA == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n\'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (DIRECTORY_DATA.Substring(DIRECTORY_DATA.Length - 1, 1) != "\\")
                DIRECTORY_DATA = DIRECTORY_DATA + "\\";

            string fname;
            int n = 0;
            do
            {
                n = n + 1;
                fname = DIRECTORY_DATA + txtGenMoyenne.Text.Trim() + n.ToString() + Global.FITS;
            } while (File.Exists(fname));

            n = n - 1;
            txtNbMoyenne.Text = n.ToString();
        }

        // Calcul uniquement sur les Flat
        private void btnNombrePRNU_Click(System.Object sender, System.EventArgs e)
        {
            // Uses its own prefix box, txtGenFlat2, and result box, txtNbFlat2, so this count is
            // independent of the flat count above.
            string DIRECTORY_DATA = txtPath.Text.Trim();
            if (DIRECTORY_DATA == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n\'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (DIRECTORY_DATA.Substring(DIRECTORY_DATA.Length - 1, 1) != "\\")
                DIRECTORY_DATA = DIRECTORY_DATA + "\\";

            string fname;
            int n = 0;
            do
            {
                n = n + 1;
                fname = DIRECTORY_DATA + txtGenFlat2.Text.Trim() + n.ToString() + Global.FITS;
            } while (File.Exists(fname));

            n = n - 1;
            txtNbFlat2.Text = n.ToString();
        }

        /// <summary>
        /// Opens or closes the database window depending on showStateDisplayDataBase, then flips
        /// the flag. While the window is shown, the profile-processing buttons are disabled, and
        /// they are re-enabled when it closes.
        /// </summary>
        private void btn_DisplayDataBase_Click(object sender, EventArgs e)
        {
            // fermeture_session is always true, so the else-if branch runs exactly when the window
            // is currently shown.
            bool fermeture_session = true;

            if (showStateDisplayDataBase == false)
            {
                // refresh database directory path
                string database_path = txtDataBase.Text.Trim();
                // Global.DATABASE is refreshed from txtDataBase on each opening, with a backslash
                // added to non-empty paths, because ChargeDataBase builds every file name by
                // appending directly to it; an empty box leaves it empty, so files are then looked
                // up by bare name.
                if (database_path.Length > 0 && database_path.Substring(database_path.Length - 1, 1) != "\\")
                    database_path = database_path + "\\";
                Global.DATABASE = database_path;

                string filedb;
                // flag_NOA follows whether hd74280.dat exists in that folder, the same file
                // ChargeDataBase checks to choose between built-in and file-based pickles spectra.
                filedb = Global.DATABASE + "hd74280.dat";
                if (File.Exists(filedb))
                    frm_display_database.flag_NOA = true;
                else
                    frm_display_database.flag_NOA = false;

                if (Global.LANGUE == "FR")
                    btn_DisplayDataBase.Text = "Fermer";
                else
                    btn_DisplayDataBase.Text = "Close";

                btn_DisplayDataBase.ForeColor = Color.Red;
                // Show opens the window without blocking, so this handler returns at once and the
                // same button later closes it; focus is put back on picPlot3.
                frm_display_database.Show();
                picPlot3.Focus();

                // This list matches the one re-enabled on closing and in Fermer_DataBase;
                // btn_header is not part of it.
                this.btnSaveProfil.Enabled = false;
                this.btn_Decouper.Enabled = false;
                this.btn_H2O.Enabled = false;
                this.btn_Dispersion.Enabled = false;
                this.btn_Reponse.Enabled = false;
                this.btn_Normalisation.Enabled = false;
                this.btn_Normalisation2.Enabled = false;
                this.btn_Filtrage.Enabled = false;
                this.btn_Shift.Enabled = false;
                this.btn_Math.Enabled = false;
                this.btn_Ratio.Enabled = false;
                this.BtnCopier.Enabled = false;
                this.btn_FWHM.Enabled = false;
                this.btn_Editer.Enabled = false;

            }
            else if (showStateDisplayDataBase == fermeture_session)
            {
                // The caption goes back to Database in both languages.
                btn_DisplayDataBase.Text = "Database";
                btn_DisplayDataBase.ForeColor = Color.Black;
                frm_display_database.Hide();

                this.btnSaveProfil.Enabled = true;
                this.btn_Decouper.Enabled = true;
                this.btn_H2O.Enabled = true;
                this.btn_Dispersion.Enabled = true;
                this.btn_Reponse.Enabled = true;
                this.btn_Normalisation.Enabled = true;
                this.btn_Normalisation2.Enabled = true;
                this.btn_Filtrage.Enabled = true;
                this.btn_Shift.Enabled = true;
                this.btn_Math.Enabled = true;
                this.btn_Ratio.Enabled = true;
                this.BtnCopier.Enabled = true;
                this.btn_FWHM.Enabled = true;
                this.btn_Editer.Enabled = true;
            }

            // Flipping after either branch keeps the flag equal to whether the window is shown.
            showStateDisplayDataBase = !showStateDisplayDataBase;
        }



        /// <summary>
        /// Closes the database window from elsewhere by undoing the same changes as the closing
        /// branch above. It flips showStateDisplayDataBase rather than setting it to false, so it
        /// must be called only while the window is shown, or the flag and the window go out of
        /// step.
        /// </summary>
        public void Fermer_DataBase()
        {
            btn_DisplayDataBase.Text = "Database";
            btn_DisplayDataBase.ForeColor = Color.Black;
            frm_display_database.Hide();

            this.btnSaveProfil.Enabled = true;
            this.btn_Decouper.Enabled = true;
            this.btn_H2O.Enabled = true;
            this.btn_Dispersion.Enabled = true;
            this.btn_Reponse.Enabled = true;
            this.btn_Normalisation.Enabled = true;
            this.btn_Normalisation2.Enabled = true;
            this.btn_Filtrage.Enabled = true;
            this.btn_Shift.Enabled = true;
            this.btn_Math.Enabled = true;
            this.btn_Ratio.Enabled = true;
            this.BtnCopier.Enabled = true;
            this.btn_FWHM.Enabled = true;
            this.btn_Editer.Enabled = true;

            showStateDisplayDataBase = !showStateDisplayDataBase;
        }

        /// <summary>
        /// Loads one reference spectrum, chosen by database name and index, into profil_courant,
        /// with x in column 0 and intensity in column 1. It then resets the normalisation view to
        /// the whole profile and fills the header dialog from the first two x values. Every branch
        /// fills io.spectre or the pickles table and then repeats the same copy, scale and header
        /// steps. A name that matches no branch skips all loading but still switches to the Profil
        /// tab and enables the controls with the profile already there.
        /// </summary>
        public void ChargeDataBase(string database, int index)
        {
            DataBase db = new DataBase();
            // gplotNorm is replaced by an empty path before any branch runs, so the previous plot
            // outline is dropped even if loading then fails.
            gplotNorm = new System.Drawing.Drawing2D.GraphicsPath();

            // The pickles source depends on the database folder. Without hd74280.dat, the spectrum
            // comes from the in-memory table db.pickles; with it, the file P_ + db.pickles2[index]
            // + .dat is read, so index addresses whichever list is in use.
            if (database == "pickles")
            // spectre Pickles avec pas en x variable
            {
                string pickles_file = Global.DATABASE + "hd74280.dat";
                if (!File.Exists(pickles_file))
                {
                    db.init_pickles();
                    // dim is the number of samples, the first dimension of the selected two-column
                    // table.
                    int dim = db.pickles[index].GetLength(0);

                    // The working profile and its two-column copy get both x and intensity, while
                    // copie2 keeps intensity only; the H2O and ratio profiles are emptied so no
                    // result from an earlier spectrum stays attached to the new one.
                    profil_courant = new double[dim, 2];
                    profil_courant_copie = new double[dim, 2];
                    profil_courant_copie2 = new double[dim];
                    profil_H2O = new double[0, 0];
                    profil_ratio = new double[0, 0];
                    m_profilWidth = dim;

                    for (int i = 0; i < dim; i++)
                    {
                        profil_courant[i, 0] = db.pickles[index][i, 0];
                        profil_courant[i, 1] = db.pickles[index][i, 1];
                        profil_courant_copie[i, 0] = db.pickles[index][i, 0];
                        profil_courant_copie[i, 1] = db.pickles[index][i, 1];
                        profil_courant_copie2[i] = db.pickles[index][i, 1];
                    }

                    // Scale is panel width over sample count, capped at 1 so short spectra are not
                    // stretched. Example: a panel of 800 with 2000 samples gives 0.4, and since
                    // 800 / 0.4 = 2000 and 2000 <= 2000, the scrollbar is hidden; 500 samples give
                    // 1.6, capped to 1, and 500 <= 800 hides it as well.
                    m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                    if (m_scale_profil > 1) m_scale_profil = 1;

                    // initialisation de la positin de la barre de scrollvisible = false;
                    if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                    {
                        hScrollNorm.Visible = false;
                    }
                    else
                    {
                        hScrollNorm.Visible = true;
                        hScrollNorm.Value = 0;
                    }
                    // The view restarts at the first sample with one graph, whatever zoom or
                    // offset the previous profile used.
                    m_profil_x0 = 0;
                    this.comboZoom.Enabled = true;
                    this.comboZoom.SelectedIndex = 0;   // profil entier
                    m_nb_graph_to_plot = 1;

                    // Invalidate only queues a repaint, so painting uses the arrays and scale set
                    // above.
                    picPlot3.Invalidate();

                    // The header gets a start x and one step taken from the first two samples,
                    // which needs at least two of them; x values 3000 and 3005 give x0 = 3000 and
                    // delt = 5. With the variable step noted for this source, only that first
                    // interval is recorded, and the built-in table passes an empty name.
                    double d2lformat_x0 = db.pickles[index][0, 0];
                    double d2lformat_delt = db.pickles[index][1, 0] - db.pickles[index][0, 0];
                    Set_Header_Dialog_From_DAT(dim, d2lformat_x0, d2lformat_delt, "");

                }
                else
                {
                    // File-based pickles are read through FileIO, which fills io.spectre and
                    // returns the sample count in nlam.
                    FileIO io = new FileIO();
                    db.init_pickles2();
                    int nlam = 0;
                    string fname;
                    fname = Global.DATABASE + "P_" + db.pickles2[index] + ".dat";

                    // The header is cleared before reading, so a failed read leaves it empty, and
                    // a non-zero return from ChargeSpectre then leaves the profile arrays, tab and
                    // buttons as they were.
                    Clear_Header_Profil();
                    if (io.ChargeSpectre(fname, 2, ref nlam) != 0) return;

                    profil_courant = new double[nlam, 2];
                    profil_courant_copie = new double[nlam, 2];
                    profil_courant_copie2 = new double[nlam];
                    profil_H2O = new double[0, 0];
                    profil_ratio = new double[0, 0];
                    m_profilWidth = nlam;

                    for (int i = 0; i < nlam; i++)
                    {
                        profil_courant[i, 0] = io.spectre[i, 0];
                        profil_courant[i, 1] = io.spectre[i, 1];
                        profil_courant_copie[i, 0] = io.spectre[i, 0];
                        profil_courant_copie[i, 1] = io.spectre[i, 1];
                        profil_courant_copie2[i] = io.spectre[i, 1];
                    }

                    m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                    if (m_scale_profil > 1) m_scale_profil = 1;

                    // initialisation de la positin de la barre de scrollvisible = false;
                    if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                    {
                        hScrollNorm.Visible = false;
                    }
                    else
                    {
                        hScrollNorm.Visible = true;
                        hScrollNorm.Value = 0;
                    }
                    m_profil_x0 = 0;
                    this.comboZoom.Enabled = true;
                    this.comboZoom.SelectedIndex = 0;   // profil entier
                    m_nb_graph_to_plot = 1;

                    picPlot3.Invalidate();

                    double d2lformat_x0 = io.spectre[0, 0];
                    double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                    // Here the pickles2 entry becomes the header name.
                    Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.pickles2[index]);
                }




            }
            else if (database == "NOA")
            // spectre NOA avec pas en x constant
            {
                // NOA spectra are read from db.noa[index] + .dat in the database folder, followed
                // by the same copy, view reset and header steps as the file-based pickles branch.
                FileIO io = new FileIO();

                db.init_noa();

                int nlam = 0;
                string fname;
                fname = Global.DATABASE + db.noa[index] + ".dat";

                Clear_Header_Profil();
                // A failed read returns here, before any profile array is replaced.
                if (io.ChargeSpectre(fname, 2, ref nlam) != 0) return;

                profil_courant = new double[nlam, 2];
                profil_courant_copie = new double[nlam, 2];
                profil_courant_copie2 = new double[nlam];
                profil_H2O = new double[0, 0];
                profil_ratio = new double[0, 0];
                m_profilWidth = nlam;

                for (int i = 0; i < nlam; i++)
                {
                    profil_courant[i, 0] = io.spectre[i, 0];
                    profil_courant[i, 1] = io.spectre[i, 1];
                    profil_courant_copie[i, 0] = io.spectre[i, 0];
                    profil_courant_copie[i, 1] = io.spectre[i, 1];
                    profil_courant_copie2[i] =  io.spectre[i, 1];
                }


                m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                if (m_scale_profil > 1) m_scale_profil = 1;

                // initialisation de la positin de la barre de scrollvisible = false;
                if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                    hScrollNorm.Value = 0;
                }
                m_profil_x0 = 0;
                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;   // profil entier
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                double d2lformat_x0 = io.spectre[0, 0];
                double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                // The NOA entry name is passed as the header name.
                Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.noa[index]);
            }
            else if (database == "ELODIE")
            // spectre ELODIE avec pas en x constant
            {
                // ELODIE follows the same steps, with the file name taken from db.elodie[index]
                // after init_elodie fills that list.
                FileIO io = new FileIO();

                db.init_elodie();

                int nlam = 0;
                string fname;
                fname = Global.DATABASE + db.elodie[index] + ".dat";

                Clear_Header_Profil();
                if (io.ChargeSpectre(fname, 2, ref nlam) != 0) return;

                profil_courant = new double[nlam, 2];
                profil_courant_copie = new double[nlam, 2];
                profil_courant_copie2 = new double[nlam];
                profil_H2O = new double[0, 0];
                profil_ratio = new double[0, 0];
                m_profilWidth = nlam;

                for (int i = 0; i < nlam; i++)
                {
                    profil_courant[i, 0] = io.spectre[i, 0];
                    profil_courant[i, 1] = io.spectre[i, 1];
                    profil_courant_copie[i, 0] = io.spectre[i, 0];
                    profil_courant_copie[i, 1] = io.spectre[i, 1];
                    profil_courant_copie2[i] = io.spectre[i, 1];
                }


                m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                if (m_scale_profil > 1) m_scale_profil = 1;

                // initialisation de la positin de la barre de scrollvisible = false;
                if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                    hScrollNorm.Value = 0;
                }
                m_profil_x0 = 0;
                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;   // profil entier
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                double d2lformat_x0 = io.spectre[0, 0];
                double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.elodie[index]);

            }
            else if (database == "UVES")
            // spectre UVES avec pas en x constant
            {
                // UVES follows the same steps, with the file name taken from db.uves[index] after
                // init_uves fills that list.
                FileIO io = new FileIO();

                db.init_uves();

                int nlam = 0;
                string fname;
                fname = Global.DATABASE + db.uves[index] + ".dat";

                Clear_Header_Profil();
                if (io.ChargeSpectre(fname, 2, ref nlam) != 0) return;

                profil_courant = new double[nlam, 2];
                profil_courant_copie = new double[nlam, 2];
                profil_courant_copie2 = new double[nlam];
                profil_H2O = new double[0, 0];
                profil_ratio = new double[0, 0];
                m_profilWidth = nlam;

                for (int i = 0; i < nlam; i++)
                {
                    profil_courant[i, 0] = io.spectre[i, 0];
                    profil_courant[i, 1] = io.spectre[i, 1];
                    profil_courant_copie[i, 0] = io.spectre[i, 0];
                    profil_courant_copie[i, 1] = io.spectre[i, 1];
                    profil_courant_copie2[i] = io.spectre[i, 1];
                }


                m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                if (m_scale_profil > 1) m_scale_profil = 1;

                // initialisation de la positin de la barre de scrollvisible = false;
                if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                    hScrollNorm.Value = 0;
                }
                m_profil_x0 = 0;
                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;   // profil entier
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                double d2lformat_x0 = io.spectre[0, 0];
                double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.uves[index]);

            }
            else if (database == "SUN")
            // spectre SUN avec pas en x constant
            {
                // SUN always reads the fixed file sun.dat, so index does not choose the file here.
                FileIO io = new FileIO();

                int nlam = 0;
                string fname;
                fname = Global.DATABASE + "sun.dat";

                Clear_Header_Profil();
                if (io.ChargeSpectre(fname, 2, ref nlam) != 0) return;

                profil_courant = new double[nlam, 2];
                profil_courant_copie = new double[nlam, 2];
                profil_courant_copie2 = new double[nlam];
                profil_H2O = new double[0, 0];
                profil_ratio = new double[0, 0];
                m_profilWidth = nlam;

                for (int i = 0; i < nlam; i++)
                {
                    profil_courant[i, 0] = io.spectre[i, 0];
                    profil_courant[i, 1] = io.spectre[i, 1];
                    profil_courant_copie[i, 0] = io.spectre[i, 0];
                    profil_courant_copie[i, 1] = io.spectre[i, 1];
                    profil_courant_copie2[i] = io.spectre[i, 1];
                }


                m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                if (m_scale_profil > 1) m_scale_profil = 1;

                // initialisation de la positin de la barre de scrollvisible = false;
                if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                    hScrollNorm.Value = 0;
                }
                m_profil_x0 = 0;
                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;   // profil entier
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                double d2lformat_x0 = io.spectre[0, 0];
                double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.noa[index]);
            }
            else if (database == "VEGA")
            // spectre VEGA avec pas en x constant
            {
                // VEGA reads the fixed FITS file vega.fit through ChargeSpectreFits instead of the
                // text loader; it fills io.spectre and nlam the same way, so the steps below are
                // unchanged.
                FileIO io = new FileIO();

                int nlam = 0;
                string fname;
                fname = Global.DATABASE + "vega.fit";

                Clear_Header_Profil();
                if (io.ChargeSpectreFits(fname, ref nlam) != 0) return;

                profil_courant = new double[nlam, 2];
                profil_courant_copie = new double[nlam, 2];
                profil_courant_copie2 = new double[nlam];
                profil_H2O = new double[0, 0];
                profil_ratio = new double[0, 0];
                m_profilWidth = nlam;

                for (int i = 0; i < nlam; i++)
                {
                    profil_courant[i, 0] = io.spectre[i, 0];
                    profil_courant[i, 1] = io.spectre[i, 1];
                    profil_courant_copie[i, 0] = io.spectre[i, 0];
                    profil_courant_copie[i, 1] = io.spectre[i, 1];
                    profil_courant_copie2[i] = io.spectre[i, 1];
                }


                m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                if (m_scale_profil > 1) m_scale_profil = 1;

                // initialisation de la positin de la barre de scrollvisible = false;
                if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                    hScrollNorm.Value = 0;
                }
                m_profil_x0 = 0;
                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;   // profil entier
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                double d2lformat_x0 = io.spectre[0, 0];
                double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.noa[index]);
            }
            else if (database == "TELLURIQUES")
            // spectre TELL1 avec pas en x constant
            {
                // The first telluric entry loads the fixed FITS file telluric_a1.fit, in the same
                // way as VEGA.
                FileIO io = new FileIO();

                int nlam = 0;
                string fname;
                fname = Global.DATABASE + "telluric_a1.fit";

                Clear_Header_Profil();
                if (io.ChargeSpectreFits(fname, ref nlam) != 0) return;

                profil_courant = new double[nlam, 2];
                profil_courant_copie = new double[nlam, 2];
                profil_courant_copie2 = new double[nlam];
                profil_H2O = new double[0, 0];
                profil_ratio = new double[0, 0];
                m_profilWidth = nlam;

                for (int i = 0; i < nlam; i++)
                {
                    profil_courant[i, 0] = io.spectre[i, 0];
                    profil_courant[i, 1] = io.spectre[i, 1];
                    profil_courant_copie[i, 0] = io.spectre[i, 0];
                    profil_courant_copie[i, 1] = io.spectre[i, 1];
                    profil_courant_copie2[i] = io.spectre[i, 1];
                }


                m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                if (m_scale_profil > 1) m_scale_profil = 1;

                // initialisation de la positin de la barre de scrollvisible = false;
                if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                    hScrollNorm.Value = 0;
                }
                m_profil_x0 = 0;
                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;   // profil entier
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                double d2lformat_x0 = io.spectre[0, 0];
                double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.noa[index]);
            }
            else if (database == "TELLURIQUES2")
            // spectre TELL2 avec pas en x constant
            {
                // The second telluric entry loads the fixed FITS file telluric_a2.fit, in the same
                // way as VEGA.
                FileIO io = new FileIO();

                int nlam = 0;
                string fname;
                fname = Global.DATABASE + "telluric_a2.fit";

                Clear_Header_Profil();
                if (io.ChargeSpectreFits(fname, ref nlam) != 0) return;

                profil_courant = new double[nlam, 2];
                profil_courant_copie = new double[nlam, 2];
                profil_courant_copie2 = new double[nlam];
                profil_H2O = new double[0, 0];
                profil_ratio = new double[0, 0];
                m_profilWidth = nlam;

                for (int i = 0; i < nlam; i++)
                {
                    profil_courant[i, 0] = io.spectre[i, 0];
                    profil_courant[i, 1] = io.spectre[i, 1];
                    profil_courant_copie[i, 0] = io.spectre[i, 0];
                    profil_courant_copie[i, 1] = io.spectre[i, 1];
                    profil_courant_copie2[i] = io.spectre[i, 1];
                }


                m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                if (m_scale_profil > 1) m_scale_profil = 1;

                // initialisation de la positin de la barre de scrollvisible = false;
                if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                    hScrollNorm.Value = 0;
                }
                m_profil_x0 = 0;
                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;   // profil entier
                m_nb_graph_to_plot = 1;

                picPlot3.Invalidate();

                double d2lformat_x0 = io.spectre[0, 0];
                double d2lformat_delt = io.spectre[1, 0] - io.spectre[0, 0];
                Set_Header_Dialog_From_DAT(nlam, d2lformat_x0, d2lformat_delt, db.noa[index]);
            }


            // Reached after any branch that loaded successfully, or directly when the name matched
            // none; the Profil tab is brought forward to show the spectrum.
            tabControl1.SelectedTab = Profil;

            // Besides the buttons the database toggle handles, this list also enables btn_header,
            // which the toggle never touches.
            this.btnSaveProfil.Enabled = true;
            this.btn_Decouper.Enabled = true;
            this.btn_H2O.Enabled = true;
            this.btn_Dispersion.Enabled = true;
            this.btn_Reponse.Enabled = true;
            this.btn_Normalisation.Enabled = true;
            this.btn_Normalisation2.Enabled = true;
            this.btn_Filtrage.Enabled = true;
            this.btn_header.Enabled = true;
            this.btn_Shift.Enabled = true;
            this.btn_Math.Enabled = true;
            this.btn_FWHM.Enabled = true;
            this.btn_Ratio.Enabled = true;
            this.BtnCopier.Enabled = true;
            this.btn_Editer.Enabled = true;

            // enable seuil controls
            this.chkSeuilAuto2.Enabled = true;
            // The threshold fields and their labels are enabled along with the automatic threshold
            // box.
            this.txtSeuilHaut.Enabled = true;
            this.txtSeuilBas.Enabled = true;
            this.lblSeuilHaut.Enabled = true;
            this.lblSeuilBas.Enabled = true;

        }


    }
}
