/*
 * Reduces a sequence of raw echelle 2D frames into a wavelength-calibrated 1D spectrum, with
 * optional check images instead when a test mode is set. It first validates the setup values and
 * checks that every input and calibration file exists. It then preprocesses each frame and
 * optionally sums them, and locates and traces the orders on a LED or tungsten frame. From there
 * it extracts tungsten and ThAr orders, derives the blaze and the wavelength solution, and
 * extracts the object orders. Those orders are then corrected by the blaze, response, atmosphere
 * and normalisation, merged and continuum-corrected, and written as FITS. Steps pass their results
 * through files in the working directory whose prefixes ("#n", "##n", "objet", "flat", "calib",
 * "blaze") tie each call to the one before it, so the order of calls is fixed. Progress goes to a
 * text box, parameters to _full.xml and a running _full.log, and the caller learns success through
 * the returned bool.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.IO; using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml;

namespace dalsavan
{
    internal partial class Eshel
    {
        // Header of the check images written by save_check.
        FITS_2D header_tmp;

        /// <summary>
        /// Runs the whole pipeline for one object. Every file name is built as path plus a prefix,
        /// so path must end with a directory separator. The RA/DEC strings are used only as a
        /// fallback when the Simbad lookup fails. gen_out2 receives the base name of the final FITS
        /// profile. flag_interpol only selects spline or bilinear resampling, as the XML label
        /// records. The method returns false on invalid input, a missing file, a user stop or most
        /// step failures. It returns true on success, and also when a test mode stops after writing
        /// its check images.
        /// </summary>
        public bool Process_eShel(string path, DisplaySetupeShel frm_setup_eshel, ESHEL_PARAM param, ref FITS_2D header, ref string gen_out2, bool del_tempo_file, bool flag_interpol, string RA_H, string RA_M, string RA_S, string DEC_D, string DEC_M, string DEC_S, TextBox txtOut)
        {
            // Any exception thrown in the pipeline, including parse errors on header dates or
            // coordinates and File.Copy on a missing merged profile, lands in the catch at the end
            // and is shown in a message box.
            try
            {
                // del_tmp_sequence is the inverse of del_tempo_file. When intermediate files are
                // kept, each frame's own "##n" spectra are also corrected and exported as "@pro"
                // profiles. median_filter_type and combi_method are fixed local values: the first
                // selects which median-filter block below can run, and the second is passed
                // unchanged to every order extraction.
                ESHEL eshel_param = new ESHEL(); bool del_tmp_sequence = !del_tempo_file; bool sum_before = param.sum_before; int median_filter_type = 2; int combi_method = 3; bool bin_opt = param.bin_opt; int box_filter;
                // The median kernel follows the line search box: a BOXSEARCH of 30 gives a 3-pixel
                // kernel, while 40 or more gives 5.
                if (frm_setup_eshel.BOXSEARCH < 40)
                    box_filter = 3;
                else
                    box_filter = 5;
                // This tungsten lamp temperature is used near the end by planck_correct to rebuild
                // the continuum of the merged spectrum.
                double calib_temperature = param.temperature;

                // VARIABLES
                Processing traitement = new Processing();
                FileIO io = new FileIO();
                // Offset, dark, PRNU, the cosmetic list, order definitions, the line catalogue and
                // response files are all looked up under path + "calib\\". Science, tungsten, LED,
                // ThAr and atmosphere files are read from path itself.
                String path_calib = "calib\\";
                // These processing constants are fixed here and never read from the setup form.
                // Only the fields assigned after them come from user settings.
                eshel_param.sh = 32767;
                eshel_param.sb = 0;
                eshel_param.spline_degre = 2;
                eshel_param.calib_degre = 3;
                eshel_param.coef_sigma = 5;
                eshel_param.iter_sigma = 2;
                eshel_param.delta_pos_x = 0;
                eshel_param.crop_y = 0;
                eshel_param.bordure = 7;
                // These four flags mirror the ESHEL_PARAM options into the parameter block that
                // every extraction and calibration call receives.
                eshel_param.bin_opt = bin_opt;
                eshel_param.median_filter = param.median_filter;
                eshel_param.median_filter_kernel_size = box_filter;
                eshel_param.sum_before = param.sum_before;
                eshel_param.compute_order_mergin = param.compute_order_merging;
                eshel_param.smooth_blaze = param.smooth_blaze;

                // Paramètres utilisateurs //
                eshel_param.min_order = frm_setup_eshel.ORDRE_START; // premier ordre
                eshel_param.max_order = frm_setup_eshel.ORDRE_END; // dernier ordre
                eshel_param.wide_y = frm_setup_eshel.BINNING; // largeur de la zone de binning
                eshel_param.box_search = frm_setup_eshel.BOXSEARCH; // largeur de la boite de recherche
                eshel_param.nb_iter = frm_setup_eshel.NBITERCALIB; // nombres d'itérations pour l'ecchelle d'onde
                eshel_param.ordre_ref = frm_setup_eshel.ORDREREF; // ordre de référence
                eshel_param.lambda1 = frm_setup_eshel.LAMBDA1; // 1 ere longueur d'onde minimum
                eshel_param.lambda2 = frm_setup_eshel.LAMBDA2; // 1 ere longueur d'onde maximum
                eshel_param.lambda3 = frm_setup_eshel.LAMBDA3; // 2 ere longueur d'onde maximum
                eshel_param.ordre1 = frm_setup_eshel.ORDRE1; // 1 ere ordre pour lambda1
                eshel_param.ordre2 = frm_setup_eshel.ORDRE2; // 1 ere ordre pour lambda2
                eshel_param.ordre3 = frm_setup_eshel.ORDRE3; // ordre pour lambda3
                eshel_param.cosmic_ray = frm_setup_eshel.COSMIC_RAY; // seuil pour la détection des rayons cosmiques
                eshel_param.resolution = frm_setup_eshel.RESOLUTION; // Taux de rééchantillonnage
                eshel_param.opt_coef = frm_setup_eshel.OPT_COEF; // Coefficient de rejection
                eshel_param.gain = frm_setup_eshel.GAIN; // Gain en e- par ADU
                eshel_param.RON = frm_setup_eshel.RON; // RON en e-

                // controle
                eshel_param.test3 = frm_setup_eshel.DRAW_ZONE;

                // PARAMETRES AUXILIAIRES
                eshel_param.ordre_ref_y = frm_setup_eshel.REFY;
                // The validation chain checks each geometric or reference value only for a
                // negative sign, so zero passes. The first failure shows a message in the language
                // chosen by Global.LANGUE and aborts before any file is read or written.
                if (eshel_param.ordre_ref_y < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Coordonnée Y de l'ordre de référence non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Y coordinate of reference order is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                eshel_param.lambda_ref = frm_setup_eshel.REFWAVE;
                if (eshel_param.lambda_ref < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Longueur d'onde de référence non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Reference wavalength is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                eshel_param.lambda_ref = frm_setup_eshel.REFWAVE;
                if (eshel_param.lambda_ref < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Longueur d'onde de la raie de référence non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Line reference wavelength is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // thar_ref_x, together with lambda_ref and ordre_ref, anchors the wavelength
                // calibration done later by calib_all_spec.
                eshel_param.thar_ref_x = frm_setup_eshel.REFWAVEX;
                if (eshel_param.thar_ref_x < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Position X de la raie de référence non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("X position of reference line is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                eshel_param.seuil_ordre = frm_setup_eshel.SEUIL;
                if (eshel_param.seuil_ordre < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Seuil de recherche non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Detection threshold is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                eshel_param.alpha = frm_setup_eshel.ALPHA;
                if (eshel_param.alpha < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Angle alpha non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Angle alpha is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                eshel_param.gamma = frm_setup_eshel.GAMMA;
                if (eshel_param.gamma < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Angle gamma non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Angle gamma is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // m holds the grooves per millimetre of the grating, as the error message names
                // it.
                eshel_param.m = frm_setup_eshel.NBTRAITS;
                if (eshel_param.m < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Nombre de traits par millimètre non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Grooves per millimeter value is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // imax and jmax also size crop_tabl below, so their product must match the frames
                // being reduced.
                eshel_param.imax = frm_setup_eshel.TAILLEX;
                if (eshel_param.imax < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille X de l'image non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("X image size is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                eshel_param.jmax = frm_setup_eshel.TAILLEY;
                if (eshel_param.jmax < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille Y de l'image non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Y image size is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The form value is divided by 1000, so 9 is stored as 0.009. The XML and log
                // files multiply by 1000 again to print the value as entered.
                eshel_param.pixel = frm_setup_eshel.PIXEL / 1000.0;
                if (eshel_param.pixel < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Taille du pixel non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Pixel size is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                eshel_param.focale = frm_setup_eshel.FOCALE;
                if (eshel_param.focale < 0)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Distance focale non valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Focal length is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // ouverture fichiers d'origine
                for (int i = 1; i <= param.nb; i++)
                {
                    String nom3 = path + param.nom_generique.Trim() + i.ToString() + Global.FITS;
                    if (!File.Exists(nom3))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier image d'entrée " + nom3 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Image input file " + nom3 + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // Offset, dark and PRNU masters are optional. Each is checked only when its name
                // is not blank, and each must sit in the calib subfolder.
                if (param.nom_offset.Trim().Length != 0)
                {
                    String nom4 = path + path_calib + param.nom_offset + Global.FITS;
                    if (!File.Exists(nom4))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier offset " + nom4 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The offset file " + nom4 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                if (param.nom_dark.Trim().Length != 0)
                {
                    String nom5 = path + path_calib + param.nom_dark + Global.FITS;
                    if (!File.Exists(nom5))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier dark " + nom5 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The dark file " + nom5 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                if (param.nom_flat.Trim().Length != 0)
                {
                    String nom6 = path + path_calib + param.nom_flat + Global.FITS;
                    if (!File.Exists(nom6))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier PRNU " + nom6 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The PRNU file " + nom6 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // The tungsten frame is mandatory. It feeds the flat extraction used for the
                // blaze, and it stands in for the LED frame when none is given.
                String nom7 = path + param.nom_tung + Global.FITS;
                if (!File.Exists(nom7))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier tungstène " + nom7 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The tungsten file " + nom7 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // When no LED name is given, the tungsten name is copied into nom_led. Order
                // location and tracking then run on the tungsten frame, and the XML and log report
                // it as the LED file.
                if (param.nom_led != "")
                {
                    String nom8 = path + param.nom_led + Global.FITS;
                    if (!File.Exists(nom8))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier LED " + nom8 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The LED file " + nom8 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                    param.nom_led = param.nom_tung;
                // The ThAr frame is mandatory because it supplies the emission lines for the
                // wavelength solution and the overlays in the check images.
                String nom2b = path + param.nom_thar + Global.FITS;
                if (!File.Exists(nom2b))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier Thorium-Argon " + nom2b + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The Thorium-Argon file " + nom2b + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // def_order.lst is read later by load_def_ordre to guide order tracking, and
                // lines.lst is the ThAr line catalogue. Both are required even in test modes.
                String nom9 = path + path_calib + "def_order.lst";
                if (!File.Exists(nom9))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier de définition d'ordre " + nom9 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The order definition file " + nom9 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                String nom10 = path + path_calib + "lines.lst";
                if (!File.Exists(nom10))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier catalogue des raies du ThAr " + nom10 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The catalog file of ThAr wavelength lines " + nom10 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Response files are checked only when a name is set and neither test flag is on.
                // In global mode one file <name>.dat is expected. In per-order mode one file per
                // order is expected: "rep" with orders 30 to 32 needs rep_30.dat, rep_31.dat and
                // rep_32.dat.
                if (param.reponse.Trim().Length != 0 && !param.test2 && !param.test)
                {
                    if (!param.per_order)
                    {
                        String nom11 = path + path_calib + param.reponse.Trim() + ".dat";
                        if (!File.Exists(nom11))
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Le fichier de réponse instrumentale " + nom11 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("The instrumental response file " + nom11 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        for (int ko = eshel_param.min_order; ko <= eshel_param.max_order; ko++)
                        {
                            string nom_rep = path + path_calib + param.reponse.Trim() + "_" + ko.ToString() + ".dat";
                            if (!System.IO.File.Exists(nom_rep))
                            {
                                if (Global.LANGUE == "FR")
                                    MessageBox.Show("Le fichier de réponse instrumentale " + nom_rep + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                else
                                    MessageBox.Show("The instrumental response file " + nom_rep + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
                // The cosmetic list has a .lst extension and is passed by name to preprocessing,
                // which uses it on every frame.
                if (param.nom_cosmetique.Trim().Length != 0)
                {
                    String nom20 = path + path_calib + param.nom_cosmetique.Trim() + ".lst";
                    if (!File.Exists(nom20))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier de correction cosmétique " + nom20 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The cosmetic file correction file " + nom20 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // A user atmosphere spectrum is checked only when automatic computation is off. In
                // auto mode the file is produced later by ComputeExtinction.
                if (param.nom_atmosphere.Trim().Length != 0 && !param.atmo_auto)
                {
                    String nom12 = path + param.nom_atmosphere.Trim() + Global.FITS;
                    if (!File.Exists(nom12))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le spectre de transmission atmosphérique " + nom12 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The atmospheric transmission file " + nom12 + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // INITIALISATIONS
                ORDRE[] order_def = new ORDRE[190]; // on fixe le nombre max d'ordres à 190
                // ORDRE elements are written through order_def[fg] without being constructed, so
                // ORDRE is a value type. Its arrays must be allocated here before any locating or
                // calibration step reads them. Order numbers index this array directly, so
                // max_order and ordre_ref + 1 must stay below 190.
                for (int fg = 0; fg < 190; fg++)
                {
                    order_def[fg].poly_order = new double[6];
                    // a holds one coefficient per polynomial term of the wavelength solution,
                    // which is calib_degre + 1 = 4 coefficients for a cubic.
                    order_def[fg].a = new double[eshel_param.calib_degre + 1];
                    order_def[fg].position_lines = new double[500];
                }
                // crop_tabl holds one int per detector pixel, so a 2048 × 1024 frame needs
                // 2,097,152 entries. The order finding and tracking steps fill it, and save_check
                // writes it out as the check image.
                int[] crop_tabl = new int[eshel_param.imax * eshel_param.jmax]; // masque pour les raies du ThAr

                // Removes existing "objet" data from the working directory before new results with
                // that prefix are written.
                io.DeleteData("objet", path);

                // PRE TRAITEMENT 2D
                txtOut.Text = "";
                // nb_image_2d starts as the raw frame count and is reset to 1 after summing, which
                // limits every later per-image loop to a single pass.
                int nb_image_2d = param.nb;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Prétraitement..." + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Preprocessing..." + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                // DoEvents lets the window repaint and lets a stop button set Form1.StopPgm. The
                // flag is polled once per frame in the loop below.
                Application.DoEvents();
                for (int np = 1; np <= nb_image_2d; np++)
                {
                    Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                    // Frame np is read as generic name + np and written as "#np". Later steps find
                    // the preprocessed frames only under those "#" names.
                    String nom_obj = param.nom_generique + np.ToString();
                    string gen_out = "#" + np.ToString();
                    gen_out = gen_out.ToLower();
                    // Without an offset master, PreProcessingNo is used. With one,
                    // PreProcessingSingle is used, and its boolean argument turns cosmic-ray
                    // removal on when param.cosmique is set. Both receive the cosmetic list and
                    // the cosmic threshold.
                    if (param.nom_offset.Trim().Length == 0)
                    {
                        if (this.PreProcessingNo(path, path_calib, nom_obj, param.nom_offset, param.nom_dark, param.nom_flat, gen_out, false, param.nom_cosmetique, eshel_param.cosmic_ray, np, ref header, txtOut) == false)
                            return false;
                    }
                    else
                    {
                        if (param.cosmique == false)
                        {
                            if (this.PreProcessingSingle(path, path_calib, nom_obj, param.nom_offset, param.nom_dark, param.nom_flat, gen_out, false, param.nom_cosmetique, eshel_param.cosmic_ray, np, ref header, txtOut) == false)
                                return false;
                        }
                        else
                        {
                            if (this.PreProcessingSingle(path, path_calib, nom_obj, param.nom_offset, param.nom_dark, param.nom_flat, gen_out, true, param.nom_cosmetique, eshel_param.cosmic_ray, np, ref header, txtOut) == false)
                                return false;
                        }
                    }
                }

                // FILTRAGE MEDIAN DES IMAGES SOURCES
                if (param.nom_offset.Trim().Length != 0)
                {
                    if ((param.median_filter == true))
                    {
                        if ((sum_before == true) && (median_filter_type == 1))
                        {
                            if (Global.LANGUE == "FR")
                                txtOut.Text = txtOut.Text + "Filtrage médian de la séquence d'entrée..." + Environment.NewLine;
                            else
                                txtOut.Text = txtOut.Text + "Median filtering of input séquence..." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            if (traitement.call_median_filter(path, "#", "#", eshel_param.median_filter_kernel_size, nb_image_2d, ref header, txtOut) == false)
                                return false;
                        }
                    }
                }

                // SOMME DES IMAGES SOURCES POUR TRAITEMENT EN 1 Seule FOIS
                if (sum_before == true)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Calcul de l'image somme..." + Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Computation of sum image..." + Environment.NewLine;
                    if (traitement.Add2(path, "#", nb_image_2d, "image_sum1", ref header) == false)
                        return false;
                }

                // CALCUL DE LA MOYENNE DES IMAGES SOURCES POUR TRAITEMENT EN 1 Seule FOIS
                if (sum_before == true)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Calcul de l'image moyenne..." + Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Computation of mean image..." + Environment.NewLine;
                    double toto2 = (double)(1.0 / nb_image_2d);
                    if (traitement.CoefMult(path, "image_sum1", toto2, "image_mean1", ref header) == false)
                        return false;
                }

                // FILTRAGE MEDIAN DE L'IMAGE COMPOSITE SOURCE
                if ((param.median_filter == true))
                {
                    if ((sum_before == true) && (median_filter_type == 2))
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Filtrage médian (" + eshel_param.median_filter_kernel_size + ")..." + Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "Median filtering (" + eshel_param.median_filter_kernel_size + ")..." + Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        if (traitement.call_median_filter(path, "image_sum", "image_sum", eshel_param.median_filter_kernel_size, 1, ref header, txtOut) == false)
                            return false;
                    }
                }

                // x is used only as a header buffer. readFitsHeader fills its date and exposure,
                // so the pixel fields stay empty.
                IMAGE x = new IMAGE();
                x.pic = null; x.date = null; x.imax = 0; x.jmax = 0; x.jd = 0; x.exposure = 0;
                x.sh = 32767; x.sb = 0;
                DateTime[] time_obs = new DateTime[nb_image_2d];
                double[] exposure_time_2d = new double[nb_image_2d];

                // Each frame's start time and exposure are stored for its own "@pro" profile at
                // the end. A missing date or a zero exposure aborts, and the placeholder
                // DateTime.Now is always overwritten when parsing succeeds.
                for (int tp = 0; tp < nb_image_2d; tp++)
                {
                    time_obs[tp] = System.DateTime.Now;
                    int np2 = tp + 1;
                    String nom20 = path + param.nom_generique + np2.ToString() + Global.FITS;
                    if (io.readFitsHeader(nom20, ref x) == false)
                        return false;
                    if (x.date == null)
                    {
                        txtOut.Text = txtOut.Text + "Impossible de calculer la date automatiquement,\r\n";
                        txtOut.Text = txtOut.Text + "l'entête des fichiers n'est pas compatible.\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                    if (x.exposure == 0)
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le temps de pose est nul dans l'image " + nom20 + "\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The exposure tile is null in image " + nom20 + "\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    exposure_time_2d[tp] = x.exposure;
                    time_obs[tp] = System.DateTime.Parse(x.date);
                }

                // RECUPERATION TEMPS POSE
                double fdd = 0; DateTime uday = DateTime.Now, dday = DateTime.Now;
                String nom200 = path + param.nom_generique + "1" + Global.FITS;
                if (io.readFitsHeader(nom200, ref x) == false)
                    return false;
                if (x.date == null)
                {
                    txtOut.Text = txtOut.Text + "Impossible de calculer la date automatiquement,\r\n";
                    txtOut.Text = txtOut.Text + "l'entête des fichiers n'est pas compatible.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
                // gggg reads like "3 x 300 s" and uses the first frame's exposure for all frames.
                // It goes into the log and the final FITS header.
                String gggg = nb_image_2d.ToString() + " x " + x.exposure.ToString() + " s";
                dday = System.DateTime.Parse(x.date);
                fdd = x.exposure;
                if (nb_image_2d > 1)
                {
                    nom200 = path + param.nom_generique + nb_image_2d.ToString() + Global.FITS;
                    if (io.readFitsHeader(nom200, ref x) == false)
                        return false;
                    uday = System.DateTime.Parse(x.date);
                    fdd = x.exposure;
                }
                TimeSpan tdif = uday.Subtract(dday);
                double hhhh = tdif.Hours;
                double mmmm = tdif.Minutes;
                double ssss = tdif.Seconds;
                double duration;
                // A single frame lasts its own exposure. For several frames, the duration is the
                // gap between the first and last start times, built from the span's Hours, Minutes
                // and Seconds components, plus the last exposure. Starts 10 minutes apart with 300
                // s exposures give 600 + 300 = 900 s.
                if (nb_image_2d == 1)
                    duration = fdd;
                else
                    duration = 3600 * hhhh + 60 * mmmm + ssss + fdd;
                // param.decalage shifts the start time by whole or fractional hours before it is
                // used for naming, Julian dates and the reported start.
                dday = dday.AddHours(param.decalage);
                string yy = dday.Year.ToString();
                string mm = dday.Month.ToString();
                if (dday.Month < 10) mm = "0" + mm;
                string dd2 = dday.Day.ToString();
                if (dday.Day < 10) dd2 = "0" + dd2;
                double hh = dday.Hour;
                double min = dday.Minute;
                double sd = dday.Second;
                // The start time becomes a fraction of a day: 22:30:00 gives 22.5 / 24 = 0.9375.
                // Formatting with ".000" gives ".938" and removing the dot leaves "938", so jj
                // becomes "05.938" on day 5.
                double timeutc = (hh + min / 60.0 + sd / 3600.0) / 24.0;
                String time = timeutc.ToString(".000");
                time = time.Replace(".", "");
                string jj = dd2 + "." + time;
                string mm2 = mm;
                string yy2 = yy;
                string duration2 = duration.ToString("#.#");
                String dateobs = dday.ToString("s");
                // The output stem is "_" + lowercase object name without spaces + "_" + yyyymmdd +
                // "_" + the time digits, with the observer appended when requested. The _full.xml
                // and _full.log names are built from it.
                string end_name = "_" + param.nom_objet.Replace(" ", "").ToLower() + "_" + yy + mm + dd2 + "_" + time;
                if (param.flag_add_nom_observateur)
                    end_name += "_" + param.observateur.Trim();
                Vhelio bcev = new Vhelio();
                // dj2 is the day of month plus the start fraction plus half the duration in days:
                // 900 s adds 900 / 2 / 86400 ≈ 0.0052. dj is therefore the mid-exposure Julian
                // date and dj33 the start Julian date. jd2date splits dj back into time3b, month3b
                // and year3b for compute_helio and the printed mid-exposure date.
                double dj2 = dday.Day + timeutc + duration / 2.0 / 86400.0;
                double dj = bcev.date2jd(dj2, dday.Month, dday.Year);
                double dj33 = bcev.date2jd(dday.Day + timeutc, dday.Month, dday.Year);
                double dj44 = 0;
                double time3b = 0; int month3b = 0, year3b = 0;
                bcev.jd2date(dj, ref time3b, ref month3b, ref year3b);
                double obj_pos = 0;

                // Calcul de l'élévation
                if (param.atmo_auto == true)
                {
                    Web web = new Web();
                    string RA_hh = "", RA_mm = "", RA_ss = "", DEC_dd = "", DEC_mm = "", DEC_ss = "", sp_type = "", mag_v = "";
                    if (!web.GetRaDec2(path, param.nom_objet, ref RA_hh, ref RA_mm, ref RA_ss, ref DEC_dd, ref DEC_mm, ref DEC_ss, ref sp_type, ref mag_v))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            string question = "Echec de requette sur Simbad. \r\n";
                            question = question + "Voulez-vous utiliser les coordonnées équatoriales prédéfinies suivantes :\r\n";
                            question = question + "AD = " + RA_H + " H " + RA_M + " M " + RA_S + " S \r\n";
                            question = question + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";
                            DialogResult reponse2 = System.Windows.Forms.MessageBox.Show(question, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (reponse2 == DialogResult.No) { return false; }
                            if (reponse2 == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D; DEC_mm = DEC_M; DEC_ss = DEC_S;
                            }
                        }
                        else
                        {
                            string question = "Access to Simbad fail. \r\n";
                            question = question + "Would you use the following predefined equatorial coordinates:\r\n";
                            question = question + "RA = " + RA_H + " H " + RA_M + " M " + RA_S + " S \r\n";
                            question = question + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";
                            DialogResult reponse2 = System.Windows.Forms.MessageBox.Show(question, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (reponse2 == DialogResult.No) { return false; }
                            if (reponse2 == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D; DEC_mm = DEC_M; DEC_ss = DEC_S;
                            }
                        }
                    }
                    else
                    {
                        if (RA_hh.Length < 2)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Référence SIMBAD non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("SIMBAD reference not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    Vhelio ob_info = new Vhelio();
                    // The coordinate strings must parse as numbers, otherwise the exception
                    // handler ends the run.
                    int h_ra = System.Int32.Parse(RA_hh); int m_ra = System.Int32.Parse(RA_mm); double s_ra = System.Double.Parse(RA_ss);
                    int h_dec = System.Int32.Parse(DEC_dd); int m_dec = System.Int32.Parse(DEC_mm); double s_dec = System.Double.Parse(DEC_ss);
                    double sgdec;
                    // The sign is taken from the text rather than the parsed degrees, because
                    // "-00" parses to 0. Declination −00° 30′ would otherwise come out positive.
                    if (DEC_dd.Substring(0, 1) == "-")
                        sgdec = -1.0;
                    else
                        sgdec = 1.0;
                    double dd_ra = ob_info.dms2dd(1, h_ra, m_ra, s_ra);
                    double dd_dec = ob_info.dms2dd(sgdec, h_dec, m_dec, s_dec);
                    double helio_velocity = 0, earth_velocity = 0, source_velocity = 0, earth_heliocentric_velocity = 0;
                    double gnss_duration = 0;
                    double gjd_ref = 0;
                    // Of the many outputs, only obj_pos, printed as the angular elevation, and
                    // dj44, printed later as the heliocentric Julian date, are used after this
                    // auto-atmosphere branch.
                    ob_info.compute_helio(time3b, month3b, year3b, dd_ra, dd_dec, param.longitude, param.latitude, param.altitude,
                                         ref helio_velocity, ref earth_velocity, ref source_velocity, ref obj_pos, ref earth_heliocentric_velocity,
                                         ref gnss_duration, ref dj44, ref gjd_ref);
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Hauteur angulaire de l'objet : " + obj_pos.ToString("0.00") + "  degrés\r\n";
                        txtOut.Text = txtOut.Text + "Aerosol Optical Depth : " + param.AOD.ToString("0.000") + " \r\n";
                        txtOut.Text = txtOut.Text + "La transmission atmosphérique est calculée \r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Object angular elevation : " + obj_pos.ToString("0.00") + "  degree\r\n";
                        txtOut.Text = txtOut.Text + "Aerosol Optical Depth : " + param.AOD.ToString("0.000") + " \r\n";
                        txtOut.Text = txtOut.Text + "The atmospheric transmission is computed \r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Calcul de la transmission atmosphérique
                    double lbd1 = 3700, lbd2 = 8000, step = 0.2;
                    String filename = "atmo_" + param.nom_objet;
                    filename = filename.Replace(" ", "");
                    Spectro spect = new Spectro();
                    if (spect.ComputeExtinction(lbd1, lbd2, step, param.altitude, obj_pos, param.AOD, path, filename) == false)
                        return false;
                }

                // Calcul de la correction de VR héliocentrique
                double earth_heliocentric_velocity2 = 0;
                // The radial-velocity branch repeats the coordinate lookup and fallback. Here the
                // first velocity output of compute_helio is kept in earth_heliocentric_velocity2,
                // which is later logged, passed to Data2Fits and applied as a spectral shift.
                // obj_pos and dj44 are overwritten.
                if (param.flag_RV == true)
                {
                    Web web = new Web();
                    string RA_hh = "", RA_mm = "", RA_ss = "", DEC_dd = "", DEC_mm = "", DEC_ss = "", sp_type = "", mag_v = "";
                    if (!web.GetRaDec2(path, param.nom_objet, ref RA_hh, ref RA_mm, ref RA_ss, ref DEC_dd, ref DEC_mm, ref DEC_ss, ref sp_type, ref mag_v))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            string question = "Echec de requette sur Simbad. \r\n";
                            question = question + "Voulez-vous utiliser les coordonnées équatoriales prédéfinies suivantes :\r\n";
                            question = question + "AD = " + RA_H + " H " + RA_M + " M " + RA_S + " S \r\n";
                            question = question + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";
                            DialogResult reponse2 = System.Windows.Forms.MessageBox.Show(question, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (reponse2 == DialogResult.No) { return false; }
                            if (reponse2 == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D; DEC_mm = DEC_M; DEC_ss = DEC_S;
                            }
                        }
                        else
                        {
                            string question = "Access to Simbad fail. \r\n";
                            question = question + "Would you use the following predefined equatorial coordinates:\r\n";
                            question = question + "RA = " + RA_H + " H " + RA_M + " M " + RA_S + " S \r\n";
                            question = question + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";
                            DialogResult reponse2 = System.Windows.Forms.MessageBox.Show(question, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (reponse2 == DialogResult.No) { return false; }
                            if (reponse2 == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D; DEC_mm = DEC_M; DEC_ss = DEC_S;
                            }
                        }
                    }
                    else
                    {
                        if (RA_hh.Length < 2)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Référence SIMBAD non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("SIMBAD reference not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    Vhelio ob_info = new Vhelio();
                    int h_ra = System.Int32.Parse(RA_hh); int m_ra = System.Int32.Parse(RA_mm); double s_ra = System.Double.Parse(RA_ss);
                    int h_dec = System.Int32.Parse(DEC_dd); int m_dec = System.Int32.Parse(DEC_mm); double s_dec = System.Double.Parse(DEC_ss);
                    double sgdec;
                    if (DEC_dd.Substring(0, 1) == "-")
                        sgdec = -1.0;
                    else
                        sgdec = 1.0;
                    double dd_ra = ob_info.dms2dd(1, h_ra, m_ra, s_ra);
                    double dd_dec = ob_info.dms2dd(sgdec, h_dec, m_dec, s_dec);
                    double earth_velocity = 0, source_velocity = 0, earth_heliocentric_velocity = 0;
                    double gnss_duration = 0;
                    double gjd_ref = 0;
                    ob_info.compute_helio(time3b, month3b, year3b, dd_ra, dd_dec, param.longitude, param.latitude, param.altitude,
                                         ref earth_heliocentric_velocity2, ref earth_velocity, ref source_velocity, ref obj_pos, ref earth_heliocentric_velocity,
                                         ref gnss_duration, ref dj44, ref gjd_ref);
                }

                // Sauvegarde du fichier _full.xml (paramètres d'entrée en + détaillé)
                end_name = end_name.Replace("*", "_");
                String fits_name2 = path + end_name + "_full.xml";
                // The XML writer is flushed and closed before any processing step, so the
                // parameter file exists even if a later step fails.
                XmlTextWriter xml2 = new XmlTextWriter(fits_name2, System.Text.Encoding.UTF8);
                xml2.WriteStartDocument(true); xml2.Formatting = Formatting.Indented; xml2.Indentation = 2;
                xml2.WriteComment(Global.VERSION);
                xml2.WriteStartElement("eShel"); // root
                xml2.WriteElementString("ObjectName", param.nom_objet);
                xml2.WriteElementString("ProcessingDate", System.DateTime.Now.ToString("dd/MM/yyyy  HH:mm:ss"));
                xml2.WriteElementString("Path", path);
                if (param.instrument.Length == 0)
                    xml2.WriteElementString("Instrument", "NA");
                else
                    xml2.WriteElementString("Instrument", param.instrument);
                if (param.observatoire.Length == 0)
                    xml2.WriteElementString("Site", "NA");
                else
                    xml2.WriteElementString("Site", param.observatoire);
                if (param.observateur.Length == 0)
                    xml2.WriteElementString("Observer", "NA");
                else
                    xml2.WriteElementString("Observer", param.observateur);
                xml2.WriteElementString("GenericName", param.nom_generique.Trim());
                xml2.WriteElementString("Number", param.nb.ToString());
                if (param.nom_offset.Trim().Length == 0)
                    xml2.WriteElementString("Offset", "NA");
                else
                    xml2.WriteElementString("Offset", param.nom_offset.Trim());
                if (param.nom_dark.Trim().Length == 0)
                    xml2.WriteElementString("Dark", "NA");
                else
                    xml2.WriteElementString("Dark", param.nom_dark.Trim());
                if (param.nom_flat.Trim().Length == 0)
                    xml2.WriteElementString("PRNU", "NA");
                else
                    xml2.WriteElementString("PRNU", param.nom_flat.Trim());
                if (param.nom_tung.Trim().Length == 0)
                    xml2.WriteElementString("Tungsten", "NA");
                else
                    xml2.WriteElementString("Tungsten", param.nom_tung.Trim());
                if (param.nom_led.Trim().Length == 0)
                    xml2.WriteElementString("LED", "NA");
                else
                    xml2.WriteElementString("LED", param.nom_led.Trim());
                if (param.nom_thar.Trim().Length == 0)
                    xml2.WriteElementString("ThAr", "NA");
                else
                    xml2.WriteElementString("ThAr", param.nom_thar.Trim());
                if (param.nom_cosmetique.Trim().Length == 0)
                    xml2.WriteElementString("CosmeticFile", "NA");
                else
                    xml2.WriteElementString("CosmeticFile", param.nom_cosmetique.Trim());
                if (param.per_order == false)
                    xml2.WriteElementString("PerOrder", "No");
                else
                    xml2.WriteElementString("PerOrder", "Yes");
                if (param.reponse.Trim().Length == 0)
                    xml2.WriteElementString("Response", "NA");
                else
                    xml2.WriteElementString("Response", param.reponse.Trim());
                if (param.atmo_auto == true)
                    xml2.WriteElementString("AutoAtmosphericTransmission", "Yes");
                else
                    xml2.WriteElementString("AutoAtmosphericTransmission", "No");
                xml2.WriteElementString("AOD", param.AOD.ToString("0.00"));
                if (param.nom_atmosphere.Trim().Length == 0)
                    xml2.WriteElementString("AtmoTrans", "NA");
                else
                    xml2.WriteElementString("AtmoTrans", param.nom_atmosphere.Trim());
                if (param.flag_RV == true)
                    xml2.WriteElementString("RadialVelocityCorrection", "Yes");
                else
                    xml2.WriteElementString("RadialVelocityCorrection", "No");
                if (param.cosmique == true)
                    xml2.WriteElementString("CosmicRaysFilter", "Yes");
                else
                    xml2.WriteElementString("CosmicRaysFilter", "No");
                xml2.WriteElementString("FirstOrder", eshel_param.min_order.ToString());
                xml2.WriteElementString("LastOrder", eshel_param.max_order.ToString());
                xml2.WriteElementString("Binning", eshel_param.wide_y.ToString());
                xml2.WriteElementString("FindBox", eshel_param.box_search.ToString());
                xml2.WriteElementString("NbIter", eshel_param.nb_iter.ToString());
                xml2.WriteElementString("RefeOrderNumber", eshel_param.ordre_ref.ToString());
                xml2.WriteElementString("RefOrderY", eshel_param.ordre_ref_y.ToString());
                xml2.WriteElementString("RefWave", eshel_param.lambda_ref.ToString());
                xml2.WriteElementString("RefLineX", eshel_param.thar_ref_x.ToString());
                xml2.WriteElementString("DetectionThreshol", eshel_param.seuil_ordre.ToString());
                xml2.WriteElementString("Alpha", eshel_param.alpha.ToString());
                xml2.WriteElementString("Gamma", eshel_param.gamma.ToString());
                xml2.WriteElementString("Groove", eshel_param.m.ToString());
                xml2.WriteElementString("XMax", eshel_param.imax.ToString());
                xml2.WriteElementString("YMax", eshel_param.jmax.ToString());
                // The pixel size is written back in the form's own scale, two decimals, by
                // reversing the division by 1000 made during validation.
                double vvvtp = eshel_param.pixel * 1000;
                xml2.WriteElementString("PixelSize", vvvtp.ToString("0.00"));
                xml2.WriteElementString("FocalLength", eshel_param.focale.ToString());
                xml2.WriteElementString("DeltaHour", param.decalage.ToString());
                xml2.WriteElementString("CosmicRay", eshel_param.cosmic_ray.ToString());
                xml2.WriteElementString("Temperature", param.temperature.ToString("0.0"));
                if (param.sigma_clipping)
                    xml2.WriteElementString("SigmaClipping", "Yes");
                else
                    xml2.WriteElementString("SigmaClipping", "No");
                xml2.WriteElementString("Resolution", eshel_param.resolution.ToString());
                xml2.WriteElementString("SpectralShift", param.shift_RV.ToString());
                if (flag_interpol)
                    xml2.WriteElementString("InterpollationMode", "Spline");
                else
                    xml2.WriteElementString("InterpollationMode", "Bilinear");
                if (param.auto_ordres == true)
                    xml2.WriteElementString("AutoYPos", "Yes");
                else
                    xml2.WriteElementString("AutoYPos", "No");
                if (param.bin_opt == true)
                    xml2.WriteElementString("BinOpt", "Yes");
                else
                    xml2.WriteElementString("BinOpt", "No");
                if (param.median_filter == true)
                    xml2.WriteElementString("MedianFilter", "Yes");
                else
                    xml2.WriteElementString("MedianFilter", "No");
                if (param.sum_before == true)
                    xml2.WriteElementString("SumBefore", "Yes");
                else
                    xml2.WriteElementString("SumBefore", "No");
                if (param.compute_order_merging == true)
                    xml2.WriteElementString("ComputeOrderMerging", "Yes");
                else
                    xml2.WriteElementString("ComputeOrderMerging", "No");
                if (param.smooth_blaze == true)
                    xml2.WriteElementString("SmoothBlaze", "Yes");
                else
                    xml2.WriteElementString("SmoothBlaze", "No");
                xml2.WriteElementString("OptCoef", eshel_param.opt_coef.ToString());
                xml2.WriteElementString("Gain", eshel_param.gain.ToString());
                xml2.WriteElementString("RON", eshel_param.RON.ToString());

                xml2.WriteEndElement();  // fin root
                xml2.WriteEndDocument();
                xml2.Flush();
                xml2.Close();

                // Sauvegarde du fichier _full.log (paramètres d'entrée en + détaillé)
                String fits_name2b = path + end_name + "_full.log";
                StreamWriter writer = new StreamWriter(fits_name2b); string temp21;
                temp21 = "-------------- Paramètres d'entrée --------------";
                writer.WriteLine(temp21);
                temp21 = "Objet : " + param.nom_objet;
                writer.WriteLine(temp21);
                temp21 = "Instrument : " + param.instrument;
                writer.WriteLine(temp21);
                temp21 = "Site : " + param.observatoire;
                writer.WriteLine(temp21);
                temp21 = "Observateur : " + param.observateur;
                writer.WriteLine(temp21);
                temp21 = "Répertoire de travail : " + path;
                writer.WriteLine(temp21);
                temp21 = "Nom générique des spectres 2D : " + param.nom_generique.Trim();
                writer.WriteLine(temp21);
                temp21 = "Nombre de spectres 2D bruts : " + param.nb.ToString();
                writer.WriteLine(temp21);
                temp21 = "Fichier offset : " + param.nom_offset.Trim();
                writer.WriteLine(temp21);
                temp21 = "Fichier dark : " + param.nom_dark.Trim();
                writer.WriteLine(temp21);
                temp21 = "Ficher PRNU : " + param.nom_flat.Trim();
                writer.WriteLine(temp21);
                temp21 = "Fichier tungstène : " + param.nom_tung.Trim();
                writer.WriteLine(temp21);
                temp21 = "Fichier LED : " + param.nom_led.Trim();
                writer.WriteLine(temp21);
                temp21 = "Fichier Thorium-Argon : " + param.nom_thar.Trim();
                writer.WriteLine(temp21);
                temp21 = "Fichier cosmétique : " + param.nom_cosmetique.Trim();
                writer.WriteLine(temp21);
                if (param.per_order == false)
                {
                    temp21 = "Fichier de réponse spectrale (traitement global) : " + param.reponse.Trim();
                    writer.WriteLine(temp21);
                }
                else
                {
                    temp21 = "Nom générique des fichiers de réponse spectrale (traitement par ordre) : " + param.reponse.Trim() + "(_)";
                    writer.WriteLine(temp21);
                }
                temp21 = "Température lampe tungstène : " + param.temperature.ToString();
                writer.WriteLine(temp21);
                if (param.atmo_auto == true)
                {
                    temp21 = "Calcul automatique de la transmission atmosphérique (H = " + obj_pos.ToString("0.00") + "°)";
                    writer.WriteLine(temp21);
                    temp21 = "Aerosol Optical Depth : " + param.AOD.ToString("0.000");
                    writer.WriteLine(temp21);
                }
                if (param.flag_RV == true)
                {
                    // The heliocentric correction line is written only when the radial-velocity
                    // branch ran and filled earth_heliocentric_velocity2.
                    temp21 = "Correction de la vitesse héliocentrique : " + earth_heliocentric_velocity2.ToString("0.000") + " km/s";
                    writer.WriteLine(temp21);
                }
                temp21 = "Décalage en vitesse : " + param.shift_RV.ToString();
                writer.WriteLine(temp21);
                // The user atmosphere file is logged under the same condition used for its
                // existence check above, namely a name given and auto mode off.
                if (param.nom_atmosphere.Trim().Length != 0 && !param.atmo_auto)
                {
                    temp21 = "Transmission atmosphérique : " + param.nom_atmosphere.Trim();
                    writer.WriteLine(temp21);
                }
                if (param.cosmique == true)
                {
                    temp21 = "Correction des rayons cosmiques effectuée";
                    writer.WriteLine(temp21);
                }
                else
                {
                    temp21 = "Correction des rayons cosmiques non effectuée";
                    writer.WriteLine(temp21);
                }
                if (param.median_filter == true)
                {
                    temp21 = "Filtrage médian effectuée";
                    writer.WriteLine(temp21);
                }
                else
                {
                    temp21 = "Filtrage médian non effectué";
                    writer.WriteLine(temp21);
                }
                if (param.sum_before == true)
                {
                    temp21 = "Sommation séquence 2D avec extraction spectre";
                    writer.WriteLine(temp21);
                }
                else
                {
                    temp21 = "Extraction spectres et somme";
                    writer.WriteLine(temp21);
                }
                if (param.compute_order_merging == true)
                {
                    temp21 = "Ajustement intensité lors de la fusion";
                    writer.WriteLine(temp21);
                }
                else
                {
                    temp21 = "Pas d'ajustement d'intensité lors de la fusion des ordres";
                    writer.WriteLine(temp21);
                }
                temp21 = "Coefficient de réjection pour l'extraction optimale : " + eshel_param.opt_coef.ToString();
                writer.WriteLine(temp21);
                temp21 = "RON (e-) : " + eshel_param.RON.ToString();
                writer.WriteLine(temp21);
                temp21 = "Gain caméra (e- par ADU) : " + eshel_param.gain.ToString();
                writer.WriteLine(temp21);
                temp21 = "Premier ordre analysé : " + eshel_param.min_order.ToString();
                writer.WriteLine(temp21);
                temp21 = "Dernier ordre analysé : " + eshel_param.max_order.ToString();
                writer.WriteLine(temp21);
                temp21 = "Largeur de la zone de binning : " + eshel_param.wide_y.ToString();
                writer.WriteLine(temp21);
                temp21 = "Largeur de la boite de recherche des raies : " + eshel_param.box_search.ToString();
                writer.WriteLine(temp21);
                temp21 = "Nombre d'itération sélection des raies ThorAr : " + eshel_param.nb_iter.ToString();
                writer.WriteLine(temp21);
                temp21 = "Rang de l'ordre de référence : " + eshel_param.ordre_ref.ToString();
                writer.WriteLine(temp21);
                temp21 = "Coordonnée Y de l'ordre de référence (centre image) : " + eshel_param.ordre_ref_y.ToString();
                writer.WriteLine(temp21);
                temp21 = "Longueur d'onde de référence : " + eshel_param.lambda_ref.ToString();
                writer.WriteLine(temp21);
                temp21 = "Coordonnée X de la raie de référence : " + eshel_param.thar_ref_x.ToString();
                writer.WriteLine(temp21);
                temp21 = "Seuil de détection des ordres : " + eshel_param.seuil_ordre.ToString();
                writer.WriteLine(temp21);
                temp21 = "Angle alpha : " + eshel_param.alpha.ToString();
                writer.WriteLine(temp21);
                temp21 = "Angle gamma : " + eshel_param.gamma.ToString();
                writer.WriteLine(temp21);
                temp21 = "Nombre de traits au mm : " + eshel_param.m.ToString();
                writer.WriteLine(temp21);
                temp21 = "Nombre de pixels en X : " + eshel_param.imax.ToString();
                writer.WriteLine(temp21);
                temp21 = "Nombre de pixels en Y : " + eshel_param.jmax.ToString();
                writer.WriteLine(temp21);
                double vvvwp = eshel_param.pixel * 1000;
                temp21 = "Taille des pixels : " + vvvwp.ToString("0.00");
                writer.WriteLine(temp21);
                temp21 = "Focale : " + eshel_param.focale.ToString();
                writer.WriteLine(temp21);
                temp21 = "Delta heure : " + param.decalage.ToString();
                writer.WriteLine(temp21);
                temp21 = "-------------------- Traitement --------------------";
                writer.WriteLine(temp21);

                // After summing, the sequence counts as one image. The extraction loop then runs
                // once on image_sum1, and every "##n" loop handles only "##1".
                if (sum_before == true)
                {
                    nb_image_2d = 1;
                    param.nb = 1;
                }

                // Recherche position Y des ordres
                if (param.auto_ordres == true)
                {
                    if (Find_y_pos(path, path_calib, param.nom_led, eshel_param, order_def, crop_tabl, ref header, txtOut, writer) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }
                else
                {
                    if (Find_y_pos2(path, path_calib, param.nom_led, eshel_param, order_def, crop_tabl, ref header, txtOut, writer) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }
                // crop_y is 2.8 times the Y spacing between the reference order and the next one.
                // With pos_y of 600 and 560 it becomes (int)(2.8 × 40) = 112. Both orders must
                // have been located first.
                eshel_param.crop_y = (int)(2.8 * (order_def[eshel_param.ordre_ref].pos_y - order_def[eshel_param.ordre_ref + 1].pos_y));

                // chargement d'un eventuel fichier avec des offsets pour guider le suivi des ordres
                String filo = path + path_calib;
                // The order-definition offsets from def_order.lst are loaded after Y positions are
                // known and before tracking, which uses them to guide each order's trace.
                if (load_def_ordre(filo, "def_order", order_def) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }

                // Détermination de l'inclinaison des ordres
                if (track_all_order(path, param.nom_led, eshel_param, crop_tabl, 8, order_def, ref header, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }
                // With test2 alone, only the order traces are checked. The check2 image of
                // crop_tabl is written, combined with the ThAr frame into check3, and the method
                // returns true without extracting spectra.
                if (param.test2 == true && param.test == false)
                {
                    // Calcul inclinaison (puis pause)
                    if (check_rot(order_def, eshel_param, crop_tabl) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                    // Sauvegarde sur disque image de controle de l'ajustement  
                    Clear_Header_2D(ref header_tmp);
                    if (save_check(path, "check2", crop_tabl, eshel_param, header_tmp) == false)
                        return false;
                    string nom3333 = path + "check2" + Global.FITS;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Image de contrôle (ajustement de la trace des ordres) : " + nom3333 + Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Control image (orders trace fitting) : " + nom3333 + Environment.NewLine;
                    if (traitement.AddDif(path, "check2", param.nom_thar, 0, "check3", ref header, txtOut) == false)
                        return false;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    writer.Close();
                    writer.Dispose();
                    return true;
                }
                else if (param.test2 == true && param.test == true)
                {
                    if (check_rot(order_def, eshel_param, crop_tabl) == false)
                    {
                        return true;
                    }
                    // Sauvegarde sur disque image de controle de l'ajustement
                    Clear_Header_2D(ref header_tmp);
                    if (save_check(path, "check3", crop_tabl, eshel_param, header_tmp) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return true;
                    }
                }

                // Extraction des ordres tungstène pour le blaze
                if (extract_all_order(path, param.nom_tung, "flat", order_def, eshel_param, ref header, combi_method, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }

                // Extraction des ordres thar pour le blaze
                if (extract_all_order(path, param.nom_thar, "calib", order_def, eshel_param, ref header, combi_method, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }

                // Calcul du blaze
                if (compute_blaze(path, "flat", "blaze", order_def, eshel_param, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }

                // Rectification des ordres thar avec le blaze
                if (flat_rectif_all_order(path, "calib", "blaze", "calib", order_def, eshel_param, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }

                // Calibration en longueur d'onde des ordres
                if (calib_all_spec(path, path_calib, "calib", ref eshel_param, order_def, crop_tabl, txtOut, writer) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }

                // In the calibration test mode, the check image is saved after calibration. It is
                // then combined with the ThAr frame into check2, and the method returns true
                // before any object spectrum is extracted.
                if (param.test == true)
                {
                    Clear_Header_2D(ref header_tmp);
                    if (save_check(path, "check", crop_tabl, eshel_param, header_tmp) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                    string nom3333 = path + "check" + Global.FITS;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Sauvegarde de l'image de contrôle : " + nom3333 + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Save the control image : " + nom3333 + "\r\n";
                }

                if (param.test == true)
                {
                    if (traitement.AddDif(path, "check", param.nom_thar, 0, "check2", ref header, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }

                if (param.test == true)
                {
                    txtOut.Text = txtOut.Text + "Ok.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    writer.Close();
                    writer.Dispose();
                    return true;
                }


                /////////////////////////////////// traitement start
                for (int np2 = 1; np2 <= nb_image_2d; np2++) // itération d'extraction d'un profil
                {
                    // INITIALISATION
                    string nom20;
                    if (sum_before == false)
                        nom20 = "#" + np2.ToString();
                    else
                        nom20 = "image_sum1";
                    string gen_out = "#" + np2.ToString();

                    // Extraction ordres telluriques
                    if (extract_all_order_tung(path, nom20, gen_out, order_def, eshel_param, ref header, combi_method, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }

                // Extraction et moyenne des ordres objet (=telluriques+traces)
                composit_all_spectra(path, "#", "objet", nb_image_2d, order_def, eshel_param, param.sigma_clipping, txtOut);

                // Rectification bb2orig des ordres objet
                if (flat_rectif_all_order(path, "objet", "blaze", "objet", order_def, eshel_param, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }
                // Rectification bb2orig des ordres telluriques
                if (del_tmp_sequence == true)
                {
                    for (int g = 1; g <= nb_image_2d; g++)
                    {
                        string nom20 = "#" + g.ToString() + "";
                        string g20 = "##" + g.ToString() + "";
                        if (flat_rectif_all_order(path, nom20, "blaze", g20, order_def, eshel_param, txtOut) == false)
                        {
                            writer.Close();
                            writer.Dispose();
                            return false;
                        }
                    }
                }

                // Interpolation des ordres calibrés sinon on a des trous quand on passe en longueur d'onde
                if (Interpol_all_spec(path, "objet", "objet", eshel_param, order_def, flag_interpol, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }
                if (del_tmp_sequence == true)
                {
                    for (int gh = 1; gh <= nb_image_2d; gh++) // pour toutes les images individuelles
                    {
                        string new_gen_out = "##" + gh.ToString();
                        if (Interpol_all_spec(path, new_gen_out, new_gen_out, eshel_param, order_def, flag_interpol, txtOut) == false)
                        {
                            writer.Close();
                            writer.Dispose();
                            return false;
                        }
                    }
                }

                // Division ordres par réponse instrumentale
                string temppp = param.reponse.Trim();
                if (temppp != "" && param.per_order == true)
                {
                    if (divise_reponse_par_ordre(path, path_calib, "objet", temppp, order_def, eshel_param, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }
                if (temppp != "" && param.per_order == true) // pour chaque itération telluriques + traces
                {
                    if (del_tmp_sequence == true)
                    {
                        for (int g = 1; g <= nb_image_2d; g++)
                        {
                            string nom20 = "##" + g.ToString(); // seul le reste est corrigé
                            if (divise_reponse_par_ordre(path, path_calib, nom20, temppp, order_def, eshel_param, txtOut) == false)
                            {
                                writer.Close();
                                writer.Dispose();
                                return false;
                            }
                        }
                    }
                }
                else if (temppp != "" && param.per_order == false) // pour chaque itération telluriques + traces
                {
                    if (del_tmp_sequence == true)
                    {
                        Spectro spectre = new Spectro();
                        for (int g = 1; g <= nb_image_2d; g++) // pour toutes les images individuelles (telluriques + traces)
                        {
                            for (int gh = eshel_param.min_order; gh <= eshel_param.max_order; gh++) // pour tous les ordres
                            {
                                // Only orders whose flag equals 2 are divided. The same test
                                // selects which orders become "@pro" profiles at the end.
                                if (order_def[gh].flag == 2)
                                {
                                    string temppp2 = path + "##" + g.ToString() + "_" + gh.ToString() + ".dat";
                                    string temppp3 = path + path_calib + temppp + ".dat";
                                    if (spectre.ArithmetiqueSpectre(temppp2, temppp3, temppp2, 3) == false)
                                    {
                                        writer.Close();
                                        writer.Dispose();
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Division des ordres par atmosphere (=atmo)
                string nom101; // si atmosphère auto, atmosphère multiotur non fonctionnelle 
                // The atmosphere name is rebuilt exactly as ComputeExtinction saved it in auto
                // mode, or taken from the user setting otherwise. In global mode, "objet" is not
                // divided here, and the name is passed to Data2Fits instead.
                if (param.atmo_auto == true)
                {
                    nom101 = "atmo_" + param.nom_objet;
                    nom101 = nom101.Replace(" ", "");
                    nom101 = nom101.Replace("*", "_");
                }
                else
                    nom101 = param.nom_atmosphere.Trim();
                if (nom101.Length != 0 && param.per_order == true)
                {
                    if (divise_atmo_par_ordre(path, "objet", nom101, order_def, eshel_param, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }
                if (nom101.Length != 0)
                {
                    if (del_tmp_sequence == true)
                    {
                        for (int g = 1; g <= nb_image_2d; g++)
                        {
                            string nom20 = "##" + g.ToString(); // seul le reste est corrigé
                            if (divise_atmo_par_ordre(path, nom20, nom101, order_def, eshel_param, txtOut) == false)
                            {
                                writer.Close();
                                writer.Dispose();
                                return false;
                            }
                        }
                    }
                }

                // normalisation
                if (param.flag_norme == true)
                {
                    if (normalise_all_spec(path, "objet", order_def, eshel_param, param.la1, param.la2, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                    if (del_tmp_sequence == true)
                    {
                        for (int g = 1; g <= nb_image_2d; g++)
                        {
                            string nom20 = "##" + g.ToString(); // seul le reste est corrigé
                            if (normalise_all_spec(path, nom20, order_def, eshel_param, param.la1, param.la2, txtOut) == false)
                            {
                                writer.Close();
                                writer.Dispose();
                                return false;
                            }
                        }
                    }
                }

                // découpage en longueur d'onde
                string fichlamb = path + path_calib + "def_lambda.lst";
                if (File.Exists(fichlamb))
                {
                    if (crop_lambda(path, path_calib, "def_lambda", "objet", order_def, eshel_param, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }
                else
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Attention, le fichier def_lambda.lst n'est pas trouvé !\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Warning, le file def_lambda.lst is not found !\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                if (del_tmp_sequence == true)
                {
                    for (int g = 1; g <= nb_image_2d; g++)
                    {
                        string nom20 = "##" + g.ToString(); // seul le reste est corrigé
                        if (File.Exists(fichlamb))
                        {
                            if (crop_lambda(path, path_calib, "def_lambda", nom20, order_def, eshel_param, txtOut) == false)
                            {
                                writer.Close();
                                writer.Dispose();
                                return false;
                            }
                        }
                    }
                }

                // Concaténation des ordres en un seul spectre en longueur d'onde
                string temp205 = param.nom_objet.Replace("*", "_");
                if (aboute_spectres(path, "objet", temp205.Replace(" ", "").ToLower().Trim(), order_def, eshel_param, txtOut) == false)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }

                // Calcul du continu
                if (param.per_order == false)
                {
                    if (planck_correct(path, temp205.Replace(" ", "").ToLower().Trim(), temp205.Replace(" ", "").ToLower().Trim(), calib_temperature, true, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }
                else
                {
                    if (planck_correct(path, temp205.Replace(" ", "").ToLower().Trim(), temp205.Replace(" ", "").ToLower().Trim(), calib_temperature, false, txtOut) == false)
                    {
                        writer.Close();
                        writer.Dispose();
                        return false;
                    }
                }
                Application.DoEvents();
                // A second stop check before output, so a user stop after the long extraction
                // steps skips FITS writing.
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    else
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }

                int ret9 = 0;
                string reply_instr = param.instrument.Trim();
                string reply_observatoire = param.observatoire.Trim();
                string reply_observateur = param.observateur.Trim();
                double site_long = param.longitude;
                double site_lat = param.latitude;
                double site_alt = param.altitude;
                string gen_in2 = "objet";
                string reply_i = param.reponse.Trim();
                string reply_objet = param.nom_objet.Trim();

                // duration2 uses the "#.#" format, so 900 becomes "900". A zero duration formats
                // as an empty string, which fails to parse, leaving exposure2 at 0.
                double exposure2 = 0;
                if (Double.TryParse(duration2, out exposure2) == false) { exposure2 = 0; }
                // The observation time is rebuilt from jj. For "05.938", 0.938 × 24 = 22.512 h
                // gives 22 h; 0.512 × 60 = 30.72 gives 30 min; 0.72 × 60 = 43.2 gives 43 s. A
                // 22:30:00 start therefore becomes 22:30:43 after the three-decimal rounding.
                // dateobs3 is passed to Data2Fits and the velocity shifts.
                double jdt = double.Parse(jj);
                double day2 = (int)jdt;
                double jcd = 24 * (jdt - day2);
                double hour2 = (int)jcd;
                double vv = 60 * (jcd - hour2);
                double minute2 = (int)vv;
                double vv2 = 60 * (vv - minute2);
                double seconde2 = (int)vv2;
                double month = int.Parse(mm2);
                double year2 = int.Parse(yy2);
                DateTime dateobs3 = new DateTime((int)year2, (int)month, (int)day2, (int)hour2, (int)minute2, (int)seconde2);
                double zvelo3 = 0;
                // The merged profile must exist as <object>_full.dat. It is copied to
                // objet_full.dat, replacing any previous copy, and a missing source throws into
                // the outer handler.
                String pro_name = path + param.nom_objet.Replace(" ", "").ToLower().Trim() + "_full.dat";
                pro_name = pro_name.Replace("*", "_");
                String pro_name2 = path + "objet_full.dat";
                if (File.Exists(pro_name2))
                    File.Delete(pro_name2);
                File.Copy(pro_name, pro_name2);
                string retour2 = "";
                string nom101x; // si atmosphère auto, atmosphère multiotur non fonctionnelle
                if (param.atmo_auto == true)
                {
                    nom101x = "atmo_" + param.nom_objet;
                    nom101x = nom101x.Replace(" ", "");
                    nom101x = nom101x.Replace("*", "_");
                }
                else
                    nom101x = param.nom_atmosphere.Trim();

                // Data2Fits writes the final FITS from the "objet" data, the dates, the site and
                // the velocity. It receives the response and atmosphere names for the global-mode
                // corrections. ret9 returns the number of orders processed, and retour2 the output
                // base name.
                if (io.Data2Fits(gen_in2, reply_i, nom101x, param.per_order, path, path_calib, reply_objet, exposure2, dateobs3, dateobs, dj33, dj, dj44, gggg, reply_instr,
                    reply_observatoire, reply_observateur, site_long, site_lat, site_alt, param.resolution, zvelo3, earth_heliocentric_velocity2, ref ret9, ref retour2, param.flag_norme, param.la1, param.la2) == -1)
                {
                    writer.Close();
                    writer.Dispose();
                    return false;
                }
                if (reply_i.Length == 0)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Attention, la correction de la réponse instrumentale n'est pas faite !\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Warning, intrumental correction is not effective !\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                // The user velocity shift applies only when it is nonzero at four decimals:
                // 0.00005 truncates to 0 and is skipped, while 0.0001 gives 1 and is applied. The
                // heliocentric shift follows whenever the radial-velocity option is on.
                if (((int)(param.shift_RV * 10000) != 0) && applied_velocity_correction(path, reply_objet, dateobs3, param.shift_RV, txtOut) == false) { writer.Close(); writer.Dispose(); return true; }
                if (param.flag_RV == true && applied_velocity_correction(path, reply_objet, dateobs3, earth_heliocentric_velocity2, txtOut) == false) { writer.Close(); writer.Dispose(); return true; }

                // creation des profils individuels
                if (del_tmp_sequence == true)
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Ecriture des profils FITS individuels traités : @pro(ordre)-(index image)...\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Write individual FITS processed profiles: @pro(ordre)-(image index)...\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    for (int np9 = 0; np9 < nb_image_2d; np9++)
                    {
                        for (int gh = eshel_param.min_order; gh <= eshel_param.max_order; gh++) // pour tous les ordres
                        {
                            if (order_def[gh].flag == 2)
                            {
                                int g122 = np9 + 1;
                                string nom20 = path + "##" + g122.ToString() + "_" + gh.ToString() + ".dat";
                                int hh5 = 0;
                                // ChargeSpectre loads the text spectrum into io.spectre as
                                // wavelength/intensity pairs and returns the point count in hh5. A
                                // nonzero return aborts.
                                int ret25 = io.ChargeSpectre(nom20, 2, ref hh5); // hh = nbpts
                                if (ret25 != 0) { return false; }
                                // entete
                                io.clear_header_profil();
                                io.header_profil.bitpix = -32;
                                io.header_profil.naxis = 1;
                                io.header_profil.naxis1 = hh5; io.header_profil.naxis2 = 0;
                                // The linear axis starts at the first wavelength, and the step is
                                // the mean spacing: 4000 to 4100 over 1001 points gives 100 / 1000
                                // = 0.1.
                                io.header_profil.crval1 = io.spectre[0, 0];
                                io.header_profil.cdelt1 = (io.spectre[hh5 - 1, 0] - io.spectre[0, 0]) / (hh5 - 1);
                                io.header_profil.objname = reply_objet;
                                io.header_profil.date_obs = dateobs;
                                io.header_profil.exptime = exposure_time_2d[np9];
                                io.header_profil.bss_inst = reply_instr;
                                io.header_profil.bss_site = reply_observatoire;
                                io.header_profil.observer = reply_observateur;
                                string dateobs8 = time_obs[np9].ToString("s");
                                io.header_profil.date_obs = dateobs8;
                                io.header_profil.exptime = exposure_time_2d[np9];
                                io.header_profil.exptime2 = exposure_time_2d[np9].ToString() + " s";
                                // The mid-exposure time adds half the exposure: 300 s adds 150 /
                                // 3600 h. Both Julian dates are rounded to four decimals.
                                DateTime mday = time_obs[np9].AddHours(exposure_time_2d[np9] / 2.0 / 3600.0);
                                io.header_profil.jd_obs = Math.Round(bcev.date2jd(time_obs[np9]), 4);
                                io.header_profil.jd_mid = Math.Round(bcev.date2jd(mday), 4);
                                float[] fpix = new float[hh5];
                                for (int n = 0; n < hh5; n++) { fpix[n] = (float)io.spectre[n, 1]; }
                                nom20 = path + "@pro" + gh.ToString() + "-" + g122.ToString() + Global.FITS;
                                io.SauveSpectreFits(nom20, hh5);
                                Spectro spectre = new Spectro();
                                nom20 = "@pro" + gh.ToString() + "-" + g122.ToString();
                                // The same velocity shifts as the merged spectrum are applied to
                                // each individual profile, using the same truncation test on
                                // shift_RV.
                                if ((int)(param.shift_RV * 10000) != 0)
                                    spectre.ShiftSpectralFits2(path, nom20, nom20, param.shift_RV, ref io.header_profil);
                                if (param.flag_RV == true)
                                    spectre.ShiftSpectralFits2(path, nom20, nom20, earth_heliocentric_velocity2, ref io.header_profil);
                            }
                        }
                    }
                }

                txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // gen_out2 hands the final profile's base name back to the caller, which opens it
                // as path + gen_out2 + the FITS extension.
                gen_out2 = retour2 + "full";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Nombre d'ordres traités : " + ret9.ToString() + "\r\n";
                    txtOut.Text = txtOut.Text + "Sortie : " + path + gen_out2 + Global.FITS + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Nomber of processed order : " + ret9.ToString() + "\r\n";
                    txtOut.Text = txtOut.Text + "Output : " + path + gen_out2 + Global.FITS + "\r\n";
                }

                // Temporary files are removed only after every output, including the "@pro"
                // profiles, has been written from them.
                if (del_tempo_file == true)  // efface les fichiers temporaires
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Fichiers intermédiaires effacés\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Intermediate files removed\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    io.delete_tempo_file(path);
                }

                string dateobs7 = "";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Date début de prise de vue : " + dday.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Durée : " + duration.ToString("0.0") + " secondes\r\n";
                    // The mid-exposure date prints time3b, the day with its fraction from jd2date,
                    // then month and year. A leading zero is added when the start month is below
                    // 10.
                    if (dday.Month < 10)
                        dateobs7 = time3b.ToString(".000") + "/0" + month3b.ToString() + "/" + year3b.ToString();
                    else
                        dateobs7 = time3b.ToString(".000") + "/" + month3b.ToString() + "/" + year3b.ToString();
                    txtOut.Text = txtOut.Text + "Date de milieu de prise de vue : " + dateobs7 + "\r\n";
                    txtOut.Text = txtOut.Text + "Jour Julien du milieu de prise de vue : " + dj.ToString(".0000") + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Acquisition starting date : " + dday.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Duration : " + duration.ToString("0.0") + " secondes\r\n";
                    if (dday.Month < 10)
                        dateobs7 = time3b.ToString(".000") + "/0" + month3b.ToString() + "/" + year3b.ToString();
                    else
                        dateobs7 = time3b.ToString(".000") + "/" + month3b.ToString() + "/" + year3b.ToString();
                    txtOut.Text = txtOut.Text + "Mid-exposure date : " + dateobs7 + "\r\n";
                    txtOut.Text = txtOut.Text + "Mid-exposure Julian day : " + dj.ToString(".0000") + "\r\n";
                }
                txtOut.Text = txtOut.Text + "Ok.\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The output section goes after the processing lines that the pipeline steps wrote
                // into the same log.
                temp21 = "-------------- Paramètres de sortie --------------";
                writer.WriteLine(temp21);
                temp21 = "Nom du profil de sortie : " + retour2 + "full";
                writer.WriteLine(temp21);
                temp21 = "Date de prive de vue : " + dday.ToString("G");
                writer.WriteLine(temp21);
                temp21 = "Durée de prise de vue : " + duration.ToString("0.0");
                writer.WriteLine(temp21);
                temp21 = "Durée de prise de vue décomposée : " + gggg;
                writer.WriteLine(temp21);
                temp21 = "Date de milieu de prise de vue : " + dateobs7;
                writer.WriteLine(temp21);
                temp21 = "Jour Julien géocentrique du milieu de prise de vue : " + dj.ToString(".0000");
                writer.WriteLine(temp21);
                // The heliocentric Julian date is logged only when compute_helio ran and gave dj44
                // a nonzero value.
                if (dj44 != 0)
                {
                    temp21 = "Jour Julien héliocentrique du milieu de prise de vue : " + dj44.ToString(".0000");
                    writer.WriteLine(temp21);
                }

                writer.Close();
                writer.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is shown with its full text, and the method reports failure.
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }
    }
}
