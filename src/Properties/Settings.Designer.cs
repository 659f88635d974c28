namespace dalsavan.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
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
    }
}
