/*
 * Reads an XML configuration file back into the main form's controls and into settings held by
 * frm_binning, frm_dispersion and frm_setup_eshel, with one routine for the general processing and
 * one for eShel. LoadXMLRoot loads the file and checks the root element's name, and shows a
 * message in the language chosen by Global.LANGUE when the name differs. Each loader then walks
 * the root's child elements once and matches each element name against its switch. It writes the
 * element's trimmed text into a control or a property. Unknown elements are ignored, and a
 * repeated element overwrites the earlier one. The object name and the processing date are
 * appended to an info text box, which is scrolled to its end after the loop.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        // ******************************
        // Lecture du fichier de config *
        // ******************************

        /// <summary>
        /// Reads a configuration file and returns its root element when it is named root; otherwise
        /// tells that the file does not suit the processing named by nom_traitement.
        /// </summary>
        private XmlElement LoadXMLRoot(string nom, string root, string nom_traitement_fr, string nom_traitement_en)
        {
            // Load throws on a missing file or on malformed XML; the exception reaches the
            // caller's catch, which shows it and returns false.
            XmlDocument doc = new XmlDocument();
            doc.Load(nom);
            // The name comparison is case-sensitive, so a file whose root is "general" is rejected
            // when "General" is expected.
            if (doc.DocumentElement == null || doc.DocumentElement.Name != root)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le fichier XML n'est pas compatible avec le traitement " + nom_traitement_fr + ".", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("The XML file is not compatible with " + nom_traitement_en + " processing.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Null tells the caller that the mismatch has already been reported; both callers
                // then return true and leave every control as it was.
                return null;
            }
            return doc.DocumentElement;
        }

        /// <summary>
        /// "NA" in the file stands for an empty field.
        /// </summary>
        private static string XMLValue(string value)
        {
            // Only the exact string "NA" becomes empty; callers trim first, so " NA " also becomes
            // empty, while "na" or an empty value passes through unchanged.
            return value == "NA" ? "" : value;
        }

        /// <summary>
        /// Fills the controls of the general processing from a configuration file written by
        /// Standard_Process (root element General). Any exception shows its text and returns false.
        /// </summary>
        private bool LoadXMLGeneral(string nom)
        {
            try
            {
                XmlElement root = LoadXMLRoot(nom, "General", "général", "general");
                // A file of the wrong kind is not an error here: the message was already shown and
                // nothing has been changed.
                if (root == null) return true;
                // Scratch target for the A0 to A4 parses; when a parse fails the property keeps
                // its previous value.
                double x;
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Skips comments, whitespace and other non-element nodes, so only elements
                    // reach the switch.
                    if (node.NodeType != XmlNodeType.Element) continue;
                    // InnerText includes the text of any nested elements; Trim removes the
                    // indentation and line breaks of a pretty-printed file.
                    string v = node.InnerText.Trim();
                    switch (node.Name)
                    {
                        case "ObjectName":
                            txtOutObjet.Text = v;
                            // Info lines are appended, not replaced, so loading two files in a row
                            // stacks both sets of lines in txtOutInfo.
                            if (Global.LANGUE == "FR")
                                txtOutInfo.Text = txtOutInfo.Text + "Objet : " + v + "\r\n";
                            else
                                txtOutInfo.Text = txtOutInfo.Text + "Object : " + v + "\r\n";
                            break;
                        case "ProcessingDate":
                            if (Global.LANGUE == "FR")
                                txtOutInfo.Text = txtOutInfo.Text + "Date du dernier traitement : " + v + "\r\n";
                            else
                                txtOutInfo.Text = txtOutInfo.Text + "Latest processing date : " + v + "\r\n";
                            break;
                        case "Path": txtPath.Text = v; break;
                        case "GenericName": txtProIn.Text = v; break;
                        case "Number": txtProNb.Text = v; break;
                        // XMLValue is applied only to optional file fields; plain fields such as
                        // Number are copied literally, so "NA" there would show as "NA".
                        case "Offset": txtProOffset.Text = XMLValue(v); break;
                        case "Dark": txtProDark.Text = XMLValue(v); break;
                        case "Flat": txtProFlat.Text = XMLValue(v); break;
                        case "Calibration":
                            // Any value other than exactly "Lateral", including an empty one,
                            // selects standard calibration.
                            if (v == "Lateral") radio_CalibLateral.Checked = true;
                            else radio_CalibStandard.Checked = true;
                            break;
                        case "ReferenceFile": txtProCalib.Text = XMLValue(v); break;
                        case "YPos": txtProPosY.Text = v; break;
                        case "PixelSize": txtProPixel.Text = v; break;
                        // The file says Yes when the frames were registered, that is when the Y
                        // position was not fixed, and Yes for the sky when it was removed.
                        case "VerticalRegistration": chkFixedY.Checked = (v != "Yes"); break;
                        // With the != test, any value other than exactly "Yes", such as "yes" or
                        // empty, checks the box; the == tests below leave their boxes unchecked
                        // for the same value.
                        case "RemoveSky": chkNoSky.Checked = (v != "Yes"); break;
                        case "WavelengthRegistration": chkRecentrer.Checked = (v == "Yes"); break;
                        case "SlantAngle": txtProSlant.Text = v; break;
                        case "TiltAngle": txtProTilt.Text = v; break;
                        case "CosmicRemoved": chkRayonsCosmiques.Checked = (v == "Yes"); break;
                        case "CosmeticFile": txtProCosme.Text = XMLValue(v); break;
                        case "ResponseFile": txtProReponse.Text = XMLValue(v); break;
                        case "AutoAtmosphericTransmission": chkTransAtmoAuto.Checked = (v == "Yes"); break;
                        case "AutoAtmosphericAirMass": chkTransAtmoAuto2.Checked = (v == "Yes"); break;
                        case "AOD": txtAOD.Text = v; break;
                        case "AtmoTrans": txtProAtmo.Text = XMLValue(v); break;
                        case "SpectralShift": txtProOffsetLambda.Text = v; break;
                        case "RadialVelocityCorrection": chkRVAuto.Checked = (v == "Yes"); break;
                        case "CalibrationMode":
                            // Inverse of the mode codes that GoTraitementGeneral gives to the
                            // combo items and to the two radio buttons.
                            int[] codes = { 0, 11, 1, 4, 9, 10, 20, 30, 31 };
                            int mode;
                            // A non-numeric value leaves all the mode controls unchanged.
                            if (!int.TryParse(v, out mode)) break;
                            // Codes 2 and 12 are tested first because they select their own radio
                            // buttons rather than a combo item.
                            if (mode == 2) radio_2400_2.Checked = true;
                            else if (mode == 12) radio_Fichier_Liste.Checked = true;
                            else
                            {
                                int index = Array.IndexOf(codes, mode);
                                // An unknown code such as 5 gives -1 and changes nothing; code 31
                                // gives index 8, which is applied only when the combo holds at
                                // least nine items.
                                if (index >= 0 && index < comboMode.Items.Count)
                                {
                                    radio_Mode.Checked = true;
                                    comboMode.SelectedIndex = index;
                                }
                            }
                            break;
                        case "WavelengthReference": txtProPosLambda.Text = v; break;
                        case "XPosReference": txtProPosX.Text = v; break;
                        case "LineCalibrationFile": txt_Fichier_Liste.Text = XMLValue(v); break;
                        case "Instrument": comboInstrument.Text = XMLValue(v); break;
                        case "Resolution": txtOutResolution.Text = v; break;
                        case "Site": comboObservatoire.Text = XMLValue(v); break;
                        case "Observer": comboObservateur.Text = XMLValue(v); break;
                        case "DeltaHour": txtProOffsetHeure.Text = v; break;
                        // The sky rows and the binning height are stored as raw strings, without
                        // any parsing or range check.
                        case "SkyY1": frm_binning.BINY1 = v; break;
                        case "SkyY2": frm_binning.BINY2 = v; break;
                        case "SkyY3": frm_binning.BINY3 = v; break;
                        case "SkyY4": frm_binning.BINY4 = v; break;
                        case "Binning": frm_binning.HAUTEUR = v; break;
                        case "OptimizedBinning": chkBinOpt.Checked = (v == "Yes"); break;
                        case "RejectionCoef": txtProCoef.Text = v; break;
                        case "NormLambda1": txtNormeLambda1.Text = v; break;
                        case "NormLambda2": txtNormeLambda2.Text = v; break;
                        case "SumMethod":
                            if (v == "Weight") radioSommePondere.Checked = true;
                            else radioSommeStandard.Checked = true;
                            break;
                        // Element names are matched literally and case-sensitively, so this
                        // spelling must stay identical to the one in the files.
                        case "InterpollationMode":
                            if (v == "Spline") radioInterpolSpline.Checked = true;
                            else radioInterpolLinear.Checked = true;
                            break;
                        // TryParse uses the current culture, so the file's decimal separator must
                        // match it; a value that does not parse leaves the coefficient unchanged.
                        case "A0": if (double.TryParse(v, out x)) frm_dispersion.A0 = x; break;
                        case "A1": if (double.TryParse(v, out x)) frm_dispersion.A1 = x; break;
                        case "A2": if (double.TryParse(v, out x)) frm_dispersion.A2 = x; break;
                        case "A3": if (double.TryParse(v, out x)) frm_dispersion.A3 = x; break;
                        case "A4": if (double.TryParse(v, out x)) frm_dispersion.A4 = x; break;
                        case "ObjectSuffix": txtSuffixeObjet.Text = XMLValue(v); break;
                        case "CalibSuffix": txtSuffixeEtalonnage.Text = XMLValue(v); break;
                        case "CalibPrefix": txtPrefixeEtalonnage.Text = XMLValue(v); break;
                        case "SmileRadius": txtProRayon.Text = v; break;
                    }
                }
                // Moving the caret to the end and scrolling brings the newly appended lines into
                // view.
                txtOutInfo.SelectionStart = txtOutInfo.TextLength;
                txtOutInfo.ScrollToCaret();
                return true;
            }
            catch (Exception ex)
            {
                // Concatenating the exception shows its type, message and stack trace; the prefix
                // is French whatever the chosen language.
                MessageBox.Show("Erreur : " + ex);
                // False is returned only when an exception occurs, such as an unreadable file or
                // malformed XML.
                return false;
            }
        }

        /// <summary>
        /// Fills the eShel controls and the eShel setup from a configuration file written by
        /// Process_eShel (root element eShel, file *_full.xml). Any exception shows its text and
        /// returns false.
        /// </summary>
        private bool LoadXMLeShel(string nom)
        {
            try
            {
                XmlElement root = LoadXMLRoot(nom, "eShel", "eShel", "eShel");
                // As in the general loader, a root of the wrong kind has already been reported and
                // leaves the controls untouched.
                if (root == null) return true;
                // Shared parse targets for the integer and real setup values; a failed parse keeps
                // the setting's previous value.
                int n;
                double x;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Element) continue;
                    string v = node.InnerText.Trim();
                    // Computed once per element for all Yes/No flags; the test is case-sensitive,
                    // so "yes" counts as not set.
                    bool oui = (v == "Yes");
                    switch (node.Name)
                    {
                        case "ObjectName":
                            txtEshelObjet.Text = v;
                            // eShel info goes to txtOutInfo17, separate from the general info box.
                            if (Global.LANGUE == "FR")
                                txtOutInfo17.Text = txtOutInfo17.Text + "Objet : " + v + "\r\n";
                            else
                                txtOutInfo17.Text = txtOutInfo17.Text + "Object : " + v + "\r\n";
                            break;
                        case "ProcessingDate":
                            if (Global.LANGUE == "FR")
                                txtOutInfo17.Text = txtOutInfo17.Text + "Date du dernier traitement : " + v + "\r\n";
                            else
                                txtOutInfo17.Text = txtOutInfo17.Text + "Latest processing date : " + v + "\r\n";
                            break;
                        // The path box is shared with the general loader, so whichever file is
                        // loaded last sets it.
                        case "Path": txtPath.Text = v; break;
                        case "Instrument": comboInstrumenteShel.Text = XMLValue(v); break;
                        case "Site": comboObservatoireeShel.Text = XMLValue(v); break;
                        case "Observer": comboObservateureShel.Text = XMLValue(v); break;
                        case "GenericName": txtEshelNom.Text = v; break;
                        case "Number": txtEshelNombre.Text = v; break;
                        case "Offset": txtEshelOffset.Text = XMLValue(v); break;
                        case "Dark": txtEshelDark.Text = XMLValue(v); break;
                        case "PRNU": txtEshelPRNU.Text = XMLValue(v); break;
                        case "Tungsten": txtEshelTUNG.Text = XMLValue(v); break;
                        case "LED": txtEshelLED.Text = XMLValue(v); break;
                        case "ThAr": txtEshelTHAR.Text = XMLValue(v); break;
                        case "CosmeticFile": txtEshelCosme.Text = XMLValue(v); break;
                        case "PerOrder": chkEshelPerOrder.Checked = oui; break;
                        case "Response": txtEshelReponse.Text = XMLValue(v); break;
                        case "AutoAtmosphericTransmission": chkAtmoAuto.Checked = oui; break;
                        case "AOD": txtEshelAOD.Text = v; break;
                        case "AtmoTrans": txtEshelAtmosphere.Text = XMLValue(v); break;
                        case "RadialVelocityCorrection": chkRVAutoeShel.Checked = oui; break;
                        case "CosmicRaysFilter": chkEshelCosmique.Checked = oui; break;
                        case "DeltaHour": txtEshelDecalage.Text = v; break;
                        case "Temperature": txtEshelTemperature.Text = v; break;
                        case "SpectralShift": txtEshelShift.Text = v; break;
                        // These interpolation radio buttons are also set by the general loader, so
                        // the last file loaded decides the choice.
                        case "InterpollationMode":
                            if (v == "Spline") radioInterpolSpline.Checked = true;
                            else radioInterpolLinear.Checked = true;
                            break;
                        case "BinOpt": chkEshelOptBin.Checked = oui; break;
                        case "MedianFilter": chkEshelMedianFilter.Checked = oui; break;
                        case "SumBefore": chkEshelSigmaClipping.Checked = oui; break;
                        case "ComputeOrderMerging": chkEshelOrderMerging.Checked = oui; break;
                        case "SmoothBlaze": chkEshelSmoothBlaze.Checked = oui; break;
                        // Setup of the spectrograph and of the extraction
                        case "AutoYPos": frm_setup_eshel.AUTO_ORDRES = oui; break;
                        case "FirstOrder": if (int.TryParse(v, out n)) frm_setup_eshel.ORDRE_START = n; break;
                        case "LastOrder": if (int.TryParse(v, out n)) frm_setup_eshel.ORDRE_END = n; break;
                        // Integer fields use int.TryParse, so a value written as "2.0" fails and
                        // leaves the previous binning in place.
                        case "Binning": if (int.TryParse(v, out n)) frm_setup_eshel.BINNING = n; break;
                        case "FindBox": if (int.TryParse(v, out n)) frm_setup_eshel.BOXSEARCH = n; break;
                        case "NbIter": if (int.TryParse(v, out n)) frm_setup_eshel.NBITERCALIB = n; break;
                        case "RefeOrderNumber": if (int.TryParse(v, out n)) frm_setup_eshel.ORDREREF = n; break;
                        case "RefOrderY": if (int.TryParse(v, out n)) frm_setup_eshel.REFY = n; break;
                        case "RefWave": if (double.TryParse(v, out x)) frm_setup_eshel.REFWAVE = x; break;
                        case "RefLineX": if (double.TryParse(v, out x)) frm_setup_eshel.REFWAVEX = x; break;
                        // The element name is matched exactly as written, so files must use this
                        // same spelling.
                        case "DetectionThreshol": if (int.TryParse(v, out n)) frm_setup_eshel.SEUIL = n; break;
                        case "Alpha": if (double.TryParse(v, out x)) frm_setup_eshel.ALPHA = x; break;
                        case "Gamma": if (double.TryParse(v, out x)) frm_setup_eshel.GAMMA = x; break;
                        // Unlike the integer setup fields, the groove value accepts a fractional
                        // number.
                        case "Groove": if (double.TryParse(v, out x)) frm_setup_eshel.NBTRAITS = x; break;
                        case "XMax": if (int.TryParse(v, out n)) frm_setup_eshel.TAILLEX = n; break;
                        case "YMax": if (int.TryParse(v, out n)) frm_setup_eshel.TAILLEY = n; break;
                        case "PixelSize": if (double.TryParse(v, out x)) frm_setup_eshel.PIXEL = x; break;
                        case "FocalLength": if (double.TryParse(v, out x)) frm_setup_eshel.FOCALE = x; break;
                        case "CosmicRay": if (int.TryParse(v, out n)) frm_setup_eshel.COSMIC_RAY = n; break;
                        // Here Resolution must parse as an integer; "12000.5" is ignored, whereas
                        // the general loader copies the same element as text.
                        case "Resolution": if (int.TryParse(v, out n)) frm_setup_eshel.RESOLUTION = n; break;
                        case "OptCoef": if (double.TryParse(v, out x)) frm_setup_eshel.OPT_COEF = x; break;
                        case "Gain": if (double.TryParse(v, out x)) frm_setup_eshel.GAIN = x; break;
                        case "RON": if (double.TryParse(v, out x)) frm_setup_eshel.RON = x; break;
                    }
                }
                // Scrolls the eShel info box to its end so the appended lines are visible.
                txtOutInfo17.SelectionStart = txtOutInfo17.TextLength;
                txtOutInfo17.ScrollToCaret();
                return true;
            }
            catch (Exception ex)
            {
                // Same handling as the general loader: the full exception text is shown and false
                // is returned.
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }
    }
}
