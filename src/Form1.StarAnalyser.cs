/*
 * Loads reference spectra from a database folder into the profile buffers, and handles several
 * tabs of the main form: resampling, looking up object coordinates, switching calibration options,
 * and reducing 2D spectral images (Sp_A). ChargeDataBase reads a FITS file through
 * FitsUtil.readFits_Bess and copies the samples into profil_courant, profil_courant_copie and
 * profil_courant_copie2. It then computes the display scale, resets scrolling and zoom, and
 * enables the profile-editing buttons. btn_SAGeo_Click validates the binning, position and
 * calibration-file inputs, then calls Spectro.Process_SA, which produces @raw.dat in the working
 * folder. It loads that file into the same profile view through ChargeAfficheSpectre. The angle
 * typed by the user or computed by btn_SA_Orientation_Click is read from txt_SA_Angle, and StopPgm
 * is the flag shared by the start and stop buttons of that tab.
 */
using System;
using System.Security;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;




namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
 #region ChargeAfficheSpectre From DataBase
        /// <summary>
        /// Picks a file location from the database name, reads it, and replaces the current
        /// profile; "MILES" and "CALSPEC" differ only in the file prefix, while "MYBASE" uses a
        /// subfolder, fills zero-flux gaps and takes its header dialog from the file. A failed read
        /// returns before the tab switch and button enabling at the end. Any other database name
        /// loads nothing but still switches to the Profil tab and enables the buttons.
        /// </summary>
        public void ChargeDataBase(string database, string nom_spectre)
        {
            // Reset before the database test, so the path is emptied even when the read fails or
            // the name matches no branch.
            gplotNorm = new GraphicsPath();

            if (database == "MILES")
            {
                FitsUtil fu = new FitsUtil();
                string z = Global.DATABASE;
                // The prefix and extension are appended straight to Global.DATABASE with no
                // separator, so nom_spectre "abc" becomes DATABASE + "m_abc.fit".
                string impath = z + "m_" + nom_spectre + ".fit";
                this.Clear_Header_Profil();

                int n = 0;
                // readFits_Bess sets n and fills header_courant through ref; on false the header
                // stays cleared but the previous profile arrays are left as they were.
                if (!fu.readFits_Bess(impath, ref n, ref this.header_courant)) return;

                // FORMAT Spectre[X,][Y,]
                this.profil_courant = new double[n, 2];
                // All three buffers receive the same samples: two wavelength/flux copies and a
                // flux-only copy, each sized n from the read.
                this.profil_courant_copie = new double[n, 2];
                this.profil_courant_copie2 = new double[n];

                // Zero-size arrays drop any water-vapour or ratio profile belonging to the
                // spectrum shown before.
                this.profil_H2O = new double[0, 0];
                this.profil_ratio = new double[0, 0];

                this.m_profilWidth = n;
                for (int x = 0; x < n; x++)
                {
                    this.profil_courant[x, 0] = (double)fu.spectre[x, 0];
                    this.profil_courant[x, 1] = (double)fu.spectre[x, 1];

                    this.profil_courant_copie[x, 0] = (double)fu.spectre[x, 0];
                    this.profil_courant_copie[x, 1] = (double)fu.spectre[x, 1];

                    this.profil_courant_copie2[x] = (double)fu.spectre[x, 1];
                }

                // Pixels per sample, capped at 1 so a short spectrum is never stretched: panel 800
                // and n 4000 give 0.2, while n 500 gives 1.6, clamped to 1.
                this.m_scale_profil = (double)this.m_panWidthNorm / (double)this.m_profilWidth;
                if (this.m_scale_profil > 1) this.m_scale_profil = 1;

                // With scale = panel/n, panel/scale comes back to n (800 / 0.2 = 4000), so the
                // scrollbar stays hidden; when the scale was clamped to 1 the test becomes n <=
                // panel width.
                if (this.m_profilWidth <= ((double)this.m_panWidthNorm / this.m_scale_profil))
                {
                    this.hScrollNorm.Visible = false;
                }
                else
                {
                    this.hScrollNorm.Visible = true;
                    this.hScrollNorm.Value = 0;
                }
                // Drawing starts again from the first sample, matching the scrollbar value set
                // just above.
                this.m_profil_x0 = 0;

                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;

                this.m_nb_graph_to_plot = 1;
                this.picPlot3.Invalidate();

                // The start wavelength is the first sample, and the step is the mean spacing:
                // samples from 3500 to 7500 over 4001 points give (7500 - 3500) / 4000 = 1.0. With
                // n of 1 the division is 0/0 and yields NaN.
                double lambda_0 = (double)fu.spectre[0, 0];
                double disp_0 = (((double)fu.spectre[n - 1, 0] - (double)fu.spectre[0, 0]) / ((double)n - 1));

                // The header dialog is filled from these derived values, whereas the MYBASE branch
                // calls Set_Header_Dialog on the header read from the file.
                this.Set_Header_Dialog_From_DAT(n, lambda_0, disp_0, nom_spectre);


            }
            else if (database == "CALSPEC")
            {
                FitsUtil fu = new FitsUtil();
                string z = Global.DATABASE;
                // Same sequence as the MILES branch; only the "c_" prefix differs, so "abc" opens
                // DATABASE + "c_abc.fit".
                string impath = z + "c_" + nom_spectre + ".fit";
                this.Clear_Header_Profil();

                int n = 0;

                // A failed read returns here, after Clear_Header_Profil has already emptied the
                // header.
                if (!fu.readFits_Bess(impath, ref n, ref this.header_courant)) return;

                // FORMAT Spectre[X,][Y,]
                this.profil_courant = new double[n, 2];
                this.profil_courant_copie = new double[n, 2];
                this.profil_courant_copie2 = new double[n];

                this.profil_H2O = new double[0, 0];
                this.profil_ratio = new double[0, 0];

                this.m_profilWidth = n;
                for (int x = 0; x < n; x++)
                {
                    this.profil_courant[x, 0] = (double)fu.spectre[x, 0];
                    this.profil_courant[x, 1] = (double)fu.spectre[x, 1];

                    this.profil_courant_copie[x, 0] = (double)fu.spectre[x, 0];
                    this.profil_courant_copie[x, 1] = (double)fu.spectre[x, 1];

                    this.profil_courant_copie2[x] = (double)fu.spectre[x, 1];
                }

                // Same scale rule as above: panel width over sample count, never above 1.
                this.m_scale_profil = (double)this.m_panWidthNorm / (double)this.m_profilWidth;
                if (this.m_scale_profil > 1) this.m_scale_profil = 1;

                if (this.m_profilWidth <= ((double)this.m_panWidthNorm / this.m_scale_profil))
                {
                    this.hScrollNorm.Visible = false;
                }
                else
                {
                    this.hScrollNorm.Visible = true;
                    this.hScrollNorm.Value = 0;
                }
                this.m_profil_x0 = 0;

                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;

                this.m_nb_graph_to_plot = 1;
                this.picPlot3.Invalidate();

                // Same derivation of the start wavelength and mean step as in the MILES branch,
                // with the same NaN result for a single sample.
                double lambda_0 = (double)fu.spectre[0, 0];
                double disp_0 = (((double)fu.spectre[n - 1, 0] - (double)fu.spectre[0, 0]) / ((double)n - 1));

                this.Set_Header_Dialog_From_DAT(n, lambda_0, disp_0, nom_spectre);


            }
            else if (database == "MYBASE")
            {
                FitsUtil fu = new FitsUtil();
                string z = Global.DATABASE;
                // The ".fits" name is tried first; if it is absent the ".fit" path is used without
                // a further existence check, so a missing file surfaces as a false return from
                // readFits_Bess.
                string impath = z + "mybase\\" + nom_spectre + ".fits";
                if (!File.Exists(impath))
                {
                    impath = z + "mybase\\" + nom_spectre + ".fit";
                }

                int n = 0;
                this.Clear_Header_Profil();

                // Here the header dialog is refreshed right after the read, from the file's own
                // header rather than from a computed start and step.
                if (!fu.readFits_Bess(impath, ref n, ref this.header_courant)) return;
                this.Set_Header_Dialog();

                // FORMAT Spectre[X,][Y,]
                this.profil_courant = new double[n, 2];
                this.profil_courant_copie = new double[n, 2];
                this.profil_courant_copie2 = new double[n];

                this.profil_H2O = new double[0, 0];
                this.profil_ratio = new double[0, 0];

                this.m_profilWidth = n;

                // interpolation des noms=0

                MathUtil mu = new MathUtil();
                // Interior samples whose flux is exactly zero are bridged. From each zero, the
                // scan moves right until it meets a nonzero sample, reaches index n-1, or has
                // taken 100 steps. Every index between the previous sample and that end point then
                // gets the value interpol_2p returns for it. Example: flux 10 at 4, zeros at 5 and
                // 6, 40 at 7 gives x1 = 4 and x2 = 7, and indices 5 and 6 are rewritten. The first
                // and last samples are never changed.
                for (int x = 1; x < n - 1; x++)
                {
                    if (fu.spectre[x, 1] == 0)
                    {
                        int x1 = x - 1;
                        double y1 = fu.spectre[x1, 1];

                        int inc = 0;
                        // The do-while takes at least one step, so x2 is always beyond x. Because
                        // of the 100-step limit, a longer zero run ends on a zero y2. The outer
                        // loop later meets that zero and starts a new bridge from the value just
                        // written before it.
                        do
                        {
                            inc++;
                        }
                        while ((x + inc < n - 1) && (fu.spectre[x + inc, 1] == 0) && (inc < 100));
                        int x2 = x + inc;
                        // When the zero run reaches the end of the spectrum, x2 is n-1 and y2 is
                        // the last sample, which may itself be zero.
                        double y2 = fu.spectre[x + inc, 1];

                        for (int x0 = x1 + 1; x0 < x2; x0++)
                        {
                            double out_y = 0;
                            mu.interpol_2p(x1, y1, x2, y2, x0, ref out_y);
                            // The interpolated value is written back into fu.spectre in place, so
                            // the copy loop below picks up the filled flux.
                            fu.spectre[x0, 1] = out_y;
                        }
                    }
                }

                // The copy runs after the gap filling, so all three profile buffers hold the
                // bridged flux, not the raw zeros.
                for (int x = 0; x < n; x++)
                {
                    this.profil_courant[x, 0] = (double)fu.spectre[x, 0];
                    this.profil_courant[x, 1] = (double)fu.spectre[x, 1];

                    this.profil_courant_copie[x, 0] = (double)fu.spectre[x, 0];
                    this.profil_courant_copie[x, 1] = (double)fu.spectre[x, 1];

                    this.profil_courant_copie2[x] = (double)fu.spectre[x, 1];
                }

                this.m_scale_profil = (double)this.m_panWidthNorm / (double)this.m_profilWidth;
                if (this.m_scale_profil > 1) this.m_scale_profil = 1;

                if (this.m_profilWidth <= ((double)this.m_panWidthNorm / this.m_scale_profil))
                {
                    this.hScrollNorm.Visible = false;
                }
                else
                {
                    this.hScrollNorm.Visible = true;
                    this.hScrollNorm.Value = 0;
                }
                this.m_profil_x0 = 0;

                this.comboZoom.Enabled = true;
                this.comboZoom.SelectedIndex = 0;

                this.m_nb_graph_to_plot = 1;
                this.picPlot3.Invalidate();

            }

            // Reached after a successful load or an unmatched database name; every failed read has
            // already returned above.
            this.tabControl1.SelectedTab = this.Profil;


            // The profile tools and threshold controls are enabled only once something may be on
            // the Profil tab; nothing in this method disables them again.
            btnSaveProfil.Enabled = true;
            btn_Decouper.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_Reponse.Enabled = true;
            btn_Normalisation.Enabled = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled = true;
            btn_header.Enabled = true;
            btn_Shift.Enabled = true;
            btn_Math.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Ratio.Enabled = true;
            BtnCopier.Enabled = true;
            btn_Editer.Enabled = true;
            chkSeuilAuto2.Enabled = true;
            txtSeuilHaut.Enabled = true;
            txtSeuilBas.Enabled = true;
            lblSeuilHaut.Enabled = true;
            lblSeuilBas.Enabled = true;


        }
        #endregion

        #region Get_Current_Working_Path()
        /// <summary>
        /// Returns the working folder with a trailing backslash (for example "C:\data" becomes
        /// "C:\data\"), or "" after showing a message, so callers must test for the empty string
        /// before building paths.
        /// </summary>
        public string Get_Current_Working_Path()
        {
            string chemin = txtPath.Text.Trim();
            if (chemin == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return "";
            }
            // The last-character test cannot fail on length, because an empty string has already
            // been rejected.
            if (chemin.Substring(chemin.Length - 1, 1) != "\\") chemin = chemin + "\\";
            return chemin;
        }
        #endregion

        #region Onglet Convert
        
        /// <summary>
        /// Resamples a spectrum file from the working folder to a new wavelength step by calling
        /// Spectro.ResampleSpectre. Mode 1 is used when the sinc box is checked, and 0 otherwise.
        /// The input and output names are passed through unchecked.
        /// </summary>
        private void btnEchantGo_Click(object sender, System.EventArgs e)
        {
            try
            {

                string chemin = txtPath.Text.Trim();
                if (chemin == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (chemin.Substring(chemin.Length - 1, 1) != "\\") chemin = chemin + "\\";

                string sIN = txtEchantEntree.Text;
                string sOUT = txtEchantSortie.Text;

                double newDeltaL = 0;
                // double.TryParse without a culture argument uses the current culture, so the
                // decimal separator must match the system settings.
                bool res = double.TryParse(this.txtEchantValeur.Text, out newDeltaL);
                if (!res)
                {
                    MessageBox.Show("La coefficient d'échantillonnage n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                bool vfits_dat = this.radioEchantFITS.Checked;

                int mode = 0;
                if (this.chkEchantSinc.Checked) mode = 1;

                Spectro sp = new Spectro();

                // The five conversion buttons are disabled while ResampleSpectre runs on the UI
                // thread, and re-enabled both after a normal return and in the catch block, so an
                // exception does not leave them disabled.
                this.btnRenameSpectre.Enabled = false;
                this.btnConvertFormatGo.Enabled = false;
                this.btnEchantGo.Enabled = false;
                this.btnMiroirGo.Enabled = false;
                this.btnFluxGo.Enabled = false;

                // vfits_dat is true when the FITS radio is checked; progress text goes to
                // txtOutInfo20.
                sp.ResampleSpectre(chemin, sIN, newDeltaL, sOUT, vfits_dat, mode, this.txtOutInfo20);

                this.btnRenameSpectre.Enabled = true;
                this.btnConvertFormatGo.Enabled = true;
                this.btnEchantGo.Enabled = true;
                this.btnMiroirGo.Enabled = true;
                this.btnFluxGo.Enabled = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : "+ex.ToString());
                this.btnRenameSpectre.Enabled = true;
                this.btnConvertFormatGo.Enabled = true;
                this.btnEchantGo.Enabled = true;
                this.btnMiroirGo.Enabled = true;
                this.btnFluxGo.Enabled = true;
            }


        }

 #endregion

        #region Bouton get Simbad

        /// <summary>
        /// Queries coordinates for the typed object name and spreads the results into the hour,
        /// minute, second and degree fields. An empty object name is passed on as is.
        /// </summary>
        private void btnGetSimbad_Click(object sender, System.EventArgs e)
        {
            string Objet = txt_ObjetSimbad.Text.Trim();

            string chemin = txtPath.Text.Trim();
            if (chemin == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (chemin.Substring(chemin.Length - 1, 1) != "\\") chemin = chemin + "\\";

            Web w = new Web();
            // All ten outputs start as "", so any value GetRaDec does not assign shows up as an
            // empty field.
            string ra_h = "";
            string ra_m = "";
            string ra_s = "";
            string de_d = "";
            string de_m = "";
            string de_s = "";
            string IAU2000 = "";
            string mV = "";
            w.GetRaDec(chemin, Objet, ref ra_h, ref ra_m, ref ra_s, ref de_d, ref de_m, ref de_s, ref IAU2000, ref mV);

            this.txtHelioHeure.Text = ra_h;
            this.txtHelioMinute.Text = ra_m;
            this.txtHelioSeconde.Text = ra_s;

            this.txtHelioDeg.Text = de_d;
            this.txtHelioMin.Text = de_m;
            this.txtHelioSec.Text = de_s;

            // Type and magnitude labels are prefixed here, so an empty result still shows "Type =
            // " and "V = ".
            this.lblHelioType.Text = "Type = " + IAU2000;
            this.lblHelioMagnitude.Text = "V = " + mV;
        }

#endregion

        #region Calibration Onglet Etalon

        /// <summary>
        /// Checked selects the automatic mode: the AOD value becomes editable while the manual
        /// profile box and the second automatic checkbox are locked. Unchecking reverses all three.
        /// </summary>
        private void chkTransAtmoAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkTransAtmoAuto.Checked)
            {
                this.txtAOD.Enabled = true;
                this.txtProAtmo.Enabled = false;
                this.chkTransAtmoAuto2.Enabled = false;
            }
            else
            {
                this.txtAOD.Enabled = false;
                this.txtProAtmo.Enabled = true;
                this.chkTransAtmoAuto2.Enabled = true;
            }

        }

        /// <summary>
        /// The calibration file box and its fetch button are usable only while this radio is
        /// checked.
        /// </summary>
        private void radio_CalibStandard_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radio_CalibStandard.Checked)
            {
                this.txtProCalib.Enabled = true;
                this.btnGetCalib.Enabled = true;
            }
            else
            {
                this.txtProCalib.Enabled = false;
                this.btnGetCalib.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the same two controls as radio_CalibStandard_CheckedChanged, in the opposite sense:
        /// they are disabled while this radio is checked.
        /// </summary>
        private void radio_CalibLateral_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radio_CalibLateral.Checked)
            {
                this.txtProCalib.Enabled = false;
                this.btnGetCalib.Enabled = false;
            }
            else
            {
                this.txtProCalib.Enabled = true;
                this.btnGetCalib.Enabled = true;
            }
        }
        #endregion

        #region   ONGLET : Sp_A

        private void btn_SAGeo_Click(object sender, System.EventArgs e)
        {
            try
            {
                string chemin = txtPath.Text.Trim();
                if (chemin == "")
                {
                    MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (chemin.Substring(chemin.Length - 1, 1) != "\\") chemin = chemin + "\\";
                int Y1,Y2,Y3,Y4,Height;

                // The binning values arrive as strings from frm_binning, so they are parsed here
                // rather than read from controls on this form.
                bool result = Int32.TryParse(frm_binning.BINY1, out Y1);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée BinY1 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("BinY1 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }
                result = Int32.TryParse(frm_binning.BINY2, out Y2);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée BinY2 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("BinY2 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }
                result = Int32.TryParse(frm_binning.BINY3, out Y3);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée BinY3 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("BinY3 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }
                result = Int32.TryParse(frm_binning.BINY4, out Y4);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée BinY4 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("BinY4 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }
                result = Int32.TryParse(frm_binning.HAUTEUR, out Height);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Hauteur Bin incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Bin width is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }

                // Copies the checkbox state.
                bool OPT_Bin;
                if (this.chkBinOpt.Checked) OPT_Bin = true; else OPT_Bin = false;

                // The names handed to Process_SA are lowercased. The existence checks below build
                // their paths from the original text, trimmed but not lowercased.
                string fits1_input = txt_SA_INPUT.Text.Trim().ToLower().Trim();
                string fits1_output = txt_SA_OBJET.Text.Trim().ToLower().Trim();

                Int32 nb_fits=0;

                if (!Int32.TryParse(this.txt_SA_Nombre.Text, out nb_fits))
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Nombre d'images incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Incorrect images number.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }

                double CX = 0;
                bool res = double.TryParse(this.txt_SA_CX.Text, out CX);
                if (!res)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée X de l'ordre 0 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Zero order X-coordinate incorrect value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }
                double CY = 0;
                res = double.TryParse(this.txt_SA_CY.Text, out CY);
                if (!res)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y de l'ordre 0 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Zero order Y-coordinate incorrect value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }
                double rotation = 0;
                res = double.TryParse(this.txt_SA_Angle.Text, out rotation);
                if (!res)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Angle d'inclinaison du spectre incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Incorrect tilt angle value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }

                double X0 = 0;
                res = double.TryParse(this.txt_SA_X0.Text, out X0);
                if (!res)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée X d'arrivée de l'ordre 0 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Zero order X-coordinate incorrect final value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }
                double Y0 = 0;
                res = double.TryParse(this.txt_SA_Y0.Text, out Y0);
                if (!res)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y d'arrivée de l'ordre 0 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Zero order Y-coordinate incorrect final value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }

                bool modeExpert = this.radio_SA_ModeExpert.Checked;

                // fits1 is reused as a scratch path for each existence check. In beginner mode
                // these values all stay "" and cosmic stays false when passed on.
                string fits1= "";
                string offset = "";
                string dark = "";
                string flat = "";
                string cosmetique = "";
                bool cosmic = false;

                if (modeExpert)
                {
                    offset = this.txt_SA_Offset.Text.Trim().ToLower().Trim();
                    dark = this.txt_SA_Dark.Text.Trim().ToLower().Trim();
                    flat = this.txt_SA_Flat.Text.Trim().ToLower().Trim();

                    // Calibration files are expected as working folder + name + Global.FITS; the
                    // first missing one stops the whole run.
                    fits1 = chemin + this.txt_SA_Offset.Text.Trim() + Global.FITS;
                    if (!File.Exists(fits1))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le fichier d'offset "+fits1+" est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("The offset file "+fits1+" is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return;
                    }

                    fits1 = chemin + this.txt_SA_Dark.Text.Trim() + Global.FITS;
                    if (!File.Exists(fits1))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le fichier de dark "+fits1+" est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("The dark file "+fits1+" is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return;
                    }

                    fits1 = chemin + this.txt_SA_Flat.Text.Trim() + Global.FITS;
                    if (!File.Exists(fits1))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le fichier de flat "+fits1+" est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("The flat file "+fits1+" is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return;
                    }

                    // The cosmetic list is optional: it is checked only when a name is typed, and
                    // it uses the ".lst" extension instead of Global.FITS.
                    if (this.txt_SA_Cosmetique.Text.Trim() != "")
                    {
                        cosmetique = this.txt_SA_Cosmetique.Text.Trim();
                        fits1 = chemin + this.txt_SA_Cosmetique.Text.Trim() + ".lst";
                        if (!File.Exists(fits1))
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("Le fichier cosmétique "+fits1+" est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                MessageBox.Show("The cosmetic file " + fits1 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            return;
                        }
                    }

                    if (this.chk_SA_Cosmiques.Checked)
                    {
                        cosmic = true;
                    }
                }

                Processing pr = new Processing();

                Spectro sp = new Spectro();

                btn_SAGeo.Enabled = false;
                btn_SAStop.Enabled = true;
                // StopPgm is cleared before the run; btn_SAStop_Click sets it to true.
                StopPgm = false;
                this.txtOutInfo15.Text = "";
                int max_pos_y = 0;
                // The tilt angle is passed with its sign flipped, so 1.5 entered in txt_SA_Angle
                // reaches Process_SA as -1.5. header_2D_courant and max_pos_y come back through
                // ref.
                sp.Process_SA(chemin, fits1_output, fits1_input, nb_fits, CX, CY, -rotation, X0, Y0, Y1, Y2, Y3, Y4, Height,ref max_pos_y, OPT_Bin, modeExpert, offset, dark, flat, cosmetique, cosmic, ref this.header_2D_courant, this.txtOutInfo15);
                // The row position returned by Process_SA is copied into the profile tab's Y
                // position box.
                this.txtProPosY.Text = max_pos_y.ToString();

                btn_SAGeo.Enabled = true;
                btn_SAStop.Enabled = false;
                // The DAT radio is selected before loading, because the result read below is the
                // .dat file.
                this.radio_FITS.Checked = false;
                this.radio_DAT.Checked = true;

                // Process_SA output is read back from the fixed name "@raw.dat" in the working
                // folder, with ChargeAfficheSpectre called in mode 2.
                string inpath = chemin + "@raw.dat";

                // If the load fails the cursor is reset and the method returns, so m_profil_valide
                // and the name box keep their previous values.
                if (!this.ChargeAfficheSpectre(2, inpath))
                {
                    this.Cursor = Cursors.Default;
                    btn_SAGeo.Enabled = true;
                    return;
                }

                this.m_nb_graph_to_plot = 1;
                this.picPlot3.Invalidate();
                this.txtLoadNameNorm.Text = "@raw";
                // Marked valid only after the display succeeded; the name box shows "@raw" without
                // the extension.
                m_profil_valide = true;

                btn_SAGeo.Enabled = true;


            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.ToString(), Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Beginner mode hides every calibration control, including the cosmetic list and the
        /// cosmic-ray checkbox. Leaving beginner mode shows all of them again, which is the only
        /// place the cosmetic and cosmic controls are made visible.
        /// </summary>
        private void radio_SA_ModeDebutant_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radio_SA_ModeDebutant.Checked)
            {
                this.txt_SA_Offset.Visible = false;
                this.txt_SA_Dark.Visible = false;
                this.txt_SA_Flat.Visible = false;
                this.txt_SA_Cosmetique.Visible = false;
                this.lbl_SA_Offset.Visible = false;
                this.lbl_SA_Dark.Visible = false;
                this.lbl_SA_Flat.Visible = false;
                this.lbl_SA_Cosmetique.Visible = false;
                this.chk_SA_Cosmiques.Visible = false;
            }
            else
            {
                this.txt_SA_Offset.Visible = true;
                this.txt_SA_Dark.Visible = true;
                this.txt_SA_Flat.Visible = true;
                this.txt_SA_Cosmetique.Visible = true;
                this.lbl_SA_Offset.Visible = true;
                this.lbl_SA_Dark.Visible = true;
                this.lbl_SA_Flat.Visible = true;
                this.lbl_SA_Cosmetique.Visible = true;
                this.chk_SA_Cosmiques.Visible = true;
            }
        }

        /// <summary>
        /// Toggles only offset, dark and flat with their labels; the cosmetic and cosmic controls
        /// are left to radio_SA_ModeDebutant_CheckedChanged.
        /// </summary>
        private void radio_SA_ModeExpert_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radio_SA_ModeExpert.Checked)
            {
                this.txt_SA_Offset.Visible = true;
                this.txt_SA_Dark.Visible = true;
                this.txt_SA_Flat.Visible = true;
                this.lbl_SA_Offset.Visible = true;
                this.lbl_SA_Dark.Visible = true;
                this.lbl_SA_Flat.Visible = true;
            }
            else
            {
                this.txt_SA_Offset.Visible = false;
                this.txt_SA_Dark.Visible = false;
                this.txt_SA_Flat.Visible = false;
                this.lbl_SA_Offset.Visible = false;
                this.lbl_SA_Dark.Visible = false;
                this.lbl_SA_Flat.Visible = false;

            }
        }

        /// <summary>
        /// Sets the flag that btn_SAGeo_Click cleared before starting Process_SA.
        /// </summary>
        private void btn_SAStop_Click(object sender, System.EventArgs e)
        {
            StopPgm = true;
        }

        /// <summary>
        /// Counts consecutively numbered input images starting at 1, stopping at the first missing
        /// index.
        /// </summary>
        private void btnSANombreImage_Click(object sender, System.EventArgs e)
        {
            string chemin = txtPath.Text.Trim();
            if (chemin == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (chemin.Substring(chemin.Length - 1, 1) != "\\") chemin = chemin + "\\";

            string impath;
            int i = 0;
            // With img1 to img5 present, the loop ends on i = 6, and the decrement gives 5. With
            // img1, img2 and img4 the result is 2. With no files it is 0.
            do
            {
                i++;
                impath = chemin + this.txt_SA_INPUT.Text.Trim() + i.ToString() + Global.FITS;
            } while (File.Exists(impath));
            i--;
            this.txt_SA_Nombre.Text = i.ToString();

        }

        /// <summary>
        /// Computes the tilt of the line between two typed points and stores it, rounded to two
        /// decimals, in txt_SA_Angle for btn_SAGeo_Click to read.
        /// </summary>
        private void btn_SA_Orientation_Click(object sender, System.EventArgs e)
        {

            double X0 = 0;
            bool res = double.TryParse(this.txt_SA_PX0.Text, out X0);
            if (!res)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée X0 non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("X0 coordinate not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }
            double Y0 = 0;
            res = double.TryParse(this.txt_SA_PY0.Text, out Y0);
            if (!res)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée Y0 non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Y0 coordinate not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }
            double X = 0;
            res = double.TryParse(this.txt_SA_PX.Text, out X);
            if (!res)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée X non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("X coordinate not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }
            double Y = 0;
            res = double.TryParse(this.txt_SA_PY.Text, out Y);
            if (!res)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée Y non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Y coordinate not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return;
            }

            double dx = X - X0;
            double dy = Y - Y0;
            // Atan2 keeps the quadrant, so the angle lies between -180 and 180 degrees. Example:
            // (100, 200) to (1100, 210) gives dx 1000 and dy 10, about 0.57 degrees. Two identical
            // points give 0.
            double angle = Math.Atan2(dy, dx) * 180.0 / Math.PI;

            if (Global.LANGUE == "FR")
            {
                this.txtOutInfo15.Text = "Angle : " + angle.ToString("0.00") + " degré(s).\r\n";
            }
            else
            {
                this.txtOutInfo15.Text = "Angle : " + angle.ToString("0.00") + " degree(s).\r\n";
            }
            // Moves the caret to the end of the text, scrolls to it, and runs DoEvents so the
            // message is drawn immediately.
            txtOutInfo15.SelectionStart = txtOutInfo15.TextLength;
            txtOutInfo15.ScrollToCaret();
            Application.DoEvents();

            // Formatted with the current culture, the same culture double.TryParse uses when
            // btn_SAGeo_Click reads the value back.
            this.txt_SA_Angle.Text = angle.ToString("0.00");

        }

        #endregion
    }
}
