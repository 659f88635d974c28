/*
 * Runs the automatic calibration of a reference star for the LISA assistant. It checks the working
 * folder and the user inputs, then loads the star's 2D image. It measures tilt (unless chkNoSky is
 * checked) and, for model index 1, slant on the neon image. It then finds the spectrum row,
 * extracts a 1D profile and fits a neon wavelength polynomial. Every image goes through the shared
 * buffer_display_Bis, so each measurement depends on which image was loaded last. Results go into
 * form text boxes and into frm_dispersion. The four BTN_ flags of the assistant are cleared at the
 * start and set back to true by the finally block on every exit path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace dalsavan
{
	public partial class Form1 : System.Windows.Forms.Form
	{

        /// <summary>
        /// Traitement automatique de l'étoile étalon (macros LISA).
        /// </summary>
        /// <param name="NomEtoile">Nom de l'étoile étalon</param>
        /// <param name="Halpha_X">Position X de la raie Halpha dans l'image 2D</param>
        /// <param name="Halpha_Y">Position Y de la raie Halpha dans l'image 2D</param>
        /// <param name="RadialV">Vitesse radiale de l'étoile en km/s </param>
        public void LISA_Etalonnage(string NomEtoile, string Halpha_X, string Halpha_Y, string RadialV)
        {
            // The whole body sits in one try so that every return, including the early one just
            // below, passes through the finally block, which restores the BTN_ flags and the
            // cursor.
            try
            {
                // le répertoire de travail
                string chemin = txtPath.Text.Trim();
                // The path is trimmed first, so a box holding only spaces is also rejected here.
                // This return comes before the flags are cleared, and the finally block still sets
                // them to true.
                if (chemin == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                // This is safe only because the empty case has already returned; Substring(Length
                // - 1, 1) on an empty string would throw. For example, "C:\data" becomes
                // "C:\data\", while "C:\data\" stays as it is.
                if (chemin.Substring(chemin.Length - 1, 1) != "\\")
                    chemin = chemin + "\\";
                // The star file is the working folder plus the star name plus Global.FITS. The
                // same variable is reused later for the neon, offset and dark paths, which is why
                // the star name is kept separately in nom_etoile.
                string image_courante = chemin + NomEtoile + Global.FITS;

                // The assistant's four BTN_ flags are cleared and its log box emptied for the
                // duration of the run. Each error path below sets the flags back to true, and the
                // finally block does so again.
                frm_assistant_LISA1.BTN_LISA_ETALONNAGE = false;
                frm_assistant_LISA1.BTN_LISA_MOYENNE = false;
                frm_assistant_LISA1.BTN_LISA_NOM_AUTO = false;
                frm_assistant_LISA1.BTN_FERMER = false;
                frm_assistant_LISA1.BOXOUT.Text = "";
                // StopPgm is reset before any processing, so a stop request left over from an
                // earlier run has no effect here.
                StopPgm = false; 
                
                // vérifier l'existence du fichier d'étoile
                if (!System.IO.File.Exists(image_courante))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier " + image_courante + " de l'étoile étalon est introuvable.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The file " + image_courante + " of reference star is not found.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }
                // 1) charger et afficher le fichier étoile images 2D dans buffer_display_Bis
                if (!ChargeAfficheImageBis(1, image_courante))
                    return;

                // on sait que le fichier est chargé et affiché en tant qu'image 2D
                txtLoadNameBis.Text = NomEtoile;
                // A copy of the star name, used to reload the image in step 4 and to name the
                // input of ExtractProfil.
                string nom_etoile = NomEtoile;
                // The dark and offset names are read from the General tab. An empty name means
                // that frame is not used, so the existence checks further down are skipped for it.
                string nom_dark = txtProDark.Text;   // en principe il est deja chargé via les boutons/menus.
                string nom_offset = txtProOffset.Text;

                // le binning est requis (il vient des infos de l'utilisateur)
                int hauteur_bin;
                // The bin height must be a whole number. Text such as "12.5" or an empty box fails
                // TryParse, and the method returns with only the finally block restoring state.
                bool b = int.TryParse(frm_binning.HAUTEUR, out hauteur_bin);
                if (b == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Hauteur Bin incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Bin width is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 2) trouver la position centrale du rainbow
                // la position du spectre en y est connue via les verticales d'études
                int hauteur = 0; 
                // slant and tilt stay at 0.0 when their measurement is skipped (no sky, or a model
                // other than index 1), and those zeros are passed to ExtractProfil.
                double slant = 0.0;
                double tilt = 0.0;

                // double.Parse throws on bad text instead of returning false, hence the local
                // try/catch. It parses with the current culture, so the expected decimal separator
                // follows the system settings.
                double pixel_size;
                try
                {
                    pixel_size = double.Parse(txtProPixel.Text);
                }
                catch (Exception )
                {
                    this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille de pixel n'est pas correctement définie (voir l'onglet \"Général\").",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Error in the definition of pixel size (see \"General\" tab).",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }
                // The X position of Halpha may be fractional, since it is parsed as a double. The
                // Y position below must be an integer row, so "240.5" is rejected there.
                double Int_Halpha_X;
                b = double.TryParse(Halpha_X, out Int_Halpha_X);
                if (b == false)
                {
                    this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur X de la position de la raie Halpha n'est pas correctement définie.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Error in the definition of Halpha X position.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }
                int Int_Halpha_Y;
                b = int.TryParse(Halpha_Y, out Int_Halpha_Y);
                if (b == false)
                {
                    this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur Y de la position de la raie Halpha n'est pas correctement définie.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Error in the definition of Halpha Y position.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }
                // The radial velocity in km/s is passed unchanged to CalculPolyLisaA_Neon, and any
                // double the culture accepts is allowed, negative values included.
                double Int_RadialV;
                b = double.TryParse(RadialV, out Int_RadialV);
                if (b == false)
                {
                    this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La valeur de la vitesse radiale est incorrecte.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Radial velocity value is not valid.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }

                int imax;

                // imax is read now, while the star image is in the buffer. Both the tilt window
                // and the rainbow window are centred on imax / 2, even after the neon image
                // replaces the buffer.
                imax = buffer_display_Bis.imax;

                this.Cursor = Cursors.WaitCursor;
                // A single Processing instance serves the tilt, slant and row measurements. Each
                // one writes its result through a ref argument (pos or y_rainbow) that is copied
                // out right after the call.
                Processing lisa = new Processing();
                int i1, i2, j1, j2;
                double pos = 0.0;

                // zone de mesure du tilt autour de la raie Halpha
                i1 = imax / 2 - (int)(1620 / (double)pixel_size);
                i2 = imax / 2 + (int)(1620 / (double)pixel_size);
                // Rows run from Halpha_Y - 50 to Halpha_Y + 50. For example, Halpha_Y = 240 gives
                // rows 190 to 290.
                j1 = Int_Halpha_Y - 50;
                j2 = Int_Halpha_Y + 50;

                // Tilt is measured only when chkNoSky is unchecked. Otherwise tilt keeps 0.0 and
                // txtProTilt keeps its previous text.
                if (!chkNoSky.Checked) 
                {
                    lisa.l_ori(buffer_display_Bis, i1, j1, i2, j2, ref pos);
                    tilt = pos;
                    txtProTilt.Text = tilt.ToString("0.00");
                }

                // 2') Calcul de la position X de la raie d'étalonnage
                int x_neon = 0;
                // The neon line column is found by subtracting an offset from the Halpha column.
                // The formula depends on comboModel, and the window is x_neon ± 16 columns.
                if (comboModel.SelectedIndex == 1)
                {
                    // The (int) cast truncates toward zero. For example, with Halpha_X = 1200 and
                    // pixel_size = 5.4, the divisor is 2.16, the offset is about 286.11, and
                    // x_neon = (int)913.89 = 913.
                    x_neon = (int)(Int_Halpha_X - (618d/(2.16*pixel_size/5.4)));

                    // zone d'étude du Néon (à gauche de Halpha bien sûr) 
                    i1 = x_neon - 16;
                    i2 = x_neon + 16;
                    j1 = Int_Halpha_Y - 50;
                    j2 = Int_Halpha_Y + 50;
                }
                else
                {
                    // For the other models the offset is 1321.14 / pixel_size. With pixel_size =
                    // 5.4 and Halpha_X = 1200 this is about 244.66, so x_neon = (int)955.34 = 955.
                    x_neon = (int)(Int_Halpha_X - 1321.14/ (double)pixel_size);
                    // zone d'étude du Néon (à gauche de Halpha bien sûr) 
                    i1 = x_neon - 16;
                    i2 = x_neon + 16;
                    j1 = Int_Halpha_Y - 50;
                    j2 = Int_Halpha_Y + 50;
                }


                // The default radius of 5000 and slant_y = 0 are what ExtractProfil receives for
                // model index 1. For the other models both are read from the text boxes in the
                // else branch.
                double rayon = 5000;

                double slant_y = 0;
                bool flag;
                // For model index 1, slant is measured on the neon lamp image rather than on the
                // star image. This replaces the star image in buffer_display_Bis, so the star
                // image has to be reloaded in step 4.
                if (comboModel.SelectedIndex == 1)
                {
                    // le fichier Néon doit être un fichier FITS à 2 dimensions
                    string nom_image = txtProCalib.Text.Trim();
                    // The neon file is looked up in the working folder itself and not in the calib
                    // subfolder, and the same holds for the second neon check later.
                    image_courante = chemin + nom_image + Global.FITS;
                    // vérifier l'existence du fichier
                    if ( !System.IO.File.Exists(image_courante) )
                    {
                        this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + image_courante + " du spectre de la lampe néon est introuvable (voir l'onglet \"Général\").",
                                Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The file " + image_courante + " of neon lamp spectrum is not found (see \"General\" tab).",
                                Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                        frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                        frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                        frm_assistant_LISA1.BTN_FERMER = true;
                        return;
                    }

                    // 1) charger et afficher le fichier 2D dans buffer_display_Bis
                    if (!ChargeAfficheImageBis(1, image_courante))
                    {
                        this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                        frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                        frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                        frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                        frm_assistant_LISA1.BTN_FERMER = true;
                        return;
                    }
                    int delta_x = 50;


                    // The slant is measured over the neon columns i1..i2 around row Int_Halpha_Y,
                    // with delta_x = 50. The result arrives in pos and is shown with two decimals.
                    lisa.l_slant_lisa(buffer_display_Bis, i1, i2, Int_Halpha_Y, delta_x, ref pos);
                    slant = pos;
                    txtProSlant.Text = slant.ToString("0.00");

                    if (Global.LANGUE == "FR")
                        frm_assistant_LISA1.BOXOUT.Text = frm_assistant_LISA1.BOXOUT.Text + "Coordonnée horizontale calculée de la raie Ne à 5944,83 A, X = " + x_neon.ToString() + "\r\n";
                    else
                        frm_assistant_LISA1.BOXOUT.Text = frm_assistant_LISA1.BOXOUT.Text + "Horizontal computed position of Ne 5944.83 A line, X = " + x_neon.ToString() + "\r\n";
                    // curseur la ligne de saisie se déplace
                    frm_assistant_LISA1.BOXOUT.SelectionStart = frm_assistant_LISA1.BOXOUT.TextLength;
                    frm_assistant_LISA1.BOXOUT.ScrollToCaret();
                    Application.DoEvents();                                 // libérer la file d'attente de Windows
                }
                else
                {
                    // vérifier que slant_y est bien initialisée (calcul précédent)
                    flag = double.TryParse(txtProSlant.Text, out slant_y);
                    if (flag == false)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Coordonnée Y du centre de courbure incorrect (effet smile).", Global.APPLICATION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Invalid Y-Coordinate of curvature center (smile effect).", Global.APPLICATION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // récupérer le rayon de l'effet smile
                    flag = double.TryParse(txtProRayon.Text, out rayon);
                    if (flag == false)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Rayon de courbure incorrect (effet smile).", Global.APPLICATION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Invalid curvature radius (smile effect).", Global.APPLICATION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }

                // 3) position de la raie d'étalonnage
                txtProPosX.Text = x_neon.ToString();

                // radio_2400_2 is checked before extraction so that later reads of this radio
                // group see that choice.
                radio_2400_2.Checked = true;

                if (comboModel.SelectedIndex == 1)
                {
                    // The reference wavelength depends on comboModel: index 1 uses 5944.82 and the
                    // other models use 5852.49. It is stored as text with a dot separator.
                    txtProPosLambda.Text = "5944.82";
                }
                else
                {
                    txtProPosLambda.Text = "5852.49";
                }

                // 4) recharger l'image originale en 2D
                image_courante = chemin + nom_etoile + Global.FITS;
                ChargeAfficheImageBis(1, image_courante);

                // 5) position min y du rainbow
                double y_rainbow = 0;
                // The row search uses a narrow window of imax / 2 ± 30 columns, so 470 to 530 when
                // imax is 1000. The y_rainbow it returns is truncated to an integer row in
                // hauteur.
                i1 = imax / 2 - 30; 
                i2 = imax / 2 + 30;
                lisa.l_pos_y3(buffer_display_Bis, i1, i2, Int_Halpha_Y, ref y_rainbow);
                hauteur = (int)y_rainbow;
                txtProPosY.Text = hauteur.ToString();

                Spectro spectre = new Spectro();

                // Offset and dark frames are looked up in a "calib" subfolder when it exists, and
                // in the working folder otherwise. The same sousrep is passed to ExtractProfil.
                string sousrep;
                if (System.IO.Directory.Exists(chemin + "calib"))
                    sousrep = chemin + "calib\\";
                else
                    sousrep = chemin;

                // The offset file is checked only when an offset name was given. With an empty
                // name, ExtractProfil receives the empty string as the offset.
                if (nom_offset.Trim() != "")
                {
                    image_courante = sousrep + nom_offset + Global.FITS;
                    if (!System.IO.File.Exists(image_courante))
                    {
                        this.Cursor = Cursors.Default;
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier d'offset maître " + image_courante + " est introuvable (voir l'onglet \"Général\").", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The master offset file " + image_courante + " is not found (see \"General\" tab).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                        frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                        frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                        frm_assistant_LISA1.BTN_FERMER = true;
                        return;
                    }
                }

                // Same rule for the dark: it is checked only when named, and looked up in sousrep.
                if (nom_dark.Trim() != "")
                {
                    image_courante = sousrep + nom_dark + Global.FITS;
                    if (!System.IO.File.Exists(image_courante))
                    {
                        this.Cursor = Cursors.Default;
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier de dark maître " + image_courante + " est introuvable (voir l'onglet \"Général\").", Global.APPLICATION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The master dark file " + image_courante + " is not found (see \"General\" tab).", Global.APPLICATION,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                        frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                        frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                        frm_assistant_LISA1.BTN_FERMER = true;
                        return;
                    }
                }

                // 6) extraction normalisée
                spectre.ExtractProfil(chemin, sousrep, nom_etoile, nom_dark, nom_offset, slant, tilt, slant_y, rayon, hauteur, 
                hauteur_bin, this.radioInterpolSpline.Checked, "@", "@", comboModel.SelectedIndex, ref header_2D_courant, frm_assistant_LISA1.BOXOUT);

                FileIO fichier = new FileIO();

                // fichier 1D sous la forme @.dat
                string nom_spectre = chemin + "@.dat";
                radio_FITS.Checked = false;
                radio_DAT.Checked = true;
                // If the profile cannot be loaded, the method stops before any calibration, and
                // frm_dispersion is left unchanged.
                if (!ChargeAfficheSpectre(2, nom_spectre))
                {
                    this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }
                // ok le profil se nomme @ : il est chargé en mémoire profil_en_cours
                m_nb_graph_to_plot = 1;
                this.picPlot3.Invalidate();

                txtLoadNameNorm.Text = "@";  // le nom du profil normalisé en cours
                m_profil_valide = true;

                // -----
                // Calibration spectrale (Neon)
                // -----

                double p0 = 0.0; double p1 = 0.0; double p2 = 0.0;
                // xc, yc, p0..p2 and erreur are outputs of CalculPolyLisaA_Neon. The length-1
                // arrays are placeholders that the call is expected to replace. After the call, up
                // to 13 entries are read, so the arrays it returns must hold at least
                // number_of_reference_lines values.
                double yc = 0.0; double xc = 0.0; double erreur = 0.0;
                int nb_neon = 4;
                double[] apn_lambda = new double[1]; double[] ypn_pos = new double[1];


                // The neon file is checked again in the working folder, because the model-index-1
                // branch that checked it before does not run for the other models.
                nom_spectre = chemin + txtProCalib.Text.Trim() + Global.FITS;
                if ( !System.IO.File.Exists(nom_spectre) )
                {
                    this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier néon " + nom_spectre + " est introuvable (voir l'onglet \"Général\").",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The neon file " + nom_spectre + " is not found (see \"General\" tab).",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }

                // vérifier l'existence du fichier dark maître    
                if (txtProDark.Text.Trim() != "")
                {
                    nom_spectre = sousrep + txtProDark.Text.Trim() + Global.FITS;
                    if (!System.IO.File.Exists(nom_spectre))
                    {
                        this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier de dark maître " + nom_spectre + " est introuvable (voir l'onglet \"Général\").",
                                Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The master dark file " + nom_spectre + " is not found (see \"General\" tab).",
                                Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                        frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                        frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                        frm_assistant_LISA1.BTN_FERMER = true;
                        return;
                    }
                }

                int number_of_reference_lines = 0;
                // The fit uses the Halpha column, nb_neon, the UV setting of the assistant, the
                // radial velocity and the model index. It fills the coefficients, the smile centre
                // (xc, yc), the fit error, the matched wavelengths and positions, and their count.
                CalculPolyLisaA_Neon(ref xc, ref yc, ref p2, ref p1, ref p0, ref erreur, Int_Halpha_X, nb_neon, ref apn_lambda, ref ypn_pos, ref number_of_reference_lines,
                    frm_assistant_LISA1.UV, Int_RadialV, comboModel.SelectedIndex, frm_assistant_LISA1.BOXOUT);

                // recopier les nouveaux parametres avec conversion string des lambda
                if (number_of_reference_lines == 7)
                {
                    frm_dispersion.Lambda1 = apn_lambda[0].ToString(".00");
                    frm_dispersion.Pos1 = ypn_pos[0];
                    frm_dispersion.Lambda2 = apn_lambda[1].ToString(".00");
                    frm_dispersion.Pos2 = ypn_pos[1];
                    frm_dispersion.Lambda3 = apn_lambda[2].ToString(".00");
                    frm_dispersion.Pos3 = ypn_pos[2];
                    frm_dispersion.Lambda4 = apn_lambda[3].ToString(".00");
                    frm_dispersion.Pos4 = ypn_pos[3];
                    frm_dispersion.Lambda5 = apn_lambda[4].ToString(".00");
                    frm_dispersion.Pos5 = ypn_pos[4];
                    frm_dispersion.Lambda6 = apn_lambda[5].ToString(".00");
                    frm_dispersion.Pos6 = ypn_pos[5];
                    frm_dispersion.Lambda7 = apn_lambda[6].ToString(".00");
                    frm_dispersion.Pos7 = ypn_pos[6];
                    frm_dispersion.Lambda8 = "";
                    frm_dispersion.Pos8 = 0.0;
                    frm_dispersion.Lambda9 = "";
                    frm_dispersion.Pos9 = 0.0;
                    frm_dispersion.Lambda10 = "";
                    frm_dispersion.Pos10 = 0.0;
                    frm_dispersion.Lambda11 = "";
                    frm_dispersion.Pos11 = 0.0;
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                }
                // Eight lines fill slots 1 to 8 and clear slots 9 to 13.
                if (number_of_reference_lines == 8)
                {
                    frm_dispersion.Lambda1 = apn_lambda[0].ToString(".00");
                    frm_dispersion.Pos1 = ypn_pos[0];
                    frm_dispersion.Lambda2 = apn_lambda[1].ToString(".00");
                    frm_dispersion.Pos2 = ypn_pos[1];
                    frm_dispersion.Lambda3 = apn_lambda[2].ToString(".00");
                    frm_dispersion.Pos3 = ypn_pos[2];
                    frm_dispersion.Lambda4 = apn_lambda[3].ToString(".00");
                    frm_dispersion.Pos4 = ypn_pos[3];
                    frm_dispersion.Lambda5 = apn_lambda[4].ToString(".00");
                    frm_dispersion.Pos5 = ypn_pos[4];
                    frm_dispersion.Lambda6 = apn_lambda[5].ToString(".00");
                    frm_dispersion.Pos6 = ypn_pos[5];
                    frm_dispersion.Lambda7 = apn_lambda[6].ToString(".00");
                    frm_dispersion.Pos7 = ypn_pos[6];
                    frm_dispersion.Lambda8 = apn_lambda[7].ToString(".00");
                    frm_dispersion.Pos8 = ypn_pos[7];
                    frm_dispersion.Lambda9 = "";
                    frm_dispersion.Pos9 = 0.0;
                    frm_dispersion.Lambda10 = "";
                    frm_dispersion.Pos10 = 0.0;
                    frm_dispersion.Lambda11 = "";
                    frm_dispersion.Pos11 = 0.0;
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                }
                // Nine lines fill slots 1 to 9 and clear slots 10 to 13.
                if (number_of_reference_lines == 9)
                {
                    frm_dispersion.Lambda1 = apn_lambda[0].ToString(".00");
                    frm_dispersion.Pos1 = ypn_pos[0];
                    frm_dispersion.Lambda2 = apn_lambda[1].ToString(".00");
                    frm_dispersion.Pos2 = ypn_pos[1];
                    frm_dispersion.Lambda3 = apn_lambda[2].ToString(".00");
                    frm_dispersion.Pos3 = ypn_pos[2];
                    frm_dispersion.Lambda4 = apn_lambda[3].ToString(".00");
                    frm_dispersion.Pos4 = ypn_pos[3];
                    frm_dispersion.Lambda5 = apn_lambda[4].ToString(".00");
                    frm_dispersion.Pos5 = ypn_pos[4];
                    frm_dispersion.Lambda6 = apn_lambda[5].ToString(".00");
                    frm_dispersion.Pos6 = ypn_pos[5];
                    frm_dispersion.Lambda7 = apn_lambda[6].ToString(".00");
                    frm_dispersion.Pos7 = ypn_pos[6];
                    frm_dispersion.Lambda8 = apn_lambda[7].ToString(".00");
                    frm_dispersion.Pos8 = ypn_pos[7];
                    frm_dispersion.Lambda9 = apn_lambda[8].ToString(".00");
                    frm_dispersion.Pos9 = ypn_pos[8];
                    frm_dispersion.Lambda10 = "";
                    frm_dispersion.Pos10 = 0.0;
                    frm_dispersion.Lambda11 = "";
                    frm_dispersion.Pos11 = 0.0;
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                }
                // Ten lines fill slots 1 to 10 and clear slots 11 to 13.
                if (number_of_reference_lines == 10)
                {
                    frm_dispersion.Lambda1 = apn_lambda[0].ToString(".00");
                    frm_dispersion.Pos1 = ypn_pos[0];
                    frm_dispersion.Lambda2 = apn_lambda[1].ToString(".00");
                    frm_dispersion.Pos2 = ypn_pos[1];
                    frm_dispersion.Lambda3 = apn_lambda[2].ToString(".00");
                    frm_dispersion.Pos3 = ypn_pos[2];
                    frm_dispersion.Lambda4 = apn_lambda[3].ToString(".00");
                    frm_dispersion.Pos4 = ypn_pos[3];
                    frm_dispersion.Lambda5 = apn_lambda[4].ToString(".00");
                    frm_dispersion.Pos5 = ypn_pos[4];
                    frm_dispersion.Lambda6 = apn_lambda[5].ToString(".00");
                    frm_dispersion.Pos6 = ypn_pos[5];
                    frm_dispersion.Lambda7 = apn_lambda[6].ToString(".00");
                    frm_dispersion.Pos7 = ypn_pos[6];
                    frm_dispersion.Lambda8 = apn_lambda[7].ToString(".00");
                    frm_dispersion.Pos8 = ypn_pos[7];
                    frm_dispersion.Lambda9 = apn_lambda[8].ToString(".00");
                    frm_dispersion.Pos9 = ypn_pos[8];
                    frm_dispersion.Lambda10 = apn_lambda[9].ToString(".00");
                    frm_dispersion.Pos10 = ypn_pos[9];
                    frm_dispersion.Lambda11 = "";
                    frm_dispersion.Pos11 = 0.0;
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                }
                // Eleven lines fill slots 1 to 11 and clear slots 12 and 13.
                if (number_of_reference_lines == 11)
                {
                    frm_dispersion.Lambda1 = apn_lambda[0].ToString(".00");
                    frm_dispersion.Pos1 = ypn_pos[0];
                    frm_dispersion.Lambda2 = apn_lambda[1].ToString(".00");
                    frm_dispersion.Pos2 = ypn_pos[1];
                    frm_dispersion.Lambda3 = apn_lambda[2].ToString(".00");
                    frm_dispersion.Pos3 = ypn_pos[2];
                    frm_dispersion.Lambda4 = apn_lambda[3].ToString(".00");
                    frm_dispersion.Pos4 = ypn_pos[3];
                    frm_dispersion.Lambda5 = apn_lambda[4].ToString(".00");
                    frm_dispersion.Pos5 = ypn_pos[4];
                    frm_dispersion.Lambda6 = apn_lambda[5].ToString(".00");
                    frm_dispersion.Pos6 = ypn_pos[5];
                    frm_dispersion.Lambda7 = apn_lambda[6].ToString(".00");
                    frm_dispersion.Pos7 = ypn_pos[6];
                    frm_dispersion.Lambda8 = apn_lambda[7].ToString(".00");
                    frm_dispersion.Pos8 = ypn_pos[7];
                    frm_dispersion.Lambda9 = apn_lambda[8].ToString(".00");
                    frm_dispersion.Pos9 = ypn_pos[8];
                    frm_dispersion.Lambda10 = apn_lambda[9].ToString(".00");
                    frm_dispersion.Pos10 = ypn_pos[9];
                    frm_dispersion.Lambda11 = apn_lambda[10].ToString(".00");
                    frm_dispersion.Pos11 = ypn_pos[10];
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                }
                // Twelve lines fill slots 1 to 12 and clear slot 13.
                if (number_of_reference_lines == 12)
                {
                    frm_dispersion.Lambda1 = apn_lambda[0].ToString(".00");
                    frm_dispersion.Pos1 = ypn_pos[0];
                    frm_dispersion.Lambda2 = apn_lambda[1].ToString(".00");
                    frm_dispersion.Pos2 = ypn_pos[1];
                    frm_dispersion.Lambda3 = apn_lambda[2].ToString(".00");
                    frm_dispersion.Pos3 = ypn_pos[2];
                    frm_dispersion.Lambda4 = apn_lambda[3].ToString(".00");
                    frm_dispersion.Pos4 = ypn_pos[3];
                    frm_dispersion.Lambda5 = apn_lambda[4].ToString(".00");
                    frm_dispersion.Pos5 = ypn_pos[4];
                    frm_dispersion.Lambda6 = apn_lambda[5].ToString(".00");
                    frm_dispersion.Pos6 = ypn_pos[5];
                    frm_dispersion.Lambda7 = apn_lambda[6].ToString(".00");
                    frm_dispersion.Pos7 = ypn_pos[6];
                    frm_dispersion.Lambda8 = apn_lambda[7].ToString(".00");
                    frm_dispersion.Pos8 = ypn_pos[7];
                    frm_dispersion.Lambda9 = apn_lambda[8].ToString(".00");
                    frm_dispersion.Pos9 = ypn_pos[8];
                    frm_dispersion.Lambda10 = apn_lambda[9].ToString(".00");
                    frm_dispersion.Pos10 = ypn_pos[9];
                    frm_dispersion.Lambda11 = apn_lambda[10].ToString(".00");
                    frm_dispersion.Pos11 = ypn_pos[10];
                    frm_dispersion.Lambda12 = apn_lambda[11].ToString(".00");
                    frm_dispersion.Pos12 = ypn_pos[11];
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                }
                // Thirteen lines fill all slots, and no slot is cleared.
                if (number_of_reference_lines == 13)
                {
                    frm_dispersion.Lambda1 = apn_lambda[0].ToString(".00");
                    frm_dispersion.Pos1 = ypn_pos[0];
                    frm_dispersion.Lambda2 = apn_lambda[1].ToString(".00");
                    frm_dispersion.Pos2 = ypn_pos[1];
                    frm_dispersion.Lambda3 = apn_lambda[2].ToString(".00");
                    frm_dispersion.Pos3 = ypn_pos[2];
                    frm_dispersion.Lambda4 = apn_lambda[3].ToString(".00");
                    frm_dispersion.Pos4 = ypn_pos[3];
                    frm_dispersion.Lambda5 = apn_lambda[4].ToString(".00");
                    frm_dispersion.Pos5 = ypn_pos[4];
                    frm_dispersion.Lambda6 = apn_lambda[5].ToString(".00");
                    frm_dispersion.Pos6 = ypn_pos[5];
                    frm_dispersion.Lambda7 = apn_lambda[6].ToString(".00");
                    frm_dispersion.Pos7 = ypn_pos[6];
                    frm_dispersion.Lambda8 = apn_lambda[7].ToString(".00");
                    frm_dispersion.Pos8 = ypn_pos[7];
                    frm_dispersion.Lambda9 = apn_lambda[8].ToString(".00");
                    frm_dispersion.Pos9 = ypn_pos[8];
                    frm_dispersion.Lambda10 = apn_lambda[9].ToString(".00");
                    frm_dispersion.Pos10 = ypn_pos[9];
                    frm_dispersion.Lambda11 = apn_lambda[10].ToString(".00");
                    frm_dispersion.Pos11 = ypn_pos[10];
                    frm_dispersion.Lambda12 = apn_lambda[11].ToString(".00");
                    frm_dispersion.Pos12 = ypn_pos[11];
                    frm_dispersion.Lambda13 = apn_lambda[12].ToString(".00");
                    frm_dispersion.Pos13 = ypn_pos[12];
                }

                // A count outside 7..13 matches none of the blocks above, so frm_dispersion keeps
                // its previous wavelengths and coefficients, and the method stops here.
                if ( (number_of_reference_lines > 13) || (number_of_reference_lines < 7) )
                {

                    this.Cursor = Cursors.Default;
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Etalonnage impossible (le nombre de raies de référence est inférieur à 7).", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Spectral calibration fail (the number of reference lines is inferior to 7).", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }
                // l'écart max ne doit pas excéder 1,8 A !!
                if (erreur > 1.8)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("L'erreur d'étalonnage spectral est trop importante, vérifier vos données et vos paramètres.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The calibration error is too high, verify parameters and data.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                    frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                    frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                    frm_assistant_LISA1.BTN_FERMER = true;
                    return;
                }

                // mettre les résultats dans la zone globale
                // a0 + a1X + a2X²
                frm_dispersion.A0 = p0;
                frm_dispersion.A1 = p1;
                frm_dispersion.A2 = p2;

                // centre de l'effet smile
                frm_dispersion.A3 = yc;
                frm_dispersion.A4 = xc;       

                // "Ok." is appended only on this path, so it appears only after all the checks
                // above have passed.
                frm_assistant_LISA1.BOXOUT.Text = frm_assistant_LISA1.BOXOUT.Text + "Ok.\r\n";
                // curseur la ligne de saisie se déplace
                frm_assistant_LISA1.BOXOUT.SelectionStart = frm_assistant_LISA1.BOXOUT.TextLength;
                frm_assistant_LISA1.BOXOUT.ScrollToCaret();
                Application.DoEvents();                                 // libérer la file d'attente de Windows

            }
            catch (Exception error)
            {
                MessageBox.Show("Erreur : " + error);
            }
            finally
            {
                // This block runs on every exit: success, each early return and each exception. It
                // sets the four BTN_ flags back to true and puts back the default cursor.
                frm_assistant_LISA1.BTN_LISA_ETALONNAGE = true;
                frm_assistant_LISA1.BTN_LISA_MOYENNE = true;
                frm_assistant_LISA1.BTN_LISA_NOM_AUTO = true;
                frm_assistant_LISA1.BTN_FERMER = true;
                this.Cursor = Cursors.Default;      // fin du travail. Curseur par défaut.
            }
        }

    }
}
