/*
 * Event handlers for one part of the main form: thresholds and redraw for the secondary image
 * view, CCF radial-velocity measurement, period search, phase folding, ephemerides, counting
 * numbered FITS files, a compute_smile measurement on a selected rectangle, and an ETC
 * calculation. Most handlers read text boxes in a fixed order, warn in French or English according
 * to Global.LANGUE, and return at the first bad field before calling Exoplanete, Visu, Processing2
 * or ETC. They share the form's secondary buffer and bitmap (buffer_display_Bis, m_bmpBuffer_Bis),
 * the selection corners m_rec_*, and a working directory taken from txtPath, which gets a trailing
 * backslash before file names are appended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel.Design;
using System.Diagnostics.Contracts;
using System.Windows.Forms.DataVisualization.Charting;

using TD = dalsavan; // TD = 'This Document'

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Resets the secondary view's thresholds from the value GetMax writes for the current
        /// image, moves the two sliders to match, and redraws the picture. The three double-click
        /// handlers below repeat these steps unchanged, so any change here has to be copied into
        /// all four.
        /// </summary>
        private void label_seuil_haut_bis_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens until an image has been loaded into the secondary buffer, so GetMax
            // and Display never see an empty buffer.
            if (buffer_display_Bis.pic != null)
            {
                Processing P = new Processing();
                int mx = 0;
                // mx starts at 0 and is written through the ref argument; the new upper threshold
                // is built from it.
                P.GetMax(buffer_display_Bis, ref mx);

                int sh = 0;
                int sb = 0;
                // lambda1_c and lambda2_c keep these defaults unless rainbow mode is checked, in
                // which case the text boxes below replace them before Display is called.
                int sh_c = 0, sb_c = 0; int tempo_slider = 0; double lambda1_c = 3600, lambda2_c = 7600;
                /* Mise pour SOPHIE à 3600 et 7600 angströms. Donc on utilise ces mêmes valeurs : 
                 * 30 juin 2011 */

                if (!int.TryParse(txtRangeMaxBis.Text, out sh_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!int.TryParse(txtRangeMinBis.Text, out sb_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                /* Recadre la visu de l'echelle sh - sb */
                sh = (int)(mx / 2.0) + sb_c;
                // The upper threshold is half of mx, truncated, added to the lower bound typed by
                // the user. For example mx = 1000 and txtRangeMinBis = 100 give sh = 600 and sb =
                // 100. The value typed in txtRangeMaxBis is not used here; it only scales the
                // slider below.
                sb = sb_c;

                // The thresholds go into the buffer before any later check, so an early return
                // below still leaves them in place.
                buffer_display_Bis.sh = sh;
                buffer_display_Bis.sb = sb;

                // The labels show the new thresholds even when the method stops at the diff check
                // or the slider check that follow.
                lblDispShBis.Text = buffer_display_Bis.sh.ToString();
                lblDispSbBis.Text = buffer_display_Bis.sb.ToString();

                // diff is the range typed by the user (upper minus lower). The next slider
                // position is measured against it.
                int diff = sh_c - sb_c;
                // A zero range would divide by zero in the slider formula, so the method stops
                // with the thresholds updated and the image not redrawn.
                if (diff == 0)
                    return;

                // The distance sh - sb, which is half of mx, is scaled so that a span equal to
                // diff fills the whole slider. With sh - sb = 500, Maximum = 100 and diff = 1000,
                // the position is 50. A negative diff gives a negative position, which fails the
                // range check below whenever Minimum is 0 or more.
                tempo_slider = (int)((sh - sb) * (double)trackBarShBis.Maximum / diff);
                // A position outside the slider's range leaves the slider and the image as they were,
                // while the thresholds set above remain.
                if (tempo_slider >= trackBarShBis.Minimum && tempo_slider <= trackBarShBis.Maximum)
                {
                    // The range check above is needed because TrackBar.Value throws when it is
                    // given a value outside Minimum..Maximum.
                    trackBarShBis.Value = tempo_slider;
                    // The lower slider goes to 0, matching the fact that sb is set to the typed
                    // lower bound.
                    trackBarSbBis.Value = 0;
                }
                else
                    return;

                // In rainbow mode both wavelength bounds must parse. A failure returns after the
                // thresholds and sliders have already changed, so the picture is left out of date.
                if (chkRainbow.Checked)
                {
                    // double.TryParse with no culture uses the current culture, so the decimal
                    // separator expected here depends on the system settings.
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda1_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda2_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu V = new Visu();
                // Display gets the current bitmap and returns the one to keep, which is stored
                // back into m_bmpBuffer_Bis.
                m_bmpBuffer_Bis = V.Display(buffer_display_Bis, m_bmpBuffer_Bis, picDisplayBis, chkRainbow.Checked, lambda1_c, lambda2_c);

                // Invalidate asks for a repaint so picDisplayBis shows the new bitmap.
                picDisplayBis.Invalidate();
            }
        }

        /// <summary>
        /// Same steps as label_seuil_haut_bis_DoubleClick, run from the lower-threshold label: the
        /// lower bound still comes from txtRangeMinBis and the upper one is again half of mx above
        /// it.
        /// </summary>
        private void label_seuil_bas_bis_DoubleClick(object sender, EventArgs e)
        {
            if (buffer_display_Bis.pic != null)
            {
                Processing P = new Processing();
                int mx = 0;
                P.GetMax(buffer_display_Bis, ref mx);

                int sh = 0;
                int sb = 0;
                // Same defaults as in the first handler; rainbow mode replaces them from the text
                // boxes.
                int sh_c = 0, sb_c = 0; int tempo_slider = 0; double lambda1_c = 3600, lambda2_c = 7600;
                /* Mise pour SOPHIE à 3600 et 7600 angströms. Donc on utilise ces mêmes valeurs : 
                 * 30 juin 2011 */

                if (!int.TryParse(txtRangeMaxBis.Text, out sh_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!int.TryParse(txtRangeMinBis.Text, out sb_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                /* Recadre la visu de l'echelle sh - sb */
                sh = (int)(mx / 2.0) + sb_c;
                sb = sb_c;

                buffer_display_Bis.sh = sh;
                buffer_display_Bis.sb = sb;

                lblDispShBis.Text = buffer_display_Bis.sh.ToString();
                lblDispSbBis.Text = buffer_display_Bis.sb.ToString();

                // A zero range stops here, as in the first handler, after the labels have already
                // been updated.
                int diff = sh_c - sb_c;
                if (diff == 0)
                    return;

                // As in the first handler, a position outside the slider's range leaves the
                // sliders and the image unchanged.
                tempo_slider = (int)((sh - sb) * (double)trackBarShBis.Maximum / diff);
                if (tempo_slider >= trackBarShBis.Minimum && tempo_slider <= trackBarShBis.Maximum)
                {
                    trackBarShBis.Value = tempo_slider;
                    trackBarSbBis.Value = 0;
                }
                else
                    return;

                if (chkRainbow.Checked)
                {
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda1_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda2_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu V = new Visu();
                // The redraw uses the thresholds that were stored in buffer_display_Bis above.
                m_bmpBuffer_Bis = V.Display(buffer_display_Bis, m_bmpBuffer_Bis, picDisplayBis, chkRainbow.Checked, lambda1_c, lambda2_c);

                picDisplayBis.Invalidate();
            }
        }

        /// <summary>
        /// Double-clicking the displayed upper value runs the same reset as
        /// label_seuil_haut_bis_DoubleClick.
        /// </summary>
        private void lblDispShBis_DoubleClick(object sender, EventArgs e)
        {
            if (buffer_display_Bis.pic != null)
            {
                Processing P = new Processing();
                int mx = 0;
                P.GetMax(buffer_display_Bis, ref mx);

                int sh = 0;
                int sb = 0;
                int sh_c = 0, sb_c = 0; int tempo_slider = 0; double lambda1_c = 3600, lambda2_c = 7600;
                /* Mise pour SOPHIE à 3600 et 7600 angströms. Donc on utilise ces mêmes valeurs : 
                 * 30 juin 2011 */

                if (!int.TryParse(txtRangeMaxBis.Text, out sh_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!int.TryParse(txtRangeMinBis.Text, out sb_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                /* Recadre la visu de l'echelle sh - sb */
                sh = (int)(mx / 2.0) + sb_c;
                sb = sb_c;

                buffer_display_Bis.sh = sh;
                buffer_display_Bis.sb = sb;

                // Because this handler belongs to lblDispShBis, the label that was double-clicked
                // gets overwritten with the new threshold.
                lblDispShBis.Text = buffer_display_Bis.sh.ToString();
                lblDispSbBis.Text = buffer_display_Bis.sb.ToString();

                int diff = sh_c - sb_c;
                if (diff == 0)
                    return;

                // The same scaling applies: sh - sb (half of mx) against the typed range diff,
                // multiplied by the slider maximum.
                tempo_slider = (int)((sh - sb) * (double)trackBarShBis.Maximum / diff);
                if (tempo_slider >= trackBarShBis.Minimum && tempo_slider <= trackBarShBis.Maximum)
                {
                    trackBarShBis.Value = tempo_slider;
                    trackBarSbBis.Value = 0;
                }
                else
                    return;

                if (chkRainbow.Checked)
                {
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda1_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda2_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu V = new Visu();
                m_bmpBuffer_Bis = V.Display(buffer_display_Bis, m_bmpBuffer_Bis, picDisplayBis, chkRainbow.Checked, lambda1_c, lambda2_c);

                picDisplayBis.Invalidate();
            }
        }

        /// <summary>
        /// Double-clicking the displayed lower value runs the same reset again; the new lower
        /// threshold is the one typed in txtRangeMinBis.
        /// </summary>
        private void lblDispSbBis_DoubleClick(object sender, EventArgs e)
        {
            if (buffer_display_Bis.pic != null)
            {
                Processing P = new Processing();
                int mx = 0;
                P.GetMax(buffer_display_Bis, ref mx);

                int sh = 0;
                int sb = 0;
                int sh_c = 0, sb_c = 0; int tempo_slider = 0; double lambda1_c = 3600, lambda2_c = 7600;
                /* Mise pour SOPHIE à 3600 et 7600 angströms. Donc on utilise ces mêmes valeurs : 
                 * 30 juin 2011 */

                if (!int.TryParse(txtRangeMaxBis.Text, out sh_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!int.TryParse(txtRangeMinBis.Text, out sb_c))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                /* Recadre la visu de l'echelle sh - sb */
                sh = (int)(mx / 2.0) + sb_c;
                sb = sb_c;

                buffer_display_Bis.sh = sh;
                buffer_display_Bis.sb = sb;

                // The double-clicked label is rewritten with the lower bound typed in
                // txtRangeMinBis.
                lblDispShBis.Text = buffer_display_Bis.sh.ToString();
                lblDispSbBis.Text = buffer_display_Bis.sb.ToString();

                int diff = sh_c - sb_c;
                if (diff == 0)
                    return;

                tempo_slider = (int)((sh - sb) * (double)trackBarShBis.Maximum / diff);
                if (tempo_slider >= trackBarShBis.Minimum && tempo_slider <= trackBarShBis.Maximum)
                {
                    trackBarShBis.Value = tempo_slider;
                    trackBarSbBis.Value = 0;
                }
                else
                    return;

                if (chkRainbow.Checked)
                {
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda1_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda2_c))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu V = new Visu();
                m_bmpBuffer_Bis = V.Display(buffer_display_Bis, m_bmpBuffer_Bis, picDisplayBis, chkRainbow.Checked, lambda1_c, lambda2_c);

                picDisplayBis.Invalidate();
            }
        }

        /// <summary>
        /// Switches the tab control to the AfficheImage page.
        /// </summary>
        private void btnEtalon_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = AfficheImage;
        }


        /// <summary>
        /// All the plotting work is done in GoPlotFull.
        /// </summary>
        private void btnGoPlot_Click(object sender, EventArgs e)
        {
            GoPlotFull();
        }

        /// <summary>
        /// Reads the CCF settings and two velocities, runs ComputeRV into the plot box, and prints
        /// the two velocity differences with their signs reversed. On each return path below,
        /// including the error exits, the Graphics object is disposed.
        /// </summary>
        private void btnGoRV_Click(object sender, EventArgs e)
        {
            // The Graphics object is created on picPlot and passed with the box's width and
            // height, so ComputeRV can draw into the plot area.
            Graphics g = picPlot.CreateGraphics();
            int W = picPlot.Width; int H = picPlot.Height;

            #region Lecture répertoire
            // An empty working directory stops the run before any file name is built.
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                g.Dispose();
                return;
            }
            // Substring cannot fail here because the empty case has already returned; a missing
            // trailing backslash is added so names can be appended directly.
            if (path.Substring(path.Length - 1, 1) != @"\")
                path += @"\";
            #endregion

            #region nom
            String nomA;
            String nomB;
            // The two names are passed to ComputeRV in this order: the input spectrum first, the
            // reference second. Neither is checked for emptiness here.
            nomA = txtCorrelInput.Text.Trim();
            nomB = txtCorrelRef.Text.Trim();
            #endregion

            Exoplanete E = new Exoplanete();

            #region Largeur de la CCF
            double d;
            Boolean ok;
            // d is the CCF width and s (below) the CCF step. Neither is range-checked before
            // ComputeRV receives them.
            ok = double.TryParse(txtCorrelWCCF.Text, out d);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la largeur CCF est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid CFF width value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                g.Dispose();
                return;
            }
            #endregion

            #region Saut de la CCF
            double s;
            ok = double.TryParse(txtCorrelStep.Text, out s);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur du pas de calcul de la CCF est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid CFF step value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                g.Dispose();
                return;
            }
            #endregion			

            #region Vh1
            // The first heliocentric velocity comes from txtCorrelVh1 and is passed as rv_helio.
            double rv_helio;
            ok = double.TryParse(txtCorrelVh1.Text, out rv_helio);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la vitesse héliocentrique est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid heliocentric velocity value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                g.Dispose();
                return;
            }
            #endregion						

            #region Vh2
            // The second velocity comes from txtCorrelVh2 and is passed as rv0; its error message
            // is the same one used for the first velocity.
            double rv0;
            ok = double.TryParse(txtCorrelVh2.Text, out rv0);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la vitesse héliocentrique est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid heliocentric velocity value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                g.Dispose();
                return;
            }
            #endregion		

            // The output box is cleared and restarted with a progress line.
            if (Global.LANGUE == "FR")
                txtOutInfoExo.Text = "Calcul...\r\n";
            else
                txtOutInfoExo.Text = "Compute...\r\n";
            txtOutInfoExo.SelectionStart = txtOutInfoExo.TextLength;
            txtOutInfoExo.ScrollToCaret();
            // DoEvents lets the text box repaint before the long computation blocks the UI thread.
            Application.DoEvents();

            // The button stays disabled while ComputeRV runs, so the run cannot be started twice
            // in the meantime.
            btnGoRV.Enabled = false;
            double S = 0;
            double rv_c = 0;
            // ComputeRV fills rv_c and S through ref and returns false on failure. In that case
            // the button is re-enabled, the output box cleared and the Graphics disposed.
            if (!E.ComputeRV(path, nomA, nomB, d, s, rv_helio, rv0, ref rv_c, ref S, txtOutInfoExo, g, W, H))
            {
                btnGoRV.Enabled = true;

                txtOutInfoExo.Text = "";
                txtOutInfoExo.SelectionStart = txtOutInfoExo.TextLength;
                txtOutInfoExo.ScrollToCaret();
                Application.DoEvents();
                g.Dispose();
                return;
            }
            btnGoRV.Enabled = true;

            // Both results are negated before display, so the sign shown is the opposite of the
            // one ComputeRV returned. For example, rv_c = 1.234 is printed as -1.234 and reported
            // as approaching.
            S = -S;
            rv_c = -rv_c;

            txtOutInfoExo.Text += "===========================================\r\n";
            if (Global.LANGUE == "FR")
            {
                txtOutInfoExo.Text += "Ecart de vitesse radiale (pic CCF observé) = " + S.ToString("0.000") + " km/s \r\n";
                txtOutInfoExo.Text += "Ecart de vitesse radiale (pic CCF ajusté)  = " + rv_c.ToString("0.000") + " km/s \r\n";
                // Only the fitted value rv_c chooses the direction text: negative means
                // approaching, zero or positive means receding. The observed-peak value S is
                // printed but not tested.
                if (rv_c < 0)
                    txtOutInfoExo.Text += "( l'objet s'approche ) \r\n";
                else
                    txtOutInfoExo.Text += "( l'objet s'éloigne ) \r\n";
            }
            else
            {
                txtOutInfoExo.Text += "Radial velocity difference (observed CCF peak) = " + S.ToString("0.000") + " km/s \r\n";
                txtOutInfoExo.Text += "Radial velocity difference (fitted CCF peak)   = " + rv_c.ToString("0.000") + " km/s \r\n";
                if (rv_c < 0)
                    txtOutInfoExo.Text += "( The object comming in ) \r\n";
                else
                    txtOutInfoExo.Text += "( The object comming out ) \r\n";
            }
            txtOutInfoExo.Text += "===========================================\r\n";
            txtOutInfoExo.SelectionStart = txtOutInfoExo.TextLength;
            txtOutInfoExo.ScrollToCaret();
            Application.DoEvents();
            // The Graphics object is released only after the output text has been written.
            g.Dispose();
        }

        /// <summary>
        /// Reads the radial-velocity file name and the period search range and step, then hands
        /// them to ComputePeriod, which writes to txtOutInfoExo.
        /// </summary>
        private void btnPeriodGo_Click(object sender, EventArgs e)
        {
            #region Lecture répertoire
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            // The trailing backslash is added so the file name from txtPeriodFile can be appended
            // directly.
            if (path.Substring(path.Length - 1, 1) != @"\")
                path += @"\";
            #endregion

            #region Nom de fichier rv
            // The file name is trimmed but not checked for emptiness or existence here.
            String name = txtPeriodFile.Text.Trim();
            #endregion

            #region Pmin
            double pmin;
            // The minimum period, the maximum period and the step are checked only for parsing,
            // not for order or sign, before ComputePeriod receives them.
            Boolean ok = double.TryParse(txtPeriodMin.Text, out pmin);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la période minimale est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid minimal period value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            #region Pmax
            double pmax;
            ok = double.TryParse(txtPeriodMax.Text, out pmax);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur de la période maximale est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid maximal period value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            #region Pas
            double step;
            ok = double.TryParse(txtPeriodStep.Text, out step);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur du pas de calcul est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid computation step value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            Exoplanete E = new Exoplanete();
            // Unlike btnGoRV, no Graphics object is created, so nothing needs disposing.
            E.ComputePeriod(path, name, pmin, pmax, step, txtOutInfoExo);

        }

        /// <summary>
        /// Folds the velocity file on the given period and epoch. Only the Julian day is checked
        /// with its own message; the other fields share a common warning.
        /// </summary>
        private void btnPhaseGo_Click(object sender, EventArgs e)
        {
            #region Lecture répertoire
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (path.Substring(path.Length - 1, 1) != @"\")
                path += @"\";
            #endregion

            #region Nom de fichier rv
            String name = txtPhaseIn.Text.Trim();
            #endregion

            #region jd0
            double jd0;
            // jd0 is read first with its own message; the four fields after it share
            // TryReadDouble's generic warning and stop at the first one that fails.
            Boolean ok = double.TryParse(txtPhaseJD0.Text, out jd0);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur du jour Julien est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid Julian day value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            #region sigma
            double sigma;
            // The fields are read as sigma, K, rv, p, but ComputePhase takes them in the order
            // jd0, p, K, rv, sigma.
            if (!TryReadDouble(txtPhaseSigma.Text, out sigma)) return;
            #endregion

            #region K
            double K;
            if (!TryReadDouble(txtPhaseK.Text, out K)) return;
            #endregion

            #region Rv
            double rv;
            if (!TryReadDouble(txtPhaseRV.Text, out rv)) return;
            #endregion

            #region P
            double p;
            if (!TryReadDouble(txtPhaseP.Text, out p)) return;
            #endregion            

            Exoplanete E = new Exoplanete();
            // Results go to txtOutInfoExo, the same box that btnGoRV and the period search write
            // to.
            E.ComputePhase(path, name, jd0, p, K, rv, sigma, txtOutInfoExo);

        }

        /// <summary>
        /// Produces ephemerides between jd1 and jd2 from the epoch, period, amplitude and velocity.
        /// Only jd0 has its own message; the other fields share a common warning.
        /// </summary>
        private void btnEphemGo_Click(object sender, EventArgs e)
        {
            #region Lecture répertoire
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (path.Substring(path.Length - 1, 1) != @"\")
                path += @"\";
            #endregion

            #region Nom de fichier
            String name = txtEphemNom.Text.Trim();
            #endregion

            #region jd0
            double jd0;
            Boolean ok = double.TryParse(txtEphemJD0.Text, out jd0);
            if (!ok)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La valeur du jour Julien est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid Julian day value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            #region jd1
            double jd1;
            // jd1, jd2 and step are read before K, rv and p. None is checked for order or sign, so
            // jd1 greater than jd2 or a zero step reaches ComputeEphemeride unchanged.
            if (!TryReadDouble(txtEphemJD1.Text, out jd1)) return;
            #endregion

            #region jd2
            double jd2;
            if (!TryReadDouble(txtEphemJD2.Text, out jd2)) return;
            #endregion

            #region step			
            double step;
            if (!TryReadDouble(txtEphemStep.Text, out step)) return;
            #endregion

            #region K
            double K;
            if (!TryReadDouble(txtEphemK.Text, out K)) return;
            #endregion

            #region Rv
            double rv;
            if (!TryReadDouble(txtEphemRV.Text, out rv)) return;
            #endregion

            #region P
            double p;
            if (!TryReadDouble(txtEphemP.Text, out p)) return;
            #endregion           

            Exoplanete E = new Exoplanete();
            // The argument order is the range and step (jd1, jd2, step) first, then the epoch jd0
            // and p, K, rv, which differs from the order of the fields read above.
            E.ComputeEphemeride(path, name, jd1, jd2, step, jd0, p, K, rv, txtOutInfoExo);
        }

        /// <summary>
        /// Parses text with the current culture. On failure it shows one warning that does not name
        /// the field, and returns false, leaving value at 0. Callers then return without using the
        /// value.
        /// </summary>
        private bool TryReadDouble(string text, out double value)
        {
            // Success shows no message, so the caller goes on to the next field.
            if (double.TryParse(text, out value))
                return true;
            if (Global.LANGUE == "FR")
                MessageBox.Show("Une valeur numérique est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("A numeric value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Callers test this result and return at once, so only the first bad field is
            // reported.
            return false;
        }

        /// <summary>
        /// Counts the numbered FITS files sharing the prefix in txt2DSoustraireNom1_bis, starting
        /// at 1, and writes the count to txt2DSoustraireNombre_bis.
        /// </summary>
        private void btn2DSoustraireGetNb_bis_Click(object sender, EventArgs e)
        {
            #region Lecture répertoire
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (path.Substring(path.Length - 1, 1) != @"\")
                path += @"\";
            #endregion

            string ff;
            int cn = 0;

            // The index goes up until a file is missing. With prefix1, prefix2 and prefix3
            // present, the loop ends at cn = 4. A gap stops the count, so prefix1, prefix2,
            // prefix4 gives 2.
            do
            {
                cn += 1;
                ff = path + txt2DSoustraireNom1_bis.Text.Trim() + cn.ToString() + Global.FITS;
            } while (File.Exists(ff));


            // The last index tried is the first missing file, so one is taken off. If prefix1
            // itself is missing the result is 0.
            cn -= 1;
            txt2DSoustraireNombre_bis.Text = cn.ToString();
        }

        /// <summary>
        /// Switches the tab control to the Resume page.
        /// </summary>
        private void btnEtalonNext_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = Resume;
        }

        
        /// <summary>
        /// Measures compute_smile on the rectangle selected in the secondary image and shows the
        /// slant and radius it returns, rounded to whole numbers.
        /// </summary>
        private void btnComputeSmileBis_Click(object sender, EventArgs e)
        {
            if (buffer_display_Bis.pic != null)
            {
                int tpx;

                // The corners are swapped in the form fields themselves, so after this point
                // m_rec_x1 <= m_rec_x2 and m_rec_y1 <= m_rec_y2 for every later user of these
                // fields.
                if (m_rec_x2 < m_rec_x1)
                {
                    tpx = m_rec_x1;
                    m_rec_x1 = m_rec_x2;
                    m_rec_x2 = tpx;
                }

                if (m_rec_y2 < m_rec_y1)
                {
                    tpx = m_rec_y1;
                    m_rec_y1 = m_rec_y2;
                    m_rec_y2 = tpx;
                }


                // A rectangle with zero width or height is rejected, as is one whose left edge is
                // at column 0 after sorting. This warning is shown in French whatever
                // Global.LANGUE is.
                if (m_rec_x1 == m_rec_x2 || m_rec_y1 == m_rec_y2 || m_rec_x1 == 0)
                {
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Processing2 is created before the path check, so an empty path still returns
                // here without calling compute_smile.
                Processing2 p = new Processing2();
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != @"\")
                    path += @"\";


                double amp_bis = 0;
                double pro_slant_bis = 0;
                double pro_rayon_bis = 0;

                // The sorted corners are passed as x1, y1, x2, y2; the three results come back
                // through ref.
                p.compute_smile(path, buffer_display_Bis, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2,
                    ref amp_bis, ref pro_slant_bis, ref pro_rayon_bis);

                // The "0" format rounds to a whole number, so for example a slant of 12.6 is shown
                // as 13.
                txtProSlant.Text = pro_slant_bis.ToString("0");
                txtProRayon.Text = pro_rayon_bis.ToString("0");
            }
        }

        /// <summary>
        /// Runs the ETC computation and directs its output to textOutInfoETC_Alpy.
        /// </summary>
        private void btn_Go_ETC_Alpy_Click(object sender, EventArgs e)
        {
            ETC myETC = new ETC();
            // No input is read here; Compute_ETC_UVEX gets only the output text box.
            myETC.Compute_ETC_UVEX(textOutInfoETC_Alpy);
        }

    }

}
