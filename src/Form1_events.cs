/*
 * Handles Form1's button and key events for calibration flats, spectral shift, heliocentric and
 * barycentric values, phase animation, 2D image arithmetic and region statistics. Most handlers
 * follow one path. They read the working directory from txtPath and add a trailing backslash, then
 * read names and numbers from text boxes and check them or the input files. Next they disable a
 * group of buttons, call Processing, Spectro, Vhelio or AnimData, and enable the buttons again.
 * The form state they share includes header_2D_courant and header_courant, which several calls
 * fill by reference. It also includes the selection rectangle m_rec_x1..m_rec_y2, the StopPgm
 * flag, and Global.LANGUE, which chooses French or English output.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;


namespace dalsavan
{
    // Partie Events      

    public partial class Form1 : Form
    {
        // ********* Processing 3
        // GENERATION d'un Flat à partir de l'image Flat + Dark flat + Offset flat
        // Mode constat
        private void btnGoFlat2_Click_1(object sender, EventArgs e)
        {
            // PARAM is a struct declared without new, and its fields are set one by one; C# lets a
            // field of such a local be read once that field is assigned, so only the fields set
            // here are usable.
            PARAM param;

            // Any exception in this block goes to the catch below and is shown in a message box,
            // including a FormatException from int.Parse on txtProPosY.
            try
            {
                param.wide_y = wide_y;
                // int.Parse throws on blank or non-numeric text, so a bad position field stops the
                // handler through the catch before any path or file check.
                param.pos_y = (int.Parse(txtProPosY.Text));
                param.coef_dark = 1;
                param.slant = 0;
                param.tilt = 0;
                string path1 = txtPath.Text.Trim();
                // Trim turns a blank or all-space field into an empty string, and the handler
                // stops here; this also keeps the Substring call below from running on an empty
                // string.
                if (path1 == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                // Substring(Length - 1, 1) is the last character, and the empty case has already
                // returned. Example: "D:\obs" becomes "D:\obs\", while "D:\obs\" is kept, so later
                // concatenations never miss or double the separator.
                if (path1.Substring(path1.Length - 1, 1) != "\\")
                {
                    path1 = path1 + "\\";
                }

                param.path = path1;
                // When the working directory holds a "calib" subfolder, path_calib points into it;
                // otherwise calibration files sit beside the images. Example: with "D:\obs\calib"
                // present, path_calib is "D:\obs\calib\".
                if (System.IO.Directory.Exists(path1 + "calib"))
                {
                    param.path_calib = path1 + "calib\\";
                }
                else
                {
                    param.path_calib = path1;
                }
                String path_flat;
                String path_dark;
                String path_offset;
                String path_out;
                // Only the flat prefix is joined to the working directory; the dark, offset and
                // output names are joined to path_calib.
                path_flat = path1 + txtGenFlat2.Text;
                path_dark = param.path_calib + txtDarkFlat2.Text;
                path_offset = param.path_calib + txtOffsetFlat2.Text;
                path_out = param.path_calib + txtOutFlat2.Text;

                int nb_flat;
                // TryParse fails on empty or non-integer text and the handler stops; a value of 0
                // or below passes, and then the loop below checks no file.
                bool res = int.TryParse(txtNbFlat2.Text, out nb_flat);
                if (res == false)
                {
                    MessageBox.Show("ERREUR : nombre d'images incorrect");
                    return;
                }
                // Every image of the series is checked before any work starts. The names are
                // prefix + index + Global.FITS, counting from 1: with prefix "flat" and 3 images,
                // the handler looks for "flat1", "flat2" and "flat3", each followed by
                // Global.FITS. The first missing file is reported and ends the handler.
                for (int n = 1; n <= nb_flat; n++)
                {
                    String fic = path1 + txtGenFlat2.Text.Trim() + n.ToString() + Global.FITS;
                    if (!File.Exists(fic))
                    {
                        MessageBox.Show("Le fichier " + fic + " est introuvable", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                Processing pro = new Processing();

                // The calibration buttons are disabled while the call runs so that a second run
                // cannot start from the same panel. ComputeFlatHF catches its own errors, so the
                // lines after it always turn them back on.
                btnGoOffset.Enabled = false;// _3
                btnGoDark.Enabled = false;// _3
                btnGoFlat.Enabled = false;// _3
                btnGoFlat2.Enabled = false;// _3
                btnGoCosme.Enabled = false;
                btnGoConstante.Enabled = false;
                btnGoMoyenne.Enabled = false;

                // header_2D_courant is passed by reference, so the header ComputeFlatHF leaves in
                // it becomes the form's current 2D header; txtOutInfo1 is the text box handed to
                // the call.
                pro.ComputeFlatHF(path_flat, path_dark, path_offset, path_out, nb_flat, ref header_2D_courant, txtOutInfo1);

                btnGoOffset.Enabled = true;// _3
                btnGoDark.Enabled = true;// _3
                btnGoFlat.Enabled = true;// _3
                btnGoFlat2.Enabled = true;// _3
                btnGoCosme.Enabled = true;
                btnGoConstante.Enabled = true;
                btnGoMoyenne.Enabled = true;
            }
            catch (Exception err)
            {
                // Concatenating the exception calls its ToString, so the box shows the exception
                // type, message and stack trace, not just the message.
                MessageBox.Show("Erreur : " + err);
            }

        }
        
        // ********* Processing 11 : calcul ha correction helio/bary
        private void btnHelioGo_Click(object sender, EventArgs e)
        {
            // Each field below is parsed on its own. The first one that fails shows its message
            // and returns, so compute_helio runs only when every value has been read.
            Vhelio h = new Vhelio();

            // The day is parsed as a double and accepts a fractional part such as 12.5, while
            // month and year must be integers. Double.Parse and int.Parse follow the current
            // culture, so the decimal separator they expect depends on the regional settings.
            double jour;
            try { jour = Double.Parse(txtHelioJour.Text); }
            catch (Exception) { MessageBox.Show("Date incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            int mois;
            try { mois = int.Parse(txtHelioMois.Text); }
            catch (Exception) { MessageBox.Show("Date incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            int annee;
            try { annee = int.Parse(txtHelioAnnee.Text); }
            catch (Exception) { MessageBox.Show("Date incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            // Hours and minutes are integers and seconds a double; dms2dd combines the three with
            // a sign of 1 into dec below.
            int hh;
            try { hh = int.Parse(txtHelioHeure.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            int mm;
            try { mm = int.Parse(txtHelioMinute.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            double ss;
            try { ss = double.Parse(txtHelioSeconde.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            double sign;
            // The sign is taken from the text rather than from the parsed degrees, because
            // int.Parse("-0") gives 0 and would lose the sign of a value such as -0 30 00. The
            // parsed dd still carries its own sign when it is nonzero.
            String sz = txtHelioDeg.Text.Trim();
            if (sz.StartsWith("-", StringComparison.Ordinal)) sign = -1.0; else sign = 1.0;
            int dd;
            try { dd = int.Parse(txtHelioDeg.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            int ami;
            try { ami = int.Parse(txtHelioMin.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            double asec;
            try { asec = double.Parse(txtHelioSec.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            // Longitude, latitude and altitude go to compute_helio unchanged, in the units and
            // sign convention that compute_helio expects.
            double longitude;
            try { longitude = double.Parse(txtHelioLongitude.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée géographique incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            double latitude;
            try { latitude = double.Parse(txtHelioLatitude.Text); }
            catch (Exception) { MessageBox.Show("Coordonnée géographique incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            double altitude;
            try { altitude = double.Parse(txtHelioAltitude.Text); }
            catch (Exception) { MessageBox.Show("Altitude géographique incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            // dec comes from the hour, minute and second fields, and ha from the sign and the
            // degree, minute and second fields; compute_helio receives them in that order, after
            // the date.
            double dec = h.dms2dd(1, hh, mm, ss);
            double ha = h.dms2dd(sign, dd, ami, asec);
            // The outputs start at 0 because C# requires ref arguments to be definitely assigned
            // before the call; compute_helio writes its results into them.
            double helio = 0, bary = 0, azimut = 0, hauteur = 0, airmass = 0, hcor = 0, hjd = 0, bjd = 0;

            h.compute_helio(jour, mois, annee, dec, ha, longitude, latitude, altitude, ref helio, ref bary, ref azimut, ref hauteur, ref airmass, ref hcor, ref hjd, ref bjd);

            // Any LANGUE value other than "FR" falls to the English branch.
            if (Global.LANGUE == "FR")
            {
                // The first assignment replaces whatever the box held and each later line appends,
                // so the box shows only this run's results.
                txtOutInfo4.Text = "JD héliocentrique = " + hjd.ToString("0.000000") + "\r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "JD barycentrique = " + bjd.ToString("0.000000") + "\r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Vitesse radiale héliocentrique (Vh) = " + helio.ToString("0.000") + "  km/s \r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Vitesse radiale barycentrique (Vb) = " + bary.ToString("0.000") + "  km/s \r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Vitesse radiale héliocentrique de l'objet = c x (Lobs - Lrest) / Lrest + Vh \r\n";
                // A helio of exactly 0 takes the first wording. The other branch prints
                // Math.Abs(helio), so -12.34 is shown as "12.3" with the opposite wording.
                if (helio >= 0)
                {
                    txtOutInfo4.Text = txtOutInfo4.Text + "( le mouvement de la Terre nous rapproche de l'objet à la vitesse de " + helio.ToString("0.0") + "  km/s ) \r\n";
                }
                else
                {
                    txtOutInfo4.Text = txtOutInfo4.Text + "( le mouvement de la Terre nous éloigne de l'objet à la vitesse de " + Math.Abs(helio).ToString("0.0") + " km/s ) \r\n";
                }
                // Azimuth, elevation and hcor, labelled as the parallactic angle, are printed with
                // two decimals; air mass is printed with three.
                txtOutInfo4.Text = txtOutInfo4.Text + "Azimut = " + azimut.ToString("0.00") + "    Hauteur = " + hauteur.ToString("0.00") + "    Angle parallactique = " + hcor.ToString("0.00") + "\r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Masse d'air = " + airmass.ToString("0.000") + "\r\n";

            }
            else
            {
                txtOutInfo4.Text = "Heliocentric JD = " + hjd.ToString("0.000000") + "\r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Barycentric JD = " + bjd.ToString("0.000000") + "\r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Heliocentric radial velocity (Vh) = " + helio.ToString("0.000") + "  km/s \r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Barycentric radial velocity (Vb) = " + bary.ToString("0.000") + "  km/s \r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Radial velocity of the object = c x (Lobs - Lrest) / Lrest + Vh \r\n";
                if (helio >= 0)
                {
                    txtOutInfo4.Text = txtOutInfo4.Text + "( the object is incomming with a velocity of " + helio.ToString("0.0") + "  km/s ) \r\n";
                }
                else
                {
                    txtOutInfo4.Text = txtOutInfo4.Text + "( the object is outcomming with a velocity of " + Math.Abs(helio).ToString("0.0") + " km/s ) \r\n";
                }
                txtOutInfo4.Text = txtOutInfo4.Text + "Azimut = " + azimut.ToString("0.00") + "    Elevation = " + hauteur.ToString("0.00") + "    Parallactic angle = " + hcor.ToString("0.00") + "\r\n";
                txtOutInfo4.Text = txtOutInfo4.Text + "Air mass = " + airmass.ToString("0.000") + "\r\n";
            }
            // Moving the caret to the end and scrolling to it keeps the last written line in view.
            txtOutInfo4.SelectionStart = txtOutInfo4.TextLength;
            txtOutInfo4.ScrollToCaret();
            return;
        }

        // ********* Processing 10 : shift spectral
        private void btnShiftGo_Click(object sender, EventArgs e)
        {

            // A blank working directory stops the shift, and a missing trailing backslash is
            // added, as in the other handlers.
            string path = txtPath.Text.Trim();
            if (path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (path.Substring(path.Length - 1, 1) != "\\") { path = path + "\\"; }
            // The input and output names are trimmed and passed as arguments separate from the
            // directory, not joined to it here.
            String path_in1 = txtShiftIn.Text.Trim();
            String path_out = txtShiftOut.Text.Trim();
            double valeur;
            // The shift value is parsed with the current culture, and bad text stops the handler
            // before any file is touched.
            try { valeur = double.Parse(txtShiftVitesse.Text); }
            catch (Exception) { MessageBox.Show("Erreur : valeur de translation incorrecte."); return; }
            Spectro s = new Spectro();
            // With radioShift_kms checked, the value is a velocity in km/s and goes to
            // ShiftSpectralFits2; otherwise the value is taken as Angstroms and ShiftSpectralFits0
            // is used.
            if (radioShift_kms.Checked == true)
            {
                if (Global.LANGUE == "FR")
                {
                    txtOutInfo4.Text = "Translation de " + valeur.ToString() + " km/s...\r\n";
                }
                else
                {
                    txtOutInfo4.Text = "Translate by " + valeur.ToString() + " km/s...\r\n";
                }
                txtOutInfo4.SelectionStart = txtOutInfo4.TextLength;
                txtOutInfo4.ScrollToCaret();
                // DoEvents lets the form repaint, so the message is visible before the shift runs
                // on the UI thread.
                Application.DoEvents();

                // The profile header is cleared first and then passed by reference, so
                // header_courant holds what the shift call sets for this run.
                Clear_Header_Profil();
                // A result of -1 ends the handler without setting bss_vhel or calling
                // Set_Header_Dialog, leaving header_courant as the call left it.
                if (s.ShiftSpectralFits2(path, path_in1, path_out, valeur, ref header_courant, txtOutInfo4) == -1)
                    return;
                // Only the km/s path records the shift. The value is stored in bss_vhel after a
                // successful call and before Set_Header_Dialog, so the refreshed dialog includes
                // it.
                header_courant.bss_vhel = valeur;
                Set_Header_Dialog();
                return;
            }
            // Shift en A
            txtOutInfo4.Text = "Translation de " + valeur.ToString() + " Angstroms...\r\n";
            txtOutInfo4.SelectionStart = txtOutInfo4.TextLength;
            txtOutInfo4.ScrollToCaret();
            Application.DoEvents();

            Clear_Header_Profil();
            // The Angstrom path uses the same -1 test but leaves bss_vhel as the call set it.
            if (s.ShiftSpectralFits0(path, path_in1, path_out, valeur, ref header_courant, txtOutInfo4) == -1)
                return;
            Set_Header_Dialog();
        }

        // ********* Processing 4: GENERATION d'un Flat moyen à partir des Flat
        // Mode constat 
        private void btnGoMoyenne_Click(object sender, EventArgs e)
        {
            // A bad txtProPosY value or any exception from ComputeMoyenne is caught below and
            // shown in a message box.
            try
            {
                // PARAM is declared without new and is passed by value to ComputeMoyenne, and C#
                // allows that only after every field is assigned; lambda1, lambda2 and radius are
                // zeroed for that reason. A field added to PARAM would need a line here too.
                PARAM param;
                param.wide_y = wide_y;
                param.pos_y = (int.Parse(txtProPosY.Text));
                param.coef_dark = 1;
                param.slant = 0;
                param.tilt = 0;
                param.lambda1 = 0;
                param.lambda2 = 0;
                param.radius = 0;
                string path1 = txtPath.Text.Trim();
                if (path1 == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (path1.Substring(path1.Length - 1, 1) != "\\")
                {
                    path1 = path1 + "\\";
                }

                param.path = path1;
                // With a "calib" subfolder present, param.path_calib points into it. Unlike the
                // flat handler, path_gen and path_out here both use the working directory, and
                // path_calib reaches ComputeMoyenne only inside param.
                if(Directory.Exists(path1 + "calib"))
                {
                    param.path_calib = path1 + "calib\\";
                }
                else
                {
                    param.path_calib = path1;
                }
                String path_gen;
                String path_out;
                path_gen = path1 + txtGenMoyenne.Text;
                path_out = path1 + txtOutMoyenne.Text;

                int nb_moyenne;
                // As with the flat series, TryParse guards the count. The loop then checks prefix
                // + n + Global.FITS for n from 1 to nb_moyenne and stops at the first missing
                // file.
                bool res = int.TryParse(txtNbMoyenne.Text, out nb_moyenne);
                if (res == false)
                {
                    MessageBox.Show("ERREUR : nombre d'images incorrect");
                    return;
                }
                for (int n = 1; n <= nb_moyenne; n++)
                {
                    String fic = path1 + txtGenMoyenne.Text.Trim() + n.ToString() + Global.FITS;
                    if (!File.Exists(fic))
                    {
                        MessageBox.Show("Le fichier " + fic + " est introuvable", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                Processing pro = new Processing();

                // The same seven calibration buttons are turned off for the call and back on after
                // it returns.
                btnGoOffset.Enabled = false;// _3
                btnGoDark.Enabled = false;// _3
                btnGoFlat.Enabled = false;// _3
                btnGoFlat2.Enabled = false;// _3
                btnGoCosme.Enabled = false;
                btnGoConstante.Enabled = false;
                btnGoMoyenne.Enabled = false;

                // param is passed by value, so ComputeMoyenne works on a copy; flag_crop and the
                // form's 2D header, passed by reference, are also handed over.
                pro.ComputeMoyenne(path_gen, path_out, nb_moyenne, param, ref header_2D_courant, flag_crop, txtOutInfo1);

                btnGoDark.Enabled = true;// _3
                btnGoFlat.Enabled = true;// _3
                btnGoFlat2.Enabled = true;// _3
                btnGoOffset.Enabled = true;// _3
                btnGoCosme.Enabled = true;
                btnGoConstante.Enabled = true;
                btnGoMoyenne.Enabled = true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
            }
        }

        // ********* Processing 12: creation animatin 
        private void btnGoPhase_Click(object sender, EventArgs e)
        {
            // For the phase animation, the working directory, input and output names, a reference
            // JD and a period are read and checked before any button is disabled.
            String input_path = txtPath.Text.Trim();
            if (input_path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }
            if (input_path.Substring(input_path.Length - 1, 1) != "\\") { input_path = input_path + "\\"; }
            String input1 = txtAnimIn.Text.Trim();
            String output1 = txtAnimOut2.Text.Trim();
            double jd0;
            // jd0 and period are parsed with the current culture; either failure shows its own
            // message and returns with the buttons untouched.
            try { jd0 = double.Parse(txt_JD0.Text); }
            catch (Exception) { MessageBox.Show("JD 0 incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            double period;
            try { period = double.Parse(txt_Periode.Text); }
            catch (Exception) { MessageBox.Show("Période incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            // The trimmed names are compared with ordinal, case-sensitive equality, so "anim" and
            // "Anim" pass this check.
            if (input1 == output1)
            {
                MessageBox.Show("Les noms du fichier d'entrée et du fichier de sortie ne doivent pas être identiques.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            btnGoAnimation.Enabled = false;
            btnGoPhase.Enabled = false;
            btnAnimJD.Enabled = false;
            btnAnimDay.Enabled = false;
            // convert_phase receives the directory, both names, jd0, period and the txtAnimOut
            // box; a false result takes the early-return branch.
            AnimData entview = new AnimData();
            // The animation buttons are enabled again on both the failure and the success path. A
            // bad jd0 or period is refused before they are disabled.
            if (entview.convert_phase(input_path, input1, output1, jd0, period, txtAnimOut) == false)
            {
                btnGoAnimation.Enabled = true;
                btnGoPhase.Enabled = true;
                btnAnimJD.Enabled = true;
                btnAnimDay.Enabled = true;
                return;
            }
            btnGoAnimation.Enabled = true;
            btnGoPhase.Enabled = true;
            btnAnimJD.Enabled = true;
            btnAnimDay.Enabled = true;
        }

        /// <summary>
        /// Only sets the shared StopPgm flag. Nothing is stopped here, so a running task can react
        /// only where its own code reads the flag.
        /// </summary>
        private void btnStopPro_Click(object sender, EventArgs e)
        {
            StopPgm = true;
        }

        // ******* Processing 45: Somme2D
        private void btnSomme2DGo_Click(object sender, EventArgs e)
        {
            try
            {
                String input_path = txtPath.Text.Trim();
                if (input_path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (input_path.Substring(input_path.Length - 1, 1) != "\\") { input_path = input_path + "\\"; }
                // Both input names and the result name are trimmed and handed to AddDif as
                // separate arguments, together with input_path.
                String path1 = txtSomme2D1.Text.Trim();
                String path2 = txtSomme2D2.Text.Trim();
                String result = txtSomme2DOut.Text.Trim();
                int add1;
                // add1 is 0 when radioSomme2D is checked and 1 otherwise; AddDif receives it as
                // its mode, and this value is the only thing the radio choice changes.
                if (radioSomme2D.Checked == true)
                {
                    add1 = 0;
                }
                else
                {
                    add1 = 1;
                }

                Processing pro = new Processing();

                // The eight controls of this 2D panel, txt_Cosme_Go among them, are disabled for
                // the call; both the normal path and the catch turn them back on.
                btnSomme2DGo.Enabled = false;
                btnCosmicGo.Enabled = false;
                btnConstanteGo.Enabled = false;
                btnGo32To16.Enabled = false;
                btnDivGo.Enabled = false;
                btnGoPermut.Enabled = false;
                txt_Cosme_Go.Enabled = false;
                btn2DSoustraireGo_bis.Enabled = false;
                // Somme de 2 images 2D
                pro.AddDif(input_path, path1, path2, add1, result, ref header_2D_courant, txtOutInfo5);

                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
            catch (Exception err)
            {
                // After showing the exception text, the catch re-enables the same eight controls,
                // so the panel stays usable after a failure.
                MessageBox.Show("Erreur : " + err);
                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
        }

        // ******* Processing 42: Multiplier 2D par une constante
        private void btnConstanteGo_Click(object sender, EventArgs e)
        {
            try
            {
                String input_path = txtPath.Text.Trim();
                if (input_path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (input_path.Substring(input_path.Length - 1, 1) != "\\") { input_path = input_path + "\\"; }
                String input = txtConstanteEntree.Text.Trim();
                String result = txtConstanteResultat.Text.Trim();
                // double.Parse throws on bad text before the controls are disabled; the catch then
                // re-enables controls that are still on, which changes nothing.
                double param = double.Parse(txtConstanteValeur.Text);

                Processing pro = new Processing();

                btnSomme2DGo.Enabled = false;
                btnCosmicGo.Enabled = false;
                btnConstanteGo.Enabled = false;
                btnGo32To16.Enabled = false;
                btnDivGo.Enabled = false;
                btnGoPermut.Enabled = false;
                txt_Cosme_Go.Enabled = false;
                btn2DSoustraireGo_bis.Enabled = false;

                // CoefMult receives the directory, the input name, the factor and the result name,
                // and can replace header_2D_courant because it is passed by reference.
                pro.CoefMult(input_path, input, param, result, ref header_2D_courant, txtOutInfo5);

                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
        }

        // *********  Processing 40: calcul des statistiques

        private void btnComputeStat_Click(object sender, EventArgs e)
        {
            // Without a loaded picture, the click does nothing and shows no message.
            if (buffer_display.pic != null)
            {
                int k;
                // The corners are swapped in the form fields themselves, so afterwards the stored
                // selection has x1 <= x2 and y1 <= y2. Example: a drag from (200, 150) to (50, 30)
                // leaves x1 = 50, x2 = 200, y1 = 30, y2 = 150.
                if (m_rec_x2 < m_rec_x1) { k = m_rec_x1; m_rec_x1 = m_rec_x2; m_rec_x2 = k; }
                if (m_rec_y2 < m_rec_y1) { k = m_rec_y1; m_rec_y1 = m_rec_y2; m_rec_y2 = k; }
                // A zero width or height is refused, and so is x1 == 0, which this test reads as
                // no selection; a rectangle that starts at column 0 is therefore refused as well.
                if (m_rec_x1 == m_rec_x2 || m_rec_y1 == m_rec_y2 || m_rec_x1 == 0)
                {
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Processing pro = new Processing();

                // The outputs start at 0 to meet the definite-assignment rule for ref arguments;
                // l_stat fills them from the selected rectangle of buffer_display.
                int max = 0;
                int min = 0;
                double mean = 0;
                double sigma = 0;
                int column_area = 0;
                double area = 0;
                double distribution = 0;

                btnComputeStat.Enabled = false;

                pro.l_stat(buffer_display, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref max, ref min, ref mean, ref sigma, ref column_area, ref area, ref distribution);

                btnComputeStat.Enabled = true;
                if (Global.LANGUE == "FR")
                {
                    // Area uses the "0.000E00" format, so 1234567 is shown as "1.235E06";
                    // distribution uses default formatting, mean two decimals and sigma three.
                    MessageBox.Show("Max = " + max.ToString() + "   Min = " + min.ToString() +
                        "\r\nMoyenne = " + mean.ToString("0.00") +
                        "\r\nSigma = " + sigma.ToString("0.000") +
                        "\r\nSomme totale = " + distribution.ToString() + " ADU" +
                        "\r\nComptes (colonne) = " + column_area.ToString() + " ADU" +
                        "\r\nComptes (total) = " + area.ToString("0.000E00") + " ADU",
                        "Statistique", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("Max = " + max.ToString() + "   Min = " + min.ToString() +
                        "\r\nMean = " + mean.ToString("0.00") +
                        "\r\nSigma = " + sigma.ToString("0.000") +
                        "\r\nTotal sum = " + distribution.ToString() + " ADU" +
                        "\r\nCount (column) = " + column_area.ToString() + " ADU" +
                        "\r\nCount (total) = " + area.ToString("0.000E00") + " ADU",
                        "Statistic", MessageBoxButtons.OK);
                }
            }
        }

        // ********* idem pour buffer_display_Bis
        private void btnComputeStatBis_Click(object sender, EventArgs e)
        {
            // Works like btnComputeStat_Click but on buffer_display_Bis. It shares the m_rec_*
            // fields, so normalising the corners here also changes the rectangle the other handler
            // sees.
            if (buffer_display_Bis.pic != null)
            {
                int k;
                if (m_rec_x2 < m_rec_x1) { k = m_rec_x1; m_rec_x1 = m_rec_x2; m_rec_x2 = k; }
                if (m_rec_y2 < m_rec_y1) { k = m_rec_y1; m_rec_y1 = m_rec_y2; m_rec_y2 = k; }
                if (m_rec_x1 == m_rec_x2 || m_rec_y1 == m_rec_y2 || m_rec_x1 == 0)
                {
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Processing pro = new Processing();

                int max = 0;
                int min = 0;
                double mean = 0;
                double sigma = 0;
                int column_area = 0;
                double area = 0;
                double distribution = 0;

                btnComputeStatBis.Enabled = false;

                // l_stat receives buffer_display_Bis and the normalised rectangle; the
                // distribution it returns is not included in this window's report.
                pro.l_stat(buffer_display_Bis, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref max, ref min, ref mean, ref sigma, ref column_area, ref area, ref distribution);

                btnComputeStatBis.Enabled = true;

                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Max = " + max.ToString() + "   Min = " + min.ToString() +
                       "\r\nMoyenne = " + mean.ToString("0.00") +
                       "\r\nSigma = " + sigma.ToString("0.000") +
                       "\r\nComptes (colonne) = " + column_area.ToString() + " ADU" +
                       "\r\nComptes (total) = " + area.ToString("0.000E00") + " ADU",
                       "Statistique", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("Max = " + max.ToString() + "   Min = " + min.ToString() +
                       "\r\nMean = " + mean.ToString("0.00") +
                       "\r\nSigma = " + sigma.ToString("0.000") +
                       "\r\nCount (columm) = " + column_area.ToString() + " ADU" +
                       "\r\nCount (total) = " + area.ToString("0.000E00") + " ADU",
                       "Statistic", MessageBoxButtons.OK);
                }
            }
        }
        // ******* Processing 46: Cosmic Removal 
        private void btnCosmicGo_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank working directory stops the run, and a trailing backslash is added, as
                // in the other 2D handlers.
                String input_path = txtPath.Text.Trim();
                if (input_path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (input_path.Substring(input_path.Length - 1, 1) != "\\") { input_path = input_path + "\\"; }
                String input = txtCosmicEntree.Text.Trim();
                String result = txtCosmicResult.Text.Trim();

                Processing pro = new Processing();

                btnSomme2DGo.Enabled = false;
                btnCosmicGo.Enabled = false;
                btnConstanteGo.Enabled = false;
                btnGo32To16.Enabled = false;
                btnDivGo.Enabled = false;
                btnGoPermut.Enabled = false;
                txt_Cosme_Go.Enabled = false;
                btn2DSoustraireGo_bis.Enabled = false;

                // The constant 100 goes to cosmic_removal as its numeric argument.
                // header_2D_courant is passed without ref here, so the call cannot make the form's
                // field refer to a different header.
                pro.cosmic_removal(input_path, input, result, 100, header_2D_courant, txtOutInfo5);

                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;

            }
        }

        // ******* Processing 45: 32 bits en 16bits
        private void btnGo32To16_Click(object sender, EventArgs e)
        {
        }

        // ******* Processing 44: Division 2 images par coefficient reel
        private void btnDivGo_Click(object sender, EventArgs e)
        {
            try
            {
                String input_path = txtPath.Text.Trim();
                if (input_path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (input_path.Substring(input_path.Length - 1, 1) != "\\") { input_path = input_path + "\\"; }
                // The three names are trimmed and passed with input_path. The coefficient is
                // parsed from txtDivCoef2D with the current culture, and bad text throws into the
                // catch before any control is disabled.
                String path1 = txtDiv2D1.Text.Trim();
                String path2 = txtDiv2D2.Text.Trim();
                String result = txtDiv2DResult.Text.Trim();
                double param = double.Parse(txtDivCoef2D.Text);

                Processing pro = new Processing();

                btnSomme2DGo.Enabled = false;
                btnCosmicGo.Enabled = false;
                btnConstanteGo.Enabled = false;
                btnGo32To16.Enabled = false;
                btnDivGo.Enabled = false;
                btnGoPermut.Enabled = false;
                txt_Cosme_Go.Enabled = false;
                btn2DSoustraireGo_bis.Enabled = false;

                // DivImg receives both images, the result name and the coefficient, and can
                // replace header_2D_courant because it is passed by reference.
                pro.DivImg(input_path, path1, path2, result, param, ref header_2D_courant, txtOutInfo5);

                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                btnSomme2DGo.Enabled = true;
                btnCosmicGo.Enabled = true;
                btnConstanteGo.Enabled = true;
                btnGo32To16.Enabled = true;
                btnDivGo.Enabled = true;
                btnGoPermut.Enabled = true;
                txt_Cosme_Go.Enabled = true;
                btn2DSoustraireGo_bis.Enabled = true;
            }
        }
        /// ********* Spectro 36 :  BIN of spectrum
        private void btnBin_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank working directory stops the binning, and a trailing backslash is added.
                String input_path = txtPath.Text.Trim();
                if (input_path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                if (input_path.Substring(input_path.Length - 1, 1) != "\\") { input_path = input_path + "\\"; }
                // The input and output names are used exactly as typed, without Trim.
                String input = txtBinIn.Text;
                String output = txtBinOut.Text;
                int coef;
                // The bin coefficient must parse as an integer; any integer, 0 and negatives
                // included, passes this check and goes to BinSpectre.
                bool res = int.TryParse(txtBinCoef.Text, out coef);
                if (res == false)
                {
                    MessageBox.Show("Le coefficient n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Spectro spectro = new Spectro();

                // Only the five buttons of the spectrum panel are disabled here, not the 2D ones;
                // both the normal path and the catch turn them back on.
                btnAdd.Enabled = false;
                btnAdd2.Enabled = false;
                btnMult.Enabled = false;
                btnSommeGo.Enabled = false;
                btnBin.Enabled = false;

                spectro.BinSpectre(input_path, input, coef, output, txtOutInfo2);

                btnAdd.Enabled = true;
                btnAdd2.Enabled = true;
                btnMult.Enabled = true;
                btnSommeGo.Enabled = true;
                btnBin.Enabled = true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                btnAdd.Enabled = true;
                btnAdd2.Enabled = true;
                btnMult.Enabled = true;
                btnSommeGo.Enabled = true;
                btnBin.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the typed command when Enter is pressed in txtCommande; every other key is left to
        /// the text box.
        /// </summary>
        private void txtCommande_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter reaches KeyPress as the carriage-return character '\r'.
            if (e.KeyChar == '\r')
            {
                // The text is copied before the box is cleared, so ExecuteCommand gets the command
                // while the box is already empty for the next entry.
                string cmd = txtCommande.Text;
                txtCommande.Text = "";
                ExecuteCommand(cmd);
                // Setting Handled keeps the text box from processing the Enter character itself.
                e.Handled = true;
            }
        }
    }
}
