/*
 * Builds the VHIRES spectrum-processing tab and the raw camera image tab of the main form. The Go
 * handler reads every text box, check box and radio button into a VHIRES_PARAM value, stops at the
 * first bad number with a French or English message chosen by Global.LANGUE, then hands the value
 * to Vhires.Process_Vhires along with header_2D_courant and the txtOutInfo170 log box.
 * LoadXMLVhires fills those same controls from an XML configuration, and the name and count
 * buttons fill the generic name and image count. StopPgm is cleared by Go and set by Stop. The raw
 * buttons feed each file dropped into listRawDrop to a FileIO loader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;



namespace dalsavan
{
    public partial class Form1 : Form
    {
       

        // ************
        // *** VHIRES ***
        // *************



        // *********************************
        // ***** Extraction du spectre ******
        // *********************************
        private void btnVHIRESGo_Click(object sender, EventArgs e)
        {
            // The working directory comes only from txtPath. Surrounding blanks are removed, so a
            // box holding only spaces counts as empty and is rejected.
            string work_dir = txtPath.Text.Trim();


            if (work_dir == "")
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                }
                else
                {
                    MessageBox.Show("Error : The working path is not given.");
                }

                return;
            }


            // A trailing backslash is added so later code can append file names directly, for
            // example "C:\obs" becomes "C:\obs\". The Substring call needs at least one character,
            // which the empty check above guarantees.
            if (work_dir.Substring(work_dir.Length - 1, 1) != "\\") work_dir = work_dir + "\\";


            // p is declared without an initialiser and is then filled field by field. The compiler
            // requires every field to be assigned before p is passed to Process_Vhires, so a field
            // added to VHIRES_PARAM must also get an assignment in this method.
            VHIRES_PARAM p;

            p.nom_generique = txtVHIRESNom.Text.Trim();
            p.nom_offset = txtVHIRESOffset.Text.Trim();
            p.nom_dark = txtVHIRESDark.Text.Trim();
            p.nom_flat = txtVHIRES_PRNU.Text.Trim();
            p.nom_cosmetique = textVHIRESCosmetique.Text.Trim();
            p.nom_objet = txtVHIRESObjet.Text.Trim();
            p.nom_reponse = txtVHIRESReponse.Text.Trim();
            p.mode_verif = chkVHIRESVerif.Checked;




            int n_im;
            // TryParse gives no range check. Zero or negative image counts pass here, and only
            // text that is not an integer is refused.
            bool result = Int32.TryParse(txtVHIRESNombre.Text, out n_im);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le nombre d'images est incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("The image number is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.nb = n_im;



            double taille_pix;
            // double.TryParse uses the current culture, so the decimal separator the user must
            // type ("9.0" or "9,0") follows the system regional settings. The same applies to
            // every double read in this handler.
            result = double.TryParse(txtVHIRESpixel.Text, out taille_pix);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La taille des pixels est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("The pixel size is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.pixel_size = taille_pix;



            int binfac;
            // Binning must be an integer. Its value is stored unchanged, with no limit on its
            // size.
            result = int.TryParse(txtVHIRESbinning.Text, out binfac);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Facteur de binning incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Binning factor is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.binning = binfac;




            // The check boxes and combo boxes are copied without validation. Empty file names or
            // an empty observer name reach Process_Vhires as empty strings.
            p.cosmique = chkVHIRESCosmique.Checked;
            p.normalisation = chkVHIRESNorme.Checked;
            p.div_tung = chkVHIRESDivTung.Checked;
            p.nom_tung = txtVHIRESTung.Text.Trim();
            p.nom_thar = txtVHIRESThAr.Text.Trim();
            p.observateur = comboObservateurVhires.Text.Trim();
            p.observatoire = comboObservatoireVhires.Text.Trim();
            p.instrument = comboInstrumentVhires.Text.Trim();

            // The three median radio buttons map to 0, 1 and 2. If none is checked, the else
            // branch also yields 2, the same value as the third button.
            if (radioVHIRESmedian1.Checked) p.mode_median = 0;
            else if (radioVHIRESmedian2.Checked) p.mode_median = 1;
            else p.mode_median = 2;


            // The observatory coordinates are optional. An empty box means 0.0, but text that is
            // present and not a number stops the run. For example, an empty latitude with
            // longitude "2.5" gives longitude 2.5 and latitude 0.0.
            double longitude, latitude, altitude;

            if (txtHelioLongitude.Text.Trim() == "")
            {
                longitude = 0.0;
            }
            else
            {
                result = double.TryParse(txtHelioLongitude.Text, out longitude);

                if (!result)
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

            if (txtHelioLatitude.Text.Trim() == "")
            {
                latitude = 0.0;
            }
            else
            {
                result = double.TryParse(txtHelioLatitude.Text, out latitude);

                if (!result)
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

            if (txtHelioAltitude.Text.Trim() == "")
            {
                altitude = 0.0;
            }
            else
            {
                result = double.TryParse(txtHelioAltitude.Text, out altitude);

                if (!result)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("L'altitude de l'observatoire est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                    else
                    {
                        MessageBox.Show("Invalid observatory altitude.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return;
                }
            }


            p.longitude = longitude;
            p.latitude = latitude;
            p.altitude = altitude;


            // Only the flag is read here. The radial-velocity box below is parsed whether or not
            // the CCF option is checked.
            p.compute_CCF = chkVHIRES_CCF.Checked;



            // The cosmic-ray coefficient is required even when chkVHIRESCosmique is unchecked.
            // Unparsable text aborts the run before any processing starts.
            double force_cosmique;
            result = double.TryParse(txtForceCosmique.Text, out force_cosmique);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Coefficient du filtre rayons cosmique invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Invalid cosmic rays filter coefficient.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.force_cosmique = force_cosmique;

            double offset_dt;
            // decalage is taken as a plain double. Its unit and use are decided inside
            // Process_Vhires.
            result = double.TryParse(textVHIRESDecalage.Text, out offset_dt);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Heure de décalage incorrect.",  Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Shift hour is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.decalage = offset_dt;


            double ref_x;
            // ref_x and ref_y are mandatory numbers. Either one failing to parse ends the handler
            // before the processing call.
            result = double.TryParse(txtVHIRESRefX.Text, out ref_x);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Heure de décalage incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Shift hour is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.ref_x = ref_x;


            double ref_y;
            result = double.TryParse(txtVHIRESRefY.Text, out ref_y);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Heure de décalage incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Shift hour is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.ref_y = ref_y;


            double vitesse_radiale;
            // Radial velocity is always parsed, so the box must hold a number even while it is
            // disabled because CCF is off.
            result = double.TryParse(txtVHIRES_RV.Text, out vitesse_radiale);
            if (!result)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Vitesse radiale incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Radial velocity not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            p.vitesse_radiale = vitesse_radiale;




            // The interpolation choice is not stored in p. It goes to Process_Vhires as its own
            // argument. Any state other than radioInterpolSpline checked means false.
            bool spline;
            if (radioInterpolSpline.Checked) spline = true;
            else spline = false;


            // An empty reference wavelength becomes 0.0 instead of an error, which follows the
            // same optional-field rule as the coordinates.
            double ref_lambda;
            if (textVHIRESrefLambda.Text.Trim() == "")
            {
                ref_lambda = 0.0;
            }
            else
            {
                result = double.TryParse(textVHIRESrefLambda.Text, out ref_lambda);
                if (!result)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Longueur d'onde de référence incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Incorrect reference wavelength.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return;
                }
            }
            p.ref_lambda = ref_lambda;



            // rv and cor_BERV start as one-element arrays so the ref parameters hold valid arrays
            // before the call. The scalars below start at 0.0 for the same reason. This handler
            // reads none of them back.
            double[] rv = new double[] { 0.0 };
            double[] cor_BERV = new double[] { 0.0 };

            double seeing = 0.0;
            double background = 0.0;

            double position1 = 0.0;
            double position2 = 0.0;
            double spectralFormatNumber = 0.0;



            // StopPgm is cleared before the run. btnVHIRESStop_Click is the handler that sets it
            // back to true.
            StopPgm = false;
            Vhires obj = new Vhires();
            string temp = "";


            // Go stays disabled from here until Process_Vhires returns. Both exit paths below turn
            // it back on. The log box is emptied so this run's output starts fresh.
            btnVHIRESGo.Enabled = false;

            txtOutInfo170.Text = "";


            double box_x = 0.0;
            double box_y = 0.0;
            double box_fwhm = 0.0;

            // temp is passed to two ref parameters, so both refer to one storage location.
            // Whatever Process_Vhires leaves there last is what ends up in txtLoadNameNorm on
            // success. header_2D_courant is a form field updated by reference.
            if (!obj.Process_Vhires(work_dir, p, ref header_2D_courant, ref temp, radioTempoFileYes.Checked, spline, ref rv, ref cor_BERV, ref seeing, ref background, ref position1, ref position2, ref spectralFormatNumber, chkAddObserverName.Checked, ref temp, ref box_x, ref box_y, ref box_fwhm, true, txtOutInfo170))
            {

                // On failure the button is restored and StopPgm is left true. txtLoadNameNorm
                // keeps its previous contents.
                btnVHIRESGo.Enabled = true;

                StopPgm = true;

                return;
            }

            // Only the successful path copies the returned name into txtLoadNameNorm.
            txtLoadNameNorm.Text = temp;
            btnVHIRESGo.Enabled = true;
        }



        // ***************************************
        // Identification du nom générique       *
        // ***************************************
        private void btnVHIRESGetNom_Click(object sender, EventArgs e)
        {
            // The current generic name is kept so the object name can be cleared only when the
            // user actually picks a different series.
            string temp = txtVHIRESNom.Text.Trim();


            // The same dialog loads either a FITS frame, to derive a generic name, or an XML
            // configuration. The choice depends on the extension of the picked file.
            OpenFileDialog open1 = new OpenFileDialog();


            if (Global.LANGUE == "FR")
            {
                // The FITS filter entry follows Global.FITS, so the dialog offers ".fit" or
                // ".fits" but not both. The second filter entry is always XML.
                if (Global.FITS == ".fit") open1.Filter = "Image FITS (*.fit)" + "|*.fit|" + "Configuration (*.xml)" + "|*.xml";
                else open1.Filter = "Image FITS (*.fits)" + "|*.fits|" + "Configuration (*.xml)" + "|*.xml";

            }
            else
            {
                if (Global.FITS == ".fit") open1.Filter = "FITS image (*.fit)" + "|*.fit|" + "Configuration (*.xml)" + "|*.xml";
                else open1.Filter = "FITS image (*.fits)" + "|*.fits|" + "Configuration (*.xml)" + "|*.xml";
            }

            // m_work_directory acts as a one-shot flag. The first dialog after it is set opens in
            // the working path. The flag is then cleared, and later dialogs get no
            // InitialDirectory from this code.
            if (m_work_directory)
            {
                open1.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }




            if (open1.ShowDialog() == DialogResult.OK)
            {


                // The extension test is case-insensitive, so "CONFIG.XML" is also routed to
                // LoadXMLVhires. Its bool result is not used here.
                if (System.IO.Path.GetExtension(open1.FileName).ToLower() == ".xml")
                {
                    LoadXMLVhires(open1.FileName);
                }
                else
                {

                    if (open1.FileName.Length > 0)
                    {
                        // SafeFileName holds no directory part. The last 4 or 5 characters are cut
                        // to match ".fit" or ".fits", which assumes the picked file carries the
                        // Global.FITS extension.
                        string temp1 = open1.SafeFileName;
                        if (Global.FITS == ".fit") temp1 = temp1.Remove(temp1.Length - 4);
                        else temp1 = temp1.Remove(temp1.Length - 5);


                        string[] pc;
                        char[] spearator = { '-' };

                        // The base name is split on dashes, and empty pieces are dropped. Every
                        // piece but the last is kept, each followed by a dash, so the trailing
                        // frame number is removed. For example "vega-3" gives ["vega","3"] and
                        // then "vega-", while "a-b-12" gives "a-b-".
                        pc = temp1.Split(spearator, StringSplitOptions.RemoveEmptyEntries);


                        string res = "";
                        int l = pc.Length - 1;
                        // With no dash there is one piece, l is 0, and the whole base name is used
                        // unchanged, with no dash added. A base name that leaves no pieces gives l
                        // = -1, so the loop does not run and res stays empty.
                        if (l == 0) res = temp1;
                        else
                        {
                            for (int i = 0; i < l; i++)
                            {
                                res = res + pc[i] + "-";
                            }
                        }

                        txtVHIRESNom.Text = res;

                        // A different generic name clears the object name so it is not carried
                        // over to another series. Picking the same series again keeps it.
                        if (res != temp) txtVHIRESObjet.Text = "";
                    }
                }
                open1.Dispose();
            }
        }


        //************************************************************
        // Identification directe du nombre d'images                *
        //************************************************************
        private void btnVHIRESNoombreImage_Click(object sender, EventArgs e)
        {
            // Same working-directory rule as the Go handler. Here the message is always in French
            // whatever Global.LANGUE is.
            string work_dir = txtPath.Text.Trim();

            if (work_dir == "")
            {
                MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (work_dir.Substring(work_dir.Length - 1, 1) != "\\") work_dir = work_dir + "\\";


            string f;
            int index = 0;
            // File names are probed as generic name, then 1, 2, 3 and so on, plus Global.FITS,
            // until one is missing. For example, with "vega-1.fit" to "vega-5.fit" present, index
            // stops at 6 and is decremented to 5.
            do
            {
                index++;

                f = work_dir + txtVHIRESNom.Text.Trim() + index.ToString() + Global.FITS;

            } while (File.Exists(f));

            // The count covers consecutive numbers from 1 only. If number 1 is missing the result
            // is 0, and a gap such as a missing frame 3 stops the count at 2 even when later
            // frames exist.
            index--;

            txtVHIRESNombre.Text = index.ToString();
        }


        //************
        // Stop     *
        //************
        private void btnVHIRESStop_Click(object sender, EventArgs e)
        {
            // This is the flag btnVHIRESGo_Click clears before a run and sets again when
            // processing fails.
            StopPgm = true;
        }


        // ******************************
        // Lecture du fichier de config *
        // ******************************
        private bool LoadXMLVhires(string nom)
        {
            // Any exception while reading, including a missing file or malformed XML, is shown
            // with its full text and gives false. Every other path returns true, including a file
            // whose root is not VHIRES.
            try
            {
                XmlReader oXmlReader = XmlReader.Create(nom);
                bool flag = false;
                string name1 = "";



                // txtOutInfo17 is emptied, while the messages below are appended to txtOutInfo170.
                txtOutInfo17.Text = "";

                // Both static flags on frm_setup_eshel are forced to true on every configuration
                // load, before any element is read.
                frm_setup_eshel.AUTO_ORDRES = true;
                frm_setup_eshel.ENABLE_SEUIL = true;


                // Until a node named VHIRES is met, name1 records the name of each node read.
                // After that, flag freezes name1 at "VHIRES", and the check after the loop relies
                // on this.
                while (oXmlReader.Read())
                {
                    if (flag == false)
                    {
                        name1 = oXmlReader.Name;
                        if (name1 == "VHIRES") flag = true;
                    }

                    // The body runs on the VHIRES start tag and reads its children until an end
                    // tag is current at the top of the loop. Children are expected to be flat text
                    // elements: one with nested elements would stop this loop at its first inner
                    // end tag.
                    if (oXmlReader.NodeType == XmlNodeType.Element && name1 == "VHIRES")
                    {
                        while (oXmlReader.NodeType != XmlNodeType.EndElement)
                        {
                            oXmlReader.Read();

                                // Each child block follows one pattern. It runs when the reader
                                // sits on that child's start tag, reads forward to the first end
                                // tag, copies any text node met on the way, then reads once more
                                // to step past the end tag. A self-closing child has no end tag of
                                // its own, so it would swallow the next element's text.
                                if (oXmlReader.Name == "ObjectName")
                                {
                                    while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                    {
                                        oXmlReader.Read();
                                        if (oXmlReader.NodeType == XmlNodeType.Text)
                                        {
                                            txtVHIRESObjet.Text = oXmlReader.Value;


                                            // Each loaded value is also echoed to the log in the
                                            // chosen language. The caret is moved to the end and
                                            // DoEvents lets the box repaint during the load.
                                            if (Global.LANGUE == "FR")
                                            {
                                                txtOutInfo170.Text = txtOutInfo170.Text + "Objet : " + oXmlReader.Value + "\r\n";

                                            } else
                                             { 
                                                 txtOutInfo170.Text = txtOutInfo170.Text + "Object : " + oXmlReader.Value + "\r\n";
                                            }

                                            txtOutInfo170.SelectionStart = txtOutInfo170.TextLength;
                                            txtOutInfo170.ScrollToCaret();
                                            Application.DoEvents();
                                    }
                                }
                                oXmlReader.Read();
                            }


                            // ProcessingDate is only written to the log. No control keeps it.
                            if (oXmlReader.Name == "ProcessingDate")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (Global.LANGUE == "FR")
                                        {
                                            txtOutInfo170.Text = txtOutInfo170.Text + "Date du dernier traitement : " + oXmlReader.Value + "\r\n";

                                        } else
                                        {
                                            txtOutInfo170.Text = txtOutInfo170.Text + "Latest processing date : " + oXmlReader.Value + "\r\n";
                                        }
                                        

                                        txtOutInfo17.SelectionStart = txtOutInfo17.TextLength;
                                        txtOutInfo17.ScrollToCaret();
                                        Application.DoEvents();
                                    }
                                }
                                oXmlReader.Read();
                            }


                            // The working path in txtPath is replaced by the stored one. The Go
                            // handler and the count button both read this box.
                            if (oXmlReader.Name == "Path")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        txtPath.Text = oXmlReader.Value;


                                        if (Global.LANGUE == "FR")
                                        {
                                            txtOutInfo170.Text = txtOutInfo170.Text + "Répertoire de travail : " + oXmlReader.Value + "\r\n";

                                        }
                                       else
                                         {
                                                txtOutInfo170.Text = txtOutInfo170.Text + "Working path : " + oXmlReader.Value + "\r\n";
                                         }

                                        txtOutInfo.SelectionStart = txtOutInfo.TextLength;
                                        txtOutInfo.ScrollToCaret();
                                        Application.DoEvents();
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "Instrument")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        // The value "NA" stands for an empty field. It clears the
                                        // combo box instead of being shown as text. Offset, Dark,
                                        // PRNU, Tungsten, ThAr, CosmeticFile and Response follow
                                        // the same rule.
                                        if (oXmlReader.Value == "NA") comboInstrumentVhires.Text = "";
                                        else comboInstrumentVhires.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "Site")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") comboObservatoireVhires.Text = "";
                                        else comboObservatoireVhires.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }


                            if (oXmlReader.Name == "Observer")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") comboObservateurVhires.Text = "";
                                        else comboObservateurVhires.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }


                            // The generic name and image count are copied as raw text with no
                            // check. A non-numeric Number is only rejected later, when Go parses
                            // txtVHIRESNombre.
                            if (oXmlReader.Name == "GenericName")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        txtVHIRESNom.Text = oXmlReader.Value;


                                    }
                                }
                                oXmlReader.Read();
                            }


                            if (oXmlReader.Name == "Number")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        txtVHIRESNombre.Text = oXmlReader.Value;


                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "Offset")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") txtVHIRESOffset.Text = "";
                                        else txtVHIRESOffset.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }


                            if (oXmlReader.Name == "Dark")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") txtVHIRESDark.Text = "";
                                        else txtVHIRESDark.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "PRNU")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") txtVHIRES_PRNU.Text = "";
                                        else txtVHIRES_PRNU.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }


                            if (oXmlReader.Name == "Tungsten")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") txtVHIRESTung.Text = "";
                                        else txtVHIRESTung.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "ThAr")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") txtVHIRESThAr.Text = "";
                                        else txtVHIRESThAr.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "CosmeticFile")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") textVHIRESCosmetique.Text = "";
                                        else textVHIRESCosmetique.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "Response")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        if (oXmlReader.Value == "NA") txtVHIRESReponse.Text = "";
                                        else txtVHIRESReponse.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "CosmicRaysFilter")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        // Only the exact text "Yes" checks the box. Any other
                                        // value, including "yes" or "True", unchecks it.
                                        if (oXmlReader.Value == "Yes") chkVHIRESCosmique.Checked = true;
                                        else chkVHIRESCosmique.Checked = false;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            // PosX, PosY, DeltaHour, PixelSize, LambdaRef and Binning are copied
                            // as text without parsing. Errors in them appear only when
                            // btnVHIRESGo_Click validates the boxes.
                            if (oXmlReader.Name == "PosX")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        txtVHIRESRefX.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "PosY")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        txtVHIRESRefY.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "DeltaHour")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        textVHIRESDecalage.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "PixelSize")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        txtVHIRESpixel.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                            if (oXmlReader.Name == "LambdaRef")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        textVHIRESrefLambda.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }



                            if (oXmlReader.Name == "MedianFilter")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        // "0", "1" and "2" select the three median buttons, the
                                        // same order btnVHIRESGo_Click maps to mode_median. Any
                                        // other value falls back to the first button.
                                        if (oXmlReader.Value == "0") radioVHIRESmedian1.Checked = true;
                                        else if (oXmlReader.Value == "1") radioVHIRESmedian2.Checked = true;
                                        else if (oXmlReader.Value == "2") radioVHIRESmedian3.Checked = true;
                                        else radioVHIRESmedian1.Checked = true;
                                    }
                                }
                                oXmlReader.Read();
                            }


                            if (oXmlReader.Name == "Binning")
                            {
                                while (oXmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    oXmlReader.Read();
                                    if (oXmlReader.NodeType == XmlNodeType.Text)
                                    {
                                        txtVHIRESbinning.Text = oXmlReader.Value;
                                    }
                                }
                                oXmlReader.Read();
                            }

                        }
                    }
                }


                // The check runs after the whole file has been read. A file without a VHIRES node
                // changes no tab field, but still gets the warning and a true result.
                if (name1 != "VHIRES")
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Le fichier XML n'est pas compatible avec le traitement des spectres VHIRES-MO.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else
                    {
                        MessageBox.Show("The XML file is not compatible with VHIRES-MO spectra processing.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                oXmlReader.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }



        /// <summary>
        /// The radial-velocity box can be edited only while CCF is checked. btnVHIRESGo_Click still
        /// parses its text in both states.
        /// </summary>
        private void chkVHIRES_CCF_CheckedChanged(object sender, EventArgs e)
        {
            if (chkVHIRES_CCF.Checked) txtVHIRES_RV.Enabled = true;
            else txtVHIRES_RV.Enabled = false;
        }


        /// <summary>
        ///  Drag and drop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listRawDrop_DragDrop(object sender, DragEventArgs e)
        {
            // FileDrop data is an array of path strings. Only the five listed raw camera
            // extensions are kept, compared in lower case. Other files are silently ignored, and
            // dropping the same file twice lists it twice.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            foreach (string s in files)
            {
                if ((System.IO.Path.GetExtension(s).ToLower() == ".arw") || (System.IO.Path.GetExtension(s).ToLower() == ".cr2") || (System.IO.Path.GetExtension(s).ToLower() == ".nef") || (System.IO.Path.GetExtension(s).ToLower() == ".dng") || (System.IO.Path.GetExtension(s).ToLower() == ".mrw"))
                    listRawDrop.Items.Add(System.IO.Path.GetFullPath(s).ToString());

            }

        }


        private void listRawDrop_DragOver(object sender, DragEventArgs e)
        {
            // DragOver sets Copy for every drag. Whether non-file data is accepted is decided in
            // DragEnter.
            e.Effect = DragDropEffects.Copy;
        }

        private void listRawDrop_DragEnter(object sender, DragEventArgs e)
        {
            //make sure they're actually dropping files (not text or anything else)
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                //allow them to continue
                //(without this, the cursor stays a "NO" symbol
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }


        private void btnRawClear_Click(object sender, EventArgs e)
        {
            // Only the list entries are removed. The files on disk and any converted outputs stay
            // as they are.
            listRawDrop.Items.Clear();
        }

        /// <summary>
        /// Converts each listed raw file with LoadImageRaw3. Outputs are named from txtRawOut plus
        /// a 1-based counter, for example "img" gives img1, img2 and so on, written against the
        /// working directory.
        /// </summary>
        private void btnRawBW_Click(object sender, EventArgs e)
        {
            FileIO obj = new FileIO();



            string work_dir = txtPath.Text.Trim();


            if (work_dir == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }


            if (work_dir.Substring(work_dir.Length - 1, 1) != "\\") work_dir = work_dir + "\\";

            // All four raw buttons stay disabled during the loop. This blocks a second conversion,
            // and keeps Clear from changing the collection the foreach is enumerating.
            btnRawBW.Enabled = false;
            btnRawRGB.Enabled = false;
            btnRawCFA.Enabled = false;
            btnRawClear.Enabled = false;



            // The counter starts at 1 and advances only after a successful conversion. Output
            // numbers therefore follow list order with no gaps up to the first failure.
            int currentIndex = 1;

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            foreach (var item in listRawDrop.Items)
            {
                string s = txtRawOut.Text.Trim() + currentIndex.ToString();

                // A false result stops the loop, so items after the failing file are not
                // converted. "Ok." is still appended to the log below.
                if (!obj.LoadImageRaw3(work_dir, item.ToString(), s, ref header_2D_courant, txtOut100)) break;


                currentIndex++;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;


            txtOut100.Text = (txtOut100.Text + "Ok." + System.Environment.NewLine);
            txtOut100.SelectionStart = txtOut100.TextLength;
            txtOut100.ScrollToCaret();
            Application.DoEvents();


            btnRawBW.Enabled = true;
            btnRawRGB.Enabled = true;
            btnRawCFA.Enabled = true;
            btnRawClear.Enabled = true;

        }


        /// <summary>
        /// Same loop as the black-and-white button, but it uses LoadImageRaw4. The base name and
        /// the counter are passed separately, so the output names are built inside that loader.
        /// </summary>
        private void btnRawRGB_Click(object sender, EventArgs e)
        {
            FileIO obj = new FileIO();



            string work_dir = txtPath.Text.Trim();


            if (work_dir == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }


            // Same trailing-backslash rule as the other handlers, applied after the empty check so
            // Substring always has a character to read.
            if (work_dir.Substring(work_dir.Length - 1, 1) != "\\") work_dir = work_dir + "\\";


            btnRawBW.Enabled = false;
            btnRawRGB.Enabled = false;
            btnRawCFA.Enabled = false;
            btnRawClear.Enabled = false;


            int currentIndex = 1;

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            foreach (var item in listRawDrop.Items)
            {
                string s = txtRawOut.Text.Trim();
                // Unlike the other two raw buttons, the counter is not added to s here.
                // LoadImageRaw4 receives currentIndex as its own argument.
                if (!obj.LoadImageRaw4(work_dir, item.ToString(), s, currentIndex, ref header_2D_courant, txtOut100)) break;


                currentIndex++;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;


            txtOut100.Text = (txtOut100.Text + "Ok." + System.Environment.NewLine);


            txtOut100.SelectionStart = txtOut100.TextLength;
            txtOut100.ScrollToCaret();
            Application.DoEvents();


            btnRawBW.Enabled = true;
            btnRawRGB.Enabled = true;
            btnRawCFA.Enabled = true;
            btnRawClear.Enabled = true;

        }

        /// <summary>
        /// Same loop again with LoadImageRaw5. The name is built as in the black-and-white case, so
        /// "img" with three files gives img1, img2 and img3.
        /// </summary>
        private void btnRawCFA_Click(object sender, EventArgs e)
        {
            FileIO obj = new FileIO();



            string work_dir = txtPath.Text.Trim();


            if (work_dir == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return;
            }


            if (work_dir.Substring(work_dir.Length - 1, 1) != "\\") work_dir = work_dir + "\\";


            btnRawBW.Enabled = false;
            btnRawRGB.Enabled = false;
            btnRawCFA.Enabled = false;
            btnRawClear.Enabled = false;


            int currentIndex = 1;

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            foreach (var item in listRawDrop.Items)
            {
                string s = txtRawOut.Text.Trim() + currentIndex.ToString();
                // The first file that LoadImageRaw5 reports as failed ends the run. Earlier
                // outputs stay in place and later list items are skipped.
                if (!obj.LoadImageRaw5(work_dir, item.ToString(), s, ref header_2D_courant, txtOut100)) break;


                currentIndex++;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;


            txtOut100.Text = (txtOut100.Text + "Ok." + System.Environment.NewLine);
            txtOut100.SelectionStart = txtOut100.TextLength;
            txtOut100.ScrollToCaret();
            Application.DoEvents();


            btnRawBW.Enabled = true;
            btnRawRGB.Enabled = true;
            btnRawCFA.Enabled = true;
            btnRawClear.Enabled = true;

        }






    }
}
