/*
 * Builds the main window's starting state. It picks the UI language and the FITS extension from
 * saved settings, runs the designer setup, and records the designer positions and sizes of the tab
 * control, track bars, scroll bars, panels and canvases into the m_resize_calib, m_resize_image
 * and m_resize_profil records. It then sets '.' as the decimal separator for the current thread,
 * creates each helper dialog once with this form as owner, and disables most processing buttons.
 * The rest copies values from Properties.Settings.Default into text boxes, check boxes, radio
 * buttons and dialog properties, and enables the dependent fields that match each restored flag.
 * Order matters: the language comes first, the layout is captured right after InitializeComponent,
 * the culture changes before any number becomes text, and the dialogs exist before their
 * properties are filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Drawing;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Threading;

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Field initializers run before the constructor body, so both cultures already exist when
        /// the language test below picks one. They are used only for the UI culture. Number
        /// formatting is set separately further down, from a copy of the user's own culture.
        /// </summary>
        CultureInfo EnglishCulture = new CultureInfo("en-US");
        CultureInfo FrenchCulture = new CultureInfo("fr-FR");

        /// <summary>
        /// wide_y starts at 150 and m_file_priority at 1. This constructor reads and changes
        /// neither.
        /// </summary>
        int wide_y = 150;
        int m_file_priority = 1;

        /// <summary>
        /// m_index_input_dialog_box starts at 1 and m_work_directory at true. Neither is touched
        /// anywhere in the constructor.
        /// </summary>
        int m_index_input_dialog_box = 1;
        bool m_work_directory = true;
        /// <summary>
        /// The array has exactly ten slots, and every element is null until something stores a
        /// string in it. Code that reads it must expect null entries, not empty strings.
        /// </summary>
        string[] Command_History_List = new string[10];

        /// <summary>
        /// These three names are static, so every Form1 instance shares them and they keep their
        /// values for the life of the process. Each starts as an empty string, not null.
        /// </summary>
        static string g_NomIn = "";
        static string g_NomOut = "";
        static string g_NomCalib = "";

        /// <summary>
        /// All four position markers start at -1, and the constructor does not set them again.
        /// </summary>
        int last_pos1 = -1;
        int last_pos2 = -1;
        int erase_pos1 = -1;
        int erase_pos2 = -1;

        /// <summary>
        /// The saved-name strings start empty rather than null, so string calls on them do not fail
        /// before anything is stored.
        /// </summary>
        string save_nom_courant = "";
        /// <summary>
        /// The initial value 2 does not last: later in the constructor it is overwritten with the
        /// saved RatioMax. Any Form1 whose construction completes holds the saved value instead.
        /// </summary>
        public double BorneSup = 2d;
        string save_nom_courant_image = "";
        string save_nom_courant_image_Bis = "";
        
        /// <summary>
        /// An exception raised while a setting is restored escapes this constructor and the form is
        /// never shown. Examples are an out-of-range combo index, an out-of-range numeric value, or
        /// a list file that cannot be opened. The steps run in the fixed order that the comments
        /// below describe.
        /// </summary>
        public Form1()
        {
            // The language is read first because the UI culture has to be set before
            // InitializeComponent runs. That way the designer code builds the controls under the
            // chosen culture.
            Global.LANGUE = dalsavan.Properties.Settings.Default.LANGUE;

            // Only the exact string "FR" selects French. Any other value, including an empty or
            // lower-case one, falls through to English. The same test is repeated for every
            // language-dependent text in the constructor.
            if (Global.LANGUE == "FR")
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = FrenchCulture;
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = EnglishCulture;
            }

            // The saved extension decides which of radioFIT and radioFITS is checked further down.
            // Any value other than ".fit", including ".FIT" or an empty string, counts as the
            // second choice.
            Global.FITS = dalsavan.Properties.Settings.Default.FITS;

            // The controls referenced after this point exist only once this call returns. Every
            // read of Location and Size below must therefore follow it.
            InitializeComponent();

            /****** DEBUT RESSIZE ******/
            /* sauvegarder la largeur et la hauteur originale de la fenêtre FORM1 */
            m_ref_win_size = this.Size;

            // l'alignement des 3 onglets est le même pour les commandes suivantes précédentes
            m_resize_calib.pos_Tab = tabControl1.Location;
            // Location is a Point and Size is a Size, and both are value types. Each stored value
            // is therefore a snapshot of the designer layout, and later moves or resizes of the
            // controls do not change it.
            m_resize_calib.size_Tab = tabControl1.Size;

            // l'alignement des 2 tracks bar est le même pour les commandes suivantes précédentes
            m_resize_calib.pos_trackBarShBis = trackBarShBis.Location;
            // Both position and size are kept for the two Bis track bars. The four calibration
            // image panels just below keep only their position.
            m_resize_calib.size_trackBarShBis = trackBarShBis.Size;
            m_resize_calib.pos_trackBarSbBis = trackBarSbBis.Location;
            m_resize_calib.size_trackBarSbBis = trackBarSbBis.Size;

            // sauvegarder la position des 4 zones d'images de droite pour l'onglet "etalonnage"
            m_resize_calib.panel_Etalonnage1 = this.panel_Etalonnage1.Location;
            // The panels' sizes are not recorded, so only their top-left corners are part of the
            // saved reference layout.
            m_resize_calib.panel_Etalonnage2 = this.panel_Etalonnage2.Location;
            m_resize_calib.panel_Etalonnage3 = this.panel_Etalonnage3.Location;
            m_resize_calib.panel_Etalonnage4 = this.panel_Etalonnage4.Location;

            // sauvegarder la position et la taille des outils de scroll du canvas (ouverture de fichier fits)
            m_resize_calib.pos_hScrollBarBis = hScrollBarBis.Location;
            // For the Bis canvas, the location and the size of the horizontal and vertical scroll
            // bars are stored separately, four values in all. The canvas itself keeps only its
            // size.
            m_resize_calib.pos_vScrollBarBis = vScrollBarBis.Location;
            m_resize_calib.size_hScrollBarBis = hScrollBarBis.Size;
            m_resize_calib.size_vScrollBarBis = vScrollBarBis.Size;

            // sauvegarder la taille du canvas (ouverture de fichier fits)
            m_resize_calib.size_picDisplayBis = picDisplayBis.Size;

            // sauvegarder la position et la taille des outils de seuillage (ouverture de fichier fits)
            m_resize_image.pos_trackBarSh = trackBarSh.Location;
            // On the image tab, the two threshold track bars keep both position and size. The save
            // button and the 2D header button keep only their position.
            m_resize_image.size_trackBarSh = trackBarSh.Size;
            m_resize_image.pos_trackBarSb = trackBarSb.Location;
            m_resize_image.size_trackBarSb = trackBarSb.Size;
            m_resize_image.pos_btnSaveImage = btnSaveImage.Location;

            // The 2D header button is stored with the image tab record, alongside the threshold
            // controls.
            m_resize_image.pos_btn_header_2D = btn_header_2D.Location;

            // sauvegarder la position des 8 boutons pour l'onglet "l'outil de mesure"
            m_resize_image.pos_checkReticule = checkReticule.Location; ;
            // Only Location is stored for the measuring buttons and the coordinate group. Their
            // sizes are not part of the recorded layout.
            m_resize_image.pos_btnComputeFWHM = btnComputeFWHM.Location;
            m_resize_image.pos_btnComputeStat = btnComputeStat.Location;
            m_resize_image.pos_btnComputeTilt = btnComputeTilt.Location;
            m_resize_image.pos_btnComputeSlant = btnComputeSlant.Location;
            m_resize_image.pos_btnComputePSF = btnComputePSF.Location;
            // The coordinate group box is stored as a single position, which covers the controls
            // it contains as one unit.
            m_resize_image.pos_groupXY = groupXY.Location;

            // The domain label, the two threshold display labels and the two range text boxes are
            // all stored by position only.
            m_resize_image.pos_lbl_Domaine = lbl_Domaine.Location;

            m_resize_image.pos_lblDispSh = lblDispSh.Location;
            m_resize_image.pos_lblDispSb = lblDispSb.Location;

            m_resize_image.pos_txtRangeMax = txtRangeMax.Location;
            m_resize_image.pos_txtRangeMin = txtRangeMin.Location;


            // Only panels 3 and 4 of the image tab are recorded here. The other image panels have
            // no stored reference point.
            m_resize_image.panel_Image3 = this.panel_Image3.Location;
            m_resize_image.panel_Image4 = this.panel_Image4.Location;

            // sauvegarder la position et la taille des outils de scroll du canvas (ouverture de fichier fits)
            m_resize_image.pos_hScrollBar = hScrollBar.Location;
            // As on the Bis canvas, the main canvas scroll bars keep location and size, while the
            // canvas keeps only its size.
            m_resize_image.pos_vScrollBar = vScrollBar.Location;
            m_resize_image.size_hScrollBar = hScrollBar.Size;
            m_resize_image.size_vScrollBar = vScrollBar.Size;

            // sauvegarder la taille du canvas (ouverture de fichier fits)
            m_resize_image.size_picDisplay = picDisplay.Size;

            // The profile tab keeps two panel positions, plus the position and size of its scroll
            // bar and the size of its plot. The plot's location is not recorded.
            m_resize_profil.panel_Profil1 = this.panel_Profil1.Location;
            m_resize_profil.panel_Profil2 = this.panel_Profil2.Location;

            // sauvegarder la position et la taille des outils de scroll du canvas
            m_resize_profil.pos_hScrollNorm = hScrollNorm.Location;
            m_resize_profil.size_hScrollNorm = hScrollNorm.Size;
            m_resize_profil.size_picPlot3 = picPlot3.Size;

            /****** FIN RESSIZE ******/


            Global.APPLICATION = "ISIS";
            Global.VERSION = "ISIS V6.1.0";

            // The window title is the same text in both language branches, so the language has no
            // effect on it.
            if (Global.LANGUE == "FR")
            {
                this.Text = "ISIS - V6.1.0";
            }
            else
            {
                this.Text = "ISIS - V6.1.0";
            }

            // radioFrancais and radioAnglais mirror Global.LANGUE with the same "FR" test, so the
            // options page shows the language actually in use. Exactly one of them is checked
            // here.
            if (Global.LANGUE == "FR")
            {
                this.radioFrancais.Checked = true;
            }
            else
            {
                this.radioAnglais.Checked = true;
            }

            // radioFIT is checked only for exactly ".fit"; every other value checks radioFITS.
            if (Global.FITS == ".fit")
            {
                this.radioFIT.Checked = true;
            }
            else
            {
                this.radioFITS.Checked = true;
            }

            // The text box shows the setting exactly as stored. Global.DATABASE gets a copy that
            // is made to end with a backslash.
            txtDataBase.Text = dalsavan.Properties.Settings.Default.DataBase;
            String db = dalsavan.Properties.Settings.Default.DataBase;

            // Example: "D:\spectra" becomes "D:\spectra\". A value that already ends in a
            // backslash is kept as is. An empty value stays empty, because the length test runs
            // first and Substring is never called with a start of -1.
            if ((db.Length > 0) && (db.Substring(db.Length - 1, 1) != "\\"))
            {
                db = db + "\\";
            }

            // With an empty setting Global.DATABASE is empty. File names built from it below are
            // then relative, and File.Exists resolves them against the current working directory.
            Global.DATABASE = db;

            //Change the decimal separator at startup to match with parsing ("." or ","), for this sesssion only
            CultureInfo Original_Culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            // CultureInfo.CurrentCulture is read-only, so a clone is edited instead. Only the
            // decimal separator changes; grouping, dates and the other rules of the user's culture
            // stay. Example: under a culture that writes 1,5 the ToString calls below now give
            // "1.5".
            Original_Culture.NumberFormat.NumberDecimalSeparator = "."; // Decimal separator
            // The change applies to the current thread only. It comes before every numeric
            // ToString in the constructor: none of the settings copied above this point are
            // numbers, so each number shown in the form uses '.'.
            Thread.CurrentThread.CurrentCulture = Original_Culture;

            /****** DEBUT INSTANCIATION DES CLASSES *****/

            frm_normalise = new Normalisation();   // Fenêtre Normalisation (manu)
            // Each helper dialog is created once and kept in a field. Setting Owner keeps the
            // dialog in front of this form and minimizes and closes it with this form. Their
            // properties are filled from settings further down, so the creation has to happen
            // first.
            frm_normalise.Owner = this;

            frm_normalise2 = new Normalisation2();   // Fenêtre Normalisation (auto)
            frm_normalise2.Owner = this;

            frm_decouper = new Decouper();   // Fenêtre Découper
            frm_decouper.Owner = this;

            frm_H2O = new RemoveH2O();   // Fenêtre enlever H2O
            frm_H2O.Owner = this;

            frm_gauss = new FiltrageGauss();   // Fenêtre Gauss
            frm_gauss.Owner = this;

            // Two header windows are created, one for the 1D header and one for the 2D header.
            // Each is kept in its own field.
            frm_header = new DisplayHeaderFits();   // Fenêtre Header
            frm_header.Owner = this;

            frm_header_2D = new DisplayHeader2D();   // Fenêtre Header 2D
            frm_header_2D.Owner = this;

            // frm_setup_eshel gets its many parameters near the end of the constructor, so it must
            // exist well before that point.
            frm_setup_eshel = new DisplaySetupeShel();   // Fenêtre Header
            frm_setup_eshel.Owner = this;

            frm_shift = new Shift();   // Fenêtre Shift
            frm_shift.Owner = this;

            frm_math = new Arithmetique();   // Fenêtre Arithmétique
            frm_math.Owner = this;

            frm_dispersion = new Dispersion();   // Fenêtre Dispersion
            frm_dispersion.Owner = this;

            // frm_binning is configured later from BinFlag and bin_auto_value. Creating it here is
            // what allows those property writes.
            frm_binning = new Binning();   // Fenêtre Binning
            frm_binning.Owner = this;

            frm_fwhm = new Fwhm();   // Fenêtre Mesurer le FWHM
            frm_fwhm.Owner = this;

            bool flag_NOA;
            // One file test decides flag_NOA: whether this one data file exists inside the
            // database folder. That single answer is handed to the database window and to the
            // constructors of frm_assistant_LISA2 and frm_reponse, so all three see the same
            // result taken at startup.
            String DATABASE_PATH_NOA = Global.DATABASE + "hd74280.dat";

            // The test runs only once. If the file is added or removed while the program is
            // running, nothing in this constructor notices.
            if (File.Exists(DATABASE_PATH_NOA) == true)
            {
                frm_display_database = new DisplayDataBase(true);   // Fenêtre Database
                // The same flag is written both into the constructor argument and into the
                // flag_NOA property of the window.
                frm_display_database.flag_NOA = true;
                flag_NOA = true;
            }
            else
            {
                frm_display_database = new DisplayDataBase(false);   // Fenêtre Database
                frm_display_database.flag_NOA = false;
                flag_NOA = false;
            }

            // Owner is set after the if/else, so it applies whichever constructor argument was
            // used.
            frm_display_database.Owner = this;

            frm_assistant_LISA1 = new AssistantLISA();   // Fenêtre Assistant Lisa
            frm_assistant_LISA1.Owner = this;

            // Unlike frm_assistant_LISA1, this dialog takes flag_NOA at construction. That is why
            // it has to be created after the file test.
            frm_assistant_LISA2 = new AssistantLISA2(flag_NOA);   // Fenêtre Assistant Lisa
            frm_assistant_LISA2.Owner = this;

            frm_ratio = new MakeRatio();   // Fenêtre Fichier Ratio
            frm_ratio.Owner = this;

            // frm_reponse also depends on flag_NOA, so moving the file test below this line would
            // break compilation: flag_NOA would be unassigned.
            frm_reponse = new MakeReponse(flag_NOA);   // Fenêtre Fichier Reponse
            frm_reponse.Owner = this;

            frm_editer = new Editer();   // Fenêtre Editer
            frm_editer.Owner = this;

            /****** FIN INSTANCIATION DES CLASSES *****/

            // initialisation des variables graphiques
            this.trackBarSh.Value = this.trackBarSh.Maximum;
            // Putting the upper threshold at its maximum and the lower one at zero gives the
            // widest display range. The same is done on both the image tab and the Bis tab.
            this.trackBarSb.Value = 0;

            this.trackBarShBis.Value = this.trackBarShBis.Maximum;
            this.trackBarSbBis.Value = 0;

            // quelques variables globales d'initialisation
            m_panWidth = this.picDisplay.Width;
            // The canvas sizes are read after InitializeComponent, so they reflect the designer
            // sizes before any window resize.
            m_panHeight = this.picDisplay.Height;

            m_panWidth_Bis = this.picDisplayBis.Width;
            m_panHeight_Bis = this.picDisplayBis.Height;

            // Only the width of the profile plot is recorded here. No height field is set for it.
            m_panWidthNorm = this.picPlot3.Width;

            m_scale_profil = 0.05;  // cela correspond à 1/20 ième de pixel
            m_mouse_x_profil = 0; // initialisation de la position de la souris
            // The profile view starts with no valid profile, its mouse position at 0 and a scale
            // of 0.05.
            m_profil_valide = false;

            // pour l'ouverture réinitialisé (fits ou dat)
            m_courant_max = 0; // réinitialisation du maximum courant, a faire impérativement pour Sigma
            m_courant_min = 0; // réinitialisation du minimum courant, a faire impérativement pour Saturation

            m_cursor_color = 0; // réinitialisation du curseur de lambda
            m_nb_graph_to_plot = 1;

            // initialisation des radiobutton
            this.radio_FITS.Checked = true;

            // These radio defaults are fixed here rather than read from settings: FITS,
            // horizontal, the first maxim option, and summation in both 1D and 2D.
            this.radioHorizontal.Checked = true;

            this.radioMaxim1.Checked = true;

            this.radioSomme.Checked = true;

            this.radioSomme2D.Checked = true;

            // initialisations des boutons...
            btnSaveProfil.Enabled = false;
            // Commands that act on loaded data start disabled. In this whole list, the database
            // window button is the only one set to enabled.
            btnSaveImage.Enabled = false;
            btnSaveImageBis.Enabled = false;

            btn_header_2D.Enabled = false;
            btn_header_2DBis.Enabled = false;

            btn_Decouper.Enabled = false;
            btn_H2O.Enabled = false;
            btn_Dispersion.Enabled = false;
            btn_Reponse.Enabled = false;

            // Fenêtres...
            btn_Normalisation.Enabled = false;
            btn_Normalisation2.Enabled = false;
            btn_Filtrage.Enabled = false;
            btn_header.Enabled = false;
            btn_Shift.Enabled = false;
            btn_Math.Enabled = false;

            btnComputeSlant.Enabled = false;
            // Both the slant and the smile buttons of the Bis tab start disabled here. The
            // spectrograph model test at the end of the constructor then enables exactly one of
            // them.
            btnComputeSlantBis.Enabled = false;
            btnComputeSmileBis.Enabled = false;

            btnComputeTilt.Enabled = false;
            btnComputeTiltBis.Enabled = false;

            btnComputeStat.Enabled = false;
            btnComputeStatBis.Enabled = false;

            btnComputeFWHM.Enabled = false;
            btnComputeFWHMBis.Enabled = false;

            btnComputePSF.Enabled = false;
            btnComputePSFBis.Enabled = false;

            // The database button stays usable at start whether or not flag_NOA was found true.
            btn_DisplayDataBase.Enabled = true;
            btn_FWHM.Enabled = false;

            btn_Ratio.Enabled = false;
            BtnCopier.Enabled = false;

            btn_Editer.Enabled = false;

            // on désactive tous les 2D Display !
            BtnCopier.Enabled = false;

            btnSmileStop.Enabled = false;
            btnSERStop.Enabled = false;

            // on efface le contenu des 12 labels sous l'image après une initialisation complète
            Clear_Header_Profil();
            // header_2D_courant is passed by reference, so Clear_Header_2D can assign the field
            // itself and not just a copy of it.
            Clear_Header_2D(ref header_2D_courant);

            // The coordinate and intensity labels keep their prefixes. The image, date and ti
            // labels are emptied. The same six-label pattern is repeated for the Bis tab below.
            lblPos2X.Text = "X :";
            lblPos2Y.Text = "Y :";
            lblIntensite2.Text = "I : ";
            lblDisplayImage.Text = "";
            lbl_display_date.Text = "";
            lbl_display_ti.Text = "";

            lblPos2XBis.Text = "X :";
            lblPos2YBis.Text = "Y :";
            lblIntensite2Bis.Text = "I : ";
            lblDisplayImageBis.Text = "";
            lbl_display_dateBis.Text = "";
            lbl_display_tiBis.Text = "";

            // The four plot labels and the two helio labels are emptied, so no designer text is
            // visible when the form opens.
            lblPlot11.Text = "";
            lblPlot12.Text = "";
            lblPlot13.Text = "";
            lblPlot14.Text = "";

            lblHelioType.Text = "";
            lblHelioMagnitude.Text = "";

            // The selection rectangle starts at the origin with zero width and height. Its dashed
            // OrangeRed pen is created once here and kept in a field.
            m_SelectRcPen = new Pen(Color.OrangeRed);
            m_SelectRcPen.DashStyle = DashStyle.Dash;
            m_SelectRcDraw.X = 0;
            m_SelectRcDraw.Y = 0;
            m_SelectRcDraw.Width = 0;
            m_SelectRcDraw.Height = 0;

            // m_SelectRcSky uses a dashed GreenYellow pen and m_SelectRcBin a solid LightSkyBlue
            // pen, so the three rectangles can be told apart on screen.
            m_SelectRcSky = new Pen(Color.GreenYellow);
            m_SelectRcSky.DashStyle = DashStyle.Dash;

            m_SelectRcBin = new Pen(Color.LightSkyBlue);
            m_SelectRcBin.DashStyle = DashStyle.Solid;

            // initialisation des 6 zooms possibles (x 0.10, 0.25, 0.50, 1.00, 2.00, Complet)
            if (Global.LANGUE == "FR")
            {
                // Both language lists hold six entries in the same order, with the full view
                // first. A given SelectedIndex therefore means the same zoom in either language.
                comboZoom.Items.AddRange(new object[] { "Complet", "x 0.10", "x 0.25", "x 0.50", "x 1.00", "x 2.00" });
            }
            else
            {
                comboZoom.Items.AddRange(new object[] { "Full", "x 0.10", "x 0.25", "x 0.50", "x 1.00", "x 2.00" });
            }

            // Index 0 is the full view. The combo starts disabled even though an entry is
            // selected.
            this.comboZoom.SelectedIndex = 0;
            comboZoom.Enabled = false;

            // All three drawing surfaces show a cross cursor from the start.
            picDisplay.Cursor = Cursors.Cross;
            picDisplayBis.Cursor = Cursors.Cross;
            picPlot3.Cursor = Cursors.Cross;

            // The working path, the plotting tool path and the file-existence check are restored
            // from settings. The last one goes into the m_check_file_exist field rather than a
            // control, so nothing on screen shows it at this point.
            txtPath.Text = dalsavan.Properties.Settings.Default.working_path;
            txtPathGnuplot.Text = dalsavan.Properties.Settings.Default.PathGnuplot;
            this.m_check_file_exist = dalsavan.Properties.Settings.Default.check_file_exist;

            // paramètres Extinction
            txtExtincNom.Text = dalsavan.Properties.Settings.Default.ExtincNom;
            // From here on, numeric settings are turned into text with ToString() under the '.'
            // culture set above. A saved 0.25 therefore appears as "0.25".
            txtExtincLambda1.Text = dalsavan.Properties.Settings.Default.ExtincLambda1.ToString();
            txtExtincLambda2.Text = dalsavan.Properties.Settings.Default.ExtincLambda2.ToString();
            txtExtincPas.Text = dalsavan.Properties.Settings.Default.ExtincPas.ToString();
            txtExtincHauteur.Text = dalsavan.Properties.Settings.Default.ExtincHauteur.ToString();
            txtExtincAltitude.Text = dalsavan.Properties.Settings.Default.ExtincAltitude.ToString();
            txtExtincAOD.Text = dalsavan.Properties.Settings.Default.ExtincAOD.ToString();

            // Paramètres dérougissement
            txtExtinctionIn.Text = dalsavan.Properties.Settings.Default.ExtinctionIn;
            txtExtinctionOut.Text = dalsavan.Properties.Settings.Default.ExtinctionOut;
            txtExtinctionEBV.Text = dalsavan.Properties.Settings.Default.ExtinctionEbv.ToString();

            // The de-reddening radio is checked on every start; it is not restored from settings.
            radioExtinctionDerougissement.Checked = true;

            // Paramètres réfraction
            txtRefracHauteur.Text = dalsavan.Properties.Settings.Default.RefracHauteur.ToString();
            txtRefracTemperature.Text = dalsavan.Properties.Settings.Default.RefracTemperature.ToString();
            txtRefracPression.Text = dalsavan.Properties.Settings.Default.RefracPression.ToString();
            txtRefracHumidite.Text = dalsavan.Properties.Settings.Default.RefracHumidite.ToString();
            txtRefracFocale.Text = dalsavan.Properties.Settings.Default.RefracFocale.ToString();
            txtRefracLambda1.Text = dalsavan.Properties.Settings.Default.RefracLambda1.ToString();
            txtRefracLambda2.Text = dalsavan.Properties.Settings.Default.RefracLambda2.ToString();
            txtRefracFente.Text = dalsavan.Properties.Settings.Default.RefracFente.ToString();

            // paramètres Linéarisation
            txtGenLin2.Text = dalsavan.Properties.Settings.Default.gen_lin;
            txtNbLin2.Text = dalsavan.Properties.Settings.Default.nb_lin.ToString();
            txtOutLin2.Text = dalsavan.Properties.Settings.Default.out_lin;
            txtX1Lin2.Text = dalsavan.Properties.Settings.Default.x1_lin.ToString();
            txtY1Lin2.Text = dalsavan.Properties.Settings.Default.y1_lin.ToString();
            txtX2Lin2.Text = dalsavan.Properties.Settings.Default.x2_lin.ToString();
            txtY2Lin2.Text = dalsavan.Properties.Settings.Default.y2_lin.ToString();

            // paramètres d'étalonnage par correction
            txtGenCorrectLin.Text = dalsavan.Properties.Settings.Default.gen_correct_lin;
            txtNbCorrectLin.Text = dalsavan.Properties.Settings.Default.nb_correct_lin.ToString();
            txtOutCorrectLin.Text = dalsavan.Properties.Settings.Default.out_correct_lin;
            txtA0CorrectLin.Text = dalsavan.Properties.Settings.Default.a0_correct_lin.ToString();
            txtA1CorrectLin.Text = dalsavan.Properties.Settings.Default.a1_correct_lin.ToString();
            txtA2CorrectLin.Text = dalsavan.Properties.Settings.Default.a2_correct_lin.ToString();
            txtA3CorrectLin.Text = dalsavan.Properties.Settings.Default.a3_correct_lin.ToString();
            txtA4CorrectLin.Text = dalsavan.Properties.Settings.Default.a4_correct_lin.ToString();

            // paramètres pour linéarisation en longueur d'onde
            txtLinIn2.Text = dalsavan.Properties.Settings.Default.LinIn;
            txtLinOut2.Text = dalsavan.Properties.Settings.Default.LinOut;
            // The five coefficients A0 to A4 use default double formatting. Very small values can
            // appear in exponent form, for example 0.00001 shows as "1E-05".
            txtLinA02.Text = dalsavan.Properties.Settings.Default.LinA0.ToString();
            txtLinA12.Text = dalsavan.Properties.Settings.Default.LinA1.ToString();
            txtLinA22.Text = dalsavan.Properties.Settings.Default.LinA2.ToString();
            txtLinA32.Text = dalsavan.Properties.Settings.Default.LinA3.ToString();
            txtLinA42.Text = dalsavan.Properties.Settings.Default.LinA4.ToString();

            // paramètres VCorrel
            txtCorrelInput.Text = dalsavan.Properties.Settings.Default.RVCorrelInput;
            txtCorrelRef.Text = dalsavan.Properties.Settings.Default.RVCorrelRef;
            txtCorrelWCCF.Text = dalsavan.Properties.Settings.Default.RVCorrelWCCF.ToString();
            txtCorrelStep.Text = dalsavan.Properties.Settings.Default.RVCorrelStep.ToString();
            txtCorrelVh1.Text = dalsavan.Properties.Settings.Default.RVCorrelVh1.ToString();
            txtCorrelVh2.Text = dalsavan.Properties.Settings.Default.RVCorrelVh2.ToString();

            // paramètres Phases
            txtPeriodFile.Text = dalsavan.Properties.Settings.Default.PERIOD_File;
            txtPeriodMax.Text = dalsavan.Properties.Settings.Default.PERIOD_Max.ToString();
            txtPeriodMin.Text = dalsavan.Properties.Settings.Default.PERIOD_Min.ToString();
            txtPeriodStep.Text = dalsavan.Properties.Settings.Default.PERIOD_Step.ToString();

            txtPhaseIn.Text = dalsavan.Properties.Settings.Default.PHASE_In;
            txtPhaseJD0.Text = dalsavan.Properties.Settings.Default.PHASE_JD0.ToString();
            txtPhaseSigma.Text = dalsavan.Properties.Settings.Default.PHASE_Sigma.ToString();
            txtPhaseK.Text = dalsavan.Properties.Settings.Default.PHASE_K.ToString();
            txtPhaseRV.Text = dalsavan.Properties.Settings.Default.PHASE_RV.ToString();
            txtPhaseP.Text = dalsavan.Properties.Settings.Default.PHASE_P.ToString();

            // paramètres éphéméride
            txtEphemNom.Text = dalsavan.Properties.Settings.Default.EPHEM_Nom;
            txtEphemJD0.Text = dalsavan.Properties.Settings.Default.EPHEM_JD0.ToString();
            txtEphemJD1.Text = dalsavan.Properties.Settings.Default.EPHEM_JD1.ToString();
            txtEphemJD2.Text = dalsavan.Properties.Settings.Default.EPHEM_JD2.ToString();
            txtEphemStep.Text = dalsavan.Properties.Settings.Default.EPHEM_Step.ToString();
            txtEphemK.Text = dalsavan.Properties.Settings.Default.EPHEM_K.ToString();
            txtEphemRV.Text = dalsavan.Properties.Settings.Default.EPHEM_RV.ToString();
            txtEphemP.Text = dalsavan.Properties.Settings.Default.EPHEM_P.ToString();

            // paramètres animation spectrale
            txtAnimJour.Text = dalsavan.Properties.Settings.Default.AnimJour;
            txtAnimMois.Text = dalsavan.Properties.Settings.Default.AnimMois;
            txtAnimAnnee.Text = dalsavan.Properties.Settings.Default.AnimAnnee;
            txtAnimJd.Text = dalsavan.Properties.Settings.Default.AnimJd;

            // paramètres calcul helio
            txtHelioJour.Text = dalsavan.Properties.Settings.Default.HelioJour;
            txtHelioMois.Text = dalsavan.Properties.Settings.Default.HelioMois;
            txtHelioAnnee.Text = dalsavan.Properties.Settings.Default.HelioAnnee;
            txtHelioHeure.Text = dalsavan.Properties.Settings.Default.HelioHeure;
            txtHelioMinute.Text = dalsavan.Properties.Settings.Default.HelioMinute;
            txtHelioSeconde.Text = dalsavan.Properties.Settings.Default.HelioSeconde;
            txtHelioDeg.Text = dalsavan.Properties.Settings.Default.HelioDeg;
            txtHelioMin.Text = dalsavan.Properties.Settings.Default.HelioMin;
            txtHelioSec.Text = dalsavan.Properties.Settings.Default.HelioSec;
            // Longitude, latitude and altitude are numeric settings and go through ToString. The
            // date, time and angle parts above are stored as strings and are copied unchanged.
            txtHelioLongitude.Text = dalsavan.Properties.Settings.Default.HelioLongitude.ToString();
            txtHelioLatitude.Text = dalsavan.Properties.Settings.Default.HelioLatitude.ToString();
            txtHelioAltitude.Text = dalsavan.Properties.Settings.Default.HelioAltitude.ToString();

            // paramètres de Simbad
            txt_ObjetSimbad.Text = dalsavan.Properties.Settings.Default.NameSimbad;

            // paramètres de décalage spectre
            txtShiftIn.Text = dalsavan.Properties.Settings.Default.shift_in;
            txtShiftOut.Text = dalsavan.Properties.Settings.Default.shift_out;
            txtShiftVitesse.Text = dalsavan.Properties.Settings.Default.shift_vitesse.ToString();
            // ShiftMode true checks the km/s radio and false checks the ångström radio, so one of
            // the pair is checked in either case.
            if (dalsavan.Properties.Settings.Default.ShiftMode)
            {
                radioShift_kms.Checked = true;
            }
            else
            {
                radioShift_angstroms.Checked = true;
            }

            // InterpolMode true picks the spline radio and false the linear one.
            if (dalsavan.Properties.Settings.Default.InterpolMode)
            {
                radioInterpolSpline.Checked = true;
            }
            else
            {
                radioInterpolLinear.Checked = true;
            }

            // SommationMode false checks the standard summation radio, and true checks the
            // weighted one.
            if (dalsavan.Properties.Settings.Default.SommationMode == false)
            {
                radioSommeStandard.Checked = true;
            }
            else
            {
                radioSommePondere.Checked = true;
            }

            // on initialse les paramètres pour Quickview
            text_quicklook_entree.Text = dalsavan.Properties.Settings.Default.quick_entree;
            text_quicklook_sortie.Text = dalsavan.Properties.Settings.Default.quick_sortie;
            text_quicklook_dark.Text = dalsavan.Properties.Settings.Default.quick_dark;
            text_quicklook_offset.Text = dalsavan.Properties.Settings.Default.quick_offset;
            text_quicklook_reponse.Text = dalsavan.Properties.Settings.Default.quick_reponse;
            text_quicklook_nombre.Text = dalsavan.Properties.Settings.Default.quick_nombre.ToString();
            text_quicklook_pixel.Text = dalsavan.Properties.Settings.Default.quick_pixel.ToString();
            text_quicklook_dispersion.Text = dalsavan.Properties.Settings.Default.quick_dispersion.ToString();
            text_quicklook_X.Text = dalsavan.Properties.Settings.Default.quick_X.ToString();
            text_quicklook_Y.Text = dalsavan.Properties.Settings.Default.quick_Y.ToString();

            // quick_flag_nombre true checks radio_quicklook_n; otherwise radio_quicklook_1 is
            // checked.
            if (dalsavan.Properties.Settings.Default.quick_flag_nombre == true)
            {
                radio_quicklook_n.Checked = true;
            }
            else
            {
                radio_quicklook_1.Checked = true;
            }

            // 0-LISA
            // 1-LHIRES150
            // 2-LHIRES300
            // 3-LHIRES600
            // 4-LHIRES1200
            // 5-LHIRES2400
            // 6-AUTRE

            if (dalsavan.Properties.Settings.Default.quick_modele == 0)
            {
                // quick_modele is matched against the values 0 to 6 listed above. Any other value
                // checks none of the seven radios, which then keep the state the designer gave
                // them.
                radio_quicklook_LISA.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.quick_modele == 1)
            {
                radio_quicklook_LHIRES150.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.quick_modele == 2)
            {
                radio_quicklook_LHIRES300.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.quick_modele == 3)
            {
                radio_quicklook_LHIRES600.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.quick_modele == 4)
            {
                radio_quicklook_LHIRES1200.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.quick_modele == 5)
            {
                radio_quicklook_LHIRES2400.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.quick_modele == 6)
            {
                radio_quicklook_AUTRE.Checked = true;
            }

            if (dalsavan.Properties.Settings.Default.quick_ponctuel == true)
            {
                // quick_ponctuel and quick_etendu can only check their radio, never uncheck it.
                // When both flags are false, the designer state of the two radios is kept.
                radio_quicklook_ponctuel.Checked = true;
            }

            if (dalsavan.Properties.Settings.Default.quick_etendu == true)
            {
                radio_quicklook_etendu.Checked = true;
            }

            // paramètres de quicklook
            txtSeuilHaut.Text = dalsavan.Properties.Settings.Default.SeuilHaut.ToString();
            txtSeuilBas.Text = dalsavan.Properties.Settings.Default.SeuilBas.ToString();
            // The automatic-threshold check box is restored from settings but then disabled right
            // away. Both threshold text boxes and their labels are disabled as well, so none of
            // them can be edited from the start.
            if (dalsavan.Properties.Settings.Default.SeuilAuto == true)
            {
                chkSeuilAuto2.Checked = true;
            }
            else
            {
                chkSeuilAuto2.Checked = false;
            }
            chkSeuilAuto2.Enabled = false;
            txtSeuilHaut.Enabled = false;
            txtSeuilBas.Enabled = false;
            lblSeuilHaut.Enabled = false;
            lblSeuilBas.Enabled = false;

            // paramètres du coherence des noms
            if (dalsavan.Properties.Settings.Default.CoherenceNoms == true)
            {
                chkCoherenceNoms.Checked = true;
            }
            else
            {
                chkCoherenceNoms.Checked = false;
            }

            if (dalsavan.Properties.Settings.Default.AddObsName == true)
            {
                chkAddObserverName.Checked = true;
            }
            else
            {
                chkAddObserverName.Checked = false;
            }

            // paramètres de création flat2
            txtGenFlat2.Text = dalsavan.Properties.Settings.Default.gen_flat2;
            txtNbFlat2.Text = dalsavan.Properties.Settings.Default.nb_flat2.ToString();
            txtDarkFlat2.Text = dalsavan.Properties.Settings.Default.dark_flat2;
            txtOffsetFlat2.Text = dalsavan.Properties.Settings.Default.offset_flat2;
            txtOutFlat2.Text = dalsavan.Properties.Settings.Default.flat2;

            // paramètres de création flat3
            frm_assistant_LISA2.GEN_FLAT3 = dalsavan.Properties.Settings.Default.gen_flat3;
            // The flat3 values go to frm_assistant_LISA2 rather than to controls on this form.
            // NB_FLAT3 receives the count already turned into text.
            frm_assistant_LISA2.NB_FLAT3 = dalsavan.Properties.Settings.Default.nb_flat3.ToString();
            frm_assistant_LISA2.OUT_FLAT3 = dalsavan.Properties.Settings.Default.flat3;

            // paramètres de permutation
            txtGenPermut.Text = dalsavan.Properties.Settings.Default.GenPermut;
            txtNbPermut.Text = dalsavan.Properties.Settings.Default.NbPermut.ToString();
            txtOutPermut.Text = dalsavan.Properties.Settings.Default.OutPermut;

            // paramètres de soustraction
            txtSomme1.Text = dalsavan.Properties.Settings.Default.Somme1;
            txtSomme2.Text = dalsavan.Properties.Settings.Default.Somme2;
            txtSommeOut.Text = dalsavan.Properties.Settings.Default.SommeOut;

            // paramètres de soustraction en 2D
            txtSomme2D1.Text = dalsavan.Properties.Settings.Default.Somme2D1;
            txtSomme2D2.Text = dalsavan.Properties.Settings.Default.Somme2D2;
            txtSomme2DOut.Text = dalsavan.Properties.Settings.Default.Somme2DOut;

            // paramètres de division en 2D
            txtDiv2D1.Text = dalsavan.Properties.Settings.Default.Div2D1;
            txtDiv2D2.Text = dalsavan.Properties.Settings.Default.Div2D2;
            txtDiv2DResult.Text = dalsavan.Properties.Settings.Default.Div2DResultat;
            txtDivCoef2D.Text = dalsavan.Properties.Settings.Default.Div2DCoef.ToString();

            // paramètres de constantes en 1D
            txtConstanteEntree.Text = dalsavan.Properties.Settings.Default.ConstanteEntree;
            txtConstanteResultat.Text = dalsavan.Properties.Settings.Default.ConstanteResultat;
            txtConstanteValeur.Text = dalsavan.Properties.Settings.Default.ConstanteValeur.ToString();

            txtCosmicEntree.Text = dalsavan.Properties.Settings.Default.CosmicEntree;
            txtCosmicResult.Text = dalsavan.Properties.Settings.Default.CosmicResult;

            // paramètres de conversion en 32 ou 16 bits
            txtImage32bits.Text = dalsavan.Properties.Settings.Default.NomFits32;
            txtImage16bits.Text = dalsavan.Properties.Settings.Default.NomFits16;

            // paramètres de offset
            // paramètres de sa création
            txtGenOffset.Text = dalsavan.Properties.Settings.Default.gen_offset;
            txtNbOffset.Text = dalsavan.Properties.Settings.Default.nb_offset.ToString();
            txtOutOffset.Text = dalsavan.Properties.Settings.Default.offset;

            // paramètres de moyenne
            // paramètres de sa création
            txtGenMoyenne.Text = dalsavan.Properties.Settings.Default.gen_moyenne;
            txtNbMoyenne.Text = dalsavan.Properties.Settings.Default.nb_moyenne.ToString();
            txtOutMoyenne.Text = dalsavan.Properties.Settings.Default.out_moyenne;

            // paramètres pour Assistant LISA (onglet 1)
            frm_assistant_LISA1.GEN_MOYENNE = dalsavan.Properties.Settings.Default.gen_moyenne2;
            // The settings ending in 2 (gen_moyenne2, nb_moyenne2, out_moyenne2) feed
            // frm_assistant_LISA1. They are separate from the gen_moyenne values shown on this
            // form just above.
            frm_assistant_LISA1.NB_MOYENNE = dalsavan.Properties.Settings.Default.nb_moyenne2.ToString();
            frm_assistant_LISA1.OUT_MOYENNE = dalsavan.Properties.Settings.Default.out_moyenne2;

            // paramètres d'addition
            txtAddIn.Text = dalsavan.Properties.Settings.Default.AddIn;
            txtAddValue.Text = dalsavan.Properties.Settings.Default.AddValue.ToString();
            txtAddOut.Text = dalsavan.Properties.Settings.Default.AddOut;

            // paramètres d'addition croissante
            txtAddIn2.Text = dalsavan.Properties.Settings.Default.AddIn2;
            txtAddIncr.Text = dalsavan.Properties.Settings.Default.AddIncr.ToString();
            txtAddNb.Text = dalsavan.Properties.Settings.Default.AddNb.ToString();
            txtAddOut2.Text = dalsavan.Properties.Settings.Default.AddOut2;

            // paramètres de multiplication
            txtMultIn.Text = dalsavan.Properties.Settings.Default.MultIn;
            txtMultValue.Text = dalsavan.Properties.Settings.Default.MultValue.ToString();
            txtMultOut.Text = dalsavan.Properties.Settings.Default.MultOut;

            // paramètres d'échantillonnage
            txtEchantEntree.Text = dalsavan.Properties.Settings.Default.EchantEntree;
            txtEchantSortie.Text = dalsavan.Properties.Settings.Default.EchantSortie;
            txtEchantValeur.Text = dalsavan.Properties.Settings.Default.EchantValeur.ToString();
            // EchantFITS true checks the FITS output radio, and false checks the DAT radio.
            if (dalsavan.Properties.Settings.Default.EchantFITS == true)
            {
                radioEchantFITS.Checked = true;
            }
            else
            {
                radioEchantDAT.Checked = true;
            }

            // paramètres de miroir
            txtMiroirEntree.Text = dalsavan.Properties.Settings.Default.MiroirEntree;
            txtMiroirSortie.Text = dalsavan.Properties.Settings.Default.MiroirSortie;
            txtMiroirLambda.Text = dalsavan.Properties.Settings.Default.MiroirLambda.ToString();

            // paramètres d'animation flux
            txtFluxEntree.Text = dalsavan.Properties.Settings.Default.FluxEntree;
            txtFluxSortie.Text = dalsavan.Properties.Settings.Default.FluxSortie;
            txtFluxMagnitude.Text = dalsavan.Properties.Settings.Default.FluxMagnitude.ToString();

            // paramètres pour les noms racines
            txtSuffixeObjet.Text = dalsavan.Properties.Settings.Default.SuffixObject;
            txtSuffixeEtalonnage.Text = dalsavan.Properties.Settings.Default.SuffixCalib;
            txtPrefixeEtalonnage.Text = dalsavan.Properties.Settings.Default.PrefixCalib;
            txtNomRacine.Text = dalsavan.Properties.Settings.Default.RootName;

            // param pour binning
            txtBinIn.Text = dalsavan.Properties.Settings.Default.BinIn;
            txtBinCoef.Text = dalsavan.Properties.Settings.Default.BinCoef.ToString();
            txtBinOut.Text = dalsavan.Properties.Settings.Default.BinOut;

            // paramètres pour extraction de profils
            txtExtractProfilEntree.Text = dalsavan.Properties.Settings.Default.ExtractProfilEntree;
            txtExtractProfilSortie.Text = dalsavan.Properties.Settings.Default.ExtractProfilSortie;
            txtExtractProfilDark.Text = dalsavan.Properties.Settings.Default.ExtractProfilDark;
            txtExtractProfilOffset.Text = dalsavan.Properties.Settings.Default.ExtractProfilOffset;

            // paramètres de dark
            // paramètres de sa création
            txtGenDark.Text = dalsavan.Properties.Settings.Default.gen_dark;
            txtNbDark.Text = dalsavan.Properties.Settings.Default.nb_dark.ToString();
            txtOffsetDark.Text = dalsavan.Properties.Settings.Default.offset_dark;
            txtOutDark.Text = dalsavan.Properties.Settings.Default.dark;
            txtCoefDark.Text = dalsavan.Properties.Settings.Default.coef_dark.ToString();

            // paramètres de flat
            // paramètres de sa création
            txtGenFlat.Text = dalsavan.Properties.Settings.Default.gen_flat;
            txtNbFlat.Text = dalsavan.Properties.Settings.Default.nb_flat.ToString();
            txtDarkFlat.Text = dalsavan.Properties.Settings.Default.dark_flat;
            txtOffsetFlat.Text = dalsavan.Properties.Settings.Default.offset_flat;
            txtOutFlat.Text = dalsavan.Properties.Settings.Default.flat;

            // The Y min and Y max boxes are enabled only when the column-gain option is on. Their
            // texts are loaded after this block in either case, so the values are present even
            // while the boxes are locked.
            if (dalsavan.Properties.Settings.Default.GainColonne == false)
            {
                chkGainColonne.Checked = false;
                txtGainColonneYmin.Enabled = false;
                txtGainColonneYmax.Enabled = false;
            }
            else
            {
                chkGainColonne.Checked = true;
                txtGainColonneYmin.Enabled = true;
                txtGainColonneYmax.Enabled = true;
            }

            txtGainColonneYmax.Text = dalsavan.Properties.Settings.Default.GainColonneYmax.ToString();
            txtGainColonneYmin.Text = dalsavan.Properties.Settings.Default.GainColonneYmin.ToString();

            // paramètres de cosme
            txtCosmeDark.Text = dalsavan.Properties.Settings.Default.dark_cosme;
            txtCosmeSeuil.Text = dalsavan.Properties.Settings.Default.seuil_cosme.ToString();
            txtOutCosme.Text = dalsavan.Properties.Settings.Default.cosme;

            // paramètres raw
            txtRawOut.Text = dalsavan.Properties.Settings.Default.RawOut;

            chkSERFenetre.Checked = dalsavan.Properties.Settings.Default.SERWindow;
            // The window coordinates X1 to Y2 can be edited only when chkSERFenetre is checked.
            // The start, end and step boxes can be edited only when chkSERZone is checked. Their
            // values are filled further down in every case.
            if (chkSERFenetre.Checked == false)
            {
                txtSERX1.Enabled = false;
                txtSERY1.Enabled = false;
                txtSERX2.Enabled = false;
                txtSERY2.Enabled = false;
            }
            else
            {
                txtSERX1.Enabled = true;
                txtSERY1.Enabled = true;
                txtSERX2.Enabled = true;
                txtSERY2.Enabled = true;
            }
            chkSERZone.Checked = dalsavan.Properties.Settings.Default.SERZone;
            if (chkSERZone.Checked == false)
            {
                txtSERStart.Enabled = false;
                txtSEREnd.Enabled = false;
                txtSERStep.Enabled = false;
            }
            else
            {
                txtSERStart.Enabled = true;
                txtSEREnd.Enabled = true;
                txtSERStep.Enabled = true;
            }

            // Smile
            txtSmileNumber.Enabled = false;

            // SER
            txtSERDistorEntree.Text = dalsavan.Properties.Settings.Default.SERDistorEntree;
            txtSERDistorX1.Text = dalsavan.Properties.Settings.Default.SERDistorX1.ToString();
            txtSERDistorY1.Text = dalsavan.Properties.Settings.Default.SERDistorY1.ToString();
            txtSERDistorX2.Text = dalsavan.Properties.Settings.Default.SERDistorX2.ToString();
            txtSERDistorY2.Text = dalsavan.Properties.Settings.Default.SERDistorY2.ToString();
            txtSERX1.Text = dalsavan.Properties.Settings.Default.SERX1.ToString();
            txtSERY1.Text = dalsavan.Properties.Settings.Default.SERY1.ToString();
            txtSERX2.Text = dalsavan.Properties.Settings.Default.SERX2.ToString();
            txtSERY2.Text = dalsavan.Properties.Settings.Default.SERY2.ToString();
            txtSERStart.Text = dalsavan.Properties.Settings.Default.SERStart.ToString();
            txtSEREnd.Text = dalsavan.Properties.Settings.Default.SEREnd.ToString();
            txtSERStep.Text = dalsavan.Properties.Settings.Default.SERStep.ToString();

            txtSERQuickEntree.Text = dalsavan.Properties.Settings.Default.SERQuickEntree;
            txtSERQuickSortie.Text = dalsavan.Properties.Settings.Default.SERQuickSortie;
            txtSERQuickDX.Text = dalsavan.Properties.Settings.Default.SERQuickDX.ToString();

            txtSEREntree.Text = dalsavan.Properties.Settings.Default.SEREntree;
            txtSEREntree2.Text = dalsavan.Properties.Settings.Default.SEREntree2;
            txtSERSortie.Text = dalsavan.Properties.Settings.Default.SERSortie;
            txtSERFrameIn.Text = dalsavan.Properties.Settings.Default.SERFrameIn;
            txtSERFrameOut.Text = dalsavan.Properties.Settings.Default.SERFrameOut;
            txtSERFrameN.Text = dalsavan.Properties.Settings.Default.SERFrameN.ToString();

            txtSmileIn.Text = dalsavan.Properties.Settings.Default.SmileIn;
            txtSmileOut.Text = dalsavan.Properties.Settings.Default.SmileOut;
            txtSmileNumber.Text = dalsavan.Properties.Settings.Default.SmileNumber.ToString();
            // The format "0.000E00" shows three decimals and an exponent of at least two digits,
            // with a sign only when the exponent is negative. For example, 0.00123 becomes
            // "1.230E-03" and 250 becomes "2.500E02".
            txtSmileY.Text = dalsavan.Properties.Settings.Default.SmileY.ToString("0.000E00");
            // One decimal place: 12.34 becomes "12.3" and 7 becomes "7.0".
            txtSmileRadius.Text = dalsavan.Properties.Settings.Default.SmileRadius.ToString("0.0");
            txtSlantAngle.Text = dalsavan.Properties.Settings.Default.SlantAngle.ToString("0.000E00"); ;

            txtTransIn.Text = dalsavan.Properties.Settings.Default.TransIn;
            txtTransOut.Text = dalsavan.Properties.Settings.Default.TransOut;
            txtTransRef.Text = dalsavan.Properties.Settings.Default.TransRef;
            txtTransX1.Text = dalsavan.Properties.Settings.Default.TransX1.ToString();
            txtTransX2.Text = dalsavan.Properties.Settings.Default.TransX2.ToString();
            txtTransCoef.Text = dalsavan.Properties.Settings.Default.TransCoef.ToString();

            txtScanX.Text = dalsavan.Properties.Settings.Default.ScanX.ToString();
            chkScanNoise.Checked = dalsavan.Properties.Settings.Default.ScanNoise;


            txtSERGeoIn.Text = dalsavan.Properties.Settings.Default.SERGeoIn;
            txtSERGeoOut.Text = dalsavan.Properties.Settings.Default.SERGeoOut;
            txtSERGeoX.Text = dalsavan.Properties.Settings.Default.SERGeoX.ToString();
            txtSERGeoY.Text = dalsavan.Properties.Settings.Default.SERGeoY.ToString();
            txtSERGeoSlant.Text = dalsavan.Properties.Settings.Default.SERGeoSlant.ToString();

            // Paramètres pour extraction CFA
            txtCFAEntree.Text = dalsavan.Properties.Settings.Default.CFAEntree;
            txtCFASortie1.Text = dalsavan.Properties.Settings.Default.CFASortie1;
            txtCFASortie2.Text = dalsavan.Properties.Settings.Default.CFASortie2;
            txtCFASortie3.Text = dalsavan.Properties.Settings.Default.CFASortie3;
            txtCFASortie4.Text = dalsavan.Properties.Settings.Default.CFASortie4;
            txtCFAFusion.Text = dalsavan.Properties.Settings.Default.CFAFusion;
            txtCFASomme.Text = dalsavan.Properties.Settings.Default.CFASomme;
            txtCFANombre.Text = dalsavan.Properties.Settings.Default.CFANombre.ToString();

            txt2DSoustraireNom1.Text = dalsavan.Properties.Settings.Default.Soust2DNom1;
            txt2DSoustraireNom2.Text = dalsavan.Properties.Settings.Default.Soust2DNom2;
            txt2DSoustraireNombre.Text = dalsavan.Properties.Settings.Default.Soust2DNombre.ToString();
            txt2DSoustraireNom3.Text = dalsavan.Properties.Settings.Default.Soust2DNom3;
            txt2DSoustraireNom4.Text = dalsavan.Properties.Settings.Default.Soust2DNom4;

            txt2DSoustraireNom1_bis.Text = dalsavan.Properties.Settings.Default.Soust2DNom1_2;
            txt2DSoustraireNom2_bis.Text = dalsavan.Properties.Settings.Default.Soust2DNom2_2;
            txt2DSoustraireNombre_bis.Text = dalsavan.Properties.Settings.Default.Soust2DNombre_2.ToString();
            txt2DSoustraireNom3_bis.Text = dalsavan.Properties.Settings.Default.Soust2DNom3_2;

            txt2DDiviserNom2.Text = dalsavan.Properties.Settings.Default.Div2DNom2;

            txt2DOffsetNom1.Text = dalsavan.Properties.Settings.Default.Offset2DNom1;
            txt2DOffsetNom2.Text = dalsavan.Properties.Settings.Default.Offset2DNom2;
            txt2DOffsetConstante.Text = dalsavan.Properties.Settings.Default.Offset2DConstante.ToString();

            txt2DSubskyNom1.Text = dalsavan.Properties.Settings.Default.Subsky2DNom1;
            txt2DSubskyNom2.Text = dalsavan.Properties.Settings.Default.Subsky2DNom2;
            txt2DSubskyOrdre.Text = dalsavan.Properties.Settings.Default.Subsky2DOrdre.ToString();
            txt2DSubskySeuil.Text = dalsavan.Properties.Settings.Default.Subsky2DSeuil;

            txt2DCosmetiqueNom2.Text = dalsavan.Properties.Settings.Default.Cosme2DNom2;

            txt2DSommeNom1.Text = dalsavan.Properties.Settings.Default.Somme2DNom1;
            txt2DSommeNom2.Text = dalsavan.Properties.Settings.Default.Somme2DNom2;
            txt2DSommeNombre.Text = dalsavan.Properties.Settings.Default.Somme2DNombre.ToString();
            txt2DSommeSeuil.Text = dalsavan.Properties.Settings.Default.Somme2DSeuil.ToString();
            // The rejection threshold box can be edited only when rejection is on. Its text is
            // filled just above in either case.
            if (dalsavan.Properties.Settings.Default.Somme2DRejection == false)
            {
                chk2DSommeRejection.Checked = false;
                txt2DSommeSeuil.Enabled = false;
            }
            else
            {
                chk2DSommeRejection.Checked = true;
                txt2DSommeSeuil.Enabled = true;
            }

            txtRenameDrop.Text = dalsavan.Properties.Settings.Default.RenameDrop;

            txt2DCropNom1.Text = dalsavan.Properties.Settings.Default.Crop2DNom1;
            txt2DCropNom2.Text = dalsavan.Properties.Settings.Default.Crop2DNom2;
            txt2DCropNom3.Text = dalsavan.Properties.Settings.Default.Crop2DNom3;
            txt2DCropNom4.Text = dalsavan.Properties.Settings.Default.Crop2DNom4;
            txt2DCropNombre.Text = dalsavan.Properties.Settings.Default.Crop2DNombre.ToString();
            txt2DCropX1.Text = dalsavan.Properties.Settings.Default.Crop2DX1.ToString();
            txt2DCropY1.Text = dalsavan.Properties.Settings.Default.Crop2DY1.ToString();
            txt2DCropX2.Text = dalsavan.Properties.Settings.Default.Crop2DX2.ToString();
            txt2DCropY2.Text = dalsavan.Properties.Settings.Default.Crop2DY2.ToString();

            txtCrop2X1.Text = dalsavan.Properties.Settings.Default.Crop2X1.ToString();
            txtCrop2Y1.Text = dalsavan.Properties.Settings.Default.Crop2Y1.ToString();
            txtCrop2X2.Text = dalsavan.Properties.Settings.Default.Crop2X2.ToString();
            txtCrop2Y2.Text = dalsavan.Properties.Settings.Default.Crop2Y2.ToString();
            txt2DSourcePath.Text = dalsavan.Properties.Settings.Default.Crop2DSourcePath;

            txtCropX12.Text = dalsavan.Properties.Settings.Default.Crop2DX12.ToString();
            txtCropY12.Text = dalsavan.Properties.Settings.Default.Crop2DY12.ToString();
            txtCropX22.Text = dalsavan.Properties.Settings.Default.Crop2DX22.ToString();
            txtCropY22.Text = dalsavan.Properties.Settings.Default.Crop2DY22.ToString();

            txt2DTranslationNom1.Text = dalsavan.Properties.Settings.Default.Trans2DNom1;
            txt2DTranslationNom2.Text = dalsavan.Properties.Settings.Default.Trans2DNom2;
            txt2DTranslationNombre.Text = dalsavan.Properties.Settings.Default.Trans2DNombre.ToString();
            txt2DTranslationX.Text = dalsavan.Properties.Settings.Default.Trans2DX.ToString();
            txt2DTranslationY.Text = dalsavan.Properties.Settings.Default.Trans2DY.ToString();

            txt2DTranslationX2.Text = dalsavan.Properties.Settings.Default.Trans2DX2.ToString();
            txt2DTranslationY2.Text = dalsavan.Properties.Settings.Default.Trans2DY2.ToString();

            txt2DTranslationX3.Text = dalsavan.Properties.Settings.Default.Trans2DX3.ToString();
            txt2DTranslationY3.Text = dalsavan.Properties.Settings.Default.Trans2DY3.ToString();

            txt2DTranslationW.Text = dalsavan.Properties.Settings.Default.Trans2DW.ToString();

            // With one star, the second and third coordinate pairs are disabled; with three stars,
            // all three pairs can be edited. Both radio states are set explicitly in each branch,
            // so exactly one of the two is checked.
            if (dalsavan.Properties.Settings.Default.Trans2DUneEtoile == true)
            {
                radio_UneEtoile.Checked = true;
                radio_TroisEtoiles.Checked = false;

                txt2DTranslationX2.Enabled = false;
                txt2DTranslationY2.Enabled = false;

                txt2DTranslationX3.Enabled = false;
                txt2DTranslationY3.Enabled = false;
            }
            else
            {
                radio_UneEtoile.Checked = false;
                radio_TroisEtoiles.Checked = true;

                txt2DTranslationX2.Enabled = true;
                txt2DTranslationY2.Enabled = true;

                txt2DTranslationX3.Enabled = true;
                txt2DTranslationY3.Enabled = true;
            }

            // onglet somme spectres
            txtSommeSpectreNom.Text = dalsavan.Properties.Settings.Default.SommeSpectreNom;
            txtSommeSpectreNombre.Text = dalsavan.Properties.Settings.Default.SommeSpectreNombre.ToString();
            txtSommeSpectreSortie.Text = dalsavan.Properties.Settings.Default.SommeSpectreSortie;

            txtSoustraireSpectreNom1.Text = dalsavan.Properties.Settings.Default.SoustSpectreNom1;
            txtSoustraireSpectreNom2.Text = dalsavan.Properties.Settings.Default.SoustSpectreNom2;
            txtSoustraireSpectreNombre.Text = dalsavan.Properties.Settings.Default.SoustSpectreNombre.ToString();
            txtSoustraireSpectreSortie.Text = dalsavan.Properties.Settings.Default.SoustSpectreSortie;

            txtProIn.Text = dalsavan.Properties.Settings.Default.pro_in;
            txtProNb.Text = dalsavan.Properties.Settings.Default.pro_nombre.ToString();
            txtProOffset.Text = dalsavan.Properties.Settings.Default.pro_offset;
            txtProDark.Text = dalsavan.Properties.Settings.Default.pro_dark;
            txtProCosme.Text = dalsavan.Properties.Settings.Default.pro_cosme;
            txtProFlat.Text = dalsavan.Properties.Settings.Default.pro_flat;
            txtProPosX.Text = dalsavan.Properties.Settings.Default.pro_posx.ToString();
            txtProPosY.Text = dalsavan.Properties.Settings.Default.pro_posy.ToString();
            txtProCalib.Text = dalsavan.Properties.Settings.Default.pro_calib;

            // This copies the text box, not the setting, so it must stay after the line above that
            // fills txtProCalib.Text.
            frm_assistant_LISA1.NEON_NOM = txtProCalib.Text;

            txtProSlant.Text = dalsavan.Properties.Settings.Default.pro_slant.ToString();
            txtProRayon.Text = dalsavan.Properties.Settings.Default.pro_rayon_smile.ToString();
            txtProTilt.Text = dalsavan.Properties.Settings.Default.pro_tilt.ToString();
            txtProOffsetLambda.Text = dalsavan.Properties.Settings.Default.pro_offsetlambda.ToString();
            txtProOffsetHeure.Text = dalsavan.Properties.Settings.Default.pro_offsetheure.ToString();
            txtProPixel.Text = dalsavan.Properties.Settings.Default.pro_pixel.ToString();
            txtProCoef.Text = dalsavan.Properties.Settings.Default.pro_coef.ToString();
            txtProLambda1.Text = dalsavan.Properties.Settings.Default.pro_lambda1.ToString();
            txtProLambda2.Text = dalsavan.Properties.Settings.Default.pro_lambda2.ToString();

            // chkAutoPosY is restored directly, and no other field is enabled or disabled with it.
            chkAutoPosY.Checked = dalsavan.Properties.Settings.Default.FlagAutoPosY;

            txtProReponse.Text = dalsavan.Properties.Settings.Default.pro_reponse;
            txtProAtmo.Text = dalsavan.Properties.Settings.Default.pro_atmo;
            txtOutObjet.Text = dalsavan.Properties.Settings.Default.pro_objet;

            // In automatic mode the AOD box can be edited and the manual file box is locked; in
            // manual mode it is the other way round. chkTransAtmoAuto2 is also set here, but the
            // FlagAtmoAirMass block below assigns it again, so that setting decides its final
            // state.
            if (dalsavan.Properties.Settings.Default.FlagAtmoAuto == true)
            {
                chkTransAtmoAuto.Checked = true;
                txtAOD.Enabled = true;
                txtProAtmo.Enabled = false;
                chkTransAtmoAuto2.Checked = false;
            }
            else
            {
                chkTransAtmoAuto.Checked = false;
                txtAOD.Enabled = false;
                txtProAtmo.Enabled = true;
                chkTransAtmoAuto2.Checked = true;
            }
            // The AOD text is restored whether or not its box is enabled.
            txtAOD.Text = dalsavan.Properties.Settings.Default.AOD.ToString();

            if (dalsavan.Properties.Settings.Default.FlagAtmoAirMass == true)
            {
                chkTransAtmoAuto2.Checked = true;
            }
            else
            {
                chkTransAtmoAuto2.Checked = false;
            }

            if (dalsavan.Properties.Settings.Default.FlagRVAuto == true)
            {
                chkRVAuto.Checked = true;
            }
            else
            {
                chkRVAuto.Checked = false;
            }

            if (dalsavan.Properties.Settings.Default.FlagRVAutoEshel == true)
            {
                chkRVAutoeShel.Checked = true;
            }
            else
            {
                chkRVAutoeShel.Checked = false;
            }

            // The two recentering wavelength boxes are enabled only when recentering is on. Their
            // texts were already filled above.
            if (dalsavan.Properties.Settings.Default.FlagRecentrer == true)
            {
                chkRecentrer.Checked = true;
                txtProLambda1.Enabled = true;
                txtProLambda2.Enabled = true;
            }
            else
            {
                chkRecentrer.Checked = false;
                txtProLambda1.Enabled = false;
                txtProLambda2.Enabled = false;
            }

            // The assistant settings go straight into the two assistant dialogs. Numeric ones are
            // handed over as text produced by ToString.
            frm_assistant_LISA1.NOM_ETOILE = dalsavan.Properties.Settings.Default.LISA_NomEtoile;
            frm_assistant_LISA2.NOM_ETALON = dalsavan.Properties.Settings.Default.LISA_NomEtalon;
            frm_assistant_LISA2.LISA_REPONSE = dalsavan.Properties.Settings.Default.LISA_Reponse;
            frm_assistant_LISA2.LISSAGE = dalsavan.Properties.Settings.Default.LISA_Lissage.ToString();
            frm_assistant_LISA1.LISA_POSX = dalsavan.Properties.Settings.Default.LISA_PosX.ToString();
            frm_assistant_LISA1.LISA_POSY = dalsavan.Properties.Settings.Default.LISA_PosY.ToString();
            frm_assistant_LISA1.LISA_RV = dalsavan.Properties.Settings.Default.LISA_RV.ToString();
            if (dalsavan.Properties.Settings.Default.LISA_UV == true)
            {
                frm_assistant_LISA1.UV = true;
            }
            else
            {
                frm_assistant_LISA1.UV = false;
            }
            frm_assistant_LISA1.AUTO_OBJET = dalsavan.Properties.Settings.Default.LISA_Auto_Objet.ToString();
            frm_assistant_LISA1.AUTO_IMAGE = dalsavan.Properties.Settings.Default.LISA_Auto_Nom.ToString();

            txtConvertFormatIn.Text = dalsavan.Properties.Settings.Default.ConvertFormatIn;
            txtConvertFormatOut.Text = dalsavan.Properties.Settings.Default.ConvertFormatOut;
            txtConvertFormatNb.Text = dalsavan.Properties.Settings.Default.ConvertFormatNb.ToString();
            // ConvertFormatMode true selects DAT to FITS. Both radios are written in each branch,
            // so exactly one of them is checked.
            if (dalsavan.Properties.Settings.Default.ConvertFormatMode == true)
            {
                radioDatToFits.Checked = true;
                radioFitsToDat.Checked = false;
            }
            else
            {
                radioFitsToDat.Checked = true;
                radioDatToFits.Checked = false;
            }

            this.radio_Flux1.Checked = true;

            txtForceCosmique.Text = dalsavan.Properties.Settings.Default.adjust_cosmic.ToString();

            // paramètres pour renommage de spectres
            txtRenameSpectreIn.Text = dalsavan.Properties.Settings.Default.RenameSpectrumIn;
            txtRenameSpectreOut.Text = dalsavan.Properties.Settings.Default.RenameSpectrumOut;
            txtRenameSpectreNb.Text = dalsavan.Properties.Settings.Default.RenameSpectrumNb.ToString();

            // param pour instruments et observatoires
            string path = System.Windows.Forms.Application.ExecutablePath;
            // The three list files are looked up in the folder of the executable, not in the
            // working path or the database folder.
            path = System.IO.Path.GetDirectoryName(path);

            String fic;
            String input_line;

            fic = Path.Combine(path, "list_instru.txt");

            // A missing file is skipped and its combos stay empty. A file that exists but cannot
            // be opened throws from the StreamReader constructor. Each line, blank ones included,
            // becomes one item, and the same item goes into all three instrument combos.
            // StreamReader reads UTF-8 by default and detects a byte-order mark.
            if (File.Exists(fic) == true)
            {
                StreamReader file = new StreamReader(fic);

                while ((input_line = file.ReadLine()) != null)
                {
                    this.comboInstrument.Items.Add(input_line);

                    this.comboInstrumenteShel.Items.Add(input_line);
                    this.comboInstrumentVhires.Items.Add(input_line);
                }

                // Close releases the file after the last line has been read. The observatory and
                // observer files below follow the same pattern.
                file.Close();
            }

            // par defaut on initialise la combo sur la valeur contenue dans le fichier de sauvegarde
            this.comboInstrument.Text = dalsavan.Properties.Settings.Default.instrument;
            // Each of the three instrument combos gets its own saved value. They can therefore
            // start on different entries even though they share one list.
            this.comboInstrumenteShel.Text = dalsavan.Properties.Settings.Default.ESHEL_INSTRUMENT;
            this.comboInstrumentVhires.Text = dalsavan.Properties.Settings.Default.VHIRES_INSTRUMENT;

            fic = Path.Combine(path, "list_obs.txt");

            // Observatory names follow the same pattern: one list file, three combos filled with
            // the same lines, then three separately saved selections.
            if (File.Exists(fic) == true)
            {
                StreamReader file2 = new StreamReader(fic);

                while ((input_line = file2.ReadLine()) != null)
                {
                    this.comboObservatoire.Items.Add(input_line);
                    this.comboObservatoireeShel.Items.Add(input_line);
                    this.comboObservatoireVhires.Items.Add(input_line);
                }

                file2.Close();
            }

            // par defaut on initialise la combo sur la valeur contenue dans le fichier de sauvegarde
            this.comboObservatoire.Text = dalsavan.Properties.Settings.Default.observatoire;
            this.comboObservatoireeShel.Text = dalsavan.Properties.Settings.Default.ESHEL_OBSERVATOIRE;
            this.comboObservatoireVhires.Text = dalsavan.Properties.Settings.Default.VHIRES_OBSERVATOIRE;

            fic = Path.Combine(path, "list_observer.txt");

            // The observer list works the same way, with its own file and its own three saved
            // selections.
            if (File.Exists(fic) == true)
            {
                StreamReader file3 = new StreamReader(fic);

                while ((input_line = file3.ReadLine()) != null)
                {
                    this.comboObservateur.Items.Add(input_line);
                    this.comboObservateureShel.Items.Add(input_line);
                    this.comboObservateurVhires.Items.Add(input_line);
                }

                file3.Close();
            }

            // par defaut on initialise la combo sur la valeur contenue dans le fichier de sauvegarde
            this.comboObservateur.Text = dalsavan.Properties.Settings.Default.observateur;
            this.comboObservateureShel.Text = dalsavan.Properties.Settings.Default.ESHEL_OBSERVATEUR;
            this.comboObservateurVhires.Text = dalsavan.Properties.Settings.Default.VHIRES_OBSERVATEUR;

            // chargement des 4 paramètres du tracé gnuplot
            this.txtOutResolution.Text = dalsavan.Properties.Settings.Default.resolution;
            this.txtPlotX1.Text = dalsavan.Properties.Settings.Default.PlotX1.ToString();
            this.txtPlotY1.Text = dalsavan.Properties.Settings.Default.PlotY1.ToString();
            this.txtPlotX2.Text = dalsavan.Properties.Settings.Default.PlotX2.ToString();
            this.txtPlotY2.Text = dalsavan.Properties.Settings.Default.PlotY2.ToString();
            this.txtPlotTitre.Text = dalsavan.Properties.Settings.Default.PlotTitre;

            // The name, object, observatory, instrument and resolution texts are copied as stored.
            // The exposure value and the day, month and year are numeric settings and go through
            // ToString.
            this.txtDATNom.Text = dalsavan.Properties.Settings.Default.DATNom;
            this.txtDATObjet.Text = dalsavan.Properties.Settings.Default.DATObjet;
            this.txtDATExposition.Text = dalsavan.Properties.Settings.Default.DATExposition.ToString();

            this.txtDATJour.Text = dalsavan.Properties.Settings.Default.DATJour.ToString();
            this.txtDATMois.Text = dalsavan.Properties.Settings.Default.DATMois.ToString();
            this.txtDATAnnee.Text = dalsavan.Properties.Settings.Default.DATAnnee.ToString();

            this.txtDATObservatoire.Text = dalsavan.Properties.Settings.Default.DATObservatoire;
            this.txtDATInstrument.Text = dalsavan.Properties.Settings.Default.DATInstrument;
            this.txtDATObservateur.Text = dalsavan.Properties.Settings.Default.DATObservateur;
            this.txtDATResolution.Text = dalsavan.Properties.Settings.Default.DATResolution;

            this.chkDATTellurique.Checked = dalsavan.Properties.Settings.Default.DATTellurique;
            this.chkDATNorme.Checked = dalsavan.Properties.Settings.Default.DATNorme;

            this.txtRangeMax.Text = dalsavan.Properties.Settings.Default.RangeMax.ToString();
            this.txtRangeMin.Text = dalsavan.Properties.Settings.Default.RangeMin.ToString();

            // The Bis range boxes read the same RangeMax and RangeMin settings as the main ones,
            // so both tabs open with identical display limits.
            this.txtRangeMaxBis.Text = dalsavan.Properties.Settings.Default.RangeMax.ToString();
            this.txtRangeMinBis.Text = dalsavan.Properties.Settings.Default.RangeMin.ToString();

            this.txtNormeLambda1.Text = dalsavan.Properties.Settings.Default.NormeLambda1.ToString();
            this.txtNormeLambda2.Text = dalsavan.Properties.Settings.Default.NormeLambda2.ToString();

            this.chkRainbow.Checked = dalsavan.Properties.Settings.Default.RainbowFlag;
            this.txtRainbowLambda1.Text = dalsavan.Properties.Settings.Default.RainbowLambda1.ToString();
            this.txtRainbowLambda2.Text = dalsavan.Properties.Settings.Default.RainbowLambda2.ToString();

            // initialisation des variables globales
            frm_dispersion.A0 = dalsavan.Properties.Settings.Default.CoefA0;
            // The dispersion dialog receives its five coefficients and thirteen wavelengths as
            // values straight from settings, not as text.
            frm_dispersion.A1 = dalsavan.Properties.Settings.Default.CoefA1;
            frm_dispersion.A2 = dalsavan.Properties.Settings.Default.CoefA2;
            frm_dispersion.A3 = dalsavan.Properties.Settings.Default.CoefA3;
            frm_dispersion.A4 = dalsavan.Properties.Settings.Default.CoefA4;

            frm_dispersion.Lambda1 = dalsavan.Properties.Settings.Default.DispLambda1;
            frm_dispersion.Lambda2 = dalsavan.Properties.Settings.Default.DispLambda2;
            frm_dispersion.Lambda3 = dalsavan.Properties.Settings.Default.DispLambda3;
            frm_dispersion.Lambda4 = dalsavan.Properties.Settings.Default.DispLambda4;
            frm_dispersion.Lambda5 = dalsavan.Properties.Settings.Default.DispLambda5;
            frm_dispersion.Lambda6 = dalsavan.Properties.Settings.Default.DispLambda6;
            frm_dispersion.Lambda7 = dalsavan.Properties.Settings.Default.DispLambda7;
            frm_dispersion.Lambda8 = dalsavan.Properties.Settings.Default.DispLambda8;
            frm_dispersion.Lambda9 = dalsavan.Properties.Settings.Default.DispLambda9;
            frm_dispersion.Lambda10 = dalsavan.Properties.Settings.Default.DispLambda10;
            frm_dispersion.Lambda11 = dalsavan.Properties.Settings.Default.DispLambda11;
            frm_dispersion.Lambda12 = dalsavan.Properties.Settings.Default.DispLambda12;
            frm_dispersion.Lambda13 = dalsavan.Properties.Settings.Default.DispLambda13;

            // frm_shift.mode is set to true on every start rather than restored from settings.
            frm_shift.mode = true;

            // The crop dialog's two wavelengths come from CropLambda1 and CropLambda2.
            frm_decouper.W1 = dalsavan.Properties.Settings.Default.CropLambda1;
            frm_decouper.W2 = dalsavan.Properties.Settings.Default.CropLambda2;

            txtA0ref.Text = dalsavan.Properties.Settings.Default.A0ref.ToString();
            txtA1ref.Text = dalsavan.Properties.Settings.Default.A1ref.ToString();
            txtA2ref.Text = dalsavan.Properties.Settings.Default.A2ref.ToString();
            txtA3ref.Text = dalsavan.Properties.Settings.Default.A3ref.ToString();
            txtA4ref.Text = dalsavan.Properties.Settings.Default.A4ref.ToString();

            txtA0comp.Text = dalsavan.Properties.Settings.Default.A0comp.ToString();
            txtA1comp.Text = dalsavan.Properties.Settings.Default.A1comp.ToString();
            txtA2comp.Text = dalsavan.Properties.Settings.Default.A2comp.ToString();
            txtA3comp.Text = dalsavan.Properties.Settings.Default.A3comp.ToString();
            txtA4comp.Text = dalsavan.Properties.Settings.Default.A4comp.ToString();

            txtCompaStep.Text = dalsavan.Properties.Settings.Default.CompaStep.ToString();

            // paramètres du tracé de l'animation spectrale
            txtAnimX1.Text = dalsavan.Properties.Settings.Default.AnimLambda1.ToString();
            txtAnimX2.Text = dalsavan.Properties.Settings.Default.AnimLambda2.ToString();
            txtAnimLambdaPas.Text = dalsavan.Properties.Settings.Default.AnimStepLambda.ToString();
            txtAnimJD1.Text = dalsavan.Properties.Settings.Default.AnimJD1.ToString();
            txtAnimJD2.Text = dalsavan.Properties.Settings.Default.AnimJD2.ToString();
            txtAnimJdPas.Text = dalsavan.Properties.Settings.Default.AnimStepJD.ToString();
            txtAnimY1.Text = dalsavan.Properties.Settings.Default.AnimY1.ToString();
            txtAnimY2.Text = dalsavan.Properties.Settings.Default.AnimY2.ToString();
            txtAnimCoef.Text = dalsavan.Properties.Settings.Default.AnimCoef.ToString();
            chkMakeGif.Checked = dalsavan.Properties.Settings.Default.AnimGIF;
            txtAnimDelay.Text = dalsavan.Properties.Settings.Default.AnimDelay.ToString();

            txt_JD0.Text = dalsavan.Properties.Settings.Default.JD0_Phase.ToString();
            txt_Periode.Text = dalsavan.Properties.Settings.Default.Periode_Phase.ToString();

            txtAnimIn.Text = dalsavan.Properties.Settings.Default.NomPhaseIn;
            txtAnimOut2.Text = dalsavan.Properties.Settings.Default.NomPhaseOut;

            txtAnimInList.Text = dalsavan.Properties.Settings.Default.AnimInList;
            txtAnimNomInterpol.Text = dalsavan.Properties.Settings.Default.AnimNomInterpol;
            txtAnimTitre.Text = dalsavan.Properties.Settings.Default.AnimTitre;
            txtAnimInSpectres.Text = dalsavan.Properties.Settings.Default.AnimInSpectres;
            txtAnimNombre.Text = dalsavan.Properties.Settings.Default.AnimNombre.ToString();
            // AnimFits false only unchecks radioAnimFits. No other radio of that choice is checked
            // here, so its partner keeps its designer state.
            if (dalsavan.Properties.Settings.Default.AnimFits == true)
            {
                radioAnimFits.Checked = true;
            }
            else
            {
                radioAnimFits.Checked = false;
            }

            // paramètres pour les noms charges
            this.txtLoadName.Text = dalsavan.Properties.Settings.Default.LoadName;
            this.txtLoadNameBis.Text = dalsavan.Properties.Settings.Default.LoadNameBis;
            this.txtLoadNameNorm.Text = dalsavan.Properties.Settings.Default.LoadProfil;

            // Normalise_Lambda1 and Normalise_Lambda2 come from the Norme1 and Norme2 settings.
            // These are different settings from NormeLambda1 and NormeLambda2, which fill the text
            // boxes above.
            this.Normalise_Lambda1 = dalsavan.Properties.Settings.Default.Norme1;
            this.Normalise_Lambda2 = dalsavan.Properties.Settings.Default.Norme2;

            // paramètres RVIn
            txtRVIn.Text = dalsavan.Properties.Settings.Default.RVIn;
            txtRVOut.Text = dalsavan.Properties.Settings.Default.RVOut;
            txtRVLambda.Text = dalsavan.Properties.Settings.Default.RVLambda.ToString();
            txtRVIncrement.Text = dalsavan.Properties.Settings.Default.RVIncrement.ToString();
            if (dalsavan.Properties.Settings.Default.RVInversion == false)
            {
                chkRVInversion.Checked = false;
            }
            else
            {
                chkRVInversion.Checked = true;
            }

            // txtProCalib can be edited only when spectral calibration is checked.
            if (dalsavan.Properties.Settings.Default.EtalonnageSpectral == false)
            {
                chkEtalonnageSpectral.Checked = false;
                txtProCalib.Enabled = false; // le fichier est un spectre ou un simple profil (sans etalonnage en longueur d'onde)
            }
            else
            {
                chkEtalonnageSpectral.Checked = true;
                txtProCalib.Enabled = true; // le fichier est un profil etalonne en longueur d'onde
            }

            // on initialise le fait d'ajouter Y dans la signature "J=x[12]"
            if (dalsavan.Properties.Settings.Default.flag_FixedY == false)
            {
                chkFixedY.Checked = false;
            }
            else
            {
                chkFixedY.Checked = true;
            }

            // on initialise le fait de rajouter la soustraction du fond d'étoile
            if (dalsavan.Properties.Settings.Default.flag_NoSky == false)
            {
                chkNoSky.Checked = false;
            }
            else
            {
                chkNoSky.Checked = true;
            }

            // on initialise le fait de montrer la grille ou non
            if (dalsavan.Properties.Settings.Default.Reticule == false)
            {
                checkReticule.Checked = false;
            }
            else
            {
                checkReticule.Checked = true;
            }

            // on initialise le fait de montrer la grille ou non Bis
            if (dalsavan.Properties.Settings.Default.ReticuleBis == false)
            {
                checkReticuleBis.Checked = false;
            }
            else
            {
                checkReticuleBis.Checked = true;
            }

            // initialisation du mode fits (log ou normal)
            if (dalsavan.Properties.Settings.Default.FlagFitsScale == false)
            {
                chkFitsScale.Checked = false;
            }
            else
            {
                chkFitsScale.Checked = true;
            }

            // on initialise le fait de forcer ou non les valeurs d'échelle dans la fenêtre de sépctre
            if (dalsavan.Properties.Settings.Default.PlotEchelleAuto == 1)
            {
                // PlotEchelleAuto is an integer. Exactly 1 means automatic scaling, with both Y
                // limits locked. Any other value, 0 or not, gives manual limits that the user can
                // type in.
                chkEchelleAuto.Checked = true;
                txtPlotY1.Enabled = false;
                txtPlotY2.Enabled = false;
            }
            else
            {
                chkEchelleAuto.Checked = false;
                txtPlotY1.Enabled = true;
                txtPlotY2.Enabled = true;
            }

            // on initialise le fait de forcer ou non le tracé du titre dans la fenêtre de sépctre
            if (dalsavan.Properties.Settings.Default.PlotTitreAuto == 1)
            {
                // The title follows the same rule: 1 means an automatic title with the title box
                // locked, and any other value leaves the box editable.
                chkTitreAuto.Checked = true;
                txtPlotTitre.Enabled = false;
            }
            else
            {
                chkTitreAuto.Checked = false;
                txtPlotTitre.Enabled = true;
            }

            // on initialise le fait de rechercher ou non les rayons cosmiques
            if (dalsavan.Properties.Settings.Default.FlagRayonsCosmiques == true)
            {
                chkRayonsCosmiques.Checked = true;
            }
            else
            {
                chkRayonsCosmiques.Checked = false;
            }

            // on initialise le fait de lancer la correction des rayons cosmiques avec VHIRES
            if (dalsavan.Properties.Settings.Default.VHIRES_COSMIQUES == true)
            {
                chkVHIRESCosmique.Checked = true;
            }
            else
            {
                chkVHIRESCosmique.Checked = false;
            }

            // on initialise le fait de lancer RVCorrel dans l'onglet VHIRES
            if (dalsavan.Properties.Settings.Default.VHIRES_CCF == true)
            {
                // txtVHIRES_RV can be edited only when chkVHIRES_CCF is checked.
                chkVHIRES_CCF.Checked = true;
                txtVHIRES_RV.Enabled = true;
            }
            else
            {
                chkVHIRES_CCF.Checked = false;
                txtVHIRES_RV.Enabled = false;
            }

            // on initialise le fait de lancer les opérations de normalisation dans l'onglet VHIRES
            if (dalsavan.Properties.Settings.Default.VHIRES_NORME == true)
            {
                chkVHIRESNorme.Checked = true;
            }
            else
            {
                chkVHIRESNorme.Checked = false;
            }

            // on initialise le fait de lancer les opérations de division par la Lamp Tungstène lors de la création de l'offset dans l'onglet VHIRES
            if (dalsavan.Properties.Settings.Default.VHIRES_DIVTUNG == true)
            {
                chkVHIRESDivTung.Checked = true;
            }
            else
            {
                chkVHIRESDivTung.Checked = false;
            }

            // on initialise le fait de supprimer ou non les fichieurs résultats temporaires
            if (dalsavan.Properties.Settings.Default.DELETE_TEMPO == true)
            {
                // DELETE_TEMPO true checks the Yes radio and false checks No, so one of the two is
                // checked in either case.
                radioTempoFileYes.Checked = true;
            }
            else
            {
                radioTempoFileNo.Checked = true;
            }

            // These precession defaults are fixed values. The year text is replaced later by the
            // saved Equinox setting, so only the angle and time fields keep these zeros.
            txtPrecAnnee.Text = "2000.0";

            txtPrecDeg.Text = "0";
            txtPrecMin.Text = "0";
            txtPrecSec.Text = "0";
            txtPrecHeure.Text = "0";
            txtPrecMinute.Text = "0";
            txtPrecSeconde.Text = "0";

            // The nine entries are in the same order in both languages. The flag_reseau branches
            // below choose an entry by index, so reordering one list would change what a saved
            // flag selects.
            if (Global.LANGUE == "FR")
            {
                comboMode.Items.AddRange(new object[] { "1200 traits/mm ( 6 raies )",
                                                              "2400 traits/mm ( 2 raies )",
                                                              "2400 traits/mm ( 3 raies )",
                                                              "2400 traits/mm ( 4 raies )",
                                                              "LISA ( argon visible )",
                                                              "LISA ( argon IR )",
                                                              "LISA ( lampe néon interne )",
                                                              "ALPY 600 ( module de calibration )",
                                                              "ALPY 600 ( raies de Balmer )"});
            }
            else
            {
                comboMode.Items.AddRange(new object[] { "1200 grooves/mm ( 6 lines )",
                                                              "2400 grooves/mm ( 2 lines )",
                                                              "2400 grooves/mm ( 3 lines )",
                                                              "2400 grooves/mm ( 4 lines )",
                                                              "LISA ( argon visible )",
                                                              "LISA ( argon IR )",
                                                              "LISA ( internal neon lamp )",
                                                              "ALPY 600 ( calibration module )",
                                                              "ALPY 600 ( Balmer lines )"});
            }

            // Index 0 is the fallback. A flag_reseau value that matches none of the branches below
            // leaves index 0 selected and the combo enabled. It also leaves the radio buttons,
            // label_neon1 and the slant controls untouched.
            this.comboMode.SelectedIndex = 0;
            comboMode.Enabled = true;

            // flag_reseau maps to combo indexes as follows: 0→0, 11→1, 1→2, 4→3, 9→4, 10→5, 20→6,
            // 30→7, 31→8. The saved number is therefore not the index itself. Those nine branches
            // check radio_Mode, while 2 and 12 check radio_2400_2 or radio_Fichier_Liste instead.
            if (dalsavan.Properties.Settings.Default.flag_reseau == 0)
            {
                this.comboMode.SelectedIndex = 0;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                // Every branch of this chain enables txtProSlant and chkFixedY and fills
                // txt_Fichier_Liste. Only the combo index, the checked radio and the label caption
                // differ between them.
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 1)
            {
                this.comboMode.SelectedIndex = 2;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 11)
            {
                this.comboMode.SelectedIndex = 1;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 4)
            {
                this.comboMode.SelectedIndex = 3;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 9)
            {
                // Flags 9 and 10 are the only ones that give label_neon1 a caption other than the
                // calibration text the other branches use.
                this.comboMode.SelectedIndex = 4;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Argon étoile :";
                }
                else
                {
                    this.label_neon1.Text = "Star argon :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 10)
            {
                this.comboMode.SelectedIndex = 5;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Argon étoile :";
                }
                else
                {
                    this.label_neon1.Text = "Star argon :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 20)
            {
                this.comboMode.SelectedIndex = 6;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 30)
            {
                this.comboMode.SelectedIndex = 7;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 31)
            {
                this.comboMode.SelectedIndex = 8;
                this.comboMode.Enabled = true;
                this.radio_Mode.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 2)
            {
                // The branches for flags 2 and 12 disable comboMode and uncheck radio_Mode without
                // changing its SelectedIndex, which stays at 0 from the default above.
                this.comboMode.Enabled = false;
                this.radio_Mode.Checked = false;
                this.radio_2400_2.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                // PositionLambda is loaded only in the branches for flags 2 and 12. For every
                // other flag, txtProPosLambda keeps its designer text.
                this.txtProPosLambda.Text = dalsavan.Properties.Settings.Default.PositionLambda.ToString();
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }
            else if (dalsavan.Properties.Settings.Default.flag_reseau == 12)
            {
                this.comboMode.Enabled = false;
                this.radio_Mode.Checked = false;
                this.radio_Fichier_Liste.Checked = true;
                this.txtProSlant.Enabled = true;
                this.chkFixedY.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    this.label_neon1.Text = "Etalonnage :";
                }
                else
                {
                    this.label_neon1.Text = "Calibration :";
                }
                this.txtProPosLambda.Text = dalsavan.Properties.Settings.Default.PositionLambda.ToString();
                this.txt_Fichier_Liste.Text = dalsavan.Properties.Settings.Default.FichierListe;
            }

            // on set le mode lateral ou non
            if (dalsavan.Properties.Settings.Default.CalibMode == true)
            {
                // CalibMode true checks the standard calibration radio, and false checks the
                // lateral one.
                this.radio_CalibStandard.Checked = true;
            }
            else
            {
                this.radio_CalibLateral.Checked = true;
            }

            // on set le mode lateral par défaut pour le binning
            if (dalsavan.Properties.Settings.Default.BinFlag == false)
            {
                // BinFlag decides which set of binning controls can be used. False enables the
                // four BINY fields and the height field and disables the four BINn choices; true
                // does the opposite. The BINY and height values are copied into the dialog only
                // when BinFlag is false.
                frm_binning.BIN_FLAG = false;

                if (dalsavan.Properties.Settings.Default.bin_auto_value == 1)
                {
                    // bin_auto_value 1 to 4 sets the matching BINn to true, and any other value
                    // sets none of them. Nothing here sets the other three to false, so they keep
                    // whatever the dialog already holds.
                    frm_binning.BIN1 = true;
                }
                else if (dalsavan.Properties.Settings.Default.bin_auto_value == 2)
                {
                    frm_binning.BIN2 = true;
                }
                else if (dalsavan.Properties.Settings.Default.bin_auto_value == 3)
                {
                    frm_binning.BIN3 = true;
                }
                else if (dalsavan.Properties.Settings.Default.bin_auto_value == 4)
                {
                    frm_binning.BIN4 = true;
                }

                // In this branch all four BINn choices are disabled, even though one of them may
                // have just been set true from bin_auto_value.
                frm_binning.BIN1_ENABLED = false;
                frm_binning.BIN2_ENABLED = false;
                frm_binning.BIN3_ENABLED = false;
                frm_binning.BIN4_ENABLED = false;

                frm_binning.BINY1_ENABLED = true;
                frm_binning.BINY2_ENABLED = true;
                frm_binning.BINY3_ENABLED = true;
                frm_binning.BINY4_ENABLED = true;
                frm_binning.HAUTEUR_ENABLED = true;

                frm_binning.BINY1 = dalsavan.Properties.Settings.Default.BinY1.ToString();
                frm_binning.BINY2 = dalsavan.Properties.Settings.Default.BinY2.ToString();
                frm_binning.BINY3 = dalsavan.Properties.Settings.Default.BinY3.ToString();
                frm_binning.BINY4 = dalsavan.Properties.Settings.Default.BinY4.ToString();
                frm_binning.HAUTEUR = dalsavan.Properties.Settings.Default.BinHauteur.ToString();
            }
            else
            {
                // With BinFlag true, the BINY and height values are not copied, so the dialog
                // keeps whatever it already holds for them.
                frm_binning.BIN_FLAG = true;

                if (dalsavan.Properties.Settings.Default.bin_auto_value == 1)
                {
                    frm_binning.BIN1 = true;
                }
                else if (dalsavan.Properties.Settings.Default.bin_auto_value == 2)
                {
                    frm_binning.BIN2 = true;
                }
                else if (dalsavan.Properties.Settings.Default.bin_auto_value == 3)
                {
                    frm_binning.BIN3 = true;
                }
                else if (dalsavan.Properties.Settings.Default.bin_auto_value == 4)
                {
                    frm_binning.BIN4 = true;
                }

                frm_binning.BIN1_ENABLED = true;
                frm_binning.BIN2_ENABLED = true;
                frm_binning.BIN3_ENABLED = true;
                frm_binning.BIN4_ENABLED = true;

                frm_binning.BINY1_ENABLED = false;
                frm_binning.BINY2_ENABLED = false;
                frm_binning.BINY3_ENABLED = false;
                frm_binning.BINY4_ENABLED = false;
                frm_binning.HAUTEUR_ENABLED = false;
            }

            // on set le mode lateral par défaut pour PSF
            if (dalsavan.Properties.Settings.Default.BinOpt == false)
            {
                // txtProCoef can be edited only when chkBinOpt is checked.
                chkBinOpt.Checked = false;
                txtProCoef.Enabled = false;
            }
            else
            {
                chkBinOpt.Checked = true;
                txtProCoef.Enabled = true;
            }

            // on initialise l'appel au "ciel"
            if (dalsavan.Properties.Settings.Default.SkyReticule == false)
            {
                // SkyReticule and BinReticule go to two different properties of frm_binning,
                // RETICULE and BIN_ZONE.
                frm_binning.RETICULE = false;
            }
            else
            {
                frm_binning.RETICULE = true;
            }

            // on initialise le retour vers la fenêtre binning
            if (dalsavan.Properties.Settings.Default.BinReticule == false)
            {
                frm_binning.BIN_ZONE = false;
            }
            else
            {
                frm_binning.BIN_ZONE = true;
            }

            this.txtPlot2X1.Text = dalsavan.Properties.Settings.Default.Plot2X1.ToString();
            this.txtPlot2Y1.Text = dalsavan.Properties.Settings.Default.Plot2Y1.ToString();
            this.txtPlot2X2.Text = dalsavan.Properties.Settings.Default.Plot2X2.ToString();
            this.txtPlot2Y2.Text = dalsavan.Properties.Settings.Default.Plot2Y2.ToString();

            this.txtPlot2Y3.Text = dalsavan.Properties.Settings.Default.Plot2Y3.ToString();
            this.txtPlot2Y4.Text = dalsavan.Properties.Settings.Default.Plot2Y4.ToString();

            this.txtPlot2Titre.Text = dalsavan.Properties.Settings.Default.Plot2Titre;
            this.txtPlot2In.Text = dalsavan.Properties.Settings.Default.Plot2In;

            this.chk2axes.Checked = dalsavan.Properties.Settings.Default.Plot2Axes;
            // The second pair of Y limits can be edited only when chk2axes is checked. Their texts
            // were already filled above.
            if (this.chk2axes.Checked == false)
            {
                this.txtPlot2Y3.Enabled = false;
                this.txtPlot2Y4.Enabled = false;
            }
            else
            {
                this.txtPlot2Y3.Enabled = true;
                this.txtPlot2Y4.Enabled = true;
            }

            this.txtPlot3X1.Text = dalsavan.Properties.Settings.Default.Plot3X1.ToString();
            this.txtPlot3Y1.Text = dalsavan.Properties.Settings.Default.Plot3Y1.ToString();
            this.txtPlot3X2.Text = dalsavan.Properties.Settings.Default.Plot3X2.ToString();
            this.txtPlot3Y2.Text = dalsavan.Properties.Settings.Default.Plot3Y2.ToString();

            this.txtPlot3In1.Text = dalsavan.Properties.Settings.Default.Plot3In1;
            this.txtPlot3In2.Text = dalsavan.Properties.Settings.Default.Plot3In2;
            this.txtPlot3Titre.Text = dalsavan.Properties.Settings.Default.Plot3Titre;

            // on initialise les variables du quotient de deux spectres

            this.NomRatio = dalsavan.Properties.Settings.Default.RatioNom;
            // This replaces the field's initial value of 2 with the saved ratio maximum. BorneInf
            // and ShiftRatio are restored alongside it.
            this.BorneSup = dalsavan.Properties.Settings.Default.RatioMax;
            this.BorneInf = dalsavan.Properties.Settings.Default.RatioMin;
            this.ShiftRatio = dalsavan.Properties.Settings.Default.RatioShift;

            this.NomMathAdd = dalsavan.Properties.Settings.Default.Math2Somme;
            this.NomMathSoust = dalsavan.Properties.Settings.Default.Math2Soustraction;
            this.NomMathDiv = dalsavan.Properties.Settings.Default.Math2Division;
            this.NomMathMult = dalsavan.Properties.Settings.Default.NomMathMult;

            // on initialise le type de travail (expert ou debutant)
            if (dalsavan.Properties.Settings.Default.SA_Mode == false)
            {
                // Both radio states are written in each branch, so exactly one of beginner and
                // expert ends up checked.
                this.radio_SA_ModeDebutant.Checked = true;
                this.radio_SA_ModeExpert.Checked = false;
            }
            else
            {
                this.radio_SA_ModeDebutant.Checked = false;
                this.radio_SA_ModeExpert.Checked = true;
            }

            // on initialise le paramètre cosmiques
            if (dalsavan.Properties.Settings.Default.SA_COSMIQUES == false)
            {
                chk_SA_Cosmiques.Checked = false;
            }
            else
            {
                chk_SA_Cosmiques.Checked = true;
            }

            // on initialise les paramètres de acquisition image
            txt_SA_INPUT.Text = dalsavan.Properties.Settings.Default.SA_INPUT;
            txt_SA_OBJET.Text = dalsavan.Properties.Settings.Default.SA_OBJET;
            txt_SA_Nombre.Text = dalsavan.Properties.Settings.Default.SA_NOMBRE.ToString();

            txt_SA_CX.Text = dalsavan.Properties.Settings.Default.SA_CX.ToString();
            txt_SA_CY.Text = dalsavan.Properties.Settings.Default.SA_CY.ToString();
            txt_SA_Angle.Text = dalsavan.Properties.Settings.Default.SA_Angle.ToString();

            txt_SA_X0.Text = dalsavan.Properties.Settings.Default.SA_X0.ToString();
            txt_SA_Y0.Text = dalsavan.Properties.Settings.Default.SA_Y0.ToString();

            txt_SA_Offset.Text = dalsavan.Properties.Settings.Default.SA_OFFSET;
            txt_SA_Dark.Text = dalsavan.Properties.Settings.Default.SA_DARK;
            txt_SA_Flat.Text = dalsavan.Properties.Settings.Default.SA_FLAT;
            txt_SA_Cosmetique.Text = dalsavan.Properties.Settings.Default.SA_COSME;

            // Settings SA_PX1 and SA_PY1 fill the boxes named PX0 and PY0, and SA_PX2 and SA_PY2
            // fill PX and PY. The numbers in the setting names and the box names do not line up.
            txt_SA_PX0.Text = dalsavan.Properties.Settings.Default.SA_PX1.ToString();
            txt_SA_PY0.Text = dalsavan.Properties.Settings.Default.SA_PY1.ToString();

            txt_SA_PX.Text = dalsavan.Properties.Settings.Default.SA_PX2.ToString();
            txt_SA_PY.Text = dalsavan.Properties.Settings.Default.SA_PY2.ToString();

            // On désactive le bouton de stop de la tâche d'acquisition
            btn_SAStop.Enabled = false;

            // on initialise les paramètres de calcul du bruit
            txt_NOISE_OFFSET1.Text = dalsavan.Properties.Settings.Default.NOISE_OFFSET1;
            txt_NOISE_OFFSET2.Text = dalsavan.Properties.Settings.Default.NOISE_OFFSET2;

            txt_NOISE_DARK1.Text = dalsavan.Properties.Settings.Default.NOISE_DARK1;
            txt_NOISE_DARK2.Text = dalsavan.Properties.Settings.Default.NOISE_DARK2;

            txt_NOISE_FLAT1.Text = dalsavan.Properties.Settings.Default.NOISE_FLAT1;
            txt_NOISE_FLAT2.Text = dalsavan.Properties.Settings.Default.NOISE_FLAT2;

            txt_NOISE_X1.Text = dalsavan.Properties.Settings.Default.NOISE_X1.ToString();
            txt_NOISE_X2.Text = dalsavan.Properties.Settings.Default.NOISE_X2.ToString();

            txt_NOISE_Y1.Text = dalsavan.Properties.Settings.Default.NOISE_Y1.ToString();
            txt_NOISE_Y2.Text = dalsavan.Properties.Settings.Default.NOISE_Y2.ToString();

            txt_NOISE_TI.Text = dalsavan.Properties.Settings.Default.NOISE_TI.ToString();

            // on initialise les paramètres de bad pixel
            txt_Cosme_Nom.Text = dalsavan.Properties.Settings.Default.COSME_NOM;
            txt_Cosme_Fichier.Text = dalsavan.Properties.Settings.Default.COSME_FICHIER;
            txt_Cosme_Resultat.Text = dalsavan.Properties.Settings.Default.COSME_RESULTAT;

            // on initialise les paramètres du max par colonne
            txtMaximIn.Text = dalsavan.Properties.Settings.Default.MaximIn;
            txtMaximOut.Text = dalsavan.Properties.Settings.Default.MaximOut;
            txtMaximNombre.Text = dalsavan.Properties.Settings.Default.MaximNb.ToString();

            // on inialise la précession
            txtPrecAnnee.Text = dalsavan.Properties.Settings.Default.Equinox;

            // H2O
            frm_H2O.FWHM_MAX = dalsavan.Properties.Settings.Default.H2O_FWHM;
            // The H2O dialog limits are passed as values straight from settings, not as text.
            frm_H2O.INTENSITE_MAX = dalsavan.Properties.Settings.Default.H2O_INTENSITY;
            frm_H2O.DECALAGE_STEP_MAX = dalsavan.Properties.Settings.Default.H2O_STEP;

            // ESHEL
            frm_setup_eshel.ORDRE_START = dalsavan.Properties.Settings.Default.ESHEL_ORDRE_START;
            // frm_setup_eshel receives every one of its parameters from ESHEL_ settings in this
            // one pass. It is assigned properties, not controls of this form.
            frm_setup_eshel.ORDRE_END = dalsavan.Properties.Settings.Default.ESHEL_ORDRE_END;

            frm_setup_eshel.BINNING = dalsavan.Properties.Settings.Default.ESHEL_BINNING;
            frm_setup_eshel.BOXSEARCH = dalsavan.Properties.Settings.Default.ESHEL_BOXSEARCH;
            frm_setup_eshel.NBITERCALIB = dalsavan.Properties.Settings.Default.ESHEL_NBITERCALIB;

            frm_setup_eshel.ORDREREF = dalsavan.Properties.Settings.Default.ESHEL_ORDREREF;
            frm_setup_eshel.REFY = dalsavan.Properties.Settings.Default.ESHEL_REFY;
            frm_setup_eshel.REFWAVE = dalsavan.Properties.Settings.Default.ESHEL_REFWAVE;
            frm_setup_eshel.REFWAVEX = dalsavan.Properties.Settings.Default.ESHEL_REFWAVEX;

            frm_setup_eshel.SEUIL = dalsavan.Properties.Settings.Default.ESHEL_SEUIL;
            frm_setup_eshel.ALPHA = dalsavan.Properties.Settings.Default.ESHEL_ALPHA;
            frm_setup_eshel.GAMMA = dalsavan.Properties.Settings.Default.ESHEL_GAMMA;

            frm_setup_eshel.NBTRAITS = dalsavan.Properties.Settings.Default.ESHEL_NBTRAITS;

            frm_setup_eshel.TAILLEX = dalsavan.Properties.Settings.Default.ESHEL_TAILLEX;
            frm_setup_eshel.TAILLEY = dalsavan.Properties.Settings.Default.ESHEL_TAILLEY;
            frm_setup_eshel.PIXEL = dalsavan.Properties.Settings.Default.ESHEL_PIXEL;
            frm_setup_eshel.FOCALE = dalsavan.Properties.Settings.Default.ESHEL_FOCALE;
            frm_setup_eshel.NUMERO_ORDRE = dalsavan.Properties.Settings.Default.ESHEL_NUMERO_ORDRE;
            frm_setup_eshel.LAMBDA0 = dalsavan.Properties.Settings.Default.ESHEL_LAMBDA0;
            frm_setup_eshel.RECOVER = dalsavan.Properties.Settings.Default.ESHEL_RECOVER;
            frm_setup_eshel.DEF_LAMBDA_FILE = dalsavan.Properties.Settings.Default.ESHEL_DEF_LAMBDA_FILE;

            frm_setup_eshel.LAMBDA1 = dalsavan.Properties.Settings.Default.ESHEL_LAMBDA1;
            frm_setup_eshel.LAMBDA2 = dalsavan.Properties.Settings.Default.ESHEL_LAMBDA2;
            frm_setup_eshel.LAMBDA3 = dalsavan.Properties.Settings.Default.ESHEL_LAMBDA3;
            frm_setup_eshel.ORDRE1 = dalsavan.Properties.Settings.Default.ESHEL_ORDRE1;
            frm_setup_eshel.ORDRE2 = dalsavan.Properties.Settings.Default.ESHEL_ORDRE2;
            frm_setup_eshel.ORDRE3 = dalsavan.Properties.Settings.Default.ESHEL_ORDRE3;

            frm_setup_eshel.ORDRE3 = dalsavan.Properties.Settings.Default.ESHEL_ORDRE3;

            frm_setup_eshel.COSMIC_RAY = dalsavan.Properties.Settings.Default.ESHEL_COSMIC_RAY;

            frm_setup_eshel.RESOLUTION = dalsavan.Properties.Settings.Default.ESHEL_RESOLUTION;


            // CMED compression
            txtCMEDInput.Text = dalsavan.Properties.Settings.Default.CMED_input;
            txtCMEDOutput.Text = dalsavan.Properties.Settings.Default.CMED_output;
            TextCMEDOffset.Text = dalsavan.Properties.Settings.Default.CMED_offset;
            txtCMEDDark.Text = dalsavan.Properties.Settings.Default.CMED_dark;


            txtCMEDNumber.Text = dalsavan.Properties.Settings.Default.CMED_number.ToString();
            txtCMEDGauss.Text = dalsavan.Properties.Settings.Default.CMED_sigma.ToString();

            if (dalsavan.Properties.Settings.Default.CMED_reverse == true)
            {
                this.chkCMEDinversion.Checked = true;
            }
            else
            {
                this.chkCMEDinversion.Checked = false;
            }

            // CMED_binning 1, 2 or 3 selects the matching radio. Any other value, including 0,
            // falls through to 4x4.
            if (dalsavan.Properties.Settings.Default.CMED_binning == 1)
            {
                this.radioCMED1X1.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.CMED_binning == 2)
            {
                this.radioCMED2X2.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.CMED_binning == 3)
            {
                this.radioCMED3X3.Checked = true;
            }
            else
            {
                this.radioCMED4X4.Checked = true;
            }

            // CMED_median 1 or 3 selects that size, and every other value selects 5x5.
            if (dalsavan.Properties.Settings.Default.CMED_median == 1)
            {
                this.radioCMEDMedian1X1.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.CMED_median == 3)
            {
                this.radioCMEDMedian3X3.Checked = true;
            }
            else
            {
                this.radioCMEDMedian5X5.Checked = true;
            }

            // CMED sommation
            txtCMED_SUM_input.Text = dalsavan.Properties.Settings.Default.CMED_SUM_input;
            txtCMED_SUM_output.Text = dalsavan.Properties.Settings.Default.CMED_SUM_output;
            txtCMED_SUM_number.Text = dalsavan.Properties.Settings.Default.CMED_SUM_number.ToString();

            // CMED medain
            txtCMED_MED_input.Text = dalsavan.Properties.Settings.Default.CMED_MED_input;
            txtCMED_MED_output.Text = dalsavan.Properties.Settings.Default.CMED_MED_output;

            // Only the value 3 selects 3x3; any other value gives 4x4.
            if (dalsavan.Properties.Settings.Default.CMED_MED_median == 3)
            {
                this.radioCMED_MED3X3.Checked = true;
            }
            else
            {
                this.radioCMED_MED4X4.Checked = true;
            }

            // CMED binning
            txtCMED_BIN_input.Text = dalsavan.Properties.Settings.Default.CMED_BIN_input;
            txtCMED_BIN_output.Text = dalsavan.Properties.Settings.Default.CMED_BIN_output;

            // The values 2 and 3 select their own radio, and anything else selects 4x4.
            if (dalsavan.Properties.Settings.Default.CMED_BIN_binning == 2)
            {
                this.radioCMED_BIN2X2.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.CMED_BIN_binning == 3)
            {
                this.radioCMED_BIN3X3.Checked = true;
            }
            else
            {
                this.radioCMED_BIN4X4.Checked = true;
            }

            // ESHEL EXTRA

            txtSetupRON.Text = dalsavan.Properties.Settings.Default.SETUP_RON.ToString();
            txtSetupGain.Text = dalsavan.Properties.Settings.Default.SETUP_Gain.ToString();

            // The paired settings fill the two workflows' boxes side by side. Each ESHEL_ value
            // goes to a txtEshel box and the matching VHIRES_ value to its VHIRES counterpart.
            // ESHEL_FLAT is the one that fills txtEshelPRNU.
            txtEshelNom.Text = dalsavan.Properties.Settings.Default.ESHEL_NOM;
            txtVHIRESNom.Text = dalsavan.Properties.Settings.Default.VHIRES_NOM;

            txtEshelNombre.Text = dalsavan.Properties.Settings.Default.ESHEL_NOMBRE.ToString();
            txtVHIRESNombre.Text = dalsavan.Properties.Settings.Default.VHIRES_NOMBRE.ToString();

            txtEshelOffset.Text = dalsavan.Properties.Settings.Default.ESHEL_OFFSET;
            txtVHIRESOffset.Text = dalsavan.Properties.Settings.Default.VHIRES_OFFSET;

            txtEshelDark.Text = dalsavan.Properties.Settings.Default.ESHEL_DARK;
            txtVHIRESDark.Text = dalsavan.Properties.Settings.Default.VHIRES_DARK;

            txtEshelPRNU.Text = dalsavan.Properties.Settings.Default.ESHEL_FLAT;
            txtVHIRES_PRNU.Text = dalsavan.Properties.Settings.Default.VHIRES_PRNU;

            txtEshelTUNG.Text = dalsavan.Properties.Settings.Default.ESHEL_TUNG;
            txtVHIRESTung.Text = dalsavan.Properties.Settings.Default.VHIRES_TUNG;

            txtEshelLED.Text = dalsavan.Properties.Settings.Default.ESHEL_LED;

            txtEshelTHAR.Text = dalsavan.Properties.Settings.Default.ESHEL_THAR;
            txtVHIRESThAr.Text = dalsavan.Properties.Settings.Default.VHIRES_THAR;

            txtEshelObjet.Text = dalsavan.Properties.Settings.Default.ESHEL_OBJET;
            txtVHIRESObjet.Text = dalsavan.Properties.Settings.Default.VHIRES_OBJET;

            txtEshelReponse.Text = dalsavan.Properties.Settings.Default.ESHEL_REPONSE;
            txtVHIRESReponse.Text = dalsavan.Properties.Settings.Default.VHIRES_REPONSE;

            txtEshelCosme.Text = dalsavan.Properties.Settings.Default.ESHEL_COSMETIQUE;
            textVHIRESCosmetique.Text = dalsavan.Properties.Settings.Default.VHIRES_COSMETIQUE;

            txtEshelAtmosphere.Text = dalsavan.Properties.Settings.Default.ESHEL_ATMOSPHERE;

            txtEshelAOD.Text = dalsavan.Properties.Settings.Default.ESHEL_AOD.ToString();

            txtEshelTemperature.Text = dalsavan.Properties.Settings.Default.ESHEL_TEMPERATURE.ToString();

            chkAtmoAuto.Checked = dalsavan.Properties.Settings.Default.ESHEL_ATMO_AUTO;
            // The AOD box on this tab can be edited only when chkAtmoAuto is checked.
            if (chkAtmoAuto.Checked == true)
            {
                txtEshelAOD.Enabled = true;
            }
            else
            {
                txtEshelAOD.Enabled = false;
            }

            // ESHEL_AUTO_ORDER drives AUTO_ORDRES and ENABLE_SEUIL together, so the two are both
            // true or both false.
            if (dalsavan.Properties.Settings.Default.ESHEL_AUTO_ORDER == true)
            {
                frm_setup_eshel.AUTO_ORDRES = true;
                frm_setup_eshel.ENABLE_SEUIL = true;
            }
            else
            {
                frm_setup_eshel.AUTO_ORDRES = false;
                frm_setup_eshel.ENABLE_SEUIL = false;
            }

            frm_setup_eshel.OPT_COEF = dalsavan.Properties.Settings.Default.ESHEL_OPT_COEF;
            frm_setup_eshel.GAIN = dalsavan.Properties.Settings.Default.ESHEL_GAIN;
            frm_setup_eshel.RON = dalsavan.Properties.Settings.Default.ESHEL_RON;

            // Each of these six flags maps onto one check box. ESHEL_SUMBEFORE feeds
            // chkEshelSigmaClipping, so the setting name and the control name differ.
            chkEshelSigmaClipping.Checked = dalsavan.Properties.Settings.Default.ESHEL_SUMBEFORE;
            chkEshelOrderMerging.Checked = dalsavan.Properties.Settings.Default.ESHEL_COMPUTEORDERMERGING;
            chkEshelCosmique.Checked = dalsavan.Properties.Settings.Default.ESHEL_COSMIQUE;
            chkEshelOptBin.Checked = dalsavan.Properties.Settings.Default.ESHEL_OPTBIN;
            chkEshelMedianFilter.Checked = dalsavan.Properties.Settings.Default.ESHEL_MEDIANFILTER;
            chkEshelSmoothBlaze.Checked = dalsavan.Properties.Settings.Default.ESHEL_SMOOTHBLAZE;

            txtEshelDecalage.Text = dalsavan.Properties.Settings.Default.ESHEL_DECALAGE.ToString();

            textVHIRESDecalage.Text = dalsavan.Properties.Settings.Default.VHIRES_DECALAGE.ToString();
            txtVHIRESRefX.Text = dalsavan.Properties.Settings.Default.VHIRES_XPOS.ToString();
            txtVHIRESRefY.Text = dalsavan.Properties.Settings.Default.VHIRES_YPOS.ToString();
            txtVHIRES_RV.Text = dalsavan.Properties.Settings.Default.VHIRES_RV.ToString();

            txtVHIRESpixel.Text = dalsavan.Properties.Settings.Default.VHIRESpixel_size.ToString();
            textVHIRESrefLambda.Text = dalsavan.Properties.Settings.Default.VHIRESlambda_ref.ToString();

            txtVHIRESbinning.Text = dalsavan.Properties.Settings.Default.VHIRESbinning.ToString();

            // Modes 0, 1 and 2 select the three median radios. Any other value falls back to the
            // first radio, the same as 0.
            if (dalsavan.Properties.Settings.Default.VHIRESmedian_mode == 0)
            {
                radioVHIRESmedian1.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.VHIRESmedian_mode == 1)
            {
                radioVHIRESmedian2.Checked = true;
            }
            else if (dalsavan.Properties.Settings.Default.VHIRESmedian_mode == 2)
            {
                radioVHIRESmedian3.Checked = true;
            }
            else
            {
                radioVHIRESmedian1.Checked = true;
            }

            txtEshelGenAuto.Text = dalsavan.Properties.Settings.Default.ESHEL_AUTONOM;
            // The casts to decimal feed NumericUpDown.Value. It throws ArgumentOutOfRangeException
            // when the saved number is outside the control's Minimum to Maximum range, and that
            // stops construction of the form.
            numEshelNbTung.Value = (decimal)dalsavan.Properties.Settings.Default.ESHEL_AUTONBTUNG;
            numEshelNbLed.Value = (decimal)dalsavan.Properties.Settings.Default.ESHEL_AUTONBLED;
            numEshelNbThar.Value = (decimal)dalsavan.Properties.Settings.Default.ESHEL_AUTONBTHAR;

            txtEshelBatchNom.Text = dalsavan.Properties.Settings.Default.ESHEL_BATCHNOM;
            chkEshelPerOrder.Checked = dalsavan.Properties.Settings.Default.ESHEL_PERORDER;
            chkEshelLED.Checked = dalsavan.Properties.Settings.Default.ESHEL_FLAG_LED;
            // The LED count and its label can be used only when chkEshelLED is checked.
            if (chkEshelLED.Checked == true)
            {
                numEshelNbLed.Enabled = true;
                lblLED.Enabled = true;
            }
            else
            {
                numEshelNbLed.Enabled = false;
                lblLED.Enabled = false;
            }

            txtEshelShift.Text = dalsavan.Properties.Settings.Default.ESHEL_SHIFT.ToString();

            // spectro type

            if (Global.LANGUE == "FR")
            {
                // Both lists have six model entries in the same order, because the saved
                // SpectroModel is used directly as an index.
                comboModel.Items.AddRange(new object[] { "LHIRES III",
                                                         "LISA",
                                                         "eShel",
                                                         "Star Analyser",
                                                         "ALPY 600 (sans module d'étalonnage)",
                                                         "ALPY 600 (avec module d'étalonnage)"});
            }
            else
            {
                comboModel.Items.AddRange(new object[] { "LHIRES III",
                                                         "LISA",
                                                         "eShel",
                                                         "Star Analyser",
                                                         "ALPY 600 (without calibration module)",
                                                         "ALPY 600 (with calibration module)"});
            }

            // SpectroModel is used directly as the index: 0 to 5 select an entry and -1 clears the
            // selection. Any other value makes the ComboBox throw ArgumentOutOfRangeException.
            this.comboModel.SelectedIndex = dalsavan.Properties.Settings.Default.SpectroModel;
            comboModel.Enabled = true;

            this.txtPlotTailleX.Text = dalsavan.Properties.Settings.Default.PlotTailleX.ToString();
            this.txtPlotTailleY.Text = dalsavan.Properties.Settings.Default.PlotTailleY.ToString();
            this.txtPlotTailleX2.Text = dalsavan.Properties.Settings.Default.PlotTailleX2.ToString();
            this.txtPlotTailleY2.Text = dalsavan.Properties.Settings.Default.PlotTailleY2.ToString();

            // on choisit la combo en fonction de la valeur du comboMode...
            if ((comboModel.SelectedIndex == 4) || (comboModel.SelectedIndex == 5))
            {
                // For index 4 or 5, the radius field is shown, the slant label is retitled as
                // Smile Y, and only the Bis smile button is enabled. For any other index the label
                // reads as a slant angle and only the Bis slant button is enabled. The radius
                // field's visibility is then left as the designer set it.
                lblProRayon.Visible = true;
                txtProRayon.Visible = true;

                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "          Smile Y : ";
                }
                else
                {
                    lblProSlant.Text = "      Smile Y : ";
                }

                btnComputeSlantBis.Enabled = false;
                btnComputeSmileBis.Enabled = true;
            }
            else
            {
                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "Angle de slant : ";
                }
                else
                {
                    lblProSlant.Text = "Slant angle : ";
                }
                btnComputeSlantBis.Enabled = true;
                btnComputeSmileBis.Enabled = false;
            }
            
        }
    }
}
