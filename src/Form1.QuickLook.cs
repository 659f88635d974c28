/*
 * These are Form1 handlers for several tools. One writes a per-order wavelength-range list for an
 * echelle setup. One checks the inputs for a two-file manual plot. The rest drive a quick-look
 * spectrum run, and mouse double-clicks on the image views feed pixel coordinates into those
 * handlers. Most handlers read the working directory from txtPath and add a trailing backslash
 * before building file names from it. Global.LANGUE picks French or English messages, and
 * Global.FITS supplies the image extension for existence checks and file dialogs. For a quick-look
 * run, the load dialog or typed text sets the input prefix; the count button, the pixel-size field
 * with the instrument radios, and a double-click on an image fill the remaining fields; then the
 * Go handler checks everything, calls Spectro.process_quicklook and shows the resulting profile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes one line per echelle order into calib\&lt;DEF_LAMBDA_FILE&gt;.lst and echoes each
        /// line to txtOutInfo17. All parameters come from the static fields of frm_setup_eshel, so
        /// that setup must be filled in before this runs.
        /// </summary>
        public void compute_def_lambda()
        {
            string data_path = txtPath.Text.Trim();
            if (data_path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            // Working paths are built by plain concatenation, so the directory must end with a
            // backslash.
            if (data_path.Substring(data_path.Length - 1, 1) != "\\") data_path = data_path + "\\";

            try
            {
                int ORDRE_START = frm_setup_eshel.ORDRE_START;
                int ORDRE_END = frm_setup_eshel.ORDRE_END;
                int NUMERO_ORDRE = frm_setup_eshel.NUMERO_ORDRE;
                double LAMBDA0 = frm_setup_eshel.LAMBDA0;
                double RECOVER = frm_setup_eshel.RECOVER;
                string DEF_LAMBDA_FILE = frm_setup_eshel.DEF_LAMBDA_FILE;

                string default_lambda_path = data_path + "\\calib\\" + DEF_LAMBDA_FILE + ".lst";

                // Clears the log so it only shows this run's orders.
                txtOutInfo17.Text = "";

                // Opening with this constructor creates the list file, or overwrites an existing
                // one.
                StreamWriter strOut = new StreamWriter(default_lambda_path);
                double Delta;
                double Lmoy;
                double lambda_inf;
                double lambda_sup;
                string out_line;
                // Both bounds are inclusive. If ORDRE_START is greater than ORDRE_END, the loop
                // never runs and the file is left empty.
                for (int i = ORDRE_START; i <= ORDRE_END; i++)
                {
                    // Delta is the distance between the wavelengths at orders i-0.5 and i+0.5, and
                    // Lmoy is the centre wavelength for order i. Example: with
                    // NUMERO_ORDRE*LAMBDA0 = 200000 and i = 40, Lmoy = 5000 and Delta =
                    // 200000*(1/39.5 - 1/40.5), which is about 125.02.
                    Delta = NUMERO_ORDRE * LAMBDA0 * ((double)1 / ((double)i - 0.5) - (double)1 / ((double)i + 0.5));
                    Lmoy = NUMERO_ORDRE * LAMBDA0 / (double)i;
                    // RECOVER is a percentage that widens the window on both sides. Continuing the
                    // example with RECOVER = 20, the half-width is 1.2*125.02/2, about 75.01, so
                    // the bounds are 4924.99 and 5075.01.
                    lambda_inf = Lmoy - (1 + RECOVER / 100.0) * Delta / 2.0;
                    lambda_sup = Lmoy + (1 + RECOVER / 100.0) * Delta / 2.0;
                    // The "0" format rounds to whole numbers, so the example line becomes "40 4925
                    // 5075".
                    out_line = i.ToString("0") + " " + lambda_inf.ToString("0") + " " + lambda_sup.ToString("0");
                    strOut.WriteLine(out_line);
                    if (Global.LANGUE == "FR")
                        txtOutInfo17.Text = txtOutInfo17.Text + "Ordre : " + i.ToString() + "     (Lambda1, Lambda2) = (" + lambda_inf.ToString("0") + ", " + lambda_sup.ToString("0") + ")\r\n";
                    else
                        txtOutInfo17.Text = txtOutInfo17.Text + "Order : " + i.ToString() + "     (Lambda1, Lambda2) = (" + lambda_inf.ToString("0") + ", " + lambda_sup.ToString("0") + ")\r\n";
                    // Moving the caret to the end and calling DoEvents keeps the log scrolled and
                    // repainted while the loop is still running.
                    txtOutInfo17.SelectionStart = txtOutInfo17.TextLength;
                    txtOutInfo17.ScrollToCaret();
                    Application.DoEvents();
                }
                // The file is flushed and closed before the completion message, so the message is
                // only written once the file is complete.
                strOut.Flush();
                strOut.Close();

                if (Global.LANGUE == "FR")
                    txtOutInfo17.Text = txtOutInfo17.Text + "Ecriture du fichier : " + default_lambda_path + "\r\n";
                else
                    txtOutInfo17.Text = txtOutInfo17.Text + "Write file : " + default_lambda_path + "\r\n";
                txtOutInfo17.SelectionStart = txtOutInfo17.TextLength;
                txtOutInfo17.ScrollToCaret();
                Application.DoEvents();
            }
            catch (IOException io)
            {
                // I/O failures, such as a missing calib folder, show only the exception message
                // with a stop icon.
                MessageBox.Show(io.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            catch (Exception ex)
            {
                // Any other failure shows the full exception text, including its stack trace.
                MessageBox.Show("Erreur : " + ex);
            }


        }
        /// <summary>
        /// In automatic mode the aerosol field is editable, while the manual atmosphere profile
        /// field and the second auto checkbox are disabled. Manual mode reverses all three.
        /// </summary>
        private void chkTransAtmoAuto_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkTransAtmoAuto.Checked)
            {
                txtAOD.Enabled = true;
                txtProAtmo.Enabled = false;
                chkTransAtmoAuto2.Enabled = false;
            }
            else
            {
                txtAOD.Enabled = false;
                txtProAtmo.Enabled = true;
                chkTransAtmoAuto2.Enabled = true;
            }
        }

        /// <summary>
        /// The echelle tab has the same switch between an editable aerosol value and a manual
        /// atmosphere field.
        /// </summary>
        private void chkAtmoAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAtmoAuto.Checked)
            {
                txtEshelAOD.Enabled = true;
                txtEshelAtmosphere.Enabled = false;
            }
            else
            {
                txtEshelAOD.Enabled = false;
                txtEshelAtmosphere.Enabled = true;
            }

        }

        /// <summary>
        /// The coefficient field can only be edited while the option is checked.
        /// </summary>
        private void chkBinOpt_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBinOpt.Checked)
            {
                txtProCoef.Enabled = true;
            }
            else
            {
                txtProCoef.Enabled = false;
            }
        }

        /// <summary>
        /// The third and fourth Y-range fields are used only when the second axis is enabled.
        /// </summary>
        private void chk2axes_CheckedChanged(object sender, EventArgs e)
        {
            if (chk2axes.Checked)
            {
                txtPlot2Y3.Enabled = true;
                txtPlot2Y4.Enabled = true;
            }
            else
            {
                txtPlot2Y3.Enabled = false;
                txtPlot2Y4.Enabled = false;
            }
        }

        /// <summary>
        /// Checks the two calibration points, the output size and the working directory, then hands
        /// everything to Spectro.plot_spectre_manu_double with the current log box. The first bad
        /// value shows a message and stops, before anything is plotted.
        /// </summary>
        private void btnPlot3Go_Click(object sender, System.EventArgs e)
        {
            string data_path = txtPath.Text.Trim();
            if (data_path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (data_path.Substring(data_path.Length - 1, 1) != "\\") data_path = data_path + "\\";
            // Both path forms are passed on: data_path0 keeps single backslashes, and data_path
            // has every backslash doubled. For example, C:\obs\ becomes C:\\obs\\.
            string data_path0 = data_path;
            data_path = data_path.Replace("\\", "\\\\");

            double lamda1;
            try
            {
                // double.Parse uses the current culture, so the decimal separator must match the
                // system settings.
                lamda1 = double.Parse(txtPlot3X1.Text);
            }
            catch (Exception)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de lambda 1 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Incorrect X1 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            double v1;
            try
            {
                v1 = double.Parse(txtPlot3Y1.Text);
            }
            catch (Exception)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la coordonnée Y1 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Incorrect Y1 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            double lamda2;
            try
            {
                lamda2 = double.Parse(txtPlot3X2.Text);
            }
            catch (Exception)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de lambda 2 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Incorrect X2 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            double v2;
            try
            {
                v2 = double.Parse(txtPlot3Y2.Text);
            }
            catch (Exception)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la coordonnée Y2 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Incorrect Y2 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Equal X values or equal Y values would give a zero-width range between the two
            // points, so both cases are rejected.
            if (lamda1 == lamda2)
            {
                MessageBox.Show("Lambda 1 = Lambda 2", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (v1 == v2)
            {
                MessageBox.Show("Y1 = Y2", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            int taillex;
            try
            {
                taillex = int.Parse(txtPlotTailleX.Text);
            }
            catch (Exception)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la taille du graphique suivant l'axe X est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Incorrect graphic size value along X axis.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            int tailley;
            try
            {
                tailley = int.Parse(txtPlotTailleY.Text);
            }
            catch (Exception)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la taille du graphique suivant l'axe Y est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Incorrect graphic size value along Y axis.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Width and height must each be between 1 and 2000 pixels, inclusive.
            if (taillex < 1 || tailley < 1 || taillex > 2000 || tailley > 2000)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La taille du graphique spécifiée est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Incorrect specified graphic size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            Spectro spectro = new Spectro();
            // The gnuplot path goes through qualif_path before use. The other names are passed
            // exactly as typed in their text boxes.
            spectro.plot_spectre_manu_double(data_path0, data_path, qualif_path(txtPathGnuplot.Text), txtPlot3In1.Text, txtPlot3In2.Text, txtPlot3Out.Text, lamda1, v1, lamda2, v2, taillex, tailley, txtPlot3Titre.Text, txtOutPlot);
        }
        /// <summary>
        /// Single-image mode needs no count, so the count field is disabled. The next handler sets
        /// the same field from the other radio button.
        /// </summary>
        private void radio_quicklook_1_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_1.Checked == true)
                text_quicklook_nombre.Enabled = false;
            else
                text_quicklook_nombre.Enabled = true;
        }
        private void radio_quicklook_n_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_n.Checked == true)
                text_quicklook_nombre.Enabled = true;
            else
                text_quicklook_nombre.Enabled = false;
        }

        /// <summary>
        /// Fixed instrument choice: the dispersion field becomes read-only and is filled in from
        /// the pixel size. An unreadable pixel size clears the dispersion field.
        /// </summary>
        private void radio_quicklook_LISA_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_LISA.Checked == true)
            {
                text_quicklook_dispersion.Enabled = false;
            }
            double x = 0;
            try
            {
                x = double.Parse(text_quicklook_pixel.Text);
            }
            catch (Exception)
            {
                text_quicklook_dispersion.Text = "";
                return;
            }
            // The dispersion is the pixel size scaled by a fixed ratio for this instrument. For
            // example, a pixel value of 6.45 gives 2.5715.
            double d = 2.57148 * x / 6.45;
            text_quicklook_dispersion.Text = d.ToString("0.0000");
        }

        /// <summary>
        /// Same pattern as above with this instrument's ratio. A pixel value of 9 gives 2.9964.
        /// </summary>
        private void radio_quicklook_LHIRES150_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_LHIRES150.Checked == true)
            {
                text_quicklook_dispersion.Enabled = false;
            }
            double x = 0;
            try
            {
                x = double.Parse(text_quicklook_pixel.Text);
            }
            catch (Exception)
            {
                text_quicklook_dispersion.Text = "";
                return;
            }
            double d = 2.9964 * x / 9.0;
            text_quicklook_dispersion.Text = d.ToString("0.0000");
        }

        /// <summary>
        /// Same pattern: a pixel value of 9 gives 1.4927.
        /// </summary>
        private void radio_quicklook_LHIRES300_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_LHIRES300.Checked == true)
            {
                text_quicklook_dispersion.Enabled = false;
            }
            double x = 0;
            try
            {
                x = double.Parse(text_quicklook_pixel.Text);
            }
            catch (Exception)
            {
                text_quicklook_dispersion.Text = "";
                return;
            }
            double d = 1.4927 * x / 9.0;
            text_quicklook_dispersion.Text = d.ToString("0.0000");
        }

        /// <summary>
        /// Same pattern: a pixel value of 9 gives 0.7353.
        /// </summary>
        private void radio_quicklook_LHIRES600_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_LHIRES600.Checked == true)
            {
                text_quicklook_dispersion.Enabled = false;
            }
            double x = 0;
            try
            {
                x = double.Parse(text_quicklook_pixel.Text);
            }
            catch (Exception)
            {
                text_quicklook_dispersion.Text = "";
                return;
            }
            double d = 0.7353 * x / 9.0;
            text_quicklook_dispersion.Text = d.ToString("0.0000");
        }

        /// <summary>
        /// Same pattern: a pixel value of 9 gives 0.3447.
        /// </summary>
        private void radio_quicklook_LHIRES1200_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_LHIRES1200.Checked == true)
            {
                text_quicklook_dispersion.Enabled = false;
            }
            double x = 0;
            try
            {
                x = double.Parse(text_quicklook_pixel.Text);
            }
            catch (Exception)
            {
                text_quicklook_dispersion.Text = "";
                return;
            }
            double d = 0.3447 * x / 9.0;
            text_quicklook_dispersion.Text = d.ToString("0.0000");
        }

        /// <summary>
        /// Same pattern: a pixel value of 9 gives 0.1155.
        /// </summary>
        private void radio_quicklook_LHIRES2400_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_LHIRES2400.Checked == true)
            {
                text_quicklook_dispersion.Enabled = false;
            }
            double x = 0;
            try
            {
                x = double.Parse(text_quicklook_pixel.Text);
            }
            catch (Exception)
            {
                text_quicklook_dispersion.Text = "";
                return;
            }
            double d = 0.1155 * x / 9.0;
            text_quicklook_dispersion.Text = d.ToString("0.0000");
        }

        /// <summary>
        /// Custom instrument: the dispersion field becomes editable and is not recalculated, so the
        /// user types the value directly.
        /// </summary>
        private void radio_quicklook_AUTRE_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_quicklook_AUTRE.Checked == true)
            {
                text_quicklook_dispersion.Enabled = true;
            }

        }

        private void text_quicklook_pixel_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the dispersion each time a key is released in the pixel-size field, using
        /// the ratio of the checked instrument.
        /// </summary>
        private void text_quicklook_pixel_KeyUp(object sender, KeyEventArgs e)
        {
            double x = 0;
            try
            {
                x = double.Parse(text_quicklook_pixel.Text);
            }
            catch (Exception)
            {
                // While the text cannot be parsed, for example while it is still empty or half
                // typed, the previous dispersion value is kept.
                return;
            }
            // Only the first checked button in this chain takes effect. With the custom option
            // checked, none of the branches match and the typed dispersion is left alone.
            if (radio_quicklook_LISA.Checked == true)
            {
                double d = 2.57149 * x / 6.45;
                text_quicklook_dispersion.Text = d.ToString("0.0000");
                return;
            }

            if (radio_quicklook_LHIRES150.Checked == true)
            {
                double d = 2.9964 * x / 9.0;
                text_quicklook_dispersion.Text = d.ToString("0.0000");
                return;
            }

            if (radio_quicklook_LHIRES300.Checked == true)
            {
                double d = 1.4927 * x / 9.0;
                text_quicklook_dispersion.Text = d.ToString("0.0000");
                return;
            }

            if (radio_quicklook_LHIRES600.Checked == true)
            {
                double d = 0.7353 * x / 9.0;
                text_quicklook_dispersion.Text = d.ToString("0.0000");
                return;
            }

            if (radio_quicklook_LHIRES1200.Checked == true)
            {
                double d = 0.3447 * x / 9.0;
                text_quicklook_dispersion.Text = d.ToString("0.0000");
                return;
            }

            if (radio_quicklook_LHIRES2400.Checked == true)
            {
                double d = 0.1155 * x / 9.0;
                text_quicklook_dispersion.Text = d.ToString("0.0000");
                return;
            }
        }

        /// <summary>
        /// Checks every quick-look input in order, runs Spectro.process_quicklook, then loads and
        /// plots the profile it produces.
        /// </summary>
        private void btn_quicklook_Go_Click(object sender, EventArgs e)
        {
            string data_path = txtPath.Text.Trim();
            if (data_path == "")
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("The working directory path is not given.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (data_path.Substring(data_path.Length - 1, 1) != "\\") data_path = data_path + "\\";

            // The button stays disabled during the run, and each exit path below enables it again.
            btn_quicklook_Go.Enabled = false;
            bool ret;

            // In numbered mode the count is read from the text box. Otherwise the count is 0,
            // which selects single-file mode.
            int nb_images = 0;
            if (radio_quicklook_n.Checked == true)
            {
                ret = int.TryParse(text_quicklook_nombre.Text, out nb_images);
                if (ret == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le nombre d'images est incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show("The image number is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    btn_quicklook_Go.Enabled = true;
                    return;
                }
            }
            else
                nb_images = 0;

            int ii;
            string path_file;
            string path_file2;
            // Numbered mode expects prefix1, prefix2 and so on up to prefixN, each with the FITS
            // extension. For example, with prefix "vega-" and N = 3 it checks vega-1, vega-2 and
            // vega-3. A count of 0 or less falls through to the single-file check.
            if (nb_images > 0)
            {
                for (ii = 1; ii <= nb_images; ii++)
                {
                    path_file = data_path + text_quicklook_entree.Text.Trim() + ii.ToString() + Global.FITS;
                    if (!File.Exists(path_file))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + path_file + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        else
                            MessageBox.Show("The file " + path_file + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        btn_quicklook_Go.Enabled = true;
                        return;
                    }
                }
            }
            else
            {
                // In single-file mode the prefix itself is the file name.
                path_file2 = data_path + text_quicklook_entree.Text.Trim() + Global.FITS;
                if (!File.Exists(path_file2))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier " + path_file2 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show("The file " + path_file2 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    btn_quicklook_Go.Enabled = true;
                    return;
                }
            }

            // The input is passed without a number or extension, so process_quicklook receives the
            // prefix and the count separately.
            string input_file = data_path + text_quicklook_entree.Text.Trim();


            string name_offset;
            string path_offset;
            // The offset frame is optional. A blank field passes an empty name; otherwise the file
            // must exist with the FITS extension, and the name is passed without that extension.
            if (text_quicklook_offset.Text.Trim().Length != 0)
            {
                name_offset = data_path + text_quicklook_offset.Text.Trim();
                path_offset = name_offset + Global.FITS;
                if (!File.Exists(path_offset))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier d'offset " + path_offset + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show("The offset file " + path_offset + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    btn_quicklook_Go.Enabled = true;
                    return;
                }
            }
            else
                name_offset = "";


            string name_dark;
            string path_dark;
            // The dark frame follows the same optional rule as the offset frame.
            if (text_quicklook_dark.Text.Trim().Length != 0)
            {
                name_dark = data_path + text_quicklook_dark.Text.Trim();
                path_dark = name_dark + Global.FITS;
                if (!File.Exists(path_dark))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier de dark " + path_dark + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show("The dark file " + path_dark + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    btn_quicklook_Go.Enabled = true;
                    return;
                }
            }
            else
                name_dark = "";


            string name_response;
            string path_response;
            // The instrument response file follows the same optional rule.
            if (text_quicklook_reponse.Text.Trim().Length != 0)
            {
                name_response = data_path + text_quicklook_reponse.Text.Trim();
                path_response = name_response + Global.FITS;
                if (!File.Exists(path_response))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier de réponse intrument " + path_response + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show("The instrumental response file " + path_response + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    btn_quicklook_Go.Enabled = true;
                    return;
                }
            }
            else
                name_response = "";
            // X and Y must be integers. A double-click on either image view fills them in.
            int X, Y;
            ret = int.TryParse(text_quicklook_X.Text, out X);
            if (ret == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La coordonnée X de la raie Halpha est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Halpha X coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                btn_quicklook_Go.Enabled = true;
                return;
            }

            ret = int.TryParse(text_quicklook_Y.Text, out Y);
            if (ret == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La coordonnée Y de la raie Halpha est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Halpha Y coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                btn_quicklook_Go.Enabled = true;
                return;
            }

            // This flag tells process_quicklook which of the two source-type radio buttons is
            // chosen.
            bool check_ponctuel = radio_quicklook_ponctuel.Checked;

            // The dispersion is read from its text box, whether it was computed from the pixel
            // size or typed in.
            double dispersion = 0;
            ret = double.TryParse(text_quicklook_dispersion.Text, out dispersion);
            if (ret == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la dispersion spectrale est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Spectral dispersion is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                btn_quicklook_Go.Enabled = true;
                return;
            }


            // The output name is passed twice: once as a bare name and once joined to the working
            // directory.
            string path_out_txt = data_path + text_quicklook_sortie.Text.Trim();
            string output_image = text_quicklook_sortie.Text.Trim();
            Spectro spectro = new Spectro();
            string FileResult = "";
            // FileResult receives the name of the profile written by the run. header_2D_courant is
            // also passed by reference, so it holds the header as process_quicklook leaves it.
            bool flag_ret = spectro.process_quicklook(
                data_path,
                input_file,
                nb_images,
                check_ponctuel,
                name_offset,
                name_dark,
                name_response,
                X,
                Y,
                dispersion,
                output_image,
                path_out_txt,
                ref FileResult,
                ref header_2D_courant,
                textOutInfo30
                );

            // A false return means the run failed. Nothing is loaded and the button is enabled
            // again.
            if (flag_ret == false) { btn_quicklook_Go.Enabled = true; return; }

            // The result name is copied into the load field and the FITS format is selected, then
            // the profile is loaded from the working directory.
            txtLoadNameNorm.Text = FileResult;
            radio_FITS.Checked = true;
            string FileProfilDisplay = data_path + FileResult + Global.FITS;
            if (!ChargeAfficheSpectre(1, FileProfilDisplay)) { btn_quicklook_Go.Enabled = true; return; }
            // Marks one valid profile to plot and asks picPlot3 to repaint.
            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();
            m_profil_valide = true;

            btn_quicklook_Go.Enabled = true;
        }

        /// <summary>
        /// Counts consecutive numbered input files starting from 1 and puts the count in the number
        /// field.
        /// </summary>
        private void btn_quicklook_nombre_Click(object sender, EventArgs e)
        {
            string data_path = txtPath.Text.Trim();
            if (data_path == "")
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("The working directory path is not given.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (data_path.Substring(data_path.Length - 1, 1) != "\\") data_path = data_path + "\\";

            string path_file;
            int ii = 0;
            do
            {
                ii++;
                path_file = data_path + text_quicklook_entree.Text.Trim() + ii.ToString() + Global.FITS;
            }
            while (File.Exists(path_file) == true);
            // The loop stops at the first missing number, one past the last file found. For
            // example, if prefix1 to prefix3 exist, ii ends at 4 and is reduced to 3. If prefix1
            // is missing, the result is 0, and any later numbers after a gap are ignored.
            ii--;

            text_quicklook_nombre.Text = ii.ToString();
        }

        /// <summary>
        /// Selects FITS format and calls ChargeAfficheSpectre with mode 0 and an empty path, then
        /// switches to the Profil tab.
        /// </summary>
        private void btn_quicklook_profil_Click(object sender, EventArgs e)
        {
            radio_FITS.Checked = true;
            ChargeAfficheSpectre(0, "");
            this.tabControl1.SelectedTab = Profil;
        }
        private void btnGeneralProfil_Click(object sender, EventArgs e)
        {
            ChargeAfficheSpectre(0, "");
            this.tabControl1.SelectedTab = Profil;
        }
        /// <summary>
        /// A non-empty object name is put into the load field with a leading underscore before the
        /// image is loaded and the Visualisation tab is shown.
        /// </summary>
        private void btnGeneralImage_Click(object sender, EventArgs e)
        {
            string grille = txtOutObjet.Text.Trim();
            if (grille != "") txtLoadName.Text = '_' + grille;
            radio_FITS.Checked = true;
            ChargeAfficheImage(0, "");
            this.tabControl1.SelectedTab = Visualisation;
        }

        /// <summary>
        /// Turns a double-click position into image pixel coordinates and copies them into every
        /// field that takes a position. Nothing happens while no image is loaded.
        /// </summary>
        private void picDisplay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (buffer_display.pic == null) return;
            // X counts from 1 after removing the horizontal offset. Y is flipped so rows count
            // upward from the bottom. For example, with e.X = 100 and m_current_x0 = 20, x = 81;
            // with jmax = 500, e.Y = 120 and m_current_y0 = 0, y = 380.
            int x = e.X - m_current_x0 + 1;
            int y = buffer_display.jmax - e.Y + m_current_y0;
            text_quicklook_X.Text = x.ToString();
            text_quicklook_Y.Text = y.ToString();
            // The same position goes to the profile row field, the LISA assistant and the 2D
            // translation fields, so all of them stay in step with the quick-look X and Y.
            txtProPosY.Text = y.ToString();
            frm_assistant_LISA1.LISA_POSX = x.ToString();
            frm_assistant_LISA1.LISA_POSY = y.ToString();
            txt2DTranslationX.Text = x.ToString();
            txt2DTranslationY.Text = y.ToString();
            this.picDisplay.Invalidate();
            this.picDisplayBis.Invalidate();
            if (Global.LANGUE == "FR")
                MessageBox.Show("       X = " + x.ToString() + "          Y = " + y.ToString(), "Coordonnées double-click", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("       X = " + x.ToString() + "          Y = " + y.ToString(), "Double-click coordinates", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Same conversion for the second image view, but no message box is shown.
        /// </summary>
        private void picDisplayBis_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (buffer_display_Bis.pic == null) return;
            int x = e.X - m_current_x0_Bis + 1;
            int y = buffer_display_Bis.jmax - e.Y + m_current_y0_Bis;
            text_quicklook_X.Text = x.ToString();
            text_quicklook_Y.Text = y.ToString();
            // When m_calib_flag is set, X goes to txtProPosX; otherwise Y goes to txtProPosY.
            if (m_calib_flag == false)
            {
                txtProPosY.Text = y.ToString();
            }
            else
            {
                txtProPosX.Text = x.ToString();
            }
            frm_assistant_LISA1.LISA_POSX = x.ToString();
            frm_assistant_LISA1.LISA_POSY = y.ToString();
            txt2DTranslationX.Text = x.ToString();
            txt2DTranslationY.Text = y.ToString();
            this.picDisplay.Invalidate();
            this.picDisplayBis.Invalidate();
        }

        /// <summary>
        /// Lets the user pick a FITS file and derives the quick-look input prefix from its name.
        /// </summary>
        private void btn_quicklook_load_Click(object sender, EventArgs e)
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
            // m_work_directory is used once: the first dialog after it is set opens in the working
            // directory, and later dialogs keep the system's default folder.
            if (m_work_directory == true)
            {
                ofd.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName.Length > 0)
                {
                    // The extension is removed by length: 4 characters for ".fit" and 5 otherwise.
                    // This assumes the chosen file has the extension the filter shows.
                    string name = ofd.SafeFileName;
                    if (Global.FITS == ".fit")
                        name = name.Remove(name.Length - 4);
                    else
                        name = name.Remove(name.Length - 5);
                    string entry_name = "";
                    // In single-image mode the whole name is the prefix. Otherwise the part after
                    // the last dash is dropped.
                    if (radio_quicklook_1.Checked == true)
                        entry_name = name;
                    else
                    {
                        string[] words;
                        char[] delim = { '-' };
                        // Empty pieces are removed. "vega-3" gives vega and 3, so the prefix is
                        // "vega-". "a-b-12" gives "a-b-". Names with no dash, or with only a
                        // trailing dash such as "vega-", give a single piece and are kept
                        // unchanged.
                        words = name.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                        int taille = words.Length - 1;
                        if (taille == 0)
                            entry_name = name;
                        else
                            for (int ii = 0; ii < taille; ii++)
                                entry_name = entry_name + words[ii] + '-';
                    }
                    text_quicklook_entree.Text = entry_name;
                }
                ofd.Dispose();
            }
        }

        /// <summary>
        /// Loads the quick-look output image, naming it with a leading underscore as above, and
        /// shows the Visualisation tab.
        /// </summary>
        private void btn_quicklook_image_Click(object sender, EventArgs e)
        {
            string grille = text_quicklook_sortie.Text.Trim();
            if (grille != "") txtLoadName.Text = '_' + grille;
            ChargeAfficheImage(0, "");
            this.tabControl1.SelectedTab = Visualisation;
        }

        /// <summary>
        /// Puts the chosen profile's name, without its extension, into the atmosphere profile
        /// field. This dialog does not set a starting folder.
        /// </summary>
        private void btn_GetName_Trans_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (Global.FITS == ".fit")
            {
                if (Global.LANGUE == "FR")
                    ofd.Filter = "Profil FITS (*.fit)|*.fit";
                else
                    ofd.Filter = "FITS Profile (*.fit)|*.fit";
            }
            else
            {
                if (Global.LANGUE == "FR")
                    ofd.Filter = "Profil FITS (*.fits)|*.fits";
                else
                    ofd.Filter = "FITS Profile (*.fits)|*.fits";
            }
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName.Length > 0)
                {
                    string name = ofd.SafeFileName;
                    if (Global.FITS == ".fit")
                        name = name.Remove(name.Length - 4);
                    else
                        name = name.Remove(name.Length - 5);
                    txtProAtmo.Text = name;
                }
                ofd.Dispose();
            }
        }

        /// <summary>
        /// Picks a .lst file and puts its name, without the 4-character extension, into
        /// txtProCosme. It uses the same one-time working-directory rule as the load dialog.
        /// </summary>
        private void btn_GetName_Cosme_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (Global.LANGUE == "FR")
                ofd.Filter = "Fichier LST (*.lst)|*.lst";
            else
                ofd.Filter = "LST File (*.lst)|*.lst";
            if (m_work_directory == true)
            {
                ofd.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName.Length > 0)
                {
                    string name = ofd.SafeFileName;
                    name = name.Remove(name.Length - 4);
                    txtProCosme.Text = name;
                }
                ofd.Dispose();
            }
        }
    }
}
