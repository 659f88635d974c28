/*
 * Builds master calibration frames (offset, dark, cosmetic map and flat) from numbered FITS series
 * when the user clicks the matching button. Each handler takes the working folder from txtPath and
 * adds a trailing backslash if needed. It uses the "calib" subfolder for calibration files when
 * that subfolder exists, then builds file names from the text boxes. The offset, dark and flat
 * handlers also check the image count and that every numbered input file exists. Each handler then
 * disables the seven processing buttons, calls one Processing method synchronously with the form's
 * header_2D_courant by reference and txtOutInfo1, and re-enables the buttons. Dark and cosmetic
 * runs read master files from the calibration folder, where the offset and dark runs write their
 * results.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static wrapper around ProgrammeStatus with no checks on read or write. Because the
        /// getter is static, ProgrammeStatus must be static too, so one value is shared by all code
        /// that reads or sets StopPgm.
        /// </summary>
        public static Boolean StopPgm
        {
            get
            {
                return ProgrammeStatus;
            }
            set
            {
                ProgrammeStatus = value;
            }
        }

        /// <summary>
        /// Builds the master offset from nb_offset numbered frames. The PARAM is filled with
        /// neutral values: zero geometry and wavelengths, and a dark coefficient of 1.
        /// </summary>
        private void btnGoOffset_Click_1(object sender, EventArgs e)
        {
            try
            {
                // A new PARAM is created on every click, so no values carry over from an earlier
                // run or from the other handlers.
                PARAM param = new PARAM();

                // calcul offset
                param.wide_y = 0;
                param.pos_y = 0;
                param.coef_dark = 1;
                param.slant = 0;
                param.tilt = 0;
                param.lambda1 = 0;
                param.lambda2 = 0;
                param.radius = 0;
                param.radius = 0;

                // chemin de travail
                string path = txtPath.Text.Trim();
                // This test must come before the Substring call below, because
                // Substring(path.Length - 1, 1) throws on an empty string (Length - 1 would be
                // -1).
                if (path == "")
                {
                    MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Makes sure the folder ends with a backslash so later concatenations form valid
                // paths. Example: "C:\data" becomes "C:\data\", and the calib test then checks
                // "C:\data\calib".
                if (path.Substring(path.Length - 1, 1) != @"\")
                {
                    path = path + @"\";
                }
                param.path = path;

                // verifie la présence du sous répertoire  \calib
                if (Directory.Exists(path + "calib"))
                {
                    // Calibration results go into the calib subfolder when it exists. Otherwise
                    // they go into the working folder, and raw inputs are still read from path.
                    param.path_calib = path + "calib\\";
                }
                else
                {
                    param.path_calib = path;
                }
                // nom générique fichier offset
                string gen_offset = path + txtGenOffset.Text;
                // nom du fichier offset resultant
                string out_offset = param.path_calib + txtOutOffset.Text;

                // nombre fichiers Offset
                int nb_offset;
                // TryParse returns false instead of throwing for text that is not an integer, such
                // as "", "3.5" or a value beyond Int32 range. nb_offset is then 0 and unused.
                Boolean flag = Int32.TryParse(txtNbOffset.Text, out nb_offset);
                if (flag == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Zero or a negative count is rejected, so the existence loop below and
                // ComputeOffset always receive at least one frame.
                if (nb_offset < 1)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // test les fichiers sont là
                for (Int32 i = 1; i <= nb_offset; i++)
                {
                    // Input files are named generic name + index + Global.FITS, with the index
                    // running from 1 to the count and no zero padding. Example: generic "off-"
                    // with count 3 expects off-1, off-2 and off-3 with the FITS extension. The
                    // first missing file stops the handler.
                    string localfile = path + txtGenOffset.Text.Trim() + Convert.ToString(i) + Global.FITS;
                    if (!File.Exists(localfile))
                    {
                        MessageBox.Show("Le fichier " + localfile + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // traitement 
                Processing pro = new Processing();
                // inhibe les boutons
                btnGoOffset.Enabled = false;
                btnGoDark.Enabled = false;
                btnGoFlat.Enabled = false;
                btnGoFlat2.Enabled = false;
                btnGoCosme.Enabled = false;
                btnGoConstante.Enabled = false;
                btnGoMoyenne.Enabled = false;
                // Runs synchronously, so the buttons below are re-enabled only after ComputeOffset
                // returns. header_2D_courant is passed by ref, so the call can replace the form's
                // current header. flag_crop and txtOutInfo1 come from the form.
                pro.ComputeOffset(gen_offset,out_offset, nb_offset, param, ref header_2D_courant, flag_crop, txtOutInfo1);


                btnGoDark.Enabled = true;
                btnGoFlat.Enabled = true;
                btnGoFlat2.Enabled = true;
                btnGoOffset.Enabled = true;
                btnGoCosme.Enabled = true;
                btnGoConstante.Enabled = true;
                btnGoMoyenne.Enabled = true;
            }

            catch (Exception err)
            {
                // Concatenating the exception uses its ToString(), so the message shows the type,
                // message text and stack trace.
                MessageBox.Show("Erreur : " + err, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Builds the master dark from nb_dark numbered frames. It subtracts nothing here itself:
        /// it passes the name of an offset master and the dark scaling coefficient to ComputeDark.
        /// </summary>
        private void btnGoDark_Click_1(object sender, EventArgs e)
        {
            try
            {
                PARAM param = new PARAM();
                // determination du facteur de correction du dark
                double coef_dark;
                // Double.TryParse without a culture uses the current culture's decimal separator.
                // Under a French culture "0,95" parses, while "0.95" is read according to that
                // culture's rules.
                Boolean flag = Double.TryParse(txtCoefDark.Text, out coef_dark);
                if (flag == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur du coefficient est incorrect", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The coefficient value is not valide", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The parsed coefficient is the only non-neutral value in this PARAM. All
                // geometry, wavelength and radius fields below are set to zero.
                param.coef_dark = coef_dark;
                // slant inutile pour le dark
                param.slant = 0;
                // tilt inutilse pour le dark
                param.tilt = 0;
                // lambda1 inutile pour le dark
                param.lambda1 = 0;
                // lambda2 inutile pour le dark
                param.lambda2 = 0;
                // wide_y inutile puisque pas de tilt
                param.wide_y = 0;
                // pos_y inutile puisque pas de tilt
                param.pos_y = 0;
                // ne pas appliquer de flat correction
                param.radius = 0;

                // chemin de travail
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != @"\")
                {
                    path = path + @"\";
                }
                // path keeps the trailing backslash added above, so the generic dark name and the
                // calib test below join without a separator.
                param.path = path;

                // verifie la présence du sous répertoire  \calib
                if (Directory.Exists(path + "calib"))
                {
                    // The offset master and the dark result both live in this folder, the same
                    // folder btnGoOffset_Click_1 writes its output to when the names match.
                    param.path_calib = path + "calib\\";
                }
                else
                {
                    param.path_calib = path;
                }

                // nom générique fichier Dark
                string gen_dark = path + txtGenDark.Text;

                // nom du fichier offset
                string offset = param.path_calib + txtOffsetDark.Text;
                // nom du fichier resultant
                string out_dark = param.path_calib + txtOutDark.Text;

                // nombre fichiers Dark
                int nb_dark;
                // flag is reused from the coefficient parse. Only the result of this latest
                // TryParse matters for the check that follows.
                flag = Int32.TryParse(txtNbDark.Text, out nb_dark);
                if (flag == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre d'images est incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Same lower bound as for offsets: at least one dark frame is required.
                if (nb_dark < 1)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // test les fichiers sont là
                for (Int32 i = 1; i <= nb_dark; i++)
                {
                    // Only the dark series is checked for existence. The offset master file named
                    // in txtOffsetDark is not checked here and is left to ComputeDark.
                    string localfile = path + txtGenDark.Text.Trim() + Convert.ToString(i) + Global.FITS;
                    if (!File.Exists(localfile))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + localfile + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + localfile + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // traitement 
                Processing pro = new Processing();
                // inhibe les boutons
                btnGoOffset.Enabled = false;
                btnGoDark.Enabled = false;
                btnGoFlat.Enabled = false;
                btnGoFlat2.Enabled = false;
                btnGoCosme.Enabled = false;
                btnGoConstante.Enabled = false;
                btnGoMoyenne.Enabled = false;
                // Receives the dark series prefix, the offset master path and the output path.
                // Both master paths are under param.path_calib.
                pro.ComputeDark(gen_dark, offset, out_dark, nb_dark, param, ref header_2D_courant, flag_crop, txtOutInfo1);

                btnGoOffset.Enabled = true;
                btnGoDark.Enabled = true;
                btnGoFlat.Enabled = true;
                btnGoFlat2.Enabled = true;
                btnGoCosme.Enabled = true;
                btnGoConstante.Enabled = true;
                btnGoMoyenne.Enabled = true;
            }

            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Builds a cosmetic map from one dark master and an integer detection threshold. Unlike
        /// the other handlers it uses no PARAM and only needs the calibration folder path, which it
        /// computes locally.
        /// </summary>
        private void btnGoCosme_Click_1(object sender, EventArgs e)
        {
            // chemin de travail
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (path.Substring(path.Length - 1, 1) != @"\")
            {
                path = path + @"\";
            }

            // verifie la présence du sous répertoire  \calib
            string path_calib;
            // Uses the same calib-subfolder rule as the other handlers, so a dark master written
            // by btnGoDark_Click_1 is found under the same name.
            if (Directory.Exists(path + "calib"))
            {
                path_calib = path + "calib\\";
            }
            else
            {
                path_calib = path;
            }

            // nom du fichier dark
            string dark = path_calib + txtCosmeDark.Text;
            // nom du fichier resultant
            string out_cosme = path_calib + txtOutCosme.Text;
            // seuil de detetcion
            int seuil;
            try
            {
                // Int32.Parse throws for text that is not an integer, and the catch turns that
                // into a message. Any integer passes, including zero and negative values.
                seuil = Int32.Parse(txtCosmeSeuil.Text);
            }
            catch (Exception)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur du seuil est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Incorrect threshold value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // traitement 
            Processing pro = new Processing();
            // inhibe les boutons
            btnGoOffset.Enabled = false;
            btnGoDark.Enabled = false;
            btnGoFlat.Enabled = false;
            btnGoFlat2.Enabled = false;
            btnGoCosme.Enabled = false;
            btnGoConstante.Enabled = false;
            btnGoMoyenne.Enabled = false;
            // The dark file's existence is not checked before this call. The threshold and file
            // names go straight to ComputeCosme along with the current header by ref.
            pro.ComputeCosme(dark, out_cosme, seuil, ref header_2D_courant, txtOutInfo1);

            btnGoOffset.Enabled = true;
            btnGoDark.Enabled = true;
            btnGoFlat.Enabled = true;
            btnGoFlat2.Enabled = true;
            btnGoCosme.Enabled = true;
            btnGoConstante.Enabled = true;
            btnGoMoyenne.Enabled = true;
        }

        /// <summary>
        /// Builds the master flat from nb_flat frames. Dark and offset masters are optional, and a
        /// column-gain correction can use a Y band and a tilt angle.
        /// </summary>
        private void btnGoFlat_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Radius, Y window and dark coefficient get neutral values. Slant, tilt and
                // wavelengths are zeroed after the path setup.
                PARAM param = new PARAM();
                // flat correction radius inutile
                param.radius = 0;
                // inutile pour le Flat
                param.wide_y = 0;
                param.pos_y = 0;
                param.coef_dark = 1;

                // chemin de travail
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != @"\")
                {
                    path = path + @"\";
                }
                param.path = path;

                // verifie la présence du sous répertoire  \calib
                if (Directory.Exists(path + "calib"))
                {
                    param.path_calib = path + "calib\\";
                }
                else
                {
                    param.path_calib = path;
                }
                param.slant = 0;
                param.tilt = 0;
                param.lambda1 = 0;
                param.lambda2 = 0;

                // nom générique des fichiers flat
                string genfile = path + txtGenFlat.Text.Trim();
                // nom du fichier dark
                string dark;
                // An empty field yields an empty string rather than the bare calib folder path.
                // For example, a blank dark field passes "" instead of "C:\data\calib\".
                if (txtDarkFlat.Text.Trim() == "")
                    dark = "";
                else
                    dark = param.path_calib + txtDarkFlat.Text.Trim();
                // nom du fichier offset
                string offset;
                if (txtOffsetFlat.Text.Trim() == "")
                    offset = "";
                else
                    offset = param.path_calib + txtOffsetFlat.Text.Trim();

                // nom du fichier resultant
                string out_flat = path + txtOutFlat.Text.Trim();

                // nombre de fichiers flat
                int nb_flat;
                Boolean flag = Int32.TryParse(txtNbFlat.Text, out nb_flat);
                if (flag == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (nb_flat < 1)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Ymax and Ymin are parsed whether or not column gain is checked. Text that is not
                // an integer in either box therefore blocks the flat run even when the values are
                // unused.
                int ymax;
                flag = Int32.TryParse(txtGainColonneYmax.Text, out ymax);
                if (flag == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Coordonnée Ymax incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid Ymax coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                int ymin;
                flag = Int32.TryParse(txtGainColonneYmin.Text, out ymin);
                if (flag == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Coordonnée Ymin incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid Ymin coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // tlt stays 0 unless column gain is checked and a valid tilt is entered.
                double tlt = 0;
                if (chkGainColonne.Checked == true)
                {
                    // With column gain enabled, a zero in either coordinate is refused before the
                    // order test.
                    if ((ymin == 0) || (ymax == 0))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Coordonnée incorrecte (Ymin = Ymax).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Invalid coordinate (Ymin = Ymax).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // on verifie que les coordonnées sont bonnes  ymin <= ymax
                    if (ymin > ymax)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Coordonnée incorrecte (Ymin > Y max).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Invalid Coordinate (Ymin > Y max).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // travail avec le tilt
                    flag = Double.TryParse(txtProTilt.Text, out tlt);
                    if (flag == false)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Angle de tilt incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Invalid tilt angle value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // test les fichiers sont là
                for (Int32 i = 1; i <= nb_flat; i++)
                {
                    // Same numbering as the other series: trimmed generic name + 1..nb_flat +
                    // Global.FITS, each checked before any processing starts.
                    string localfile = path + txtGenFlat.Text.Trim() + Convert.ToString(i) + Global.FITS;
                    if (!File.Exists(localfile))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + localfile + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + localfile + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // traitement 
                Processing pro = new Processing();
                // inhibe les boutons
                btnGoOffset.Enabled = false;
                btnGoDark.Enabled = false;
                btnGoFlat.Enabled = false;
                btnGoFlat2.Enabled = false;
                btnGoCosme.Enabled = false;
                btnGoConstante.Enabled = false;
                btnGoMoyenne.Enabled = false;

                // Passes the column-gain checkbox state, the Y band and the tilt alongside the
                // file names. ComputeFlat receives ymin, ymax and tlt even when the checkbox is
                // off, as parsed values and 0.
                pro.ComputeFlat(genfile, dark, offset, out_flat, nb_flat, param, ref header_2D_courant, flag_crop, chkGainColonne.Checked, ymin, ymax, tlt, txtOutInfo1);


                btnGoOffset.Enabled = true;
                btnGoDark.Enabled = true;
                btnGoFlat.Enabled = true;
                btnGoFlat2.Enabled = true;
                btnGoCosme.Enabled = true;
                btnGoConstante.Enabled = true;
                btnGoMoyenne.Enabled = true;
            }

            catch (Exception err)
            {
                // Here the catch also re-enables all seven buttons, so a failed flat run leaves
                // the processing buttons usable.
                MessageBox.Show("Erreur : " + err, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnGoOffset.Enabled = true;
                btnGoDark.Enabled = true;
                btnGoFlat.Enabled = true;
                btnGoFlat2.Enabled = true;
                btnGoCosme.Enabled = true;
                btnGoConstante.Enabled = true;
                btnGoMoyenne.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// Starts the general processing path by calling GoTraitementGeneral, with no validation in
        /// this handler.
        /// </summary>
        private void btnGoPro_Click_1(object sender, EventArgs e)
        {
            GoTraitementGeneral();
        }

    }
}
