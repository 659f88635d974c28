/*
 * Handles the form events that read user input, check it and pass it to a Spectro object. That
 * object plots spectra through gnuplot or converts DAT files. The same handlers also scroll the
 * image view and load images into the display buffer. Each action handler first reads the working
 * directory from txtPath and adds a trailing backslash if needed. It then parses each numeric
 * field and stops at the first bad one, showing a French or English message depending on
 * Global.LANGUE. The scroll handlers and ChargeAfficheImage share the m_img*, m_pan* and
 * m_current_* fields and buffer_display. The loader sets image sizes and offsets, and the scroll
 * handlers turn scroll bar positions into draw offsets before asking picDisplay to repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Windows.Forms.DataVisualization.Charting;

namespace dalsavan
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		//-------------------------------------------------------------
		private void radio_2400_2_CheckedChanged(System.Object sender, System.EventArgs e)
		{

			// This mode disables comboMode and the list file box and enables the lambda, slant and
			// sky/Y options. The label follows Global.LANGUE: "FR" gives French text and any other
			// value gives English.
			comboMode.Enabled = false;
			txtProPosLambda.Enabled = true;
			txt_Fichier_Liste.Enabled = false;
			txtProSlant.Enabled = true;
			chkFixedY.Enabled = true;
			chkNoSky.Enabled = true;
			//        
			if (Global.LANGUE == "FR") {
				label_neon1.Text = "Etalonnage :";
			} else {
				label_neon1.Text = "Calibration :";
			}
		}
		//-------------------------------------------------------------
		private void radio_Fichier_Liste_CheckedChanged(System.Object sender, System.EventArgs e)
		{

			// Sets up the controls the same way as radio_2400_2_CheckedChanged, except that
			// txt_Fichier_Liste is enabled so a list file name can be entered.
			comboMode.Enabled = false;
			txtProPosLambda.Enabled = true;
			txt_Fichier_Liste.Enabled = true;
			txtProSlant.Enabled = true;
			chkFixedY.Enabled = true;
			chkNoSky.Enabled = true;
			//        
			if (Global.LANGUE == "FR") {
				label_neon1.Text = "Etalonnage :";
			} else {
				label_neon1.Text = "Calibration :";
			}
		}
		//-------------------------------------------------------------
		private void btnPlotFull_Click(System.Object sender, System.EventArgs e)
		{

			// All checking and plotting is done in GoPlotFull.
			GoPlotFull();
		}
		//-------------------------------------------------------------
		private void GoPlotFull()
		{

			// GoPlotFull reads the settings in a fixed order and returns at the first one that
			// fails. It then builds the output name with Spectro.make_name and passes it, with all
			// parsed values, to Spectro.plot_spectre. The zero initial values only make the
			// variables assigned before the try blocks.
			double Lambda1 = 0;
			double Lambda2 = 0;
			double y1 = 0;
			double y2 = 0;

			//---
			string tmp_path = txtPath.Text.Trim();
			// This message is in French whatever Global.LANGUE holds.
			if (tmp_path == "") {
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			// The Substring call cannot fail here because an empty path has already returned.
			// Example: "C:\data" becomes "C:\data\", so file names can be appended directly.
			if (tmp_path.Substring(tmp_path.Length - 1, 1) != @"\") {
				tmp_path = tmp_path + @"\";
			}
			// path keeps single backslashes for .NET file calls. tmp_path gets doubled ones for
			// gnuplot, e.g. "C:\data\" becomes "C:\\data\\".
			string path = tmp_path;
			tmp_path = tmp_path.Replace(@"\", @"\\"); //le gnuplot supporte pas le \ seul.

			//-----
			string filegpl = qualif_path(txtPathGnuplot.Text) + @"std.gnu";
			if (File.Exists(filegpl) == false) {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("Le fichier " + filegpl + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("File " + filegpl + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}

			//-----
			string filein = txtProIn.Text;
			string filebase = txtOutObjet.Text.Trim();
			string instrument = comboInstrument.Text.Trim();
			double offset_heure;
			// double.Parse uses the current culture, so whether "1.5" or "1,5" is accepted depends
			// on the Windows regional settings. The bare catch turns any parse exception into the
			// message and an early return.
			try {
				offset_heure = double.Parse(txtProOffsetHeure.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur du décalage de l'heure est incorrecte (voir l'onglet \"Général\").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect hour shift value (see \"General\" tab).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			string fileplot;

			//---
			try {
				Lambda1 = double.Parse(txtPlotX1.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de Lambda 1 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Lambda 1 value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			try {
				y1 = double.Parse(txtPlotY1.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la coordonnée Y1 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Y1 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			try {
				Lambda2 = double.Parse(txtPlotX2.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de Lambda 2 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Lambda 2 value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			try {
				y2 = double.Parse(txtPlotY2.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la coordonnée Y2 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Y2 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			// Equal wavelengths would give a zero-width X range, e.g. 6500 and 6500. The order is
			// not checked, so Lambda1 may be larger than Lambda2.
			if (Lambda1 == Lambda2) {
				MessageBox.Show("Lambda 1 = Lambda 2", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			//---
			int tailleImageX;
			try {
				tailleImageX = int.Parse(txtPlotTailleX.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la taille du graphique suivant l'axe X est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect graphic size value along X axis.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			int tailleImageY;
			try {
				tailleImageY = int.Parse(txtPlotTailleY.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la taille du graphique suivant l'axe Y est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect graphic size value along Y axis.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			// Both sizes must lie in 1..2000 inclusive: 2000 passes and 2001 or 0 is refused.
			if (tailleImageX < 1 || tailleImageY < 1 || tailleImageX > 2000 || tailleImageY > 2000) {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La taille du graphique spécifiée est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect specified graphic size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}

			//---
			if ((chkEchelleAuto.Checked == false) && y1 == y2) {
				MessageBox.Show("Y1 = Y2", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			int isTitleAuto;
			int isScaleAuto;
			// The check boxes become 1 or 0 because plot_spectre takes these options as integers.
			if (chkEchelleAuto.Checked == true) {
				isScaleAuto = 1;
			} else {
				isScaleAuto = 0;
			}
			if (chkTitreAuto.Checked == true) {
				isTitleAuto = 1;
			} else {
				isTitleAuto = 0;
			}
			int nbTotEchantillons;
			try {
				// The image count from the General tab is passed both to make_name and to
				// plot_spectre.
				nbTotEchantillons = int.Parse(txtProNb.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("Le nombre d'images est incorrect (voir l'onglet \"Général\").", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect number of images (see \"General\" tab).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}

			//---plot
			Spectro Spec = new Spectro();
			string fileout = "";
			string fullfilein = path + filein;
			// make_name fills fileout through its ref parameter from the full input path, the
			// count, the base name, the hour offset and the optional observer name. That result
			// becomes the plot file name.
			Spec.make_name(fullfilein, nbTotEchantillons, filebase, ref fileout, offset_heure, chkAddObserverName.Checked, comboObservateur.Text.Trim());
			fileplot = fileout;
			// plot_spectre receives both forms of the working directory: path with single
			// backslashes and tmp_path with doubled ones for gnuplot.
			Spec.plot_spectre(path, qualif_path(txtPathGnuplot.Text), fileplot, filein, nbTotEchantillons, offset_heure, filebase, instrument, tmp_path, Lambda1, y1, Lambda2, y2, tailleImageX, tailleImageY, isTitleAuto, isScaleAuto, txtPlotTitre.Text, chkAddObserverName.Checked, comboObservateur.Text.Trim(), txtOutPlot);
		}
		//-------------------------
		private void chkTitreAuto_CheckedChanged(System.Object sender, System.EventArgs e)
		{

			// The manual title box is editable only while the automatic title is off.
			if (chkTitreAuto.Checked == true) {
				txtPlotTitre.Enabled = false;
			} else {
				txtPlotTitre.Enabled = true;
			}
		}
		//--------------------------
		private void chkEchelleAuto_CheckedChanged(System.Object sender, System.EventArgs e)
		{

			// The Y bounds are editable only for manual scaling. GoPlotFull still parses txtPlotY1
			// and txtPlotY2 when auto scale is on, so these disabled boxes must still hold valid
			// numbers.
			if (chkEchelleAuto.Checked == true) {
				txtPlotY1.Enabled = false;
				txtPlotY2.Enabled = false;
			} else {
				txtPlotY1.Enabled = true;
				txtPlotY2.Enabled = true;
			}
		}
		//--------------------------
		private void btnPlot2Go_Click(System.Object sender, System.EventArgs e)
		{

			// This manual plot reads its own X/Y fields, but takes the image size from the same
			// txtPlotTailleX/Y boxes as GoPlotFull. Unlike GoPlotFull it does not check for
			// std.gnu or read an image count, and it always refuses Y1 = Y2.
			double Lambda1 = 0;
			double Lambda2 = 0;
			double y1 = 0;
			double y2 = 0;
			//---
			string tmp_path = txtPath.Text.Trim();
			if (tmp_path == "") {
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (tmp_path.Substring(tmp_path.Length - 1, 1) != @"\") {
				tmp_path = tmp_path + @"\";
			}
			string path = tmp_path;
			tmp_path = tmp_path.Replace(@"\", @"\\"); //le gnuplot supporte pas le \ seul.

			//---
			try {
				Lambda1 = double.Parse(txtPlot2X1.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de lambda 1 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Lambda 1 value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			try {
				y1 = double.Parse(txtPlot2Y1.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la coordonnée Y1 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Y1 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			try {
				Lambda2 = double.Parse(txtPlot2X2.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de Lambda 2 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Lambda 2 value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			try {
				y2 = double.Parse(txtPlot2Y2.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la coordonnée Y2 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect Y2 coordinate value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			if (Lambda1 == Lambda2) {
				MessageBox.Show("Lambda 1 = Lambda 2", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			if (y1 == y2) {
				MessageBox.Show("Y1 = Y2", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			// The second-axis bounds stay at zero unless chk2axes is checked.
			double y3 = 0;
			double y4 = 0;

			//---
			int tailleImageX;
			try {
				tailleImageX = int.Parse(txtPlotTailleX.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la taille du graphique suivant l'axe X est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect graphic size value along X axis.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			int tailleImageY;
			try {
				tailleImageY = int.Parse(txtPlotTailleY.Text);
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de la taille du graphique suivant l'axe Y est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect graphic size value along Y axis.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			if (tailleImageX < 1 || tailleImageY < 1 || tailleImageX > 2000 || tailleImageY > 2000) {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La taille du graphique spécifiée est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect specified graphic size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}

			//-----plot
			Spectro Spec = new Spectro();
			//---
			if (chk2axes.Checked == false) {
				// The single-axis plot trims the input and output names before passing them, then
				// returns.
				Spec.plot_spectre_manu(path, tmp_path, qualif_path(txtPathGnuplot.Text), txtPlot2In.Text.Trim(), txtPlot2Out.Text.Trim(), Lambda1, y1, Lambda2, y2, tailleImageX, tailleImageY, txtPlot2Titre.Text, txtOutPlot);
				return;
			} else {
				try {
					// The second axis needs its own bounds, read from txtPlot2Y3 and txtPlot2Y4,
					// which must also differ.
					y3 = double.Parse(txtPlot2Y3.Text);
				} catch {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("La valeur de la coordonnée Y1 est incorrecte (second axe).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					} else {
						MessageBox.Show("Incorrect Y1 coordinate value (second axis).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					return;
				}
				try {
					y4 = double.Parse(txtPlot2Y4.Text);
				} catch {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("La valeur de la coordonnée Y2 est incorrecte (second axe).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					} else {
						MessageBox.Show("Incorrect Y2 coordinate value (second axis).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					return;
				}
				if (y3 == y4) {
					MessageBox.Show("Y1 = Y2", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				// The arguments are grouped by X end: Lambda1 with y1 and y3, then Lambda2 with y2
				// and y4. Here the input and output names are passed as typed, without trimming.
				Spec.plot_spectre_manu_2axes(path, tmp_path, qualif_path(txtPathGnuplot.Text), txtPlot2In.Text, txtPlot2Out.Text, Lambda1, y1, y3, Lambda2, y2, y4, tailleImageX, tailleImageY, txtPlot2Titre.Text, txtOutPlot);
			}
		}
		//------------------------------------------------
		//CONVERSION DAT en DAT_BeSS
		private void btnDATConversion_Click(System.Object sender, System.EventArgs e)
		{
			// DAT conversion needs only the plain working directory, so backslashes are not
			// doubled here.
			string tmp_path = txtPath.Text.Trim();
			if (tmp_path == "") {
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			if (tmp_path.Substring(tmp_path.Length - 1, 1) != @"\") {
				tmp_path = tmp_path + @"\";
			}
			string path = tmp_path;

			//---
			Spectro Spec = new Spectro();

			//---
			double jour;
			try {
				// The day is parsed as a double, so a fractional day such as 12.5 is accepted,
				// while month and year must be integers. None of these is range-checked before
				// Convert_DAT_BeSS.
				jour = double.Parse(txtDATJour.Text.Trim());
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur du jour est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect day value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			int mois;
			try {
				mois = int.Parse(txtDATMois.Text.Trim());
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur du mois est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect mouth value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			int annee;
			try {
				annee = int.Parse(txtDATAnnee.Text.Trim());
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur de l'année est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect year value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			//---
			string nom_spectro = txtDATNom.Text.Trim();
			string nom_objet = txtDATObjet.Text.Trim();
			string nom_instrument = txtDATInstrument.Text.Trim();
			string nom_observatoire = txtDATObservatoire.Text.Trim();
			string nom_observateur = txtDATObservateur.Text.Trim();
			string resolution = txtDATResolution.Text.Trim();
			// Longitude, latitude and altitude are always sent as 0; no form field is read for
			// them.
			double longitude_observatoire = 0;
			double latitude_observatoire = 0;
			double altitude_observatoire = 0;
			double exposition;
			try {
				exposition = double.Parse(txtDATExposition.Text.Trim());
			} catch {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("La valeur du temps d'exposition est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				} else {
					MessageBox.Show("Incorrect exposition time value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return;
			}
			//---
			Spec.Convert_DAT_BeSS(path, nom_spectro, nom_objet, jour, mois, annee, nom_instrument, nom_observatoire, nom_observateur, longitude_observatoire, latitude_observatoire, altitude_observatoire, resolution, exposition, chkDATTellurique.Checked, chkDATNorme.Checked, chkAddObserverName.Checked, comboObservateur.Text.Trim(), txtDATOut);
		}
		//************************************************
		//************************************************

		//------------------------------
		private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			int val = vScrollBar.Value;
			// Maps the scroll value linearly onto an offset from 0 at Minimum to panel height
			// minus image height at Maximum, so it is negative when the image is taller. Example:
			// panel 500, image 1500, range 0..100, value 50 gives -1000*50/100 = -500. Integer
			// division truncates.
			int Y0 = (m_panHeight - m_imgHeight) * (val - vScrollBar.Minimum) / (vScrollBar.Maximum - vScrollBar.Minimum);
			m_current_y0 = Y0;
			picDisplay.Invalidate();
		}
		//------------------------------
		private void vScrollBarBis_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			int val = vScrollBarBis.Value;
			// Same vertical mapping as vScrollBar_Scroll, applied to the second display's fields
			// and picture box.
			int Y0 = (m_panHeight_Bis - m_imgHeight_Bis) * (val - vScrollBarBis.Minimum) / (vScrollBarBis.Maximum - vScrollBarBis.Minimum);
			m_current_y0_Bis = Y0;
			picDisplayBis.Invalidate();
		}
		//-----------------------
		private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			int val = hScrollBar.Value;
			// Horizontal version of the same mapping, using widths; the offset goes to
			// m_current_x0.
			int X0 = (m_panWidth - m_imgWidth) * (val - hScrollBar.Minimum) / (hScrollBar.Maximum - hScrollBar.Minimum);
			m_current_x0 = X0;
			picDisplay.Invalidate();
		}
		//--------------------
		private void hScrollBarBis_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			int val = hScrollBarBis.Value;
			// Horizontal mapping for the second display, writing m_current_x0_Bis.
			int X0 = (m_panWidth_Bis - m_imgWidth_Bis) * (val - hScrollBarBis.Minimum) / (hScrollBarBis.Maximum - hScrollBarBis.Minimum);
			m_current_x0_Bis = X0;
			picDisplayBis.Invalidate();
		}
		//---------------------------------------------
		private bool ChargeAfficheImage(int flag, string dialog_name)
		{
			// With flag 0 the file is txtLoadName plus Global.FITS in the working directory; any
			// other flag uses dialog_name as the full file name. The method returns true only
			// after the image has been loaded, thresholded and drawn.
			string file;
			//---memo
			int imax_save = 0;
			int jmax_save = 0;
			if (buffer_display.pic != null) {
				imax_save = buffer_display.imax;
				jmax_save = buffer_display.jmax;
			}
			//---
			string tmp_path = txtPath.Text.Trim();
			if (tmp_path == "") {
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return(false);
			}
			if (tmp_path.Substring(tmp_path.Length - 1, 1) != @"\") {
				tmp_path = tmp_path + @"\";
			}
			if (flag == 0) {
				string name = txtLoadName.Text.Trim();
				file = tmp_path + name + Global.FITS;
			} else {
				file = dialog_name;
			}
			//---raz buffers
			buffer_display.pic = null;
			buffer_display.date = null;
			buffer_display.imax = 0;
			buffer_display.jmax = 0;
			buffer_display.jd = 0;
			buffer_display.exposure = 0;
			Clear_Header_2D(ref header_2D_courant);
			//---
			FileIO fitsIO = new FileIO();
			if (Global.LANGUE == "FR") {
				// The label shows the new name even when the load below fails.
				lblDisplayImage.Text = "Image affichée : " + file.ToLower();
			} else {
				lblDisplayImage.Text = "Displayed image : " + file.ToLower();
			}
			//---
			string name_ext = dialog_name.ToLower();
			// The extension comes from dialog_name, not from file.
			string ext = Path.GetExtension(name_ext);
			// Camera raw extensions go to LoadImageRaw, which also receives the working directory,
			// and only when flag is 1. Every other extension goes to LoadImage.
			if (ext == ".cr2" || ext == ".nef" || ext == ".pef" || ext == ".mrw" || ext == ".raf" || ext == ".arw" || ext == ".orf" || ext == ".dng") {
				if (flag == 1) {
					this.Cursor = Cursors.WaitCursor;
					if (fitsIO.LoadImageRaw(tmp_path, file, ref buffer_display, ref header_2D_courant) == false) {
						// The wait cursor is reset on both the failure and the success path.
						this.Cursor = Cursors.Default;
						return(false);
					}
					this.Cursor = Cursors.Default;
				}
			} else {
				this.Cursor = Cursors.WaitCursor;
				if (fitsIO.LoadImage(file, ref buffer_display, ref header_2D_courant) == false) {
					this.Cursor = Cursors.Default;
					return(false);
				}
				this.Cursor = Cursors.Default;
			}
			//---
			m_rec_x1 = 0;
			m_rec_x2 = 0;
			m_rec_y1 = 0;
			m_rec_y2 = 0;
			//---
			Set_Header_2D_Dialog();
			lbl_display_date.Text = buffer_display.date;
			if (Global.LANGUE == "FR") {
				lbl_display_ti.Text = "Exposition : " + buffer_display.exposure.ToString("0.0") + " s";
			} else {
				lbl_display_ti.Text = "Exposure : " + buffer_display.exposure.ToString("0.0") + " s";
			}
			// These sizes feed the scroll offset calculations in the scroll handlers.
			m_imgWidth = buffer_display.imax;
			m_imgHeight = buffer_display.jmax;
			int sup;
			// The thresholds are read after loading, so returning false here leaves the new image
			// in buffer_display but not drawn.
			if (int.TryParse(txtRangeMax.Text, out sup) == false) {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} else {
					MessageBox.Show("Visualisation threshold: hi value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return(false);
			}
			int inf;
			if (int.TryParse(txtRangeMin.Text, out inf) == false) {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} else {
					MessageBox.Show("Visualisation threshold: lo value not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return(false);
			}
			// Each track bar position is scaled into the inf..sup range and shifted by inf.
			// Example: position 75, Maximum 100, inf 0, sup 4000 gives 3000. Both positions are
			// divided by trackBarSh.Maximum.
			buffer_display.sh = (int)((double)trackBarSh.Value / (double)trackBarSh.Maximum * (sup - inf));
			buffer_display.sb = (int)((double)trackBarSb.Value / (double)trackBarSh.Maximum * (sup - inf));
			buffer_display.sh = buffer_display.sh + inf;
			buffer_display.sb = buffer_display.sb + inf;
			lblDispSh.Text = buffer_display.sh.ToString();
			lblDispSb.Text = buffer_display.sb.ToString();
			//---
			double Lambda1 = 3600;
			double Lambda2 = 7600;
			if (chkRainbow.Checked == true) {
				if (double.TryParse(txtRainbowLambda1.Text, out Lambda1) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return(false);
				}
				if (double.TryParse(txtRainbowLambda2.Text, out Lambda2) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return(false);
				}
			}
			//---init bitmap
			Visu visu = new Visu();
			// Display receives the current bitmap and returns the one that replaces m_bmpBuffer.
			m_bmpBuffer = visu.Display(buffer_display, m_bmpBuffer, picDisplay, chkRainbow.Checked, Lambda1, Lambda2);
			//---scroll bars
			if (buffer_display.imax != imax_save || buffer_display.jmax != jmax_save) {
				if (m_imgWidth < m_panWidth) {
					hScrollBar.Visible = false;
				} else {
					hScrollBar.Visible = true;
					hScrollBar.Value = 0;
				}
				if (m_imgHeight < m_panHeight) {
					vScrollBar.Visible = false;
				} else {
					vScrollBar.Visible = true;
					vScrollBar.Value = 0;
				}
				m_current_x0 = 0;
				m_current_y0 = 0;
			}
			//---enabling buttons
			if (comboModel.SelectedIndex == 4 || comboModel.SelectedIndex == 5) {
				btnComputeSlantBis.Enabled = false;
				btnComputeSmileBis.Enabled = true;
			} else {
				btnComputeSlantBis.Enabled = true;
				btnComputeSmileBis.Enabled = false;
			}
			// The analysis and save buttons become usable only after an image has loaded
			// successfully.
			btnComputeSlant.Enabled = true;
			btnComputeTilt.Enabled = true;
			btnComputeStat.Enabled = true;
			btnComputeFWHM.Enabled = true;
			btnComputePSF.Enabled = true;
			btnSaveImage.Enabled = true;
			btn_header_2D.Enabled = true;
			//---
			picDisplay.Invalidate();
			//---
			return (true);
		}
		//---------------------------
	}
}
