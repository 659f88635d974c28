/*
 * Event handlers for several tabs of the main form: 2D image arithmetic, echelle and animation
 * options, spectrum renaming and mirroring, Julian-day conversion, and stepping to the next or
 * previous numbered image. Most handlers follow the same path: trim the working directory from
 * txtPath and add a trailing backslash, parse numeric fields with TryParse, and show a French or
 * English message chosen by Global.LANGUE. They then disable a group of related buttons, run one
 * synchronous call on a Processing, FileIO, Spectro or Vhelio object, and enable the buttons
 * again. The header_2D_courant, header_courant and profil_courant fields are shared with those
 * helpers.
 */
namespace dalsavan {
    public partial class Form1 : System.Windows.Forms.Form {

        ////////////////////////////////////////////////////////
        // MENUS // MATHS // MENUS //  // MENUS //// MENUS // //
        ////////////////////////////////////////////////////////

        // Soustraction par 2D OFFSET
        private void btn2DOffsetGo_Click(object sender, System.EventArgs e) {
            // Every early return before the buttons are disabled leaves them enabled, so only the
            // helper call needs the catch block below to restore them.
            try {
                string path_work = (txtPath.Text).Trim();
                if (path_work == "") {
                    System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
                }
                // The path is known to be non-empty here, so Substring on the last character is
                // safe. Adding the backslash lets file names be joined by plain concatenation.
                if (path_work.Substring(path_work.Length - 1, 1) != "\\") { path_work += "\\"; }

                string name1 = txt2DOffsetNom1.Text;
                string name2 = txt2DOffsetNom2.Text;
                int constante;
                bool flag;
                // Only a whole number is accepted. A value such as "2.5" fails TryParse and ends
                // the handler with an error box.
                flag = System.Int32.TryParse(txt2DOffsetConstante.Text, out constante);
                if (flag == false) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("La valeur de la constante est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("Invalid constant value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }

                Processing tt = new Processing();
                // Disables the six 2D action buttons while Offset runs on the UI thread, so no
                // second operation can start until it returns.
                btn2DSoustraireGo.Enabled = false; btn2DTranslationGo.Enabled = false;
                btn2DSommeGo.Enabled = false; btn2DOffsetGo.Enabled = false;
                btn2DSubskyGo.Enabled = false; btn2DCropGo.Enabled = false;
                // Offset receives the working directory, the input name, the integer constant, the
                // output name, the shared 2D header by reference and the 2D output box.
                tt.Offset(path_work, name1, constante, name2, ref header_2D_courant, txt2DOut);
                btn2DSoustraireGo.Enabled = true; btn2DTranslationGo.Enabled = true;
                btn2DSommeGo.Enabled = true; btn2DOffsetGo.Enabled = true;
                btn2DSubskyGo.Enabled = true; btn2DCropGo.Enabled = true;
            }

            catch (System.Exception f) {
                // Concatenating the exception gives its ToString text, which includes the type and
                // stack trace. The buttons disabled above are then enabled again.
                System.Windows.Forms.MessageBox.Show("Erreur : " + f);
                btn2DSoustraireGo.Enabled = true; btn2DTranslationGo.Enabled = true;
                btn2DSommeGo.Enabled = true; btn2DOffsetGo.Enabled = true;
                btn2DSubskyGo.Enabled = true; btn2DCropGo.Enabled = true;
            }
        } // fin offset

