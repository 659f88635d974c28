using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Code généré par le Concepteur Windows Form

        void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txt_ISRF_Noise_Sigma = new System.Windows.Forms.TextBox();
            this.label480 = new System.Windows.Forms.Label();
            this.txt_ISRF_Noise_In = new System.Windows.Forms.TextBox();
            this.label479 = new System.Windows.Forms.Label();
            this.groupBox114 = new System.Windows.Forms.GroupBox();
            this.txt_ISRF_out = new System.Windows.Forms.TextBox();
            this.label478 = new System.Windows.Forms.Label();
            this.txt_ISRF_in2 = new System.Windows.Forms.TextBox();
            this.label477 = new System.Windows.Forms.Label();
            this.txt_ISRF_in1 = new System.Windows.Forms.TextBox();
            this.label476 = new System.Windows.Forms.Label();
            this.btn_ISRF_Convolution = new System.Windows.Forms.Button();
            this.txtOutInfo40 = new System.Windows.Forms.TextBox();
            this.groupBox111 = new System.Windows.Forms.GroupBox();
            this.txt_ISRF_Amplitude = new System.Windows.Forms.TextBox();
            this.label475 = new System.Windows.Forms.Label();
            this.btn_ISRF_GEN_GO = new System.Windows.Forms.Button();
            this.groupBox113 = new System.Windows.Forms.GroupBox();
            this.radio_ISRF_Detecteur = new System.Windows.Forms.RadioButton();
            this.radio_ISRF_Dirac = new System.Windows.Forms.RadioButton();
            this.radio_ISRF_Rectangle = new System.Windows.Forms.RadioButton();
            this.radio_ISRF_Lorentz = new System.Windows.Forms.RadioButton();
            this.radio_ISRF_Gauss = new System.Windows.Forms.RadioButton();
            this.groupBox112 = new System.Windows.Forms.GroupBox();
            this.radio_ISRF_Absorption = new System.Windows.Forms.RadioButton();
            this.radio_ISRF_Emission = new System.Windows.Forms.RadioButton();
            this.txt_ISRF_Pas = new System.Windows.Forms.TextBox();
            this.label474 = new System.Windows.Forms.Label();
            this.txt_ISRF_FWHM = new System.Windows.Forms.TextBox();
            this.label473 = new System.Windows.Forms.Label();
            this.txt_ISRF_LambdaCentre = new System.Windows.Forms.TextBox();
            this.label472 = new System.Windows.Forms.Label();
            this.txt_ISRF_Lambda2 = new System.Windows.Forms.TextBox();
            this.label471 = new System.Windows.Forms.Label();
            this.txt_ISRF_Lambda1 = new System.Windows.Forms.TextBox();
            this.label470 = new System.Windows.Forms.Label();
            this.txt_ISRF_Nom = new System.Windows.Forms.TextBox();
            this.label467 = new System.Windows.Forms.Label();
            this.tabCMOS = new System.Windows.Forms.TabPage();
            this.groupBox140 = new System.Windows.Forms.GroupBox();
            this.btnCMED_BINGo = new System.Windows.Forms.Button();
            this.radioCMED_BIN4X4 = new System.Windows.Forms.RadioButton();
            this.radioCMED_BIN3X3 = new System.Windows.Forms.RadioButton();
            this.radioCMED_BIN2X2 = new System.Windows.Forms.RadioButton();
            this.txtCMED_BIN_output = new System.Windows.Forms.TextBox();
            this.label585 = new System.Windows.Forms.Label();
            this.txtCMED_BIN_input = new System.Windows.Forms.TextBox();
            this.label584 = new System.Windows.Forms.Label();
            this.groupBox139 = new System.Windows.Forms.GroupBox();
            this.btnCMED_MEDGo = new System.Windows.Forms.Button();
            this.radioCMED_MED4X4 = new System.Windows.Forms.RadioButton();
            this.radioCMED_MED3X3 = new System.Windows.Forms.RadioButton();
            this.txtCMED_MED_output = new System.Windows.Forms.TextBox();
            this.label583 = new System.Windows.Forms.Label();
            this.txtCMED_MED_input = new System.Windows.Forms.TextBox();
            this.label581 = new System.Windows.Forms.Label();
            this.groupBox138 = new System.Windows.Forms.GroupBox();
            this.buttonCMED_SUM_Go = new System.Windows.Forms.Button();
            this.buttonCMED_SUM_GetNumber = new System.Windows.Forms.Button();
            this.txtCMED_SUM_number = new System.Windows.Forms.TextBox();
            this.label582 = new System.Windows.Forms.Label();
            this.txtCMED_SUM_output = new System.Windows.Forms.TextBox();
            this.label580 = new System.Windows.Forms.Label();
            this.txtCMED_SUM_input = new System.Windows.Forms.TextBox();
            this.label579 = new System.Windows.Forms.Label();
            this.txtOutCMED = new System.Windows.Forms.TextBox();
            this.groupBox134 = new System.Windows.Forms.GroupBox();
            this.groupBox142 = new System.Windows.Forms.GroupBox();
            this.txtCMEDGauss = new System.Windows.Forms.TextBox();
            this.label578 = new System.Windows.Forms.Label();
            this.chkCMEDinversion = new System.Windows.Forms.CheckBox();
            this.groupBox137 = new System.Windows.Forms.GroupBox();
            this.radioCMEDMedian1X1 = new System.Windows.Forms.RadioButton();
            this.radioCMEDMedian5X5 = new System.Windows.Forms.RadioButton();
            this.radioCMEDMedian3X3 = new System.Windows.Forms.RadioButton();
            this.groupBox136 = new System.Windows.Forms.GroupBox();
            this.radioCMED4X4 = new System.Windows.Forms.RadioButton();
            this.radioCMED3X3 = new System.Windows.Forms.RadioButton();
            this.radioCMED2X2 = new System.Windows.Forms.RadioButton();
            this.radioCMED1X1 = new System.Windows.Forms.RadioButton();
            this.txtCMEDDark = new System.Windows.Forms.TextBox();
            this.label577 = new System.Windows.Forms.Label();
            this.btnCMEDGet_Number = new System.Windows.Forms.Button();
            this.btnCMEDOK = new System.Windows.Forms.Button();
            this.label576 = new System.Windows.Forms.Label();
            this.txtCMEDNumber = new System.Windows.Forms.TextBox();
            this.TextCMEDOffset = new System.Windows.Forms.TextBox();
            this.label575 = new System.Windows.Forms.Label();
            this.txtCMEDOutput = new System.Windows.Forms.TextBox();
            this.label574 = new System.Windows.Forms.Label();
            this.txtCMEDInput = new System.Windows.Forms.TextBox();
            this.label573 = new System.Windows.Forms.Label();
            this.General = new System.Windows.Forms.TabPage();
            this.btnEtalon = new System.Windows.Forms.Button();
            this.btnGetRacine = new System.Windows.Forms.Button();
            this.txtNomRacine = new System.Windows.Forms.TextBox();
            this.label305 = new System.Windows.Forms.Label();
            this.btnAutoNom = new System.Windows.Forms.Button();
            this.groupBox51 = new System.Windows.Forms.GroupBox();
            this.txtSuffixeEtalonnage = new System.Windows.Forms.TextBox();
            this.label304 = new System.Windows.Forms.Label();
            this.txtPrefixeEtalonnage = new System.Windows.Forms.TextBox();
            this.label164 = new System.Windows.Forms.Label();
            this.txtSuffixeObjet = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label343 = new System.Windows.Forms.Label();
            this.radio_Mode = new System.Windows.Forms.RadioButton();
            this.comboMode = new System.Windows.Forms.ComboBox();
            this.txt_Fichier_Liste = new System.Windows.Forms.TextBox();
            this.radio_Fichier_Liste = new System.Windows.Forms.RadioButton();
            this.radio_2400_2 = new System.Windows.Forms.RadioButton();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label570 = new System.Windows.Forms.Label();
            this.label569 = new System.Windows.Forms.Label();
            this.txtProLambda2 = new System.Windows.Forms.TextBox();
            this.txtProLambda1 = new System.Windows.Forms.TextBox();
            this.chkTransAtmoAuto2 = new System.Windows.Forms.CheckBox();
            this.chkRVAuto = new System.Windows.Forms.CheckBox();
            this.btn_GetName_Reponse = new System.Windows.Forms.Button();
            this.btn_GetName_Cosme = new System.Windows.Forms.Button();
            this.btn_GetName_Trans = new System.Windows.Forms.Button();
            this.txtProCoef = new System.Windows.Forms.TextBox();
            this.label250 = new System.Windows.Forms.Label();
            this.chkBinOpt = new System.Windows.Forms.CheckBox();
            this.chkRecentrer = new System.Windows.Forms.CheckBox();
            this.txtAOD = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.chkTransAtmoAuto = new System.Windows.Forms.CheckBox();
            this.txtProAtmo = new System.Windows.Forms.TextBox();
            this.label286 = new System.Windows.Forms.Label();
            this.chkRayonsCosmiques = new System.Windows.Forms.CheckBox();
            this.chkNoSky = new System.Windows.Forms.CheckBox();
            this.chkFixedY = new System.Windows.Forms.CheckBox();
            this.txtProPixel = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtProCosme = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtProOffsetLambda = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtProReponse = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboObservateur = new System.Windows.Forms.ComboBox();
            this.comboObservatoire = new System.Windows.Forms.ComboBox();
            this.comboInstrument = new System.Windows.Forms.ComboBox();
            this.txtOutResolution = new System.Windows.Forms.TextBox();
            this.label374 = new System.Windows.Forms.Label();
            this.label251 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProOffsetHeure = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnNombre = new System.Windows.Forms.GroupBox();
            this.btnGetCalib = new System.Windows.Forms.Button();
            this.btnGetFlat = new System.Windows.Forms.Button();
            this.btnGetDark = new System.Windows.Forms.Button();
            this.btnGetOffset = new System.Windows.Forms.Button();
            this.btnGetName = new System.Windows.Forms.Button();
            this.btnNombreImage = new System.Windows.Forms.Button();
            this.chkEtalonnageSpectral = new System.Windows.Forms.CheckBox();
            this.txtProCalib = new System.Windows.Forms.TextBox();
            this.label_neon1 = new System.Windows.Forms.Label();
            this.txtProFlat = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtProDark = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtProOffset = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtProNb = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtProIn = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtOutObjet = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.AfficheImage = new System.Windows.Forms.TabPage();
            this.btnEtalonNext = new System.Windows.Forms.Button();
            this.txtProRayon = new System.Windows.Forms.TextBox();
            this.lblProRayon = new System.Windows.Forms.Label();
            this.chkAutoPosY = new System.Windows.Forms.CheckBox();
            this.chkEmissionLine = new System.Windows.Forms.CheckBox();
            this.panel_Etalonnage2 = new System.Windows.Forms.Panel();
            this.lblDispSbBis = new System.Windows.Forms.Label();
            this.lblDispShBis = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.txtRangeMinBis = new System.Windows.Forms.TextBox();
            this.txtRangeMaxBis = new System.Windows.Forms.TextBox();
            this.panel_Etalonnage4 = new System.Windows.Forms.Panel();
            this.lbl_display_dateBis = new System.Windows.Forms.Label();
            this.lblDisplayImageBis = new System.Windows.Forms.Label();
            this.lbl_display_tiBis = new System.Windows.Forms.Label();
            this.panel_Etalonnage3 = new System.Windows.Forms.Panel();
            this.label_seuil_bas_bis = new System.Windows.Forms.Label();
            this.label_seuil_haut_bis = new System.Windows.Forms.Label();
            this.panel_Etalonnage1 = new System.Windows.Forms.Panel();
            this.btnComputeSmileBis = new System.Windows.Forms.Button();
            this.btnComputePSFBis = new System.Windows.Forms.Button();
            this.btn_header_2DBis = new System.Windows.Forms.Button();
            this.btnSaveImageBis = new System.Windows.Forms.Button();
            this.groupBox108 = new System.Windows.Forms.GroupBox();
            this.lblIntensite2Bis = new System.Windows.Forms.Label();
            this.lblPos2XBis = new System.Windows.Forms.Label();
            this.lblPos2YBis = new System.Windows.Forms.Label();
            this.checkReticuleBis = new System.Windows.Forms.CheckBox();
            this.btnComputeSlantBis = new System.Windows.Forms.Button();
            this.btnComputeTiltBis = new System.Windows.Forms.Button();
            this.btnComputeStatBis = new System.Windows.Forms.Button();
            this.btnComputeFWHMBis = new System.Windows.Forms.Button();
            this.lbl_Warning_Calib = new System.Windows.Forms.Label();
            this.btnAssistantLISA2 = new System.Windows.Forms.Button();
            this.btnAssistantLISA1 = new System.Windows.Forms.Button();
            this.txtLoadCalibBis = new System.Windows.Forms.TextBox();
            this.btnLoadCalibBis = new System.Windows.Forms.Button();
            this.lblImageEtalonnage = new System.Windows.Forms.Label();
            this.txtProPosY = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.btn_Binning = new System.Windows.Forms.Button();
            this.lbl_Angstroms = new System.Windows.Forms.Label();
            this.txtProPosLambda = new System.Windows.Forms.TextBox();
            this.lbl_Pixels = new System.Windows.Forms.Label();
            this.txtProPosX = new System.Windows.Forms.TextBox();
            this.lbl_pos_line = new System.Windows.Forms.Label();
            this.txtProTilt = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.txtProSlant = new System.Windows.Forms.TextBox();
            this.lblProSlant = new System.Windows.Forms.Label();
            this.trackBarSbBis = new System.Windows.Forms.TrackBar();
            this.trackBarShBis = new System.Windows.Forms.TrackBar();
            this.vScrollBarBis = new System.Windows.Forms.VScrollBar();
            this.hScrollBarBis = new System.Windows.Forms.HScrollBar();
            this.picDisplayBis = new System.Windows.Forms.PictureBox();
            this.btnSuivantBis = new System.Windows.Forms.Button();
            this.btnPrecedentBis = new System.Windows.Forms.Button();
            this.txtLoadNameBis = new System.Windows.Forms.TextBox();
            this.btnLoad2Bis = new System.Windows.Forms.Button();
            this.btnLoadBis = new System.Windows.Forms.Button();
            this.label430 = new System.Windows.Forms.Label();
            this.Resume = new System.Windows.Forms.TabPage();
            this.btnGoPlot = new System.Windows.Forms.Button();
            this.txtResumeObservateur = new System.Windows.Forms.TextBox();
            this.label436 = new System.Windows.Forms.Label();
            this.txtResumeObservatoire = new System.Windows.Forms.TextBox();
            this.label435 = new System.Windows.Forms.Label();
            this.txtResumeInstrument = new System.Windows.Forms.TextBox();
            this.label433 = new System.Windows.Forms.Label();
            this.txtResumeNomObjet = new System.Windows.Forms.TextBox();
            this.label432 = new System.Windows.Forms.Label();
            this.btnGeneralProfil = new System.Windows.Forms.Button();
            this.btnGeneralImage = new System.Windows.Forms.Button();
            this.txtOutInfo = new System.Windows.Forms.TextBox();
            this.groupBox107 = new System.Windows.Forms.GroupBox();
            this.btnStopPro = new System.Windows.Forms.Button();
            this.btnGoPro = new System.Windows.Forms.Button();
            this.Gnuplot = new System.Windows.Forms.TabPage();
            this.txtOutPlot = new System.Windows.Forms.TextBox();
            this.groupBox60 = new System.Windows.Forms.GroupBox();
            this.label73 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtPlotTailleY = new System.Windows.Forms.TextBox();
            this.txtPlotTailleX = new System.Windows.Forms.TextBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.txtPlot3In2 = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.txtPlot3Out = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.label375 = new System.Windows.Forms.Label();
            this.txtPlot3Y2 = new System.Windows.Forms.TextBox();
            this.label376 = new System.Windows.Forms.Label();
            this.txtPlot3Y1 = new System.Windows.Forms.TextBox();
            this.label377 = new System.Windows.Forms.Label();
            this.txtPlot3X2 = new System.Windows.Forms.TextBox();
            this.txtPlot3X1 = new System.Windows.Forms.TextBox();
            this.label378 = new System.Windows.Forms.Label();
            this.btnPlot3Go = new System.Windows.Forms.Button();
            this.txtPlot3In1 = new System.Windows.Forms.TextBox();
            this.label379 = new System.Windows.Forms.Label();
            this.txtPlot3Titre = new System.Windows.Forms.TextBox();
            this.label380 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtPlot2Out = new System.Windows.Forms.TextBox();
            this.label90 = new System.Windows.Forms.Label();
            this.txtPlot2Y4 = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.txtPlot2Y3 = new System.Windows.Forms.TextBox();
            this.label89 = new System.Windows.Forms.Label();
            this.chk2axes = new System.Windows.Forms.CheckBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtPlot2Y2 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtPlot2Y1 = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtPlot2X2 = new System.Windows.Forms.TextBox();
            this.txtPlot2X1 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.btnPlot2Go = new System.Windows.Forms.Button();
            this.txtPlot2In = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtPlot2Titre = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkEchelleAuto = new System.Windows.Forms.CheckBox();
            this.txtPlotTitre = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.chkTitreAuto = new System.Windows.Forms.CheckBox();
            this.txtPlotY2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPlotY1 = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtPlotX2 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtPlotX1 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.btnPlotFull = new System.Windows.Forms.Button();
            this.Divers = new System.Windows.Forms.TabPage();
            this.tabControl4 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox50 = new System.Windows.Forms.GroupBox();
            this.btnPrecGo = new System.Windows.Forms.Button();
            this.txtPrecAnnee = new System.Windows.Forms.TextBox();
            this.label303 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.txtPrecSec = new System.Windows.Forms.TextBox();
            this.label241 = new System.Windows.Forms.Label();
            this.txtPrecMin = new System.Windows.Forms.TextBox();
            this.label294 = new System.Windows.Forms.Label();
            this.txtPrecDeg = new System.Windows.Forms.TextBox();
            this.label295 = new System.Windows.Forms.Label();
            this.label296 = new System.Windows.Forms.Label();
            this.txtPrecSeconde = new System.Windows.Forms.TextBox();
            this.label298 = new System.Windows.Forms.Label();
            this.txtPrecMinute = new System.Windows.Forms.TextBox();
            this.label300 = new System.Windows.Forms.Label();
            this.txtPrecHeure = new System.Windows.Forms.TextBox();
            this.label302 = new System.Windows.Forms.Label();
            this.txtOutInfo4 = new System.Windows.Forms.TextBox();
            this.groupBox49 = new System.Windows.Forms.GroupBox();
            this.label271 = new System.Windows.Forms.Label();
            this.btnRVGo = new System.Windows.Forms.Button();
            this.chkRVInversion = new System.Windows.Forms.CheckBox();
            this.txtRVOut = new System.Windows.Forms.TextBox();
            this.label269 = new System.Windows.Forms.Label();
            this.txtRVIn = new System.Windows.Forms.TextBox();
            this.label268 = new System.Windows.Forms.Label();
            this.label267 = new System.Windows.Forms.Label();
            this.txtRVIncrement = new System.Windows.Forms.TextBox();
            this.label266 = new System.Windows.Forms.Label();
            this.label265 = new System.Windows.Forms.Label();
            this.txtRVLambda = new System.Windows.Forms.TextBox();
            this.label264 = new System.Windows.Forms.Label();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.txtShiftIn = new System.Windows.Forms.TextBox();
            this.label136 = new System.Windows.Forms.Label();
            this.radioShift_angstroms = new System.Windows.Forms.RadioButton();
            this.radioShift_kms = new System.Windows.Forms.RadioButton();
            this.txtShiftVitesse = new System.Windows.Forms.TextBox();
            this.lblShift_mode = new System.Windows.Forms.Label();
            this.txtShiftOut = new System.Windows.Forms.TextBox();
            this.label135 = new System.Windows.Forms.Label();
            this.btnShiftGo = new System.Windows.Forms.Button();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.lblHelioMagnitude = new System.Windows.Forms.Label();
            this.lblHelioType = new System.Windows.Forms.Label();
            this.txt_ObjetSimbad = new System.Windows.Forms.TextBox();
            this.label293 = new System.Windows.Forms.Label();
            this.btnGetSimbad = new System.Windows.Forms.Button();
            this.label123 = new System.Windows.Forms.Label();
            this.txtHelioSec = new System.Windows.Forms.TextBox();
            this.label124 = new System.Windows.Forms.Label();
            this.txtHelioMin = new System.Windows.Forms.TextBox();
            this.label125 = new System.Windows.Forms.Label();
            this.txtHelioDeg = new System.Windows.Forms.TextBox();
            this.label126 = new System.Windows.Forms.Label();
            this.label127 = new System.Windows.Forms.Label();
            this.txtHelioSeconde = new System.Windows.Forms.TextBox();
            this.label128 = new System.Windows.Forms.Label();
            this.txtHelioMinute = new System.Windows.Forms.TextBox();
            this.label129 = new System.Windows.Forms.Label();
            this.txtHelioHeure = new System.Windows.Forms.TextBox();
            this.label130 = new System.Windows.Forms.Label();
            this.txtHelioAnnee = new System.Windows.Forms.TextBox();
            this.label131 = new System.Windows.Forms.Label();
            this.txtHelioMois = new System.Windows.Forms.TextBox();
            this.label132 = new System.Windows.Forms.Label();
            this.btnHelioGo = new System.Windows.Forms.Button();
            this.txtHelioJour = new System.Windows.Forms.TextBox();
            this.label133 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox90 = new System.Windows.Forms.GroupBox();
            this.label453 = new System.Windows.Forms.Label();
            this.txtEphemRV = new System.Windows.Forms.TextBox();
            this.label454 = new System.Windows.Forms.Label();
            this.label455 = new System.Windows.Forms.Label();
            this.label456 = new System.Windows.Forms.Label();
            this.txtEphemK = new System.Windows.Forms.TextBox();
            this.txtEphemP = new System.Windows.Forms.TextBox();
            this.txtEphemJD0 = new System.Windows.Forms.TextBox();
            this.label457 = new System.Windows.Forms.Label();
            this.label458 = new System.Windows.Forms.Label();
            this.label459 = new System.Windows.Forms.Label();
            this.btnEphemGo = new System.Windows.Forms.Button();
            this.txtEphemStep = new System.Windows.Forms.TextBox();
            this.label460 = new System.Windows.Forms.Label();
            this.txtEphemJD2 = new System.Windows.Forms.TextBox();
            this.txtEphemJD1 = new System.Windows.Forms.TextBox();
            this.label461 = new System.Windows.Forms.Label();
            this.label462 = new System.Windows.Forms.Label();
            this.txtEphemNom = new System.Windows.Forms.TextBox();
            this.label463 = new System.Windows.Forms.Label();
            this.groupBox84 = new System.Windows.Forms.GroupBox();
            this.label443 = new System.Windows.Forms.Label();
            this.txtPhaseSigma = new System.Windows.Forms.TextBox();
            this.label444 = new System.Windows.Forms.Label();
            this.btnPhaseGo = new System.Windows.Forms.Button();
            this.label445 = new System.Windows.Forms.Label();
            this.txtPhaseRV = new System.Windows.Forms.TextBox();
            this.label446 = new System.Windows.Forms.Label();
            this.label447 = new System.Windows.Forms.Label();
            this.txtPhaseK = new System.Windows.Forms.TextBox();
            this.label448 = new System.Windows.Forms.Label();
            this.label449 = new System.Windows.Forms.Label();
            this.txtPhaseP = new System.Windows.Forms.TextBox();
            this.label450 = new System.Windows.Forms.Label();
            this.txtPhaseJD0 = new System.Windows.Forms.TextBox();
            this.label451 = new System.Windows.Forms.Label();
            this.txtPhaseIn = new System.Windows.Forms.TextBox();
            this.label452 = new System.Windows.Forms.Label();
            this.groupBox79 = new System.Windows.Forms.GroupBox();
            this.btnPeriodGo = new System.Windows.Forms.Button();
            this.txtPeriodStep = new System.Windows.Forms.TextBox();
            this.label439 = new System.Windows.Forms.Label();
            this.txtPeriodMax = new System.Windows.Forms.TextBox();
            this.label440 = new System.Windows.Forms.Label();
            this.txtPeriodMin = new System.Windows.Forms.TextBox();
            this.label441 = new System.Windows.Forms.Label();
            this.txtPeriodFile = new System.Windows.Forms.TextBox();
            this.label442 = new System.Windows.Forms.Label();
            this.picPlot = new System.Windows.Forms.PictureBox();
            this.txtOutInfoExo = new System.Windows.Forms.TextBox();
            this.groupBox52 = new System.Windows.Forms.GroupBox();
            this.label381 = new System.Windows.Forms.Label();
            this.label382 = new System.Windows.Forms.Label();
            this.txtCorrelStep = new System.Windows.Forms.TextBox();
            this.btnGoRV = new System.Windows.Forms.Button();
            this.label383 = new System.Windows.Forms.Label();
            this.label384 = new System.Windows.Forms.Label();
            this.txtCorrelWCCF = new System.Windows.Forms.TextBox();
            this.label385 = new System.Windows.Forms.Label();
            this.txtCorrelInput = new System.Windows.Forms.TextBox();
            this.label386 = new System.Windows.Forms.Label();
            this.label431 = new System.Windows.Forms.Label();
            this.label434 = new System.Windows.Forms.Label();
            this.txtCorrelRef = new System.Windows.Forms.TextBox();
            this.txtCorrelVh2 = new System.Windows.Forms.TextBox();
            this.label437 = new System.Windows.Forms.Label();
            this.label438 = new System.Windows.Forms.Label();
            this.txtCorrelVh1 = new System.Windows.Forms.TextBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.txtOutInfo8 = new System.Windows.Forms.TextBox();
            this.groupBox43 = new System.Windows.Forms.GroupBox();
            this.label239 = new System.Windows.Forms.Label();
            this.txtRefracFente = new System.Windows.Forms.TextBox();
            this.label240 = new System.Windows.Forms.Label();
            this.label235 = new System.Windows.Forms.Label();
            this.txtRefracLambda2 = new System.Windows.Forms.TextBox();
            this.label236 = new System.Windows.Forms.Label();
            this.label237 = new System.Windows.Forms.Label();
            this.txtRefracLambda1 = new System.Windows.Forms.TextBox();
            this.label238 = new System.Windows.Forms.Label();
            this.label224 = new System.Windows.Forms.Label();
            this.txtRefracFocale = new System.Windows.Forms.TextBox();
            this.label226 = new System.Windows.Forms.Label();
            this.label227 = new System.Windows.Forms.Label();
            this.btnRefracGo = new System.Windows.Forms.Button();
            this.label228 = new System.Windows.Forms.Label();
            this.txtRefracHumidite = new System.Windows.Forms.TextBox();
            this.label229 = new System.Windows.Forms.Label();
            this.label230 = new System.Windows.Forms.Label();
            this.txtRefracPression = new System.Windows.Forms.TextBox();
            this.label231 = new System.Windows.Forms.Label();
            this.label232 = new System.Windows.Forms.Label();
            this.txtRefracTemperature = new System.Windows.Forms.TextBox();
            this.txtRefracHauteur = new System.Windows.Forms.TextBox();
            this.label233 = new System.Windows.Forms.Label();
            this.label234 = new System.Windows.Forms.Label();
            this.groupBox42 = new System.Windows.Forms.GroupBox();
            this.btnExtincProfil = new System.Windows.Forms.Button();
            this.btnExtincGo = new System.Windows.Forms.Button();
            this.txtExtincNom = new System.Windows.Forms.TextBox();
            this.label225 = new System.Windows.Forms.Label();
            this.label222 = new System.Windows.Forms.Label();
            this.txtExtincPas = new System.Windows.Forms.TextBox();
            this.label223 = new System.Windows.Forms.Label();
            this.label220 = new System.Windows.Forms.Label();
            this.txtExtincLambda2 = new System.Windows.Forms.TextBox();
            this.label221 = new System.Windows.Forms.Label();
            this.label219 = new System.Windows.Forms.Label();
            this.txtExtincLambda1 = new System.Windows.Forms.TextBox();
            this.label218 = new System.Windows.Forms.Label();
            this.label217 = new System.Windows.Forms.Label();
            this.label216 = new System.Windows.Forms.Label();
            this.label215 = new System.Windows.Forms.Label();
            this.label214 = new System.Windows.Forms.Label();
            this.label213 = new System.Windows.Forms.Label();
            this.label211 = new System.Windows.Forms.Label();
            this.txtExtincAOD = new System.Windows.Forms.TextBox();
            this.label212 = new System.Windows.Forms.Label();
            this.label209 = new System.Windows.Forms.Label();
            this.txtExtincAltitude = new System.Windows.Forms.TextBox();
            this.label210 = new System.Windows.Forms.Label();
            this.label208 = new System.Windows.Forms.Label();
            this.txtExtincHauteur = new System.Windows.Forms.TextBox();
            this.label207 = new System.Windows.Forms.Label();
            this.tabPage14 = new System.Windows.Forms.TabPage();
            this.txtOutInfo22 = new System.Windows.Forms.TextBox();
            this.groupBox44 = new System.Windows.Forms.GroupBox();
            this.btnExtinctionProfil = new System.Windows.Forms.Button();
            this.radioExtinctionDerougissement = new System.Windows.Forms.RadioButton();
            this.radioExtinctionRougissement = new System.Windows.Forms.RadioButton();
            this.btnExtinctionGo = new System.Windows.Forms.Button();
            this.txtExtinctionOut = new System.Windows.Forms.TextBox();
            this.label202 = new System.Windows.Forms.Label();
            this.txtExtinctionEBV = new System.Windows.Forms.TextBox();
            this.label162 = new System.Windows.Forms.Label();
            this.txtExtinctionIn = new System.Windows.Forms.TextBox();
            this.label159 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.groupBox104 = new System.Windows.Forms.GroupBox();
            this.btnAnimDay = new System.Windows.Forms.Button();
            this.txtAnimJd = new System.Windows.Forms.TextBox();
            this.label415 = new System.Windows.Forms.Label();
            this.groupBox103 = new System.Windows.Forms.GroupBox();
            this.btnAnimJD = new System.Windows.Forms.Button();
            this.txtAnimAnnee = new System.Windows.Forms.TextBox();
            this.label412 = new System.Windows.Forms.Label();
            this.txtAnimMois = new System.Windows.Forms.TextBox();
            this.label413 = new System.Windows.Forms.Label();
            this.txtAnimJour = new System.Windows.Forms.TextBox();
            this.label414 = new System.Windows.Forms.Label();
            this.txtAnimOut = new System.Windows.Forms.TextBox();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.label144 = new System.Windows.Forms.Label();
            this.txt_Periode = new System.Windows.Forms.TextBox();
            this.label143 = new System.Windows.Forms.Label();
            this.txt_JD0 = new System.Windows.Forms.TextBox();
            this.label142 = new System.Windows.Forms.Label();
            this.txtAnimOut2 = new System.Windows.Forms.TextBox();
            this.label141 = new System.Windows.Forms.Label();
            this.txtAnimIn = new System.Windows.Forms.TextBox();
            this.label140 = new System.Windows.Forms.Label();
            this.btnGoPhase = new System.Windows.Forms.Button();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.txtPlotTailleY2 = new System.Windows.Forms.TextBox();
            this.txtPlotTailleX2 = new System.Windows.Forms.TextBox();
            this.label417 = new System.Windows.Forms.Label();
            this.txtAnimDelay = new System.Windows.Forms.TextBox();
            this.label416 = new System.Windows.Forms.Label();
            this.chkMakeGif = new System.Windows.Forms.CheckBox();
            this.txtAnimNombre = new System.Windows.Forms.TextBox();
            this.label411 = new System.Windows.Forms.Label();
            this.txtAnimInSpectres = new System.Windows.Forms.TextBox();
            this.label410 = new System.Windows.Forms.Label();
            this.radioAnimDat = new System.Windows.Forms.RadioButton();
            this.radioAnimFits = new System.Windows.Forms.RadioButton();
            this.label371 = new System.Windows.Forms.Label();
            this.txtAnimCoef = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.txtAnimLambdaPas = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.txtAnimInList = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.txtAnimJdPas = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.txtAnimJD2 = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.txtAnimJD1 = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.txtAnimNomInterpol = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.txtAnimY2 = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.txtAnimY1 = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.txtAnimX2 = new System.Windows.Forms.TextBox();
            this.txtAnimX1 = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.txtAnimTitre = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.btnGoAnimation = new System.Windows.Forms.Button();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.groupBox98 = new System.Windows.Forms.GroupBox();
            this.label69 = new System.Windows.Forms.Label();
            this.txtDATResolution = new System.Windows.Forms.TextBox();
            this.groupBox97 = new System.Windows.Forms.GroupBox();
            this.chkDATNorme = new System.Windows.Forms.CheckBox();
            this.chkDATTellurique = new System.Windows.Forms.CheckBox();
            this.btnDATConversion = new System.Windows.Forms.Button();
            this.groupBox64 = new System.Windows.Forms.GroupBox();
            this.label312 = new System.Windows.Forms.Label();
            this.txtDATObservateur = new System.Windows.Forms.TextBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.txtDATExposition = new System.Windows.Forms.TextBox();
            this.txtDATObjet = new System.Windows.Forms.TextBox();
            this.txtDATOut = new System.Windows.Forms.TextBox();
            this.txtDATNom = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtDATObservatoire = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtDATInstrument = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.txtDATAnnee = new System.Windows.Forms.TextBox();
            this.txtDATMois = new System.Windows.Forms.TextBox();
            this.txtDATJour = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.tabPage15 = new System.Windows.Forms.TabPage();
            this.groupBox135 = new System.Windows.Forms.GroupBox();
            this.btnDataClear = new System.Windows.Forms.Button();
            this.btnMaximConvert = new System.Windows.Forms.Button();
            this.label572 = new System.Windows.Forms.Label();
            this.txtDataOut = new System.Windows.Forms.TextBox();
            this.listDataDrop = new System.Windows.Forms.ListBox();
            this.label571 = new System.Windows.Forms.Label();
            this.txtMaxImDLOut = new System.Windows.Forms.TextBox();
            this.groupBox87 = new System.Windows.Forms.GroupBox();
            this.radioMaxim2 = new System.Windows.Forms.RadioButton();
            this.radioMaxim1 = new System.Windows.Forms.RadioButton();
            this.btnMaximGo = new System.Windows.Forms.Button();
            this.btnMaximGetNb = new System.Windows.Forms.Button();
            this.txtMaximOut = new System.Windows.Forms.TextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.txtMaximNombre = new System.Windows.Forms.TextBox();
            this.label105 = new System.Windows.Forms.Label();
            this.txtMaximIn = new System.Windows.Forms.TextBox();
            this.label242 = new System.Windows.Forms.Label();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.groupBox40 = new System.Windows.Forms.GroupBox();
            this.label175 = new System.Windows.Forms.Label();
            this.label201 = new System.Windows.Forms.Label();
            this.txtLinA42 = new System.Windows.Forms.TextBox();
            this.txtLinA32 = new System.Windows.Forms.TextBox();
            this.label174 = new System.Windows.Forms.Label();
            this.txtLinA02 = new System.Windows.Forms.TextBox();
            this.btnLinGo2 = new System.Windows.Forms.Button();
            this.label176 = new System.Windows.Forms.Label();
            this.label177 = new System.Windows.Forms.Label();
            this.txtLinA22 = new System.Windows.Forms.TextBox();
            this.txtLinA12 = new System.Windows.Forms.TextBox();
            this.txtLinOut2 = new System.Windows.Forms.TextBox();
            this.label186 = new System.Windows.Forms.Label();
            this.txtLinIn2 = new System.Windows.Forms.TextBox();
            this.label200 = new System.Windows.Forms.Label();
            this.groupBox39 = new System.Windows.Forms.GroupBox();
            this.label172 = new System.Windows.Forms.Label();
            this.label173 = new System.Windows.Forms.Label();
            this.txtA4CorrectLin = new System.Windows.Forms.TextBox();
            this.txtA3CorrectLin = new System.Windows.Forms.TextBox();
            this.label195 = new System.Windows.Forms.Label();
            this.txtA0CorrectLin = new System.Windows.Forms.TextBox();
            this.label189 = new System.Windows.Forms.Label();
            this.label188 = new System.Windows.Forms.Label();
            this.txtA2CorrectLin = new System.Windows.Forms.TextBox();
            this.txtA1CorrectLin = new System.Windows.Forms.TextBox();
            this.btnGoCorrectLin = new System.Windows.Forms.Button();
            this.txtOutCorrectLin = new System.Windows.Forms.TextBox();
            this.label187 = new System.Windows.Forms.Label();
            this.txtNbCorrectLin = new System.Windows.Forms.TextBox();
            this.label185 = new System.Windows.Forms.Label();
            this.txtGenCorrectLin = new System.Windows.Forms.TextBox();
            this.label184 = new System.Windows.Forms.Label();
            this.txtOutInfo6 = new System.Windows.Forms.TextBox();
            this.groupBox38 = new System.Windows.Forms.GroupBox();
            this.btnGetNbLin2 = new System.Windows.Forms.Button();
            this.txtY2Lin2 = new System.Windows.Forms.TextBox();
            this.label165 = new System.Windows.Forms.Label();
            this.txtX2Lin2 = new System.Windows.Forms.TextBox();
            this.label166 = new System.Windows.Forms.Label();
            this.txtY1Lin2 = new System.Windows.Forms.TextBox();
            this.label167 = new System.Windows.Forms.Label();
            this.txtX1Lin2 = new System.Windows.Forms.TextBox();
            this.label168 = new System.Windows.Forms.Label();
            this.btnGoLin2 = new System.Windows.Forms.Button();
            this.txtOutLin2 = new System.Windows.Forms.TextBox();
            this.txtNbLin2 = new System.Windows.Forms.TextBox();
            this.txtGenLin2 = new System.Windows.Forms.TextBox();
            this.label169 = new System.Windows.Forms.Label();
            this.label170 = new System.Windows.Forms.Label();
            this.label171 = new System.Windows.Forms.Label();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.txtOutInfo16 = new System.Windows.Forms.TextBox();
            this.groupBox75 = new System.Windows.Forms.GroupBox();
            this.txt_NOISE_Y2 = new System.Windows.Forms.TextBox();
            this.label337 = new System.Windows.Forms.Label();
            this.txt_NOISE_X2 = new System.Windows.Forms.TextBox();
            this.label338 = new System.Windows.Forms.Label();
            this.txt_NOISE_Y1 = new System.Windows.Forms.TextBox();
            this.label336 = new System.Windows.Forms.Label();
            this.txt_NOISE_X1 = new System.Windows.Forms.TextBox();
            this.label335 = new System.Windows.Forms.Label();
            this.btn_NOISE_Go = new System.Windows.Forms.Button();
            this.label334 = new System.Windows.Forms.Label();
            this.txt_NOISE_TI = new System.Windows.Forms.TextBox();
            this.label333 = new System.Windows.Forms.Label();
            this.txt_NOISE_DARK2 = new System.Windows.Forms.TextBox();
            this.label331 = new System.Windows.Forms.Label();
            this.txt_NOISE_DARK1 = new System.Windows.Forms.TextBox();
            this.label332 = new System.Windows.Forms.Label();
            this.txt_NOISE_FLAT2 = new System.Windows.Forms.TextBox();
            this.label329 = new System.Windows.Forms.Label();
            this.txt_NOISE_FLAT1 = new System.Windows.Forms.TextBox();
            this.label330 = new System.Windows.Forms.Label();
            this.txt_NOISE_OFFSET2 = new System.Windows.Forms.TextBox();
            this.label328 = new System.Windows.Forms.Label();
            this.txt_NOISE_OFFSET1 = new System.Windows.Forms.TextBox();
            this.label327 = new System.Windows.Forms.Label();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.Reglages.SuspendLayout();
            this.groupBox141.SuspendLayout();
            this.groupBox122.SuspendLayout();
            this.groupBox63.SuspendLayout();
            this.groupBox61.SuspendLayout();
            this.groupBox109.SuspendLayout();
            this.groupBox106.SuspendLayout();
            this.groupBox101.SuspendLayout();
            this.groupBox88.SuspendLayout();
            this.groupBox81.SuspendLayout();
            this.groupBox66.SuspendLayout();
            this.groupBox59.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox57.SuspendLayout();
            this.groupBox53.SuspendLayout();
            this.groupBox46.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.Outils.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabImage.SuspendLayout();
            this.groupBox102.SuspendLayout();
            this.groupBox77.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox35.SuspendLayout();
            this.groupBox32.SuspendLayout();
            this.groupBox33.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.tabImage2.SuspendLayout();
            this.groupBox94.SuspendLayout();
            this.groupBox99.SuspendLayout();
            this.groupBox96.SuspendLayout();
            this.groupBox93.SuspendLayout();
            this.groupBox91.SuspendLayout();
            this.tabImage3.SuspendLayout();
            this.groupBox34.SuspendLayout();
            this.groupBox128.SuspendLayout();
            this.groupBox127.SuspendLayout();
            this.groupBox65.SuspendLayout();
            this.groupBox92.SuspendLayout();
            this.tabImage4.SuspendLayout();
            this.groupBox124.SuspendLayout();
            this.groupBox123.SuspendLayout();
            this.tabVideo.SuspendLayout();
            this.groupBox130.SuspendLayout();
            this.groupBox143.SuspendLayout();
            this.groupBox131.SuspendLayout();
            this.groupBox133.SuspendLayout();
            this.groupBox132.SuspendLayout();
            this.groupBox129.SuspendLayout();
            this.groupBox126.SuspendLayout();
            this.groupBox125.SuspendLayout();
            this.tabSpectre1.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox36.SuspendLayout();
            this.groupBox41.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.tabSpectre2.SuspendLayout();
            this.groupBox54.SuspendLayout();
            this.groupBox56.SuspendLayout();
            this.groupBox55.SuspendLayout();
            this.groupBox48.SuspendLayout();
            this.groupBox45.SuspendLayout();
            this.groupBox47.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.groupBox95.SuspendLayout();
            this.groupBox105.SuspendLayout();
            this.groupBox100.SuspendLayout();
            this.groupBox58.SuspendLayout();
            this.groupBox89.SuspendLayout();
            this.tabPage13.SuspendLayout();
            this.groupBox37.SuspendLayout();
            this.Profil.SuspendLayout();
            this.panel_Profil2.SuspendLayout();
            this.panel_Profil1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlot3)).BeginInit();
            this.Visualisation.SuspendLayout();
            this.panel_Image4.SuspendLayout();
            this.panel_Image3.SuspendLayout();
            this.groupXY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDisplay)).BeginInit();
            this.Master.SuspendLayout();
            this.groupBox28.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.Instrument.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox76.SuspendLayout();
            this.groupBox78.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEshelNbThar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEshelNbLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEshelNbTung)).BeginInit();
            this.groupBox82.SuspendLayout();
            this.groupBox80.SuspendLayout();
            this.groupBox83.SuspendLayout();
            this.tabVHIRES.SuspendLayout();
            this.groupBox121.SuspendLayout();
            this.groupBox120.SuspendLayout();
            this.groupBox119.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox73.SuspendLayout();
            this.groupBox62.SuspendLayout();
            this.groupBox74.SuspendLayout();
            this.groupBox72.SuspendLayout();
            this.groupBox71.SuspendLayout();
            this.groupBox70.SuspendLayout();
            this.groupBox69.SuspendLayout();
            this.groupBox68.SuspendLayout();
            this.groupBox67.SuspendLayout();
            this.tabQuick.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox86.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox110.SuspendLayout();
            this.tabISRF.SuspendLayout();
            this.groupBox118.SuspendLayout();
            this.groupBox117.SuspendLayout();
            this.groupBox116.SuspendLayout();
            this.groupBox115.SuspendLayout();
            this.groupBox114.SuspendLayout();
            this.groupBox111.SuspendLayout();
            this.groupBox113.SuspendLayout();
            this.groupBox112.SuspendLayout();
            this.tabCMOS.SuspendLayout();
            this.groupBox140.SuspendLayout();
            this.groupBox139.SuspendLayout();
            this.groupBox138.SuspendLayout();
            this.groupBox134.SuspendLayout();
            this.groupBox142.SuspendLayout();
            this.groupBox137.SuspendLayout();
            this.groupBox136.SuspendLayout();
            this.General.SuspendLayout();
            this.groupBox51.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.btnNombre.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.AfficheImage.SuspendLayout();
            this.panel_Etalonnage2.SuspendLayout();
            this.panel_Etalonnage4.SuspendLayout();
            this.panel_Etalonnage3.SuspendLayout();
            this.panel_Etalonnage1.SuspendLayout();
            this.groupBox108.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSbBis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarShBis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDisplayBis)).BeginInit();
            this.Resume.SuspendLayout();
            this.groupBox107.SuspendLayout();
            this.Gnuplot.SuspendLayout();
            this.groupBox60.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.Divers.SuspendLayout();
            this.tabControl4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox50.SuspendLayout();
            this.groupBox49.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.groupBox26.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox90.SuspendLayout();
            this.groupBox84.SuspendLayout();
            this.groupBox79.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlot)).BeginInit();
            this.groupBox52.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox43.SuspendLayout();
            this.groupBox42.SuspendLayout();
            this.tabPage14.SuspendLayout();
            this.groupBox44.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.groupBox104.SuspendLayout();
            this.groupBox103.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.groupBox98.SuspendLayout();
            this.groupBox97.SuspendLayout();
            this.groupBox64.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage15.SuspendLayout();
            this.groupBox135.SuspendLayout();
            this.groupBox87.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.groupBox40.SuspendLayout();
            this.groupBox39.SuspendLayout();
            this.groupBox38.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.groupBox75.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPosY
            // 
            resources.ApplyResources(this.lblPosY, "lblPosY");
            this.lblPosY.Name = "lblPosY";
            // 
            // lblIntensite
            // 
            resources.ApplyResources(this.lblIntensite, "lblIntensite");
            this.lblIntensite.Name = "lblIntensite";
            // 
            // lblPosX
            // 
            resources.ApplyResources(this.lblPosX, "lblPosX");
            this.lblPosX.Name = "lblPosX";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.Name = "textBox6";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.Name = "textBox7";
            this.textBox7.ReadOnly = true;
            // 
            // textBox8
            // 
            resources.ApplyResources(this.textBox8, "textBox8");
            this.textBox8.Name = "textBox8";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Controls.Add(this.label60);
            this.groupBox13.Controls.Add(this.label61);
            this.groupBox13.Controls.Add(this.label62);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // textBox9
            // 
            resources.ApplyResources(this.textBox9, "textBox9");
            this.textBox9.Name = "textBox9";
            this.textBox9.ReadOnly = true;
            // 
            // textBox10
            // 
            resources.ApplyResources(this.textBox10, "textBox10");
            this.textBox10.Name = "textBox10";
            this.textBox10.ReadOnly = true;
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // textBox11
            // 
            resources.ApplyResources(this.textBox11, "textBox11");
            this.textBox11.Name = "textBox11";
            // 
            // textBox12
            // 
            resources.ApplyResources(this.textBox12, "textBox12");
            this.textBox12.Name = "textBox12";
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.Maximum = 1000;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // trackBar2
            // 
            resources.ApplyResources(this.trackBar2, "trackBar2");
            this.trackBar2.Maximum = 1000;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            // 
            // textBox13
            // 
            resources.ApplyResources(this.textBox13, "textBox13");
            this.textBox13.Name = "textBox13";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // vScrollBar1
            // 
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Name = "vScrollBar1";
            // 
            // hScrollBar1
            // 
            resources.ApplyResources(this.hScrollBar1, "hScrollBar1");
            this.hScrollBar1.LargeChange = 1;
            this.hScrollBar1.Name = "hScrollBar1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // folderBrowser
            // 
            resources.ApplyResources(this.folderBrowser, "folderBrowser");
            // 
            // txtOffsetLin
            // 
            resources.ApplyResources(this.txtOffsetLin, "txtOffsetLin");
            this.txtOffsetLin.BackColor = System.Drawing.SystemColors.Window;
            this.txtOffsetLin.Name = "txtOffsetLin";
            // 
            // label183
            // 
            resources.ApplyResources(this.label183, "label183");
            this.label183.Name = "label183";
            // 
            // txtY2Lin
            // 
            resources.ApplyResources(this.txtY2Lin, "txtY2Lin");
            this.txtY2Lin.BackColor = System.Drawing.SystemColors.Window;
            this.txtY2Lin.Name = "txtY2Lin";
            // 
            // label181
            // 
            resources.ApplyResources(this.label181, "label181");
            this.label181.Name = "label181";
            // 
            // txtX2Lin
            // 
            resources.ApplyResources(this.txtX2Lin, "txtX2Lin");
            this.txtX2Lin.BackColor = System.Drawing.SystemColors.Window;
            this.txtX2Lin.Name = "txtX2Lin";
            // 
            // label182
            // 
            resources.ApplyResources(this.label182, "label182");
            this.label182.Name = "label182";
            // 
            // txtY1Lin
            // 
            resources.ApplyResources(this.txtY1Lin, "txtY1Lin");
            this.txtY1Lin.BackColor = System.Drawing.SystemColors.Window;
            this.txtY1Lin.Name = "txtY1Lin";
            // 
            // lbl200
            // 
            resources.ApplyResources(this.lbl200, "lbl200");
            this.lbl200.Name = "lbl200";
            // 
            // txtX1Lin
            // 
            resources.ApplyResources(this.txtX1Lin, "txtX1Lin");
            this.txtX1Lin.BackColor = System.Drawing.SystemColors.Window;
            this.txtX1Lin.Name = "txtX1Lin";
            // 
            // label179
            // 
            resources.ApplyResources(this.label179, "label179");
            this.label179.Name = "label179";
            // 
            // btnGoLin
            // 
            resources.ApplyResources(this.btnGoLin, "btnGoLin");
            this.btnGoLin.Name = "btnGoLin";
            this.btnGoLin.UseVisualStyleBackColor = true;
            // 
            // txtOutLin
            // 
            resources.ApplyResources(this.txtOutLin, "txtOutLin");
            this.txtOutLin.BackColor = System.Drawing.SystemColors.Window;
            this.txtOutLin.Name = "txtOutLin";
            // 
            // txtNbLin
            // 
            resources.ApplyResources(this.txtNbLin, "txtNbLin");
            this.txtNbLin.BackColor = System.Drawing.SystemColors.Window;
            this.txtNbLin.Name = "txtNbLin";
            // 
            // txtGenLin
            // 
            resources.ApplyResources(this.txtGenLin, "txtGenLin");
            this.txtGenLin.BackColor = System.Drawing.SystemColors.Window;
            this.txtGenLin.Name = "txtGenLin";
            // 
            // label178
            // 
            resources.ApplyResources(this.label178, "label178");
            this.label178.Name = "label178";
            // 
            // lbl1
            // 
            resources.ApplyResources(this.lbl1, "lbl1");
            this.lbl1.Name = "lbl1";
            // 
            // label180
            // 
            resources.ApplyResources(this.label180, "label180");
            this.label180.Name = "label180";
            // 
            // label196
            // 
            resources.ApplyResources(this.label196, "label196");
            this.label196.Name = "label196";
            // 
            // txtLinA0
            // 
            resources.ApplyResources(this.txtLinA0, "txtLinA0");
            this.txtLinA0.Name = "txtLinA0";
            // 
            // txtLinOffset
            // 
            resources.ApplyResources(this.txtLinOffset, "txtLinOffset");
            this.txtLinOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtLinOffset.Name = "txtLinOffset";
            // 
            // label194
            // 
            resources.ApplyResources(this.label194, "label194");
            this.label194.Name = "label194";
            // 
            // btnLinGo
            // 
            resources.ApplyResources(this.btnLinGo, "btnLinGo");
            this.btnLinGo.Name = "btnLinGo";
            this.btnLinGo.UseVisualStyleBackColor = true;
            // 
            // label192
            // 
            resources.ApplyResources(this.label192, "label192");
            this.label192.Name = "label192";
            // 
            // label193
            // 
            resources.ApplyResources(this.label193, "label193");
            this.label193.Name = "label193";
            // 
            // txtLinA2
            // 
            resources.ApplyResources(this.txtLinA2, "txtLinA2");
            this.txtLinA2.Name = "txtLinA2";
            // 
            // txtLinA1
            // 
            resources.ApplyResources(this.txtLinA1, "txtLinA1");
            this.txtLinA1.Name = "txtLinA1";
            // 
            // txtLinOut
            // 
            resources.ApplyResources(this.txtLinOut, "txtLinOut");
            this.txtLinOut.BackColor = System.Drawing.SystemColors.Window;
            this.txtLinOut.Name = "txtLinOut";
            // 
            // label191
            // 
            resources.ApplyResources(this.label191, "label191");
            this.label191.Name = "label191";
            // 
            // txtLinIn
            // 
            resources.ApplyResources(this.txtLinIn, "txtLinIn");
            this.txtLinIn.BackColor = System.Drawing.SystemColors.Window;
            this.txtLinIn.Name = "txtLinIn";
            // 
            // label190
            // 
            resources.ApplyResources(this.label190, "label190");
            this.label190.Name = "label190";
            // 
            // Reglages
            // 
            resources.ApplyResources(this.Reglages, "Reglages");
            this.Reglages.Controls.Add(this.groupBox141);
            this.Reglages.Controls.Add(this.groupBox122);
            this.Reglages.Controls.Add(this.groupBox63);
            this.Reglages.Controls.Add(this.groupBox61);
            this.Reglages.Controls.Add(this.groupBox109);
            this.Reglages.Controls.Add(this.groupBox106);
            this.Reglages.Controls.Add(this.groupBox101);
            this.Reglages.Controls.Add(this.groupBox88);
            this.Reglages.Controls.Add(this.groupBox81);
            this.Reglages.Controls.Add(this.groupBox66);
            this.Reglages.Controls.Add(this.label307);
            this.Reglages.Controls.Add(this.groupBox59);
            this.Reglages.Controls.Add(this.groupBox5);
            this.Reglages.Controls.Add(this.groupBox57);
            this.Reglages.Controls.Add(this.groupBox53);
            this.Reglages.Controls.Add(this.groupBox46);
            this.Reglages.Controls.Add(this.groupBox14);
            this.Reglages.Controls.Add(this.groupBox20);
            this.Reglages.Name = "Reglages";
            this.Reglages.UseVisualStyleBackColor = true;
            // 
            // groupBox141
            // 
            resources.ApplyResources(this.groupBox141, "groupBox141");
            this.groupBox141.Controls.Add(this.label589);
            this.groupBox141.Controls.Add(this.txtSetupGain);
            this.groupBox141.Controls.Add(this.label588);
            this.groupBox141.Controls.Add(this.label587);
            this.groupBox141.Controls.Add(this.txtSetupRON);
            this.groupBox141.Controls.Add(this.label586);
            this.groupBox141.Name = "groupBox141";
            this.groupBox141.TabStop = false;
            this.groupBox141.Enter += new System.EventHandler(this.groupBox141_Enter);
            // 
            // label589
            // 
            resources.ApplyResources(this.label589, "label589");
            this.label589.Name = "label589";
            // 
            // txtSetupGain
            // 
            resources.ApplyResources(this.txtSetupGain, "txtSetupGain");
            this.txtSetupGain.Name = "txtSetupGain";
            // 
            // label588
            // 
            resources.ApplyResources(this.label588, "label588");
            this.label588.Name = "label588";
            // 
            // label587
            // 
            resources.ApplyResources(this.label587, "label587");
            this.label587.Name = "label587";
            // 
            // txtSetupRON
            // 
            resources.ApplyResources(this.txtSetupRON, "txtSetupRON");
            this.txtSetupRON.Name = "txtSetupRON";
            // 
            // label586
            // 
            resources.ApplyResources(this.label586, "label586");
            this.label586.Name = "label586";
            // 
            // groupBox122
            // 
            resources.ApplyResources(this.groupBox122, "groupBox122");
            this.groupBox122.Controls.Add(this.txtForceCosmique);
            this.groupBox122.Controls.Add(this.label509);
            this.groupBox122.Name = "groupBox122";
            this.groupBox122.TabStop = false;
            // 
            // txtForceCosmique
            // 
            resources.ApplyResources(this.txtForceCosmique, "txtForceCosmique");
            this.txtForceCosmique.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtForceCosmique.Name = "txtForceCosmique";
        }

        #endregion
    }
}
