/*
 * Runs the general reduction of astronomical spectra from the main form. It reads and validates
 * the form's text fields, builds the working, calibration and input file paths, and checks the
 * needed FITS files before calling Spectro.Standard_Process once with every setting. Bad input
 * shows a message box in French or English and returns. Static fields on Form1 keep the previous
 * run's input name, output name, calibration name and shift, which drive three confirmation
 * prompts on the next run. After a successful reduction the matched lines and dispersion
 * coefficients are copied into the dispersion form.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;



namespace dalsavan
{
    /// <summary>
    /// fenêtre principale du traitement des spectres des étoiles et de nébuleuses
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        
        
        // -------------------------------------------------------------------------------
        // Traitement général des spectres astronomiques
        private void GoTraitementGeneral()
        {
            // The settings object is filled field by field as each input passes its check. It is
            // then handed to the reduction as one argument, next to many separate ones. Fields set
            // here include pos_y, tilt, slant, radius, lambda1, lambda2, coef_dark, path,
            // path_calib, objet, nombre, reponse_name and atmophere_name.
            STANDARD_PARAM param = new STANDARD_PARAM();
            // wide_y is copied from the form's own field as it is. Unlike the text inputs that
            // follow, it is not parsed or range-checked here.
            param.wide_y = this.wide_y;

            //  Coordonnée Y du spectre
            //
            bool test = int.TryParse(txtProPosY.Text, out param.pos_y);
            // int.TryParse rejects empty text, text made only of spaces and decimals such as
            // 120.5, so the Y position must be a whole number. A negative or very large row is not
            // rejected here.
            if( test==false )
            {
                // Every message box in this method follows the same pattern. Global.LANGUE equal
                // to FR shows the French text, and any other value, including an empty one, shows
                // the English text.
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée Y du spectre incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Spectrum Y coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Returns before the button block need no clean-up, because the Go, Stop and plot
                // buttons are still in their idle state at this point.
                return;
            }

            //  Tilt
            //
            test = double.TryParse(txtProTilt.Text, out param.tilt);
            // double.TryParse without a format provider reads the text with the current culture,
            // so the decimal separator follows the regional settings. Under a French culture 1,5
            // parses and 1.5 fails. Every double field read below behaves the same way.
            if( test==false )
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Angle de tilt incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Tilt is not is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            //  slant
            // dans le cas d'un spectre resolu avec l'effet smile on calcul un rayon !
            //
            test = double.TryParse(txtProSlant.Text, out param.slant);
            if( test==false )
            {
                // For the smile models (indices 4 and 5) the slant field holds the Y coordinate of
                // the curvature centre instead of an angle, so only the error text changes. The
                // parsed value still goes to param.slant.
                if (this.comboModel.SelectedIndex == 4 || this.comboModel.SelectedIndex == 5)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y du centre de courbure incorrect (effet smile).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Y-Coordinate of curvature center (smile effect).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // For the smile models this return also means the radius field further down is
                    // never read.
                    return;
                }
                else
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Angle de slant incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Slant is not is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }

            // dans le cas d'un spectre resolu avec l'effect smile on calcul un rayon !
            if (this.comboModel.SelectedIndex == 4 || this.comboModel.SelectedIndex == 5)
            {
                // For the smile models the radius comes from its own text field, and a parse
                // failure aborts the run. Zero or negative radii are not rejected here.
                test = double.TryParse(txtProRayon.Text, out param.radius);
                if (test == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Rayon de courbure incorrect (effet smile).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid curvature radius (smile effect).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }
            else
            {
                // Fixed radius used for every model other than indices 4 and 5.
                param.radius= 5000.0;
            }

            //  wavelengths normalisation zone
            //
            test = double.TryParse(txtNormeLambda1.Text, out param.lambda1);
            // The normalisation bounds are only checked for being numbers. Nothing here requires
            // lambda1 to be lower than lambda2, or either of them to be positive.
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Longueur d'onde 1 de la zone de normalisation incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Wavelength #1 of normalization zone is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            // Parsed into param.lambda2 with the same culture-dependent rules as the first bound.
            test = double.TryParse(txtNormeLambda2.Text, out param.lambda2);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Longueur d'onde 2 de la zone de normalisation incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Wavelength #2 of normalization zone is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            // longueur d'onde de référence de la raie d'étalonnage
            // si elle vaut 0 nm alors on ne recentre pas
            //
            double lambdaRef;
            // A reference wavelength of 0 turns off re-centring on the calibration line. The
            // lamp-file checks below test for this value.
            test = double.TryParse(txtProPosLambda.Text, out lambdaRef);
            // The reference wavelength is kept in a local rather than in param, and it goes to the
            // reduction as a separate argument. Besides the lamp-file check, the calibration-name
            // prompt further down is also skipped when this value is 0.
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La longueur d'onde de la raie d'étalonnage est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Bad spectral line calibration wavelength.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            // facteur multiplicatif
            param.coef_dark = 1d;

            //  entree/sortie
            //
            string path = txtPath.Text.Trim();
            // An empty path is rejected here, so the Substring on the last character below never
            // runs on an empty string.
            if ( path=="" )
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("The working directory path is not given.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // An empty working directory stops the run before any file path is built from it.
                return;
            }

            // Adds a trailing backslash so that file names can be appended directly. Example:
            // C:\obs becomes C:\obs\.
            if ( path.Substring(path.Length-1,1)!="\\" ) { path = path + "\\"; }
            // param.path always ends with a backslash, so anything that receives param can append
            // file names without adding a separator.
            param.path = path;

            string path_calib;
            // Calibration frames are taken from a calib subfolder when one exists. Otherwise they
            // come from the working directory itself.
            if ( Directory.Exists(path+"calib")==true ) { path_calib = path + "calib\\"; } else { path_calib = path; }
            // Example: with path C:\obs\ the test is on C:\obs\calib. When that folder exists, the
            // cosmetic, offset, dark, flat and line-list names are joined to it. The lamp,
            // response and atmospheric files are still looked up in the working directory.
            param.path_calib = path_calib;

            string assoc;
            // An empty field yields an empty string. Offset, dark and flat follow the same rule,
            // so later code can treat "" as "not used".
            if (txtProCosme.Text.Trim().Length != 0)
            {
                // Unlike the offset, dark and flat frames, this file is never checked for
                // existence in this method. Only its full path is passed to the reduction.
                assoc = path_calib + txtProCosme.Text.Trim();
            }
            else
            {
                assoc = "";
            }

            // The input is a prefix. Frame numbers and the .fits extension are appended later.
            string In = path + txtProIn.Text.Trim();

            // Out is only the object name, not a path. It is stored as param.objet and is also
            // passed to the reduction as its own argument.
            string Out = txtOutObjet.Text.Trim();
            // Length is tested after Trim, so a name made only of spaces counts as missing.
            if ( Out.Length==0 )
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le nom de l'objet (sortie) n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Name of object (output) is not given.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                return;
            }
            param.objet = Out;



            //  Verification de la coherence entre le nom de l'objet
            //  et le nom de sortie du spectre final
            //
            if ( this.chkCoherenceNoms.Checked==true
                && dalsavan.Form1.g_TraitementFlag==true
                && txtProIn.Text.Trim().ToLower()!=dalsavan.Form1.g_NomIn
                && Out.ToLower()==dalsavan.Form1.g_NomOut )
            {
                // The prompt needs four conditions: the coherence box is checked, g_TraitementFlag
                // records a previous run, the input prefix differs from the previous one, and the
                // output name equals the previous one. Both names are compared in lower case.
                // Example: the last run used input vega and output vega. Now input deneb with
                // output Vega raises the question, because the object changed but the output name
                // did not.
                DialogResult test2;
                if (Global.LANGUE == "FR")
                {
                    test2 = MessageBox.Show("Etes vous sur de la cohérence entre nom de l'objet traité ("
                        + txtProIn.Text.Trim() + ") et le nom du spectre de sortie final (" + Out + ").",
                        Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    test2 = MessageBox.Show("Are you sure of coherence between input object name ("
                        + txtProIn.Text.Trim() + ") and final output object name (" + Out + ").",
                        Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                }
                // Answering No returns before the static fields are updated, so the previous run's
                // names stay as the reference for the next attempt. Yes simply continues.
                if (test2 == DialogResult.No)
                {
                    return;
                }
            }

            //  fichier image d'étalonnage spectral
            //
            string calib = path + txtProCalib.Text.Trim();

            //  Verification de la coherence entre le nom l'image d'étalonnage
            //  et le nom de l'image d'observation
            //
            if (this.chkCoherenceNoms.Checked == true
                && this.chkEtalonnageSpectral.Checked == true
                && lambdaRef != 0
                && comboModel.SelectedIndex != 3
                && dalsavan.Form1.g_TraitementFlag == true
                && txtProIn.Text.Trim().ToLower() != dalsavan.Form1.g_NomIn
                && txtProCalib.Text.Trim().ToLower() == dalsavan.Form1.g_NomCalib)
            {
                // The lamp image gets the same kind of check. It asks only when the name check and
                // spectral calibration are on, the reference wavelength is not 0 and the model
                // index is not 3. A previous run must exist, the input prefix must have changed,
                // and the calibration name must equal last time's, compared in lower case.
                DialogResult test2;
                if (Global.LANGUE == "FR")
                {
                    test2 = MessageBox.Show("Etes vous sur de la cohérence entre nom de l'objet traité ("
                        + txtProIn.Text.Trim() + ") et le nom de l'image du spectre d'étalonnage ("
                        + txtProCalib.Text.Trim() + ").",
                        Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                } else
                {
                    test2 = MessageBox.Show("Are you sure of coherence between input object name ("
                        + txtProIn.Text.Trim() + ") and spectral calibration image name ("
                        + txtProCalib.Text.Trim() + ").",
                        Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                // As with the first prompt, No leaves the static reference values unchanged for
                // the next run.
                if (test2 == DialogResult.No)
                {
                    return;
                }
            }

            // Décalage spectral
            double shift;
            // The spectral shift uses its own result flag with the same culture-dependent parsing.
            // Any number is accepted, including negative ones.
            bool testShift = double.TryParse(txtProOffsetLambda.Text, out shift);
            if (testShift == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Décalage spectral incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Spectral shift is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            // Verification de la coherence entre l'objet et le décalage spectral
            //
            if (chkCoherenceNoms.Checked == true
                && shift != 0
                && dalsavan.Form1.g_TraitementFlag == true
                && txtProIn.Text.Trim().ToLower() != dalsavan.Form1.g_NomIn
                && (int)(1000 * shift) == (int)(1000 * dalsavan.Form1.g_shift))
            {
                // The values are scaled by 1000 and truncated to int, so shifts that agree to the
                // thousandth count as equal. Example: 1.2345 and a previous 1.2341 both give 1234
                // and raise the question when the input prefix changed. A shift of 0 never asks.
                DialogResult test2;
                if (Global.LANGUE == "FR")
                {
                    test2 = MessageBox.Show("Etes vous sur de la valeur du décalage spectral appliqué ("
                        + shift.ToString() + " A).",
                        Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                } else
                {
                    test2 = MessageBox.Show("Are you sure of the applied spectral shift ("
                        + shift.ToString() + " A).",
                        Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (test2 == DialogResult.No)
                {
                    return;
                }
            }
            // The values of this run are stored for the coherence checks of the next run. They are
            // saved before the remaining input and file checks, so a run that aborts further down
            // still counts as the previous run.
            dalsavan.Form1.g_shift = shift;
            // Names are stored trimmed and lower-cased, the same way the three checks above build
            // their comparisons, so Vega and vega count as the same name.
            dalsavan.Form1.g_NomIn = txtProIn.Text.Trim().ToLower();
            dalsavan.Form1.g_NomOut = Out.Trim().ToLower();
            dalsavan.Form1.g_NomCalib = txtProCalib.Text.Trim().ToLower();
            // While g_TraitementFlag is false, none of the three prompts above can appear. Setting
            // it here arms them for the following run.
            dalsavan.Form1.g_TraitementFlag = true;

            // réponse instrumentale
            param.reponse_name = txtProReponse.Text.Trim();

            // correction atmosphérique
            param.atmophere_name = txtProAtmo.Text.Trim();


            // The instrument, observatory and observer texts are taken trimmed from the combo
            // boxes, whether typed or selected, with no check. Empty text is passed to the
            // reduction as it is.
            string Instrument = comboInstrument.Text.Trim();
            string Observatoire = comboObservatoire.Text.Trim();
            string Observateur = comboObservateur.Text.Trim();


            //  Resolution
            //
            string Resol = this.txtOutResolution.Text.Trim();

            //  Time offset
            //
            double t0;
            try
            {
                // Unlike the other fields, this one uses Parse and catches the exception. Any
                // parse failure, including empty text, aborts the run.
                t0 = Double.Parse(this.txtProOffsetHeure.Text);
            }
            catch (Exception )
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La valeur du décalage de l'heure est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Incorrect hour shift value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            //  Mode
            //
            int mode = 0;

            // Maps the combo index to the internal mode code. Any other index, including -1 for no
            // selection, leaves mode 0. Besides this mapping, the radio buttons select 2 or 12.
            // Mode 12 (line list file) is the only mode whose line count is not fixed.
            if (radio_Mode.Checked == true)
            {
                // Example: comboMode index 3 gives mode 4, and index 6 gives mode 20. The codes
                // are not in index order, so inserting an entry in the combo box shifts every
                // later mapping, and the branches that test mode codes would then see different
                // settings.
                int index = this.comboMode.SelectedIndex;
                if (index == 0) { mode = 0; }
                else if (index == 1) { mode = 11; }
                else if (index == 2) { mode = 1; }
                else if (index == 3) { mode = 4; }
                else if (index == 4) { mode = 9; }
                else if (index == 5) { mode = 10; }
                else if (index == 6) { mode = 20; }
                else if (index == 7) { mode = 30; }
                else if (index == 8) { mode = 31; }
            }
            else if (radio_2400_2.Checked == true)
            {
                // Mode 2 is one of the two modes that take the dispersion coefficients from
                // frm_dispersion before the reduction, instead of starting from zero.
                mode = 2;
            }
            else if (radio_Fichier_Liste.Checked == true)
            {
                mode = 12;
            }


            // The .lst path is always built and is passed to the reduction. It is checked on disk
            // only for mode 12.
            string lstfile = path_calib + txt_Fichier_Liste.Text.Trim() + ".lst";
            // Example: with path_calib C:\obs\calib\ and list name lines, the file tested is
            // C:\obs\calib\lines.lst. An empty list name gives C:\obs\calib\.lst, which is checked
            // the same way.
            if (mode == 12)
            {
                if (System.IO.File.Exists(lstfile) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier de longueurs d'onde " + lstfile + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("The wavelength file " + lstfile + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // This path restores only two buttons, because the others have not been
                    // disabled yet at this point.
                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    return;
                }
            }

            //  Contrôle des options.
            //
            int fixedy = 0;
            // The reduction takes this option as an integer flag, 1 when checked.
            if (chkFixedY.Checked == true) { fixedy = 1; }
            // These are plain copies of the checkboxes. The reduction receives cosmics and nosky
            // as bool values but receives the fixed-Y option as the int flag set just above.
            bool cosmics;
            if (chkRayonsCosmiques.Checked == true) { cosmics = true; } else { cosmics = false; }
            bool nosky;
            if (chkNoSky.Checked == true) { nosky = true; } else { nosky = false; }
            string offset;

            // The offset path is kept without an extension. The existence check further down tests
            // offset with Global.FITS appended.
            if (txtProOffset.Text.Trim().Length != 0)
            {
                offset = path_calib + txtProOffset.Text.Trim();
            }
            else
            {
                offset = "";
            }

            string dark;
            // The dark frame follows the same rule: empty text gives an empty string, and
            // otherwise path_calib plus the name, checked later with Global.FITS appended.
            if (txtProDark.Text.Trim().Length != 0)
            {
                dark = path_calib + txtProDark.Text.Trim();
            }
            else
            {
                dark = "";
            }

            string flat;
            if (txtProFlat.Text.Trim().Length != 0)
            {
                flat = path_calib + txtProFlat.Text.Trim();

                // The flat is searched for first in the calibration folder, then in the working
                // directory. The existence check further down tests whichever path was kept, so a
                // flat missing from both places is reported with the working-directory path.
                string temp = flat + Global.FITS;
                // Example: with calibration folder C:\obs\calib\ and flat name flat1, the test is
                // on C:\obs\calib\flat1 plus Global.FITS. If that file is missing, flat becomes
                // C:\obs\flat1.
                if (File.Exists(temp) == false)
                {
                    flat = path + txtProFlat.Text.Trim();
                }
            }
            else
            {
                flat = "";
            }

            string atmos_path;
            if (mode == 5) { atmos_path = ""; } else { atmos_path = ""; }

            // binning in 'y' ?
            //
            int binning = 1;

            // Each of these options is assigned from a checkbox or a text field below, or the
            // method returns first, so they are definitely assigned when the reduction is called.
            bool saturation;
            bool ad;
            double AOD;
            bool auto_heliocentric;
            double long_obs;
            double lat_obs;
            double elevation_obs;
            int nombre;
            // auto_heliocentric, ad and saturation mirror three checkboxes. ad also decides below
            // whether an AOD value is required and whether the atmospheric transmission file is
            // checked on disk.
            if (chkRVAuto.Checked == true) { auto_heliocentric = true; } else { auto_heliocentric = false; }
            if (chkTransAtmoAuto.Checked == true) { ad = true; } else { ad = false; }
            if (chkTransAtmoAuto2.Checked == true) { saturation = true; } else { saturation = false; }
            // An empty longitude, latitude or elevation field means 0.0. Only non-empty text that
            // fails to parse is rejected.
            if (txtHelioLongitude.Text.Trim() == "") { long_obs = 0.0; }
            else
            {
                // Parsed with the current culture like the other doubles, with no range check. A
                // longitude of 400 or a latitude of -120 passes here.
                test = double.TryParse(txtHelioLongitude.Text, out long_obs);
                if (test == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("La longitude de l'observatoire est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid observatory longitude.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }
            if (txtHelioLatitude.Text.Trim() == "") { lat_obs = 0.0; }
            else
            {
                test = double.TryParse(txtHelioLatitude.Text, out lat_obs);
                if (test == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("La latitude de l'observatoire est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid observatory latitude.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }
            if (txtHelioAltitude.Text.Trim() == "") { elevation_obs = 0.0; }
            else
            {
                // Elevation follows the same rule as longitude and latitude: empty text means 0.0,
                // and only unreadable text aborts.
                test = double.TryParse(txtHelioAltitude.Text, out elevation_obs);
                if (test == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("L'altitude de l'observatoire est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid observatory elevation.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }

            //  Controle des valeurs numeriques entrees par l'utilisateur
            //
            test = int.TryParse(txtProNb.Text, out nombre);
            // nombre is the frame count of the series. Zero or a negative number is accepted here,
            // and it selects a single unnumbered input file in the checks that follow the button
            // block.
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le nombre d'images à traiter est incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("The number of images to process is unvalid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            param.nombre = nombre;

            // AOD is preset before both branches. When automatic transmission is off, any readable
            // number in the field, not only 0, is still passed on to the reduction.
            AOD = 0.0;
            // An AOD value is mandatory only with automatic atmospheric transmission. Otherwise
            // unreadable text silently becomes 0.
            if (ad == true)
            {
                // With automatic transmission on, the text must parse. Any number, including 0 or
                // a negative value, is accepted.
                test = double.TryParse(txtAOD.Text, out AOD);
                if (test == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("AOD incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid AOD.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }
            else
            {
                test = double.TryParse(txtAOD.Text, out AOD);
                if (test == false)
                {
                    AOD = 0.0;
                }
            }

            //  Début du traitement
            //

            StopPgm = false;
            // From here on the Go and plot buttons are disabled and Stop is enabled. Every later
            // exit must re-enable the same five buttons, or the form stays locked.
            btnGoPro.Enabled = false;
            // Stop becomes clickable only now. The StopPgm reset just above clears any request
            // left from an earlier run, since the flag is only read after this point.
            btnStopPro.Enabled = true;
            btnGeneralImage.Enabled = false;
            btnGeneralProfil.Enabled = false;
            btnGoPlot.Enabled = false;


            // Control existence des fichiers
            // 
            for (int i = 1; i <= nombre; i++)
            {
                string fichier;

                // Frames are numbered from 1, and the index is appended as plain text without
                // padding. With nombre 3 the files are prefix1, prefix2 and prefix3 followed by
                // Global.FITS, so a file named prefix01 would not be found.
                fichier = path + txtProIn.Text.Trim() +
                          i.ToString() + Global.FITS;

                // The loop stops at the first missing frame, so only that one is reported, and the
                // later frames are not examined.
                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier " + fichier
                                  + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("The file " + fichier
                                  + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;
                    return;
                }
            }

            // When nombre is 0 or negative, the loop above runs zero times. This block then checks
            // the single file named by the prefix alone.
            if (nombre < 1)
            {
                string fichier;

                fichier = path + txtProIn.Text.Trim()
                          + Global.FITS;

                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier " + fichier
                                  + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("The file " + fichier
                                  + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;
                    return;
                }
            }

            // Gives the Stop button a chance to set StopPgm. The flag is polled only at this point
            // and after the calibration file checks, never during the reduction itself.
            Application.DoEvents();
            // StopPgm is never set to true in this method. It can only change while DoEvents
            // processes pending window messages, such as a click on Stop.
            if (StopPgm == true)
            {
                if (Global.LANGUE == "FR")
                {
                    txtOutInfo.Text = txtOutInfo.Text + "Arrêt utilisateur.\r\n";
                }
                else
                {
                    txtOutInfo.Text = txtOutInfo.Text + "User stop.\r\n";
                }
                // Moves the caret to the end so the log box scrolls to the new message.
                txtOutInfo.SelectionStart = txtOutInfo.TextLength;
                txtOutInfo.ScrollToCaret();
                // A further DoEvents lets the log box repaint before the method returns.
                Application.DoEvents();
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            /*
            *       Controle de l'existence des fichiers optionnels de calibrations
            *       Pas de dark optimise
            */

            if (txtProOffset.Text.Trim().Length != 0)
            {
                // Existence is checked only when a name was typed. An empty field means no offset
                // frame, and the empty string set earlier is passed on.
                string fichier = offset + Global.FITS;

                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier d'offset " + fichier
                                  + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Offset file " + fichier
                                  + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;

                    return;
                }
            }

            if (txtProDark.Text.Trim().Length != 0)
            {
                // The dark frame is tested only at the calibration-folder path built earlier. It
                // has no fallback to the working directory, unlike the flat.
                string fichier = dark + Global.FITS;

                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier de dark " + fichier
                                  + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Dark file " + fichier
                                  + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;

                    return;
                }
            }

            if (txtProFlat.Text.Trim().Length != 0)
            {
                // flat already holds either the calibration-folder path or the working-directory
                // fallback chosen earlier, so only one location is tested here.
                string fichier = flat + Global.FITS;

                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier flat-field " + fichier
                                  + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Flat-field file " + fichier
                                  + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;

                    return;
                }
            }

            // The instrumental response and atmospheric files are searched for in the working
            // directory, not in the calib folder.
            if (txtProReponse.Text.Trim().Length != 0)
            {
                // Example: with path C:\obs\ and response name resp, the file tested is
                // C:\obs\resp plus Global.FITS. param.reponse_name carries only the typed name,
                // not this full path.
                string fichier = path + txtProReponse.Text.Trim() + Global.FITS;

                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier de réponse instrumentale " + fichier
                                  + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Instrumental response file " + fichier
                                  + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;
                    return;
                }
            }


            // A transmission file is required only when automatic atmospheric transmission is off
            // and a name was given.
            if (ad == false && txtProAtmo.Text.Trim() != "")
            {
                // With automatic transmission on, a typed file name is neither checked nor
                // blocked. It still reaches the reduction through param.atmophere_name.
                string fichier = path + txtProAtmo.Text.Trim() + Global.FITS;

                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier de transmission atmosphérique  " + fichier
                                  + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Atmospheric transmission file " + fichier
                                  + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;
                    return;
                }
            }

            
            // The stop handling matches the earlier poll, now that the optional calibration files
            // have been checked.
            Application.DoEvents();

            if (StopPgm == true)
            {
                if (Global.LANGUE == "FR")
                {
                    txtOutInfo.Text = txtOutInfo.Text + "Arrêt utilisateur.\r\n";
                } else
                {
                    txtOutInfo.Text = txtOutInfo.Text + "User stop.\r\n";
                }
                txtOutInfo.SelectionStart = txtOutInfo.TextLength;
                txtOutInfo.ScrollToCaret();
                Application.DoEvents();
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Fichier de log
            //
            string log_file = "";

            //  Longueur d'onde de la raie d'etalonnage
            //  Coordonnee X de la raie d'etalonnage
            double x01;
            // log_file starts empty and is filled by the reduction through its ref argument. At
            // the end it is written to txtLoadNameNorm. x01, the X coordinate of the reference
            // line, must parse even when spectral calibration is off.
            test = double.TryParse(txtProPosX.Text, out x01);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La valeur de la coordonnée X de la raie d'étalonnage de référence est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("The X coordinate value of reference line is not correct.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Coef de rejection
            //
            double Rejection;
            // The rejection coefficient for optimal binning must be a number even when the
            // optimal-binning box is unchecked.
            test = double.TryParse(txtProCoef.Text, out Rejection);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La valeur du coefficient de rejection du binning optimé est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Wrong rejection coefficient for optimal binning.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  RON
            double RON;
            // RON and gain come from setup fields and are only checked for being numbers. Zero or
            // negative values pass.
            test = double.TryParse(this.txtSetupRON.Text, out RON);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La valeur du RON est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Wrong RON value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Gain
            double gain;
            test = double.TryParse(this.txtSetupGain.Text, out gain);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La valeur du gain caméra est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Wrong camera gain value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Lambda1
            double parameter_lambda1;
            // L1 and L2 for re-centring are read as two separate numbers. Nothing checks that they
            // form an ordered range.
            test = double.TryParse(txtProLambda1.Text, out parameter_lambda1);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Valeur de la longueur d'onde L1 de recentrage incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Wrong L1 register wavelength value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Lambda2
            double parameter_lambda2;
            test = double.TryParse(txtProLambda2.Text, out parameter_lambda2);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Valeur de la longueur d'onde L2 de recentrage incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Wrong L2 register wavelength value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Continuum ?
            bool continu;
            // Model 3 is treated as continuum. Model 4 is also continuum, except with the last
            // mode entry (index 8, code 31). In continuum mode the lamp file is not required.
            if (comboModel.SelectedIndex == 3 || ( comboModel.SelectedIndex == 4 && this.comboMode.SelectedIndex!=8) )
            {
                // Example: model 4 with mode entry 2 gives continuum true. Model 4 with mode entry
                // 8 gives false and so still requires the lamp file. Model 5, the other smile
                // model, is never continuum.
                continu = true;
            }
            else
            {
                continu = false;
            }

            // emission line ?
            bool emission;
            // The flag passed to the reduction is the inverse of the checkbox: emission is true
            // when the box is unchecked.
            if (chkEmissionLine.Checked == true) { emission = false; } else { emission = true; }

            //  Controle de l'existence des fichiers auxiliaires
            //
            if (chkEtalonnageSpectral.Checked == true
                && lambdaRef != 0.0
                && continu == false
                && radio_CalibStandard.Checked == true)
            {
                // The lamp file is looked up in the working directory, unlike the offset, dark and
                // flat frames.
                string fichier = path + txtProCalib.Text.Trim()
                    + Global.FITS;

                // The lamp is checked only for standard calibration with a non-zero reference
                // wavelength and a non-continuum model. With the other calibration type the lamp
                // path is not checked here, but it is still passed to the reduction as calib.
                if (File.Exists(fichier) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier du spectre de la lampe d'étalonnage " + fichier
                            + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Calibration lamp spectral file " + fichier
                            + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;
                    return;
                }
            }

            //  Autres variables internes
            //
            double scientific_signal_noise = 0.0;
            // A new reduction engine is created for each run, so no state carries over between
            // runs through it.
            Spectro sp = new Spectro();
            // kp_y is used only to derive the default sky rows below. The values actually passed
            // to the reduction are sky1 and sky2.
            int kp_y;
            int sky1;
            int sky2;
            IMAGE buf;
            // IMAGE is a struct here. Each field is assigned because C# requires a local struct to
            // be fully assigned before it is passed by ref.
            buf.pic = null;
            buf.date = null;
            buf.imax = 0;
            buf.jmax = 0;
            buf.jd = 0.0;
            buf.exposure = 0.0;
            // Neutral default levels set before the header read. The header read receives buf by
            // ref and may overwrite them.
            buf.sh = 4095;
            buf.sb = 0;

            //  Lecture de l'image de l'objet
            //
            string fichier0;

            // With nombre below 1 the input is a single file with no index, InName.fits. Otherwise
            // the series starts at InName1.fits.
            if (nombre < 1)
            {
                fichier0 = In + Global.FITS;
            }
            else
            {
                fichier0 = In + "1"
                           + Global.FITS;
            }

            // A FileIO instance is created just for the header read below.
            FileIO file_manager = new FileIO();


            // Only the header of the first frame is read here, to get the image size. Frame 1
            // stands for the whole series, so every frame is assumed to have the same dimensions.
            if (file_manager.readFitsHeader(fichier0, ref  buf) == false)
            {
                // A failed header read only restores the buttons, with no message from this
                // method. The static reference names stored earlier stay updated for the next run.
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            // Default object row and sky rows come from the image height read from the first
            // frame's header, using integer division. With imax = 500: kp_y = 250, sky1 = 200,
            // sky2 = 300. These are computed only after the header read succeeds, because imax is
            // 0 before it.
            kp_y = (int)(buf.imax / 2);
            // With imax below 10, imax / 10 is 0, so both sky rows equal kp_y. Example: imax = 8
            // gives kp_y = 4, sky1 = 4 and sky2 = 4.
            sky1 = kp_y - (int)(buf.imax / 10);
            sky2 = kp_y + (int)(buf.imax / 10);

            //  Parametres de calibration
            //
            double a0, a1, a2, a3, a4;
            // For every mode other than 2 and 5, the coefficients enter the reduction as zeros and
            // come back through their ref arguments.
            a0 = 0.0;
            a1 = 0.0;
            a2 = 0.0;
            a3 = 0.0;
            a4 = 0.0;
            // Modes 2 and 5 reuse the dispersion coefficients already held by the dispersion form
            // instead of fitting new ones. If reading them throws, processing stops silently with
            // the buttons restored.
            if (mode == 2 || mode == 5)
            {
                try
                {
                    // These are the same properties this method writes after a successful
                    // calibration, so modes 2 and 5 take up the last coefficients held by the
                    // dispersion form.
                    a0 = frm_dispersion.A0;
                    a1 = frm_dispersion.A1;
                    a2 = frm_dispersion.A2;
                    a3 = frm_dispersion.A3;
                    a4 = frm_dispersion.A4;
                }
                catch (Exception)
                {
                    btnGoPro.Enabled = true;
                    btnStopPro.Enabled = false;
                    btnGeneralImage.Enabled = true;
                    btnGeneralProfil.Enabled = true;
                    btnGoPlot.Enabled = true;
                    return;
                }
            }

            // Coordonnées de la zone ciel
            //
            int cel_y1;
            // The sky zone bounds and the binning height are kept as text by the binning form, so
            // they are parsed and checked here on every run.
            test = int.TryParse(frm_binning.BINY1, out cel_y1);
            // BINY1 to BINY4 and HAUTEUR are strings on frm_binning. They are parsed with
            // int.TryParse, so decimals there are rejected just like text.
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée de zone ciel Yinf1 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Sky zone Yinf1 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }
            int cel_y2;
            // The second lower-zone bound is parsed the same way. Its order against Yinf1 is
            // checked only once both have parsed.
            test = int.TryParse(frm_binning.BINY2, out cel_y2);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée de zone ciel Yinf2 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Sky zone Yinf2 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }
            // The lower sky zone must satisfy cel_y2 < cel_y1. Equal values are rejected as well.
            if (cel_y2 >= cel_y1)
            {
                // Example: Yinf1 = 40 with Yinf2 = 20 passes. Yinf1 = 20 with Yinf2 = 40, or both
                // equal to 30, stops here.
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée de zone ciel Yinf1 inférieure à Yinf2.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Sky zone Yinf1 coordinate is inferior to Yinf2 coordinate.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            int cel_y3;
            // The upper sky zone bounds are parsed the same way as the lower ones.
            test = int.TryParse(frm_binning.BINY3, out cel_y3);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée de zone ciel Ysup1 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Sky zone Ysup1 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            int cel_y4;
            test = int.TryParse(frm_binning.BINY4, out cel_y4);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée de zone ciel Ysup2 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else
                {
                    MessageBox.Show("Sky zone Ysup2 coordinate is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            // The upper sky zone needs cel_y3 strictly below cel_y4. Equal values are rejected.
            if (cel_y3 >= cel_y4)
            {
                // Example: Ysup1 = 60 with Ysup2 = 80 passes, and Ysup1 = 80 with Ysup2 = 60
                // stops. Each zone is checked only within itself, not against the other zone or
                // the image height.
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coordonnée de zone ciel Ysup1 supérieure à Ysup2.", 
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Sky zone Ysup1 coordinate is superior to Ysup2 coordinate.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            // Hauteur du binning
            //
            int hauteur;
            // The binning height only has to be an integer. Zero or negative values are not
            // rejected here.
            test = int.TryParse(frm_binning.HAUTEUR, out hauteur);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Hauteur de Binning incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Binnning height is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Pixel size
            //
            double pixel_size;
            // The pixel size is passed to the reduction as a separate argument, not through param,
            // and any readable number is accepted.
            test = double.TryParse(txtProPixel.Text, out pixel_size);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Valeur de la taille pixel incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                } else
                {
                    MessageBox.Show("Pixel size value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            // This coefficient is required even when cosmic-ray filtering is off.
            double coef_cosmic;
            test = double.TryParse(this.txtForceCosmique.Text, out coef_cosmic);
            if (test == false)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coefficient du filtre rayons cosmique invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Invalid cosmic rays filter coefficient.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            //  Binning optimal
            bool opt_bin;
            if (this.chkBinOpt.Checked == true) { opt_bin = true; } else { opt_bin = false; }

            // Etalonnage spectral
            bool linecalib;
            // linecalib is passed to the reduction, and after the call it also decides whether the
            // results are copied into the dispersion form and whether the DAT radio is forced on.
            if (this.chkEtalonnageSpectral.Checked == true) { linecalib = true; } else { linecalib = false; }

            // Type d'etalonnage
            bool standard;
            // standard set to false means the other calibration radio is selected. That skips the
            // lamp existence check, and the value is passed on as a flag.
            if (this.radio_CalibStandard.Checked == true) { standard = true; } else { standard = false; }

            // table LdO --> position
            //
            double[] ldo = new double[1];
            // Both arrays start with one element only as placeholders. The reduction replaces them
            // through ref, and the new length of ldo picks the copy-back branch. p_ldo is read at
            // the same indices, so it must be at least as long as ldo.
            double[] p_ldo = new double[1];

            // Set by the reduction when it wrote the temporary output file. It selects the DAT or
            // FITS radio after the run.
            bool IsTempoFileOK = false;
            // The object suffix, calibration suffix and calibration prefix are passed as trimmed
            // text, and empty text is allowed for each.
            string nomXp = this.txtSuffixeObjet.Text.Trim();
            string nomXc = this.txtSuffixeEtalonnage.Text.Trim();
            string nomXpc = this.txtPrefixeEtalonnage.Text.Trim();
            // The raw model index is passed on as the sub-model. Its values must match the indices
            // tested above (3 for continuum, 4 and 5 for smile).
            int subModel = this.comboModel.SelectedIndex;

            string Htime;
            string Hmn;
            string Hsc;
            string Hdeg;
            string Hminu;
            string Hsec;
            
            // Heliocentric time and angle fields are passed as trimmed text. Their parsing happens
            // inside the reduction.
            Htime = this.txtHelioHeure.Text.Trim();
            Hmn = this.txtHelioMinute.Text.Trim();
            Hsc = this.txtHelioSeconde.Text.Trim();
            Hdeg = this.txtHelioDeg.Text.Trim();
            Hminu = this.txtHelioMin.Text.Trim();
            Hsec = this.txtHelioSec.Text.Trim();



            // Runs the whole reduction in one call. On success it fills the ref arguments: Resol,
            // a0 to a4, log_file, the header, the matched wavelengths ldo with their pixel
            // positions p_ldo, and IsTempoFileOK. When it returns false, the only step left here
            // is to restore the five buttons disabled before processing, so the dispersion form
            // keeps its previous values.
            if (sp.Standard_Process(path, In, offset, dark, flat, calib, atmos_path, assoc, pixel_size,
                            lambdaRef, x01, shift, sky1, sky2, param, Out, Instrument,
                            Observatoire, Observateur, ref Resol, t0, mode, fixedy, nosky, binning,
                            ref  a0, ref  a1, ref  a2, ref  a3, ref  a4, ref log_file, ref header_2D_courant, flag_crop,
                            cosmics, coef_cosmic, cel_y1, cel_y2, cel_y3, cel_y4, hauteur, opt_bin, scientific_signal_noise,
                            Rejection, RON, gain, linecalib, radioInterpolSpline.Checked,
                            radioSommePondere.Checked, ad, saturation, AOD, auto_heliocentric,
                            long_obs, lat_obs, elevation_obs, chkRecentrer.Checked, ref ldo, ref p_ldo, lstfile,
                            standard, radioTempoFileYes.Checked, ref IsTempoFileOK, continu, emission, chkAddObserverName.Checked,
                            nomXp, nomXc, nomXpc, subModel, Htime, Hmn, Hsc, Hdeg, Hminu, Hsec,
                            parameter_lambda1, parameter_lambda2, txtOutInfo)
            == false)
            {
                btnGoPro.Enabled = true;
                btnStopPro.Enabled = false;
                btnGeneralImage.Enabled = true;
                btnGeneralProfil.Enabled = true;
                btnGoPlot.Enabled = true;
                return;
            }

            // Writes back the resolution string, which the reduction may replace through its ref
            // argument.
            this.txtOutResolution.Text = Resol;
            // The output format radio follows what the reduction reports: DAT when it wrote the
            // temporary file, FITS otherwise.
            if (IsTempoFileOK == true) { this.radio_DAT.Checked = true; }
            else { this.radio_FITS.Checked = true; }

            //  Recopie les valeurs des Lambda et des A si l'etalonnage a ete fait
            //
            if (linecalib==true)
            {
                // The offset is always zero here, so each Pos value is the fitted pixel position
                // unchanged.
                double echelle = 0.0;

                // The number of matched lines returned in ldo picks the branch. Each fixed mode
                // expects its own count: mode 0 expects 6, mode 1 expects 3, mode 4 expects 4.
                // Mode 12 reads its lines from the .lst file and accepts any count handled below,
                // up to 13. Every slot past the matched count is cleared to "" and 0.0, so lines
                // left in the dispersion form by an earlier run never mix with the new fit.
                if ( (mode==0 || mode==12) && ldo.Length==6)
                {
                    // ToString(".000") keeps three decimals and drops a leading zero, using the
                    // current culture's separator. For example, 6562.8 becomes 6562.800 and 0.5
                    // becomes .500. Wavelengths are stored as text and positions as numbers.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = "";
                    frm_dispersion.Pos7 = 0.0;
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
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if ((mode == 1 || mode == 12) && ldo.Length == 3)
                {
                    // Three matched lines fill slots 1 to 3, and slots 4 to 13 are cleared. For
                    // mode 12 this branch is reached only when the list yielded exactly three
                    // lines.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = "";
                    frm_dispersion.Pos4 = 0.0;
                    frm_dispersion.Lambda5 = "";
                    frm_dispersion.Pos5 = 0.0;
                    frm_dispersion.Lambda6 = "";
                    frm_dispersion.Pos6 = 0.0;
                    frm_dispersion.Lambda7 = "";
                    frm_dispersion.Pos7 = 0.0;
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
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if ((mode == 4 || mode == 12) && ldo.Length == 4)
                {
                    // Four matched lines fill slots 1 to 4, and the rest are cleared along with
                    // the new coefficients being written.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = "";
                    frm_dispersion.Pos5 = 0.0;
                    frm_dispersion.Lambda6 = "";
                    frm_dispersion.Pos6 = 0.0;
                    frm_dispersion.Lambda7 = "";
                    frm_dispersion.Pos7 = 0.0;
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
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if ((mode == 11 || mode == 12) && ldo.Length == 2)
                {
                    // Two lines is the smallest count any branch accepts. Mode 11 expects exactly
                    // this count.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = "";
                    frm_dispersion.Pos3 = 0.0;
                    frm_dispersion.Lambda4 = "";
                    frm_dispersion.Pos4 = 0.0;
                    frm_dispersion.Lambda5 = "";
                    frm_dispersion.Pos5 = 0.0;
                    frm_dispersion.Lambda6 = "";
                    frm_dispersion.Pos6 = 0.0;
                    frm_dispersion.Lambda7 = "";
                    frm_dispersion.Pos7 = 0.0;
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
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if ( mode==12 && ldo.Length==5 )
                {
                    // Five lines can only come from mode 12, because no fixed mode produces this
                    // count.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = "";
                    frm_dispersion.Pos6 = 0.0;
                    frm_dispersion.Lambda7 = "";
                    frm_dispersion.Pos7 = 0.0;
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
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 12 && ldo.Length == 7)
                {
                    // Seven lines, from mode 12 only. Slots 8 to 13 are cleared.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = ldo[6].ToString(".000");
                    frm_dispersion.Pos7 = p_ldo[6]-echelle;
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
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 12 && ldo.Length == 8)
                {
                    // Eight lines, from mode 12 only. Slots 9 to 13 are cleared.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = ldo[6].ToString(".000");
                    frm_dispersion.Pos7 = p_ldo[6]-echelle;
                    frm_dispersion.Lambda8 = ldo[7].ToString(".000");
                    frm_dispersion.Pos8 = p_ldo[7]-echelle;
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
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 12 && ldo.Length == 9)
                {
                    // Nine lines, from mode 12 only. Slots 10 to 13 are cleared.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = ldo[6].ToString(".000");
                    frm_dispersion.Pos7 = p_ldo[6]-echelle;
                    frm_dispersion.Lambda8 = ldo[7].ToString(".000");
                    frm_dispersion.Pos8 = p_ldo[7]-echelle;
                    frm_dispersion.Lambda9 = ldo[8].ToString(".000");
                    frm_dispersion.Pos9 = p_ldo[8]-echelle;
                    frm_dispersion.Lambda10 = "";
                    frm_dispersion.Pos10 = 0.0;
                    frm_dispersion.Lambda11 = "";
                    frm_dispersion.Pos11 = 0.0;
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 12 && ldo.Length == 10)
                {
                    // Ten lines, from mode 12 only. The last three slots are cleared.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = ldo[6].ToString(".000");
                    frm_dispersion.Pos7 = p_ldo[6]-echelle;
                    frm_dispersion.Lambda8 = ldo[7].ToString(".000");
                    frm_dispersion.Pos8 = p_ldo[7]-echelle;
                    frm_dispersion.Lambda9 = ldo[8].ToString(".000");
                    frm_dispersion.Pos9 = p_ldo[8]-echelle;
                    frm_dispersion.Lambda10 = ldo[9].ToString(".000");
                    frm_dispersion.Pos10 = p_ldo[9]-echelle;
                    frm_dispersion.Lambda11 = "";
                    frm_dispersion.Pos11 = 0.0;
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 12 && ldo.Length == 11)
                {
                    // Eleven lines, from mode 12 only. Slots 12 and 13 are cleared.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = ldo[6].ToString(".000");
                    frm_dispersion.Pos7 = p_ldo[6]-echelle;
                    frm_dispersion.Lambda8 = ldo[7].ToString(".000");
                    frm_dispersion.Pos8 = p_ldo[7]-echelle;
                    frm_dispersion.Lambda9 = ldo[8].ToString(".000");
                    frm_dispersion.Pos9 = p_ldo[8]-echelle;
                    frm_dispersion.Lambda10 = ldo[9].ToString(".000");
                    frm_dispersion.Pos10 = p_ldo[9]-echelle;
                    frm_dispersion.Lambda11 = ldo[10].ToString(".000");
                    frm_dispersion.Pos11 = p_ldo[10]-echelle;
                    frm_dispersion.Lambda12 = "";
                    frm_dispersion.Pos12 = 0.0;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 12 && ldo.Length == 12)
                {
                    // Twelve lines, from mode 12 only. Only slot 13 is cleared.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = ldo[6].ToString(".000");
                    frm_dispersion.Pos7 = p_ldo[6]-echelle;
                    frm_dispersion.Lambda8 = ldo[7].ToString(".000");
                    frm_dispersion.Pos8 = p_ldo[7]-echelle;
                    frm_dispersion.Lambda9 = ldo[8].ToString(".000");
                    frm_dispersion.Pos9 = p_ldo[8]-echelle;
                    frm_dispersion.Lambda10 = ldo[9].ToString(".000");
                    frm_dispersion.Pos10 = p_ldo[9]-echelle;
                    frm_dispersion.Lambda11 = ldo[10].ToString(".000");
                    frm_dispersion.Pos11 = p_ldo[10]-echelle;
                    frm_dispersion.Lambda12 = ldo[11].ToString(".000");
                    frm_dispersion.Pos12 = p_ldo[11]-echelle;
                    frm_dispersion.Lambda13 = "";
                    frm_dispersion.Pos13 = 0.0;
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 12 && ldo.Length == 13)
                {
                    // Thirteen lines fill every slot the dispersion form offers. A mode 12 list
                    // that matches more lines falls through to the coefficient-only branch below.
                    frm_dispersion.Lambda1 = ldo[0].ToString(".000");
                    frm_dispersion.Pos1 = p_ldo[0]-echelle;
                    frm_dispersion.Lambda2 = ldo[1].ToString(".000");
                    frm_dispersion.Pos2 = p_ldo[1]-echelle;
                    frm_dispersion.Lambda3 = ldo[2].ToString(".000");
                    frm_dispersion.Pos3 = p_ldo[2]-echelle;
                    frm_dispersion.Lambda4 = ldo[3].ToString(".000");
                    frm_dispersion.Pos4 = p_ldo[3]-echelle;
                    frm_dispersion.Lambda5 = ldo[4].ToString(".000");
                    frm_dispersion.Pos5 = p_ldo[4]-echelle;
                    frm_dispersion.Lambda6 = ldo[5].ToString(".000");
                    frm_dispersion.Pos6 = p_ldo[5]-echelle;
                    frm_dispersion.Lambda7 = ldo[6].ToString(".000");
                    frm_dispersion.Pos7 = p_ldo[6]-echelle;
                    frm_dispersion.Lambda8 = ldo[7].ToString(".000");
                    frm_dispersion.Pos8 = p_ldo[7]-echelle;
                    frm_dispersion.Lambda9 = ldo[8].ToString(".000");
                    frm_dispersion.Pos9 = p_ldo[8]-echelle;
                    frm_dispersion.Lambda10 = ldo[9].ToString(".000");
                    frm_dispersion.Pos10 = p_ldo[9]-echelle;
                    frm_dispersion.Lambda11 = ldo[10].ToString(".000");
                    frm_dispersion.Pos11 = p_ldo[10]-echelle;
                    frm_dispersion.Lambda12 = ldo[11].ToString(".000");
                    frm_dispersion.Pos12 = p_ldo[11]-echelle;
                    frm_dispersion.Lambda13 = ldo[12].ToString(".000");
                    frm_dispersion.Pos13 = p_ldo[12]-echelle;
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
                else if (mode == 20 || mode == 12)
                {
                    // Reached for mode 20, or for mode 12 when the line count fits no branch
                    // above, for example 1 or 14. Only the coefficients change, so the line slots
                    // keep their earlier contents. Any other mode whose count fits no branch
                    // leaves the dispersion form untouched. Examples are mode 0 with four lines,
                    // or mode 2.
                    frm_dispersion.A0 = a0;
                    frm_dispersion.A1 = a1;
                    frm_dispersion.A2 = a2;
                    frm_dispersion.A3 = a3;
                    frm_dispersion.A4 = a4;
                }
            }
            // ecriture du nom du fichier spectre normalisé en sortie
            this.txtLoadNameNorm.Text = log_file;
            // Without wavelength calibration the output format is set to DAT, whatever
            // IsTempoFileOK selected above.
            if ( linecalib==false )
            {
                this.radio_DAT.Checked = true;
            }

            // Normal end: restores the same controls that every error path restores.
            btnGoPro.Enabled = true;
            btnStopPro.Enabled = false;
            btnGeneralImage.Enabled = true;
            btnGeneralProfil.Enabled = true;
            btnGoPlot.Enabled = true;
            return;
        }
    
    }
}
