/*
 * Turns a series of raw echelle frames into one wavelength-calibrated 1D FITS spectrum per
 * diffraction order, for orders 24 to 41. Process_Vhires checks the inputs, preprocesses each
 * frame through Eshel, derives the start time, mid time and duration, and finds each order's row
 * on the tungsten frame. For each order it fits the trace with track_order_vhires, straightens
 * tungsten, ThAr and every object frame with extract_order_vhires (which shifts columns through
 * translate_col_vhires), and calibrates with calib_file_vhires. It then sums the frames and writes
 * them with MakeFits_vhires. Trace coefficients, measured order rows and one shared spectrum
 * length carry state between the loops, and progress is logged to txtOut.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Holds no fields. Every step creates its own FileIO, Eshel, Processing or math helper, so the
    /// methods share data only through parameters and the arrays passed between them.
    /// </summary>
    class Vhires
    {

		/// <summary>
		/// Runs the whole reduction and returns false on any missing file, failed step, user stop
		/// or exception, after a message box or a log line. On success the ref outputs hold the fit
		/// coefficients A0..A4 and the line lists from the last frame of the last order. nom_sortie
		/// names the order-25 product without path or extension. quick_jd, quick_rv1 and quick_rv2
		/// are set only when param.compute_CCF is true.
		/// </summary>
		public bool Process_Vhires(string path, VHIRES_PARAM param,
           ref FITS_2D header,
           ref string gen_out2, 
           bool del_tempo_file, 
           bool flag_interpol, 
           ref double[] liste_lambda, 
           ref double[] liste_position,
           ref double A0, 
           ref double A1, 
           ref double A2, 
           ref double A3, 
           ref double A4, 
           bool FlagAddObserver, 
           ref string nom_sortie,
           ref double quick_jd,
           ref double quick_rv1,
           ref double quick_rv2,
           bool flag_median,
           TextBox txtOut)
        {
          // Any exception thrown below, such as a header date that DateTime.Parse cannot read, is
          // caught at the end of the method, shown in a message box, and turned into a false
          // return.
          try
          {

            int x_min = 24;     // ordre min pour extraire le blaze et l'ordre THar (24) en partant de 0
            int x_max = 41;     // ordre max pour extraire le blaze et l'ordre THar

            // coef1 is handed to the extraction and calibration helpers as their focale argument.
            // Most pixel distances in this method are written as a length divided by pixel_size
            // and then scaled by coef1/450.
            double coef1 = 328;
            double pixel_size = param.pixel_size;

            int mode_median = param.mode_median;
            // k is the band height used to centroid the trace and to extract flux. With pixel_size
            // 9: 136.2/9 = 15.13, times 328/450 gives 11.03, and adding 0.5 then truncating gives
            // 11 rows.
            int k = (int)(136.2 / pixel_size * coef1 / 450d + 0.5);
            // Stays true, so the black-body weighting inside the frame loop always runs.
            bool FlagLambda = true;
            // Selects the Catmull-Rom branch (mode 3) of translate_col_vhires for every
            // extraction.
            int mode_interpol = 3;
            string gen_out = "";

            // Offset, dark, PRNU, cosmetic and response files are looked up under this subfolder.
            // The tungsten and ThAr frames sit directly in path.
            string subpath = "calib\\";

            Processing p = new Processing();
            FileIO f = new FileIO();

            // ref_x is the pixel the calibration model anchors the reference wavelength to. ref_y
            // is taken as the row of order 25, whose offset in tab_pos_ordre is zero.
            double ref_x = param.ref_x;
            int ref_y = (int)param.ref_y;
            // mode_quick is the inverse of param.mode_verif: it is false when the user asked for
            // verification.
            // Intermediate files, the summed image and the 2D output are written only when
            // mode_quick is false.
            bool mode_quick = !param.mode_verif;

            // IMAGE is a struct passed by ref to LoadImage and readFitsHeader, so every field is
            // assigned first. The same variable is reused for every load and write below.
            IMAGE image;
            image.pic = null;
            image.date = null;                                      // date de l'observation
            image.imax = 0;                                         // taille en x du tableau image.pic          
            image.jmax = 0;                                         // taille en y du tableau image.pic
            image.jd = 0;                                           // jour julien de l'observation
            image.exposure = 0;                                     // temps de pose
            image.sh = 32767;
            image.sb = 0;

            // Raw frames are named nom_generique plus a 1-based index: a generic name "obj" gives
            // "obj1", "obj2" and so on, followed by Global.FITS.
            string nom_generique = param.nom_generique.Trim();

            // Cas particulier lorsqu'on a une seule image

            if (param.nb < 1)
            {
                // With a count below 1, the generic name is a single un-indexed image. It is
                // rewritten as "@@1" in 32-bit FITS and the count is set to 1, so every later loop
                // can treat it as a one-frame series named "@@".
                FileIO fileIO = new FileIO();

                string fichier = path + nom_generique + Global.FITS;

                if (!fileIO.LoadImage(fichier, ref image, ref header))
                    return false;

                fichier = path + "@@1" + Global.FITS;
                if (!fileIO.writeFits32(fichier, image, header))
                    return false;

                param.nb = 1;
                nom_generique = "@@";
            }


            // vérification de l'existence des fichiers

            for (int i = 1; i <= param.nb; ++i)
            {
                // Each indexed frame from 1 to nb must exist. The first missing one is reported
                // and stops the run before any processing.
                string fichier = path + nom_generique + i + Global.FITS;

                if (!File.Exists(fichier))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier image d'entrée " + fichier + " est introuvable.",
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Hand);
                    else
                        MessageBox.Show("Image input file " + fichier + " not found.",
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    return false;
                }
            }


            // Calibration frames are only checked for presence here; the Eshel preprocessing and
            // the loads further down read them.
            string nom_fichier = path + subpath + param.nom_offset + Global.FITS;
            if (!File.Exists(nom_fichier))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le fichier offset " + nom_fichier + " est introuvable.",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                else
                    MessageBox.Show("The offset file " + nom_fichier + " is not found.",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);


                return false;
            }


            nom_fichier = path + subpath + param.nom_dark + Global.FITS;
            if (!File.Exists(nom_fichier))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le fichier dark " + nom_fichier + " est introuvable.",
                                     Global.APPLICATION,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                else
                    MessageBox.Show("The dark file " + nom_fichier + " is not found.",
                                     Global.APPLICATION,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);

                return false;
            }


            nom_fichier = path + subpath + param.nom_flat + Global.FITS;
            if (!File.Exists(nom_fichier))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le fichier PRNU " + nom_fichier + " est introuvable.",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                else
                    MessageBox.Show("The PRNU file " + nom_fichier + " is not found.",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);


                return false;
            }

            nom_fichier = path + param.nom_tung + Global.FITS;
            if (!File.Exists(nom_fichier))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le fichier tungstène " + nom_fichier + " est introuvable.",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                else
                    MessageBox.Show("The tungsten file " + nom_fichier + " is not found.",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                return false;
            }

            nom_fichier = path + param.nom_thar + Global.FITS;
            if (!File.Exists(nom_fichier))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le fichier Thorium-Argon " + nom_fichier + " est introuvable.",
                                     Global.APPLICATION,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
                else
                    MessageBox.Show("The Thorium-Argon file " + nom_fichier + " is not found.",
                                     Global.APPLICATION,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);

                return false;
            }

            // The cosmetic list is optional. A blank name skips the check; otherwise the name must
            // exist as a .lst file in the calib folder.
            if (param.nom_cosmetique.Trim().Length != 0)
            {
                nom_fichier = path + subpath + param.nom_cosmetique.Trim() + ".lst";
                if (!File.Exists(nom_fichier))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier de correction cosmétique " + nom_fichier + " est introuvable.",
                                         Global.APPLICATION,
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Hand);
                    else
                        MessageBox.Show("The cosmetic file correction file " + nom_fichier + " is not found.",
                                         Global.APPLICATION,
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Hand);
                    return false;
                }
            }

            // One slot per processed order: 41 - 24 + 1 = 18.
            int jmax = x_max - x_min + 1;
            // flag_resp[j - x_min] records whether order j has a response file. The frame loop
            // divides by the response only where this flag is true.
            bool[] flag_resp = new bool[jmax];
            
            // One response table per order number, laid out as [row, 0 = wavelength / 1 = value].
            // The loop below fills the tables in x_min..x_max whose file exists. The rest stay
            // null, and they are never reached because flag_resp guards the division.
            double[,] tab_resp_22 = null;
            double[,] tab_resp_23 = null;
            double[,] tab_resp_24 = null;
            double[,] tab_resp_25 = null;
            double[,] tab_resp_26 = null;
            double[,] tab_resp_27 = null;
            double[,] tab_resp_28 = null;
            double[,] tab_resp_29 = null;
            double[,] tab_resp_30 = null;
            double[,] tab_resp_31 = null;
            double[,] tab_resp_32 = null;
            double[,] tab_resp_33 = null;
            double[,] tab_resp_34 = null;
            double[,] tab_resp_35 = null;
            double[,] tab_resp_36 = null;
            double[,] tab_resp_37 = null;
            double[,] tab_resp_38 = null;
            double[,] tab_resp_39 = null;
            double[,] tab_resp_40 = null;
            double[,] tab_resp_41 = null;

            for (int j = x_min; j <= x_max; ++j)
            {

                // The response file name is the trimmed prefix, then the order number, then .dat,
                // in the calib folder. A prefix "rep" gives "rep30.dat" for order 30.
                nom_fichier = path + subpath + param.nom_reponse.Trim() + j.ToString() + ".dat";
               
                if (!File.Exists(nom_fichier))
                    flag_resp[j - x_min] = false;
                else
                {
                    flag_resp[j-x_min] = true;

                    if(Global.LANGUE=="FR")
                        txtOut.Text = txtOut.Text + "Réponse pour ordre " + j.ToString() + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Response for order " + j.ToString() + System.Environment.NewLine;

                    int n = 0;
                    // ChargeSpectre reads two columns into f.spectre and sets n to the row count;
                    // a nonzero return stops the run. f.spectre is refilled on the next call, so
                    // the rows are copied into the order's own table.
                    if (f.ChargeSpectre(nom_fichier, 2, ref n) != 0)
                        return false;

                    // Only the branch whose number equals j runs, and it copies the n rows into
                    // that order's table.
                    if (j == 22)
                    {
                        tab_resp_22 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_22[i, 0] = f.spectre[i, 0];
                            tab_resp_22[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 23)
                    {
                        tab_resp_23 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_23[i, 0] = f.spectre[i, 0];
                            tab_resp_23[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 24)
                    {
                        tab_resp_24 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_24[i, 0] = f.spectre[i, 0];
                            tab_resp_24[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 25)
                    {
                        tab_resp_25 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_25[i, 0] = f.spectre[i, 0];
                            tab_resp_25[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 26)
                    {
                        tab_resp_26 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_26[i, 0] = f.spectre[i, 0];
                            tab_resp_26[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 27)
                    {
                        tab_resp_27 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_27[i, 0] = f.spectre[i, 0];
                            tab_resp_27[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 28)
                    {
                        tab_resp_28 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_28[i, 0] = f.spectre[i, 0];
                            tab_resp_28[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 29)
                    {
                        tab_resp_29 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_29[i, 0] = f.spectre[i, 0];
                            tab_resp_29[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 30)
                    {
                        tab_resp_30 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_30[i, 0] = f.spectre[i, 0];
                            tab_resp_30[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 31)
                    {
                        tab_resp_31 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_31[i, 0] = f.spectre[i, 0];
                            tab_resp_31[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 32)
                    {
                        tab_resp_32 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_32[i, 0] = f.spectre[i, 0];
                            tab_resp_32[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 33)
                    {
                        tab_resp_33 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_33[i, 0] = f.spectre[i, 0];
                            tab_resp_33[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 34)
                    {
                        tab_resp_34 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_34[i, 0] = f.spectre[i, 0];
                            tab_resp_34[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 35)
                    {
                        tab_resp_35 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_35[i, 0] = f.spectre[i, 0];
                            tab_resp_35[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 36)
                    {
                        tab_resp_36 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_36[i, 0] = f.spectre[i, 0];
                            tab_resp_36[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 37)
                    {
                        tab_resp_37 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_37[i, 0] = f.spectre[i, 0];
                            tab_resp_37[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 38)
                    {
                        tab_resp_38 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_38[i, 0] = f.spectre[i, 0];
                            tab_resp_38[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 39)
                    {
                        tab_resp_39 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_39[i, 0] = f.spectre[i, 0];
                            tab_resp_39[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 40)
                    {
                        tab_resp_40 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_40[i, 0] = f.spectre[i, 0];
                            tab_resp_40[i, 1] = f.spectre[i, 1];
                        }
                    }

                    if (j == 41)
                    {
                        tab_resp_41 = new double[n, 2];
                        for (int i = 0; i < n; ++i)
                        {
                            tab_resp_41[i, 0] = f.spectre[i, 0];
                            tab_resp_41[i, 1] = f.spectre[i, 1];
                        }
                    }

                }
            }
           


            // From here nb is the number of frames actually processed; the single-image case has
            // already raised it to 1.
            int nb = param.nb;

            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Prétraitement..." + System.Environment.NewLine;
            else
                txtOut.Text = txtOut.Text + "Preprocessing..." + System.Environment.NewLine;

            // Moves the caret to the end and scrolls so the newest line shows. DoEvents then lets
            // the window repaint and handle input during the long synchronous run. The same three
            // calls follow most log writes.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            
            // A single Eshel instance preprocesses the single frames and the sum, and later
            // supplies the row centroid on the tungsten frame.
            Eshel eshel = new Eshel();

            // traitement de chaque image brute

            for (int i0 = 1; i0 <= nb; ++i0)
            {
                // The stop flag is read after DoEvents, so a stop request handled by the message
                // loop takes effect before the next frame is preprocessed.
                Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + System.Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + System.Environment.NewLine;

                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
       
                // el_hot, "#" plus the index, is handed to PreProcessingSingle. The order loop
                // later loads path + "#" + index, so the two names must stay in step. ToLower
                // leaves "#3" unchanged.
                string nom_img = nom_generique + i0.ToString();
                string el_hot = "#" + i0.ToString();
                el_hot = el_hot.ToLower();
                // Both calls are identical except for the cosmic-ray flag, which follows
                // param.cosmique.
                if (!param.cosmique)
                {
                    if (!eshel.PreProcessingSingle(path,
                                                   subpath,
                                                   nom_img,
                                                   param.nom_offset,
                                                   param.nom_dark,
                                                   param.nom_flat,
                                                   el_hot,
                                                   false,
                                                   param.nom_cosmetique,
                                                   (int)param.force_cosmique,
                                                   i0,
                                                   ref header,
                                                   txtOut))
                        return false;
                    
                }
                else
                {
                    if (!eshel.PreProcessingSingle(path,
                                                   subpath,
                                                   nom_img,
                                                   param.nom_offset,
                                                   param.nom_dark,
                                                   param.nom_flat,
                                                   el_hot,
                                                   true,
                                                   param.nom_cosmetique,
                                            (int)param.force_cosmique,
                                            i0, 
                                            ref header,
                                            txtOut))
                        return false;

                }

            }


            //Sommation

            string nom_sum = nom_generique;
            // si le mode de vérification est sélectionné :

            if (!mode_quick)
            {
                // With a frame count of zero, the un-indexed image is copied to "#-1.fit",
                // replacing any earlier copy, and summed as a one-frame series under the prefix
                // "#-".
                if (nb == 0)
                {

                    string fichier = path + nom_generique + Global.FITS;
                    if (!File.Exists(fichier))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("L'image  " + fichier + " n'est pas trouvée.",
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        else
                            MessageBox.Show("The image  " + fichier + " is not found.",
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);

                        return false;
                    }

                    string fichier_copie = path + "#-1.fit";
                    if (File.Exists(fichier_copie)) File.Delete(fichier_copie);
                    
                    File.Copy(fichier, fichier_copie);

                    nom_sum = "#-";
                    nb = 1;
                }
 
                // Builds "#sum". When mode_quick is false this file is later copied to the 2D
                // output, so that copy needs this step to have run.
                if (!eshel.PreProcessing(path,
                                         subpath,
                                         nom_sum,
                                         param.nom_offset,
                                         param.nom_dark,
                                         param.nom_flat,
                                         "#sum",
                                         nb,
                                         false,       // pas d'él. chauds pour la somme
                                         (int)param.force_cosmique,
                                         ref header,
                                         txtOut))
                    return false;

            }


            // Recherche de l'heure TU "moyenne" du spectre : moyenne des jours julien
            DateTime[] tab_date = new DateTime[nb];
            // Every raw frame header is read in order. A missing date or a zero exposure in any of
            // them stops the run before calibration starts.
            double[] tab_texp = new double[nb];
            for (int i = 0; i < nb; ++i)
            {
                tab_date[i] = DateTime.Now;
                int ind = i + 1;
                string fichier = path + nom_generique + ind.ToString() + Global.FITS;
                if (!f.readFitsHeader(fichier, ref image))
                    return false;

                if (image.date == null)
                {
                    txtOut.Text = txtOut.Text + "Impossible de calculer la date automatiquement,\r\n";
                    txtOut.Text = txtOut.Text + "l'entête des fichiers n'est pas compatible.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }

                if (image.exposure == 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le temps de pose est nul dans l'image " + fichier +  "\rou entête FITS non conforme (mot clef EXPTIME absent)",
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    else
                        MessageBox.Show("The exposure tile is null in image " + fichier + "\ror FITS header not valid (EXPTIME key not found)",
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);

                    return false;
                }

                tab_texp[i] = image.exposure;
                // DateTime.Parse follows the current culture. A date string it cannot read throws
                // and ends in the outer catch.
                tab_date[i] = DateTime.Parse(image.date);

            }

 
            double decalage_exp = 0;
            
            // Calcul de la duree réelle de la série d'images :
            DateTime date0 = DateTime.Now;
            DateTime date1 = DateTime.Now;
            // The duration runs from the first frame's start to the last frame's start, plus the
            // last frame's exposure.
            string fichier_entete = path + nom_generique + "1" + Global.FITS;
                if (!f.readFitsHeader(fichier_entete, ref image))
                    return false;

                if (image.date == null)
                {
                    txtOut.Text = txtOut.Text + "Impossible de calculer la date automatiquement,\r\n";
                    txtOut.Text = txtOut.Text + "l'entête des fichiers n'est pas compatible.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }

            string true_exp = nb.ToString() + " x " + image.exposure.ToString() + " s";

            date0 = DateTime.Parse(image.date);
            decalage_exp = image.exposure;

            // With one frame, date1 stays at DateTime.Now, but the branch below ignores the
            // difference and uses the exposure alone.
            if (nb > 1)
            {
                fichier_entete = path + nom_generique + nb.ToString() + Global.FITS;
                if (!f.readFitsHeader(fichier_entete, ref image))
                    return false;

                date1 = DateTime.Parse(image.date);
                decalage_exp = image.exposure;
            }

            

            TimeSpan ts = date1.Subtract(date0);

            double diff_heure = ts.Hours;
            double diff_minute = ts.Minutes;
            double diff_sec = ts.Seconds;

            double diff_total;
         
            // Example: first frame at 22:00:00, last at 22:10:30, with 300 s exposures over three
            // frames, gives 630 + 300 = 930 s. A single 300 s frame gives 300 s.
            if (nb == 1)
                diff_total = decalage_exp;
            else
                diff_total = diff_heure * 3600d + diff_minute * 60d + diff_sec + decalage_exp;

            // All later names, Julian dates and the FITS date use the start time shifted by
            // param.decalage hours; a value of -2 moves 22:00 to 20:00. The duration was measured
            // before the shift and is not affected.
            date0 = date0.AddHours(param.decalage);


            string origin = date0.Year.ToString();
            string month = date0.Month.ToString();

            if (date0.Month < 10)
                month = "0" + month;

            string day = date0.Day.ToString();

            if (date0.Day < 10)
                day = "0" + day;

            double hour = date0.Hour;
            double minute = date0.Minute;
            double seconde = date0.Second;

            // Fraction of the day, shown with three digits and no point. 21:36:00 gives 21.6/24 =
            // 0.9, formatted as ".900" and then "900".
            double fhour = (hour + (minute / 60) + (seconde / 3600)) / 24;
            string fract_day = fhour.ToString(".000");

            fract_day = fract_day.Replace(".", "");

            // Day and fraction are joined as a number string, for example "07.900". It is parsed
            // back near the end to rebuild the observation time for the FITS files.
            string date = day + "." + fract_day;

            string month1 = month;
            string annee = origin;

            // Duration as text with at most one decimal: 930 gives "930". It is parsed back and
            // written as the exposure time. A zero duration formats as an empty string, which
            // falls back to 0.
            string duree = diff_total.ToString("#.#");

            // Sortable pattern yyyy-MM-ddTHH:mm:ss, written to the FITS date keyword.
            string date_fits = date0.ToString("s");

            string generic;
            // Only names the XML summary: "_" + object name in lower case without spaces + "_" +
            // yyyyMMdd + "_" + fraction. For example, "my star" at fraction 900 gives
            // "_mystar_<yyyyMMdd>_900".
            generic = "_" + param.nom_objet.Replace(" ", "").ToLower() + "_" + origin + month + day + "_" + fract_day;
            Vhelio vh = new Vhelio();

            // Mid-exposure as a fractional day of the month: day + fraction + half the duration in
            // days. A 930 s duration adds 465/86400 = 0.0054 day.
            double jour_mid = date0.Day + fhour + diff_total / 2d / 86400d;
            double jd_mid = vh.date2jd(jour_mid, date0.Month, date0.Year);

            // Start Julian date, taken from the shifted start time without the half-duration.
            double jd_start = vh.date2jd(date0.Day + fhour, date0.Month, date0.Year);

            // jd_hel stays 0, so the heliocentric Julian date written to the FITS headers is 0.
            double jd_hel = 0;
            double jour = 0;
            int mois = 0;
            int siecle = 0;
            // Converts the mid Julian date back into a fractional day, a month and a year for the
            // log line.
            vh.jd2date(jd_mid, ref jour, ref mois, ref siecle);

            // Indexed by order number, not by order - x_min. Entries 22..42 start as row offsets
            // from order 25 (which is 0), in units the first order loop scales to this camera.
            // That loop then measures the real row on the tungsten frame and overwrites entries
            // 24..41 with absolute rows.
            int[] tab_pos_ordre = new int[50];
            tab_pos_ordre[22] = 93;
            tab_pos_ordre[23] = 62;
            tab_pos_ordre[24] = 34;
            tab_pos_ordre[25] = 0;
            tab_pos_ordre[26] = -35;
            tab_pos_ordre[27] = -73;
            tab_pos_ordre[28] = -112;
            tab_pos_ordre[29] = -153;
            tab_pos_ordre[30] = -197;
            tab_pos_ordre[31] = -243;
            tab_pos_ordre[32] = -291;
            tab_pos_ordre[33] = -342;
            tab_pos_ordre[34] = -394;
            tab_pos_ordre[35] = -451;
            tab_pos_ordre[36] = -509;
            tab_pos_ordre[37] = -572;
            tab_pos_ordre[38] = -638;
            tab_pos_ordre[39] = -715;
            tab_pos_ordre[40] = -791;
            tab_pos_ordre[41] = -871;
            tab_pos_ordre[42] = -954;

            FileIO io = new FileIO();


            // lit tungstène
            image.pic = null;
            image.date = null;                                      // date de l'observation
            image.imax = 0;                                         // taille en x du tableau image.pic          
            image.jmax = 0;                                         // taille en y du tableau image.pic
            image.jd = 0;                                           // jour julien de l'observation
            image.exposure = 0;                                     // temps de pose
            image.sh = 32767;
            image.sb = 0;

            // The tungsten frame is loaded into the shared image. Its size becomes dx_tung and
            // dy_tung, which every extraction buffer below uses.
            string tung_name = path + param.nom_tung + Global.FITS;
            if (!io.LoadImage(tung_name, ref image, ref header))
                return false;

            // image is reused for the ThAr load, so the tungsten pixels are moved into their own
            // array first.
            int[] pic_tung = new int[image.pic.Length];
            image.pic.CopyTo(pic_tung, 0);
            int dx_tung = image.imax;
            int dy_tung = image.jmax;


            // lit thar
            string thar_name = path + param.nom_thar + Global.FITS;
            if (!io.LoadImage(thar_name, ref image, ref header))
                return false;

            int[] pic_thar = new int[image.pic.Length];
            image.pic.CopyTo(pic_thar, 0);

            // Both frames are straightened with the same trace and buffers, so their sizes must
            // match exactly.
            if (image.imax != dx_tung || image.jmax != dy_tung)
            {
                if(Global.LANGUE=="FR")
                    MessageBox.Show("La taille (X = " + dx_tung + ", Y = " + dy_tung + ") des images non compatible (tungstène vs ThorAr).",
                                   Global.APPLICATION,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Hand);
                else
                    MessageBox.Show("Size (X = " + dx_tung + ", Y = " + dy_tung + ") of images not compatible (tungsten vs ThorAr).",
                                   Global.APPLICATION,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Hand);

                return false;
            }

            // The XML record of the run is written before any extraction, so it exists even if a
            // later step fails.
            write_xml_vhires(path,
                             generic,
                             param.nom_objet,
                             param.instrument,
                             param.observatoire,
                             param.observateur,
                             param.nom_generique,
                             nb,
                             param.nom_offset,
                             param.nom_dark,
                             param.nom_flat,
                             param.nom_tung,
                             param.nom_thar,
                             param.nom_cosmetique,
                             param.nom_reponse,
                             param.cosmique,
                             (int)param.ref_x,
                             (int)param.ref_y,
                             param.decalage,
                             param.pixel_size,
                             param.ref_lambda,
                             param.mode_median,
                             param.binning);


            // pour chaque ordre
            for (int ordre_courant = x_min; ordre_courant <= x_max; ++ordre_courant)
            {
                // Expected row of the order: offset × 9.08 / pixel_size × 328/450 + ref_y,
                // rounded. For order 30 with pixel_size 9 and ref_y 1000: -197 × 9.08/9 × 0.7289 =
                // -144.9, and adding 1000.5 gives 855.
                int pos_y = (int)(tab_pos_ordre[ordre_courant] * 9.08 / pixel_size * coef1 / 450d + ref_y + 0.5);
                double dy_fin = 0;
                // Half-height of the centroid window: 72.64/9 × 0.7289 = 5.88, rounded to 6 rows,
                // which gives rows 849..861 in the example.
                int sky_delta_y = (int)(72.64 / pixel_size * coef1 / 450d + 0.5);
                // The centroid is taken on the middle column of the tungsten frame. Its rounded
                // value replaces the estimate, so later steps only see measured rows once this
                // loop has run.
                eshel.calc_cdg_y(pic_tung, image.imax, image.jmax, image.imax/2, pos_y - sky_delta_y, pos_y + sky_delta_y, ref dy_fin);
                tab_pos_ordre[ordre_courant] = (int)(dy_fin + 0.5);

                if(Global.LANGUE=="FR")
                    txtOut.Text = txtOut.Text + "Ordre : " + ordre_courant + "    Coordonnée Y de l'ordre : " + tab_pos_ordre[ordre_courant] + System.Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Order : " + ordre_courant + "    Order Y-coordinate : " + tab_pos_ordre[ordre_courant] + System.Environment.NewLine;

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            // Trace polynomial degree. extract_order_vhires also evaluates exactly three
            // coefficients, so both must change together.
            int degre = 2;
            // Band height is twice the spacing between the measured rows of orders 24 and 25.
            // These rows are already in pixels of this camera, so the spacing is not rescaled
            // again, and it must be positive for the buffers to have a size.
            int crop_y = (int)(2 * (tab_pos_ordre[24] - tab_pos_ordre[25]));
            // Trace coefficients, lowest power first. track_order_vhires overwrites them at the
            // start of each order, and every extraction of that order reads them.
            double[] A = new double[degre + 1];
            // Distance of the two background rows from the band centre: 136.2/9 × 0.7289 = 11.03,
            // plus 2.5, truncated to 13. With crop_y 50, the rows are 25 - 13 = 12 and 25 + 13 =
            // 38.
            int sky_delta_y_2 =  (int)(136.2 / pixel_size * coef1 / 450d + 2.5);
            txtOut.Text = txtOut.Text + "crop_y = " + crop_y + "\r\n";
            txtOut.Text = txtOut.Text + "sky_delta_y = " + sky_delta_y_2 + "\r\n";
             txtOut.Text = txtOut.Text + "wide_binning = " + k + "\r\n";
            
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            // First dimension of the spectrum store, one entry per order.
            int nb_ordre = x_max - x_min + 1;
            double rs = 0;
            double[,] spectre_0 = new double[1, 1];
            // Initial one-element arrays. spectre is reallocated at the first frame of the first
            // order, once the spectrum length is known.
            double[,,,] spectre = new double[1, 1, 1, 1];
            // taille is the current spectrum length. taille_file starts at 0 so the first
            // calibration picks the resampled length; later calls reuse it, so every order and
            // frame fits the same store.
            int taille = 0;
            int taille_file = 0;
            double normex = 1;
            
            // fenetre de recherche de la position spectrale des ordres
            int Zy = (crop_y / 2 + 1);
            // Zy, y11 and y12 are only reported in the log. With crop_y 50 they read 26, 13 and
            // 39.
            int y11 = Zy - sky_delta_y_2;
            int y12 = Zy + sky_delta_y_2;

            if (!mode_quick)
            {
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Coordonnée Y de la trace : " + Zy + System.Environment.NewLine;
                    txtOut.Text = txtOut.Text + "Coordonnées Y calcul du fond : (" + y11 + " , " + y12 + ")" + System.Environment.NewLine;
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Trace Y-coordinate : " + Zy + System.Environment.NewLine;
                    txtOut.Text = txtOut.Text + "Y-coordinates background computation : (" + y11 + " , " + y12 + ")" + System.Environment.NewLine;
                }
            }

          
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();


            // For each order: trace and extract the tungsten blaze, extract the ThAr lamp, then
            // extract, calibrate and store each preprocessed frame.
            for (int ordre_courant = x_min; ordre_courant <= x_max; ordre_courant++)
            {
                // Extrait le blaze
                bool ret_ordre = track_order_vhires(pic_tung,
                                                   tab_pos_ordre[ordre_courant],
                                                   dx_tung,
                                                   dy_tung,
                                                   k,
                                                   degre,
                                                   A,
                                                   ordre_courant,
                                                   txtOut);

                // A failed trace fit stops the whole run; the message has already been shown.
                if (!ret_ordre)
                    return false;

                // Straightened band buffers are as wide as the frame and crop_y rows high, stored
                // row by row with index = row × width + column.
                int x = dx_tung;
                int y = crop_y;
                int[] buf_re = new int[x * y];
                int[] new_pic_tung = new int[x * y];

                // Column range handed to the extractor, despite the y in the names: columns 2 to
                // width - 2. Profiles get one slot per column in that range, for example 2045
                // slots for a 2048-pixel frame.
                int y11_0 = 2;
                int y12_0 = dx_tung - 2;

                double[,] pro = new double[2, y12_0 - y11_0 + 1];
                // PIC 0 selects the l_opt branch of the extractor for every call made here.
                int PIC = 0;

                // The tungsten frame goes through the overload without a reference buffer, and its
                // background uses the l_sky branch (flag_sky 1).
                bool ret_ordre0 = extract_order_vhires(pic_tung,            // image source (entree) correspondant a la mesure
                                               dx_tung,            // taille en x de l'image source
                                               dy_tung,            // taille enb y de l'image source
                                               A,                  // parametre coef poly
                                               tab_pos_ordre[ordre_courant],    // position en y
                                               sky_delta_y_2,
                                               k,
                                               buf_re,             // buffer contenant une bande de l'image source contenant l'ordre a extraire
                                               x,                  // taille en x du buffer
                                               y,                  // taille enb y du buffer
                                               y11_0,                 // pos min x pour calcul du fond
                                               y12_0,                 // pos max x pour calcul du fond
                                               1,                  // mode de calcul de fond 0 = linéaire, 1 = non linéaire
                                               pro,                // profil spatial correspondant a l'ordre
                                               PIC,                // flat fonction de la reponse ou non
                                               mode_interpol,
                                               ordre_courant,
                                               mode_median,
                                               pixel_size,
                                               coef1,
                                               txtOut);

                if (!ret_ordre0)
                    return false;

                // The straightened tungsten band is kept as the reference passed to the ThAr and
                // object extractions of this order.
                buf_re.CopyTo(new_pic_tung, 0);  // extrait le blaze


                //sauvegarde de l'image tungstène extraite
                if (!mode_quick)
                {
                    // The rectified tungsten band is written as tung_<order> for inspection.
                    string fichier_sortie = path + "tung_" + ordre_courant.ToString() + Global.FITS;

                    image.pic = new int[buf_re.Length];
                    buf_re.CopyTo(image.pic, 0);
                    image.imax = x;
                    image.jmax = y;

                    if (!io.writeFits32(fichier_sortie, image, header))
                        return false;
                    if(Global.LANGUE=="FR")
                        txtOut.Text = txtOut.Text + "Sauvegarde image tungstène rectifiée : " + fichier_sortie + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Save rectified tungsten image : " + fichier_sortie + System.Environment.NewLine;

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }


                //sauvegarde du blaze sous forme de fichier texte
                int dep = 0;

                if (!mode_quick)
                {
                    string fichier_sortie = path + "tung_" + ordre_courant.ToString() + ".dat";

                    StreamWriter sr = new StreamWriter(fichier_sortie);
                    // pro.Length / 2 is the column count because pro has two rows. With dep at 0,
                    // every column is written as its row-0 and row-1 values, the second with up to
                    // eight decimals.
                    for (int i = dep; i < pro.Length / 2 - dep; ++i)
                    {
                        string s = pro[0, i].ToString() + " " + pro[1, i].ToString("0.########");
                        sr.WriteLine(s);
                    }
                    sr.Flush(); sr.Close();


                    if(Global.LANGUE=="FR")
                        txtOut.Text = txtOut.Text + "Sauvegarde profil tungstène brut : " + fichier_sortie + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Save raw tungsten profile : " + fichier_sortie + System.Environment.NewLine;

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }


                // Smooths the tungsten profile with sigma 20 and scales it to a peak of 1, in
                // place. The raw profile is saved above and the smoothed one below, so those file
                // writes must stay on either side of this call. The smoothed profile becomes the
                // blaze divisor for the object frames.
                bool ret_g = filtre_gauss(pro, 20);
                if (!ret_g)
                    return false;
                if (!mode_quick)
                {
                    string fichier_sortie = path + "blaze_" + ordre_courant + ".dat";

                    StreamWriter sr = new StreamWriter(fichier_sortie);
                    for (int i = dep; i < pro.Length / 2 - dep; ++i)
                    {
                        string s = pro[0, i].ToString() + " " + pro[1, i].ToString("0.########");
                        sr.WriteLine(s);
                    }
                    
                    sr.Flush(); sr.Close();

                    if(Global.LANGUE=="FR")
                        txtOut.Text = txtOut.Text + "Sauvegarde du profil de blaze : " + fichier_sortie + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Save blaze profile : " + fichier_sortie + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                
                }



                // Extrait THAR pour fournir le spectre FINAL D'ETALONNAGE en longueur d'onde
                x = dx_tung;
                y = crop_y;
                // A separate buffer and profile for ThAr, sized like the tungsten ones so their
                // columns line up.
                int[] buf_re_2 = new int[x * y];
                double[,] pro_2 = new double[2, y12_0 - y11_0 + 1];

                // ThAr uses the overload that also receives the straightened tungsten band. Its
                // profile pro_2 is the lamp spectrum used to calibrate every frame of this order.
                bool ret_ordre_2 = extract_order_vhires(pic_thar,           // image source (entree) correspondant a la mesure
                                                      new_pic_tung,             // image source (entree) correspondant à un buffer contenant le blaze
                                               dx_tung,            // taille en x de l'image source
                                               dy_tung,            // taille enb y de l'image source
                                               A,                  // parametre coef poly
                                               tab_pos_ordre[ordre_courant],    // position en y
                                               sky_delta_y_2,
                                               k,
                                               buf_re_2,             // buffer contenant une bande de l'image source contenant l'ordre a extraire
                                               x,                  // taille en x du buffer
                                               y,                  // taille enb y du buffer
                                               y11_0,              // pos min x pour calcul du fond
                                               y12_0,              // pos max x pour calcul du fond
                                               1,                  // mode de calcul de fond 0 = linéaire, 1 = non linéaire
                                               pro_2,                // profil spatial correspondant a l'ordre
                                               PIC,                // flat fonction de la reponse ou non
                                               mode_interpol,
                                               ordre_courant,
                                               mode_median,
                                               pixel_size,
                                               coef1,
                                               txtOut);

                if (!ret_ordre_2)
                    return false;

                if (!mode_quick)
                {
                    // The rectified ThAr band is written as calib_<order> for inspection.
                    string fichier_sortie = path + "calib_" + ordre_courant.ToString() + Global.FITS;

                    image.pic = new int[buf_re_2.Length];
                    buf_re_2.CopyTo(image.pic, 0);
                    image.imax = x;
                    image.jmax = y;

                    if (!io.writeFits32(fichier_sortie, image, header))
                        return false;

                    if(Global.LANGUE=="FR")
                       txtOut.Text = txtOut.Text + "Sauvegarde image ThAr rectifiée : " + fichier_sortie + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Save rectified ThAr image : " + fichier_sortie + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }

                if (!mode_quick)
                {
                    string fichier_sortie = path + "calib_" + ordre_courant + ".dat";
                    StreamWriter sr = new StreamWriter(fichier_sortie);
                    for (int i = dep; i < pro_2.Length / 2 - dep; ++i)
                    {
                        string s = pro_2[0, i].ToString() + " " + pro_2[1, i].ToString("0.########");
                        sr.WriteLine(s);
                    }
                    sr.Flush(); sr.Close();


                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Sauvegarde profil ThAr brut : " + fichier_sortie + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Save raw ThAr profile : " + fichier_sortie + System.Environment.NewLine;

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                }


                // Sum of the straightened object bands. It is kept only for order 25 and written
                // as one 2D image after the frame loop.
                int[] obj_buf = new int[dx_tung * crop_y];

                if (!mode_quick)
                {
                    for (int j = 0; j < obj_buf.Length; ++j)
                        obj_buf[j] = 0;
                }




                //pour chaque image

                int numero_objet = 25;

                // Frames are reloaded under the "#<index>" names produced by preprocessing.
                // numero_objet (25) picks the order whose bands are summed into obj_buf.
                for (int i = 1; i <= nb; ++i)
                {

                    string fichier = path + "#" + i + Global.FITS;
                    if (!io.LoadImage(fichier, ref image, ref header))
                        return false;



                    // The extractor receives its own copy of the frame's pixels.
                    int[] pic = new int[image.pic.Length];
                    image.pic.CopyTo(pic, 0);


                    int x0 = dx_tung;
                    int y0 = crop_y;

                    int[] buf_re_3 = new int[x0 * y0];

                    double[,] pro_3_tung = new double[2, y12_0 - y11_0 + 1];

                    // Each frame is extracted with the same trace, windows and tungsten reference
                    // as the lamps of this order, which gives its flux profile in pro_3_tung.
                    bool ret_ordre_3 = extract_order_vhires(pic,                 // image source (entree) correspondant a la mesure
                                            new_pic_tung,              // image source (entree) correspondant à un buffer contenant le blaze
                                             dx_tung,            // taille en x de l'image source
                                             dy_tung,            // taille enb y de l'image source
                                             A,                  // parametre coef poly
                                             tab_pos_ordre[ordre_courant],    // position en y
                                             sky_delta_y_2,
                                             k,
                                             buf_re_3,             // buffer contenant une bande de l'image source contenant l'ordre a extraire
                                             x0,                  // taille en x du buffer
                                             y0,                  // taille enb y du buffer
                                             y11_0,               // pos min x pour calcul du fond
                                             y12_0,               // pos max x pour calcul du fond
                                             1,                  // mode de calcul de fond 0 = linéaire, 1 = non linéaire
                                             pro_3_tung,                // profil spatial correspondant a l'ordre
                                             PIC,                    // flat fonction de la reponse ou non
                                             mode_interpol,
                                             ordre_courant,
                                             mode_median,
                                            pixel_size,
                                            coef1,
                                            txtOut);

                    if (!ret_ordre_3)
                        return false;




                    if (!mode_quick)
                    {
                        // The straightened bands of order 25 from all frames are added pixel by
                        // pixel.
                        if (ordre_courant == numero_objet)
                        {
                            //  en somme pour creer l'image resultat 2D 
                            for (int j = 0; j < obj_buf.Length; ++j)
                                obj_buf[j] = obj_buf[j] + buf_re_3[j];
                        }
                    }

                    // Number of columns in the extracted profile.
                    int maxx = pro_3_tung.Length / 2;

                    // Division par le profil du blaze :
                    int dep_blaze = 0;

                    // With div_tung set, each column is divided by the smoothed, peak-normalised
                    // blaze. Columns where the blaze is exactly 0 keep their value.
                    if (param.div_tung)
                    {
                        for (int ip = dep_blaze; ip < maxx; ++ip)
                        {
                            if (pro[1, ip] != 0)
                                pro_3_tung[1, ip] = pro_3_tung[1, ip] / pro[1, ip];
                        }
                    }

                    // The calibrator takes plain 1D arrays, so the flux rows of the object and
                    // ThAr profiles are copied out.
                    double[] tab_pro_3_tung = new double[maxx];
                    for (int ip = 0; ip < maxx; ++ip)
                        tab_pro_3_tung[ip] = pro_3_tung[1, ip];


                    double[] tab_pro_2 = new double[maxx];
                    for (int ip = 0; ip < maxx; ++ip)
                        tab_pro_2[ip] = pro_2[1, ip];


                    
                    string calib_path;

                    // Line lists are read from the calib subfolder when it exists, and from path
                    // otherwise. Each order has its own order<N>.lst.
                    if (Directory.Exists(path + "calib"))
                        calib_path = path + "calib\\";
                    else
                        calib_path = path;

                    string order_file = calib_path + "order" + ordre_courant.ToString() + ".lst";



                    double a4 = 0;
                    double a3 = 0;
                    double a2 = 0;
                    double a1 = 0;
                    double a0 = 0;
                    double rms = 0;
                    double dx_offset = 0;

                    // Per-order column shift added to the predicted line positions, in the same
                    // unscaled unit as the order row offsets. Only one branch matches
                    // ordre_courant.
                    if (ordre_courant == 22)
                        dx_offset = -12;
                    if (ordre_courant == 23)
                        dx_offset = -11;
                    if (ordre_courant == 24)
                        dx_offset = -5; 
                    if (ordre_courant == 25)
                        dx_offset = -2;
                    if (ordre_courant == 26)
                        dx_offset = 0;
                    if (ordre_courant == 27)
                        dx_offset = 8;
                    if (ordre_courant == 28)
                        dx_offset = 13;
                    if (ordre_courant == 29)
                        dx_offset = 22;
                    if (ordre_courant == 30)
                        dx_offset = 28;
                    if (ordre_courant == 31)
                        dx_offset = 33;
                    if (ordre_courant == 32)
                        dx_offset = 41;
                    if (ordre_courant == 33)
                        dx_offset = 48;
                    if (ordre_courant == 34)
                        dx_offset = 57;
                    if (ordre_courant == 35)
                        dx_offset = 64;
                    if (ordre_courant == 36)
                        dx_offset = 70;
                    if (ordre_courant == 37)
                        dx_offset = 81;
                    if (ordre_courant == 38)
                        dx_offset = 90;
                    if (ordre_courant == 39)
                        dx_offset = 97;
                    if (ordre_courant == 40)
                        dx_offset = 112;
                    if (ordre_courant == 41)
                        dx_offset = 120;
                    if (ordre_courant == 42)
                        dx_offset = 130;


                    // Scaled like the row offsets and left unrounded: order 30 with pixel_size 9
                    // gives 28 × 9.08/9 × 0.7289 = 20.6 pixels.
                    dx_offset = dx_offset * 9.08 / pixel_size * coef1 / 450d;

                    // Calibrates this frame. It finds the listed ThAr lines, fits wavelength
                    // against position, and resamples the object flux onto a wavelength grid in
                    // spectre_0 ([0, i] wavelength, [1, i] flux). It returns the coefficients, RMS
                    // and resolution. The model is anchored with diffraction order 25 at ref_x.
                    bool ret_calib = calib_file_vhires(order_file,
                                             ordre_courant,
                                             tab_pro_3_tung,
                                             tab_pro_2,
                                             param.pixel_size,
                                             param.ref_lambda,
                                             ref_x,
                                             25,
                                             dx_offset,
                                             ref spectre_0,
                                             ref a4,
                                             ref a3,
                                             ref a2,
                                             ref a1,
                                             ref a0,
                                             ref rms,
                                             ref rs,
                                             flag_interpol,
                                             ref liste_lambda,
                                             ref liste_position,
                                             ref taille_file,
                                             coef1,
                                             mode_quick,
                                             txtOut);

                    if (ret_calib == false)
                        return false;

                    // spectre_0 has two rows, so half its length is the sample count.
                    taille = spectre_0.Length / 2;

                    // divise_reponse_whires works on [sample, column] arrays while spectre_0 is
                    // [column, sample]. The data is therefore transposed into tab_resp, divided
                    // there, and copied back.
                    if (flag_resp[ordre_courant - x_min])
                    {
                        double[,] tab_resp = new double[taille,2];
                        for (int l = 0; l < taille; ++l)
                        {
                            tab_resp[l, 0] = spectre_0[0, l];
                            tab_resp[l, 1] = spectre_0[1, l];
                        }


                        // Only the branch for the current order runs, and its table is non-null
                        // because flag_resp is true.
                        if (ordre_courant == 22)
                            divise_reponse_whires(tab_resp, tab_resp_22);
                        if (ordre_courant == 23)
                            divise_reponse_whires(tab_resp, tab_resp_23); 
                        if (ordre_courant == 24)
                            divise_reponse_whires(tab_resp, tab_resp_24);
                        if (ordre_courant == 25)
                            divise_reponse_whires(tab_resp, tab_resp_25);
                        if (ordre_courant == 26)
                            divise_reponse_whires(tab_resp, tab_resp_26);
                        if (ordre_courant == 27)
                            divise_reponse_whires(tab_resp, tab_resp_27);
                        if (ordre_courant == 28)
                            divise_reponse_whires(tab_resp, tab_resp_28);
                        if (ordre_courant == 29)
                            divise_reponse_whires(tab_resp, tab_resp_29);
                        if (ordre_courant == 30)
                            divise_reponse_whires(tab_resp, tab_resp_30);
                        if (ordre_courant == 31)
                            divise_reponse_whires(tab_resp, tab_resp_31);
                        if (ordre_courant == 32)
                            divise_reponse_whires(tab_resp, tab_resp_32);
                        if (ordre_courant == 33)
                            divise_reponse_whires(tab_resp, tab_resp_33);
                        if (ordre_courant == 34)
                            divise_reponse_whires(tab_resp, tab_resp_34);
                        if (ordre_courant == 35)
                            divise_reponse_whires(tab_resp, tab_resp_35);
                        if (ordre_courant == 36)
                            divise_reponse_whires(tab_resp, tab_resp_36);
                        if (ordre_courant == 37)
                            divise_reponse_whires(tab_resp, tab_resp_37);
                        if (ordre_courant == 38)
                            divise_reponse_whires(tab_resp, tab_resp_38);
                        if (ordre_courant == 39)
                            divise_reponse_whires(tab_resp, tab_resp_39);
                        if (ordre_courant == 40)
                            divise_reponse_whires(tab_resp, tab_resp_40);
                        if (ordre_courant == 41)
                            divise_reponse_whires(tab_resp, tab_resp_41);

                        for (int l = 0; l < taille; ++l)
                        {
                            spectre_0[0, l] = tab_resp[l, 0];
                            spectre_0[1, l] = tab_resp[l, 1];
                        }
                    }


                    //recherche du corps noir

                    Eshel vhires = new Eshel();

                    // Multiplies the flux by a black-body curve divided by that curve's mean over
                    // the same wavelengths, so the weights average 1 across the order.
                    if (FlagLambda)
                    {
                        double vitesse = 0;
                        double somme = 0;
                        double teff = 4700;  // Temperature choisie arbitrairement
                        for (int l = 0; l < taille; ++l)
                        {
                            vitesse = vhires.compute_black_body(spectre_0[0, l], teff);
                            somme = somme + vitesse;
                        }

                        somme = somme / taille;
                        for (int l = 0; l < taille; ++l)
                        {
                            vitesse = vhires.compute_black_body(spectre_0[0, l], teff);
                            spectre_0[1, l] = spectre_0[1, l] * vitesse / somme;
                        }
                    }



                    //bin le spectre

                    if (param.binning > 1)
                    {
                        // Binning shortens the spectrum, so taille is recomputed, and the store
                        // below is sized after binning.
                        p.binning_spectre(ref spectre_0, param.binning);
                        taille = spectre_0.Length / 2;
                    }


                    // The store is sized once, at the first frame of the first order, as [order,
                    // frame, 0 = wavelength / 1 = flux, sample]. It needs every later spectrum to
                    // have this same length, which is why taille_file is passed back into each
                    // calibration.
                    if (i == 1 && ordre_courant == x_min)
                    {
                        spectre = new double[nb_ordre, nb, 2, taille];
                    }


                    int l_1 = i - 1;
                    for (int l = 0; l < taille; ++l)
                    {
                        spectre[ordre_courant - x_min, l_1, 0, l] = spectre_0[0, l];
                        spectre[ordre_courant - x_min, l_1, 1, l] = spectre_0[1, l];
                    }

                    // Overwritten for every frame, so the caller receives the coefficients from
                    // the last frame of order 41.
                    A0 = a0;
                    A1 = a1;
                    A2 = a2;
                    A3 = a3;
                    A4 = a4;

                    // Residuals are logged only for the first frame of each order. The ThAr
                    // spectrum and line list are the same for every frame of an order.
                    if (i == 1)
                    {
                        // calcul des residus sur les raies
                        int dim = liste_lambda.Length;

                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde - ordre " + ordre_courant.ToString() + "\r\n";
                        else
                            txtOut.Text = txtOut.Text + "Wavelength fitting error - order #" + ordre_courant.ToString() + "\r\n";
                        for (int j = 0; j < dim; ++j)
                        {
                            // Fitted wavelength at each measured position; the residual is the
                            // catalogue value minus the fit. For example, a line listed at
                            // 6563.0000 and fitted at 6562.9870 shows dlambda = 0.0130.
                            double lambda = a4 * liste_position[j] * liste_position[j] * liste_position[j] * liste_position[j] +
                                            a3 * liste_position[j] * liste_position[j] * liste_position[j] +
                                            a2 * liste_position[j] * liste_position[j] +
                                            a1 * liste_position[j] + a0;

                            int numraie = j + 1;
                            double res = liste_lambda[j] - lambda;

                            if (Global.LANGUE == "FR")
                                txtOut.Text = txtOut.Text + "Raie #" + numraie + "  x = " + liste_position[j].ToString("0.000") 
													         + "  lambda = " + liste_lambda[j].ToString("0.0000") + "  dlambda = " + res.ToString("0.0000") + "\r\n";
                            else
                                txtOut.Text = txtOut.Text + "Line #" + numraie + "  x = " + liste_position[j].ToString("0.000") 
													       + "  lambda = " + liste_lambda[j].ToString("0.0000") + "  dlambda = " + res.ToString("0.0000") + "\r\n";

                        }


                        txtOut.Text = txtOut.Text + "RMS = " + rms.ToString("0.000000") + "\r\n";
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Pouvoir de résolution = " + rs.ToString("0") + "\r\n";
                        else
                            txtOut.Text = txtOut.Text + "Resolution power = " + rs.ToString("0") + "\r\n";
                        txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }

                } // fin des images


                // en somme pour creer l'image resultat 2D      

                if (!mode_quick)
                {
                    // Written once per run, after all frames of order 25; x and y still hold the
                    // band size.
                    if (ordre_courant == numero_objet)
                    {
                        string fichier_sortie = path + "object_" + numero_objet + Global.FITS;

                        image.pic = new int[obj_buf.Length];
                        obj_buf.CopyTo(image.pic, 0);
                        image.imax = x;
                        image.jmax = y;

                        if (!io.writeFits32(fichier_sortie, image, header))
                            return false;

                        if(Global.LANGUE=="FR")
                            txtOut.Text = txtOut.Text + "Sauvegarde image objet rectifiée : " + fichier_sortie + System.Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "Save rectified object image : " + fichier_sortie + System.Environment.NewLine;

                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }
                }

            }   // fin de l'ordre



            int i2 = 0;

	        string instrument = param.instrument.Trim();
	        string site = param.observatoire.Trim();
	        string observer = param.observateur.Trim();
	        // Longitude, latitude and altitude are copied unchanged into each FITS header.
	        double longitude = param.longitude;
	        double latitude = param.latitude;
	        double altitude = param.altitude;
	        string objet = param.nom_objet.Trim();

            bool ret;
            double res_power;
            // res_power holds the duration parsed back from its text form and is passed as the
            // exposure time. An unreadable or empty string gives 0.
            ret = Double.TryParse(duree, out res_power);
            if (!ret) res_power = 0;


            double tu;
            // Rebuilds the observation start from the "day.fraction" string: "07.900" gives day 7
            // and 21.6 h, so 21 h and about 36 min. The fraction keeps three digits, so the time
            // is only accurate to 1/1000 day (86.4 s).
            tu = Double.Parse(date);
            int jour_julien = (int)tu;
            double decimal_day = 24d * (tu - jour_julien);
            int hh = (int)decimal_day;

            double diff_min = 60d * (decimal_day - hh);
            int mm = (int)diff_min;

            double diff_sec0 = 60d * (diff_min - mm);
            int ss = (int)diff_sec0;

            int mm0 = Int32.Parse(month);
            int annee0 = Int32.Parse(annee);
            // Year and month come from the shifted start. An impossible date combination throws
            // and ends in the outer catch.
            DateTime obs_date = new DateTime(annee0, mm0, jour_julien, hh, mm, ss);


            string gen_out0 = "";

            // Croisement de la dimension lambda et y pour sauver les fichiers fits finaux
            for (int ordre = x_min; ordre <= x_max; ordre++)
            {

                // o is the order's index in the spectrum store.
                int i_ord = ordre;
                int o = i_ord - x_min;
                // A fresh [sample, column] array for the order; its flux column starts at 0 and
                // accumulates.
                spectre_0 = new double[taille, 2];
                for (int j = 0; j < nb; ++j)
                {
                    for (int i = 0; i < taille; ++i)
                    {
                        // The wavelength is copied from each frame in turn, so the last frame's
                        // grid is kept; the flux is summed over all frames.
                        spectre_0[i, 0] = spectre[o, j, 0, i];
                        spectre_0[i, 1] += spectre[o, j, 1, i];
                    }
                }



                // normalisation des ordres differents de la tranche centrale
                if (param.normalisation)
                {
                    // With normalisation on, the flux is divided by its mean over the order, so a
                    // mean of 2000 becomes 1. normex keeps the last divisor.
                    double normale = 0;
                    for (int i = 0; i < taille; ++i)
                        normale += spectre_0[i, 1];

                    normex = normale / taille;
                    for (int i = 0; i < taille; ++i)
                        spectre_0[i, 1] = spectre_0[i, 1] / normex;
                }


                // ecriture finale des fichiers fits

                string res_pow = rs.ToString("0"); ;


                // Writes one FITS file per order. rs, formatted with no decimals, is the
                // resolution from the last calibration. gen_out receives the full path, and
                // gen_out0 the shared name prefix used for the 2D and CCF products.
                if (!
                    MakeFits_vhires(spectre_0,    // tableau contenant lambda, flux et erreur
                                   path,                   //R 
                                   subpath, 
                                   objet,                             // nom de l'objet analyse
                                   i_ord,                                     // numero de l'ordre courant
                                   res_power,       // temps de pose
                                   obs_date,      // heure UT de la pose
                                   date_fits,
                                   jd_start,
                                   jd_mid,
                                   jd_hel,
                                   true_exp,
                                   instrument,                      // instrument
                                   site,                    // site
                                   observer,                    // observateur
                                   longitude,
                                   latitude,
                                   altitude,
                                   res_pow,
                                   ref i2, 
                                   ref gen_out, 
                                   ref gen_out0,
                                   FlagAddObserver))
                    
                    return false;

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Ecriture de : " + gen_out + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Write: " + gen_out + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                
            }

            if (!mode_quick)
            {

                // The 2D product is a copy of "#sum", which exists only when mode_quick is false.
                string fichier_2D = path + gen_out0 + "2D" + Global.FITS;

                // The 2D file is path + prefix + "2D". An existing one is deleted first because
                // File.Copy with two arguments does not overwrite.
                string fichier_sum = path + "#sum" + Global.FITS;

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Ecriture de : " + fichier_2D + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Write: " + fichier_2D + "\r\n";

                if (File.Exists(fichier_2D))
                    File.Delete(fichier_2D);

                File.Copy(fichier_sum, fichier_2D);
            }

            // nom_sortie matches the order-25 file name without path and extension, because
            // MakeFits_vhires builds names the same way.
            if (!FlagAddObserver)
                nom_sortie = gen_out0 + "25";
            else
                nom_sortie = gen_out0 + "25_" + observer;

            
            // Temporary files are removed only after every product has been written.
            if (del_tempo_file)
            {
                if(Global.LANGUE=="FR")
                    txtOut.Text = txtOut.Text + "Fichiers intermédiaires effacés\r\n";
                else
                    txtOut.Text = txtOut.Text + "Intermediate files removed\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                f.delete_tempo_file(path);
            }

            // Mid-exposure date for the log, as day with four decimals / month / year. The month
            // is zero-padded according to date0's month.
            string sdate = "";
            // Without CCF the dates are logged here; the CCF branch logs the same lines after the
            // correlation.
            if (!param.compute_CCF)
            {
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Date début de prise de vue : " + date0.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Durée : " + diff_total.ToString("0.0") + " secondes\r\n";
                    if (date0.Month < 10)
                        sdate = jour.ToString(".0000") + "/0" + mois.ToString() + "/" + siecle.ToString();
                    else
                        sdate = jour.ToString(".0000") + "/" + mois.ToString() + "/" + siecle.ToString();
                    txtOut.Text = txtOut.Text + "Date de milieu de prise de vue : " + sdate + "\r\n";
                    txtOut.Text = txtOut.Text + "Jour Julien du milieu de prise de vue : " + jd_mid.ToString(".0000") + "\r\n";
                    
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Acquisition starting date : " + date0.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Duration : " + diff_total.ToString("0.0") + " secondes\r\n";
                    if (date0.Month < 10)
                        sdate = jour.ToString(".0000") + "/0" + mois.ToString() + "/" + siecle.ToString();
                    else
                        sdate = jour.ToString(".0000") + "/" + mois.ToString() + "/" + siecle.ToString();
                    txtOut.Text = txtOut.Text + "Mid-exposure date : " + sdate + "\r\n";
                    txtOut.Text = txtOut.Text + "Mid-exposure Julian day : " + jd_mid.ToString(".0000") + "\r\n";
                    
                }
            }

            if (param.compute_CCF)
            {

                txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
                Exoplanete ccf_star = new Exoplanete();


                // appel_correl_CCF3 receives the prefix gen_out0 of the files just written, the
                // mask prefix "mask_G2_", the output name prefix + "CCF", rv from
                // param.vitesse_radiale, and a fixed ratio of 18, step of 0.05 and 250 iterations.
                // It returns rv1 and rv2.
                string output = gen_out0 + "CCF";
                double ratio = 18;
                double rv = param.vitesse_radiale;
                double pas = 0.05;
                int iter = 250;

                double rv1 = 0;
                double rv2 = 0;
                ccf_star.appel_correl_CCF3(path, gen_out0, "mask_G2_", output, rv, ratio, pas , iter, ref rv1, ref rv2, txtOut);

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Date début de prise de vue : " + date0.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Durée : " + diff_total.ToString("0.0") + " secondes\r\n";
                    if (date0.Month < 10)
                        sdate = jour.ToString(".0000") + "/0" + mois.ToString() + "/" + siecle.ToString();
                    else
                        sdate = jour.ToString(".0000") + "/" + mois.ToString() + "/" + siecle.ToString();
                    txtOut.Text = txtOut.Text + "Date de milieu de prise de vue : " + sdate + "\r\n";
                    txtOut.Text = txtOut.Text + "Jour Julien du milieu de prise de vue : " + jd_mid.ToString(".0000") + "\r\n";
                    
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Acquisition starting date : " + date0.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Duration : " + diff_total.ToString("0.0") + " secondes\r\n";
                    if (date0.Month < 10)
                        sdate = jour.ToString(".0000") + "/0" + mois.ToString() + "/" + siecle.ToString();
                    else
                        sdate = jour.ToString(".0000") + "/" + mois.ToString() + "/" + siecle.ToString();
                    txtOut.Text = txtOut.Text + "Mid-exposure date : " + sdate + "\r\n";
                    txtOut.Text = txtOut.Text + "Mid-exposure Julian day : " + jd_mid.ToString(".0000") + "\r\n";
                   
                }

                // These outputs change only on this path; otherwise they keep the caller's values.
                quick_jd = jd_mid;
                quick_rv1 = rv1;
                quick_rv2 = rv2;
            }

            
                txtOut.Text = txtOut.Text + "Ok.\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            
            return true;

          }
          catch (System.Exception er)
          {
              // The message shows the whole exception text, including the stack trace.
              MessageBox.Show("Erreur : " + er);
              return false;
          }

        }



        /// <summary>
        /// Fits the order's centre row as a polynomial of the column. Starting at the middle column
        /// and row py, it centroids each column inside py ± wide_y/2. A point is accepted when the
        /// truncated centroid lies within 13 rows of the current row, and the row then moves along,
        /// first rightward to imax - 6, then leftward to column 4. A receives degre + 1
        /// coefficients, lowest power first; a failed fit shows a message and returns false.
        /// </summary>
        private bool track_order_vhires(int[] p, int py, 
                                        int imax, int jmax, 
                                        int wide_y, 
                                        int degre, 
                                        double[] A, 
                                        int numero_ordre,
                                        TextBox txtOut)
        {

            int posx = imax / 2;
            double dy = 0;
            int x_inf = 5;
            int x_sup = imax - 5;
            // dim = imax - 9, exactly the number of columns the two passes visit (2039 for a width
            // of 2048), so j cannot run past the arrays.
            int dim = System.Math.Abs(x_sup - x_inf + 1);
            double[] X = new double[dim];
            double[] Y = new double[dim];
            double[] POIDS = new double[dim];
            Eshel eshel = new Eshel();

            // recherche de Pos vers la droite

            int j = 0;
            for (int i = posx; i < x_sup; ++i)
            {
                eshel.calc_cdg_y(p, imax, jmax, i, py - wide_y / 2, py + wide_y / 2, ref dy);
                // A rejected column adds no point, so the next window stays where the last
                // accepted centroid put it.
                if (System.Math.Abs((int)dy - py) <= 13)
                {
                    X[j] = i;
                    Y[j] = dy;
                    POIDS[j] = 1;
                    // Updating py lets the window follow the curvature of the order across the
                    // frame.
                    py = (int)(dy + 0.5);
                    ++j;
                }
            }

            // recherche de Pos vers la gauche

            for (int i = posx - 1; i >= x_inf - 1; --i)
            {
                eshel.calc_cdg_y(p, imax, jmax, i, py - wide_y / 2, py + wide_y / 2, ref dy);
                if (System.Math.Abs((int)dy - py) <= 13)
                {
                    X[j] = i;
                    Y[j] = dy;
                    POIDS[j] = 1;
                    py = (int)(dy + 0.5);
                    ++j;
                }
            }

            MathUtil m = new MathUtil();
            double ecart_type = 0;
            int deg = degre;

            double[] A2 = new double[deg + 1];
            // The fit is given the full array length. Slots the search did not fill keep X, Y and
            // a weight of 0.
            j = dim;

            for (int i = 0; i <= deg; ++i)
                A2[i] = 0;

            if (!m.fitPoly(j, deg, X, Y, POIDS, A2, ref ecart_type))
            {
                if(Global.LANGUE=="FR")
                    MessageBox.Show("Problème d'ajustement de l'ordre " + numero_ordre,
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                else
                    MessageBox.Show("Problem for fit order " + numero_ordre,
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);

                return false;
            }

            // The coefficients are copied into the caller's array, which keeps the same reference
            // across orders.
            for (int i = 0; i <= deg; ++i)
                A[i] = A2[i];

            return true;

        }




    /// <summary>
    /// Straightens one order into the band p2 and extracts its flux profile. Each column from 0 to
    /// imax - 2 is shifted so the quadratic trace lands on the band centre, and the band is
    /// optionally median filtered. Background is removed either by two degree-5 fits along x or by
    /// l_sky between two row bands. Eshel's l_opt or l_opt2 then fills profil from rows centre ±
    /// wide_y/2. Returns false on a user stop, a failed fit or an exception.
    /// </summary>
    bool extract_order_vhires(int[] p,            // image source (entree) correspondant a la mesure
                                    int imax,            // taille en x de l'image source
                                    int jmax,            // taille enb y de l'image source
                                    double[] a,          // parametre coef poly
                                    int pos_y,           // position en y
                                    int sky_delta_y,
                                    int wide_y,
                                    int[] p2,             // buffer contenant une bande de l'image source contenant l'ordre a extraire
                                    int imax2,                  // taille en x du buffer
                                    int jmax2,                  // taille enb y du buffer
                                    int min_x,              // pos min x pour calcul du fond
                                    int max_x,              // pos max x pour calcul du fond
                                    int flag_sky,                  // mode de calcul de fond 0 = linéaire, 1 = non linéaire
                                    double[,] profil,                // profil spatial correspondant a l'ordre
                                    int flag_opt,                    // flat fonction de la reponse ou non
                                    int mode_interpol,               // 3 = par défaut
                                    int numero_ordre,
                                    int mode_median,
                                    double pixel_size,
                                    double focale,
                                    TextBox txtOut)
        {

            try
            {
                // Only a[0..2] are read, matching the quadratic trace.
                int degre = 2;
                Interpol inter = new Interpol();
                double dy;
                Processing processing = new Processing();

                // Column imax - 1 is not visited, so that column of p2 keeps its previous content
                // (0 in a fresh buffer).
                for (int i = 0; i < imax - 1; ++i)
                {
                    Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + System.Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + System.Environment.NewLine;

                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                    double sum = 0;

                    for (int j = 0; j <= degre; ++j)
                        sum = sum + a[j] * System.Math.Pow((double)i, (double)j);

                    // dy is how far the trace sits from pos_y at this column, and shifting by -dy
                    // moves the order onto the band centre. With the trace at 857.3 and pos_y 855,
                    // dy = 2.3, so in a 50-row band, row 0 reads source row 832.3.
                    dy = sum - pos_y;
                    translate_col_vhires(p, imax, jmax, i, -dy, pos_y, p2, imax2, jmax2, mode_interpol);
                }

                // mode_median 1 applies a size-3 median and mode 2 a size-7 median; any other
                // value skips filtering.
                if (mode_median == 1)
                    processing.median_filter(p2, imax2, jmax2, 3);
                if (mode_median == 2)
                    processing.median_filter(p2, imax2, jmax2, 7);


                // The background rows sit sky_delta_y above and below the band centre: 25 ± 13
                // gives rows 12 and 38 for a 50-row band.
                int y11 = jmax2 / 2 - sky_delta_y;
                int y12 = jmax2 / 2 + sky_delta_y;

                // call algo linear - interorder


                // première : ordre 1 non linéaire pour calcul du fond

                if (flag_sky == 0)
                {
                    MathUtil math = new MathUtil();
                    int dime = System.Math.Abs(max_x - min_x + 1);
                    double[] XXX = new double[dime];
                    double[] YYY = new double[dime];
                    double[] ZZZ = new double[dime];
                    int degre1 = 5;
                    double ecart_type = 0;
                    double maxi = 0;
                    int nb_points = 0;
                    // Mean of the background row over columns min_x-1 .. max_x-2. Pixels more than
                    // 1000 above this mean are left out of the fit.
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        maxi = maxi + p2[y11 * imax2 + ipx];
                        ++nb_points;
                    }

                    // nb_points counts every sampled column here, so the division is by the full
                    // column count. The count is reset afterwards for the filtered pass.
                    maxi = maxi / nb_points;
                    nb_points = 0;

                    maxi = maxi + 1000;
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        if (p2[y11 * imax2 + ipx] < maxi)
                        {
                            XXX[nb_points] = ipx;
                            YYY[nb_points] = p2[y11 * imax2 + ipx];
                            ZZZ[nb_points] = 1;
                            ++nb_points;
                        }
                    }
                    ecart_type = 0;

                    double[] A23 = new double[degre1 + 1];
		            for(int jp=0;jp<=degre1;++jp) A23[jp]=0;
		            // Degree-5 fit of background row y11 against the column. B23 does the same for
		            // row y12, reusing the same work arrays.
		            if(!math.fitPoly(nb_points, degre1, XXX, YYY, ZZZ, A23, ref ecart_type)) {
                        if(Global.LANGUE=="FR")
				            MessageBox.Show("Erreur d'ajustement du fond inter-ordre : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("Fitting error during inter-order evaluation : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);

						return false;
					}
		


                    //deuxieme : y2-1
                    maxi = 0;
                    nb_points = 0;
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        maxi = maxi + p2[y12 * imax2 + ipx];
                        ++nb_points;
                    }

                    maxi = maxi / nb_points;
                    nb_points = 0;

                    maxi = maxi + 1000;
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        if (p2[y12 * imax2 + ipx] < maxi)
                        {
                            XXX[nb_points] = ipx;
                            YYY[nb_points] = p2[y12 * imax2 + ipx];
                            ZZZ[nb_points] = 1;
                            ++nb_points;
                        }
                    }
                    ecart_type = 0;
                    double[] B23 = new double[degre1 + 1];
		            for(int jp=0;jp<=degre1;++jp) B23[jp]=0;
		            if(!math.fitPoly(nb_points, degre1, XXX, YYY, ZZZ, B23, ref ecart_type)) {
                        if(Global.LANGUE=="FR")
                            MessageBox.Show("Erreur d'ajutement du fond inter-ordre : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("Fitting error during inter-order evaluation : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
						
						return false;
					}		



                    // At each column in min_x-1 .. max_x-1, the mean of the two background fits is
                    // subtracted from every row of that column.
                    for (int ipx = min_x - 1; ipx < max_x; ++ipx)
                    {
                        double yy1 = 0;

                        for (int jp = 0; jp <= degre1; ++jp)
                            yy1 = yy1 + A23[jp] * System.Math.Pow((double)ipx, (double)jp);

                        double yy2 = 0;

                        for (int jp = 0; jp <= degre1; ++jp)
                            yy2 = yy2 + B23[jp] * System.Math.Pow((double)ipx, (double)jp);

                        int flat = (int)((yy1 + yy2) / 2);

                        for (int y = 0; y < jmax2; ++y)
                        {
                            int jj = y * imax2 + ipx;
                            p2[jj] = p2[jj] - flat;
                        }

                    }



                }      
                else
                {
                    // l_sky gets two row bands whose half-height is 54.48/pixel_size × focale/450,
                    // truncated. With pixel_size 9 and focale 328 that is 4, giving rows 8..16 and
                    // 34..42 around background rows 12 and 38.
                    int k11 = y11 - (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    int k12 = y11 + (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    int k21 = y12 - (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    int k22 = y12 + (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    processing.l_sky(p2, imax2, jmax2, k11, k12, k21, k22);
                }

                // Flux rows are the band centre ± wide_y/2, for example 25 ± 5 = rows 20..30 for
                // wide_y 11.
                int y1 = jmax2 / 2 - wide_y / 2;
                int y2 = jmax2 / 2 + wide_y / 2;


                // appel inter-order optimal 1D spectrum extraction principle

                Eshel eshel = new Eshel();
                // flag_opt 0 uses l_opt over min_x..max_x; any other value uses l_opt2 over
                // columns 2..imax-2.
                if (flag_opt == 0)
                {
                    if (!eshel.l_opt(p2, imax2, jmax2, y1, y2, min_x, max_x, profil))
                        return false;
                }
                else
                {
                    if (!eshel.l_opt2(p2, imax2, jmax2, y1, y2, 2, imax - 2, profil))
                        return false;
                }

                return true;

            } // fin try
            catch (System.Exception er)
            {
                MessageBox.Show("Erreur : " + er);
                return false;
            }

        }


        /// <summary>
        /// Uses the same straightening, filtering and background steps as the overload above. The
        /// difference is that l_opt also receives p_tung, the straightened tungsten band of the
        /// same order, which must be the same size as p2. The l_sky branch also logs its four band
        /// limits.
        /// </summary>
        bool extract_order_vhires(int[] p,            // image source (entree) correspondant a la mesure
                                    int[] p_tung,
                                    int imax,            // taille en x de l'image source
                                    int jmax,            // taille enb y de l'image source
                                    double[] a,          // parametre coef poly
                                    int pos_y,           // position en y
                                    int sky_delta_y,
                                    int wide_y,
                                    int[] p2,             // buffer contenant une bande de l'image source contenant l'ordre a extraire
                                    int imax2,                  // taille en x du buffer
                                    int jmax2,                  // taille enb y du buffer
                                    int min_x,              // pos min x pour calcul du fond
                                    int max_x,              // pos max x pour calcul du fond
                                    int flag_sky,                  // mode de calcul de fond 0 = linéaire, 1 = non linéaire
                                    double[,] profil,                // profil spatial correspondant a l'ordre
                                    int flag_opt,                    // flat fonction de la reponse ou non
                                    int mode_interpol,               // 3 = par défaut
                                    int numero_ordre,
                                    int mode_median,
                                    double pixel_size,
                                    double focale,
                                    TextBox txtOut)
        {

            try
            {
                int degre = 2;
                Interpol inter = new Interpol();
                double dy;
                Processing processing = new Processing();


                for (int i = 0; i < imax - 1; ++i)
                {
                    Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + System.Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + System.Environment.NewLine;

                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                    double sum = 0;

                    for (int j = 0; j <= degre; ++j)
                        sum = sum + a[j] * System.Math.Pow((double)i, (double)j);

                    dy = sum - pos_y;
                    translate_col_vhires(p, imax, jmax, i, -dy, pos_y, p2, imax2, jmax2, mode_interpol);
                }

                if (mode_median == 1)
                    processing.median_filter(p2, imax2, jmax2, 3);
                if (mode_median == 2)
                    processing.median_filter(p2, imax2, jmax2, 7);


                int y11 = jmax2 / 2 - sky_delta_y;
                int y12 = jmax2 / 2 + sky_delta_y;

                // call algo linear - interorder


                // première : ordre 1 non linéaire pour calcul du fond

                if (flag_sky == 0)
                {
                    MathUtil math = new MathUtil();
                    int dime = System.Math.Abs(max_x - min_x + 1);
                    double[] XXX = new double[dime];
                    double[] YYY = new double[dime];
                    double[] ZZZ = new double[dime];
                    int degre1 = 5;
                    double ecart_type = 0;
                    double maxi = 0;
                    int nb_points = 0;
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        maxi = maxi + p2[y11 * imax2 + ipx];
                        ++nb_points;
                    }

                    maxi = maxi / nb_points;
                    nb_points = 0;

                    maxi = maxi + 1000;
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        if (p2[y11 * imax2 + ipx] < maxi)
                        {
                            XXX[nb_points] = ipx;
                            YYY[nb_points] = p2[y11 * imax2 + ipx];
                            ZZZ[nb_points] = 1;
                            ++nb_points;
                        }
                    }
                    ecart_type = 0;

                    double[] A23 = new double[degre1 + 1];
                    for (int jp = 0; jp <= degre1; ++jp) A23[jp] = 0;
                    if (!math.fitPoly(nb_points, degre1, XXX, YYY, ZZZ, A23, ref ecart_type))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Erreur d'ajustement du fond inter-ordre : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("Fitting error during inter-order evaluation : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);

                        return false;
                    }



                    //deuxieme : y2-1
                    maxi = 0;
                    nb_points = 0;
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        maxi = maxi + p2[y12 * imax2 + ipx];
                        ++nb_points;
                    }

                    maxi = maxi / nb_points;
                    nb_points = 0;

                    maxi = maxi + 1000;
                    for (int ipx = min_x - 1; ipx < max_x - 1; ++ipx)
                    {
                        if (p2[y12 * imax2 + ipx] < maxi)
                        {
                            XXX[nb_points] = ipx;
                            YYY[nb_points] = p2[y12 * imax2 + ipx];
                            ZZZ[nb_points] = 1;
                            ++nb_points;
                        }
                    }
                    ecart_type = 0;
                    double[] B23 = new double[degre1 + 1];
                    for (int jp = 0; jp <= degre1; ++jp) B23[jp] = 0;
                    if (!math.fitPoly(nb_points, degre1, XXX, YYY, ZZZ, B23, ref ecart_type))
                    {
                        if(Global.LANGUE=="FR")
                            MessageBox.Show("Erreur d'ajutement du fond inter-ordre : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("Fitting error during inter-order evaluation : " + numero_ordre,
                                            Global.APPLICATION,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        
                        return false;
                    }



                    for (int ipx = min_x - 1; ipx < max_x; ++ipx)
                    {
                        double yy1 = 0;

                        for (int jp = 0; jp <= degre1; ++jp)
                            yy1 = yy1 + A23[jp] * System.Math.Pow((double)ipx, (double)jp);

                        double yy2 = 0;

                        for (int jp = 0; jp <= degre1; ++jp)
                            yy2 = yy2 + B23[jp] * System.Math.Pow((double)ipx, (double)jp);

                        int flat = (int)((yy1 + yy2) / 2);

                        for (int y = 0; y < jmax2; ++y)
                        {
                            int jj = y * imax2 + ipx;
                            p2[jj] = p2[jj] - flat;
                        }

                    }



                }
                else
                {
                    int k11 = y11 - (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    int k12 = y11 + (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    int k21 = y12 - (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    int k22 = y12 + (int)(54.480000000000004 / pixel_size * focale/450d + 0.5);
                    txtOut.Text = txtOut.Text + "y11 = "+k11+"   y12 = "+k12+"   y21 = "+k21+"   y22 = "+k22+"\r\n";
                    processing.l_sky(p2, imax2, jmax2, k11, k12, k21, k22);
                }

                int y1 = jmax2 / 2 - wide_y / 2;
                int y2 = jmax2 / 2 + wide_y / 2;


                // appel inter-order optimal 1D spectrum extraction principle

                Eshel eshel = new Eshel();
                if (flag_opt == 0)
                {
                    // p_tung goes to l_opt together with p2; both are imax2 × jmax2 buffers
                    // indexed row by row.
                    if (!eshel.l_opt(p2, p_tung, imax2, jmax2, y1, y2, min_x, max_x, profil))
                        return false;
                }
                else
                {
                    if (!eshel.l_opt2(p2, imax2, jmax2, y1, y2, 2, imax - 2, profil))
                        return false;
                }

                return true;

            } // fin try
            catch (System.Exception er)
            {
                MessageBox.Show("Erreur : " + er);
                return false;
            }

        }






        /// <summary>
        /// Fills one column of buf_result, jmax_result rows high, from column colonne of
        /// buf_entree. Output row i reads source row pos_y - jmax_result/2 + i - delta_y,
        /// interpolated according to mode. Mode 0 is linear, 1 a Hermite curve with
        /// tension/bias/continuity tangents, 2 a cubic through the two middle samples, and 3
        /// Catmull-Rom. Rows too close to the source edge become 0, and any other mode writes
        /// nothing.
        /// </summary>
        void translate_col_vhires(int[] buf_entree,    // en entree
							    int imax, 
                                int jmax, 
							    int colonne, 
                                double delta_y, 
                                int pos_y,
							    int[] buf_result, 
                                int imax_result, 
                                int jmax_result,  
							    int mode)
        {

				// Example: with jmax_result 50 and pos_y 855, the source rows read start at 830 -
				// delta_y.
				int dy_res = jmax_result;
				int deb1 = pos_y - dy_res/2;
				int fin1 = deb1 + dy_res;
				int taille1 = fin1 - deb1;
				int[] data = new int[taille1];

				if (mode == 0) {
					double z=0;
					int cpt=0;
					for(int i=deb1;i<fin1;i++) {
						double y=i-delta_y;

						int ent=(int)y;

						// Linear interpolation needs rows ent and ent + 1 inside the image;
						// outside that range the pixel is 0.
						if(ent>=0 && ent+1<jmax-1) {
							int ip=ent*imax+colonne;
							double alpha=y-ent;
							
							double pixelref=buf_entree[ip];
							double pixelref2=buf_entree[ip+imax];
							z=pixelref+alpha*(pixelref2-pixelref);
							
						}
						else {
							z=0;
						}

						// Rounded half up for non-negative values.
						data[cpt]=(int)(z+0.5);
						++cpt;
					}

					// The column is written only after it has been fully computed, into rows
					// 0..jmax_result-1 of column colonne.
					for(int i=0;i<taille1;++i) 
						buf_result[i*imax_result+colonne]=data[i];
				}


                //bicubic

				if (mode == 1) {
					double z=0;
					int cpt=0;
					for(int i=deb1;i<fin1;i++) {
						double y=i-delta_y;

						int ent=(int)y;

						// The cubic modes need rows ent - 1 to ent + 2, hence the tighter bound.
						if(ent>=1 && ent+2<jmax-1) {
							double a0=-0.5;
			                double b0=0;
			                double c0=0.5;

			                double X=y-ent;
			                double X2=X*X;
			                double X3=X2*X;
			                int number=ent*imax+colonne;

			                double y0=buf_entree[number-imax];
			                double y1=buf_entree[number];
			                double y2=buf_entree[number+imax];
			                double y3=buf_entree[number+2*imax];

			                // Tangents at y1 and y2 are built from neighbour differences weighted
			                // by the factors a0, b0 and c0. h0..h3 form the cubic Hermite basis,
			                // so the curve runs from y1 at X = 0 to y2 at X = 1.
			                double L_1=(y1 - y0) * (1 + b0) * (1 - a0) * (1 - c0) / 2;
			                L_1+=(y2 - y1) * (1 - b0) * (1 - a0) * (1 + c0) / 2;

			                double L1=(y2 - y1) * (1 + b0) * (1 - a0) * (1 + c0) / 2;
			                L1+=(y3 - y2) * (1 - b0) * (1 - a0) * (1 - c0) / 2;

							double h0=2 * X3 - 3 * X2 + 1;
			                double h1=X3 - 2 * X2 + X;
			                double h2=X3 - X2;
			                double h3=-2 * X3 + 3 * X2;

			                double interpol1=h0 * y1 + h1 * L_1 + h2 * L1 + h3 * y2;

							z=interpol1;
						}
						else {
							z=0;
						}

						data[cpt]=(int)(z+0.5);
						++cpt;
					}

					for(int i=0;i<taille1;++i) 
						buf_result[i*imax_result+colonne]=data[i];

				}


                // alg 1 bilinear

				if (mode == 2) {
					double pixel=0;
					int cpt=0;
					for(int i=deb1;i<fin1;i++) {
						double y=i-delta_y;

						int ent=(int)y;

						if(ent>=1 && ent+2<jmax-1) {
							double k1=y-ent;
							double k12=k1*k1;

							int ip=ent*imax+colonne;

							double a00=buf_entree[ip-imax];
			                double a10=buf_entree[ip];
			                double a01=buf_entree[ip+imax];
							double a11=buf_entree[ip+2*imax];

			                // These coefficients make the cubic pass through a10 at k1 = 0 and
			                // through a01 at k1 = 1, since p + q + r + s = a01.
			                double p=a11-a01-a00+a10;
			                double q=a00-a10-p;
			                double r=a01-a00;
			                double s=a10;


							pixel=p*k1*k12+q*k12+r*k1+s;

						}
						else {
							pixel=0;
						}

						data[cpt]=(int)(pixel+0.5);
						++cpt;
					}

					for(int i=0;i<taille1;++i) 
						buf_result[i*imax_result+colonne]=data[i];
				}



                //Alg 2

				if (mode == 3) {
					double pixel=0;
					int cpt=0;
					for(int i=deb1;i<fin1;i++) {
						double y=i-delta_y;

						int ent=(int)y;

						if(ent>=1 && ent+2<jmax-1) {

							double k1=y-ent;
							double k12=k1*k1;
							int ip=ent*imax+colonne;
							double a00=buf_entree[ip-imax];
			                double a10=buf_entree[ip];
			                double a01=buf_entree[ip+imax];
							double a11=buf_entree[ip+2*imax];

							// Catmull-Rom weights over the samples at ent - 1, ent, ent + 1 and
							// ent + 2. The curve passes through a10 at k1 = 0 and a01 at k1 = 1,
							// with slopes taken from the outer neighbours.
							double p=-0.5*a00+1.5*a10-1.5*a01+0.5*a11;
			                double q=a00-2.5*a10+2*a01-0.5*a11;
			                double r=-0.5*a00+0.5*a01;
			                double s=a10;


							pixel=p*k1*k12+q*k12+r*k1+s;
							


						}
						else {
							pixel=0;
						}

						data[cpt]=(int)(pixel+0.5);
						++cpt;
					}

					for(int i=0;i<taille1;++i) 
						buf_result[i*imax_result+colonne]=data[i];
				}
		}








        /// <summary>
        /// Smooths row 1 of profil in place with a normalised Gaussian, then scales it so its
        /// maximum is 1; row 0 is left untouched. Returns false, after a message, on any exception.
        /// </summary>
        bool filtre_gauss(double[,] profil, double sigma)
        {
            try
            {
                int n = profil.Length / 2;
                double[] g = new double[500];
                // Kernel width: sigma 20 gives 101 taps centred on tap 50. The width is at least 3
                // and always odd. g holds 500 taps, so sigma must stay below about 99.8.
                int support = (int)(5 * sigma + 1);

                if (support < 3) support = 3;
                int aa = support % 2;
                if (aa == 0)
                    support = support + 1;
                int centre = (support - 1) / 2;
                if (centre < 2) centre = 2;

                double somme = 0;
                for (int i = 0; i < support; ++i)
                {
                    double x = i - centre;

                    g[i] = System.Math.Exp(-x * x / 2d / sigma / sigma);
                    somme = somme + g[i];
                }

                // The weights are divided by their sum, so a flat profile keeps its level.
                for (int i = 0; i < support; ++i)
                    g[i] = g[i] / somme;

                double[] r = new double[n];
                for (int i = 0; i < n; ++i)
                {
                    double sum = 0;
                    for (int j = 0; j < support; ++j)
                    {
                        // Indices past either end are mirrored: -3 becomes 3, and for n = 2045,
                        // 2050 becomes 2038. This assumes the profile is longer than the kernel
                        // half-width; a shorter one indexes outside the array and ends in the
                        // catch.
                        int k = i + j - centre;
                        if (k < 0) k = -k;
                        if (k > n - 1) k = 2 * n - k - 2;


                        sum = sum + g[j] * profil[1, k];
                    }
                    r[i] = sum;
                }

                for (int i = 0; i < n; ++i)
                    profil[1, i] = r[i];

                // Starting at -1E-10, the scan finds the peak. After the division, the peak is 1
                // whenever any value is positive.
                double max = -1E-10;
                for (int i = 0; i < n; ++i)
                {
                    if (profil[1, i] > max)
                        max = profil[1, i];
                }

                for (int i = 0; i < n; ++i)
                    profil[1, i] = profil[1, i] / max;

                return true;
            }
            catch (System.Exception er)
            {
                MessageBox.Show("Erreur : " + er);
                return false;
            }

        }




        /// <summary>
        /// Wavelength-calibrates one extracted order. It reads a line list and predicts each line's
        /// column from a grating model, anchored so lambda_first_line falls at pos_first_line in
        /// diffraction_order. It refines each line on the lamp spectrum neon and fits wavelength
        /// against position with a polynomial of the listed degree. It then resamples etoile into
        /// resultat ([0, i] wavelength, [1, i] flux). Returns false for a bad list, degree or
        /// dispersion, or a predicted line outside the spectrum.
        /// </summary>
        public bool calib_file_vhires(string nom_liste,             // nom du fichier contenant la liste des raies et le type de polynome
                                    double ordre_courant,                 // numero de l'ordre
                                    double[] etoile,            // spectre de l'étoile
                                    double[] neon,              // spectre de la lampe
                                    double pixel_size,          // taille du pixel
                                    double lambda_first_line,
                                    double pos_first_line,
                                    double diffraction_order,
                                    double offset_x,
                                    ref double[,] resultat,      // spectre étalonné en longueur d'onde
									ref double a4,
                                    ref double a3,
                                    ref double a2,
                                    ref double a1,
                                    ref double a0,
                                    ref double rms,             // ecart en pixe sur une raie
                                    ref double resolution,      // pouvoir de résolution
                                    bool flag_interpol,         // mettre = true normalement
                                    ref double[] liste_lambda,    // vecteur de lambda d'etalonnage
                                    ref double[] liste_position,  // position en pixel de chaque ordre
                                    ref int taille_finale,      // taille du tableau resultat
                                    double focale,
                                    bool mode_quick,
                                    TextBox txtOut)
        {
            double x = 0;
            double lambda = 0;

            FileIO f = new FileIO();
            double[] liste = new double[1];
            double dy = 0;
            // List layout: value 0 is the polynomial degree, value 1 the dispersion, and every
            // further value a line wavelength; n is the line count.
            if (!f.ChargeListe(nom_liste, ref liste))
                return false;

            int n = liste.Length - 2;
            double[] lambda_d_1 = new double[n];

            for (int i = 2; i < n + 2; ++i)
            {
                lambda_d_1[i - 2] = liste[i];
            }

            // ordre du polynome
            int ordre_poly = (int)liste[0];
            // valeur de la dispersion
            double dispersion = liste[1];
            // The listed dispersion is rescaled by pixel_size / 9.08: 0.1 with pixel_size 9
            // becomes 0.0991.
            dispersion = ((double)(dispersion * pixel_size)) / 9.08;

            // Only degrees 1 to 4 are accepted, matching the five-slot coefficient array.
            if (ordre_poly != 1 && ordre_poly != 2 && ordre_poly != 3 && ordre_poly != 4)
            {
                if(Global.LANGUE=="FR")
                    MessageBox.Show("Ordre du polynôme dans le fichier " + nom_liste + " incorrect (doit être compris entre 1 et 4).",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                else
                    MessageBox.Show("Invalid polynom order in the file " + nom_liste + " (valid values between 1 and 4).",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);

                return false;
            }


            if (dispersion > 500)
            {
                if(Global.LANGUE=="FR")
                    MessageBox.Show("Valeur de la dispersion spectrale incorrecte dans le fichier " + nom_liste + ".",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                else
                    MessageBox.Show("Invalid dispersion value in the file " + nom_liste + ".",
                                    Global.APPLICATION,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                return false;
            }

            // Calcul lambda pixel


            double alpha = (64.5 + 0.583);

            double gamma = 1.0;
            double delta = 0;
            double pp = pixel_size / 1000d;

            double A;
            double B;
            double k;
            double y;

            double lambda0 = lambda_first_line;
            double y0 = pos_first_line;
            double m = diffraction_order;

            // Grating model: a column y maps to λ = A + B × (y - k), with A and B both inversely
            // proportional to the order m. pp is pixel_size divided by 1000.
            double D = alpha - gamma;
            double D1 = alpha + delta;
            A = 1e7 * System.Math.Cos(delta * System.Math.PI / 180d) *
                    (System.Math.Sin(D1 * System.Math.PI / 180d) + System.Math.Sin(D * System.Math.PI / 180d)) / m / 110d;
            B = 1e7 * pp * System.Math.Cos(delta * System.Math.PI / 180d) *
                    System.Math.Cos(D * System.Math.PI / 180d) / m / 110d / focale;

            // k places the reference wavelength at pos_first_line for diffraction_order, by
            // solving the model for the offset and rounding it to a whole pixel.
            k = System.Math.Round(y0 - (lambda0 - A) / B);


            double[] Increm = new double[n];
            double[] lambda_d_2 = new double[n];
            double[] c = new double[5];
            liste_lambda = new double[n];
            liste_position = new double[n];


            Processing p = new Processing();
            double mean_pos_1 = 0;

            // Line-by-line logging happens only when mode_quick is false. The caller passes its
            // own mode_quick here.
            if (!mode_quick)
            {
                if(Global.LANGUE=="FR")
                    txtOut.Text = txtOut.Text + "Order : " + ordre_courant.ToString() + System.Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Order : " + ordre_courant.ToString() + System.Environment.NewLine;

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            for (int i = 0; i < n; ++i)
            {
                double lambda_d = lambda_d_1[i];

                // Inside the loop m becomes the current order, so A and B are recomputed for it,
                // while k keeps the anchoring from the reference order.
                m = ordre_courant;

                A = 1e7 * System.Math.Cos(delta * System.Math.PI / 180d) *
                        (System.Math.Sin(D1 * System.Math.PI / 180d) + System.Math.Sin(D * System.Math.PI / 180d)) / m / 110d;
                B = 1e7 * pp * System.Math.Cos(delta * System.Math.PI / 180d) *
                        System.Math.Cos(D * System.Math.PI / 180d) / m / 110d / focale;


                // Predicted column of the line, shifted by the order's offset_x.
                y = (lambda_d - A) / B + k + offset_x;
                // Margins with pixel_size 9 and focale 328: int(9.08/9 × 0.7289 + 1) = 1, so y
                // must lie in 3 .. length - 4. A single line outside this range rejects the whole
                // list.
                if (y < 3*(int)(9.08/pixel_size*focale/450d+1) || y > neon.Length - 4*(int)(9.08 / pixel_size * focale/450d + 1))
                {

                    if(Global.LANGUE=="FR")
                        MessageBox.Show("La longueur d'onde " + lambda_d_1[i] + " A  dans le fichier " + nom_liste + " est incorrecte.", 
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    else
                        MessageBox.Show("The wavelength " + lambda_d_1[i] + " A  in the file " + nom_liste + " is not valid.", 
                                        Global.APPLICATION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    
                    return false;
                }


                // The first search window is ±12.5 pixels in the example geometry (154.36/9 ×
                // 0.7289), truncated at both ends. line_pos_emission returns the line column xc
                // found in it.
                int aa = (int)(y - 154.36/pixel_size * focale/450d);
                int bb = (int)(y + 154.36/pixel_size * focale/450d);
                int xc = 0;
                
                p.line_pos_emission(neon, aa, bb, ref xc);

                if (!mode_quick)
                {
                    if(Global.LANGUE=="FR")
                        txtOut.Text = txtOut.Text + "Raie : " + lambda_d_1[i] + "    X0 = " + y.ToString() + "    X1 = " + xc.ToString() + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Line : " + lambda_d_1[i] + "    X0 = " + y.ToString() + "   X1 = " + xc.ToString() + System.Environment.NewLine;

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }


                // A narrower ±4.4-pixel window around xc refines the line, and line_pos returns x
                // and lambda.
                aa = (int)(xc - 54.480000000000004 / pixel_size * focale/450d);
                bb = (int)(xc + 54.480000000000004 / pixel_size * focale/450d);

                p.line_pos(neon, aa, bb, ref x, ref lambda);

                // The value returned in lambda is used as the line's position in the fit and in
                // liste_position. x only feeds the mean position used for the resolution.
                Increm[i] = lambda;

                // All fit weights are 1.
                lambda_d_2[i] = 1;

                mean_pos_1 = mean_pos_1 + x;

                liste_lambda[i] = lambda_d_1[i];
                liste_position[i] = lambda;


            }

            mean_pos_1 = mean_pos_1 / n;

            MathLib math = new MathLib();

            // Coefficients above ordre_poly stay 0, so the degree-4 evaluations elsewhere reduce
            // to the fitted degree.
            c[4] = c[3] = c[2] = c[1] = c[0] = 0;


            // Fits the catalogue wavelength as a polynomial of the measured position, with the
            // lowest power first in c; rms is filled by the fit.
            math.fitPoly(n, ordre_poly, Increm, lambda_d_1, lambda_d_2, c, ref rms);




            // The first call lets pic2data3 choose the resampled length and stores it in
            // taille_finale. Later calls force that length, so every spectrum has the same size.
            if (taille_finale == 0)
            {
                p.pic2data3(etoile, ref resultat, c[4], c[3], c[2], c[1], c[0], 0, c[0] + 0.02, dispersion / 2, flag_interpol, ref dy);
                taille_finale = resultat.Length / 2;
            }
            else
                p.pic2data3(etoile, ref resultat, c[4], c[3], c[2], c[1], c[0], 0, c[0] + 0.02, dispersion / 2, flag_interpol, taille_finale, ref dy);

            a4 = c[4];
            a3 = c[3];
            a2 = c[2];
            a1 = c[1];
            a0 = c[0];


            // The resolving power comes from the fitted coefficients, the mean line position and
            // the spectrum length.
            p.compute_resolution(a4, a3, a2, a1, c[0], 0, mean_pos_1, etoile.Length, ref resolution);

            return true;
        }




        /// <summary>
        /// Divides the flux column of etoile, in place, by a cubic spline through the response
        /// curve. Both arrays are laid out [sample, 0 = wavelength / 1 = value], and the response
        /// must be sorted by wavelength because only its first and last entries bound the spline.
        /// Outside that range, or where the spline is exactly 0, the flux is divided by the mean
        /// response instead (or by 1 if that mean is 0).
        /// </summary>
        public bool divise_reponse(double[,] etoile, double[,] reponse, string nom_rep, TextBox txtOut)
        {
            FileIO f = new FileIO();
            FileIO fileIO = new FileIO();

            double[] AA;
            double[] BB;
            double[] CC;
            double[] DD;
            double[] EE;

            int tai = reponse.Length / 2;
            int taille_finale = etoile.Length / 2;

            if(Global.LANGUE=="FR")
                txtOut.Text = txtOut.Text + "Corrige par la réponse " + nom_rep + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Correct by response " + nom_rep + "\r\n";

            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            double coef_zer = 0;
            for (int i = 0; i < tai; ++i)
                coef_zer = coef_zer + reponse[i, 1];

            coef_zer = coef_zer / tai;
            if (coef_zer == 0) coef_zer = 1;


            AA = new double[tai];
            BB = new double[tai];
            CC = new double[tai];
            DD = new double[tai];
            EE = new double[tai];

            for (int i = 0; i < tai; i++)
            {
                AA[i] = reponse[i, 0];
                BB[i] = reponse[i, 1];
            }


            MathLib lib = new MathLib();

            // spline fills CC, DD and EE for the knots AA, BB; seval then evaluates the spline at
            // x.
            lib.spline(tai, AA, BB, CC, DD, EE);

            for (int ci = 0; ci < taille_finale; ++ci)
            {
                double x = etoile[ci, 0];

                if (x < reponse[0, 0] || x > reponse[tai - 1, 0])
                {

                    etoile[ci, 1] = etoile[ci, 1] / coef_zer;

                }
                else
                {

                    double interpol = lib.seval(tai, x, AA, BB, CC, DD, EE, false);
                    if (interpol != 0)
                        etoile[ci, 1] = etoile[ci, 1] / interpol;
                    else
                        etoile[ci, 1] = etoile[ci, 1] / coef_zer;
                }
            }

            return true;
        }


        /// <summary>
        /// Writes one order as a 1D float FITS file with a linear wavelength axis. The name is
        /// working_path + "_" + object name in lower case without spaces + "_" + yyyyMMdd + "_" +
        /// three-digit day fraction + "_" + order, with "_" and the observer added when AddObserver
        /// is set. gen_out gets the full name and gen_out0 the prefix without path and order.
        /// Returns false, after a message, if anything throws.
        /// </summary>
        public bool MakeFits_vhires(double[,] spectre,      // tableau contenant lambda, flux et erreur
                                    string working_path,           //R 
                                    string subpath,
                                    string nom_objet,                   //R nom de l'objet analyse
                                    int ordre_courant,                  // numero de l'ordre courant
                                    double exposure_time,       // temps de pose
                                    DateTime date,              // HEURE T.U. à laquelle la spectro commence !
                                    string date_fits,
                                    double jd_start,
                                    double jd_mid,
                                    double jd_hel,
                                    string true_exposure,
                                    string instrument,          //R instrument
                                    string site,                //R site
                                    string observateur,         //R observateur
                                    double longitude,
                                    double latitude,
                                    double altitude,
                                    string resolution_power,
                                    ref int nb_ordre,
                                    ref string gen_out,
                                    ref string gen_out0,
                                    bool AddObserver
                                    )
        {

            try
            {
                string day, month;
                string annee;

                int year0 = date.Year;
                annee = year0.ToString(); ;

                int month0 = date.Month;
                month = month0.ToString();

                if (date.Month < 10)
                    month = "0" + month;

                int day0 = date.Day;
                day = day0.ToString();

                if (date.Day < 10)
                    day = "0" + day;

                double hour = date.Hour;
                double minute = date.Minute;
                double seconde = date.Second;

                // Fraction of the day from the start time: 21:36:00 gives 0.9, which becomes
                // "900".
                double fhour = (hour + (minute / 60) + (seconde / 3600)) / 24;
                string fract_day = fhour.ToString(".000");

                fract_day = fract_day.Replace(".", "");

                string generic;
                generic = "_" + nom_objet.Replace(" ", "").ToLower() + "_" + annee + month + day + "_" + fract_day + "_";
                int nb_val = spectre.Length / 2;

                double vhelio = 0;

                string result_fname;
                if (!AddObserver)
                    result_fname = working_path + generic + ordre_courant.ToString() + Global.FITS;
                else
                    result_fname = working_path + generic + ordre_courant.ToString() + "_" + observateur + Global.FITS;

                FITS header;
                header.bitpix = -32;
                header.naxis = 1;
                header.naxis1 = nb_val;
                header.naxis2 = 0;
                // Linear axis from the first wavelength and the mean step: 4000 to 4100 Å over
                // 1001 samples gives a cdelt1 of 0.1.
                header.crval1 = spectre[0, 0];
                header.cdelt1 = (spectre[nb_val - 1, 0] - spectre[0, 0]) / (nb_val - 1);
                header.objname = nom_objet;
                header.date_obs = date_fits;
                header.exptime = exposure_time;
                header.bss_inst = instrument;
                header.bss_site = site;
                header.bss_typical_resolution = "";
                header.bss_resolution = "";
                header.bss_wave_resolution = "";

                if (resolution_power != "")
                    header.resolution = System.Convert.ToDouble(resolution_power);
                else
                    header.resolution = 0;

                header.observer = observateur;
                header.cunit1 = "Angstrom";
                header.ctype1 = "Wavelength";
                header.bunit = "";
                header.btype = "";
                header.o_cal = "";
                header.s_cal = "";
                header.q_cal = 0;
                header.origin = "";
                header.crpix1 = 1;
                // vhelio is 0, so the heliocentric velocity keyword is written as 0.
                header.bss_vhel = System.Math.Round(vhelio, 3);
                header.bss_cosm = "Removed";
                header.bss_tell = "None";
                header.bss_norm = "None";
                header.bss_ord = generic;
                header.version = Global.VERSION;
                header.comment1 = "Generated by ISIS software";
                header.comment2 = "";
                header.objra = "";
                header.objdec = "";
                header.objbmag = 0;
                header.objvmag = 0;
                header.sptype = "";
                header.objrv = 0;
                header.jd_obs = System.Math.Round(jd_start, 4);
                header.jd_mid = System.Math.Round(jd_mid, 4);
                header.jd_hel = System.Math.Round(jd_hel, 4);
                header.exptime2 = true_exposure;
                header.longitude = longitude;
                header.latitude = latitude;
                header.altitude = altitude;

                // Only the flux column is stored, in single precision.
                float[] data = new float[nb_val];
                for (int i = 0; i < nb_val; ++i)
                    data[i] = (float)spectre[i, 1];

                FitsUtil f = new FitsUtil();

                f.writeFits_Bess(result_fname, data, header);

                gen_out = result_fname;
                gen_out0 = generic;
            }


            catch (System.Exception er)
            {
                MessageBox.Show("Erreur : " + er.Message);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Performs the same spline division as divise_reponse, without logging. Samples outside
        /// the response's wavelength range are set to 0 instead of being scaled by the mean.
        /// </summary>
        public void divise_reponse_whires(double[,] spectre, double[,] reponse)
        {
            FileIO f = new FileIO();
            FileIO fileIO = new FileIO();

            double[] AA;
            double[] BB;
            double[] CC;
            double[] DD;
            double[] EE;

            // Sample counts of both [sample, column] arrays.
            int tai = spectre.Length / 2;
            int tai2 = reponse.Length / 2;
            
            double coef_zer = 0;
            for (int i = 0; i < tai2; ++i)
                coef_zer = coef_zer + reponse[i, 1];

            coef_zer = coef_zer / tai2;
            if (coef_zer == 0) coef_zer = 1;


            AA = new double[tai2];
            BB = new double[tai2];
            CC = new double[tai2];
            DD = new double[tai2];
            EE = new double[tai2];

            for (int i = 0; i < tai2; i++)
            {
                AA[i] = reponse[i, 0];
                BB[i] = reponse[i, 1];
            }


            MathLib lib = new MathLib();

            lib.spline(tai2, AA, BB, CC, DD, EE);

            for (int ci = 0; ci < tai; ++ci)
            {
                double x = spectre[ci, 0];

                if (x < reponse[0, 0] || x > reponse[tai2 - 1, 0])
                {
                    spectre[ci, 1] = 0;
                }
                else
                {
                    double interpol = lib.seval(tai2, x, AA, BB, CC, DD, EE, false);
                    if (interpol != 0)
                        spectre[ci, 1] = spectre[ci, 1] / interpol;
                    else
                        spectre[ci, 1] = spectre[ci, 1] / coef_zer;
                }
            }

        }




/// <summary>
/// Records the run's inputs and settings in an indented UTF-8 XML file named path + generic +
/// "_full.xml", under a root VHIRES element with a version comment. Blank names are written as NA,
/// and numbers use the current culture's format.
/// </summary>
void write_xml_vhires(string path, 
                      string generic, 
					  string nom_objet, 
					  string instrument, 
					  string observatoire,
				      string observateur,
				      string nom_generique,
				      int nb,
				      string nom_offset,
				      string nom_dark,
				      string nom_flat,
				      string nom_tung,
				      string nom_thar,
				      string nom_cosmetique,
				      string reponse,
				      bool cosmique,
				      int PosX,
				      int PosY,
				      double DeltaHour,
				      double PixelSize,
				      double LambdaRef,
				      int MedianFilter,
				      int BinningFactor)
					   {
						      string file_name=path+generic+"_full.xml";

						      // An XmlTextWriter given a file name creates the file, or overwrites
						      // it if it exists.
						      XmlTextWriter w=new XmlTextWriter(file_name, Encoding.UTF8);
						      w.WriteStartDocument(true);
						      w.Formatting=Formatting.Indented;
						      w.Indentation=2;
      
						      w.WriteComment(Global.VERSION);
						      w.WriteStartElement("VHIRES");
						      w.WriteElementString("ObjectName", nom_objet);
						      // Local time of processing, not of the observation.
						      w.WriteElementString("ProcessingDate",DateTime.Now.ToString("dd/MM/yyyy  HH:mm:ss"));   
						      w.WriteElementString("Path",path);
      
						      // Instrument, site and observer are tested by length without
						      // trimming, so a value of only spaces is written as it is.
						      if(instrument.Length==0)
							      w.WriteElementString("Instrument","NA");
						      else
							      w.WriteElementString("Instrument",instrument);

						      if(observatoire.Length==0)
							      w.WriteElementString("Site","NA");
						      else
							      w.WriteElementString("Site",observatoire);

						      if(observateur.Length==0)
							      w.WriteElementString("Observer","NA");
						      else
							      w.WriteElementString("Observer",observateur);

						      w.WriteElementString("GenericName",nom_generique.Trim());
						      w.WriteElementString("Number",nb.ToString());

						      if(nom_offset.Trim().Length==0) 
							      w.WriteElementString("Offset","NA");
						      else 
							      w.WriteElementString("Offset",nom_offset.Trim());
      
						      if(nom_dark.Trim().Length==0) 
							      w.WriteElementString("Dark","NA");
						      else 
							      w.WriteElementString("Dark",nom_dark.Trim());
      
						      if(nom_flat.Trim().Length==0) 
							      w.WriteElementString("PRNU","NA");
						      else 
							      w.WriteElementString("PRNU",nom_flat.Trim());
      
						      if(nom_tung.Trim().Length==0) 
							      w.WriteElementString("Tungsten","NA");
						      else 
							      w.WriteElementString("Tungsten",nom_tung.Trim());
      
						      if(nom_thar.Trim().Length==0) 
							      w.WriteElementString("ThAr","NA");
						      else 
							      w.WriteElementString("ThAr",nom_thar.Trim());
      
						      if(nom_cosmetique.Trim().Length==0) 
							      w.WriteElementString("CosmeticFile","NA");
						      else 
							      w.WriteElementString("CosmeticFile",nom_cosmetique.Trim());
      
						      if(reponse.Trim().Length==0)  
							      w.WriteElementString("Response","NA");
						      else 
							      w.WriteElementString("Response",reponse.Trim());

						    if(cosmique)
							      w.WriteElementString("CosmicRaysFilter","Yes");
						      else
							      w.WriteElementString("CosmicRaysFilter","No");
      
						      w.WriteElementString("PosX",PosX.ToString());
						      w.WriteElementString("PosY",PosY.ToString());
						      w.WriteElementString("DeltaHour",DeltaHour.ToString());
						      w.WriteElementString("PixelSize",PixelSize.ToString());
						      w.WriteElementString("LambdaRef",LambdaRef.ToString());
						      w.WriteElementString("MedianFilter",MedianFilter.ToString());
						      w.WriteElementString("Binning",BinningFactor.ToString());

						      // Closing the root element, ending the document and closing the
						      // writer completes the file on disk.
						      w.WriteEndElement();
						      w.WriteEndDocument();
						      w.Flush();
						      w.Close();

					   
					}




    }
}