        // Retrait de fond de ciel
        private void btn2DSubskyGo_Click(object sender, System.EventArgs e) {
            try {
                // Uses the same working-directory check and trailing-backslash step as the offset
                // handler.
                string path_work = (txtPath.Text).Trim();
                if (path_work == "") {
                    System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
                }
                if (path_work.Substring(path_work.Length - 1, 1) != "\\") { path_work += "\\"; }

                string name1 = txt2DSubskyNom1.Text;
                string name2 = txt2DSubskyNom2.Text;
                int order, mask;
                bool flag;
                // The fitting order must parse as an integer. Its range is not checked here and is
                // passed to the helper unchanged.
                flag = System.Int32.TryParse(txt2DSubskyOrdre.Text, out order);
                if (flag == false) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("La valeur de l'ordre du polynôme d'ajustement est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("Invalid fitting polynomial order.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }

                // The mask threshold is optional. A blank field leaves mask at 0, which selects
                // the unmasked fit further down.
                string chaine = (txt2DSubskySeuil.Text).Trim();
                mask = 0;
                if (chaine != "") {
                    // Parses the untrimmed text. Int32.TryParse with default styles already allows
                    // surrounding white space, so the result matches parsing chaine.
                    flag = System.Int32.TryParse(txt2DSubskySeuil.Text, out mask);
                    if (flag == false) {
                        if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("La valeur du seuil pour le masque est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                        else { System.Windows.Forms.MessageBox.Show("Invalid mask threshold value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                        return;
                    }
                }

                Processing tt = new Processing();

                // Validation is finished at this point, so the buttons are disabled only once the
                // work is about to start.
                btn2DSoustraireGo.Enabled = false; btn2DTranslationGo.Enabled = false;
                btn2DSommeGo.Enabled = false; btn2DOffsetGo.Enabled = false;
                btn2DSubskyGo.Enabled = false; btn2DCropGo.Enabled = false;
                // The progress line is appended and the box scrolled to its end before the long
                // call.
                if (Global.LANGUE == "FR") { txt2DOut.Text = txt2DOut.Text + "Retrait du fond de ciel..." + "\r\n"; }
                else { txt2DOut.Text = txt2DOut.Text + "Remove sky background..." + "\r\n"; }
                txt2DOut.SelectionStart = txt2DOut.TextLength; txt2DOut.ScrollToCaret();
                // DoEvents lets the form repaint the message and the disabled buttons before
                // subsky blocks the UI thread.
                System.Windows.Forms.Application.DoEvents();

                int points = 0;
                // A blank threshold or one of 0 or less runs subsky with no mask. A positive
                // threshold runs subsky_mask with it. For example, "0" or "-5" both take the plain
                // path. Either call fills points by reference. A false result returns at once,
                // with no result lines, and the finally block below re-enables the buttons.
                if (chaine == "" || mask <= 0) { if (tt.subsky(path_work, name1, name2, order, ref points, ref header_2D_courant) == false) { return; } }
                else { if (tt.subsky_mask(path_work, name1, name2, order, mask, ref points, ref header_2D_courant, txt2DOut) == false) { return; } }
                if (Global.LANGUE == "FR") { txt2DOut.Text = txt2DOut.Text + "Nombre de pointages = " + points + System.Environment.NewLine; }
                else { txt2DOut.Text = txt2DOut.Text + "Pointing number = " + points + System.Environment.NewLine; }

                // The reported output file is the working directory plus the second name plus the
                // Global.FITS suffix.
                string nom_img2d = path_work + name2 + Global.FITS;
                if (Global.LANGUE == "FR") { txt2DOut.Text = txt2DOut.Text + "Image traitée : " + nom_img2d + System.Environment.NewLine; }
                else { txt2DOut.Text = txt2DOut.Text + "Processed image : " + nom_img2d + System.Environment.NewLine; }

                txt2DOut.Text = txt2DOut.Text + "Ok." + System.Environment.NewLine;
                txt2DOut.SelectionStart = txt2DOut.TextLength; txt2DOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                btn2DSoustraireGo.Enabled = true; btn2DTranslationGo.Enabled = true;
                btn2DSommeGo.Enabled = true; btn2DOffsetGo.Enabled = true;
                btn2DSubskyGo.Enabled = true; btn2DCropGo.Enabled = true;
            }

            catch (System.Exception g) {
                // Re-enables the buttons after an error. The finally block below repeats this.
                System.Windows.Forms.MessageBox.Show("Erreur : " + g);
                btn2DSoustraireGo.Enabled = true; btn2DTranslationGo.Enabled = true;
                btn2DSommeGo.Enabled = true; btn2DOffsetGo.Enabled = true;
                btn2DSubskyGo.Enabled = true; btn2DCropGo.Enabled = true;
            }

            finally {
                // The finally block runs on every exit, including the return after subsky or
                // subsky_mask reports false. Without it the buttons would stay disabled after that
                // return.
                btn2DSoustraireGo.Enabled = true; btn2DTranslationGo.Enabled = true;
                btn2DSommeGo.Enabled = true; btn2DOffsetGo.Enabled = true;
                btn2DSubskyGo.Enabled = true; btn2DCropGo.Enabled = true;
            }

        } // fin subsky

        ////////////////////////////////////////////////////////
        // MENUS // Echelle // MENUS //  // MENUS //// MENUS //
        ////////////////////////////////////////////////////////

        // checkbox Eshel et LED
        private void chkEshelLED_CheckedChanged(object sender, System.EventArgs e) {
            // The LED count control and its label are enabled or disabled together, following the
            // check box.
            if (chkEshelLED.Checked == true) { numEshelNbLed.Enabled = true; lblLED.Enabled = true; }
            else { numEshelNbLed.Enabled = false; lblLED.Enabled = false; }
        }


        ///////////////////////////////////////////////////////
        // MENUS // Spectro // MENUS //  // MENUS //// MENUS // 
        ///////////////////////////////////////////////////////

        // bouton copier
        private void BtnCopier_Click(object sender, System.EventArgs e) {
            // Opens a new Profil window, then hands it the current profile and the name in
            // txtLoadNameNorm.
            Profil newPw = new Profil();
            newPw.Show();
            newPw.CreateWndPro(profil_courant, txtLoadNameNorm.Text);
        }

        // Bouton chargement image suivante
        private void btnSuivant_Click(object sender, System.EventArgs e) {
            // Works out the next file name from the current one. The text after the last match of
            // the object suffix is read as a counter and increased by one.
            string nom = (txtLoadName.Text).Trim();
            string debut;
            string suffixe = (txtSuffixeObjet.Text).Trim();
            // The suffix text is used as a regular-expression pattern, not as literal text, so
            // characters such as '.' or '+' keep their regex meaning.
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(suffixe);
            bool flag = false;
            int index = 0;
            // The loop keeps only the index of the last match. For "vega-neon-12" with suffix "-",
            // index ends at 9. An empty suffix matches at every position, including the end, so
            // index becomes the name length.
            foreach (System.Text.RegularExpressions.Match match in regEx.Matches(nom)) { flag = true; index = match.Index; }
            // debut is everything before the last match, "vega-neon" in the example above.
            if (flag == true) { debut = nom.Substring(0, index); }
            else {
                if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Le suffixe du nom de l'image " + nom + " n'est pas valide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); }
                else { System.Windows.Forms.MessageBox.Show("The suffix of image name " + nom + " is unvalid.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); }
                return;
            }

            string nom2 = debut + (txtSuffixeObjet.Text).Trim();
            // index2 adds the length of the suffix text, not of the match, so the counter is taken
            // right after the match only when the two lengths agree.
            int index2 = index + ((txtSuffixeObjet.Text).Trim()).Length;
            // fin is the tail after the suffix, "12" in the example. With an empty suffix it is
            // empty.
            string fin = nom.Substring(index2, nom.Length - index2);
            string nom_suivant;
            int compteur;
            // TryParse fails on an empty or non-numeric tail, so such names take the "1" branch
            // below.
            bool flag_entier = System.Int32.TryParse(fin, out compteur);
            // "vega-neon-12" gives 13, so the candidate is "vega-neon-13". A tail such as "a"
            // gives "vega-neon-1" instead.
            if (flag_entier == true) { compteur++; nom_suivant = nom2 + compteur; }
            else { nom_suivant = nom2 + "1"; }
            string path_cor = (txtPath.Text).Trim();
            if (path_cor == "") {
                System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
            }
            if (path_cor.Substring(path_cor.Length - 1, 1) != "\\") { path_cor += "\\"; }
            // The candidate file is the working directory plus the new name plus Global.FITS.
            string nom_fichier = path_cor + nom_suivant + Global.FITS;
            // Nothing changes, and no message appears, when the candidate file does not exist, so
            // stepping stops silently at the end of a series.
            if (System.IO.File.Exists(nom_fichier) == true) {
                txtLoadName.Text = nom_suivant;
                // The name box is updated first, and the cursor shows a wait state only for the
                // duration of the load call.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ChargeAfficheImage(0, "");
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        // Bouton chargement bis image suivante
        private void btnSuivantBis_Click(object sender, System.EventArgs e) {
            // Steps the second image name by splitting on '-' and treating the last part as the
            // counter.
            string nom = (txtLoadNameBis.Text).Trim();
            string[] splitResult;
            char[] delimiter = { '-' };
            // RemoveEmptyEntries drops empty parts, so "vega--3" splits into "vega" and "3" and is
            // rebuilt as "vega-4", with a single dash.
            splitResult = nom.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
            // An empty or all-dash name gives no parts, and the handler stops there.
            if (splitResult.Length == 0) { return; }
            string text = "";
            int nb = splitResult.Length - 1;
            // With one part the whole name becomes the prefix. Otherwise every part except the
            // last is rejoined with a '-' after each one, so "vega-neon-3" gives "vega-neon-".
            if (nb == 0) { text = nom; }
            else { for (int i = 0; i < nb; i++) { text = text + splitResult[i] + "-"; } }
            string debut = text;

            string nom_suivant;
            int compteur;
            // The last part is the counter. With a single part, the same text is also the prefix.
            // For example, "vega" gives "vega1", and "5" gives "56".
            bool flag_entier = System.Int32.TryParse(splitResult[nb], out compteur);
            // "vega-neon-3" becomes "vega-neon-4". A non-numeric last part such as "x" in "vega-x"
            // gives "vega-x1", because the last part is parsed but still kept in the prefix only
            // when there are several parts. Here "vega-" plus "1" gives "vega-1".
            if (flag_entier == true) { compteur++; nom_suivant = debut + compteur; }
            else { nom_suivant = debut + "1"; }
            string path_cor = (txtPath.Text).Trim();
            if (path_cor == "") {
                System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
            }
            if (path_cor.Substring(path_cor.Length - 1, 1) != "\\") { path_cor += "\\"; }
            string nom_fichier = path_cor + nom_suivant + Global.FITS;
            // As with the first image, the box and display change only if the candidate file
            // exists.
            if (System.IO.File.Exists(nom_fichier) == true) {
                txtLoadNameBis.Text = nom_suivant;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ChargeAfficheImageBis(0, "");
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        // Bouton chargement image précédente
        private void btnPrecedent_Click(object sender, System.EventArgs e) {
            string nom = (txtLoadName.Text).Trim();
            string debut;
            string suffixe = (txtSuffixeObjet.Text).Trim();
            // Same suffix-pattern search as the next-image handler. Only the counter step below
            // differs.
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(suffixe);
            bool flag = false;
            int index = 0;
            foreach (System.Text.RegularExpressions.Match match in regEx.Matches(nom)) { flag = true; index = match.Index; }
            if (flag == true) { debut = nom.Substring(0, index); }
            else {
                if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Le suffixe du nom de l'image " + nom + " n'est pas valide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); }
                else { System.Windows.Forms.MessageBox.Show("The suffix of image name " + nom + " is unvalid.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); }
                return;
            }

            string nom2 = debut + (txtSuffixeObjet.Text).Trim();
            int index2 = index + ((txtSuffixeObjet.Text).Trim()).Length;
            string fin = nom.Substring(index2, nom.Length - index2);
            string nom_suivant;
            int compteur;
            bool flag_entier = System.Int32.TryParse(fin, out compteur);
            // The counter goes down by one, so "vega-neon-12" gives "vega-neon-11". "vega-neon-0"
            // gives "vega-neon--1". A non-numeric tail still gives the suffix plus "1", the same
            // as in the next-image handler.
            if (flag_entier == true) { compteur--; nom_suivant = nom2 + compteur; }
            else { nom_suivant = nom2 + "1"; }
            string path_cor = (txtPath.Text).Trim();
            if (path_cor == "") {
                System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
            }
            if (path_cor.Substring(path_cor.Length - 1, 1) != "\\") { path_cor += "\\"; }
            string nom_fichier = path_cor + nom_suivant + Global.FITS;
            // The previous file is loaded only if it exists on disk, so the counter is never
            // checked against a lower bound.
            if (System.IO.File.Exists(nom_fichier) == true) {
                txtLoadName.Text = nom_suivant;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ChargeAfficheImage(0, "");
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        // Bouton chargement bis image précédente
        private void btnPrecedentBis_Click(object sender, System.EventArgs e) {
            // Same dash-split prefix rebuild as the next-image handler for the second image.
            string nom = (txtLoadNameBis.Text).Trim();
            string[] splitResult;
            char[] delimiter = { '-' };
            splitResult = nom.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
            if (splitResult.Length == 0) { return; }
            string text = "";
            int nb = splitResult.Length - 1;
            if (nb == 0) { text = nom; }
            else { for (int i = 0; i < nb; i++) { text = text + splitResult[i] + "-"; } }
            string debut = text;

            string nom_suivant;
            int compteur;
            bool flag_entier = System.Int32.TryParse(splitResult[nb], out compteur);
            // "vega-neon-4" gives "vega-neon-3". A non-numeric last part falls back to appending
            // "1".
            if (flag_entier == true) { compteur--; nom_suivant = debut + compteur; }
            else { nom_suivant = debut + "1"; }
            string path_cor = (txtPath.Text).Trim();
            if (path_cor == "") {
                System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
            }
            if (path_cor.Substring(path_cor.Length - 1, 1) != "\\") { path_cor += "\\"; }
            string nom_fichier = path_cor + nom_suivant + Global.FITS;
            if (System.IO.File.Exists(nom_fichier) == true) {
                txtLoadNameBis.Text = nom_suivant;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ChargeAfficheImageBis(0, "");
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        ///////////////////////////////////////////////////////
        // MENUS // Rename // MENUS //  // MENUS //// MENUS // 
        ///////////////////////////////////////////////////////

        // Bouton Renommer un spectre
        private void btnRenameSpectre_Click(object sender, System.EventArgs e) {
            try {
                string path_work = (txtPath.Text).Trim();
                if (path_work == "") {
                    System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
                }
                if (path_work.Substring(path_work.Length - 1, 1) != "\\") { path_work += "\\"; }

                // Input and output names are trimmed here, unlike the names in the 2D handlers.
                string name_in = (txtRenameSpectreIn.Text).Trim();
                string name_out = (txtRenameSpectreOut.Text).Trim();
                int nb;
                bool flag;
                // The spectrum count must be an integer. The next check rejects 0 and negative
                // counts.
                flag = System.Int32.TryParse(txtRenameSpectreNb.Text, out nb);
                if (flag == false) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("La valeur du nombre d'images est incorrecte.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("The images number value is not valid.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }
                if (nb < 1) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Le nombre de spectres est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("Invalid number of spectra.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }

                int index_depart;
                // The first index may be any integer, including zero or a negative value.
                flag = System.Int32.TryParse(txtRenameFirstIndex.Text, out index_depart);
                if (flag == false) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("La valeur de l'index est incorrecte.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("The index value is not valid.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }

                FileIO tt = new FileIO();
                // Disables the five spectrum-tool buttons on this tab while the rename runs.
                btnRenameSpectre.Enabled = false; btnConvertFormatGo.Enabled = false; btnEchantGo.Enabled = false; btnMiroirGo.Enabled = false; btnFluxGo.Enabled = false;
                // RenommeSpectre receives the working directory, both names, the first index and
                // the count, with the shared 1D header by reference and txtOutInfo20 for output.
                tt.RenommeSpectre(path_work, name_in, name_out, index_depart, nb, ref header_courant, txtOutInfo20);
                btnRenameSpectre.Enabled = true; btnConvertFormatGo.Enabled = true; btnEchantGo.Enabled = true; btnMiroirGo.Enabled = true; btnFluxGo.Enabled = true;
            }
            catch (System.Exception f) {
                System.Windows.Forms.MessageBox.Show("Erreur : " + f);
                btnRenameSpectre.Enabled = true; btnConvertFormatGo.Enabled = true; btnEchantGo.Enabled = true; btnMiroirGo.Enabled = true; btnFluxGo.Enabled = true;
            }
        }

        // Bouton renommer spectre - auto nb
        private void btnRenameSpectreGetNb_Click(object sender, System.EventArgs e) {
            // Fills the count field by probing numbered files on disk. Unlike the other handlers,
            // this one shows the missing-path error in a titled box in French only.
            string path_work = (txtPath.Text).Trim();
            if (path_work == "") {
                System.Windows.Forms.MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            if (path_work.Substring(path_work.Length - 1, 1) != "\\") { path_work += "\\"; }

            string nom_fits;
            int nb = 0;
            // Tries name1, name2, name3 and so on, starting at 1, until a file is missing. The
            // count stops at the first gap in the series.
            do {
                nb++;
                nom_fits = path_work + (txtRenameSpectreIn.Text).Trim() + nb + Global.FITS;
            }
            while (System.IO.File.Exists(nom_fits));
            // The loop ends one past the last existing file, so nb is reduced by one. With name1
            // to name3 present, the loop ends at 4 and shows 3. With no name1, it shows 0.
            nb--;
            txtRenameSpectreNb.Text = nb.ToString();
        }


        /////////////////////////////////////////////////////
        // MENUS // Calib 2D // MENUS //  // MENUS //// MENUS // 
        /////////////////////////////////////////////////////

        // Soustraction de 2 images 2D bis
        private void btn2DSoustraireGo_bis_Click(object sender, System.EventArgs e) {
            try {
                string path_work = (txtPath.Text).Trim();
                if (path_work == "") {
                    System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
                }
                if (path_work.Substring(path_work.Length - 1, 1) != "\\") { path_work += "\\"; }

                // Chemin sous répertoire bis
                string path_bis;
                // Files are read from a "calib" subfolder of the working directory when that
                // folder exists. Otherwise the working directory itself is used.
                if (System.IO.Directory.Exists(path_work + "calib")) { path_bis = path_work + "calib\\"; }
                else { path_bis = path_work; }

                string name1 = txt2DSoustraireNom1_bis.Text;
                string name2 = txt2DSoustraireNom2_bis.Text;
                string name3 = txt2DSoustraireNom3_bis.Text;
                int nb;
                bool flag;
                flag = System.Int32.TryParse(txt2DSoustraireNombre_bis.Text, out nb);

                // A parse failure and a count below 1 show the same message.
                if (flag == false) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("Invalid number of images.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }

                if (nb < 1) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("Invalid number of images.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }

                Processing tt = new Processing();
                // Disables this tab's eight action controls, including txt_Cosme_Go, while the
                // subtraction runs.
                btnSomme2DGo.Enabled = false; btnCosmicGo.Enabled = false; btnConstanteGo.Enabled = false; btnGo32To16.Enabled = false; btnDivGo.Enabled = false; btnGoPermut.Enabled = false; txt_Cosme_Go.Enabled = false; btn2DSoustraireGo_bis.Enabled = false;
                // Soust2D receives both the working directory and the directory chosen above,
                // three names, the image count, the shared 2D header by reference and txtOutInfo5.
                tt.Soust2D(path_work, path_bis, name1, name2, name3, nb, ref header_2D_courant, txtOutInfo5);
                btnSomme2DGo.Enabled = true; btnCosmicGo.Enabled = true; btnConstanteGo.Enabled = true; btnGo32To16.Enabled = true; btnDivGo.Enabled = true; btnGoPermut.Enabled = true; txt_Cosme_Go.Enabled = true; btn2DSoustraireGo_bis.Enabled = true;
            }
            catch (System.Exception f) {
                System.Windows.Forms.MessageBox.Show("Erreur : " + f);
                btnSomme2DGo.Enabled = true; btnCosmicGo.Enabled = true; btnConstanteGo.Enabled = true; btnGo32To16.Enabled = true; btnDivGo.Enabled = true; btnGoPermut.Enabled = true; txt_Cosme_Go.Enabled = true; btn2DSoustraireGo_bis.Enabled = true;
            }
        }

        /////////////////////////////////////////////////////
        // MENUS // Animation // MENUS //  // MENUS //// MENUS // 
        /////////////////////////////////////////////////////

        // coche radio fits
        private void radioAnimFits_CheckedChanged(object sender, System.EventArgs e) { txtAnimInSpectres.Enabled = true; txtAnimNombre.Enabled = true; txtAnimInList.Enabled = false; }

        // coche radio dat
        private void radioAnimDat_CheckedChanged(object sender, System.EventArgs e) { txtAnimInSpectres.Enabled = false; txtAnimNombre.Enabled = false; txtAnimInList.Enabled = true; }

        // Bouton convertir JD
        private void btnAnimJD_Click(object sender, System.EventArgs e) {
            // Converts a calendar date to a Julian day. The day field is parsed as a double, so a
            // fractional day such as 12.5 is accepted.
            Vhelio tt = new Vhelio();
            double jour;
            // double.Parse follows the current culture's decimal separator. Any parse exception is
            // turned into the date error box.
            try { jour = double.Parse(txtAnimJour.Text); }
            catch (System.Exception) {
                if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Date incorrecte.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                else { System.Windows.Forms.MessageBox.Show("Invalid date.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                return;
            }
            int mois;
            // Month and year must be integers. Their ranges are not checked here.
            try { mois = int.Parse(txtAnimMois.Text); }
            catch (System.Exception) {
                if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Date incorrecte.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                else { System.Windows.Forms.MessageBox.Show("Invalid date.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                return;
            }
            int an;
            try { an = int.Parse(txtAnimAnnee.Text); }
            catch (System.Exception) {
                if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Date incorrecte.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                else { System.Windows.Forms.MessageBox.Show("Invalid date.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                return;
            }
            // Disables the four animation buttons around the date2jd call.
            btnGoAnimation.Enabled = false; btnGoPhase.Enabled = false; btnAnimJD.Enabled = false; btnAnimDay.Enabled = false;
            double sortie_jd = tt.date2jd(jour, mois, an);
            btnGoAnimation.Enabled = true; btnGoPhase.Enabled = true; btnAnimJD.Enabled = true; btnAnimDay.Enabled = true;
            // The format "0.#######" prints up to seven decimals and drops trailing zeros.
            if (Global.LANGUE == "FR") { txtAnimOut.Text = txtAnimOut.Text + "Jour Julien = " + sortie_jd.ToString("0.#######") + "\r\n"; }
            else { txtAnimOut.Text = txtAnimOut.Text + "Julian Day = " + sortie_jd.ToString("0.#######") + "\r\n"; }
            txtAnimOut.Text = txtAnimOut.Text + "Ok. \r\n";
            txtAnimOut.SelectionStart = txtAnimOut.TextLength; txtAnimOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
        }

        // Bouton convertir en date
        private void btnAnimDay_Click(object sender, System.EventArgs e) {
            Vhelio tt = new Vhelio();
            double jd;
            // The reverse conversion takes a Julian day as a double, with culture-dependent
            // parsing as above.
            try { jd = double.Parse(txtAnimJd.Text); }
            catch (System.Exception) {
                if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Jour Julien incorrect.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                else { System.Windows.Forms.MessageBox.Show("Invalid Julian day.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                return;
            }
            btnGoAnimation.Enabled = false; btnGoPhase.Enabled = false; btnAnimJD.Enabled = false; btnAnimDay.Enabled = false;

            double jour = 0.0;
            int mois = 0; int annee = 0;
            // jd2date returns the day, month and year through its three ref arguments, so their
            // starting values of zero are only placeholders.
            tt.jd2date(jd, ref jour, ref mois, ref annee);

            btnGoAnimation.Enabled = true; btnGoPhase.Enabled = true; btnAnimJD.Enabled = true; btnAnimDay.Enabled = true;
            // Both language branches build the same "Date = day / month / year" line. The day is
            // printed as a double and may keep a fraction.
            if (Global.LANGUE == "FR") { txtAnimOut.Text = txtAnimOut.Text + "Date = " + jour + " / " + mois + " / " + annee + "\r\n"; }
            else { txtAnimOut.Text = txtAnimOut.Text + "Date = " + jour + " / " + mois + " / " + annee + "\r\n"; }
            txtAnimOut.Text = txtAnimOut.Text + "Ok. \r\n";
            txtAnimOut.SelectionStart = txtAnimOut.TextLength; txtAnimOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
        }

        // Bouton indificateur GIF
        private void chkMakeGif_CheckedChanged(object sender, System.EventArgs e) {
            // The delay field is enabled only while GIF output is checked.
            if (chkMakeGif.Checked == true) { txtAnimDelay.Enabled = true; }
            else { txtAnimDelay.Enabled = false; }
        }

        // Bouton Inverser les spectres
        private void btnMiroirGo_Click(object sender, System.EventArgs e) {
            try {
                string path_work = (txtPath.Text).Trim();
                if (path_work == "") {
                    System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni."); return;
                }
                if (path_work.Substring(path_work.Length - 1, 1) != "\\") { path_work += "\\"; }

                // These names are not trimmed, so leading or trailing spaces go to MiroirSpectre
                // as typed.
                string name_in = txtMiroirEntree.Text;
                string name_out = txtMiroirSortie.Text;

                double lambda_pivot;
                // The pivot wavelength may be fractional. TryParse also uses the current culture's
                // decimal separator.
                bool flag_double = System.Double.TryParse(txtMiroirLambda.Text, out lambda_pivot);
                if (flag_double == false) {
                    if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("La valeur de la longueur d'onde pivot n'est pas valide.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    else { System.Windows.Forms.MessageBox.Show("Invalid pivot wavelength value.", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                    return;
                }
                Spectro tt = new Spectro();
                // Uses the same button group as the rename handler, so rename, convert, sampling,
                // mirror and flux cannot overlap.
                btnRenameSpectre.Enabled = false; btnConvertFormatGo.Enabled = false; btnEchantGo.Enabled = false; btnMiroirGo.Enabled = false; btnFluxGo.Enabled = false;
                // MiroirSpectre receives the working directory, the input name, the pivot
                // wavelength, the output name and txtOutInfo20.
                tt.MiroirSpectre(path_work, name_in, lambda_pivot, name_out, txtOutInfo20);
                btnRenameSpectre.Enabled = true; btnConvertFormatGo.Enabled = true; btnEchantGo.Enabled = true; btnMiroirGo.Enabled = true; btnFluxGo.Enabled = true;
            }
            catch (System.Exception e2) {
                System.Windows.Forms.MessageBox.Show("Erreur : " + e2);
                btnRenameSpectre.Enabled = true; btnConvertFormatGo.Enabled = true; btnEchantGo.Enabled = true; btnMiroirGo.Enabled = true; btnFluxGo.Enabled = true;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////// 
        // Functions // Functions // Functions // Functions // Functions // Functions //  
        ////////////////////////////////////////////////////////////////////////////////// 

        // Correction du chemin
        private string qualif_path(string input_path) {
            // Returns the trimmed path with a trailing backslash. For example, "C:\data" gives
            // "C:\data\".
            string path_work = (input_path).Trim();
            if (path_work == "") {
                if (Global.LANGUE == "FR") { System.Windows.Forms.MessageBox.Show("Répertoire invalide (voir l'onglet Configuration).", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                else { System.Windows.Forms.MessageBox.Show("Invalid path (see Setup tab).", Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
                // On a blank path the message is shown and an empty string is returned, which a
                // caller can test for before building file names.
                return "";
            }
            // The path is non-empty here, so reading its last character is safe. A path already
            // ending in a backslash is left as it is.
            if (path_work.Substring(path_work.Length - 1, 1) != "\\") { path_work += "\\"; }

            return path_work;
        } // fin qualif 

        // Bouton chemin gnuplot
        private void btnPathGnuplot_Click(object sender, System.EventArgs e) {
            if (Global.LANGUE == "FR") { folderBrowser.Description = "Identifiez le répertoire d'installation de GNUPLOT"; }
            else { folderBrowser.Description = "Identify the GNUPLOT installation directory"; }
            // Clearing SelectedPath opens the dialog with no folder preselected.
            folderBrowser.SelectedPath = "";
            System.Windows.Forms.DialogResult r = folderBrowser.ShowDialog();
            // Only an OK result changes the field. The chosen folder is stored in lower case, and
            // a cancel leaves the previous value unchanged.
            if (r == System.Windows.Forms.DialogResult.OK) { this.txtPathGnuplot.Text = folderBrowser.SelectedPath.ToLower(); }
        }

    }
}
