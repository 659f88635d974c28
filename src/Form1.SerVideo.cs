/*
 * Windows Forms button and list handlers for batch work on astronomical image files: splitting
 * colour-filter-array frames, extracting frames from SER video, numbering and re-saving dropped
 * FITS files, cropping, converting 32-bit images to 16-bit, and correcting smile/slant and
 * transversalium. Each handler reads its settings from text boxes and parses the numbers with
 * TryParse, stopping with a message box at the first invalid value. It then builds the working
 * directory from txtPath with a trailing backslash and hands the work to FileIO or Processing.
 * Most handlers share the form-level header_2D_courant, and the drop handlers also share
 * buffer_display, so each run overwrites what the previous one left. The long-running handlers
 * disable sibling buttons, pump messages while logging progress, and enable the buttons again when
 * they finish or fail.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;

namespace dalsavan
{
    public partial class Form1 : Form
    {

        #region Cfa

        /// <summary>
        /// Splits CFA input into four output files plus a merged file and a summed file by passing
        /// the seven file names, the image count and the working directory to FileIO.splitcfa2.
        /// Progress goes to txtOut100, and header_2D_courant is passed by reference, so its
        /// contents after the call are whatever splitcfa2 leaves there.
        /// </summary>
        private void btnCFAOk_Click(object sender, EventArgs e)
        {
            FileIO FileOperation = new FileIO();
            string s_inpath = txtCFAEntree.Text.Trim();
            string s_fichier_sortie1 = txtCFASortie1.Text.Trim();
            string s_fichier_sortie2 = txtCFASortie2.Text.Trim();
            string s_fichier_sortie3 = txtCFASortie3.Text.Trim();
            string s_fichier_sortie4 = txtCFASortie4.Text.Trim();
            string s_fichier_fusion = txtCFAFusion.Text.Trim();
            string s_fichier_somme = txtCFASomme.Text.Trim();
            int n;
            // The image count is parsed without a range check, so zero or a negative number
            // reaches splitcfa2 unchanged. Int32.TryParse accepts surrounding spaces and a leading
            // sign, so " 12" gives 12 and "-3" gives -3.
            bool ok = int.TryParse(txtCFANombre.Text, out n);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid number of images.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            // récupère le chemin des images:
            string s_filein = txtPath.Text.Trim();
            // The empty check must come before the trailing-character test below, because
            // Substring(Length - 1, 1) on an empty string would throw ArgumentOutOfRangeException.
            if (s_filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            // Makes sure the directory ends in a backslash so that file names can be appended
            // directly; for example "C:\data" becomes "C:\data\", while "C:\data\" is left as it
            // is.
            if (s_filein.Substring(s_filein.Length - 1, 1) != "\\")
            {
                s_filein = s_filein + "\\";
            }
            // Only the directory is normalised here; the input and output names are passed as
            // typed, after trimming, so splitcfa2 has to combine them with s_filein.
            FileOperation.splitcfa2(s_filein, s_inpath, s_fichier_sortie1, s_fichier_sortie2, s_fichier_sortie3, s_fichier_sortie4, s_fichier_fusion, s_fichier_somme, n, ref header_2D_courant, txtOut100);

        }

        #endregion

        #region Ser

        /// <summary>
        /// Extracts frames from a SER video through FileIO.readSER, optionally limited to a pixel
        /// window and to a start/end/step range of frames. Each coordinate and range value is
        /// checked in turn, and the handler returns at the first one that fails to parse, so later
        /// fields are not checked.
        /// </summary>
        private void btnSEROk_Click(object sender, EventArgs e)
        {
            FileIO FileOperation = new FileIO();
            string sin = txtSEREntree.Text.Trim();
            string sout = txtSERSortie.Text.Trim();
            bool ok;
            int x1;
            int y1;
            int x2;
            int y2;
            bool fenetre;
            // The four window coordinates are parsed only when the window box is ticked; they are
            // not checked against each other, so x2 < x1 is passed through as entered.
            if(chkSERFenetre.Checked == true)
            {
                fenetre = true;
                // fenêtre x1:
                ok = Int32.TryParse(txtSERX1.Text, out x1);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée X1 invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid X1 coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                // fenêtre y1:
                ok = Int32.TryParse(txtSERY1.Text, out y1);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y1 invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Y1 coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                // fenêtre x2:
                ok = Int32.TryParse(txtSERX2.Text, out x2);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée X2 invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid X2 coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                // fenêtre y2:
                ok = Int32.TryParse(txtSERY2.Text, out y2);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y2 invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Y2 coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
            }
            else
            {
                // With no window, every coordinate is set to zero, which also satisfies C#'s
                // definite-assignment rule for the readSER call; the fenetre flag passed with them
                // lets readSER tell this case apart from a real window at the origin.
                fenetre = false;
                x1 = 0;
                y1 = 0;
                x2 = 0;
                y2 = 0;
            }
            // zone démarre à, jusqu'à, pas:
            int fichierdebut = 1;
            int fichierfin = 1;
            int pas = 1;
            // récupère le pas des images:
            if (chkSERZone.Checked == true)
            {
                // Start, end and step are only parsed; a step of 0 or an end below the start is
                // passed to readSER without any check here.
                ok = Int32.TryParse(txtSERStart.Text, out fichierdebut);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Valeur de départ invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid starting value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                ok = Int32.TryParse(txtSEREnd.Text, out fichierfin);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Valeur de fin invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid ending value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                ok = Int32.TryParse(txtSERStep.Text, out pas);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Valeur du pas invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid stepping value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
            }
            // récupère le chemin des images:
            string filein = txtPath.Text.Trim();
            if (filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (filein.Substring(filein.Length - 1, 1) != "\\")
            {
                filein = filein + "\\";
            }
            // StopPgm is cleared and the Stop button enabled only for the duration of readSER, and
            // txtOut101 is emptied so the log shows only this run.
            StopPgm = false;
            txtOut101.Text = "";
            btnSEROk.Enabled = false;
            btnSERStop.Enabled = true;
            // readSER runs on the UI thread, so this handler does not return, and the buttons
            // below are not swapped back, until the whole extraction is done.
            FileOperation.readSER(filein, sin, sout, fenetre, x1, y1, x2, y2, fichierdebut, fichierfin, pas, chkSERZone.Checked, ref header_2D_courant, txtOut101);
            btnSEROk.Enabled = true;
            btnSERStop.Enabled = false;
        }
        /// <summary>
        /// Shows information about a SER file in txtOut101 by passing the normalised working
        /// directory and the trimmed file name to FileIO.readSERInfo; nothing else on the form is
        /// changed.
        /// </summary>
        private void btnSEREntree2_Click(object sender, EventArgs e)
        {
            FileIO FileOperation = new FileIO();
            string sin = txtSEREntree2.Text.Trim();
            string filein = txtPath.Text.Trim();
            if (filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (filein.Substring(filein.Length - 1, 1) != "\\")
            {
                filein = filein + "\\";
            }
            FileOperation.readSERInfo(filein, sin, txtOut101);
        }
        /// <summary>
        /// Keeps the four window coordinate boxes editable only while the window option is ticked,
        /// which matches btnSEROk_Click reading them only in that case.
        /// </summary>
        private void chkSERFenetre_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSERFenetre.Checked == true)
            {
                txtSERX1.Enabled = true;
                txtSERY1.Enabled = true;
                txtSERX2.Enabled = true;
                txtSERY2.Enabled = true;
            }
            else
            {
                txtSERX1.Enabled = false;
                txtSERY1.Enabled = false;
                txtSERX2.Enabled = false;
                txtSERY2.Enabled = false;
            }
        }

        #endregion

        #region Rename

        /// <summary>
        /// Adds each dropped path with a FITS extension to the rename/convert list as a full path;
        /// other files are skipped without a message. The same file can be added more than once,
        /// and each copy is then processed again under the next number.
        /// </summary>
        private void listDropRename_DragDrop(object sender, DragEventArgs e)
        {
            string[] s = (string[])(e.Data.GetData(DataFormats.FileDrop, false));
            foreach (string path in s)
            {
                // The extension is lowered before the comparison, so "M42.FIT", "m42.Fits" and
                // "m42.fts" are all accepted, while a name such as "m42.fit.bak" is rejected
                // because only its last extension is tested.
                if (Path.GetExtension(path).ToLower() == ".fit" || Path.GetExtension(path).ToLower() == ".fits" || Path.GetExtension(path).ToLower() == ".fts")
                {
                    listDropRename.Items.Add(Path.GetFullPath(path).ToString());
                }
            }
            // After a drop, the first entry is selected whenever the list holds any items,
            // including items from earlier drops.
            if (listDropRename.Items.Count > 0)
            {
                listDropRename.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Accepts the drag as a copy only when it carries a file list; any other data gets
        /// DragDropEffects.None.
        /// </summary>
        private void listDropRename_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Sets the effect to Copy on every move over the list, whatever kind of data is being
        /// dragged.
        /// </summary>
        private void listDropRename_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void listDropRename_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads every file in the drop list and writes it to the working directory as a 32-bit
        /// FITS file named with the prefix from txtRenameDrop and a running number that starts at
        /// 1. The file is loaded into the shared buffer_display and header_2D_courant and written
        /// from there, so after the run both hold the last file processed.
        /// </summary>
        private void btnRenameDrop_Click(object sender, EventArgs e)
        {
            FileIO FileOperation = new FileIO();
            string filein = txtPath.Text.Trim();
            if (filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (filein.Substring(filein.Length - 1, 1) != "\\")
            {
                filein = filein + "\\";
            }
            // These six buttons start work that uses the same drop list or the shared buffers, so
            // they stay disabled until the loop ends or stops on an error.
            btnRenameDrop.Enabled = false;
            btnConvertDrop.Enabled = false;
            btn2DCropFiles.Enabled = false;
            btn2DCropGo.Enabled = false;
            btnCrop2Go.Enabled = false;
            btnGo32To16.Enabled = false;
            int n = 1;
            this.Cursor = Cursors.WaitCursor;
            foreach (string s in listDropRename.Items)
            {
                // Output name = directory + prefix + number + Global.FITS; for example, with
                // directory "C:\data\" and prefix "sun", the third file gets "C:\data\sun3"
                // followed by Global.FITS. The prefix is read from the text box on every pass.
                string s_out = filein + txtRenameDrop.Text.Trim() + n.ToString() + Global.FITS;
                // If a load or a write fails, the loop stops at that file: the files already
                // written stay on disk, the buttons and cursor are restored, and no summary is
                // logged here.
                if (!FileOperation.LoadImage(s.ToString(),ref buffer_display,ref header_2D_courant))
                {
                    // stoppe si erreur...
                    btnRenameDrop.Enabled = true;
                    btnConvertDrop.Enabled = true;
                    btn2DCropFiles.Enabled = true;
                    btn2DCropGo.Enabled = true;
                    btnCrop2Go.Enabled = true;
                    btnGo32To16.Enabled = true;
                    this.Cursor = Cursors.Default;
                    return;
                }
                if (!FileOperation.writeFits32(s_out,buffer_display,header_2D_courant))
                {
                    // stoppe si erreur...
                    btnRenameDrop.Enabled = true;
                    btnConvertDrop.Enabled = true;
                    btn2DCropFiles.Enabled = true;
                    btn2DCropGo.Enabled = true;
                    btnCrop2Go.Enabled = true;
                    btnGo32To16.Enabled = true;
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Appends "input-> output" to the log and scrolls to the end; DoEvents then lets
                // the text box repaint between files, because the loop runs on the UI thread.
                txt2DOut2.Text = txt2DOut2.Text + s.ToString() + "-> " + s_out + Environment.NewLine;
                txt2DOut2.SelectionStart = txt2DOut2.TextLength;
                txt2DOut2.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                n = n + 1;
            }
            this.Cursor = Cursors.Default;
            // n is one past the last number used once the loop ends, so it is decremented to
            // report the count; 5 files leave n at 6 and log 5, and an empty list leaves n at 1
            // and logs 0.
            n = n - 1;
            txt2DOut2.Text = txt2DOut2.Text + "Images # : " + n.ToString() + Environment.NewLine;
            txt2DOut2.SelectionStart = txt2DOut2.TextLength;
            txt2DOut2.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            txt2DOut2.Text = txt2DOut2.Text + "Ok." + Environment.NewLine;
            txt2DOut2.SelectionStart = txt2DOut2.TextLength;
            txt2DOut2.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            btnRenameDrop.Enabled = true;
            btnConvertDrop.Enabled = true;
            btn2DCropFiles.Enabled = true;
            btn2DCropGo.Enabled = true;
            btnCrop2Go.Enabled = true;
            btnGo32To16.Enabled = true;
        }

        /// <summary>
        /// Empties the drop list; files already written are not affected.
        /// </summary>
        private void btnRenameEffacer_Click(object sender, EventArgs e)
        {
            listDropRename.Items.Clear();
        }

        #endregion

        #region Crop&2

        /// <summary>
        /// Crops a series of images to the rectangle (x1, y1)-(x2, y2) through Processing.Window,
        /// using the base name from txt2DCropNom3, the output name from txt2DCropNom4 and the image
        /// count from txt2DCropNombre. The coordinates and count are only parsed, with no range or
        /// ordering check here.
        /// </summary>
        private void btnCrop2Go_Click(object sender, EventArgs e)
        {
            // The finally block runs on every way out of this try, including the early returns
            // after a parse error and after a Window failure, so the cursor and all six buttons
            // end up restored in every case.
            try
            {
                string filein = txtPath.Text.Trim();
                if (filein == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (filein.Substring(filein.Length - 1, 1) != "\\")
                {
                    filein = filein + "\\";
                }
                string s_fichier = txt2DCropNom3.Text;
                string s_fichier_fusion = txt2DCropNom4.Text;
                int x1;
                bool ok = Int32.TryParse(txtCrop2X1.Text, out x1);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée X1 est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid X1 coordinate value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                int y1;
                ok = Int32.TryParse(txtCrop2Y1.Text, out y1);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y1 est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Y1 coordinate value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                int x2;
                ok = Int32.TryParse(txtCrop2X2.Text, out x2);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée X2 est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid X2 coordinate value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                int y2;
                ok = Int32.TryParse(txtCrop2Y2.Text, out y2);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y2 est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Y2 coordinate value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                int int_nombre_fusion;
                ok = Int32.TryParse(txt2DCropNombre.Text, out int_nombre_fusion);
                if (!ok)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Nombre d'images invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Invalid images number.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                    return;
                }
                Processing Operation = new Processing();
                // The opening "Crop..." message replaces the contents of txt2DOut, while Window
                // and the final "Ok." write to txt2DOut2.
                if (Global.LANGUE == "FR")
                {
                    txt2DOut.Text = "Recadre..." + Environment.NewLine;
                }
                else
                {
                    txt2DOut.Text = "Crop..." + Environment.NewLine;
                }
                txt2DOut.SelectionStart = txt2DOut.TextLength;
                txt2DOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                // désactive les boutons pendant le traitement...
                btn2DCropFiles.Enabled = false;
                btn2DCropGo.Enabled = false;
                btnCrop2Go.Enabled = false;
                btnRenameDrop.Enabled = false;
                btnConvertDrop.Enabled = false;
                btnGo32To16.Enabled = false;
                // Window receives header_2D_courant by reference and txt2DOut2 for its own
                // progress lines, so a crop replaces the shared header used by other handlers.
                if (!Operation.Window(filein,s_fichier, s_fichier_fusion, int_nombre_fusion, x1, y1, x2, y2, ref header_2D_courant, txt2DOut2))
                {
                    this.Cursor = Cursors.Default;
                    btn2DCropFiles.Enabled = true;
                    btn2DCropGo.Enabled = true;
                    btnCrop2Go.Enabled = true;
                    btnRenameDrop.Enabled = true;
                    btnConvertDrop.Enabled = true;
                    btnGo32To16.Enabled = true;
                    return;
                }
                txt2DOut2.Text = txt2DOut2.Text + "Ok." + Environment.NewLine;
                txt2DOut2.SelectionStart = txt2DOut2.TextLength;
                txt2DOut2.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                this.Cursor = Cursors.Default;
                // réactive les boutons après le traitement...
                btn2DCropFiles.Enabled = true;
                btn2DCropGo.Enabled = true;
                btnCrop2Go.Enabled = true;
                btnRenameDrop.Enabled = true;
                btnConvertDrop.Enabled = true;
                btnGo32To16.Enabled = true;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                btn2DCropFiles.Enabled = true;
                btn2DCropGo.Enabled = true;
                btnCrop2Go.Enabled = true;
                btnRenameDrop.Enabled = true;
                btnConvertDrop.Enabled = true;
                btnGo32To16.Enabled = true;
                MessageBox.Show("Erreur : " + ex);
            }
            finally
            {
                // réactive les boutons après le traitement...
                this.Cursor = Cursors.Default;
                btn2DCropFiles.Enabled = true;
                btn2DCropGo.Enabled = true;
                btnCrop2Go.Enabled = true;
                btnRenameDrop.Enabled = true;
                btnConvertDrop.Enabled = true;
                btnGo32To16.Enabled = true;
            }
        }

        #endregion

        #region Convert

        /// <summary>
        /// Same loop as the rename handler, but each dropped file is written through writeFits16
        /// with the chkRenameDrop flag, under the same prefix-plus-number naming. The files go
        /// through the shared buffer_display and header_2D_courant, so both hold the last file
        /// afterwards.
        /// </summary>
        private void btnConvertDrop_Click(object sender, EventArgs e)
        {
            string filein = txtPath.Text.Trim();
            if (filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (filein.Substring(filein.Length - 1, 1) != "\\")
            {
                filein = filein + "\\";
            }
            FileIO FileOperation = new FileIO();
            btnRenameDrop.Enabled = false;
            btnConvertDrop.Enabled = false;
            // Only three buttons are disabled here, compared with six in btnRenameDrop_Click.
            btnGo32To16.Enabled = false;
            int n = 1;
            this.Cursor = Cursors.WaitCursor;
            foreach (string s in listDropRename.Items)
            {
                string s_out = filein + txtRenameDrop.Text.Trim() + n.ToString() + Global.FITS;
                if (!FileOperation.LoadImage(s.ToString(), ref buffer_display, ref header_2D_courant))
                {
                    // stoppe si erreur...
                    btnRenameDrop.Enabled = true;
                    btnConvertDrop.Enabled = true;
                    btnGo32To16.Enabled = true;
                    this.Cursor = Cursors.Default;
                    return;
                }
                // chkRenameDrop.Checked is passed as writeFits16's fourth argument, the same
                // position that btnGo32To16_Click_1 fills from chkFitsScale.
                if (!FileOperation.writeFits16(s_out, buffer_display, header_2D_courant, chkRenameDrop.Checked))
                {
                    // stoppe si erreur...
                    btnRenameDrop.Enabled = true;
                    btnConvertDrop.Enabled = true;
                    btnGo32To16.Enabled = true;
                    this.Cursor = Cursors.Default;
                    return;
                }

                txt2DOut2.Text = txt2DOut2.Text + s.ToString() + "-> " + s_out + Environment.NewLine;
                txt2DOut2.SelectionStart = txt2DOut2.TextLength;
                txt2DOut2.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                n = n + 1;
            }
            this.Cursor = Cursors.Default;
            // Same count correction as in the rename loop: n ends one past the last number used,
            // so 0 is reported for an empty list.
            n = n - 1;
            txt2DOut2.Text = txt2DOut2.Text + "Images # : " + n.ToString() + Environment.NewLine;
            txt2DOut2.SelectionStart = txt2DOut2.TextLength;
            txt2DOut2.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            txt2DOut2.Text = txt2DOut2.Text + "Ok." + Environment.NewLine;
            txt2DOut2.SelectionStart = txt2DOut2.TextLength;
            txt2DOut2.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            btnRenameDrop.Enabled = true;
            btnConvertDrop.Enabled = true;
            btnGo32To16.Enabled = true;
        }

        #endregion

        #region Go32To16

        /// <summary>
        /// Converts a single image: it loads directory + txtImage32bits + Global.FITS into a local
        /// IMAGE and a separate header_tmp, then writes it with writeFits16 to directory +
        /// txtImage16bits + ".fit". Because it uses its own image and header, buffer_display and
        /// header_2D_courant are left untouched.
        /// </summary>
        private void btnGo32To16_Click_1(object sender, EventArgs e)
        {
            try
            {
                string filein = txtPath.Text.Trim();
                if (filein == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (filein.Substring(filein.Length - 1, 1) != "\\")
                {
                    filein = filein + "\\";
                }
                string fichier = txtImage32bits.Text.Trim();
                string fichier_out = txtImage16bits.Text.Trim();
                bool b_scale;
                // Sets b_scale from the scaling box; it is the flag writeFits16 receives in its
                // fourth argument.
                if (chkFitsScale.Checked == true)
                {
                    b_scale = true;
                }
                else
                {
                    b_scale = false;
                }
                FileIO FileOperation = new FileIO();
                string s_file = filein + fichier + Global.FITS;
                // IMAGE is a struct local here, so every field is assigned before it is passed by
                // ref to LoadImage; C# requires a ref argument to be definitely assigned.
                IMAGE image;
                image.pic = null;
                image.date = null;
                image.imax = 0;
                image.jmax = 0;
                image.jd = 0.0;
                image.exposure = 0.0;
                image.sh = 4095;
                image.sb = 0;
                // header_tmp is cleared before loading so that no values from an earlier
                // conversion remain in the header passed to LoadImage and writeFits16.
                Clear_Header_2D(ref header_tmp);
                txt2DOut2.Text = "Chargement de l'image : " + s_file + "..." + "\r\n";
                txt2DOut2.SelectionStart = txt2DOut2.TextLength;
                txt2DOut2.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                // On a failed load or write the handler returns without a message of its own; the
                // log then ends at the last "Chargement"/"Sauvegarde" line.
                if (!FileOperation.LoadImage(s_file, ref image, ref header_tmp))
                {
                    return;
                }
                // The output name ends in the literal ".fit", not Global.FITS as the input name
                // does, so input and output extensions can differ.
                s_file = filein + fichier_out + ".fit";
                txt2DOut2.Text = txt2DOut2.Text + "Sauvegarde de l'image : " + s_file + "..." + "\r\n";
                txt2DOut2.SelectionStart = txt2DOut2.TextLength;
                txt2DOut2.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                if (!FileOperation.writeFits16(s_file, image, header_tmp, b_scale))
                {
                    return;
                }

                txt2DOut2.Text = txt2DOut2.Text + "Ok." + Environment.NewLine;
                txt2DOut2.SelectionStart = txt2DOut2.TextLength;
                txt2DOut2.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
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

        #endregion

#region Smile
        
        /// <summary>
        /// Corrects smile (line curvature) and slant in SER data from a radius R, a slant angle T,
        /// a centre line Yc and an X position Xc, using spline interpolation when that radio button
        /// is chosen. In test mode a single frame is extracted and corrected; otherwise fullSERscan
        /// processes the whole file.
        /// </summary>
        private void btnSmileOk_Click(object sender, EventArgs e)
        {
            string filein = txtPath.Text.Trim();
            if (filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (filein.Substring(filein.Length - 1, 1) != "\\")
            {
                filein = filein + "\\";
            }
            string filein_light = txtSmileIn.Text.Trim();
            string fileout_light = txtSmileOut.Text.Trim();
            int int_number;
            // In test mode this number is the frame to extract and correct; in a full scan it is
            // parsed and validated but not passed to fullSERscan.
            bool ok = Int32.TryParse(txtSmileNumber.Text, out int_number);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Nombre d'images invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid images number.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            double R;
            // Double.TryParse uses the current Windows culture, so on a French locale "1,5" parses
            // as 1.5 while "1.5" fails; the same holds for T, Yc and Xc below.
            ok = Double.TryParse(txtSmileRadius.Text, out R);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Rayon de courbure invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid curvature radius.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            double T;
            ok = Double.TryParse(txtSlantAngle.Text, out T);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Angle de slant invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid slant angle.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            double Yc;
            ok = Double.TryParse(txtSmileY.Text, out Yc);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée Y invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid Y coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            double Xc;
            ok = Double.TryParse(txtScanX.Text, out Xc);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée X invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid X coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            bool interpol;
            // interpol is true only for the spline radio button; any other choice gives false.
            if (radioInterpolSpline.Checked == true)
            {
                interpol = true;
            }
            else
            {
                interpol = false;
            }
            bool bln_test_smile;
            if (chkSERTest.Checked == true)
            {
                bln_test_smile = true;
            }
            else
            {
                bln_test_smile = false;
            }
            // As in the SER extraction, StopPgm is reset and the Stop button is enabled only while
            // the correction runs, and txtOut101 is cleared first.
            StopPgm = false;
            Processing Operation = new Processing();
            FileIO FileOperation = new FileIO();
            txtOut101.Text = "";
            btnSmileOk.Enabled = false;
            btnSmileStop.Enabled = true;
            if (bln_test_smile)
            {
                // In test mode the frame number is prefixed with "@", so frame 12 gives "@12".
                // readSERFrame is given that name and the frame number.
                string s_frame = "@" + int_number.ToString();
                FileOperation.readSERFrame(filein, filein_light, s_frame, int_number, false, ref header_2D_courant, txtOut101);
                // The correction is then given "@" as the input name with the same frame number,
                // so it relies on how readSERFrame named the extracted frame; the header read by
                // readSERFrame is reused through header_2D_courant.
                Operation.SmileSlant_correct(filein, "@", fileout_light, int_number, header_2D_courant, R, T, Yc, interpol,txtOut101);
            }
            else
            {
                // Xc is parsed as a double but cast to int, which truncates towards zero: 12.7
                // becomes 12 and -3.5 becomes -3.
                FileOperation.fullSERscan(filein, filein_light, fileout_light, R, T, Yc, (int)Xc, interpol, chkScanNoise.Checked, header_2D_courant, txtOut101);
            }
            btnSmileOk.Enabled = true;
            btnSmileStop.Enabled = false;
        }

        #endregion

        /// <summary>
        /// Checks the working directory and parses the X column from txtScanX, showing the same
        /// messages as the other handlers on failure. If both are valid, it clears StopPgm and the
        /// txtOut101 log; the Processing instance it creates is not used.
        /// </summary>
        private void btnScanOk_Click(object sender, EventArgs e)
        {
            string filein = txtPath.Text.Trim();
            if (filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (filein.Substring(filein.Length - 1, 1) != "\\")
            {
                filein = filein + "\\";
            }
            int X;
            bool ok = Int32.TryParse(txtScanX.Text, out X);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée X invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid X coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            StopPgm = false;
            Processing Operation = new Processing();
            txtOut101.Text = "";
        }

#region Transversalium
        
        /// <summary>
        /// Applies a transversalium correction through Processing.CorrectTransversalium2, using an
        /// input file, a reference file, an output name, a column range X1..X2 and an offset
        /// coefficient. The progress lines are appended to txtOut101, so earlier output stays
        /// visible.
        /// </summary>
        private void btnTransOk_Click(object sender, EventArgs e)
        {
            string filein = txtPath.Text.Trim();
            if (filein == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (filein.Substring(filein.Length - 1, 1) != "\\")
            {
                filein = filein + "\\";
            }
            string filein_light = txtTransIn.Text.Trim();
            string fileout_light = txtTransOut.Text.Trim();
            string ref_light = txtTransRef.Text.Trim();
            int X1;
            // X1 and X2 are parsed but not ordered or bounded here, so a reversed range is passed
            // on as entered.
            bool ok = Int32.TryParse(txtTransX1.Text, out X1);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée X1 invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid X1 coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            int X2;
            ok = Int32.TryParse(txtTransX2.Text, out X2);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée X2 invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid X2 coordinate.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            double coef_offset;
            // The coefficient is parsed with the current culture, like the smile parameters, so
            // the decimal separator must match the Windows locale.
            ok = Double.TryParse(txtTransCoef.Text, out coef_offset);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coefficient invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid coefficient.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return;
            }
            Processing Operation = new Processing();
            txtOut101.Text = txtOut101.Text + "Transversalium..." + Environment.NewLine;
            // Unlike most other calls in this file, header_2D_courant is passed by value, not by
            // ref; no button is disabled and StopPgm is not reset while the call runs.
            Operation.CorrectTransversalium2(filein,filein_light,ref_light,fileout_light,header_2D_courant,X1,X2,coef_offset);
            txtOut101.Text = txtOut101.Text + "OK. " + Environment.NewLine;
            txtOut101.SelectionStart = txtOut101.TextLength;
            txtOut101.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
        }

#endregion

    }
}
