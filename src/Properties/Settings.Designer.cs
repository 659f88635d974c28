namespace dalsavan.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string working_path {
            get {
                return ((string)(this["working_path"]));
            }
            set {
                this["working_path"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_offset {
            get {
                return ((string)(this["gen_offset"]));
            }
            set {
                this["gen_offset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_offset {
            get {
                return ((int)(this["nb_offset"]));
            }
            set {
                this["nb_offset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("offset")]
        public string offset {
            get {
                return ((string)(this["offset"]));
            }
            set {
                this["offset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int pos_y {
            get {
                return ((int)(this["pos_y"]));
            }
            set {
                this["pos_y"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_dark {
            get {
                return ((string)(this["gen_dark"]));
            }
            set {
                this["gen_dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_dark {
            get {
                return ((int)(this["nb_dark"]));
            }
            set {
                this["nb_dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string dark {
            get {
                return ((string)(this["dark"]));
            }
            set {
                this["dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("offset")]
        public string offset_dark {
            get {
                return ((string)(this["offset_dark"]));
            }
            set {
                this["offset_dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_flat {
            get {
                return ((string)(this["gen_flat"]));
            }
            set {
                this["gen_flat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_flat {
            get {
                return ((int)(this["nb_flat"]));
            }
            set {
                this["nb_flat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("offset")]
        public string offset_flat {
            get {
                return ((string)(this["offset_flat"]));
            }
            set {
                this["offset_flat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string flat {
            get {
                return ((string)(this["flat"]));
            }
            set {
                this["flat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double coef_dark {
            get {
                return ((double)(this["coef_dark"]));
            }
            set {
                this["coef_dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string dark_flat {
            get {
                return ((string)(this["dark_flat"]));
            }
            set {
                this["dark_flat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string dark_cosme {
            get {
                return ((string)(this["dark_cosme"]));
            }
            set {
                this["dark_cosme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cosme {
            get {
                return ((string)(this["cosme"]));
            }
            set {
                this["cosme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int seuil_cosme {
            get {
                return ((int)(this["seuil_cosme"]));
            }
            set {
                this["seuil_cosme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pro_in {
            get {
                return ((string)(this["pro_in"]));
            }
            set {
                this["pro_in"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int pro_nombre {
            get {
                return ((int)(this["pro_nombre"]));
            }
            set {
                this["pro_nombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("offset")]
        public string pro_offset {
            get {
                return ((string)(this["pro_offset"]));
            }
            set {
                this["pro_offset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dark")]
        public string pro_dark {
            get {
                return ((string)(this["pro_dark"]));
            }
            set {
                this["pro_dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("flat")]
        public string pro_flat {
            get {
                return ((string)(this["pro_flat"]));
            }
            set {
                this["pro_flat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("cosme")]
        public string pro_cosme {
            get {
                return ((string)(this["pro_cosme"]));
            }
            set {
                this["pro_cosme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int pro_posx {
            get {
                return ((int)(this["pro_posx"]));
            }
            set {
                this["pro_posx"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pro_calib {
            get {
                return ((string)(this["pro_calib"]));
            }
            set {
                this["pro_calib"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pro_darkcalib {
            get {
                return ((string)(this["pro_darkcalib"]));
            }
            set {
                this["pro_darkcalib"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pro_slant {
            get {
                return ((double)(this["pro_slant"]));
            }
            set {
                this["pro_slant"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pro_offsetlambda {
            get {
                return ((double)(this["pro_offsetlambda"]));
            }
            set {
                this["pro_offsetlambda"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int pro_posy {
            get {
                return ((int)(this["pro_posy"]));
            }
            set {
                this["pro_posy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pro_offsetheure {
            get {
                return ((double)(this["pro_offsetheure"]));
            }
            set {
                this["pro_offsetheure"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pro_reponse {
            get {
                return ((string)(this["pro_reponse"]));
            }
            set {
                this["pro_reponse"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pro_objet {
            get {
                return ((string)(this["pro_objet"]));
            }
            set {
                this["pro_objet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public double pro_sigma {
            get {
                return ((double)(this["pro_sigma"]));
            }
            set {
                this["pro_sigma"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5.4")]
        public double pro_pixel {
            get {
                return ((double)(this["pro_pixel"]));
            }
            set {
                this["pro_pixel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string instrument {
            get {
                return ((string)(this["instrument"]));
            }
            set {
                this["instrument"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string observatoire {
            get {
                return ((string)(this["observatoire"]));
            }
            set {
                this["observatoire"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int flag_reseau {
            get {
                return ((int)(this["flag_reseau"]));
            }
            set {
                this["flag_reseau"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PlotX1 {
            get {
                return ((double)(this["PlotX1"]));
            }
            set {
                this["PlotX1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PlotX2 {
            get {
                return ((double)(this["PlotX2"]));
            }
            set {
                this["PlotX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PlotY1 {
            get {
                return ((double)(this["PlotY1"]));
            }
            set {
                this["PlotY1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PlotY2 {
            get {
                return ((double)(this["PlotY2"]));
            }
            set {
                this["PlotY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PlotTitre {
            get {
                return ((string)(this["PlotTitre"]));
            }
            set {
                this["PlotTitre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PlotTitreAuto {
            get {
                return ((int)(this["PlotTitreAuto"]));
            }
            set {
                this["PlotTitreAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PlotEchelleAuto {
            get {
                return ((int)(this["PlotEchelleAuto"]));
            }
            set {
                this["PlotEchelleAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Plot2Titre {
            get {
                return ((string)(this["Plot2Titre"]));
            }
            set {
                this["Plot2Titre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot2X1 {
            get {
                return ((double)(this["Plot2X1"]));
            }
            set {
                this["Plot2X1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot2X2 {
            get {
                return ((double)(this["Plot2X2"]));
            }
            set {
                this["Plot2X2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot2Y1 {
            get {
                return ((double)(this["Plot2Y1"]));
            }
            set {
                this["Plot2Y1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot2Y2 {
            get {
                return ((double)(this["Plot2Y2"]));
            }
            set {
                this["Plot2Y2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Plot2In {
            get {
                return ((string)(this["Plot2In"]));
            }
            set {
                this["Plot2In"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DATNom {
            get {
                return ((string)(this["DATNom"]));
            }
            set {
                this["DATNom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double DATJour {
            get {
                return ((double)(this["DATJour"]));
            }
            set {
                this["DATJour"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DATMois {
            get {
                return ((int)(this["DATMois"]));
            }
            set {
                this["DATMois"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DATAnnee {
            get {
                return ((int)(this["DATAnnee"]));
            }
            set {
                this["DATAnnee"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DATObservatoire {
            get {
                return ((string)(this["DATObservatoire"]));
            }
            set {
                this["DATObservatoire"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DATInstrument {
            get {
                return ((string)(this["DATInstrument"]));
            }
            set {
                this["DATInstrument"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DATObjet {
            get {
                return ((string)(this["DATObjet"]));
            }
            set {
                this["DATObjet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double DATExposition {
            get {
                return ((double)(this["DATExposition"]));
            }
            set {
                this["DATExposition"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32767")]
        public int RangeMax {
            get {
                return ((int)(this["RangeMax"]));
            }
            set {
                this["RangeMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RangeMin {
            get {
                return ((int)(this["RangeMin"]));
            }
            set {
                this["RangeMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoadName {
            get {
                return ((string)(this["LoadName"]));
            }
            set {
                this["LoadName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CoefA1 {
            get {
                return ((double)(this["CoefA1"]));
            }
            set {
                this["CoefA1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CoefA2 {
            get {
                return ((double)(this["CoefA2"]));
            }
            set {
                this["CoefA2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CoefA0 {
            get {
                return ((double)(this["CoefA0"]));
            }
            set {
                this["CoefA0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CoefRMS {
            get {
                return ((double)(this["CoefRMS"]));
            }
            set {
                this["CoefRMS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pro_calib_flat {
            get {
                return ((string)(this["pro_calib_flat"]));
            }
            set {
                this["pro_calib_flat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int pro_binning {
            get {
                return ((int)(this["pro_binning"]));
            }
            set {
                this["pro_binning"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimLambda1 {
            get {
                return ((double)(this["AnimLambda1"]));
            }
            set {
                this["AnimLambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimLambda2 {
            get {
                return ((double)(this["AnimLambda2"]));
            }
            set {
                this["AnimLambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimStepLambda {
            get {
                return ((double)(this["AnimStepLambda"]));
            }
            set {
                this["AnimStepLambda"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimJD1 {
            get {
                return ((double)(this["AnimJD1"]));
            }
            set {
                this["AnimJD1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimJD2 {
            get {
                return ((double)(this["AnimJD2"]));
            }
            set {
                this["AnimJD2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimStepJD {
            get {
                return ((double)(this["AnimStepJD"]));
            }
            set {
                this["AnimStepJD"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnimInList {
            get {
                return ((string)(this["AnimInList"]));
            }
            set {
                this["AnimInList"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnimNomInterpol {
            get {
                return ((string)(this["AnimNomInterpol"]));
            }
            set {
                this["AnimNomInterpol"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnimTitre {
            get {
                return ((string)(this["AnimTitre"]));
            }
            set {
                this["AnimTitre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimY1 {
            get {
                return ((double)(this["AnimY1"]));
            }
            set {
                this["AnimY1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AnimY2 {
            get {
                return ((double)(this["AnimY2"]));
            }
            set {
                this["AnimY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public double AnimCoef {
            get {
                return ((double)(this["AnimCoef"]));
            }
            set {
                this["AnimCoef"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Norme1 {
            get {
                return ((double)(this["Norme1"]));
            }
            set {
                this["Norme1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Norme2 {
            get {
                return ((double)(this["Norme2"]));
            }
            set {
                this["Norme2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoadProfil {
            get {
                return ((string)(this["LoadProfil"]));
            }
            set {
                this["LoadProfil"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Reticule {
            get {
                return ((bool)(this["Reticule"]));
            }
            set {
                this["Reticule"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pro_tilt {
            get {
                return ((double)(this["pro_tilt"]));
            }
            set {
                this["pro_tilt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Limite_x1 {
            get {
                return ((int)(this["Limite_x1"]));
            }
            set {
                this["Limite_x1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Limite_x2 {
            get {
                return ((int)(this["Limite_x2"]));
            }
            set {
                this["Limite_x2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DivNum {
            get {
                return ((string)(this["DivNum"]));
            }
            set {
                this["DivNum"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DivDen {
            get {
                return ((string)(this["DivDen"]));
            }
            set {
                this["DivDen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DivResult {
            get {
                return ((string)(this["DivResult"]));
            }
            set {
                this["DivResult"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GenPermut {
            get {
                return ((string)(this["GenPermut"]));
            }
            set {
                this["GenPermut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OutPermut {
            get {
                return ((string)(this["OutPermut"]));
            }
            set {
                this["OutPermut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int NbPermut {
            get {
                return ((int)(this["NbPermut"]));
            }
            set {
                this["NbPermut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_flat2 {
            get {
                return ((string)(this["gen_flat2"]));
            }
            set {
                this["gen_flat2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_flat2 {
            get {
                return ((int)(this["nb_flat2"]));
            }
            set {
                this["nb_flat2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string dark_flat2 {
            get {
                return ((string)(this["dark_flat2"]));
            }
            set {
                this["dark_flat2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string offset_flat2 {
            get {
                return ((string)(this["offset_flat2"]));
            }
            set {
                this["offset_flat2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string flat2 {
            get {
                return ((string)(this["flat2"]));
            }
            set {
                this["flat2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddIn {
            get {
                return ((string)(this["AddIn"]));
            }
            set {
                this["AddIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddOut {
            get {
                return ((string)(this["AddOut"]));
            }
            set {
                this["AddOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AddValue {
            get {
                return ((double)(this["AddValue"]));
            }
            set {
                this["AddValue"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddIn2 {
            get {
                return ((string)(this["AddIn2"]));
            }
            set {
                this["AddIn2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AddOut2 {
            get {
                return ((string)(this["AddOut2"]));
            }
            set {
                this["AddOut2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AddIncr {
            get {
                return ((double)(this["AddIncr"]));
            }
            set {
                this["AddIncr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FR")]
        public string LANGUE {
            get {
                return ((string)(this["LANGUE"]));
            }
            set {
                this["LANGUE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".fits")]
        public string FITS {
            get {
                return ((string)(this["FITS"]));
            }
            set {
                this["FITS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataBase {
            get {
                return ((string)(this["DataBase"]));
            }
            set {
                this["DataBase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PathGnuplot {
            get {
                return ((string)(this["PathGnuplot"]));
            }
            set {
                this["PathGnuplot"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool check_file_exist {
            get {
                return ((bool)(this["check_file_exist"]));
            }
            set {
                this["check_file_exist"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtincNom {
            get {
                return ((string)(this["ExtincNom"]));
            }
            set {
                this["ExtincNom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ExtincLambda1 {
            get {
                return ((double)(this["ExtincLambda1"]));
            }
            set {
                this["ExtincLambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ExtincLambda2 {
            get {
                return ((double)(this["ExtincLambda2"]));
            }
            set {
                this["ExtincLambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double ExtincPas {
            get {
                return ((double)(this["ExtincPas"]));
            }
            set {
                this["ExtincPas"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ExtincHauteur {
            get {
                return ((double)(this["ExtincHauteur"]));
            }
            set {
                this["ExtincHauteur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ExtincAltitude {
            get {
                return ((double)(this["ExtincAltitude"]));
            }
            set {
                this["ExtincAltitude"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ExtincAOD {
            get {
                return ((double)(this["ExtincAOD"]));
            }
            set {
                this["ExtincAOD"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtinctionIn {
            get {
                return ((string)(this["ExtinctionIn"]));
            }
            set {
                this["ExtinctionIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtinctionOut {
            get {
                return ((string)(this["ExtinctionOut"]));
            }
            set {
                this["ExtinctionOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ExtinctionEbv {
            get {
                return ((double)(this["ExtinctionEbv"]));
            }
            set {
                this["ExtinctionEbv"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracHauteur {
            get {
                return ((double)(this["RefracHauteur"]));
            }
            set {
                this["RefracHauteur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracTemperature {
            get {
                return ((double)(this["RefracTemperature"]));
            }
            set {
                this["RefracTemperature"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracPression {
            get {
                return ((double)(this["RefracPression"]));
            }
            set {
                this["RefracPression"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracHumidite {
            get {
                return ((double)(this["RefracHumidite"]));
            }
            set {
                this["RefracHumidite"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracFocale {
            get {
                return ((double)(this["RefracFocale"]));
            }
            set {
                this["RefracFocale"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracLambda1 {
            get {
                return ((double)(this["RefracLambda1"]));
            }
            set {
                this["RefracLambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracLambda2 {
            get {
                return ((double)(this["RefracLambda2"]));
            }
            set {
                this["RefracLambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RefracFente {
            get {
                return ((double)(this["RefracFente"]));
            }
            set {
                this["RefracFente"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_lin {
            get {
                return ((string)(this["gen_lin"]));
            }
            set {
                this["gen_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_lin {
            get {
                return ((int)(this["nb_lin"]));
            }
            set {
                this["nb_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string out_lin {
            get {
                return ((string)(this["out_lin"]));
            }
            set {
                this["out_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int x1_lin {
            get {
                return ((int)(this["x1_lin"]));
            }
            set {
                this["x1_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int y1_lin {
            get {
                return ((int)(this["y1_lin"]));
            }
            set {
                this["y1_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int x2_lin {
            get {
                return ((int)(this["x2_lin"]));
            }
            set {
                this["x2_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int y2_lin {
            get {
                return ((int)(this["y2_lin"]));
            }
            set {
                this["y2_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_correct_lin {
            get {
                return ((string)(this["gen_correct_lin"]));
            }
            set {
                this["gen_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_correct_lin {
            get {
                return ((int)(this["nb_correct_lin"]));
            }
            set {
                this["nb_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string out_correct_lin {
            get {
                return ((string)(this["out_correct_lin"]));
            }
            set {
                this["out_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double a0_correct_lin {
            get {
                return ((double)(this["a0_correct_lin"]));
            }
            set {
                this["a0_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double a1_correct_lin {
            get {
                return ((double)(this["a1_correct_lin"]));
            }
            set {
                this["a1_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double a2_correct_lin {
            get {
                return ((double)(this["a2_correct_lin"]));
            }
            set {
                this["a2_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double a3_correct_lin {
            get {
                return ((double)(this["a3_correct_lin"]));
            }
            set {
                this["a3_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double a4_correct_lin {
            get {
                return ((double)(this["a4_correct_lin"]));
            }
            set {
                this["a4_correct_lin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LinIn {
            get {
                return ((string)(this["LinIn"]));
            }
            set {
                this["LinIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LinOut {
            get {
                return ((string)(this["LinOut"]));
            }
            set {
                this["LinOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LinA0 {
            get {
                return ((double)(this["LinA0"]));
            }
            set {
                this["LinA0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LinA1 {
            get {
                return ((double)(this["LinA1"]));
            }
            set {
                this["LinA1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LinA2 {
            get {
                return ((double)(this["LinA2"]));
            }
            set {
                this["LinA2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LinA3 {
            get {
                return ((double)(this["LinA3"]));
            }
            set {
                this["LinA3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LinA4 {
            get {
                return ((double)(this["LinA4"]));
            }
            set {
                this["LinA4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RVCorrelInput {
            get {
                return ((string)(this["RVCorrelInput"]));
            }
            set {
                this["RVCorrelInput"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RVCorrelRef {
            get {
                return ((string)(this["RVCorrelRef"]));
            }
            set {
                this["RVCorrelRef"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RVCorrelWCCF {
            get {
                return ((double)(this["RVCorrelWCCF"]));
            }
            set {
                this["RVCorrelWCCF"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double RVCorrelStep {
            get {
                return ((double)(this["RVCorrelStep"]));
            }
            set {
                this["RVCorrelStep"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RVCorrelVh1 {
            get {
                return ((double)(this["RVCorrelVh1"]));
            }
            set {
                this["RVCorrelVh1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RVCorrelVh2 {
            get {
                return ((double)(this["RVCorrelVh2"]));
            }
            set {
                this["RVCorrelVh2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PERIOD_File {
            get {
                return ((string)(this["PERIOD_File"]));
            }
            set {
                this["PERIOD_File"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PERIOD_Max {
            get {
                return ((double)(this["PERIOD_Max"]));
            }
            set {
                this["PERIOD_Max"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PERIOD_Min {
            get {
                return ((double)(this["PERIOD_Min"]));
            }
            set {
                this["PERIOD_Min"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double PERIOD_Step {
            get {
                return ((double)(this["PERIOD_Step"]));
            }
            set {
                this["PERIOD_Step"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PHASE_In {
            get {
                return ((string)(this["PHASE_In"]));
            }
            set {
                this["PHASE_In"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PHASE_JD0 {
            get {
                return ((double)(this["PHASE_JD0"]));
            }
            set {
                this["PHASE_JD0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PHASE_Sigma {
            get {
                return ((double)(this["PHASE_Sigma"]));
            }
            set {
                this["PHASE_Sigma"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PHASE_K {
            get {
                return ((double)(this["PHASE_K"]));
            }
            set {
                this["PHASE_K"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PHASE_RV {
            get {
                return ((double)(this["PHASE_RV"]));
            }
            set {
                this["PHASE_RV"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PHASE_P {
            get {
                return ((double)(this["PHASE_P"]));
            }
            set {
                this["PHASE_P"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EPHEM_Nom {
            get {
                return ((string)(this["EPHEM_Nom"]));
            }
            set {
                this["EPHEM_Nom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double EPHEM_JD0 {
            get {
                return ((double)(this["EPHEM_JD0"]));
            }
            set {
                this["EPHEM_JD0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double EPHEM_JD1 {
            get {
                return ((double)(this["EPHEM_JD1"]));
            }
            set {
                this["EPHEM_JD1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double EPHEM_JD2 {
            get {
                return ((double)(this["EPHEM_JD2"]));
            }
            set {
                this["EPHEM_JD2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double EPHEM_Step {
            get {
                return ((double)(this["EPHEM_Step"]));
            }
            set {
                this["EPHEM_Step"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double EPHEM_K {
            get {
                return ((double)(this["EPHEM_K"]));
            }
            set {
                this["EPHEM_K"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double EPHEM_RV {
            get {
                return ((double)(this["EPHEM_RV"]));
            }
            set {
                this["EPHEM_RV"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double EPHEM_P {
            get {
                return ((double)(this["EPHEM_P"]));
            }
            set {
                this["EPHEM_P"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string AnimJour {
            get {
                return ((string)(this["AnimJour"]));
            }
            set {
                this["AnimJour"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string AnimMois {
            get {
                return ((string)(this["AnimMois"]));
            }
            set {
                this["AnimMois"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public string AnimAnnee {
            get {
                return ((string)(this["AnimAnnee"]));
            }
            set {
                this["AnimAnnee"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string AnimJd {
            get {
                return ((string)(this["AnimJd"]));
            }
            set {
                this["AnimJd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string HelioJour {
            get {
                return ((string)(this["HelioJour"]));
            }
            set {
                this["HelioJour"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string HelioMois {
            get {
                return ((string)(this["HelioMois"]));
            }
            set {
                this["HelioMois"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public string HelioAnnee {
            get {
                return ((string)(this["HelioAnnee"]));
            }
            set {
                this["HelioAnnee"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string HelioHeure {
            get {
                return ((string)(this["HelioHeure"]));
            }
            set {
                this["HelioHeure"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string HelioMinute {
            get {
                return ((string)(this["HelioMinute"]));
            }
            set {
                this["HelioMinute"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string HelioSeconde {
            get {
                return ((string)(this["HelioSeconde"]));
            }
            set {
                this["HelioSeconde"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string HelioDeg {
            get {
                return ((string)(this["HelioDeg"]));
            }
            set {
                this["HelioDeg"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string HelioMin {
            get {
                return ((string)(this["HelioMin"]));
            }
            set {
                this["HelioMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string HelioSec {
            get {
                return ((string)(this["HelioSec"]));
            }
            set {
                this["HelioSec"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double HelioLongitude {
            get {
                return ((double)(this["HelioLongitude"]));
            }
            set {
                this["HelioLongitude"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double HelioLatitude {
            get {
                return ((double)(this["HelioLatitude"]));
            }
            set {
                this["HelioLatitude"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double HelioAltitude {
            get {
                return ((double)(this["HelioAltitude"]));
            }
            set {
                this["HelioAltitude"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NameSimbad {
            get {
                return ((string)(this["NameSimbad"]));
            }
            set {
                this["NameSimbad"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string shift_in {
            get {
                return ((string)(this["shift_in"]));
            }
            set {
                this["shift_in"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string shift_out {
            get {
                return ((string)(this["shift_out"]));
            }
            set {
                this["shift_out"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double shift_vitesse {
            get {
                return ((double)(this["shift_vitesse"]));
            }
            set {
                this["shift_vitesse"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShiftMode {
            get {
                return ((bool)(this["ShiftMode"]));
            }
            set {
                this["ShiftMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InterpolMode {
            get {
                return ((bool)(this["InterpolMode"]));
            }
            set {
                this["InterpolMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SommationMode {
            get {
                return ((bool)(this["SommationMode"]));
            }
            set {
                this["SommationMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string quick_entree {
            get {
                return ((string)(this["quick_entree"]));
            }
            set {
                this["quick_entree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string quick_sortie {
            get {
                return ((string)(this["quick_sortie"]));
            }
            set {
                this["quick_sortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string quick_dark {
            get {
                return ((string)(this["quick_dark"]));
            }
            set {
                this["quick_dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string quick_offset {
            get {
                return ((string)(this["quick_offset"]));
            }
            set {
                this["quick_offset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string quick_reponse {
            get {
                return ((string)(this["quick_reponse"]));
            }
            set {
                this["quick_reponse"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int quick_nombre {
            get {
                return ((int)(this["quick_nombre"]));
            }
            set {
                this["quick_nombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double quick_pixel {
            get {
                return ((double)(this["quick_pixel"]));
            }
            set {
                this["quick_pixel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double quick_dispersion {
            get {
                return ((double)(this["quick_dispersion"]));
            }
            set {
                this["quick_dispersion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int quick_X {
            get {
                return ((int)(this["quick_X"]));
            }
            set {
                this["quick_X"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int quick_Y {
            get {
                return ((int)(this["quick_Y"]));
            }
            set {
                this["quick_Y"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool quick_flag_nombre {
            get {
                return ((bool)(this["quick_flag_nombre"]));
            }
            set {
                this["quick_flag_nombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int quick_modele {
            get {
                return ((int)(this["quick_modele"]));
            }
            set {
                this["quick_modele"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool quick_ponctuel {
            get {
                return ((bool)(this["quick_ponctuel"]));
            }
            set {
                this["quick_ponctuel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool quick_etendu {
            get {
                return ((bool)(this["quick_etendu"]));
            }
            set {
                this["quick_etendu"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SeuilHaut {
            get {
                return ((double)(this["SeuilHaut"]));
            }
            set {
                this["SeuilHaut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SeuilBas {
            get {
                return ((double)(this["SeuilBas"]));
            }
            set {
                this["SeuilBas"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SeuilAuto {
            get {
                return ((bool)(this["SeuilAuto"]));
            }
            set {
                this["SeuilAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CoherenceNoms {
            get {
                return ((bool)(this["CoherenceNoms"]));
            }
            set {
                this["CoherenceNoms"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddObsName {
            get {
                return ((bool)(this["AddObsName"]));
            }
            set {
                this["AddObsName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_flat3 {
            get {
                return ((string)(this["gen_flat3"]));
            }
            set {
                this["gen_flat3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_flat3 {
            get {
                return ((int)(this["nb_flat3"]));
            }
            set {
                this["nb_flat3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string flat3 {
            get {
                return ((string)(this["flat3"]));
            }
            set {
                this["flat3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Somme1 {
            get {
                return ((string)(this["Somme1"]));
            }
            set {
                this["Somme1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Somme2 {
            get {
                return ((string)(this["Somme2"]));
            }
            set {
                this["Somme2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SommeOut {
            get {
                return ((string)(this["SommeOut"]));
            }
            set {
                this["SommeOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Somme2D1 {
            get {
                return ((string)(this["Somme2D1"]));
            }
            set {
                this["Somme2D1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Somme2D2 {
            get {
                return ((string)(this["Somme2D2"]));
            }
            set {
                this["Somme2D2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Somme2DOut {
            get {
                return ((string)(this["Somme2DOut"]));
            }
            set {
                this["Somme2DOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Div2D1 {
            get {
                return ((string)(this["Div2D1"]));
            }
            set {
                this["Div2D1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Div2D2 {
            get {
                return ((string)(this["Div2D2"]));
            }
            set {
                this["Div2D2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Div2DResultat {
            get {
                return ((string)(this["Div2DResultat"]));
            }
            set {
                this["Div2DResultat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Div2DCoef {
            get {
                return ((double)(this["Div2DCoef"]));
            }
            set {
                this["Div2DCoef"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConstanteEntree {
            get {
                return ((string)(this["ConstanteEntree"]));
            }
            set {
                this["ConstanteEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConstanteResultat {
            get {
                return ((string)(this["ConstanteResultat"]));
            }
            set {
                this["ConstanteResultat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ConstanteValeur {
            get {
                return ((double)(this["ConstanteValeur"]));
            }
            set {
                this["ConstanteValeur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CosmicEntree {
            get {
                return ((string)(this["CosmicEntree"]));
            }
            set {
                this["CosmicEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CosmicResult {
            get {
                return ((string)(this["CosmicResult"]));
            }
            set {
                this["CosmicResult"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NomFits32 {
            get {
                return ((string)(this["NomFits32"]));
            }
            set {
                this["NomFits32"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NomFits16 {
            get {
                return ((string)(this["NomFits16"]));
            }
            set {
                this["NomFits16"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_moyenne {
            get {
                return ((string)(this["gen_moyenne"]));
            }
            set {
                this["gen_moyenne"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_moyenne {
            get {
                return ((int)(this["nb_moyenne"]));
            }
            set {
                this["nb_moyenne"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string out_moyenne {
            get {
                return ((string)(this["out_moyenne"]));
            }
            set {
                this["out_moyenne"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gen_moyenne2 {
            get {
                return ((string)(this["gen_moyenne2"]));
            }
            set {
                this["gen_moyenne2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nb_moyenne2 {
            get {
                return ((int)(this["nb_moyenne2"]));
            }
            set {
                this["nb_moyenne2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string out_moyenne2 {
            get {
                return ((string)(this["out_moyenne2"]));
            }
            set {
                this["out_moyenne2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int AddNb {
            get {
                return ((int)(this["AddNb"]));
            }
            set {
                this["AddNb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MultIn {
            get {
                return ((string)(this["MultIn"]));
            }
            set {
                this["MultIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MultValue {
            get {
                return ((double)(this["MultValue"]));
            }
            set {
                this["MultValue"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MultOut {
            get {
                return ((string)(this["MultOut"]));
            }
            set {
                this["MultOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EchantEntree {
            get {
                return ((string)(this["EchantEntree"]));
            }
            set {
                this["EchantEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EchantSortie {
            get {
                return ((string)(this["EchantSortie"]));
            }
            set {
                this["EchantSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double EchantValeur {
            get {
                return ((double)(this["EchantValeur"]));
            }
            set {
                this["EchantValeur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EchantFITS {
            get {
                return ((bool)(this["EchantFITS"]));
            }
            set {
                this["EchantFITS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MiroirEntree {
            get {
                return ((string)(this["MiroirEntree"]));
            }
            set {
                this["MiroirEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MiroirSortie {
            get {
                return ((string)(this["MiroirSortie"]));
            }
            set {
                this["MiroirSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MiroirLambda {
            get {
                return ((double)(this["MiroirLambda"]));
            }
            set {
                this["MiroirLambda"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FluxEntree {
            get {
                return ((string)(this["FluxEntree"]));
            }
            set {
                this["FluxEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FluxSortie {
            get {
                return ((string)(this["FluxSortie"]));
            }
            set {
                this["FluxSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double FluxMagnitude {
            get {
                return ((double)(this["FluxMagnitude"]));
            }
            set {
                this["FluxMagnitude"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SuffixObject {
            get {
                return ((string)(this["SuffixObject"]));
            }
            set {
                this["SuffixObject"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SuffixCalib {
            get {
                return ((string)(this["SuffixCalib"]));
            }
            set {
                this["SuffixCalib"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PrefixCalib {
            get {
                return ((string)(this["PrefixCalib"]));
            }
            set {
                this["PrefixCalib"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RootName {
            get {
                return ((string)(this["RootName"]));
            }
            set {
                this["RootName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BinIn {
            get {
                return ((string)(this["BinIn"]));
            }
            set {
                this["BinIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BinCoef {
            get {
                return ((int)(this["BinCoef"]));
            }
            set {
                this["BinCoef"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BinOut {
            get {
                return ((string)(this["BinOut"]));
            }
            set {
                this["BinOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtractProfilEntree {
            get {
                return ((string)(this["ExtractProfilEntree"]));
            }
            set {
                this["ExtractProfilEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtractProfilSortie {
            get {
                return ((string)(this["ExtractProfilSortie"]));
            }
            set {
                this["ExtractProfilSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtractProfilDark {
            get {
                return ((string)(this["ExtractProfilDark"]));
            }
            set {
                this["ExtractProfilDark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtractProfilOffset {
            get {
                return ((string)(this["ExtractProfilOffset"]));
            }
            set {
                this["ExtractProfilOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GainColonne {
            get {
                return ((bool)(this["GainColonne"]));
            }
            set {
                this["GainColonne"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GainColonneYmax {
            get {
                return ((int)(this["GainColonneYmax"]));
            }
            set {
                this["GainColonneYmax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GainColonneYmin {
            get {
                return ((int)(this["GainColonneYmin"]));
            }
            set {
                this["GainColonneYmin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RawOut {
            get {
                return ((string)(this["RawOut"]));
            }
            set {
                this["RawOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SERWindow {
            get {
                return ((bool)(this["SERWindow"]));
            }
            set {
                this["SERWindow"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SERZone {
            get {
                return ((bool)(this["SERZone"]));
            }
            set {
                this["SERZone"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERDistorEntree {
            get {
                return ((string)(this["SERDistorEntree"]));
            }
            set {
                this["SERDistorEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERDistorX1 {
            get {
                return ((int)(this["SERDistorX1"]));
            }
            set {
                this["SERDistorX1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERDistorY1 {
            get {
                return ((int)(this["SERDistorY1"]));
            }
            set {
                this["SERDistorY1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERDistorX2 {
            get {
                return ((int)(this["SERDistorX2"]));
            }
            set {
                this["SERDistorX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERDistorY2 {
            get {
                return ((int)(this["SERDistorY2"]));
            }
            set {
                this["SERDistorY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERX1 {
            get {
                return ((int)(this["SERX1"]));
            }
            set {
                this["SERX1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERY1 {
            get {
                return ((int)(this["SERY1"]));
            }
            set {
                this["SERY1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERX2 {
            get {
                return ((int)(this["SERX2"]));
            }
            set {
                this["SERX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERY2 {
            get {
                return ((int)(this["SERY2"]));
            }
            set {
                this["SERY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERStart {
            get {
                return ((int)(this["SERStart"]));
            }
            set {
                this["SERStart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SEREnd {
            get {
                return ((int)(this["SEREnd"]));
            }
            set {
                this["SEREnd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SERStep {
            get {
                return ((int)(this["SERStep"]));
            }
            set {
                this["SERStep"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERQuickEntree {
            get {
                return ((string)(this["SERQuickEntree"]));
            }
            set {
                this["SERQuickEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERQuickSortie {
            get {
                return ((string)(this["SERQuickSortie"]));
            }
            set {
                this["SERQuickSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERQuickDX {
            get {
                return ((int)(this["SERQuickDX"]));
            }
            set {
                this["SERQuickDX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SEREntree {
            get {
                return ((string)(this["SEREntree"]));
            }
            set {
                this["SEREntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SEREntree2 {
            get {
                return ((string)(this["SEREntree2"]));
            }
            set {
                this["SEREntree2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERSortie {
            get {
                return ((string)(this["SERSortie"]));
            }
            set {
                this["SERSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERFrameIn {
            get {
                return ((string)(this["SERFrameIn"]));
            }
            set {
                this["SERFrameIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERFrameOut {
            get {
                return ((string)(this["SERFrameOut"]));
            }
            set {
                this["SERFrameOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERFrameN {
            get {
                return ((int)(this["SERFrameN"]));
            }
            set {
                this["SERFrameN"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmileIn {
            get {
                return ((string)(this["SmileIn"]));
            }
            set {
                this["SmileIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SmileOut {
            get {
                return ((string)(this["SmileOut"]));
            }
            set {
                this["SmileOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SmileNumber {
            get {
                return ((int)(this["SmileNumber"]));
            }
            set {
                this["SmileNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SmileY {
            get {
                return ((double)(this["SmileY"]));
            }
            set {
                this["SmileY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SmileRadius {
            get {
                return ((double)(this["SmileRadius"]));
            }
            set {
                this["SmileRadius"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SlantAngle {
            get {
                return ((double)(this["SlantAngle"]));
            }
            set {
                this["SlantAngle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TransIn {
            get {
                return ((string)(this["TransIn"]));
            }
            set {
                this["TransIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TransOut {
            get {
                return ((string)(this["TransOut"]));
            }
            set {
                this["TransOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TransRef {
            get {
                return ((string)(this["TransRef"]));
            }
            set {
                this["TransRef"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TransX1 {
            get {
                return ((int)(this["TransX1"]));
            }
            set {
                this["TransX1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TransX2 {
            get {
                return ((int)(this["TransX2"]));
            }
            set {
                this["TransX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double TransCoef {
            get {
                return ((double)(this["TransCoef"]));
            }
            set {
                this["TransCoef"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScanX {
            get {
                return ((int)(this["ScanX"]));
            }
            set {
                this["ScanX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScanNoise {
            get {
                return ((bool)(this["ScanNoise"]));
            }
            set {
                this["ScanNoise"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERGeoIn {
            get {
                return ((string)(this["SERGeoIn"]));
            }
            set {
                this["SERGeoIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERGeoOut {
            get {
                return ((string)(this["SERGeoOut"]));
            }
            set {
                this["SERGeoOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SERGeoX {
            get {
                return ((double)(this["SERGeoX"]));
            }
            set {
                this["SERGeoX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SERGeoY {
            get {
                return ((double)(this["SERGeoY"]));
            }
            set {
                this["SERGeoY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SERGeoSlant {
            get {
                return ((double)(this["SERGeoSlant"]));
            }
            set {
                this["SERGeoSlant"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CFAEntree {
            get {
                return ((string)(this["CFAEntree"]));
            }
            set {
                this["CFAEntree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CFASortie1 {
            get {
                return ((string)(this["CFASortie1"]));
            }
            set {
                this["CFASortie1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CFASortie2 {
            get {
                return ((string)(this["CFASortie2"]));
            }
            set {
                this["CFASortie2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CFASortie3 {
            get {
                return ((string)(this["CFASortie3"]));
            }
            set {
                this["CFASortie3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CFASortie4 {
            get {
                return ((string)(this["CFASortie4"]));
            }
            set {
                this["CFASortie4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CFAFusion {
            get {
                return ((string)(this["CFAFusion"]));
            }
            set {
                this["CFAFusion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CFASomme {
            get {
                return ((string)(this["CFASomme"]));
            }
            set {
                this["CFASomme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CFANombre {
            get {
                return ((int)(this["CFANombre"]));
            }
            set {
                this["CFANombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Soust2DNom1 {
            get {
                return ((string)(this["Soust2DNom1"]));
            }
            set {
                this["Soust2DNom1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Soust2DNom2 {
            get {
                return ((string)(this["Soust2DNom2"]));
            }
            set {
                this["Soust2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Soust2DNombre {
            get {
                return ((int)(this["Soust2DNombre"]));
            }
            set {
                this["Soust2DNombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Soust2DNom3 {
            get {
                return ((string)(this["Soust2DNom3"]));
            }
            set {
                this["Soust2DNom3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Soust2DNom4 {
            get {
                return ((string)(this["Soust2DNom4"]));
            }
            set {
                this["Soust2DNom4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Soust2DNom1_2 {
            get {
                return ((string)(this["Soust2DNom1_2"]));
            }
            set {
                this["Soust2DNom1_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Soust2DNom2_2 {
            get {
                return ((string)(this["Soust2DNom2_2"]));
            }
            set {
                this["Soust2DNom2_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Soust2DNombre_2 {
            get {
                return ((int)(this["Soust2DNombre_2"]));
            }
            set {
                this["Soust2DNombre_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Soust2DNom3_2 {
            get {
                return ((string)(this["Soust2DNom3_2"]));
            }
            set {
                this["Soust2DNom3_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Div2DNom2 {
            get {
                return ((string)(this["Div2DNom2"]));
            }
            set {
                this["Div2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Offset2DNom1 {
            get {
                return ((string)(this["Offset2DNom1"]));
            }
            set {
                this["Offset2DNom1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Offset2DNom2 {
            get {
                return ((string)(this["Offset2DNom2"]));
            }
            set {
                this["Offset2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Offset2DConstante {
            get {
                return ((int)(this["Offset2DConstante"]));
            }
            set {
                this["Offset2DConstante"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Subsky2DNom1 {
            get {
                return ((string)(this["Subsky2DNom1"]));
            }
            set {
                this["Subsky2DNom1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Subsky2DNom2 {
            get {
                return ((string)(this["Subsky2DNom2"]));
            }
            set {
                this["Subsky2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Subsky2DOrdre {
            get {
                return ((int)(this["Subsky2DOrdre"]));
            }
            set {
                this["Subsky2DOrdre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string Subsky2DSeuil {
            get {
                return ((string)(this["Subsky2DSeuil"]));
            }
            set {
                this["Subsky2DSeuil"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Cosme2DNom2 {
            get {
                return ((string)(this["Cosme2DNom2"]));
            }
            set {
                this["Cosme2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Somme2DNom1 {
            get {
                return ((string)(this["Somme2DNom1"]));
            }
            set {
                this["Somme2DNom1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Somme2DNom2 {
            get {
                return ((string)(this["Somme2DNom2"]));
            }
            set {
                this["Somme2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Somme2DNombre {
            get {
                return ((int)(this["Somme2DNombre"]));
            }
            set {
                this["Somme2DNombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Somme2DSeuil {
            get {
                return ((int)(this["Somme2DSeuil"]));
            }
            set {
                this["Somme2DSeuil"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Somme2DRejection {
            get {
                return ((bool)(this["Somme2DRejection"]));
            }
            set {
                this["Somme2DRejection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenameDrop {
            get {
                return ((string)(this["RenameDrop"]));
            }
            set {
                this["RenameDrop"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Crop2DNom1 {
            get {
                return ((string)(this["Crop2DNom1"]));
            }
            set {
                this["Crop2DNom1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Crop2DNom2 {
            get {
                return ((string)(this["Crop2DNom2"]));
            }
            set {
                this["Crop2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Crop2DNom3 {
            get {
                return ((string)(this["Crop2DNom3"]));
            }
            set {
                this["Crop2DNom3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Crop2DNom4 {
            get {
                return ((string)(this["Crop2DNom4"]));
            }
            set {
                this["Crop2DNom4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Crop2DNombre {
            get {
                return ((int)(this["Crop2DNombre"]));
            }
            set {
                this["Crop2DNombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DX1 {
            get {
                return ((int)(this["Crop2DX1"]));
            }
            set {
                this["Crop2DX1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DY1 {
            get {
                return ((int)(this["Crop2DY1"]));
            }
            set {
                this["Crop2DY1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DX2 {
            get {
                return ((int)(this["Crop2DX2"]));
            }
            set {
                this["Crop2DX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DY2 {
            get {
                return ((int)(this["Crop2DY2"]));
            }
            set {
                this["Crop2DY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2X1 {
            get {
                return ((int)(this["Crop2X1"]));
            }
            set {
                this["Crop2X1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2Y1 {
            get {
                return ((int)(this["Crop2Y1"]));
            }
            set {
                this["Crop2Y1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2X2 {
            get {
                return ((int)(this["Crop2X2"]));
            }
            set {
                this["Crop2X2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2Y2 {
            get {
                return ((int)(this["Crop2Y2"]));
            }
            set {
                this["Crop2Y2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Crop2DSourcePath {
            get {
                return ((string)(this["Crop2DSourcePath"]));
            }
            set {
                this["Crop2DSourcePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DX12 {
            get {
                return ((int)(this["Crop2DX12"]));
            }
            set {
                this["Crop2DX12"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DY12 {
            get {
                return ((int)(this["Crop2DY12"]));
            }
            set {
                this["Crop2DY12"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DX22 {
            get {
                return ((int)(this["Crop2DX22"]));
            }
            set {
                this["Crop2DX22"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Crop2DY22 {
            get {
                return ((int)(this["Crop2DY22"]));
            }
            set {
                this["Crop2DY22"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Trans2DNom1 {
            get {
                return ((string)(this["Trans2DNom1"]));
            }
            set {
                this["Trans2DNom1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Trans2DNom2 {
            get {
                return ((string)(this["Trans2DNom2"]));
            }
            set {
                this["Trans2DNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Trans2DNombre {
            get {
                return ((int)(this["Trans2DNombre"]));
            }
            set {
                this["Trans2DNombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Trans2DX {
            get {
                return ((int)(this["Trans2DX"]));
            }
            set {
                this["Trans2DX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Trans2DY {
            get {
                return ((int)(this["Trans2DY"]));
            }
            set {
                this["Trans2DY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Trans2DX2 {
            get {
                return ((int)(this["Trans2DX2"]));
            }
            set {
                this["Trans2DX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Trans2DY2 {
            get {
                return ((int)(this["Trans2DY2"]));
            }
            set {
                this["Trans2DY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Trans2DX3 {
            get {
                return ((int)(this["Trans2DX3"]));
            }
            set {
                this["Trans2DX3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Trans2DY3 {
            get {
                return ((int)(this["Trans2DY3"]));
            }
            set {
                this["Trans2DY3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Trans2DW {
            get {
                return ((int)(this["Trans2DW"]));
            }
            set {
                this["Trans2DW"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Trans2DUneEtoile {
            get {
                return ((bool)(this["Trans2DUneEtoile"]));
            }
            set {
                this["Trans2DUneEtoile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SommeSpectreNom {
            get {
                return ((string)(this["SommeSpectreNom"]));
            }
            set {
                this["SommeSpectreNom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SommeSpectreNombre {
            get {
                return ((int)(this["SommeSpectreNombre"]));
            }
            set {
                this["SommeSpectreNombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SommeSpectreSortie {
            get {
                return ((string)(this["SommeSpectreSortie"]));
            }
            set {
                this["SommeSpectreSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoustSpectreNom1 {
            get {
                return ((string)(this["SoustSpectreNom1"]));
            }
            set {
                this["SoustSpectreNom1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoustSpectreNom2 {
            get {
                return ((string)(this["SoustSpectreNom2"]));
            }
            set {
                this["SoustSpectreNom2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SoustSpectreNombre {
            get {
                return ((int)(this["SoustSpectreNombre"]));
            }
            set {
                this["SoustSpectreNombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoustSpectreSortie {
            get {
                return ((string)(this["SoustSpectreSortie"]));
            }
            set {
                this["SoustSpectreSortie"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pro_rayon_smile {
            get {
                return ((double)(this["pro_rayon_smile"]));
            }
            set {
                this["pro_rayon_smile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double pro_coef {
            get {
                return ((double)(this["pro_coef"]));
            }
            set {
                this["pro_coef"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pro_lambda1 {
            get {
                return ((double)(this["pro_lambda1"]));
            }
            set {
                this["pro_lambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pro_lambda2 {
            get {
                return ((double)(this["pro_lambda2"]));
            }
            set {
                this["pro_lambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagAutoPosY {
            get {
                return ((bool)(this["FlagAutoPosY"]));
            }
            set {
                this["FlagAutoPosY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pro_atmo {
            get {
                return ((string)(this["pro_atmo"]));
            }
            set {
                this["pro_atmo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagAtmoAuto {
            get {
                return ((bool)(this["FlagAtmoAuto"]));
            }
            set {
                this["FlagAtmoAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double AOD {
            get {
                return ((double)(this["AOD"]));
            }
            set {
                this["AOD"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagAtmoAirMass {
            get {
                return ((bool)(this["FlagAtmoAirMass"]));
            }
            set {
                this["FlagAtmoAirMass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagRVAuto {
            get {
                return ((bool)(this["FlagRVAuto"]));
            }
            set {
                this["FlagRVAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagRVAutoEshel {
            get {
                return ((bool)(this["FlagRVAutoEshel"]));
            }
            set {
                this["FlagRVAutoEshel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagRecentrer {
            get {
                return ((bool)(this["FlagRecentrer"]));
            }
            set {
                this["FlagRecentrer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LISA_NomEtoile {
            get {
                return ((string)(this["LISA_NomEtoile"]));
            }
            set {
                this["LISA_NomEtoile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LISA_NomEtalon {
            get {
                return ((string)(this["LISA_NomEtalon"]));
            }
            set {
                this["LISA_NomEtalon"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LISA_Reponse {
            get {
                return ((string)(this["LISA_Reponse"]));
            }
            set {
                this["LISA_Reponse"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LISA_Lissage {
            get {
                return ((double)(this["LISA_Lissage"]));
            }
            set {
                this["LISA_Lissage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LISA_PosX {
            get {
                return ((int)(this["LISA_PosX"]));
            }
            set {
                this["LISA_PosX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LISA_PosY {
            get {
                return ((int)(this["LISA_PosY"]));
            }
            set {
                this["LISA_PosY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double LISA_RV {
            get {
                return ((double)(this["LISA_RV"]));
            }
            set {
                this["LISA_RV"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LISA_UV {
            get {
                return ((bool)(this["LISA_UV"]));
            }
            set {
                this["LISA_UV"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LISA_Auto_Objet {
            get {
                return ((string)(this["LISA_Auto_Objet"]));
            }
            set {
                this["LISA_Auto_Objet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LISA_Auto_Nom {
            get {
                return ((string)(this["LISA_Auto_Nom"]));
            }
            set {
                this["LISA_Auto_Nom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConvertFormatIn {
            get {
                return ((string)(this["ConvertFormatIn"]));
            }
            set {
                this["ConvertFormatIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConvertFormatOut {
            get {
                return ((string)(this["ConvertFormatOut"]));
            }
            set {
                this["ConvertFormatOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ConvertFormatNb {
            get {
                return ((int)(this["ConvertFormatNb"]));
            }
            set {
                this["ConvertFormatNb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConvertFormatMode {
            get {
                return ((bool)(this["ConvertFormatMode"]));
            }
            set {
                this["ConvertFormatMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double adjust_cosmic {
            get {
                return ((double)(this["adjust_cosmic"]));
            }
            set {
                this["adjust_cosmic"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenameSpectrumIn {
            get {
                return ((string)(this["RenameSpectrumIn"]));
            }
            set {
                this["RenameSpectrumIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenameSpectrumOut {
            get {
                return ((string)(this["RenameSpectrumOut"]));
            }
            set {
                this["RenameSpectrumOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int RenameSpectrumNb {
            get {
                return ((int)(this["RenameSpectrumNb"]));
            }
            set {
                this["RenameSpectrumNb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_INSTRUMENT {
            get {
                return ((string)(this["ESHEL_INSTRUMENT"]));
            }
            set {
                this["ESHEL_INSTRUMENT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_INSTRUMENT {
            get {
                return ((string)(this["VHIRES_INSTRUMENT"]));
            }
            set {
                this["VHIRES_INSTRUMENT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_OBSERVATOIRE {
            get {
                return ((string)(this["ESHEL_OBSERVATOIRE"]));
            }
            set {
                this["ESHEL_OBSERVATOIRE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_OBSERVATOIRE {
            get {
                return ((string)(this["VHIRES_OBSERVATOIRE"]));
            }
            set {
                this["VHIRES_OBSERVATOIRE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string observateur {
            get {
                return ((string)(this["observateur"]));
            }
            set {
                this["observateur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_OBSERVATEUR {
            get {
                return ((string)(this["ESHEL_OBSERVATEUR"]));
            }
            set {
                this["ESHEL_OBSERVATEUR"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_OBSERVATEUR {
            get {
                return ((string)(this["VHIRES_OBSERVATEUR"]));
            }
            set {
                this["VHIRES_OBSERVATEUR"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string resolution {
            get {
                return ((string)(this["resolution"]));
            }
            set {
                this["resolution"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DATObservateur {
            get {
                return ((string)(this["DATObservateur"]));
            }
            set {
                this["DATObservateur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DATResolution {
            get {
                return ((string)(this["DATResolution"]));
            }
            set {
                this["DATResolution"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DATTellurique {
            get {
                return ((bool)(this["DATTellurique"]));
            }
            set {
                this["DATTellurique"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DATNorme {
            get {
                return ((bool)(this["DATNorme"]));
            }
            set {
                this["DATNorme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double NormeLambda1 {
            get {
                return ((double)(this["NormeLambda1"]));
            }
            set {
                this["NormeLambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double NormeLambda2 {
            get {
                return ((double)(this["NormeLambda2"]));
            }
            set {
                this["NormeLambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RainbowFlag {
            get {
                return ((bool)(this["RainbowFlag"]));
            }
            set {
                this["RainbowFlag"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RainbowLambda1 {
            get {
                return ((double)(this["RainbowLambda1"]));
            }
            set {
                this["RainbowLambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RainbowLambda2 {
            get {
                return ((double)(this["RainbowLambda2"]));
            }
            set {
                this["RainbowLambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CoefA3 {
            get {
                return ((double)(this["CoefA3"]));
            }
            set {
                this["CoefA3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CoefA4 {
            get {
                return ((double)(this["CoefA4"]));
            }
            set {
                this["CoefA4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda1 {
            get {
                return ((string)(this["DispLambda1"]));
            }
            set {
                this["DispLambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda2 {
            get {
                return ((string)(this["DispLambda2"]));
            }
            set {
                this["DispLambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda3 {
            get {
                return ((string)(this["DispLambda3"]));
            }
            set {
                this["DispLambda3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda4 {
            get {
                return ((string)(this["DispLambda4"]));
            }
            set {
                this["DispLambda4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda5 {
            get {
                return ((string)(this["DispLambda5"]));
            }
            set {
                this["DispLambda5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda6 {
            get {
                return ((string)(this["DispLambda6"]));
            }
            set {
                this["DispLambda6"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda7 {
            get {
                return ((string)(this["DispLambda7"]));
            }
            set {
                this["DispLambda7"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda8 {
            get {
                return ((string)(this["DispLambda8"]));
            }
            set {
                this["DispLambda8"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda9 {
            get {
                return ((string)(this["DispLambda9"]));
            }
            set {
                this["DispLambda9"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda10 {
            get {
                return ((string)(this["DispLambda10"]));
            }
            set {
                this["DispLambda10"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda11 {
            get {
                return ((string)(this["DispLambda11"]));
            }
            set {
                this["DispLambda11"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda12 {
            get {
                return ((string)(this["DispLambda12"]));
            }
            set {
                this["DispLambda12"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DispLambda13 {
            get {
                return ((string)(this["DispLambda13"]));
            }
            set {
                this["DispLambda13"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CropLambda1 {
            get {
                return ((double)(this["CropLambda1"]));
            }
            set {
                this["CropLambda1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CropLambda2 {
            get {
                return ((double)(this["CropLambda2"]));
            }
            set {
                this["CropLambda2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A0ref {
            get {
                return ((double)(this["A0ref"]));
            }
            set {
                this["A0ref"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A1ref {
            get {
                return ((double)(this["A1ref"]));
            }
            set {
                this["A1ref"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A2ref {
            get {
                return ((double)(this["A2ref"]));
            }
            set {
                this["A2ref"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A3ref {
            get {
                return ((double)(this["A3ref"]));
            }
            set {
                this["A3ref"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A4ref {
            get {
                return ((double)(this["A4ref"]));
            }
            set {
                this["A4ref"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A0comp {
            get {
                return ((double)(this["A0comp"]));
            }
            set {
                this["A0comp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A1comp {
            get {
                return ((double)(this["A1comp"]));
            }
            set {
                this["A1comp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A2comp {
            get {
                return ((double)(this["A2comp"]));
            }
            set {
                this["A2comp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A3comp {
            get {
                return ((double)(this["A3comp"]));
            }
            set {
                this["A3comp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double A4comp {
            get {
                return ((double)(this["A4comp"]));
            }
            set {
                this["A4comp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double CompaStep {
            get {
                return ((double)(this["CompaStep"]));
            }
            set {
                this["CompaStep"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AnimGIF {
            get {
                return ((bool)(this["AnimGIF"]));
            }
            set {
                this["AnimGIF"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AnimDelay {
            get {
                return ((int)(this["AnimDelay"]));
            }
            set {
                this["AnimDelay"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double JD0_Phase {
            get {
                return ((double)(this["JD0_Phase"]));
            }
            set {
                this["JD0_Phase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Periode_Phase {
            get {
                return ((double)(this["Periode_Phase"]));
            }
            set {
                this["Periode_Phase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NomPhaseIn {
            get {
                return ((string)(this["NomPhaseIn"]));
            }
            set {
                this["NomPhaseIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NomPhaseOut {
            get {
                return ((string)(this["NomPhaseOut"]));
            }
            set {
                this["NomPhaseOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnimInSpectres {
            get {
                return ((string)(this["AnimInSpectres"]));
            }
            set {
                this["AnimInSpectres"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int AnimNombre {
            get {
                return ((int)(this["AnimNombre"]));
            }
            set {
                this["AnimNombre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AnimFits {
            get {
                return ((bool)(this["AnimFits"]));
            }
            set {
                this["AnimFits"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoadNameBis {
            get {
                return ((string)(this["LoadNameBis"]));
            }
            set {
                this["LoadNameBis"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RVIn {
            get {
                return ((string)(this["RVIn"]));
            }
            set {
                this["RVIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RVOut {
            get {
                return ((string)(this["RVOut"]));
            }
            set {
                this["RVOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RVLambda {
            get {
                return ((double)(this["RVLambda"]));
            }
            set {
                this["RVLambda"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RVIncrement {
            get {
                return ((double)(this["RVIncrement"]));
            }
            set {
                this["RVIncrement"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RVInversion {
            get {
                return ((bool)(this["RVInversion"]));
            }
            set {
                this["RVInversion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EtalonnageSpectral {
            get {
                return ((bool)(this["EtalonnageSpectral"]));
            }
            set {
                this["EtalonnageSpectral"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool flag_FixedY {
            get {
                return ((bool)(this["flag_FixedY"]));
            }
            set {
                this["flag_FixedY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool flag_NoSky {
            get {
                return ((bool)(this["flag_NoSky"]));
            }
            set {
                this["flag_NoSky"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReticuleBis {
            get {
                return ((bool)(this["ReticuleBis"]));
            }
            set {
                this["ReticuleBis"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagFitsScale {
            get {
                return ((bool)(this["FlagFitsScale"]));
            }
            set {
                this["FlagFitsScale"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FlagRayonsCosmiques {
            get {
                return ((bool)(this["FlagRayonsCosmiques"]));
            }
            set {
                this["FlagRayonsCosmiques"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VHIRES_COSMIQUES {
            get {
                return ((bool)(this["VHIRES_COSMIQUES"]));
            }
            set {
                this["VHIRES_COSMIQUES"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VHIRES_CCF {
            get {
                return ((bool)(this["VHIRES_CCF"]));
            }
            set {
                this["VHIRES_CCF"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VHIRES_NORME {
            get {
                return ((bool)(this["VHIRES_NORME"]));
            }
            set {
                this["VHIRES_NORME"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VHIRES_DIVTUNG {
            get {
                return ((bool)(this["VHIRES_DIVTUNG"]));
            }
            set {
                this["VHIRES_DIVTUNG"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DELETE_TEMPO {
            get {
                return ((bool)(this["DELETE_TEMPO"]));
            }
            set {
                this["DELETE_TEMPO"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FichierListe {
            get {
                return ((string)(this["FichierListe"]));
            }
            set {
                this["FichierListe"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PositionLambda {
            get {
                return ((double)(this["PositionLambda"]));
            }
            set {
                this["PositionLambda"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalibMode {
            get {
                return ((bool)(this["CalibMode"]));
            }
            set {
                this["CalibMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BinFlag {
            get {
                return ((bool)(this["BinFlag"]));
            }
            set {
                this["BinFlag"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int bin_auto_value {
            get {
                return ((int)(this["bin_auto_value"]));
            }
            set {
                this["bin_auto_value"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public int BinY1 {
            get {
                return ((int)(this["BinY1"]));
            }
            set {
                this["BinY1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int BinY2 {
            get {
                return ((int)(this["BinY2"]));
            }
            set {
                this["BinY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int BinY3 {
            get {
                return ((int)(this["BinY3"]));
            }
            set {
                this["BinY3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public int BinY4 {
            get {
                return ((int)(this["BinY4"]));
            }
            set {
                this["BinY4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int BinHauteur {
            get {
                return ((int)(this["BinHauteur"]));
            }
            set {
                this["BinHauteur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BinOpt {
            get {
                return ((bool)(this["BinOpt"]));
            }
            set {
                this["BinOpt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SkyReticule {
            get {
                return ((bool)(this["SkyReticule"]));
            }
            set {
                this["SkyReticule"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BinReticule {
            get {
                return ((bool)(this["BinReticule"]));
            }
            set {
                this["BinReticule"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot2Y3 {
            get {
                return ((double)(this["Plot2Y3"]));
            }
            set {
                this["Plot2Y3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot2Y4 {
            get {
                return ((double)(this["Plot2Y4"]));
            }
            set {
                this["Plot2Y4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Plot2Axes {
            get {
                return ((bool)(this["Plot2Axes"]));
            }
            set {
                this["Plot2Axes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot3X1 {
            get {
                return ((double)(this["Plot3X1"]));
            }
            set {
                this["Plot3X1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot3Y1 {
            get {
                return ((double)(this["Plot3Y1"]));
            }
            set {
                this["Plot3Y1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot3X2 {
            get {
                return ((double)(this["Plot3X2"]));
            }
            set {
                this["Plot3X2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Plot3Y2 {
            get {
                return ((double)(this["Plot3Y2"]));
            }
            set {
                this["Plot3Y2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Plot3In1 {
            get {
                return ((string)(this["Plot3In1"]));
            }
            set {
                this["Plot3In1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Plot3In2 {
            get {
                return ((string)(this["Plot3In2"]));
            }
            set {
                this["Plot3In2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Plot3Titre {
            get {
                return ((string)(this["Plot3Titre"]));
            }
            set {
                this["Plot3Titre"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RatioNom {
            get {
                return ((string)(this["RatioNom"]));
            }
            set {
                this["RatioNom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double RatioMax {
            get {
                return ((double)(this["RatioMax"]));
            }
            set {
                this["RatioMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RatioMin {
            get {
                return ((double)(this["RatioMin"]));
            }
            set {
                this["RatioMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RatioShift {
            get {
                return ((double)(this["RatioShift"]));
            }
            set {
                this["RatioShift"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Math2Somme {
            get {
                return ((string)(this["Math2Somme"]));
            }
            set {
                this["Math2Somme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Math2Soustraction {
            get {
                return ((string)(this["Math2Soustraction"]));
            }
            set {
                this["Math2Soustraction"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Math2Division {
            get {
                return ((string)(this["Math2Division"]));
            }
            set {
                this["Math2Division"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NomMathMult {
            get {
                return ((string)(this["NomMathMult"]));
            }
            set {
                this["NomMathMult"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SA_Mode {
            get {
                return ((bool)(this["SA_Mode"]));
            }
            set {
                this["SA_Mode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SA_COSMIQUES {
            get {
                return ((bool)(this["SA_COSMIQUES"]));
            }
            set {
                this["SA_COSMIQUES"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SA_INPUT {
            get {
                return ((string)(this["SA_INPUT"]));
            }
            set {
                this["SA_INPUT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SA_OBJET {
            get {
                return ((string)(this["SA_OBJET"]));
            }
            set {
                this["SA_OBJET"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SA_NOMBRE {
            get {
                return ((int)(this["SA_NOMBRE"]));
            }
            set {
                this["SA_NOMBRE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SA_CX {
            get {
                return ((int)(this["SA_CX"]));
            }
            set {
                this["SA_CX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SA_CY {
            get {
                return ((int)(this["SA_CY"]));
            }
            set {
                this["SA_CY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SA_Angle {
            get {
                return ((double)(this["SA_Angle"]));
            }
            set {
                this["SA_Angle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SA_X0 {
            get {
                return ((int)(this["SA_X0"]));
            }
            set {
                this["SA_X0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SA_Y0 {
            get {
                return ((int)(this["SA_Y0"]));
            }
            set {
                this["SA_Y0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SA_OFFSET {
            get {
                return ((string)(this["SA_OFFSET"]));
            }
            set {
                this["SA_OFFSET"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SA_DARK {
            get {
                return ((string)(this["SA_DARK"]));
            }
            set {
                this["SA_DARK"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SA_FLAT {
            get {
                return ((string)(this["SA_FLAT"]));
            }
            set {
                this["SA_FLAT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SA_COSME {
            get {
                return ((string)(this["SA_COSME"]));
            }
            set {
                this["SA_COSME"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SA_PX1 {
            get {
                return ((double)(this["SA_PX1"]));
            }
            set {
                this["SA_PX1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SA_PY1 {
            get {
                return ((double)(this["SA_PY1"]));
            }
            set {
                this["SA_PY1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SA_PX2 {
            get {
                return ((double)(this["SA_PX2"]));
            }
            set {
                this["SA_PX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SA_PY2 {
            get {
                return ((double)(this["SA_PY2"]));
            }
            set {
                this["SA_PY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NOISE_OFFSET1 {
            get {
                return ((string)(this["NOISE_OFFSET1"]));
            }
            set {
                this["NOISE_OFFSET1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NOISE_OFFSET2 {
            get {
                return ((string)(this["NOISE_OFFSET2"]));
            }
            set {
                this["NOISE_OFFSET2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NOISE_DARK1 {
            get {
                return ((string)(this["NOISE_DARK1"]));
            }
            set {
                this["NOISE_DARK1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NOISE_DARK2 {
            get {
                return ((string)(this["NOISE_DARK2"]));
            }
            set {
                this["NOISE_DARK2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NOISE_FLAT1 {
            get {
                return ((string)(this["NOISE_FLAT1"]));
            }
            set {
                this["NOISE_FLAT1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NOISE_FLAT2 {
            get {
                return ((string)(this["NOISE_FLAT2"]));
            }
            set {
                this["NOISE_FLAT2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NOISE_X1 {
            get {
                return ((int)(this["NOISE_X1"]));
            }
            set {
                this["NOISE_X1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NOISE_X2 {
            get {
                return ((int)(this["NOISE_X2"]));
            }
            set {
                this["NOISE_X2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NOISE_Y1 {
            get {
                return ((int)(this["NOISE_Y1"]));
            }
            set {
                this["NOISE_Y1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NOISE_Y2 {
            get {
                return ((int)(this["NOISE_Y2"]));
            }
            set {
                this["NOISE_Y2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double NOISE_TI {
            get {
                return ((double)(this["NOISE_TI"]));
            }
            set {
                this["NOISE_TI"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string COSME_NOM {
            get {
                return ((string)(this["COSME_NOM"]));
            }
            set {
                this["COSME_NOM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string COSME_FICHIER {
            get {
                return ((string)(this["COSME_FICHIER"]));
            }
            set {
                this["COSME_FICHIER"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string COSME_RESULTAT {
            get {
                return ((string)(this["COSME_RESULTAT"]));
            }
            set {
                this["COSME_RESULTAT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MaximIn {
            get {
                return ((string)(this["MaximIn"]));
            }
            set {
                this["MaximIn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MaximOut {
            get {
                return ((string)(this["MaximOut"]));
            }
            set {
                this["MaximOut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MaximNb {
            get {
                return ((int)(this["MaximNb"]));
            }
            set {
                this["MaximNb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000.0")]
        public string Equinox {
            get {
                return ((string)(this["Equinox"]));
            }
            set {
                this["Equinox"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double H2O_FWHM {
            get {
                return ((double)(this["H2O_FWHM"]));
            }
            set {
                this["H2O_FWHM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double H2O_INTENSITY {
            get {
                return ((double)(this["H2O_INTENSITY"]));
            }
            set {
                this["H2O_INTENSITY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double H2O_STEP {
            get {
                return ((double)(this["H2O_STEP"]));
            }
            set {
                this["H2O_STEP"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_ORDRE_START {
            get {
                return ((int)(this["ESHEL_ORDRE_START"]));
            }
            set {
                this["ESHEL_ORDRE_START"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_ORDRE_END {
            get {
                return ((int)(this["ESHEL_ORDRE_END"]));
            }
            set {
                this["ESHEL_ORDRE_END"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int ESHEL_BINNING {
            get {
                return ((int)(this["ESHEL_BINNING"]));
            }
            set {
                this["ESHEL_BINNING"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int ESHEL_BOXSEARCH {
            get {
                return ((int)(this["ESHEL_BOXSEARCH"]));
            }
            set {
                this["ESHEL_BOXSEARCH"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ESHEL_NBITERCALIB {
            get {
                return ((int)(this["ESHEL_NBITERCALIB"]));
            }
            set {
                this["ESHEL_NBITERCALIB"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_ORDREREF {
            get {
                return ((int)(this["ESHEL_ORDREREF"]));
            }
            set {
                this["ESHEL_ORDREREF"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_REFY {
            get {
                return ((int)(this["ESHEL_REFY"]));
            }
            set {
                this["ESHEL_REFY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_REFWAVE {
            get {
                return ((double)(this["ESHEL_REFWAVE"]));
            }
            set {
                this["ESHEL_REFWAVE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_REFWAVEX {
            get {
                return ((double)(this["ESHEL_REFWAVEX"]));
            }
            set {
                this["ESHEL_REFWAVEX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_SEUIL {
            get {
                return ((int)(this["ESHEL_SEUIL"]));
            }
            set {
                this["ESHEL_SEUIL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_ALPHA {
            get {
                return ((double)(this["ESHEL_ALPHA"]));
            }
            set {
                this["ESHEL_ALPHA"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_GAMMA {
            get {
                return ((double)(this["ESHEL_GAMMA"]));
            }
            set {
                this["ESHEL_GAMMA"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_NBTRAITS {
            get {
                return ((double)(this["ESHEL_NBTRAITS"]));
            }
            set {
                this["ESHEL_NBTRAITS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_TAILLEX {
            get {
                return ((int)(this["ESHEL_TAILLEX"]));
            }
            set {
                this["ESHEL_TAILLEX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_TAILLEY {
            get {
                return ((int)(this["ESHEL_TAILLEY"]));
            }
            set {
                this["ESHEL_TAILLEY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_PIXEL {
            get {
                return ((double)(this["ESHEL_PIXEL"]));
            }
            set {
                this["ESHEL_PIXEL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_FOCALE {
            get {
                return ((double)(this["ESHEL_FOCALE"]));
            }
            set {
                this["ESHEL_FOCALE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_NUMERO_ORDRE {
            get {
                return ((int)(this["ESHEL_NUMERO_ORDRE"]));
            }
            set {
                this["ESHEL_NUMERO_ORDRE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_LAMBDA0 {
            get {
                return ((double)(this["ESHEL_LAMBDA0"]));
            }
            set {
                this["ESHEL_LAMBDA0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double ESHEL_RECOVER {
            get {
                return ((double)(this["ESHEL_RECOVER"]));
            }
            set {
                this["ESHEL_RECOVER"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("def_lambda")]
        public string ESHEL_DEF_LAMBDA_FILE {
            get {
                return ((string)(this["ESHEL_DEF_LAMBDA_FILE"]));
            }
            set {
                this["ESHEL_DEF_LAMBDA_FILE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_LAMBDA1 {
            get {
                return ((double)(this["ESHEL_LAMBDA1"]));
            }
            set {
                this["ESHEL_LAMBDA1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_LAMBDA2 {
            get {
                return ((double)(this["ESHEL_LAMBDA2"]));
            }
            set {
                this["ESHEL_LAMBDA2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_LAMBDA3 {
            get {
                return ((double)(this["ESHEL_LAMBDA3"]));
            }
            set {
                this["ESHEL_LAMBDA3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_ORDRE1 {
            get {
                return ((int)(this["ESHEL_ORDRE1"]));
            }
            set {
                this["ESHEL_ORDRE1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_ORDRE2 {
            get {
                return ((int)(this["ESHEL_ORDRE2"]));
            }
            set {
                this["ESHEL_ORDRE2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_ORDRE3 {
            get {
                return ((int)(this["ESHEL_ORDRE3"]));
            }
            set {
                this["ESHEL_ORDRE3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ESHEL_COSMIC_RAY {
            get {
                return ((int)(this["ESHEL_COSMIC_RAY"]));
            }
            set {
                this["ESHEL_COSMIC_RAY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ESHEL_RESOLUTION {
            get {
                return ((int)(this["ESHEL_RESOLUTION"]));
            }
            set {
                this["ESHEL_RESOLUTION"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_input {
            get {
                return ((string)(this["CMED_input"]));
            }
            set {
                this["CMED_input"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_output {
            get {
                return ((string)(this["CMED_output"]));
            }
            set {
                this["CMED_output"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_offset {
            get {
                return ((string)(this["CMED_offset"]));
            }
            set {
                this["CMED_offset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_dark {
            get {
                return ((string)(this["CMED_dark"]));
            }
            set {
                this["CMED_dark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CMED_number {
            get {
                return ((int)(this["CMED_number"]));
            }
            set {
                this["CMED_number"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CMED_sigma {
            get {
                return ((double)(this["CMED_sigma"]));
            }
            set {
                this["CMED_sigma"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CMED_reverse {
            get {
                return ((bool)(this["CMED_reverse"]));
            }
            set {
                this["CMED_reverse"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int CMED_binning {
            get {
                return ((int)(this["CMED_binning"]));
            }
            set {
                this["CMED_binning"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int CMED_median {
            get {
                return ((int)(this["CMED_median"]));
            }
            set {
                this["CMED_median"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_SUM_input {
            get {
                return ((string)(this["CMED_SUM_input"]));
            }
            set {
                this["CMED_SUM_input"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_SUM_output {
            get {
                return ((string)(this["CMED_SUM_output"]));
            }
            set {
                this["CMED_SUM_output"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CMED_SUM_number {
            get {
                return ((int)(this["CMED_SUM_number"]));
            }
            set {
                this["CMED_SUM_number"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_MED_input {
            get {
                return ((string)(this["CMED_MED_input"]));
            }
            set {
                this["CMED_MED_input"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_MED_output {
            get {
                return ((string)(this["CMED_MED_output"]));
            }
            set {
                this["CMED_MED_output"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int CMED_MED_median {
            get {
                return ((int)(this["CMED_MED_median"]));
            }
            set {
                this["CMED_MED_median"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_BIN_input {
            get {
                return ((string)(this["CMED_BIN_input"]));
            }
            set {
                this["CMED_BIN_input"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMED_BIN_output {
            get {
                return ((string)(this["CMED_BIN_output"]));
            }
            set {
                this["CMED_BIN_output"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int CMED_BIN_binning {
            get {
                return ((int)(this["CMED_BIN_binning"]));
            }
            set {
                this["CMED_BIN_binning"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.7")]
        public double SETUP_RON {
            get {
                return ((double)(this["SETUP_RON"]));
            }
            set {
                this["SETUP_RON"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.376")]
        public double SETUP_Gain {
            get {
                return ((double)(this["SETUP_Gain"]));
            }
            set {
                this["SETUP_Gain"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_NOM {
            get {
                return ((string)(this["ESHEL_NOM"]));
            }
            set {
                this["ESHEL_NOM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_NOM {
            get {
                return ((string)(this["VHIRES_NOM"]));
            }
            set {
                this["VHIRES_NOM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ESHEL_NOMBRE {
            get {
                return ((int)(this["ESHEL_NOMBRE"]));
            }
            set {
                this["ESHEL_NOMBRE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int VHIRES_NOMBRE {
            get {
                return ((int)(this["VHIRES_NOMBRE"]));
            }
            set {
                this["VHIRES_NOMBRE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_OFFSET {
            get {
                return ((string)(this["ESHEL_OFFSET"]));
            }
            set {
                this["ESHEL_OFFSET"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_OFFSET {
            get {
                return ((string)(this["VHIRES_OFFSET"]));
            }
            set {
                this["VHIRES_OFFSET"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_DARK {
            get {
                return ((string)(this["ESHEL_DARK"]));
            }
            set {
                this["ESHEL_DARK"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_DARK {
            get {
                return ((string)(this["VHIRES_DARK"]));
            }
            set {
                this["VHIRES_DARK"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_FLAT {
            get {
                return ((string)(this["ESHEL_FLAT"]));
            }
            set {
                this["ESHEL_FLAT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_PRNU {
            get {
                return ((string)(this["VHIRES_PRNU"]));
            }
            set {
                this["VHIRES_PRNU"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_TUNG {
            get {
                return ((string)(this["ESHEL_TUNG"]));
            }
            set {
                this["ESHEL_TUNG"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_TUNG {
            get {
                return ((string)(this["VHIRES_TUNG"]));
            }
            set {
                this["VHIRES_TUNG"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_LED {
            get {
                return ((string)(this["ESHEL_LED"]));
            }
            set {
                this["ESHEL_LED"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_THAR {
            get {
                return ((string)(this["ESHEL_THAR"]));
            }
            set {
                this["ESHEL_THAR"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_THAR {
            get {
                return ((string)(this["VHIRES_THAR"]));
            }
            set {
                this["VHIRES_THAR"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_OBJET {
            get {
                return ((string)(this["ESHEL_OBJET"]));
            }
            set {
                this["ESHEL_OBJET"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_OBJET {
            get {
                return ((string)(this["VHIRES_OBJET"]));
            }
            set {
                this["VHIRES_OBJET"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_REPONSE {
            get {
                return ((string)(this["ESHEL_REPONSE"]));
            }
            set {
                this["ESHEL_REPONSE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_REPONSE {
            get {
                return ((string)(this["VHIRES_REPONSE"]));
            }
            set {
                this["VHIRES_REPONSE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_COSMETIQUE {
            get {
                return ((string)(this["ESHEL_COSMETIQUE"]));
            }
            set {
                this["ESHEL_COSMETIQUE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VHIRES_COSMETIQUE {
            get {
                return ((string)(this["VHIRES_COSMETIQUE"]));
            }
            set {
                this["VHIRES_COSMETIQUE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_ATMOSPHERE {
            get {
                return ((string)(this["ESHEL_ATMOSPHERE"]));
            }
            set {
                this["ESHEL_ATMOSPHERE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_AOD {
            get {
                return ((double)(this["ESHEL_AOD"]));
            }
            set {
                this["ESHEL_AOD"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2856")]
        public double ESHEL_TEMPERATURE {
            get {
                return ((double)(this["ESHEL_TEMPERATURE"]));
            }
            set {
                this["ESHEL_TEMPERATURE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_ATMO_AUTO {
            get {
                return ((bool)(this["ESHEL_ATMO_AUTO"]));
            }
            set {
                this["ESHEL_ATMO_AUTO"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_AUTO_ORDER {
            get {
                return ((bool)(this["ESHEL_AUTO_ORDER"]));
            }
            set {
                this["ESHEL_AUTO_ORDER"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double ESHEL_OPT_COEF {
            get {
                return ((double)(this["ESHEL_OPT_COEF"]));
            }
            set {
                this["ESHEL_OPT_COEF"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.376")]
        public double ESHEL_GAIN {
            get {
                return ((double)(this["ESHEL_GAIN"]));
            }
            set {
                this["ESHEL_GAIN"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.7")]
        public double ESHEL_RON {
            get {
                return ((double)(this["ESHEL_RON"]));
            }
            set {
                this["ESHEL_RON"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_SUMBEFORE {
            get {
                return ((bool)(this["ESHEL_SUMBEFORE"]));
            }
            set {
                this["ESHEL_SUMBEFORE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_COMPUTEORDERMERGING {
            get {
                return ((bool)(this["ESHEL_COMPUTEORDERMERGING"]));
            }
            set {
                this["ESHEL_COMPUTEORDERMERGING"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_COSMIQUE {
            get {
                return ((bool)(this["ESHEL_COSMIQUE"]));
            }
            set {
                this["ESHEL_COSMIQUE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_OPTBIN {
            get {
                return ((bool)(this["ESHEL_OPTBIN"]));
            }
            set {
                this["ESHEL_OPTBIN"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_MEDIANFILTER {
            get {
                return ((bool)(this["ESHEL_MEDIANFILTER"]));
            }
            set {
                this["ESHEL_MEDIANFILTER"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_SMOOTHBLAZE {
            get {
                return ((bool)(this["ESHEL_SMOOTHBLAZE"]));
            }
            set {
                this["ESHEL_SMOOTHBLAZE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_DECALAGE {
            get {
                return ((double)(this["ESHEL_DECALAGE"]));
            }
            set {
                this["ESHEL_DECALAGE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double VHIRES_DECALAGE {
            get {
                return ((double)(this["VHIRES_DECALAGE"]));
            }
            set {
                this["VHIRES_DECALAGE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double VHIRES_XPOS {
            get {
                return ((double)(this["VHIRES_XPOS"]));
            }
            set {
                this["VHIRES_XPOS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double VHIRES_YPOS {
            get {
                return ((double)(this["VHIRES_YPOS"]));
            }
            set {
                this["VHIRES_YPOS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double VHIRES_RV {
            get {
                return ((double)(this["VHIRES_RV"]));
            }
            set {
                this["VHIRES_RV"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double VHIRESpixel_size {
            get {
                return ((double)(this["VHIRESpixel_size"]));
            }
            set {
                this["VHIRESpixel_size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double VHIRESlambda_ref {
            get {
                return ((double)(this["VHIRESlambda_ref"]));
            }
            set {
                this["VHIRESlambda_ref"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int VHIRESbinning {
            get {
                return ((int)(this["VHIRESbinning"]));
            }
            set {
                this["VHIRESbinning"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int VHIRESmedian_mode {
            get {
                return ((int)(this["VHIRESmedian_mode"]));
            }
            set {
                this["VHIRESmedian_mode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_AUTONOM {
            get {
                return ((string)(this["ESHEL_AUTONOM"]));
            }
            set {
                this["ESHEL_AUTONOM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ESHEL_AUTONBTUNG {
            get {
                return ((int)(this["ESHEL_AUTONBTUNG"]));
            }
            set {
                this["ESHEL_AUTONBTUNG"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ESHEL_AUTONBLED {
            get {
                return ((int)(this["ESHEL_AUTONBLED"]));
            }
            set {
                this["ESHEL_AUTONBLED"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ESHEL_AUTONBTHAR {
            get {
                return ((int)(this["ESHEL_AUTONBTHAR"]));
            }
            set {
                this["ESHEL_AUTONBTHAR"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ESHEL_BATCHNOM {
            get {
                return ((string)(this["ESHEL_BATCHNOM"]));
            }
            set {
                this["ESHEL_BATCHNOM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_PERORDER {
            get {
                return ((bool)(this["ESHEL_PERORDER"]));
            }
            set {
                this["ESHEL_PERORDER"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_FLAG_LED {
            get {
                return ((bool)(this["ESHEL_FLAG_LED"]));
            }
            set {
                this["ESHEL_FLAG_LED"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ESHEL_SHIFT {
            get {
                return ((double)(this["ESHEL_SHIFT"]));
            }
            set {
                this["ESHEL_SHIFT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SpectroModel {
            get {
                return ((int)(this["SpectroModel"]));
            }
            set {
                this["SpectroModel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800")]
        public int PlotTailleX {
            get {
                return ((int)(this["PlotTailleX"]));
            }
            set {
                this["PlotTailleX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int PlotTailleY {
            get {
                return ((int)(this["PlotTailleY"]));
            }
            set {
                this["PlotTailleY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800")]
        public int PlotTailleX2 {
            get {
                return ((int)(this["PlotTailleX2"]));
            }
            set {
                this["PlotTailleX2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int PlotTailleY2 {
            get {
                return ((int)(this["PlotTailleY2"]));
            }
            set {
                this["PlotTailleY2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Trans2DTroisEtoiles {
            get {
                return ((bool)(this["Trans2DTroisEtoiles"]));
            }
            set {
                this["Trans2DTroisEtoiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ESHEL_SIGMACLIPPING {
            get {
                return ((bool)(this["ESHEL_SIGMACLIPPING"]));
            }
            set {
                this["ESHEL_SIGMACLIPPING"] = value;
            }
        }
    }
}
