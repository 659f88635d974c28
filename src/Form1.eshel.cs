/*
 * Drives the eShel tab of the main form, turning its controls into calls to the spectral reduction
 * code. btnEshelGo_Click checks and parses the tab's fields into an ESHEL_PARAM and passes it to
 * Eshel.Process_eShel. btnEshelGenAuto_Click builds LED, tungsten and thorium masters with
 * Processing and writes their names back into the fields that btnEshelGo_Click reads.
 * btnEshelBatchGo_Click first checks every line of a .lst file, then copies each line's fields
 * into the same text boxes and calls btnEshelGo_Click once per line, so the text boxes carry the
 * data between batch and single run. The shared StopPgm flag, the header_2D_courant passed by
 * reference and the enabled state of the tab's buttons are the state these handlers share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Text.RegularExpressions;   // Pour utilisation des expression régulières des les fichiers textes
using System.Xml.Linq;

namespace dalsavan
{
    // ======================================================================
    // Classe Form1 
    //      Méthodes : 
    //
    // ======================================================================
    public partial class Form1 : Form
    {
        // ************************************************************************** 
        // btnEshelGo_Click()
        //
        // Lancement du traitement eShel
        // ************************************************************************** 
        private void btnEshelGo_Click(object sender, EventArgs e)
        {
            // pm is filled one field at a time, and every failed check returns before
            // Process_eShel is called, so processing never starts with a partly filled parameter
            // set.
            ESHEL_PARAM pm = new ESHEL_PARAM();

            // Répertoire de travail
            string path = txtPath.Text.Trim();
            // The empty test must come before the trailing-separator test below, because
            // Substring(Length - 1, 1) on an empty string would throw.
            if (path == "")
            {
                if (Global.LANGUE == "FR")
                   MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                else
                   MessageBox.Show("Error : The working path is not given.");
                return;
            }
            // Makes sure the path ends with a backslash so file names can be appended directly;
            // for example "D:\obs" becomes "D:\obs\".
            if (path.Substring(path.Length - 1, 1) != "\\") path += "\\";

            // These names are stored exactly as typed, trimmed of surrounding blanks; no existence
            // check is made here, so Process_eShel is left to resolve them against the working
            // path.
            pm.nom_generique = txtEshelNom.Text.Trim();     // nom générique 
            pm.nom_offset = txtEshelOffset.Text.Trim();     // nom de l'image de l'offset
            pm.nom_dark = txtEshelDark.Text.Trim();         // nom de l'image du dark
            pm.nom_flat = txtEshelPRNU.Text.Trim();
            pm.nom_cosmetique = txtEshelCosme.Text.Trim();  // nom du fichier cosmétique
            pm.nom_objet = txtEshelObjet.Text.Trim();       // nom de l'objet observé

            pm.nom_atmosphere = txtEshelAtmosphere.Text.Trim();
            // x receives the AOD value. The coordinates and x start at 0 so that, when automatic
            // atmosphere correction is off, pm still gets zeros rather than values left from an
            // earlier run.
            pm.atmo_auto = chkAtmoAuto.Checked;
            double x = 0;
            pm.longitude = 0;
            pm.latitude = 0;
            pm.altitude = 0;
            // Coordinates and AOD are read only when automatic atmosphere correction is ticked;
            // otherwise the text boxes are ignored, however invalid their contents are.
            if ( pm.atmo_auto == true)
            {
               try
               {
                  // double.Parse follows the current culture and throws FormatException on
                  // unreadable text; each catch shows the same message and cancels the run.
                  pm.longitude = double.Parse(txtHelioLongitude.Text);
               }
               catch(Exception exp)
               {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Coordonnée géographique incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid geographic coordinate.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
               }
               try
               {
                   pm.latitude = double.Parse(txtHelioLatitude.Text);
               }
               catch (Exception exp)
               {
                   if (Global.LANGUE == "FR")
                       MessageBox.Show("Coordonnée géographique incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   else
                       MessageBox.Show("Invalid geographic coordinate.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   return;
               }
               try
               {
                   pm.altitude = double.Parse(txtHelioAltitude.Text);
               }
               catch (Exception exp)
               {
                   if (Global.LANGUE == "FR")
                       MessageBox.Show("Coordonnée géographique incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   else
                       MessageBox.Show("Invalid geographic coordinate.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   return;
               }
               // AOD uses TryParse rather than a try/catch; a false result cancels the run in the
               // same way.
               bool ok = double.TryParse(txtEshelAOD.Text, out x);
               if (ok == false )
               {
                   if (Global.LANGUE == "FR")
                       MessageBox.Show("Valeur AOD incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   else
                       MessageBox.Show("Incorrect AOD value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   return;
               }
               
            }
            // Assigned outside the block above, so pm.AOD is 0 whenever automatic atmosphere
            // correction is off.
            pm.AOD = x;
              
            int y;
            // Number of frames to combine; any text int.TryParse accepts is taken, for example
            // "12" gives pm.nb = 12.
            bool success = int.TryParse(txtEshelNombre.Text, out y);
            if (success == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le nombre d'images est incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("The image number is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            pm.nb = y;                                                  // nombre d'images à combiner
            // Sigma clipping is forced off whatever the form shows; the sigma-clipping check box
            // feeds sum_before instead.
            pm.sigma_clipping = false;                                  // En attente de versions futures
            pm.sum_before = chkEshelSigmaClipping.Checked;              // Sigma-clipping en fonction de la somme
            pm.compute_order_merging = chkEshelOrderMerging.Checked;    // Fusionner les ordres
            pm.bin_opt = chkEshelOptBin.Checked;                        // Optimiser l'échantillonage 
            pm.median_filter = chkEshelMedianFilter.Checked;            // Effectuer un filtrage médian
            pm.smooth_blaze = chkEshelSmoothBlaze.Checked;              // Effectuer un lissage de la blaze (pour TLS)
            pm.cosmique = chkEshelCosmique.Checked;                     // Supprimer les rayons cosmiques
            pm.nom_led = txtEshelLED.Text.Trim();                       // nom du led
            pm.nom_tung = txtEshelTUNG.Text.Trim();                     // nom du tung
            pm.nom_thar = txtEshelTHAR.Text.Trim();                     // nom du thar
            // The test flags, automatic order detection and resolution come from the
            // frm_setup_eshel settings object, not from controls on this tab.
            pm.test = frm_setup_eshel.TEST;
            pm.test2 = frm_setup_eshel.TEST2;
            pm.observateur = comboObservateureShel.Text.Trim();         // nom de l'observateur
            pm.observatoire = comboObservatoireeShel.Text.Trim();       // nom de l'observatoire
            pm.instrument = comboInstrumenteShel.Text.Trim();   
            pm.auto_ordres = frm_setup_eshel.AUTO_ORDRES;         
            // The resolution is passed to ESHEL_PARAM as trimmed text rather than as a number.
            pm.resolution = frm_setup_eshel.RESOLUTION.ToString().Trim();  
            pm.reponse = txtEshelReponse.Text.Trim();                     // Fichier de réponse spectrale

            pm.per_order = chkEshelPerOrder.Checked;

            pm.flag_RV = chkRVAutoeShel.Checked;
            pm.flag_add_nom_observateur = chkAddObserverName.Checked;

            double xx;
            // Time offset in hours, parsed with TryParse; a failure cancels the run before
            // anything is disabled.
            success = double.TryParse(txtEshelDecalage.Text, out xx);
            if (success == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Heure de décalage incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Shift hour is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            pm.decalage = xx;   // Heure de décalage 

            double yy;
            // Instrument temperature, parsed and checked the same way as the time offset.
            success = double.TryParse(txtEshelTemperature.Text, out yy);
            if (success == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Valeur de température incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Temperature value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            pm.temperature = yy;   // Température de l'instrument

            double zz;
            // Spectral shift stored in shift_RV; a failed parse cancels the run.
            success = double.TryParse(txtEshelShift.Text, out zz);
            if (success == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Valeur du décalage spectral incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid spectral shift value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            pm.shift_RV = zz;   // Valeur du décalage spectral

            // Méthode d'interpolation - spline ou linéaire 
            bool choix = false;
            // choix is true for spline interpolation and false for linear; it is passed to
            // Process_eShel as a separate argument, not through pm.
            if (radioInterpolSpline.Checked == true)
                choix = true;
            else
                choix = false;

            // Normalization starts enabled and is turned off only when both wavelengths are
            // exactly 0: 0 and 0 gives false, while 6500 and 0 leaves it true.
            pm.flag_norme = true;
            double lambda1 = 0;
            success = double.TryParse(txtNormeLambda1.Text, out lambda1);
            if (success == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Longueur d'onde 1 de la zone de normalisation incorrecte (voir l'onglet Réglages).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Wavelength #1 of normalization zone is not valid (see Settings tab).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            double lambda2 = 0;
            success = double.TryParse(txtNormeLambda2.Text, out lambda2);
            if (success == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Longueur d'onde 2 de la zone de normalisation incorrecte (voir l'onglet Réglages).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Wavelength #2 of normalization zone is not valid (see Settings tab.).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The two bounds are stored even when normalization is off.
            if ((lambda1 == 0) && (lambda2 == 0)) pm.flag_norme = false;
            
            pm.la1 = lambda1;
            pm.la2 = lambda2;

            // Cleared only after every check has passed. A return from the validation steps above
            // leaves StopPgm as it was, so during a batch an invalid line does not end the loop.
            StopPgm = false;

            // Poursuivre l'initialisation des paramètres 
            Eshel eshel = new Eshel();
            // Filled by Process_eShel through its ref parameter and shown in txtLoadNameNorm once
            // the run succeeds.
            string name_out2 = "";

            // Désactiver provisoirement les boutons
            btnEshelGo.Enabled = false;
            btnSetupESHEL.Enabled = false;
            btnEshelGenAuto.Enabled = false;
            btnEshelBatchGo.Enabled = false;

            // Ms/Ns en provenance de l'interface de commande
            string xxx = txtHelioHeure.Text.Trim();
            string yyy = txtHelioMinute.Text.Trim();
            string zzz = txtHelioSeconde.Text.Trim();
            string xxx1 = txtHelioDeg.Text.Trim();
            string yyy1 = txtHelioMin.Text.Trim();
            string zzz1 = txtHelioSec.Text.Trim();

            // header_2D_courant is passed by reference, so the call can replace the form's current
            // 2D header; txtOutInfo17 receives the progress output.
            bool status = eshel.Process_eShel(path, frm_setup_eshel, pm,
                                          ref header_2D_courant, ref name_out2, radioTempoFileYes.Checked, choix,
                                          xxx, yyy, zzz, xxx1, yyy1, zzz1, txtOutInfo17);
            // On failure the buttons are restored and StopPgm is set, which is how
            // btnEshelBatchGo_Click learns that it should stop after this line.
            if (status == false)
            {
                // Remettre les boutons
                btnEshelGo.Enabled = true;
                btnSetupESHEL.Enabled = true;
                btnEshelGenAuto.Enabled = true;
                btnEshelBatchGo.Enabled = true;
                btnEshelBatchStop.Enabled = true;
                StopPgm = true;
                return;
            }

            // Shows the output name returned by Process_eShel, which is only set after a
            // successful run.
            txtLoadNameNorm.Text = name_out2;
            
            // Remettre les boutons
            btnEshelGo.Enabled = true;
            btnSetupESHEL.Enabled = true;
            btnEshelGenAuto.Enabled = true;
            btnEshelBatchGo.Enabled = true;
            btnEshelBatchStop.Enabled = true;
        }

        // ***************************************************************************
        // btdEshelStop_Click()
        //
        // Stopper le programme 
        // ***************************************************************************
        private void btnEshelStop_Click(object sender, EventArgs e)
        {
            // Only sets the shared flag; in this file the batch loop reads it after each single
            // run.
            StopPgm = true;
        }

        // ***************************************************************************
        // btnEshelGenAuto_Click(object sender, EventArgs e)
        //
        // Calcul et génération des masters
        //  gestion du calcul des spectres flat LED et Tung, et du thorium
        // ***************************************************************************
        private void btnEshelGenAuto_Click(object sender, EventArgs e)
        {
            // Works in two phases: it first checks that the offset image and every raw LED,
            // tungsten and thorium frame exist, then disables the buttons and builds the masters
            // in the order LED, tungsten, thorium. Any exception restores the buttons in the
            // catch.
            try
            {
                // Répertoire de travail
                string path = txtPath.Text.Trim();
                if (path == "")
                {
                    // Unlike the other checks, this message is shown in French whatever
                    // Global.LANGUE is.
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != "\\") path += "\\";
                // Offset and dark images live in the calib subfolder of the working path, while
                // raw frames and the masters produced live in the working path itself.
                string path_calib = "calib\\";

                // Common root for all three sets. With root "n1", the LED frames are path +
                // "n1_led-1" + Global.FITS, "n1_led-2" and so on, and the master is written as
                // path + "led_n1".
                string name_master = txtEshelGenAuto.Text.Trim();
                txtOutInfo17.Text = "";


                // Vérifier l'existance de l'image d'offset
                string file_offset = path + path_calib  +txtEshelOffset.Text.Trim();
                // Only the offset image is checked; the dark image's existence is not tested
                // before computation.
                string file = file_offset + Global.FITS;
                if (File.Exists(file) == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier d'offset " + file + " est introuvable. L'image d'offset est indispensable pour le calcul.",
                              Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Offset file " + file + " is not found. The offset image is mandatory for computation.",
                              Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Vérifier l'existence des fichiers à combiner
                string name_gen;
                string preffle_or_dark;
                string name_or_dark;
                // These defaults are overwritten in each block below before they are used.
                string name_master2 = path + "led_" + name_master;
                string name_master3 = "led_" + name_master;
                int n = 0;
                int i;
                
                // Calcul du Flat-LED
                Processing proc = new Processing();
                // LED frames are checked only when the LED box is ticked, but tungsten and thorium
                // frames are checked every time.
                if (chkEshelLED.Checked == true)
                {
                    name_gen = path + name_master + "_led-";
                    preffle_or_dark = path + path_calib + txtEshelDark.Text.Trim();
                    name_master2 = path + "led_" + name_master;
                    name_master3 = "led_" + name_master;
                    // The count comes from a numeric control; a count of 0 makes the loop empty,
                    // so nothing is checked for that set.
                    n = (int)numEshelNbLed.Value;
                    for (i = 1; i <= n; i++)
                    {
                        string full_name = name_gen + i.ToString() + Global.FITS;
                        if (File.Exists(full_name) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier d'entrée " + full_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("Input file " + full_name + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                // Calcul du Flat-Tung
                name_gen = path + name_master + "_tung-";
                preffle_or_dark = path + path_calib + txtEshelDark.Text.Trim();
                file_offset = path + path_calib + txtEshelOffset.Text.Trim();
                name_master2 = path + "tung_" + name_master;
                name_master3 = "tung_" + name_master;
                n = (int)numEshelNbTung.Value;
                for (i = 1; i <= n; i++)
                {
                    string full_name = name_gen + i.ToString() + Global.FITS;
                    if (File.Exists(full_name) == false)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + full_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + full_name + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }


                // Calcul du Thar
                name_gen = path + name_master + "_thor-";
                preffle_or_dark = path + path_calib + txtEshelDark.Text.Trim();
                file_offset = path + path_calib + txtEshelOffset.Text.Trim();
                name_master2 = path + "thor_" + name_master;
                name_master3 = "thor_" + name_master;
                n = (int)numEshelNbThar.Value;
                for (i = 1; i <= n; i++)
                {
                    string full_name = name_gen + i.ToString() + Global.FITS;
                    if (File.Exists(full_name) == false)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + full_name + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + full_name + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }     

                // Désactiver provisoirement les boutons
                btnSetupESHEL.Enabled = false;
                btnEshelGo.Enabled = false;
                btnEshelStop.Enabled = false;
                btnEshelGenAuto.Enabled = false;
                btnEshelBatchGo.Enabled = false;
                btnEshelBatchStop.Enabled = false;

                // Lancer le calcul du Flat-LED
                if (chkEshelLED.Checked == true)
                {
                    name_gen = path + name_master + "_led-";
                    preffle_or_dark = path + path_calib + txtEshelDark.Text.Trim();
                    name_master2 = path + "led_" + name_master;
                    name_master3 = "led_" + name_master;
                    n = (int)numEshelNbLed.Value;
                    // A count of 0 skips this master and leaves txtEshelLED unchanged.
                    if (n != 0)
                    {
                        bool end;
                        // Combines n frames using the dark and offset and writes name_master2;
                        // file_offset still holds the calib offset path built in the check phase.
                        end = proc.ComputeFlat(name_gen, preffle_or_dark, file_offset, name_master2, n, ref header_2D_courant, txtOutInfo17);
                        // On failure the buttons are restored and the later masters are not
                        // attempted.
                        if (end == false)
                        {
                            btnSetupESHEL.Enabled = true;
                            btnEshelGo.Enabled = true;
                            btnEshelStop.Enabled = true;
                            btnEshelGenAuto.Enabled = true;
                            btnEshelBatchGo.Enabled = true;
                            btnEshelBatchStop.Enabled = true;
                            return;
                        }
                        // The name without the path is written back, because btnEshelGo_Click
                        // reads nom_led from this text box and Process_eShel resolves it itself.
                        txtEshelLED.Text = name_master3;
                    }
                }

                // Lancer le calcul du Flat-Tung
                name_gen = path + name_master + "_tung-";
                preffle_or_dark = path + path_calib + txtEshelDark.Text.Trim();
                file_offset = path + path_calib + txtEshelOffset.Text.Trim();
                name_master2 = path + "tung_" + name_master;
                name_master3 = "tung_" + name_master;
                n = (int)numEshelNbTung.Value;
                if (n != 0)
                {
                    bool end;
                    // Same call as for the LED, now with the tungsten frames and output name.
                    end = proc.ComputeFlat(name_gen, preffle_or_dark, file_offset, name_master2, n, ref header_2D_courant, txtOutInfo17);
                    if (end == false)
                    {
                        btnSetupESHEL.Enabled = true;
                        btnEshelGo.Enabled = true;
                        btnEshelStop.Enabled = true;
                        btnEshelGenAuto.Enabled = true;
                        btnEshelBatchGo.Enabled = true;
                        btnEshelBatchStop.Enabled = true;
                        return;
                    }
                    // Written back for the next btnEshelGo_Click, which reads nom_tung from this
                    // box.
                    txtEshelTUNG.Text = name_master3;

                    // With LED unticked, both txtEshelTUNG and txtEshelLED end up holding "tung_"
                    // + root, so the next run receives the same master as nom_led and nom_tung.
                    if (chkEshelLED.Checked == false)
                        txtEshelLED.Text = name_master3;       // En indiquant le tung en lieu et place du LED, il sera quand même exécuté 
                }

                // Lancer le calcul du Thorium
                name_gen = path + name_master + "_thor-";
                preffle_or_dark = path + path_calib + txtEshelDark.Text.Trim();
                file_offset = path + path_calib + txtEshelOffset.Text.Trim();
                name_master2 = path + "thor_" + name_master;
                name_master3 = "thor_" + name_master;
                n = (int)numEshelNbThar.Value;
                if (n != 0)
                {
                    bool end;
                    // The thorium master uses ComputeThorium instead of ComputeFlat, with the same
                    // arguments.
                    end = proc.ComputeThorium(name_gen, preffle_or_dark, file_offset, name_master2, n, ref header_2D_courant, txtOutInfo17);
                    if (end == false)
                    {
                        btnSetupESHEL.Enabled = true;
                        btnEshelGo.Enabled = true;
                        btnEshelStop.Enabled = true;
                        btnEshelGenAuto.Enabled = true;
                        btnEshelBatchGo.Enabled = true;
                        btnEshelBatchStop.Enabled = true;
                        return;
                    }
                    // Written back so the next run's nom_thar points to the new thorium master.
                    txtEshelTHAR.Text = name_master3;
                }

                // Remettre les boutons
                btnSetupESHEL.Enabled = true;
                btnEshelGo.Enabled = true;
                btnEshelStop.Enabled = true;
                btnEshelGenAuto.Enabled = true;
                btnEshelBatchGo.Enabled = true;
                btnEshelBatchStop.Enabled = true;

            }
            catch (Exception exp)
            {
                // Remettre les boutons
                btnSetupESHEL.Enabled = true;
                btnEshelGo.Enabled = true;
                btnEshelStop.Enabled = true;
                btnEshelGenAuto.Enabled = true;
                btnEshelBatchGo.Enabled = true;
                btnEshelBatchStop.Enabled = true;

                // Concatenating the exception calls its ToString, so the message shows the type,
                // text and stack trace.
                MessageBox.Show("Erreur : " + exp);
                return;
            }
      }

        // ***************************************************************************
        // btnEshelBatchGo_Click(object sender, EventArgs e)
        //
        // Lancer le batch
        // ***************************************************************************
        private void btnEshelBatchGo_Click(object sender, EventArgs e)
        {
            // Reads the .lst file twice: the first pass checks every line and all the files it
            // names, and the second pass runs each line through btnEshelGo_Click. Nothing is
            // processed until the whole file has passed the checks.
            try
            {
                // Effacer la demande d'arrêt de programme
                StopPgm = false;

                // Répertoire de travail
                string path = txtPath.Text.Trim();
                // Same empty-path check as in the single run, needed before the trailing-separator
                // test.
                if (path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path.Substring(path.Length - 1, 1) != "\\") path += "\\";

                // Lecture du fichier batch
                string file_batch = path + txtEshelBatchNom.Text + ".lst";
                if (File.Exists(file_batch) == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier batch " + file_batch + " est introuvable.",
                            Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Batch file " + file_batch + " not found.",
                             Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string[] items;
                string text_line;
                // Fields are separated by spaces or tabs; with RemoveEmptyEntries, several blanks
                // in a row count as one separator.
                char[] delimiteurs = new char[] { ' ', '\t' };
                txtOutInfo17.Text = "";

                StreamReader stream = new StreamReader(file_batch);

                // Test des longueurs des lignes du fichier batch
                int n = 2;
                string file_in;
                // Phase 1 reads to the end of the file and only checks; each error closes the
                // reader and returns.
                do                                                 // Phase #1
                {
                    text_line = null;
                    text_line = stream.ReadLine();
                    if (text_line == null) break;

                    // Traitement du texte (supprimer les espaces avant et après) 
                    text_line = text_line.Trim();

                    // Ligne vide ?
                    if (text_line.Length == 0) continue;

                    // Lecture des arguments (ou paramètres) stockés en ligne de commande
                    items = text_line.Split(delimiteurs, StringSplitOptions.RemoveEmptyEntries);

                    int m;
                    // Field 1 is the frame count; a line with a single field makes items[1] throw,
                    // which the catch blocks below report.
                    bool success = int.TryParse(items[1], out m);
                    if (success == false)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le nombre d'images est incorrect à la ligne : " + text_line, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The image number is incorrect at line : " + text_line, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        stream.Close();
                        stream.Dispose();
                        return;
                    }

                    // Vérifier l'existence des fichiers d'entrée
                    int j;
                    // Frames are named field 0 plus a number: with "vega-" and 3, it checks path +
                    // "vega-1" + Global.FITS through "vega-3".
                    for (j = 1; j <= m; j++)
                    {
                        file_in = path + items[0] + j.ToString() + Global.FITS;
                        if (File.Exists(file_in) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier d'entrée " + file_in + " est introuvable.",
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("Input file " + file_in + " not found.",
                                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            stream.Close();
                            stream.Dispose();
                            return;
                        }
                    }

                    // Vérification d'existence des fichiers de calibration
                    string path_calib = "calib\\";
                    // Layout detection: the third field is looked up as calib\ + name; if that
                    // file exists, the line is taken to contain a dark image.
                    file_in = path + path_calib + items[2] + Global.FITS;
                    n = (File.Exists(file_in) == true) ? 1 : 2;

                    // With a dark, the line reads: generic name, count, dark, tungsten, LED,
                    // thorium, object; for example "vega- 10 dk tung_n1 led_n1 thor_n1 Vega".
                    if (n == 1)
                    {
                        file_in = path + items[3] + Global.FITS;
                        if (File.Exists(file_in) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier (tungstène) " + file_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("File (tungsten) " + file_in + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            stream.Close();
                            stream.Dispose();
                            return;
                        }
                        file_in = path + items[4] + Global.FITS;
                        if (File.Exists(file_in) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier (LED) " + file_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("File (LED) " + file_in + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            stream.Close();
                            stream.Dispose();
                            return;
                        }
                        file_in = path + items[5] + Global.FITS;
                        if (File.Exists(file_in) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier (Thorium) " + file_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("File (Thorium) " + file_in + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            stream.Close();
                            stream.Dispose();
                            return;
                        }
                    }
                    else
                    {
                        // Without a dark, every field after the count moves one place left:
                        // tungsten, LED, thorium, then the object name.
                        file_in = path + items[2] + Global.FITS;
                        if (File.Exists(file_in) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier (tungstène) " + file_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("File (tungsten) " + file_in + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            stream.Close();
                            stream.Dispose();
                            return;
                        }
                        file_in = path + items[3] + Global.FITS;
                        if (File.Exists(file_in) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier (LED) " + file_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("File (LED) " + file_in + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            stream.Close();
                            stream.Dispose();
                            return;
                        }
                        file_in = path + items[4] + Global.FITS;
                        if (File.Exists(file_in) == false)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier (Thorium) " + file_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("File (Thorium) " + file_in + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            stream.Close();
                            stream.Dispose();
                            return;
                        }
                    }

                } while (true);
                // The reader is closed and reopened so that phase 2 starts again at the first
                // line.
                stream.Close();
                stream.Dispose();

                stream = new StreamReader(file_batch);
                btnEshelBatchGo.Enabled = false;

                // Phase 2 ends at end of file or as soon as StopPgm is set after a run.
                do                         // Phase #2
                {
                    text_line = null;
                    text_line = stream.ReadLine();
                    if (text_line == null) break;

                    // Traitement du texte (supprimer les espaces avant et après) 
                    text_line = text_line.Trim();

                    // Ligne vide ?
                    if (text_line.Length == 0) continue;

                    // Lecture des arguments (ou paramètres) stockés en ligne de commande
                    items = text_line.Split(delimiteurs, StringSplitOptions.RemoveEmptyEntries);

                    // Transfert des paramètres sur l'interface
                    int n_max = items.Length;
                    if (n == 1)
                    {
                        // Each line is copied into the form's text boxes because btnEshelGo_Click
                        // takes all its inputs from those controls. In the layout without a dark,
                        // txtEshelDark keeps whatever it held before.
                        txtEshelNom.Text = items[0];          // nom générique
                        txtEshelNombre.Text = items[1];       // nombre d'images
                        txtEshelDark.Text = items[2];         // image du dark

                        txtEshelTUNG.Text = items[3];         // lampe calibration d'OR
                        txtEshelLED.Text = items[4];          // lampe Flat

                        txtEshelTHAR.Text = items[5];         // lampe ThAr
                    }
                    else
                    {
                        txtEshelNom.Text = items[0];          // nom générique
                        txtEshelNombre.Text = items[1];       // nombre d'images

                        txtEshelTUNG.Text = items[2];         // lampe calibration d'OR
                        txtEshelLED.Text = items[3];          // lampe Flat

                        txtEshelTHAR.Text = items[4];         // lampe ThAr
                    }
                    if (n == 1)
                    {
                        // With a dark, seven fields give a one-word object name and eight or more
                        // join fields 6 and 7 with a space, so any words after the second are
                        // dropped.
                        if (n_max == 7)
                           txtEshelObjet.Text = items[6];      // nom de l'objet (étoile, soleil, etc)
                        else
                           txtEshelObjet.Text = items[6] + " " + items[7];      // nom de l'objet (étoile, soleil, etc)
                    }
                    else
                    {
                        // Without a dark, the same rule applies one field earlier: six fields give
                        // one word, more join fields 5 and 6.
                        if (n_max == 6)
                           txtEshelObjet.Text = items[5];      // nom de l'objet (étoile, soleil, etc)
                        else
                           txtEshelObjet.Text = items[5] + " " + items[6];      // nom de l'objet (étoile, soleil, etc)
                    }

                    // Ecrire pour info dans la zone de texte
                    if (Global.LANGUE == "FR")
                        txtOutInfo17.Text += "Lancement de : " + text_line + " ...\r\n";
                    else
                        txtOutInfo17.Text += "Run : " + text_line + " ...\r\n";
                    // Moves the caret to the end and scrolls so the newest progress line stays
                    // visible.
                    txtOutInfo17.SelectionStart = txtOutInfo17.TextLength;
                    txtOutInfo17.ScrollToCaret();

                    // Bloquer provisoirement les boutons
                    btnSetupESHEL.Enabled = false;
                    btnEshelGo.Enabled = false;
                    btnEshelStop.Enabled = false;
                    btnEshelGenAuto.Enabled = false;
                    btnEshelBatchGo.Enabled = false;

                    // N'utiliser que la commande classique pour éviter les dépassements de mémoire
                    btnEshelGo_Click(sender, e);

                    // StopPgm is set by a failed Process_eShel inside btnEshelGo_Click or by a
                    // stop request, and ends the batch after the current line.
                    if (StopPgm == true)
                    {
                        break;
                    }
                } while (StopPgm == false);
                // The reader is only closed here on a normal exit; an exception goes straight to
                // the catch blocks.
                stream.Close();
                stream.Dispose();

                btnSetupESHEL.Enabled = true;
                btnEshelGo.Enabled = true;
                btnEshelStop.Enabled = true;
                btnEshelGenAuto.Enabled = true;
                btnEshelBatchGo.Enabled = true;

                // Fin normale du batch
                if (StopPgm == false)
                {
                    // "Ok" is written only when no line stopped the batch.
                    txtOutInfo17.Text += "Ok \r\n";
                    txtOutInfo17.SelectionStart = txtOutInfo17.TextLength;
                    txtOutInfo17.ScrollToCaret();
                    // Processes pending window messages so the final text is painted right away.
                    Application.DoEvents();
                }

            }
            catch (FileNotFoundException exp)
            {
                // Handled separately, but the message is the same as for any other exception.
                MessageBox.Show("Erreur : " + exp);
                return;
            }
            catch (Exception exp)
            {
                MessageBox.Show("Erreur : " + exp);
                return;
            }
            finally
            {
                // The finally block runs on every exit, including the early returns of phase 1, so
                // the buttons are restored in every case; btnEshelBatchStop is not in this list.
                btnSetupESHEL.Enabled = true;
                btnEshelGo.Enabled = true;
                btnEshelStop.Enabled = true;
                btnEshelGenAuto.Enabled = true;
                btnEshelBatchGo.Enabled = true;
            }
        }

        // ***************************************************************************
        // btnEshelBatchStop_Click(object sender, EventArgs e)
        //
        // Arrêter le batch
        // ***************************************************************************
        private void btnEshelBatchStop_Click(object sender, EventArgs e)
        {
            // Stopper le traitement en cours
            StopPgm = true;
        }

        // ***************************************************************************
        // btnEshelNombreImage_Click(object sender, EventArgs e)
        //
        // Calculer le nombre d'images
        // ***************************************************************************
        private void btnEshelNombreImage_Click(object sender, EventArgs e)
        {
            // Répertoire de travail
            string path = txtPath.Text.Trim();
            // Same check as the other handlers, needed before the trailing-separator test.
            if (path == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",
                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (path.Substring(path.Length - 1, 1) != "\\") path += "\\";

            string file;
            int n = 0;
            // Counts numbered frames from 1 and stops at the first missing number. With files 1 to
            // 5 present, the loop ends after testing 6 with n = 6, and the decrement gives 5; with
            // no file 1, the result is 0.
            do
            {
                n++;
                // The generic name is used as typed, so it must include any separator, such as
                // "vega-", that comes before the number.
                file = path + txtEshelNom.Text.Trim() + n.ToString() + Global.FITS;
            } while (File.Exists(file) == true);

            n--;
            txtEshelNombre.Text = n.ToString();
 
        }

            // ***************************************************************************
            // btnEshelGetNom_Click(object sender, EventArgs e)
            //
            // Sélectionner et récupérer un image ou configuration
            // ***************************************************************************
            private void btnEshelGetNom_Click(object sender, EventArgs e)
        {
            // The previous generic name is kept so that a change can be detected after the choice.
            string name_object = txtEshelNom.Text.Trim();

            OpenFileDialog opendlg = new OpenFileDialog();
            // The FITS filter follows Global.FITS, so only files with the extension used by the
            // rest of the program are offered, together with XML configurations.
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                    opendlg.Filter = "Image FITS (*.fit)|*.fit|Configuration (*.xml)|*.xml";
                else
                    opendlg.Filter = "Image FITS (*.fits)|*.fits|Configuration (*.xml)|*.xml";
            }
            else
            {
                if (Global.FITS == ".fit")
                    opendlg.Filter = "FITS image (*.fit)|*.fit|Configuration (*.xml)|*.xml";
                else
                    opendlg.Filter = "FITS image (*.fits)|*.fits|Configuration (*.xml)|*.xml";
            }

            // met le répertoire de travail sur la première ouverture de la fenêtre
            if (m_work_directory == true)
            {
                // The working path is used as the start folder only on the first opening; after
                // that the flag is cleared and InitialDirectory is left unset.
                opendlg.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            if (opendlg.ShowDialog() == DialogResult.OK)
            {
                // The extension is compared in lower case, so ".XML" also loads a configuration
                // through LoadXMLeShel.
                if (Path.GetExtension(opendlg.FileName).ToLower() == ".xml")
                {
                    LoadXMLeShel(opendlg.FileName);
                }
                else
                {
                    if (opendlg.FileName.Length > 0)
                    {
                        // récupérer le nom de l'image
                        string objet = opendlg.SafeFileName;
                        // Removes the extension by length: 4 characters for ".fit", otherwise 5,
                        // which matches the filter set above.
                        if (Global.FITS == ".fit")
                            objet = objet.Remove(objet.Length - 4);
                        else
                            objet = objet.Remove(objet.Length - 5);

                        string[] items;
                        char[] delimiteurs = new char[] { '-' };
                        // The name is split on '-' and rebuilt without its last part, each kept
                        // part followed by '-'. "vega-3" gives "vega-", "vega-b-3" gives
                        // "vega-b-", and a name with no dash is kept whole. Because empty parts
                        // are removed, "vega--3" also gives "vega-".
                        items = objet.Split(delimiteurs, StringSplitOptions.RemoveEmptyEntries);

                        string objet2 = "";
                        int n1 = items.Length - 1;
                        if (n1 == 0)
                           objet2 = objet;
                        else
                        {
                            for (int i = 0; i < n1; i++)
                            {
                               objet2 += items[i] + "-";

                            }
                        }


                        // test pour voir si le nom a changé
                        txtEshelNom.Text = objet2;    
                        // A new generic name clears the object field so that an object name left
                        // from another series is not reused.
                        if (objet2 != name_object)
                        {
                            txtEshelObjet.Text = "";
                        }
                    }
                }
                // The dialog is disposed only when the user confirmed a choice.
                opendlg.Dispose();
            }
        }

    }
}
