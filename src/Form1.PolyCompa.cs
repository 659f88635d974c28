/*
 * Handlers and helpers on the main form for spectrum subtraction, profile extraction,
 * radial-velocity conversion, polynomial comparison, the profile editor toggle and several
 * wavelength-calibration fits. Most handlers first build the working directory from txtPath
 * (trimmed, with a trailing backslash added), then parse numeric text boxes with TryParse, showing
 * a message box and returning at the first failure. Only then do they create a Spectro, Processing
 * or FileIO object and hand it the values plus an output TextBox for progress text. The form-level
 * state they share is profil_courant, TableEdit, showStateEditer, m_profil_valide and
 * header_2D_courant; the editor handlers and the calibration helpers read or rewrite
 * profil_courant.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;


namespace dalsavan
{
	public partial class Form1 : Form
	{


		/// <summary>
		/// Subtracts spectra through Spectro.SoustSpectre2 once the working path and the spectrum
		/// count are valid; the interpolation mode comes from the spline radio button.
		/// </summary>
		private void btnSoustraireSpectreGo_Click(object sender, EventArgs e)
		{
			try
			{
				string path = txtPath.Text.Trim();

				if (path == "")
				{
					MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}
				// The path is non-empty at this point, so taking its last character is in range;
				// for example "C:\data" becomes "C:\data\", while "C:\data\" is left as is.
				if (path.Substring(path.Length - 1, 1) != @"\")
				{
					path = path + @"\";
				}

				string name1 = txtSoustraireSpectreNom1.Text;
				string name2 = txtSoustraireSpectreNom2.Text;
				string sortie = txtSoustraireSpectreSortie.Text;
				int not = 0;
				// TryParse rejects non-integer text such as "3.5" or "", and the second check then
				// rejects 0 and negative counts, so SoustSpectre2 only ever gets a count of 1 or
				// more.
				bool bres = int.TryParse(this.txtSoustraireSpectreNombre.Text, out not);
				if (bres == false)
				{
					if (Global.LANGUE == "FR"){
				        MessageBox.Show("Le nombre de spectres est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					} else {
				        MessageBox.Show("Invalid number of spectra.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					return;
				}
				if (not < 1)
				{
					if (Global.LANGUE == "FR"){
				        MessageBox.Show("Le nombre de spectres est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					} else {
				        MessageBox.Show("Invalid number of spectra.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					return;
				}

				Spectro Spectro1 = new Spectro();

				// The three processing buttons are disabled for the length of the call so another
				// run cannot start from the same form, and they are re-enabled once SoustSpectre2
				// returns normally.
				this.btnSommeSpectreGo.Enabled = false;
				this.btnSoustraireSpectreGo.Enabled = false;
				this.btnExtractProfil.Enabled = false;

				// The call runs on the UI thread, so the form does not react until it returns.
				Spectro1.SoustSpectre2(path, name1, name2, sortie, not, radioInterpolSpline.Checked, this.txtOutInfo9);

				this.btnSommeSpectreGo.Enabled = true;
				this.btnSoustraireSpectreGo.Enabled = true;
				this.btnExtractProfil.Enabled = true;
			}
			catch (System.Exception ex)
			{
				// Any exception from parsing or from SoustSpectre2 ends up here and is shown with
				// its full text, including the stack trace.
				MessageBox.Show("Erreur : " + (ex));
				btnSommeSpectreGo.Enabled = true;
			}
		}

		/// <summary>
		/// Opens or closes the Editer window depending on showStateEditer. Opening copies the
		/// current profile into TableEdit for the editor to work on. Closing writes TableEdit back
		/// into the profile and its copies, then redraws the plot.
		/// </summary>
		private void btn_Editer_Click(object sender, EventArgs e)
		{

			bool editor_open = this.showStateEditer;
			if (editor_open == false)
			{

				if (Global.LANGUE == "FR"){
					this.btn_Editer.Text = "Fermer";
				} else {
					this.btn_Editer.Text = "Close";
				}

				this.btn_Editer.ForeColor = Color.Red;

				this.frm_editer = new Editer();
				this.frm_editer.Owner = this;

				// TableEdit is rebuilt with the same row count as profil_courant; the closing
				// branch later copies it back row by row over that same count, so the two must
				// keep matching lengths while the editor is open.
				int tempo = profil_courant.GetLength(0);
				TableEdit = new double[tempo, 2];
				int i;
				for (i = 0; i < tempo; i++)
				{
					TableEdit[i, 0] = profil_courant[i, 0];
					TableEdit[i, 1] = profil_courant[i, 1];
				}

				this.Cursor = Cursors.WaitCursor;
				this.frm_editer.Show();
				this.picPlot3.Focus();

				// Every profile operation button is disabled while the editor is open, so nothing
				// else can change profil_courant while TableEdit holds the working copy.
				this.btnSaveProfil.Enabled = false;
				this.btn_Decouper.Enabled = false;
				this.btn_Dispersion.Enabled = false;
				this.btn_Reponse.Enabled = false;
				this.btn_Normalisation.Enabled = false;
				this.btn_Normalisation2.Enabled = false;
				this.btn_Filtrage.Enabled = false;
				this.btn_Shift.Enabled = false;
				this.btn_Math.Enabled = false;
				this.btn_FWHM.Enabled = false;
				this.btn_H2O.Enabled = false;
				this.btn_Ratio.Enabled = false;
				this.BtnCopier.Enabled = false;
				this.btn_DisplayDataBase.Enabled = false;
			}

			if (editor_open == true)
			{
				if (Global.LANGUE == "FR"){
					this.btn_Editer.Text = "Editer";
				} else {
					this.btn_Editer.Text = "Edit";
				}

				this.btn_Editer.ForeColor = Color.Black;

				this.frm_editer.Close();


				// Each edited row is written into profil_courant and into profil_courant_copie,
				// both with two columns. Only the intensity column goes into the one-dimensional
				// profil_courant_copie2, so all three hold the edited values afterwards.
				int tempo = profil_courant.GetLength(0);
				int i;
				if (profil_courant != null)
				{
					for (i = 0; i < tempo; i++)
					{
						profil_courant[i, 0] = TableEdit[i, 0];
						profil_courant[i, 1] = TableEdit[i, 1];
						profil_courant_copie[i, 0] = profil_courant[i, 0];
						profil_courant_copie[i, 1] = profil_courant[i, 1];
						profil_courant_copie2[i] = profil_courant[i, 1];
					}
				}

				// Setting a single graph and invalidating picPlot3 makes the next paint show the
				// edited profile alone.
				this.m_nb_graph_to_plot = 1;
				this.picPlot3.Invalidate();

				this.btnSaveProfil.Enabled = true;
				this.btn_Decouper.Enabled = true;
				this.btn_Dispersion.Enabled = true;
				this.btn_Reponse.Enabled = true;
				this.btn_Normalisation.Enabled = true;
				this.btn_Normalisation2.Enabled = true;
				this.btn_Filtrage.Enabled = true;
				this.btn_Shift.Enabled = true;
				this.btn_Math.Enabled = true;
				this.btn_FWHM.Enabled = true;
				this.btn_H2O.Enabled = true;
				this.btn_Ratio.Enabled = true;
				this.BtnCopier.Enabled = true;
				this.btn_DisplayDataBase.Enabled = true;

				this.btn_Editer.Enabled = true;
			}

			// The toggle is flipped once at the end; both branches test editor_open, captured
			// beforehand, so only one of them runs per click.
			this.showStateEditer = !this.showStateEditer;
		}
		/// <summary>
		/// Leaves edit mode without copying TableEdit back, so profil_courant keeps its values from
		/// before the edit. It restores the button label, colour and enabled states just as the
		/// closing branch of btn_Editer_Click does.
		/// </summary>
		public void CancelEditer()
		{

			if (Global.LANGUE == "FR"){
				this.btn_Editer.Text = "Editer";
			} else {
				this.btn_Editer.Text = "Edit";
			}

			this.btn_Editer.ForeColor = Color.Black;

			// The editor window is hidden, not closed. Because showStateEditer is reset to false
			// below, the next click on btn_Editer takes the opening branch and creates a new
			// Editer.
			this.frm_editer.Hide();

			this.m_nb_graph_to_plot = 1;
			this.picPlot3.Invalidate();

			this.btnSaveProfil.Enabled = true;
			this.btn_Decouper.Enabled = true;
			this.btn_Normalisation.Enabled = true;
			this.btn_Normalisation2.Enabled = true;
			this.btn_Filtrage.Enabled = true;
			this.btn_Shift.Enabled = true;
			this.btn_H2O.Enabled = true;
			this.btn_Dispersion.Enabled = true;
			this.btn_Reponse.Enabled = true;
			this.btn_FWHM.Enabled = true;
			this.btn_Math.Enabled = true;
			this.btn_Ratio.Enabled = true;
			this.BtnCopier.Enabled = true;
			this.btn_DisplayDataBase.Enabled = true;

			this.btn_Editer.Enabled = true;

			this.showStateEditer = false;
		}


		/// <summary>
		/// Converts a spectrum through Spectro.ConvertRV using a wavelength, a sampling step and an
		/// inversion flag read from the form.
		/// </summary>
		private void btnRVGo_Click(object sender, EventArgs e)
		{
			string path = txtPath.Text.Trim();
			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			string filename_in = txtRVIn.Text.Trim();
			string filename_out = txtRVOut.Text.Trim();

			// Non-numeric input shows a message instead of throwing.
			double lambda;
			double sampling;
			if (!double.TryParse(txtRVLambda.Text, out lambda) || !double.TryParse(txtRVIncrement.Text, out sampling))
			{
				MessageBox.Show("Longueur d'onde ou pas non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			bool inversion = chkRVInversion.Checked;

			Spectro Spectro1 = new Spectro();
			// The status line is written, the caret moved to the end and DoEvents called so that
			// "Conversion..." is painted before ConvertRV keeps the UI thread busy.
			txtOutInfo4.Text = "Conversion..." + '\r' + '\n';
			txtOutInfo4.SelectionStart = txtOutInfo4.TextLength;
			txtOutInfo4.ScrollToCaret();
			Application.DoEvents();
			Spectro1.ConvertRV(path, filename_in, filename_out, lambda, sampling, inversion, txtOutInfo4);
		}

		/// <summary>
		/// The calibration file name box is only editable while the spectral calibration box is
		/// ticked.
		/// </summary>
		private void chkEtalonnageSpectral_CheckedChanged_1(object sender, EventArgs e)
		{
			if (chkEtalonnageSpectral.Checked == true)
			{
				txtProCalib.Enabled = true;
			}
			else
			{
				txtProCalib.Enabled = false;
			}
		}

		/// <summary>
		/// Pressing Enter (character 13) in a threshold box redraws picPlot3 with the new value;
		/// marking the key handled stops the text box from handling it any further.
		/// </summary>
		private void txtSeuilHaut_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13)
			{
				this.picPlot3.Invalidate();
				e.Handled = true;
			}
		}
		private void txtSeuilBas_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13)
			{
				this.picPlot3.Invalidate();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Extracts a profile from an image through Spectro.ExtractProfil, using the vertical
		/// position, binning height, slant and tilt entered on the form.
		/// </summary>
		private void btnExtractProfil_Click(object sender, EventArgs e)
		{
			try
			{
				string path = txtPath.Text.Trim();

				if (path == "")
				{
					MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}
				if (path.Substring(path.Length - 1, 1) != @"\")
				{
					path = path + @"\";
				}

				// Calibration files are looked for in a "calib" subfolder of the working directory
				// when it exists, otherwise in the working directory itself.
				string path_calib;
				if (Directory.Exists(path + "calib" + @"\") == true)
				{
					path_calib = path + "calib" + @"\";
				}
				else
				{
					path_calib = path;
				}

				string in_name = txtExtractProfilEntree.Text;
				string out_name = txtExtractProfilSortie.Text;
				string dark = txtExtractProfilDark.Text;
				string offset = txtExtractProfilOffset.Text;

				int pos_vert = 0;
				bool bres = int.TryParse(this.txtProPosY.Text, out pos_vert);
				if (bres == false)
				{
					MessageBox.Show("La position verticale du spectre n'est pas valable."
						, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// The binning height comes from the HAUTEUR string of the frm_binning form, not
				// from a box on this form, and goes through the same integer check.
				int tilt_width = 0;
				bres = int.TryParse(frm_binning.HAUTEUR, out tilt_width);
				if (bres == false)
				{
					MessageBox.Show("La largeur de la zone de binning n'est pas valable."
						, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				double slant = 0;
				bres = double.TryParse(this.txtProSlant.Text, out slant);
				if (bres == false)
				{
					MessageBox.Show("L'angle de slant n'est pas valable."
						, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				double tilt = 0;
				bres = double.TryParse(this.txtProTilt.Text, out tilt);
				if (bres == false)
				{
					MessageBox.Show("L'angle de tilt n'est pas valable."
						, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}


				Spectro Spectro1 = new Spectro();

				this.btnSommeSpectreGo.Enabled = false;
				this.btnSoustraireSpectreGo.Enabled = false;
				this.btnExtractProfil.Enabled = false;

				// By position, 5000 and 0 stand where CalculPolyLisaA_Neon passes its curvature
				// centre and radius. "@" and out_name stand where that method passes "@@" and
				// "@@@@", and 1 stands where it passes comboModel.SelectedIndex. header_2D_courant
				// is passed by ref, so the call can replace the form's stored header.
				Spectro1.ExtractProfil(path, path_calib, in_name, dark, offset, slant, tilt, 5000, 0, pos_vert, tilt_width, radioInterpolSpline.Checked, "@", out_name, 1, ref header_2D_courant, this.txtOutInfo9);

				this.btnSommeSpectreGo.Enabled = true;
				this.btnSoustraireSpectreGo.Enabled = true;
				this.btnExtractProfil.Enabled = true;
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("Erreur : " + (ex));
				btnSommeSpectreGo.Enabled = true;
			}
		}


		/// <summary>
		/// The label is rewritten whenever this button's state changes, including when it is being
		/// unchecked.
		/// </summary>
		private void radioShift_kms_CheckedChanged(object sender, EventArgs e)
		{
			if (Global.LANGUE == "FR"){
				this.lblShift_mode.Text = "Valeur du décalage ( km/s ) :";
			} else {
				this.lblShift_mode.Text = "Shift value ( km/s ) :";
			}
		}

		private void radioShift_angstroms_CheckedChanged(object sender, EventArgs e)
		{
			if (Global.LANGUE == "FR"){
				this.lblShift_mode.Text = "Valeur du décalage ( A ) :";
			} else {
				this.lblShift_mode.Text = "Shift value ( A ) :";
			}
		}



		private void radioFIT_CheckedChanged(object sender, EventArgs e)
		{
			// Global.FITS holds the extension that other code appends to image names, for example
			// in btnNombreImage_Click.
			Global.FITS = ".fit";
		}

		private void radioFITS_CheckedChanged(object sender, EventArgs e)
		{
			Global.FITS = ".fits";
		}

		/// <summary>
		/// Compares two five-coefficient polynomials, a reference and a comparison, through
		/// Spectro.ComparaisonPoly. It first parses the pixel step and all ten coefficients in
		/// order, and stops at the first one that fails.
		/// </summary>
		private void btnPolyCompaGo_Click(object sender, EventArgs e)
		{

			string path = txtPath.Text.Trim();

			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			double LS;
			bool bres = double.TryParse(this.txtCompaStep.Text, out LS);
			if (bres == false)
			{
				MessageBox.Show("Pas de calcul en pixels non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			double A0_ref;
			bres = double.TryParse(this.txtA0ref.Text, out A0_ref);
			if (bres == false)
			{
				MessageBox.Show("A0 ref non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A1_ref;
			bres = double.TryParse(this.txtA1ref.Text, out A1_ref);
			if (bres == false)
			{
				MessageBox.Show("A1 ref non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A2_ref;
			bres = double.TryParse(this.txtA2ref.Text, out A2_ref);
			if (bres == false)
			{
				MessageBox.Show("A2 ref non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A3_ref;
			bres = double.TryParse(this.txtA3ref.Text, out A3_ref);
			if (bres == false)
			{
				MessageBox.Show("A3 ref non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A4_ref;
			bres = double.TryParse(this.txtA4ref.Text, out A4_ref);
			if (bres == false)
			{
				MessageBox.Show("A4 ref non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			double A0_comp;
			bres = double.TryParse(this.txtA0comp.Text, out A0_comp);
			if (bres == false)
			{
				MessageBox.Show("A0 compa non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A1_comp;
			bres = double.TryParse(this.txtA1comp.Text, out A1_comp);
			if (bres == false)
			{
				MessageBox.Show("A1 compa non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A2_comp;
			bres = double.TryParse(this.txtA2comp.Text, out A2_comp);
			if (bres == false)
			{
				MessageBox.Show("A2 compa non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A3_comp;
			bres = double.TryParse(this.txtA3comp.Text, out A3_comp);
			if (bres == false)
			{
				MessageBox.Show("A3 compa non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double A4_comp;
			bres = double.TryParse(this.txtA4comp.Text, out A4_comp);
			if (bres == false)
			{
				MessageBox.Show("A4 compa non valide."
					, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}


			Spectro Spectro1 = new Spectro();
			// B and C are fixed values passed unchanged as the two integer arguments ahead of the
			// step.
			const int B = 1;
			const int C = 1391;
			Spectro1.ComparaisonPoly(path, A0_ref, A1_ref, A2_ref, A3_ref, A4_ref, A0_comp, A1_comp, A2_comp, A3_comp, A4_comp, B, C, LS, this.txtOutInfo9);
		}

		/// <summary>
		/// Fits a dispersion polynomial against a neon lamp spectrum. It removes the continuum from
		/// a copy of the current profile, extracts the lamp profile from the calibration image and
		/// reloads it from disk. It then passes both to a Processing fit chosen by spectro_model.
		/// The coefficients, rms, line lists and nb come back through the ref parameters.
		/// </summary>
		public void CalculPolyLisaA_Neon(ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, double pos_x, int ordre, ref double[] liste_lambda, ref double[] liste_position, ref int nb, bool flag_uv, double RV, int spectro_model, TextBox txtOutDisp)
		{

			// On this and every later early return the ref outputs keep whatever values the caller
			// passed in.
			if (m_profil_valide == false) { return; }
			Processing Processing1 = new Processing();

			string path = txtPath.Text.Trim();

			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			string path_calib;
			if (Directory.Exists(path + "calib" + @"\") == true)
			{
				path_calib = path + "calib" + @"\";
			}
			else
			{
				path_calib = path;
			}


			double dx;
			bool bres = double.TryParse(this.txtProPixel.Text, out dx);
			if (bres == false)
			{
                if (Global.LANGUE == "FR"){
				    MessageBox.Show("Taille pixel incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } else {
				    MessageBox.Show("Invalid pixel size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
				return;
			}

			// A two-column copy of profil_courant is handed by ref to the continuum removal, so
			// that routine works on premier_profil rather than on the form's profile.
			int nbp = profil_courant.GetLength(0);
			double[,] premier_profil = new double[nbp, 2];
			int k;
			for (k = 0; k < nbp; k++)
			{
				premier_profil[k, 0] = profil_courant[k, 0];
				premier_profil[k, 1] = profil_courant[k, 1];
			}

			double[] prof;
			int i;
			Spectro sp = new Spectro();
			prof = new double[nbp];
			// Model 1 uses remove_continuum_spectre_raw and any other value uses the _ALPY
			// routine. In both cases the intensity column of the result is copied into prof.
			if (spectro_model == 1)
			{
				sp.remove_continuum_spectre_raw(path, ref premier_profil, pos_x, dx, txtOutDisp);
				for (i = 0; i < nbp; i++)
				{
					prof[i] = premier_profil[i, 1];
				}
			}
			else
			{
				sp.remove_continuum_spectre_raw_ALPY(path, ref premier_profil, pos_x, dx, txtOutDisp);
				for (k = 0; k < nbp; k++)
				{
					prof[k] = premier_profil[k, 1];
				}
			}


			string calib_name = txtProCalib.Text;
			string dark_name = txtProDark.Text;
			string offset_name = txtProOffset.Text;

			int pos_vert = 0;
			bres = int.TryParse(this.txtProPosY.Text, out pos_vert);
			if (bres == false)
			{
                if (Global.LANGUE == "FR"){
				    MessageBox.Show("La position verticale du spectre n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } else {
				    MessageBox.Show("Spectrum invalid vertical position.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
				return;
			}

			int tilt_width = 0;
			bres = int.TryParse(frm_binning.HAUTEUR, out tilt_width);
			if (bres == false)
			{
                if (Global.LANGUE == "FR"){
				    MessageBox.Show("La largeur de la zone de binning n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } else {
				    MessageBox.Show("Invalid binning spectral zone.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
				return;
			}


			// txtProSlant is read as the slant angle for model 1 and as the curvature-centre Y
			// coordinate otherwise, where txtProRayon also gives the radius. The values not read
			// stay 0, so model 1 passes y_center = r_courbure = 0 and other models pass slant = 0.
			double slant = 0;
			double y_center = 0;
			double r_courbure = 0;

			if (spectro_model == 1)
			{
				bres = double.TryParse(this.txtProSlant.Text, out slant);
				if (bres == false)
				{
                    if (Global.LANGUE == "FR"){
					    MessageBox.Show("L'angle de slant n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } else {
					    MessageBox.Show("Invalid slant angle.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
					return;
				}
			}
			else
			{
				bres = double.TryParse(this.txtProSlant.Text, out y_center);
				if (bres == false)
				{
                    if (Global.LANGUE == "FR"){
					    MessageBox.Show("Coordonnée Y du centre de courbure incorrect (effet smile).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } else {
					    MessageBox.Show("Invalid Y-Coordinate of curvature center (smile effect).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
					return;
				}

				bres = double.TryParse(this.txtProRayon.Text, out r_courbure);
				if (bres == false)
				{
                    if (Global.LANGUE == "FR"){
					    MessageBox.Show("Rayon de courbure incorrect (effet smile).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } else {
					    MessageBox.Show("Invalid curvature radius (smile effect).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
					return;
				}

			}

			double tilt = 0;
			bres = double.TryParse(this.txtProTilt.Text, out tilt);
			if (bres == false)
			{
                if (Global.LANGUE == "FR"){
				    MessageBox.Show("L'angle de tilt n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } else {
				    MessageBox.Show("Invalid tilt angle.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
				return;
			}



			// The lamp profile is extracted from the file named in txtProCalib, with "@@" and
			// "@@@@" given as the name arguments. The model index comes from comboModel.
			sp.ExtractProfil(path, path_calib, calib_name, dark_name, offset_name, slant, tilt, y_center, r_courbure, pos_vert, tilt_width
				, radioInterpolSpline.Checked, "@@", "@@@@", comboModel.SelectedIndex, ref header_2D_courant, txtOutDisp);




			FileIO FichierIO = new FileIO();

			string neon_name = path + "@@@@" + ".dat";

			// The file read back is path + "@@@@" + ".dat", the name just passed to ExtractProfil.
			// Because nbp is passed by ref, ChargeSpectre can change it, and the neon array is
			// sized from the updated value. A nonzero return ends the method before any fit.
			int ret = FichierIO.ChargeSpectre(neon_name, 2, ref nbp);
			if (ret != 0) { return; }
			double[] neon;
			neon = new double[nbp];
			for (i = 0; i < nbp; i++)
			{
				neon[i] = FichierIO.spectre[i, 1];
			}

			if (spectro_model == 1)
			{

				// Model 1 fits with l_compute_polyA_neon and other models with
				// l_compute_polyA_neon_ALPY; both get the same arguments, including flag_uv and
				// RV.
				Processing1.l_compute_polyA_neon(prof, neon, dx, pos_x, ref a4, ref a3, ref a2, ref a1, ref a0, ref rms
					, ordre, ref liste_lambda, ref liste_position, path, ref nb, flag_uv, RV, txtOutDisp);
			}
			else
			{

				Processing1.l_compute_polyA_neon_ALPY(prof, neon, dx, pos_x, ref a4, ref a3, ref a2, ref a1, ref a0, ref rms
					, ordre, ref liste_lambda, ref liste_position, path, ref nb, flag_uv, RV, txtOutDisp);
			}

			// Moving the caret to the end scrolls txtOutDisp to the newest fit output, and
			// DoEvents lets it repaint before control returns.
			txtOutDisp.SelectionStart = txtOutDisp.TextLength;
			txtOutDisp.ScrollToCaret();
			Application.DoEvents();
		}


		/// <summary>
		/// Fits a polynomial through Processing.l_compute_polyA from the current profile's
		/// intensities and the pixel size. The coefficients, rms and the matched wavelength and
		/// position lists come back through the ref parameters. It returns without touching them if
		/// the profile is not valid or an input fails.
		/// </summary>
		public void CalculPolyLisaA(ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms
		, double pos_x, int ordre, ref double[] liste_lambda, ref double[] liste_position, TextBox txtOutDisp)
		{

			if (m_profil_valide == false) { return; }
			Processing Processing1 = new Processing();

			string path = txtPath.Text.Trim();

			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			// Only the second column (intensity) of profil_courant is passed on; the first column
			// is not used here.
			int nbp = profil_courant.GetLength(0);
			double[] premier_profil;
			int k;
			premier_profil = new double[nbp];

			for (k = 0; k < nbp; k++)
			{
				premier_profil[k] = profil_courant[k, 1];
			}

			double dx;
			bool bres = double.TryParse(this.txtProPixel.Text, out dx);

			if (bres == false)
			{
				MessageBox.Show("Taille pixel incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}


			// 6562.8 is passed as a fixed value together with the pixel size dx and pos_x.
			Processing1.l_compute_polyA(premier_profil, dx, 6562.8, pos_x, ref a4, ref a3, ref a2, ref a1, ref a0, ref rms
				, ordre, ref liste_lambda, ref liste_position, path, txtOutDisp);
		}

		/// <summary>
		/// Same steps as CalculPolyLisaA, but the fit is done by Processing.l_compute_polyG.
		/// </summary>
		public void CalculPolyLisaG(ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms
			, double pos_x, int ordre, ref double[] liste_lambda, ref double[] liste_position, TextBox txtOutDisp)
		{

			if (m_profil_valide == false) { return; }
			Processing Processing1 = new Processing();

			string path = txtPath.Text.Trim();

			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			int nbp = profil_courant.GetLength(0);
			double[] premier_profil;
			int k;
			premier_profil = new double[nbp];

			for (k = 0; k < nbp; k++)
			{
				premier_profil[k] = profil_courant[k, 1];
			}

			double dx;
			bool bres = double.TryParse(this.txtProPixel.Text, out dx);

			if (bres == false)
			{
				MessageBox.Show("Taille pixel incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}


			Processing1.l_compute_polyG(premier_profil, dx, 6562.8, pos_x, ref a4, ref a3, ref a2, ref a1, ref a0, ref rms
				, ordre, ref liste_lambda, ref liste_position, path, txtOutDisp);
		}

		/// <summary>
		/// Same steps as CalculPolyLisaA but through l_compute_polyArVis, which takes no wavelength
		/// or position lists, so only the coefficients and rms come back.
		/// </summary>
		public void CalculPolyLisaArVis(ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms
			, double pos_x, int ordre, TextBox txtOutDisp)
		{

			if (m_profil_valide == false) { return; }
			Processing Processing1 = new Processing();

			string path = txtPath.Text.Trim();

			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			int nbp = profil_courant.GetLength(0);
			double[] premier_profil;
			int k;
			premier_profil = new double[nbp];

			for (k = 0; k < nbp; k++)
			{
				premier_profil[k] = profil_courant[k, 1];
			}

			double dx;
			bool bres = double.TryParse(this.txtProPixel.Text, out dx);

			if (bres == false)
			{
				MessageBox.Show("Taille pixel incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}


			Processing1.l_compute_polyArVis(premier_profil, dx, 6562.8, pos_x, ref a4, ref a3, ref a2, ref a1, ref a0, ref rms
				, ordre, path, txtOutDisp);
		}

		/// <summary>
		/// Same as CalculPolyLisaArVis except that the fit routine is l_compute_polyArIr.
		/// </summary>
		public void CalculPolyLisaArIr(ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms
			, double pos_x, int ordre, TextBox txtOutDisp)
		{

			if (m_profil_valide == false) { return; }
			Processing Processing1 = new Processing();

			string path = txtPath.Text.Trim();

			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			int nbp = profil_courant.GetLength(0);
			double[] premier_profil;
			int k;
			premier_profil = new double[nbp];

			for (k = 0; k < nbp; k++)
			{
				premier_profil[k] = profil_courant[k, 1];
			}

			double dx;
			bool bres = double.TryParse(this.txtProPixel.Text, out dx);

			if (bres == false)
			{
				MessageBox.Show("Taille pixel incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}


			Processing1.l_compute_polyArIr(premier_profil, dx, 6562.8, pos_x, ref a4, ref a3, ref a2, ref a1, ref a0, ref rms
				, ordre, path, txtOutDisp);
		}

		/// <summary>
		/// Same as CalculPolyLisaArVis except that the fit routine is l_compute_polyNeonIr.
		/// </summary>
		public void CalculPolyLisaNeonIr(ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms
		, double pos_x, int ordre, TextBox txtOutDisp)
		{

			if (m_profil_valide == false) { return; }
			Processing Processing1 = new Processing();

			string path = txtPath.Text.Trim();

			if (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			int nbp = profil_courant.GetLength(0);
			double[] premier_profil;
			int k;
			premier_profil = new double[nbp];

			for (k = 0; k < nbp; k++)
			{
				premier_profil[k] = profil_courant[k, 1];
			}

			double dx;
			bool bres = double.TryParse(this.txtProPixel.Text, out dx);

			if (bres == false)
			{
				MessageBox.Show("Taille pixel incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}


			Processing1.l_compute_polyNeonIr(premier_profil, dx, 6562.8, pos_x, ref a4, ref a3, ref a2, ref a1, ref a0, ref rms
				, ordre, path, txtOutDisp);
		}



		/// <summary>
		/// The row limits for the column gain are editable only while the column gain box is
		/// ticked.
		/// </summary>
		private void chkGainColonne_CheckedChanged(object sender, EventArgs e)
		{
			if (chkGainColonne.Checked == true)
			{
				txtGainColonneYmin.Enabled = true;
				txtGainColonneYmax.Enabled = true;
			}
			else
			{
				txtGainColonneYmin.Enabled = false;
				txtGainColonneYmax.Enabled = false;
			}
		}


		/// <summary>
		/// Counts the consecutively numbered images that exist for the base name in txtProIn and
		/// writes the count into txtProNb.
		/// </summary>
		private void btnNombreImage_Click(object sender, EventArgs e)
		{
			string path = txtPath.Text.Trim();
			if (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni."
				, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (path.Substring(path.Length - 1, 1) != @"\")
			{
				path = path + @"\";
			}

			int num = 0;
			string full_name;
			// Numbering starts at 1 and stops at the first missing file. With name1.fit and
			// name2.fit present but not name3.fit, num reaches 3 and the count becomes 2. A gap
			// stops the count, so name4.fit would not be counted.
			do
			{
				num = num + 1;
				full_name = path + txtProIn.Text.Trim() + num.ToString() + Global.FITS;
			} while (File.Exists(full_name) == true);

			// The loop always ends one past the last file found, hence the subtraction; if name1
			// is missing the result is 0.
			num = num - 1;
			txtProNb.Text = num.ToString();

		}
	}
}
