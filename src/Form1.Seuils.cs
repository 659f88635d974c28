/*
 * Event handlers of the main form for three jobs: precessing equatorial coordinates from epoch
 * 2000 to a chosen year, deriving a root image name and counting numbered FITS files in the
 * working directory, and resetting display thresholds from the image maximum. The precession and
 * naming handlers read text boxes and stop at the first invalid value with a message box.
 * Otherwise they write their results into other text boxes and, for the LISA model, into the two
 * assistant forms. txtPath_KeyPress and btnGetRacine_Click share the m_work_directory flag, so
 * typing a path makes the next open dialog start there once. The four threshold handlers read the
 * maximum through Processing.GetMax, store thresholds in buffer_display, move the trackbars and,
 * when every check passes, redraw through Visu.Display into m_bmpBuffer.
 */
#region Imports
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
#endregion

namespace dalsavan
{
	/// <summary>
	/// Description résumée de Form1.
	/// </summary>
	public partial class Form1 : Form
	{
		#region btnPrecGo_Click
		/// <summary>
		/// Reads right ascension (h, m, s), declination (°, ', ") and a target year, and treats the
		/// position as epoch 2000. It shifts the position by annual precession rates times the
		/// number of years, then writes the new RA and DEC into txtOutInfo4. A field that fails to
		/// parse shows an error and leaves the output untouched.
		/// </summary>
		private void btnPrecGo_Click(object sender, System.EventArgs e)
		{
			// récupération des coordonnées et contrôle
			int ad_heure;
			try	{
				// Int32.Parse throws on empty or non-numeric text, and the catch turns that into a
				// message and an early return. Every field is handled this way, so the first bad
				// one stops the calculation.
				ad_heure = Int32.Parse(txtPrecHeure.Text);
			}
			catch (Exception){
				MessageBox.Show("Coordonnée incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			int ad_minute;
			try{
				ad_minute = Int32.Parse(txtPrecMinute.Text);
			}
			catch (Exception){
				MessageBox.Show("Coordonnée incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			double ad_seconde;
			try{
				// Double.Parse follows the current culture, so the decimal separator expected in
				// the seconds and the year is the one set on the system.
				ad_seconde = Double.Parse(txtPrecSeconde.Text);
			}
			catch (Exception){
				MessageBox.Show("Coordonnée incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			double signe;
			// The sign is read from the text rather than from the parsed degrees because
			// Int32.Parse("-0") gives 0, so a declination such as -0° 30' would otherwise lose its
			// sign. The degrees are then used as an absolute value and the sign is applied to the
			// whole sum.
			string dec_degre_test = txtPrecDeg.Text.Trim();
			if (dec_degre_test.StartsWith("-"))
				signe = -1;
			else
				signe = 1;

			int dec_degre;
			try {
				dec_degre = Int32.Parse(txtPrecDeg.Text);
			}
			catch (Exception){
				MessageBox.Show("Coordonnée incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			int dec_minute;
			try{
				dec_minute = Int32.Parse(txtPrecMin.Text);
			}
			catch (Exception){
				MessageBox.Show("Coordonnée incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			double dec_seconde;
			try{
				dec_seconde = Double.Parse(txtPrecSec.Text);
			}
			catch (Exception){
				MessageBox.Show("Coordonnée incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			double annee;
			try{
				annee = Double.Parse(txtPrecAnnee.Text);
			}
			catch (Exception){
				// The year message follows Global.LANGUE, while the coordinate messages above are
				// shown in French only.
				if (Global.LANGUE == "FR") {
					MessageBox.Show("Année d'arriver incorrect.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				} else {
					MessageBox.Show("Invalid going year.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				return;
			}
			
			// The integer parts are copied into doubles so that the divisions by 60 and 3600 below
			// are floating-point and not integer division.
			double in_ad_heure = ad_heure;
			double in_ad_minute = ad_minute;
			double in_ad_seconde = ad_seconde;
			double in_dec_degre = dec_degre;
			double in_dec_minute = dec_minute;
			double in_dec_seconde = dec_seconde;
			// calcul des coordonnées
			in_dec_degre = Math.Abs(in_dec_degre);
			// calcul de l'aller        
			double in_ad = (in_ad_heure + (in_ad_minute/60) + (in_ad_seconde/3600)) * (15);
			// in_ad is the RA converted to degrees (15° per hour) and in_dec is the signed
			// declination in degrees. Both only feed the rate formulas; the final values are
			// rebuilt from the raw parts further down.
			double in_dec = signe * (in_dec_degre + (in_dec_minute/60) + (in_dec_seconde/3600));
			// constantes de précession annuelle
			double radian = Math.PI / 180;
			// These are annual rates: m_ad and n_ad in seconds of time per year, n_dec in seconds
			// of arc per year. They are used in the first-order formulas ΔRA = m +
			// n·sin(RA)·tan(Dec) and ΔDec = n·cos(RA).
			double m_ad = 3.076;
			double n_ad = 1.336;
			double n_dec = 20.04;
            
			// Example: RA 6h 0m 0s (90°) and Dec +30° give sin = 1 and tan ≈ 0.5774. So FactAD ≈
			// 3.076 + 1.336 × 0.5774 ≈ 3.847 s per year, and FactDec = 20.04 × cos 90° = 0.
			double FactAD = m_ad + n_ad*Math.Sin(in_ad*radian)*Math.Tan(in_dec*radian);
			double FactDec = n_dec*Math.Cos(in_ad*radian);
            
			// Years elapsed since 2000. The value is negative for an earlier year, which reverses
			// both corrections.
			double nbr_an = annee - 2000;
			// Dividing by 60 turns seconds into minutes, so corr_ad is in minutes of time and
			// corr_dec in minutes of arc. Continuing the example for 2050: 3.847 × 50 / 60 ≈ 3.206
			// minutes of RA.
			double corr_ad = (FactAD*nbr_an)/60;
			double corr_dec = (FactDec*nbr_an)/60;
            
			// The RA correction is added to the minutes before everything is converted to decimal
			// hours. Example: 6 + (0 + 3.206) / 60 + 0 ≈ 6.0534 h.
			double ad = in_ad_heure + (in_ad_minute + corr_ad) / 60  + in_ad_seconde/3600;
			double ad_test = ad;
			// For an epoch before 2000 the correction is negative and can take a position near 0h
			// below zero; adding 24 brings it back into range. After 2000 a position near 24h can
			// pass 24h the same way; taking 24 off brings it back.
			if (ad_test < 0) {
				ad = 24 + ad;
			} else if (ad_test >= 24) {
				ad = ad - 24;
			}
			// Decimal hours are split back into h, m, s by truncation. 6.0534 h gives 6 h; 0.0534
			// × 60 ≈ 3.206 gives 3 m; 0.206 × 60 ≈ 12.37 s. Truncation fits here because ad is
			// non-negative after the wrap above.
			int final_ad_heure = (int)(ad);
			double tempo_ad = (ad-final_ad_heure) * 60;
			int final_ad_minute = (int)tempo_ad;
			double final_ad_seconde = (tempo_ad-final_ad_minute) * 60;
            
			// The correction is added after the sign is applied: it is a signed change of the
			// declination itself, whatever the hemisphere.
			double dec = signe * (in_dec_degre + in_dec_minute / 60  + in_dec_seconde/3600) + corr_dec / 60;
			// The hemisphere is worked out again from the corrected value, because a correction
			// can carry a declination across the equator. The magnitude is then split like the RA,
			// and tempo_ad is reused to hold the fractional minutes of arc.
			double dec_test = dec;
			if (dec_test >= 0) {
				signe = 1;
			} else {
				signe = -1;
			}
			dec = Math.Abs(dec);
			int final_dec_degre = (int)(dec);
			tempo_ad = (dec-final_dec_degre) * 60;
			int final_dec_minute = (int)tempo_ad;
			double final_dec_seconde = (tempo_ad-final_dec_minute) * 60;
            
			string dec_signe;
			// An explicit '+' or '-' is always printed, so a declination below 1° keeps its sign
			// even though final_dec_degre is 0.
			if (signe == 1) {
				dec_signe = "+";
			} else {
				dec_signe = "-";
			}
			if (Global.LANGUE == "FR")
			{
				// The first line replaces the previous contents of txtOutInfo4 and the next two
				// append to it. Only the labels differ between the two language branches.
				this.txtOutInfo4.Text = "Coordonnées pour l'époque " +annee.ToString("0.0")+"\r\n";
				this.txtOutInfo4.Text = this.txtOutInfo4.Text + "AD : " + final_ad_heure.ToString() + "h " + final_ad_minute.ToString() + "m " + final_ad_seconde.ToString("0.00") + "s\r\n";
				this.txtOutInfo4.Text = this.txtOutInfo4.Text + "DEC : " + dec_signe + final_dec_degre.ToString() + "° " + final_dec_minute.ToString() + "\' " + final_dec_seconde.ToString("0.00") + "\"" +"\r\n";
			}
			else
			{
				this.txtOutInfo4.Text = "Coordinates for epoch " +annee.ToString("0.0")+"\r\n";
				this.txtOutInfo4.Text = this.txtOutInfo4.Text + "RA : " + final_ad_heure.ToString() + "h " + final_ad_minute.ToString() + "m " + final_ad_seconde.ToString("0.00") + "s\r\n";
				this.txtOutInfo4.Text = this.txtOutInfo4.Text + "DEC : " + dec_signe + final_dec_degre.ToString() + "° " + final_dec_minute.ToString() + "\' " + final_dec_seconde.ToString("0.00") + "\"" +"\r\n";
			}
			// Moving the caret to the end and scrolling keeps the last line of the output visible.
			txtOutInfo4.SelectionStart = this.txtOutInfo4.TextLength;
			txtOutInfo4.ScrollToCaret();
	
		}
		#endregion

		#region btnAutoNom_Click
		/// <summary>
		/// Builds the working-file names from the root name and object suffix, and checks that
		/// image number 1 exists in the working directory. It then counts the numbered images and,
		/// for the LISA model, fills default names for the two assistant forms.
		/// </summary>
		private void btnAutoNom_Click(object sender, System.EventArgs e)
		{
			// attribution automatique des noms de fichiers
			// vérification que le répertoire de travail est fourni
			string work_directory = this.txtPath.Text.Trim();
			if (work_directory == "") {
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// A backslash is appended when missing so that file names can be concatenated
			// directly. The empty check above guarantees that Substring has a last character to
			// read.
			if ((work_directory.Substring(work_directory.Length - 1, 1)) != "\\") {
				work_directory= work_directory + "\\";
			}
			
			// définition de la racine des nom
			this.txtProIn.Text = this.txtNomRacine.Text.Trim() + this.txtSuffixeObjet.Text.Trim();
	
			// vérification dans le répertoire de travail pour certains des noms de fichiers que first = 1
			string last_test = (work_directory + this.txtProIn.Text + "1" + Global.FITS);
			// Image number 1 must exist; otherwise the handler stops before setting the
			// calibration name or the count.
			if (File.Exists(last_test) == false) {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("L'image " + last_test + " est introuvable dans le répertoire de travail." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				} else {
					MessageBox.Show("Image " + last_test + " not found in the working directory." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				return;
			}
	
			// nuc
			this.txtProCalib.Text = this.txtPrefixeEtalonnage.Text.Trim() +this. txtNomRacine.Text.Trim() + this.txtSuffixeEtalonnage.Text.Trim() + "1";
	
			// recherche du nombre d'images
			string file_test;
			int nb_images = 0;
		
			// recherche le nombre d'images de travail
			do {
				// Counts consecutive files root1, root2 and so on, starting at 1. The do-while
				// exits on the first missing number, so the count is one less than that number.
				// Example: with files 1 to 5 present the loop tests 6 and stops, and nb_images
				// becomes 5. A file numbered 7 after a gap is not counted.
				nb_images = nb_images + 1;
				file_test = work_directory + this.txtProIn.Text.Trim() + nb_images.ToString() + Global.FITS;
			}     
			while (System.IO.File.Exists(file_test)); 
			nb_images = nb_images - 1;
			// en fin de boucle on est sur première image non trouvée
	
			// affectation des noms selon le modèle choisi
			this.txtProNb.Text = nb_images.ToString();
			// Index 1 of comboModel selects the LISA model. For any other index, only the count
			// and the names on this form are set.
			if (comboModel.SelectedIndex == 1) {
				// modèle LISA
				// infos pour les assistants
				this.frm_assistant_LISA1.GEN_MOYENNE = this.txtNomRacine.Text.Trim() + this.txtSuffixeObjet.Text.Trim();
				this.frm_assistant_LISA1.AUTO_IMAGE = this.txtNomRacine.Text.Trim();
				this.frm_assistant_LISA1.AUTO_OBJET = this.txtOutObjet.Text.Trim();
				this.frm_assistant_LISA1.NB_MOYENNE = this.txtProNb.Text;
				this.frm_assistant_LISA2.OUT_FLAT3 = "flat_" + this.txtNomRacine.Text.Trim();
				this.frm_assistant_LISA2.GEN_FLAT3 = this.txtNomRacine.Text.Trim() + "_tung-";
		
				// infos assistants suite
				// recherche le nombre de flat3 noms
				nb_images = 0;

				// recherche le nombre d'images de travail
				do {
					// The flat count reuses the same loop on root + "_tung-". No file 1 is
					// required here, so NB_FLAT3 can be 0.
					nb_images = nb_images + 1;
					file_test = work_directory + this.frm_assistant_LISA2.GEN_FLAT3.Trim() + nb_images.ToString() + Global.FITS;
				}     
				while (System.IO.File.Exists(file_test)); 
				nb_images = nb_images - 1;
				// en fin de boucle on est sur première image non trouvée

				// affectation du nom des flat3
				this.frm_assistant_LISA2.NB_FLAT3 = nb_images.ToString();
				// neon par défaut
				this.frm_assistant_LISA1.NEON_NOM = this.txtNomRacine.Text.Trim() + "_neon-1";
				// chemin réponse pour flat4
				this.frm_assistant_LISA2.LISA_REPONSE = "reponse_" + this.txtNomRacine.Text.Trim();
			}
		}
		#endregion

		#region btnGeneral_Click
		/// <summary>
		/// Does the same naming and counting as btnAutoNom_Click, with three differences. The root
		/// is first cut out of the name in txtLoadName, and a missing calibration file clears the
		/// calibration name. At the end the General tab is shown with focus on the object box.
		/// </summary>
		private void btnGeneral_Click(object sender, System.EventArgs e)
		{ 
			// vérification que le nom commence par le préfixe objet
			string fits_image = txtLoadName.Text.Trim();	
			string general = txtSuffixeObjet.Text.Trim();
			// The object suffix is compiled as a regular expression, so characters such as '.' in
			// it act as pattern symbols. The loop keeps the index of the last match, and the root
			// is everything before it: suffix "-" and name "m57-3" give a last match at index 3
			// and the root "m57". An empty suffix matches at every position, the last being the
			// end, so the whole name becomes the root.
			Regex General = new Regex(general);
			bool bFound1 = false;
			int saveIndex1 = 0;
			foreach (Match theMatch in General.Matches(fits_image))
			{
				bFound1 = true;
				saveIndex1 = theMatch.Index;	
			} 
			if (bFound1) {
				this.txtNomRacine.Text = fits_image.Substring(0, saveIndex1);
			} else {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("Le suffixe du nom de l'image " + fits_image + " n'est pas valide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				} else {
					MessageBox.Show("The suffix of image name " + fits_image + " is unvalid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				return;
			}
			
			// IMAGES
			string work_directory = this.txtPath.Text.Trim();
			if (work_directory == "") {
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			if ((work_directory.Substring(work_directory.Length - 1, 1)) != "\\" )
			{
				work_directory= work_directory + "\\";
			}
			
			// définition de la racine des noms
			this.txtProIn.Text = this.txtNomRacine.Text.Trim() + this.txtSuffixeObjet.Text.Trim();
	
			//recherche image
			// vérification dans le répertoire de travail pour certains des noms de fichiers que first = 1
			string last_test = (work_directory + this.txtProIn.Text + "1" + Global.FITS);
			if (File.Exists(last_test) == false) {
				if (Global.LANGUE == "FR") {
					MessageBox.Show("L'image " + last_test + " est introuvable dans le répertoire de travail." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				} else {
					MessageBox.Show("Image " + last_test + " not found in the working directory." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				return;
			}
	
			// nuc
			this.txtProCalib.Text = this.txtPrefixeEtalonnage.Text.Trim() +this. txtNomRacine.Text.Trim() + this.txtSuffixeEtalonnage.Text.Trim() + "1";
			
			// vérification existence du fichier
			string fits_test = (work_directory + this.txtProCalib.Text.Trim() + Global.FITS);
			// An empty calibration name marks that no calibration file was found; the image count
			// below still runs.
			if (File.Exists(fits_test) == false) {
				// l'image de calibration est inexistante
				this.txtProCalib.Text = "";
			}
	
			// recherche du nombre d'images
			string file_test;
			int nb_images = 0;
		
			// recherche le nombre d'images de travail
			do {
				nb_images = nb_images + 1;
				file_test = work_directory + this.txtProIn.Text.Trim() + nb_images.ToString() + Global.FITS;
			}     
			while (System.IO.File.Exists(file_test)); 
			nb_images = nb_images - 1;
			// en fin de boucle on est sur première image non trouvée
	
			// affectation des noms selon le modèle choisi
			this.txtProNb.Text = nb_images.ToString();
			// The LISA block matches btnAutoNom_Click: the assistant forms receive the root-based
			// names and the number of "_tung-" flats found.
			if (comboModel.SelectedIndex == 1) {
				// modèle LISA
				// infos pour les assistants
				this.frm_assistant_LISA1.GEN_MOYENNE = this.txtNomRacine.Text.Trim() + this.txtSuffixeObjet.Text.Trim();
				this.frm_assistant_LISA1.AUTO_IMAGE = this.txtNomRacine.Text.Trim();
				this.frm_assistant_LISA1.AUTO_OBJET = this.txtOutObjet.Text.Trim();
				this.frm_assistant_LISA1.NB_MOYENNE = this.txtProNb.Text;
				this.frm_assistant_LISA2.OUT_FLAT3 = "flat_" + this.txtNomRacine.Text.Trim();
				this.frm_assistant_LISA2.GEN_FLAT3 = this.txtNomRacine.Text.Trim() + "_tung-";
		
				// infos assistants suite
				// recherche le nombre de flat3 noms
				nb_images = 0;
		
				// recherche le nombre d'images de travail
				do {
					nb_images = nb_images + 1;
					file_test = work_directory + this.frm_assistant_LISA2.GEN_FLAT3.Trim() + nb_images.ToString() + Global.FITS;
				}     
				while (System.IO.File.Exists(file_test)); 
				nb_images = nb_images - 1;
				// en fin de boucle on est sur première image non trouvée
		
				// affectation du nom des flats
				this.frm_assistant_LISA2.NB_FLAT3 = nb_images.ToString();
				// neon par défaut
				this.frm_assistant_LISA1.NEON_NOM = this.txtNomRacine.Text.Trim() + "_neon-1";
				// chemin réponse pour flat4
				this.frm_assistant_LISA2.LISA_REPONSE = "reponse_" + this.txtNomRacine.Text.Trim();
			}
		
			// objet suite
			tabControl1.SelectedTab = this.General;
			// AUTO_OBJET was already read from txtOutObjet above, before focus moves to that box.
			txtOutObjet.Focus();
		}
		#endregion
		
		#region txtPath_KeyPress
		private void txtPath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Any key typed in the path box raises this flag, which tells btnGetRacine_Click to
			// open its dialog in that directory once.
			m_work_directory = true;
		}
		#endregion
		
		#region bouton charger racine
		/// <summary>
		/// Lets the user pick either an XML configuration, which is passed to LoadXMLGeneral, or a
		/// FITS image. For an image, the name without directory and extension gives the root by the
		/// same last-match rule as btnGeneral_Click.
		/// </summary>
		private void btnGetRacine_Click(object sender, System.EventArgs e)
		{
			// BOUTON CHARGER rAcine
			OpenFileDialog OpenDialog = new OpenFileDialog();
			if (Global.LANGUE == "FR") {
				// The filter offers the extension held in Global.FITS, either .fit or .fits,
				// alongside XML configurations.
				if (Global.FITS == ".fit") {
					OpenDialog.Filter  = "Image FITS (*.fit)|*.fit|Configuration (*.xml)|*.xml";
				} else {
					OpenDialog.Filter  = "Image FITS (*.fits)|*.fits|Configuration (*.xml)|*.xml";
				}
			}
			else
			{
				if (Global.FITS == ".fit") {
					OpenDialog.Filter  = "FITS image (*.fit)|*.fit|Configuration (*.xml)|*.xml";
				} else {
					OpenDialog.Filter  = "FITS image (*.fits)|*.fits|Configuration (*.xml)|*.xml";
				}
			}

			// sélection du répertoire de travail
			if (m_work_directory) {
				OpenDialog.InitialDirectory = txtPath.Text.Trim();
				// The flag is cleared after use, so later dialogs open at the OpenFileDialog
				// default unless the path is typed again.
				m_work_directory = false;
			}
		
			// bouton charger racine
			if (OpenDialog.ShowDialog() ==  DialogResult.OK) {				
				// ToLower makes the check case-insensitive, so a file ending in .XML is also
				// loaded as a configuration.
				if (Path.GetExtension(OpenDialog.FileName).ToLower() == ".xml") {
					// reload xml here
					LoadXMLGeneral(OpenDialog.FileName);
				}else if((OpenDialog.FileName).Length > 0){
					string fits_image = OpenDialog.SafeFileName;	
					// suppression de l'extension pour avoir le nom de l'image
					if (Global.FITS == ".fit") {
						// Removes 4 or 5 characters to match the length of Global.FITS, which
						// expects the chosen image to carry that extension.
						fits_image = fits_image.Remove(fits_image.Length - 4); 
					} else {
						fits_image = fits_image.Remove(fits_image.Length - 5); 
					}
					// vérification que le nom de l'image commence par le préfixe de l'objet
					string general = txtSuffixeObjet.Text.Trim();
					Regex General = new Regex(general);
					bool bFound1 = false;
					int saveIndex1 = 0;
					foreach (Match theMatch in General.Matches(fits_image))
					{
						bFound1 = true;
						saveIndex1 = theMatch.Index;	
					} 
					if (bFound1) {
						this.txtNomRacine.Text = fits_image.Substring(0, saveIndex1);
					} else {
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Le suffixe du nom de l'image " + fits_image + " n'est pas valide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("The suffix of image name " + fits_image + " is unvalid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						// On an invalid suffix the root box is emptied, so no root from an earlier
						// choice remains.
						this.txtNomRacine.Text = "";
						OpenDialog.Dispose();
						return;
					}
				}
			// Reached after a valid selection of either kind; the invalid-suffix branch disposes
			// the dialog itself before returning.
			OpenDialog.Dispose();
			}
		}
		#endregion

		#region label_seuil_haut_DoubleClick
		/// <summary>
		/// Resets the display thresholds from the image maximum. The upper threshold becomes max /
		/// 1.5 above the lower one, which is taken from txtRangeMin. The trackbars are then moved
		/// and the image is redrawn. Nothing happens when no image is loaded.
		/// </summary>
		private void label_seuil_haut_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.buffer_display.pic != null) {
				Processing Processing = new Processing();
				int max = 0;
				// GetMax writes the image maximum into max through the ref parameter.
				Processing.GetMax(buffer_display, ref max);
				
				// vérification seuils
				int sh;
				if (int.TryParse(txtRangeMax.Text, out sh) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: hi value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				int sb;
				if (int.TryParse(txtRangeMin.Text, out sb) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: lo value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				// Example: a maximum of 30000 and a range minimum of 100 give seuil_max 20000, so
				// sh = 20100 and sb = 100. The cast drops any fractional part.
				int seuil_max = (int)(max / 1.5);
				buffer_display.sh = seuil_max + sb;
				buffer_display.sb = sb;
				lblDispSh.Text = buffer_display.sh.ToString();
				lblDispSb.Text = buffer_display.sb.ToString();

				// affectation trackbar
				int liste = (sh - sb);
				if (liste == 0) {
					return; 	// pour éviter division par zéro
				}
				int val;
				// seuil_max is scaled onto trackBarSh over the span txtRangeMax − txtRangeMin.
				// Example: a span of 40000 and a Maximum of 100 give 20000 × 100 / 40000 = 50.
				val = (int)((seuil_max * (double)trackBarSh.Maximum)/(liste));
				// If the position falls outside the trackbar, the handler returns with the
				// thresholds and labels already updated but the image not redrawn. trackBarSb goes
				// to 0 because the lower threshold equals the range minimum.
				if (val >= trackBarSh.Minimum && val <= trackBarSh.Maximum) {
					trackBarSh.Value = val;
					trackBarSb.Value = 0;
				} else {
					return;		// pour éviter dépassement trackbar
				}
				// These defaults are passed to Display when rainbow display is off. When it is on,
				// both boxes must parse or the image is not redrawn.
				double lambda1 = 3600, lambda2 = 7600;
				if (chkRainbow.Checked)
				{
					if (double.TryParse(txtRainbowLambda1.Text, out lambda1) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda1 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}

					if (double.TryParse(txtRainbowLambda2.Text, out lambda2) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda2 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}
				}

				// affichage image
				// affichage de l'image lue dans le formulaire
				Visu display = new Visu();
				// Display returns the bitmap kept in m_bmpBuffer, and Invalidate then queues a
				// repaint of picDisplay.
				m_bmpBuffer = display.Display(buffer_display, m_bmpBuffer, picDisplay, chkRainbow.Checked, lambda1, lambda2);
				// force a drawing event
				picDisplay.Invalidate();
			} // pic not empty
		}
		#endregion

		#region label_seuil_bas_DoubleClick
		/// <summary>
		/// Identical to label_seuil_haut_DoubleClick, also using max / 1.5, so either label gives
		/// the same thresholds.
		/// </summary>
		private void label_seuil_bas_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.buffer_display.pic != null) {
				Processing Processing = new Processing();
				int max = 0;
				Processing.GetMax(buffer_display, ref max);
				
				// vérification seuils
				int sh;
				if (int.TryParse(txtRangeMax.Text, out sh) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: hi value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				int sb;
				if (int.TryParse(txtRangeMin.Text, out sb) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: lo value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				int seuil_max = (int)(max / 1.5);
				buffer_display.sh = seuil_max + sb;
				buffer_display.sb = sb;
				lblDispSh.Text = buffer_display.sh.ToString();
				lblDispSb.Text = buffer_display.sb.ToString();

				// affectation trackbar
				int liste = (sh - sb);
				if (liste == 0) {
					return; 	// pour éviter division par zéro
				}
				int val;
				val = (int)((seuil_max * (double)trackBarSh.Maximum)/(liste));
				if (val >= trackBarSh.Minimum && val <= trackBarSh.Maximum) {
					trackBarSh.Value = val;
					trackBarSb.Value = 0;
				} else {
					return;		// pour éviter dépassement trackbar
				}
				double lambda1 = 3600, lambda2 = 7600;
				if (chkRainbow.Checked)
				{
					if (double.TryParse(txtRainbowLambda1.Text, out lambda1) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda1 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}

					if (double.TryParse(txtRainbowLambda2.Text, out lambda2) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda2 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}
				}

				// affichage image
				// affichage de l'image lue dans le formulaire
				Visu display = new Visu();
				m_bmpBuffer = display.Display(buffer_display, m_bmpBuffer, picDisplay, chkRainbow.Checked, lambda1, lambda2);
				// force a drawing event
				picDisplay.Invalidate();
			} // pic not empty
		}
		#endregion

		#region lblDispSh_DoubleClick
		/// <summary>
		/// Follows the same steps as the label handlers, but the upper threshold is max / 2 above
		/// the lower one, which gives a lower upper threshold than the labels do.
		/// </summary>
		private void lblDispSh_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.buffer_display.pic != null) {
				Processing Processing = new Processing();
				int max = 0;
				Processing.GetMax(buffer_display, ref max);
				
				// vérification seuils
				int sh;
				if (int.TryParse(txtRangeMax.Text, out sh) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: hi value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				int sb;
				if (int.TryParse(txtRangeMin.Text, out sb) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: lo value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				// max / 2 is integer division, so a maximum of 30001 gives 15000.
				int seuil_max = (int)(max / 2);
				buffer_display.sh = seuil_max + sb;
				buffer_display.sb = sb;
				lblDispSh.Text = buffer_display.sh.ToString();
				lblDispSb.Text = buffer_display.sb.ToString();

				// affectation trackbar
				int liste = (sh - sb);
				if (liste == 0) {
					return; 	// pour éviter division par zéro
				}
				int val;
				val = (int)((seuil_max * (double)trackBarSh.Maximum)/(liste));
				if (val >= trackBarSh.Minimum && val <= trackBarSh.Maximum) {
					trackBarSh.Value = val;
					trackBarSb.Value = 0;
				} else {
					return;		// pour éviter dépassement trackbar
				}
				double lambda1 = 3600, lambda2 = 7600;
				if (chkRainbow.Checked)
				{
					if (double.TryParse(txtRainbowLambda1.Text, out lambda1) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda1 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}

					if (double.TryParse(txtRainbowLambda2.Text, out lambda2) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda2 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}
				}

				// affichage image
				// affichage de l'image lue dans le formulaire
				Visu display = new Visu();
				m_bmpBuffer = display.Display(buffer_display, m_bmpBuffer, picDisplay, chkRainbow.Checked, lambda1, lambda2);
				// force a drawing event
				picDisplay.Invalidate();
			} // pic not empty	
		}
		#endregion

		#region lblDispSb_DoubleClick
		/// <summary>
		/// Identical to lblDispSh_DoubleClick, also using max / 2.
		/// </summary>
		private void lblDispSb_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.buffer_display.pic != null) {
				Processing Processing = new Processing();
				int max = 0;
				Processing.GetMax(buffer_display, ref max);
				
				// vérification seuils
				int sh;
				if (int.TryParse(txtRangeMax.Text, out sh) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: hi value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				int sb;
				if (int.TryParse(txtRangeMin.Text, out sb) == false) {
					if (Global.LANGUE == "FR") {
						MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					} else {
						MessageBox.Show("Visualisation thershold: lo value not valid." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					return;
				}
				int seuil_max = (int)(max / 2);
				buffer_display.sh = seuil_max + sb;
				buffer_display.sb = sb;
				lblDispSh.Text = buffer_display.sh.ToString();
				lblDispSb.Text = buffer_display.sb.ToString();

				// affectation trackbar
				int liste = (sh - sb);
				if (liste == 0) {
					return; 	// pour éviter division par zéro
				}
				int val;
				val = (int)((seuil_max * (double)trackBarSh.Maximum)/(liste));
				if (val >= trackBarSh.Minimum && val <= trackBarSh.Maximum) {
					trackBarSh.Value = val;
					trackBarSb.Value = 0;
				} else {
					return;		// pour éviter dépassement trackbar
				}
				double lambda1 = 3600, lambda2 = 7600;
				if (chkRainbow.Checked)
				{
					if (double.TryParse(txtRainbowLambda1.Text, out lambda1) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda1 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}

					if (double.TryParse(txtRainbowLambda2.Text, out lambda2) == false)
					{
						if (Global.LANGUE == "FR") {
							MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Invalid lambda2 (rainbow display)." ,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
						return;
					}
				}

				// affichage image
				// affichage de l'image lue dans le formulaire
				Visu display = new Visu();
				m_bmpBuffer = display.Display(buffer_display, m_bmpBuffer, picDisplay, chkRainbow.Checked, lambda1, lambda2);
				// force a drawing event
				picDisplay.Invalidate();
			} // pic not empty
		}
		#endregion
	}
}
