/*
 * Event handlers of the main form that turn control values into calls on processing classes and
 * into preset settings. Several handlers read the working directory from txtPath, reject it when
 * blank and append a trailing backslash so that file names can be joined onto it. The noise
 * handler checks that its FITS inputs exist, then passes bare names plus the directory to
 * Spectro.Compute_noise. The two save handlers write the rendered bitmap as PNG, or a pixel buffer
 * through writeFits32 with header_2D_courant, which Processing.Cosmic_File may replace by
 * reference. The mode handlers copy fixed values into the profile controls and frm_dispersion, and
 * showStateSetupESHEL tracks whether the setup window is shown.
 */
using System;//Interaction avec le système d'exploitation
using System.Windows.Forms; //Gestion des fenêtres
using System.Drawing; //Gestion des images, des bitmaps, des ImageObject, Affichage des couleurs
using System.IO; //Gestion des fichiers
using System.Runtime.InteropServices; //Gestion des interface entre langages de programmation différents

using System.Globalization; //Gestion des conventions régionales internationales
using System.Text;  //Gestion de jeux de caractères
using System.Xml; //Gestion des fichiers XML
namespace dalsavan {
								//the Form1 class inherits from the 
								//System.Windows.Forms.Form class.
								public partial class Form1 : System.Windows.Forms.Form
								{
																																								#region Acquisition Camera
//========================================================
//Acquisition CAMERA
//========================================================
		private void btn_NOISE_Go_Click(object sender, System.EventArgs e)
		{
									// The whole handler sits in one try block, so an exception
									// from validation or from Compute_noise ends in a message box
									// rather than escaping the click.
									try {
											string Path = txtPath.Text.Trim();
											// A blank path stops here with a French-only message,
											// while the later checks pick French or English from
											// Global.LANGUE.
											if (Path == "") {
												MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												return;
											} else {
												// Path is non-empty at this point, so taking its
												// last character cannot throw. Appending the
												// backslash turns C:\data into C:\data\ so names can
												// be concatenated directly.
												if (Path.Substring(Path.Length - 1, 1) != (@"\")) {
													Path = Path + @"\";
												}
											}
											//#######################################################
											//Récupération du fichier offset 1
											//#######################################################
											string OFFSET1 = Path + txt_NOISE_OFFSET1.Text.Trim().ToLower() + Global.FITS;
											// Existence is tested on the full name built as
											// directory + trimmed lowercased text + Global.FITS.
											// For example, Path C:\data\ and field text "Off1 "
											// give C:\data\off1 followed by that extension.
											if (!File.Exists(OFFSET1)) {
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Le fichier d'offset " + OFFSET1 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("The offset file " + OFFSET1 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												}
												return;
											} else {
												// After the check the variable is reset to the bare
												// lowercased name, without directory or extension.
												// Compute_noise receives Path separately and gets
												// every file name in this form.
												OFFSET1 = txt_NOISE_OFFSET1.Text.Trim().ToLower();
											}
											//#######################################################
											//Récupération du fichier offset 2
											//#######################################################
											string OFFSET2 = Path + txt_NOISE_OFFSET2.Text.Trim().ToLower() + Global.FITS;
											// Same check and reduction to a bare name as the first
											// offset, repeated for the second offset and both
											// flat-fields. The first missing file aborts the
											// handler before any later field is examined.
											if (!File.Exists(OFFSET2)) {
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Le fichier d'offset " + OFFSET2 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("The offset file " + OFFSET2 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												}
												return;
											} else {
												OFFSET2 = txt_NOISE_OFFSET2.Text.Trim().ToLower();
											}
											//#######################################################
											//Récupération du fichier flat-field 1
											//#######################################################
											string FLAT1 = Path + txt_NOISE_FLAT1.Text.Trim().ToLower() + Global.FITS;
											if (!File.Exists(FLAT1)) {
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Le fichier flat-field " + FLAT1 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("The flat-field file " + FLAT1 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												}
												return;
											} else {
												FLAT1 = txt_NOISE_FLAT1.Text.Trim().ToLower();
											}
											//#######################################################
											//Récupération du fichier flat-field 2
											//#######################################################
											string FLAT2 = Path + txt_NOISE_FLAT2.Text.Trim().ToLower() + Global.FITS;
											if (!File.Exists(FLAT2)) {
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Le fichier flat-field " + FLAT2 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("The flat-field file " + FLAT2 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
												}
												return;
											} else {
												FLAT2 = txt_NOISE_FLAT2.Text.Trim().ToLower();
											}
											//#######################################################
											//Récupération du fichier dark 1
											//#######################################################
											string DARK1 = txt_NOISE_DARK1.Text.Trim().ToLower();
											string DARK1_Full="";
											// The first dark is optional: an empty field skips the
											// existence check entirely.
											if (DARK1 != "") {
												DARK1_Full = Path + txt_NOISE_DARK1.Text.Trim().ToLower() + Global.FITS;
												if (!File.Exists(DARK1_Full)) {
													if (Global.LANGUE == "FR") {
														MessageBox.Show("Le fichier de dark " + DARK1_Full + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
													} else {
														MessageBox.Show("The dark file " + DARK1_Full + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
													}
													return;
												}
											}
											// This runs whether or not a dark was given, so
											// DARK1_Full ends up holding the bare name or an empty
											// string, never the full path built above.
											DARK1_Full = txt_NOISE_DARK1.Text.Trim().ToLower();
											//#######################################################
											//Récupération du fichier dark 2
											//#######################################################
											string DARK2 = txt_NOISE_DARK2.Text.Trim().ToLower();
											string DARK2_Full="";
											if (DARK2 != "") {
												DARK2_Full = Path + txt_NOISE_DARK2.Text.Trim().ToLower() + Global.FITS;
												if (!File.Exists(DARK2_Full)) {
													if (Global.LANGUE == "FR") {
														MessageBox.Show("Le fichier de dark " + DARK2_Full + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
													} else {
														MessageBox.Show("The dark file " + DARK2_Full + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
													}
													return;
												}
											}
											// As with the first dark, the value passed on is the
											// bare name or an empty string.
											DARK2_Full = txt_NOISE_DARK2.Text.Trim().ToLower();
											
											//#######################################################
											//Dark simple ou double
											//#######################################################
											bool isDark2=false;
											// isDark2 is true only when both dark names are
											// filled. One dark alone, or only the second, leaves
											// it false while the names are still passed to
											// Compute_noise.
											if (DARK1 !="" && DARK2 != ""){
												isDark2 = true;
											}

											double ti;
											// double.TryParse without a culture argument follows
											// the current regional settings, so the decimal
											// separator accepted here depends on the machine (for
											// example 12,5 under a French culture).
											bool result = double.TryParse(txt_NOISE_TI.Text,out ti);
											if (result == false){
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Temps d'intégration incorrect.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("Exposure integration time is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												}
												return;
											}
											int X1,Y1,X2,Y2;
											// Coordinates are parsed in the order X1, X2, Y1, Y2,
											// and only their syntax is checked. No ordering
											// between corners and no range against the image size
											// is enforced here.
											result = int.TryParse(txt_NOISE_X1.Text, out X1);
											if (result == false){
												if (Global.LANGUE == "FR") {
														MessageBox.Show("Coordonnée X1 incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("X1-Coordinate is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												}
												return;
											}
											result = int.TryParse(txt_NOISE_X2.Text, out X2);
											if (result == false){
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Coordonnée X2 incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("X2-Coordinate is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												}
												return;
											}
											result = int.TryParse(txt_NOISE_Y1.Text, out Y1);
											if (result == false){
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Coordonnée Y1 incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("Y1-Coordinate is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												}
												return;
											}
											result = int.TryParse(txt_NOISE_Y2.Text, out Y2);
											if (result == false){
												if (Global.LANGUE == "FR") {
													MessageBox.Show("Coordonnée Y2 incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												} else {
													MessageBox.Show("Y2-Coordinate is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
												}
												return;
											}

											
											Spectro spectro = new Spectro();
											// The button is disabled while Compute_noise runs
											// synchronously on the UI thread. The output box is
											// cleared first because Compute_noise receives
											// txtOutInfo16 as its output control.
											btn_NOISE_Go.Enabled = false;
											txtOutInfo16.Text="";
											spectro.Compute_noise(Path,OFFSET1,OFFSET2,FLAT1,FLAT2,DARK1_Full,DARK2_Full,isDark2,ti,X1,Y1,X2,Y2,txtOutInfo16);
											btn_NOISE_Go.Enabled = true;
											
										}
										catch (Exception ex) {
											// Concatenating ex uses its ToString, so the message
											// shows the exception type, text and stack trace.
											MessageBox.Show("Erreur : " + ex, Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Hand);
										}
		} //Fin btn_NOISE_Go_Click(object sender, System.EventArgs e)
																																						#endregion
																																						#region Sauvegardes Image/Profil/Dispersion
//========================================================
//Sauvegardes Image/Profil/Dispersion
//========================================================
		private void btnSaveImage_Click(object sender, System.EventArgs e)
		{
					// Saves the main display. The dialog returns a name and a format choice, then
					// either the rendered bitmap m_bmpBuffer goes to PNG or the pixel buffer
					// buffer_display goes to FITS.
					try {
						
					
							// With no pixel data in buffer_display, the click does nothing and
							// shows no message.
							if (buffer_display.pic == null) {
								return;
							}
							
							string Path = txtPath.Text.Trim();
							if (Path == "") {
								MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
								return;
							} else {
								if (Path.Substring(Path.Length - 1, 1) != (@"\")) {
									Path = Path + @"\";
								}
							}
							
							//-----------------------------------
							//RECUPERE DERNIER NOM SAUVEGARDE
							//-----------------------------------
							string Nom = save_nom_courant_image;

							//-------------------------------------------------
							//SOUS MENU DE SAUVEGARDE D'IMAGE
							//-------------------------------------------------
							SaveImage ObjSaveImage = new SaveImage();
							// The dialog is prefilled with the working directory and with the last
							// name saved from this display. save_nom_courant_image carries that
							// name from one click to the next.
							ObjSaveImage.Nom = Nom;
							ObjSaveImage.chemin = Path;
							btnSaveImage.Enabled = false;
							DialogResult result = ObjSaveImage.ShowDialog();
							btnSaveImage.Enabled = true;
							if (result == DialogResult.OK) {

								// The name is remembered as soon as OK is pressed, before writing,
								// so it is kept for the next dialog even if the write below fails.
								save_nom_courant_image = ObjSaveImage.Nom;
								// Image_Type true selects PNG, which stores the bitmap as rendered
								// on screen. Only the FITS branch writes the pixel buffer itself.
								if (ObjSaveImage.Image_Type == true) {
									Cursor = Cursors.WaitCursor;
									string Nom_ = Path + ObjSaveImage.Nom + ".png";
									// FileMode.Create overwrites an existing file of the same name
									// without asking.
									FileStream cSysArq = new FileStream(Nom_, FileMode.Create);
									m_bmpBuffer.Save(cSysArq, System.Drawing.Imaging.ImageFormat.Png);
									cSysArq.Close();
									Cursor = Cursors.Default;
								} else {
									FitsUtil cFitsUtil = new FitsUtil();
									// Get_Header_2D_Dialog runs before writing so that
									// header_2D_courant is refreshed first. That shared header is
									// also what the second display's save uses.
									Get_Header_2D_Dialog();

									FileIO cFileIO = new FileIO();
									string Nom_ = Path + ObjSaveImage.Nom + Global.FITS;
									Cursor = Cursors.WaitCursor;
									// When writeFits32 reports failure, the handler returns with
									// no message of its own.
									if (!cFileIO.writeFits32(Nom_, buffer_display, header_2D_courant)) {
										Cursor = Cursors.Default;
										return;
									}
									Cursor = Cursors.Default;

								}
							} //Fin OK
						}
						catch (Exception ex) {
							MessageBox.Show("Erreur : " + ex);
						}
						finally
						{
							// The finally block restores the cursor on every path, including
							// exceptions thrown while the wait cursor is shown.
							Cursor = Cursors.Default;
						}

		} //Fin btnSaveImage_Click(object sender, System.EventArgs e)

		private void btnSaveImageBis_Click(object sender, System.EventArgs e)
		{
					// Same flow as btnSaveImage_Click for the second display, with its own
					// remembered name save_nom_courant_image_Bis, bitmap m_bmpBuffer_Bis and
					// buffer buffer_display_Bis. Only header_2D_courant is shared, so a change to
					// one save handler normally has to be mirrored in the other.
					try {
							if (buffer_display_Bis.pic == null) {
								return;
							}
							
							string Path = txtPath.Text.Trim();
							if (Path == "") {
								MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
								return;
							} else {
								if (Path.Substring(Path.Length - 1, 1) != (@"\")) {
									Path = Path + @"\";
								}
							}
							
							//-----------------------------------
							//RECUPERE DERNIER NOM SAUVEGARDE
							//-----------------------------------
							string Nom = save_nom_courant_image_Bis;

							//-------------------------------------------------
							//SOUS MENU DE SAUVEGARDE D'IMAGE
							//-------------------------------------------------
							SaveImage ObjSaveImage = new SaveImage();
							ObjSaveImage.Nom = Nom;
							ObjSaveImage.chemin = Path;
							btnSaveImageBis.Enabled = false;
							DialogResult result = ObjSaveImage.ShowDialog();
							btnSaveImageBis.Enabled = true;
							if (result == DialogResult.OK) {

								save_nom_courant_image_Bis = ObjSaveImage.Nom;
								if (ObjSaveImage.Image_Type == true) {
									Cursor = Cursors.WaitCursor;
									string Nom_ = Path + ObjSaveImage.Nom + ".png";
									FileStream cSysArq = new FileStream(Nom_, FileMode.Create);
									m_bmpBuffer_Bis.Save(cSysArq, System.Drawing.Imaging.ImageFormat.Png);
									cSysArq.Close();
									Cursor = Cursors.Default;
								} else {
									FitsUtil cFitsUtil = new FitsUtil();
									Get_Header_2D_Dialog();

									FileIO cFileIO = new FileIO();
									string Nom_ = Path + ObjSaveImage.Nom + Global.FITS;
									Cursor = Cursors.WaitCursor;
									// The FITS header comes from the same header_2D_courant used
									// for the main display, refreshed by Get_Header_2D_Dialog just
									// above.
									if (!cFileIO.writeFits32(Nom_, buffer_display_Bis, header_2D_courant)) {
										Cursor = Cursors.Default;
										return;
									}
									Cursor = Cursors.Default;

								}
							} //Fin OK
						}
						catch (Exception ex) {
							MessageBox.Show("Erreur : " + ex);
						}
						finally
						{
							Cursor = Cursors.Default;
						}

		} //Fin btnSaveImageBis_Click(object sender, System.EventArgs e)		
																																				#endregion
																																				#region Prétraitement Image Broche
//========================================================
// Prétraitement Image Broche
//========================================================	
		private void txt_Cosme_Go_Click(object sender, System.EventArgs e)
		{
			// Runs Processing.Cosmic_File on files of the working directory, blocking the UI
			// thread for the duration and disabling a fixed set of processing buttons meanwhile.
			try {
				string Path = txtPath.Text.Trim();
				if (Path == "") {
					MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				} else {
					if (Path.Substring(Path.Length - 1, 1) != @"\") {
						Path = Path + @"\";
					}
				}

				//Les fichiers de travail sont ils dans un répertoire Calib ou non ?
				string Path_fits;
				// When a calib subdirectory exists under the working directory, Path_fits points
				// into it, so C:\data\ gives C:\data\calib\. Both the working directory and this
				// FITS directory are passed on.
				if (Directory.Exists(Path + @"calib")) {
					Path_fits = Path + "calib\\";
				} else {
					Path_fits = Path;
				}



				// Unlike the noise handler, these three names are only trimmed, not lowercased.
				string Nom = txt_Cosme_Nom.Text.Trim();
				string Resultat = txt_Cosme_Resultat.Text.Trim();
				string Fichier = txt_Cosme_Fichier.Text.Trim();

				Processing traitement = new Processing();

				Cursor = Cursors.WaitCursor;
				// The same eight buttons are disabled here and re-enabled both after the run and
				// in the catch block. A button added to this set must be added in all three
				// places.
				btnSomme2DGo.Enabled = false;
				btnCosmicGo.Enabled = false;
				btnConstanteGo.Enabled = false;
				btnGo32To16.Enabled = false;
				btnDivGo.Enabled = false;
				btnGoPermut.Enabled = false;
				txt_Cosme_Go.Enabled = false;
				btn2DSoustraireGo_bis.Enabled = false;
				txtOutInfo5.Text="";
				// header_2D_courant is passed by reference, so after this call the FITS save
				// handlers write whatever header Cosmic_File left there.
				traitement.Cosmic_File(Path, Path_fits, Nom, Resultat, Fichier, ref header_2D_courant,txtOutInfo5);
				btnSomme2DGo.Enabled = true;
				btnCosmicGo.Enabled = true;
				btnConstanteGo.Enabled = true;
				btnGo32To16.Enabled = true;
				btnDivGo.Enabled = true;
				btnGoPermut.Enabled = true;
				txt_Cosme_Go.Enabled = true;
				btn2DSoustraireGo_bis.Enabled = true;
				Cursor = Cursors.Default;

			}
			catch (Exception ex) {
				// On an exception the same eight buttons are re-enabled before the message, so the
				// processing controls are usable again.
				btnSomme2DGo.Enabled = true;
				btnCosmicGo.Enabled = true;
				btnConstanteGo.Enabled = true;
				btnGo32To16.Enabled = true;
				btnDivGo.Enabled = true;
				btnGoPermut.Enabled = true;
				txt_Cosme_Go.Enabled = true;
				btn2DSoustraireGo_bis.Enabled = true;
				MessageBox.Show("Erreur : " + ex);
			}

		} //Fin txt_Cosme_Go_Click(object sender, System.EventArgs e)
																					#endregion
																					#region Combo box ComboMode
//========================================================
// Combo box ComboMode
//========================================================	
		private void comboMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
					// Applies the preset for the selected mode. Each index from 0 to 8 writes a
					// fixed value into txtProPosLambda and locks it, locks txt_Fichier_Liste, and
					// enables the slant box and both check boxes. Any other index, including -1
					// when nothing is selected, changes nothing.
					int comboSelect = comboMode.SelectedIndex;

						if (comboSelect == 0) {
							//Labo B=450
							txtProPosLambda.Text="6506.528";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							
							// For indices 0 to 3 all thirteen lambda slots of frm_dispersion are
							// written. Unused slots are set to empty so that values from an
							// earlier preset do not remain; index 0 fills seven slots.
							frm_dispersion.Lambda1="6382.992";
							frm_dispersion.Lambda2="6402.246";
							frm_dispersion.Lambda3="6506.528";
							frm_dispersion.Lambda4="6532.882";
							frm_dispersion.Lambda5="6598.953";
							frm_dispersion.Lambda6="6678.276";
							frm_dispersion.Lambda7="6717.043";
							frm_dispersion.Lambda8="";
							frm_dispersion.Lambda9="";
							frm_dispersion.Lambda10="";
							frm_dispersion.Lambda11="";
							frm_dispersion.Lambda12="";
							frm_dispersion.Lambda13="";

							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Etalonnage :";
							} else {
								label_neon1.Text = "Calibration :";
							}
						} else if (comboSelect == 1) {
							//Labo V=650
							txtProPosLambda.Text="6532.882";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							// Example: this preset leaves only Lambda1 = 6532.882 and Lambda2 =
							// 6598.953 set and clears Lambda3 to Lambda13.
							frm_dispersion.Lambda1="6532.882";
							frm_dispersion.Lambda2="6598.953";
							frm_dispersion.Lambda3="";
							frm_dispersion.Lambda4="";
							frm_dispersion.Lambda5="";
							frm_dispersion.Lambda6="";
							frm_dispersion.Lambda7="";
							frm_dispersion.Lambda8="";
							frm_dispersion.Lambda9="";
							frm_dispersion.Lambda10="";
							frm_dispersion.Lambda11="";
							frm_dispersion.Lambda12="";
							frm_dispersion.Lambda13="";

							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Etalonnage :";
							} else {
								label_neon1.Text = "Calibration :";
							}
						} else if (comboSelect == 2) {
							//Labo G=600
							txtProPosLambda.Text="6506.528";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							frm_dispersion.Lambda1="6506.528";
							frm_dispersion.Lambda2="6532.882";
							frm_dispersion.Lambda3="6598.953";
							frm_dispersion.Lambda4="";
							frm_dispersion.Lambda5="";
							frm_dispersion.Lambda6="";
							frm_dispersion.Lambda7="";
							frm_dispersion.Lambda8="";
							frm_dispersion.Lambda9="";
							frm_dispersion.Lambda10="";
							frm_dispersion.Lambda11="";
							frm_dispersion.Lambda12="";
							frm_dispersion.Lambda13="";
							
							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Etalonnage :";
							} else {
								label_neon1.Text = "Calibration :";
							}
						} else if (comboSelect == 3) {
							//Eshel_600_3625_Point
							txtProPosLambda.Text="6506.528";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							frm_dispersion.Lambda1="6506.528";
							frm_dispersion.Lambda2="6532.882";
							frm_dispersion.Lambda3="6598.953";
							frm_dispersion.Lambda4="6678.276";
							frm_dispersion.Lambda5="";
							frm_dispersion.Lambda6="";
							frm_dispersion.Lambda7="";
							frm_dispersion.Lambda8="";
							frm_dispersion.Lambda9="";
							frm_dispersion.Lambda10="";
							frm_dispersion.Lambda11="";
							frm_dispersion.Lambda12="";
							frm_dispersion.Lambda13="";
							
							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Etalonnage :";
							} else {
								label_neon1.Text = "Calibration :";
							}
						} else if (comboSelect == 4) {
							//ESHEL_Star_Argon1
							txtProPosLambda.Text="6416.31";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Argon étoile :";
							} else {
								label_neon1.Text = "Star argon :";
							}
						} else if (comboSelect == 5) {
							//ESHEL_Star_Argon2
							txtProPosLambda.Text="6965.43";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Argon étoile :";
							} else {
								label_neon1.Text = "Star argon :";
							}
						} else if (comboSelect == 6) {
							//ESHEL_HE1
							txtProPosLambda.Text="5944.83";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Etalonnage :";
							} else {
								label_neon1.Text = "Calibration :";
							}
						} else if (comboSelect == 7) {
							//ESHEL_HE2
							txtProPosLambda.Text="5852.49";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Etalonnage :";
							} else {
								label_neon1.Text = "Calibration :";
							}
						} else if (comboSelect == 8) {
							//Unknow
							txtProPosLambda.Text="6562.81";
							txtProPosLambda.Enabled = false;
							txt_Fichier_Liste.Enabled=false;
							
							// Only this preset enables txtProCalib and btnGetCalib. No branch of
							// this handler disables them, so they stay enabled after switching to
							// another index.
							txtProCalib.Enabled=true;
							btnGetCalib.Enabled=true;
							
							txtProSlant.Enabled=true;
							chkFixedY.Enabled = true;
							chkNoSky.Enabled = true;
							if (Global.LANGUE == "FR") {
								label_neon1.Text = "Etalonnage :";
							} else {
								label_neon1.Text = "Calibration :";
							}
						} 


		} //Fin comboMode_SelectedIndexChanged

		private void radio_Mode_CheckedChanged(object sender, System.EventArgs e)
		{
					// The combo is enabled on every change of radio_Mode, including when it
					// becomes unchecked. Presets are reapplied only when it is checked.
					comboMode.Enabled=true;

						// This block repeats comboMode_SelectedIndexChanged for the current index,
						// so checking the radio button restores the preset. Preset values must be
						// changed in both handlers to stay consistent.
						if (radio_Mode.Checked == true) {

							//ComboSelect
							int comboSelect = comboMode.SelectedIndex;

							if (comboSelect == 0) {
								//Labo B=450
								txtProPosLambda.Text="6506.528";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								
								frm_dispersion.Lambda1="6382.992";
								frm_dispersion.Lambda2="6402.246";
								frm_dispersion.Lambda3="6506.528";
								frm_dispersion.Lambda4="6532.882";
								frm_dispersion.Lambda5="6598.953";
								frm_dispersion.Lambda6="6678.276";
								frm_dispersion.Lambda7="6717.043";
								frm_dispersion.Lambda8="";
								frm_dispersion.Lambda9="";
								frm_dispersion.Lambda10="";
								frm_dispersion.Lambda11="";
								frm_dispersion.Lambda12="";
								frm_dispersion.Lambda13="";
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Etalonnage :";
								} else {
									label_neon1.Text = "Calibration :";
								}
							} else if (comboSelect == 1) {
								//Labo V=650
								txtProPosLambda.Text="6532.882";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								frm_dispersion.Lambda1="6532.882";
								frm_dispersion.Lambda2="6598.953";
								frm_dispersion.Lambda3="";
								frm_dispersion.Lambda4="";
								frm_dispersion.Lambda5="";
								frm_dispersion.Lambda6="";
								frm_dispersion.Lambda7="";
								frm_dispersion.Lambda8="";
								frm_dispersion.Lambda9="";
								frm_dispersion.Lambda10="";
								frm_dispersion.Lambda11="";
								frm_dispersion.Lambda12="";
								frm_dispersion.Lambda13="";
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Etalonnage :";
								} else {
									label_neon1.Text = "Calibration :";
								}
							} else if (comboSelect == 2) {
								//Labo G=600
								txtProPosLambda.Text="6506.528";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								frm_dispersion.Lambda1="6506.528";
								frm_dispersion.Lambda2="6532.882";
								frm_dispersion.Lambda3="6598.953";
								frm_dispersion.Lambda4="";
								frm_dispersion.Lambda5="";
								frm_dispersion.Lambda6="";
								frm_dispersion.Lambda7="";
								frm_dispersion.Lambda8="";
								frm_dispersion.Lambda9="";
								frm_dispersion.Lambda10="";
								frm_dispersion.Lambda11="";
								frm_dispersion.Lambda12="";
								frm_dispersion.Lambda13="";
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Etalonnage :";
								} else {
									label_neon1.Text = "Calibration :";
								}
							} else if (comboSelect == 3) {
								//Eshel_600_3625_Point
								txtProPosLambda.Text="6506.528";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								frm_dispersion.Lambda1="6506.528";
								frm_dispersion.Lambda2="6532.882";
								frm_dispersion.Lambda3="6598.953";
								frm_dispersion.Lambda4="6678.276";
								frm_dispersion.Lambda5="";
								frm_dispersion.Lambda6="";
								frm_dispersion.Lambda7="";
								frm_dispersion.Lambda8="";
								frm_dispersion.Lambda9="";
								frm_dispersion.Lambda10="";
								frm_dispersion.Lambda11="";
								frm_dispersion.Lambda12="";
								frm_dispersion.Lambda13="";
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Etalonnage :";
								} else {
									label_neon1.Text = "Calibration :";
								}
							} else if (comboSelect == 4) {
								//ESHEL_Star_Argon1
								txtProPosLambda.Text="6416.31";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Argon étoile :";
								} else {
									label_neon1.Text = "Star argon :";
								}
							} else if (comboSelect == 5) {
								//ESHEL_Star_Argon2
								txtProPosLambda.Text="6965.43";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Argon étoile :";
								} else {
									label_neon1.Text = "Star argon :";
								}
							} else if (comboSelect == 6) {
								//ESHEL_HE1
								txtProPosLambda.Text="5944.83";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Etalonnage :";
								} else {
									label_neon1.Text = "Calibration :";
								}
							} else if (comboSelect == 7) {
								//ESHEL_HE2
								txtProPosLambda.Text="5852.49";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Etalonnage :";
								} else {
									label_neon1.Text = "Calibration :";
								}
							} else if (comboSelect == 8) {
								//Unknow
								txtProPosLambda.Text="6562.81";
								txtProPosLambda.Enabled = false;
								txt_Fichier_Liste.Enabled=false;
								
								txtProSlant.Enabled=true;
								chkFixedY.Enabled = true;
								chkNoSky.Enabled = true;
								if (Global.LANGUE == "FR") {
									label_neon1.Text = "Etalonnage :";
								} else {
									label_neon1.Text = "Calibration :";
								}
							}
						} //Fin OK

		} //Fin radio_Mode_CheckedChanged

		private void btnSetupESHEL_Click(object sender, System.EventArgs e)
		{
		
					// showStateSetupESHEL records whether frm_setup_eshel is shown. False shows
					// the window and turns the button into a red close button; true hides the
					// window and restores the black setup label.
					bool true_=(bool)true;
					bool state=(bool)showStateSetupESHEL;
					if (state != true) {

						if (Global.LANGUE == "FR") {
							btnSetupESHEL.Text="Fermer";
						} else {
							btnSetupESHEL.Text="Close";
						}
						btnSetupESHEL.ForeColor = Color.Red;
						frm_setup_eshel.Show();
					} else if (state == true_) {
						if (Global.LANGUE == "FR") {
							btnSetupESHEL.Text="Réglage";
						} else {
							btnSetupESHEL.Text="Setup";
						}
						btnSetupESHEL.ForeColor = Color.Black;
						frm_setup_eshel.Hide();
					}
					// The flag is flipped after either branch, so the next click takes the other
					// one.
					showStateSetupESHEL = !showStateSetupESHEL;
		}

		/// <summary>
		/// Hides the setup window and restores the button from outside the click handler. It flips
		/// showStateSetupESHEL rather than clearing it, so the flag stays in step only if this is
		/// called while the window is shown; otherwise the next click takes the hide branch.
		/// </summary>
		public void Fermer_SetupESHEL()
		{
					if (Global.LANGUE == "FR") {
						btnSetupESHEL.Text="Réglage";
					} else {
						btnSetupESHEL.Text="Setup";
					}
					btnSetupESHEL.ForeColor = Color.Black;
					frm_setup_eshel.Hide();
					showStateSetupESHEL = !showStateSetupESHEL;

		}

																					#endregion
								}//Fin classe
}//Fin namespace 
