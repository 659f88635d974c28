/*
 * Turns a numbered sequence of 2D spectral frames into a wavelength-calibrated 1D profile,
 * per-frame profiles, intermediate images, a text log and an XML summary, all inside
 * Standard_Process. The frames are kept side by side in tampon3, and the single IMAGE buffer
 * serves as scratch: pixels are copied into it, a Processing call changes it, and the pixels are
 * copied back. The order is fixed: offset, dark and flat correction, then cosmetic, cosmic,
 * geometry, vertical registration, tilt and sky steps, summation, binning to profiles, dispersion
 * fit, response and atmosphere division, normalisation and velocity correction, then the final
 * files. Every stage logs to txtOut and polls Form1.StopPgm, and any failure returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

using System.Threading.Tasks;

namespace dalsavan
{
    partial class Spectro
    {

        ///////////////////////////////////////////////////////////////////////////////
        // Traitement standard d'une séquence de spectres 2D
        ///////////////////////////////////////////////////////////////////////////////
        public bool Standard_Process(
            string path,
            string spectre_name,
            string offset_name,
            string dark_name,
            string flat_name,
            string calib_name,
            string calib_flat_name,
            string cosme_name,
            double pixel_size,
            double lambda_first_line,
            double pos_first_line,
            double shift,
            int limite_x1,
            int limite_x2,
            STANDARD_PARAM param,
            string nom_objet,
            string instrument,
            string site,
            string observateur,
            ref string resolution_power,
            double delta_heure,
            int flag_reseau,
            int flag_y,
            bool flag_NoSky,
            int binning,
            ref double A0,
            ref double A1,
            ref double A2,
            ref double A3,
            ref double A4,
            ref string nom_out,
            ref FITS_2D header,
            bool flag_crop,
            bool flag_cosmique,

            double force_cosmique,

            int BinY1, int BinY2,
            int BinY3, int BinY4,
            int BinHauteur,
            bool FlagOpt,
            double filtre,
            double coefficient_rejection,
            double RON, double gain,
            bool EtalonnageSpectral,
            bool flag_interpol,
            bool flag_somme,
            bool flag_atmo,
            bool flag_atmo2, double AOD,
            bool flag_RV,
            double longitude, double latitude, double altitude,
            bool flag_recentrer,
            ref double[] liste_lambda,
            ref double[] liste_position,
            string line_list,
            bool flag_calib_mode,
            bool del_tempo_file,
            ref bool flag_out_type,
            bool flag_SA,
            bool flag_absorption,
            bool flag_add_observer_name,
            string object_suffix,
            string calib_suffix,
            string calib_prefix,
            int camera_model,
            string RA_H, string RA_M, string RA_S,
            string DEC_D, string DEC_M, string DEC_S,
            double register_lambda1, double register_lambda2,
            TextBox txtOut)
        {
            // Every exception raised below ends in the catch at the bottom, which shows the
            // exception text and returns false. That includes a date or coordinate string that
            // DateTime.Parse, int.Parse or double.Parse cannot read, and an array index out of
            // range. Callers only ever see true or false, and files already written stay on disk.
            try
            {
                double coef;
                int i;
                FileIO fileio = new FileIO();
                Processing processing = new Processing();
                // exp_dark is assigned in the load loop from the exposure of the last frame of the
                // sequence, not from the dark image. It is later added to the first-to-last time
                // span to form duration, and half of it offsets each frame's Julian date.
                double exp_dark = 0.0;
                // Only the scale factor of the first frame is stored here, for the log file. It
                // stays at 1.0 when no dark image is given.
                double coef_dark = 1.0;
                bool flag_lateral = false;

                // Lateral mode is switched on only by the exact pair pos_first_line == 0 and
                // flag_reseau == 2. It suppresses the calibration-profile block and selects the
                // calibration branch that starts from the caller's A0..A4 for the composite and
                // for every frame.
                if ((pos_first_line == 0) && (flag_reseau == 2))
                {
                    flag_lateral = true;
                }
                else
                {
                    flag_lateral = false;
                }

                // buffer is overwritten by every LoadImage, readFitsHeader and copy-in below: pic,
                // imax, jmax, exposure and date all change. For that reason the reference frame
                // size is captured once in ix and jx, and the frames themselves live in tampon3,
                // not in buffer.
                IMAGE buffer = new IMAGE(); // buffer to load fits files

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = 0;
                buffer.jmax = 0;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4095;
                buffer.sb = 0;


                // The log box is cleared at the start of each run. Every later message is appended
                // to txtOut.Text, so the box always shows the current run only.
                txtOut.Text = "";

                // instant d'attaque
                DateTime tdeb = System.DateTime.Now;
                // tdeb and tfin hold the current time only until the load loop replaces them with
                // the parsed dates of the first and last frames of the sequence.
                DateTime tfin = System.DateTime.Now;

                // nbre is the frame count. The frames are named spectre_name followed by 1..nbre
                // and Global.FITS. A value below 1 means spectre_name names a single file with no
                // number.
                int nbre = param.nombre;
                string objet = param.objet;
                string reponse_name = param.reponse_name;
                string atmophere_name = param.atmophere_name;
                string fic_ima;

                // The single-file case is turned into a one-frame sequence so that the rest of the
                // method can use the numbered naming unchanged. The file is copied to path +
                // "@@1", spectre_name becomes path + "@@" and nbre becomes 1. Example: a lone file
                // "star.fits" is read back below as "@@1.fits".
                if (nbre < 1) // only one file => nbre = 0
                {
                    fic_ima = spectre_name + Global.FITS;
                    if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;

                    // The header loaded with the file is written with the copy. This keeps the
                    // exposure and the date that the load loop requires, and the loop rejects a
                    // zero exposure.
                    fic_ima = path + "@@1" + Global.FITS;
                    if (fileio.writeFits32(fic_ima, buffer, header) == false) return false;
                    nbre = 1;
                    spectre_name = path + "@@";
                }


                // exptime, date d'acquisition et exposition totale
                DateTime[] liste_date = new DateTime[nbre];

                // Every slot gets a placeholder time. The load loop replaces slot k-1 with the
                // parsed date of frame k, so after the loop the array follows the frame numbering,
                // not a time sort.
                for (int n = 0; n < nbre; n++)
                {
                    liste_date[n] = System.DateTime.Now;
                }

                // Only the header of frame 1 is read here. It supplies the frame width and height
                // used to size the work arrays, and the exposure quoted in exptimeTotal. Example:
                // five frames with 300 s in the first header give "5 x 300 s" even if later frames
                // differ.
                fic_ima = spectre_name + "1" + Global.FITS;
                if (fileio.readFitsHeader(fic_ima, ref buffer) == false) return false;
                string exptimeTotal = nbre.ToString() + " x " + buffer.exposure.ToString() + " s";

                //////////////////////////////////////////////////////////////
                // à cause de l'ordre des spectres pour SOL'EX, ce bout de barbarie s'impose...
                if ((flag_reseau == 2) || (flag_reseau == 9) ||
                    (flag_reseau == 10) || (flag_reseau == 12) ||
                    (flag_reseau == 20) || (flag_reseau == 30) || (flag_reseau == 31))
                {
                    // For flag_reseau codes 2, 9, 10, 12, 20, 30 and 31 the horizontal limits are
                    // checked before any work is done. The two limits are first put in increasing
                    // order. They are then rejected when equal, when the left one is below column
                    // 1, or when the right one passes the frame width.
                    if (limite_x1 > limite_x2)
                    {
                        int x = limite_x1;
                        limite_x1 = limite_x2;
                        limite_x2 = x;
                    }
                    // Example: a frame 1600 columns wide with limits 1650 and 20 is first
                    // reordered to 20..1650 and then refused, because 1650 exceeds imax. Limits 20
                    // and 20 are refused as an empty zone.
                    if ((limite_x1 == limite_x2) || (limite_x1 < 1) || (limite_x2 > buffer.imax))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Délimitation horizontale de la zone du spectre incorrecte (Limite X1, Limite x2).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("Invalid spectrum horizontal zone definition (Left limit, Right limit).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }
                //////////////////////////////////////////////////////////////

                int[,] tampon3; // zone temporaire de stockage des spectres
                // Both arrays hold one row per frame, each row being a whole frame flattened into
                // a single run of pixels. tampon3 carries the frames through every step. tampon2
                // receives the frames after the first sky pass.
                int[,] tampon2; // zone temporaire de stockage des spectres

                // With flag_crop each frame is cut to param.wide_y rows, so each array row needs
                // imax * wide_y cells instead of the full frame. Example: 1600 x 1200 frames
                // cropped to 200 rows need 320000 ints per frame instead of 1920000.
                if (flag_crop)
                {
                    tampon3 = new int[nbre, buffer.imax * param.wide_y];
                    tampon2 = new int[nbre, buffer.imax * param.wide_y];
                }
                else
                {
                    tampon3 = new int[nbre, buffer.imax * buffer.jmax];
                    tampon2 = new int[nbre, buffer.imax * buffer.jmax];
                }

                // ix and jx come from the header of frame 1 before any crop. Every frame, offset,
                // dark and flat is compared with them, so all inputs must have exactly the raw
                // frame size.
                int ix = buffer.imax;
                int jx = buffer.jmax;

                double[] texp = new double[nbre];
                double exposure_total = 0;

                // Frame numbers in file names run from 1 to nbre. The same frame sits at index k-1
                // in tampon3, texp and liste_date.
                for (int k = 1; k <= nbre; k++)
                {
                    fic_ima = spectre_name + k + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Chargement de l'image : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Load the image : " + fic_ima + "\r\n";
                    }
                    // Moving the caret to the end and scrolling keeps the newest line visible.
                    // Application.DoEvents lets the box repaint during this long synchronous
                    // method. The same three lines follow almost every log append below.
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    // Pumping messages here also lets the user's stop action set Form1.StopPgm,
                    // which the poll after each frame then detects.
                    Application.DoEvents();

                    if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;

                    // The size check runs on the freshly loaded, uncropped frame, so all raw
                    // frames must have the same width and height as frame 1, whatever crop is
                    // requested.
                    if ((buffer.imax != ix) || (buffer.jmax != jx))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("La taille des images à traiter n'est pas homgène.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("Uncoherent size of input images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }

                    // A zero exposure is treated as a missing EXPTIME keyword and stops the run.
                    // The per-frame exposure feeds the dark scale factor, exposure_total and the
                    // per-frame FITS headers.
                    if (buffer.exposure == 0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le temps de pose est nul dans l'image " + fic_ima + "\r" + "ou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("The exposure tile is null in image " + fic_ima + "\r" + "or FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                    // texp keeps each frame's own exposure. It later scales that frame's dark,
                    // sets its EXPTIME in the "@<k>" and "@pro<k>" files, and fixes the frame's
                    // mid-exposure time for the heliocentric correction.
                    texp[k - 1] = buffer.exposure;


                    // exposure_total is the plain sum of all frame exposures and becomes EXPTIME
                    // of the two summed 2D images. Example: 3 x 300 s gives 900.
                    exposure_total += buffer.exposure;

                    // tdeb comes from frame 1 and tfin from frame nbre, taken by file number
                    // rather than by earliest or latest date. DateTime.Parse throws on an
                    // unreadable date, which ends the run through the catch.
                    if (k == 1) tdeb = DateTime.Parse(buffer.date);
                    if (k == nbre) tfin = DateTime.Parse(buffer.date);


                    // Each frame overwrites nothing here except on the last pass, so exp_dark ends
                    // as the exposure of frame nbre.
                    if (k == nbre) exp_dark = buffer.exposure;
                    // conservation des dates individuelles
                    liste_date[k - 1] = DateTime.Parse(buffer.date);

                    if (flag_crop)
                    {
                        bool boolresult;
                        int xc1 = 1;
                        int xc2 = buffer.imax;
                        // The crop keeps full width and wide_y rows centred on param.pos_y.
                        // Example: pos_y 600 and wide_y 200 give rows 500..699, exactly 200 rows.
                        // A false return from Crop stops the run.
                        int yc1 = param.pos_y - param.wide_y / 2;
                        int yc2 = yc1 + param.wide_y - 1;
                        boolresult = processing.Crop(ref buffer, xc1, yc1, xc2, yc2);
                        if (boolresult == false) return false;
                    }

                    // buffer.pic.Length is read after the crop, so the copy length matches the row
                    // size chosen for tampon3.
                    for (i = 0; i < buffer.pic.Length; i++)
                    {
                        tampon3[k - 1, i] = buffer.pic[i];
                    }

                    Application.DoEvents();
                    // Form1.StopPgm is read once per frame. Each stop point in this method logs
                    // the stop and returns false at once. Files already written, such as "@@1",
                    // are left as they are.
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }

                }
                // retrait de l'offset
                if (offset_name != "")
                {
                    // Loading the offset overwrites buffer. From here on the frames exist only in
                    // tampon3, and buffer is free to be reused as scratch.
                    fic_ima = offset_name + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Soustraction de l'offset : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Substract the offset : " + fic_ima + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;

                    // The offset must match the raw frame size of frame 1. Any mismatch stops the
                    // run before any subtraction is made.
                    if ((buffer.imax != ix) || (buffer.jmax != jx))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("La taille de l'image d'offset n'est pas cohérente avec celles des images à traiter.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("Uncoherent size of offset image relative to images to process.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }


                    // One Parallel.For runs per frame. Parallel.For returns only after all of its
                    // iterations finish, so the loop variable k captured by the delegate keeps the
                    // same value throughout each inner pass. Each pixel index is written by
                    // exactly one iteration.
                    for (int k = 0; k < nbre; k++)
                    {
                        Parallel.For(0, buffer.pic.Length, // retrait parallélisé
                            delegate (int ip)
                            {
                                // This is plain integer subtraction with no clamping, so pixels
                                // below the offset level become negative and stay negative through
                                // the later steps.
                                tampon3[k, ip] = tampon3[k, ip] - buffer.pic[ip];
                            }
                        );
                    }
                }
                // retrait du dark normé en temps de pose
                if (dark_name != "")
                {
                    // The dark is subtracted after the offset and scaled by exposure time. It goes
                    // through the same load into buffer, size check and log message as the offset.
                    fic_ima = dark_name + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Soustraction du dark : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Substract the dark : " + fic_ima + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;

                    if ((buffer.imax != ix) || (buffer.jmax != jx))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("La taille de l'image de dark n'est pas cohérente avec celles des images à traiter.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("Uncoherent size of dark image relative to images to process.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }

                    // The dark's exposure must be nonzero, because every frame's dark is scaled by
                    // the ratio of the frame exposure to the dark exposure.
                    if (buffer.exposure == 0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le temps de pose de l'image " + fic_ima + " est nul" + "\r" + "ou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("The exposure time of image " + fic_ima + " is null" + "\r" + "or FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return false;
                    }
                    double exp = buffer.exposure;


                    // Each frame gets its own scale factor, coef = frame exposure / dark exposure.
                    // Example: a 300 s frame with a 600 s dark subtracts 0.5 times the dark, and a
                    // 1200 s frame subtracts twice the dark.
                    for (int k = 0; k < nbre; k++)
                    {
                        coef = 1;
                        if (exp != 0)
                        {
                            coef = (double)(texp[k] / exp);
                        }
                        else
                        {
                            coef = 1.0;
                        }
                        // Only the factor of frame 1 is kept, because the log file has room for a
                        // single dark coefficient.
                        if (k == 0) coef_dark = coef;
                        int kx = k + 1;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Coefficient du dark (" + kx + ") : " + coef.ToString("0.0000") + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Dark coefficient (" + kx + ") : " + coef.ToString("0.0000") + "\r\n";
                        }
                        Parallel.For(0, buffer.pic.Length, // soustraction parallélisée
                            delegate (int ip)
                            {
                                // The difference is computed in double and the int cast truncates
                                // toward zero. Example: 1000 - 667 * 0.5 = 666.5 is stored as 666,
                                // and -2.7 becomes -2.
                                double tmp = (double)tampon3[k, ip] - (double)buffer.pic[ip] * coef;
                                tampon3[k, ip] = (int)tmp;
                            }
                        );
                    }
                }

                // flat holds one multiplicative factor per column. All factors start at 1.0 and
                // are used when the 1D profiles are built and divided further down.
                double[] flat = new double[buffer.imax];
                for (i = 0; i < buffer.imax; i++) flat[i] = 1.0;

                // traitement du flat-field
                if (flat_name != "")
                {
                    // The flat-field image goes through the same load into buffer and size check
                    // as the offset and dark, and must match the raw frame size.
                    fic_ima = flat_name + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Division par le flat-field : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Divide by the flat-field : " + fic_ima + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;

                    if ((buffer.imax != ix) || (buffer.jmax != jx))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("La taille de l'image flat-field n'est pas cohérente avec celles des images à traiter.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("Uncoherent size of flat-field image relative to images to process.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }

                    // level is a reference level measured by GetBackground on the flat at row
                    // param.pos_y and returned through its ref argument. The frames are scaled by
                    // level / flat pixel, so their overall level is kept while the pixel-to-pixel
                    // pattern is removed.
                    int level = 0;

                    // The seven windowed codes measure the level between limite_x1 and limite_x2,
                    // which were validated above. The other codes use columns 2 to imax-2, which
                    // keeps the edge columns out of the measurement.
                    if ((flag_reseau == 2) || (flag_reseau == 9) ||
                        (flag_reseau == 10) || (flag_reseau == 12) ||
                        (flag_reseau == 20) || (flag_reseau == 30) || (flag_reseau == 31))
                    {
                        processing.GetBackground(buffer, limite_x1, limite_x2, param.pos_y, ref level);
                    }
                    else
                    {
                        processing.GetBackground(buffer, 2, buffer.imax - 2, param.pos_y, ref level);
                    }

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Niveau du flat-field : " + level + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Flat-field level : " + level + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                    // As for the offset, one blocking Parallel.For runs per frame, so the captured
                    // k is stable and each pixel is written once.
                    for (int k = 0; k < nbre; k++)
                    {
                        Parallel.For(0, buffer.pic.Length, // division parallélisée
                            delegate (int ip)
                            {
                                // Pixels where the flat is zero are left untouched instead of
                                // being divided. Example: a frame pixel 500 with level 20000 and
                                // flat value 10000 becomes 1000, while a flat value equal to level
                                // leaves the pixel unchanged.
                                if (buffer.pic[ip] != 0)
                                {
                                    double tmp = (double)((double)tampon3[k, ip] * (double)level / (double)buffer.pic[ip]);
                                    tampon3[k, ip] = (int)tmp;
                                }
                            }
                        );
                    }

                }

                // A stop check runs here because the offset, dark and flat steps above did not
                // poll the stop flag.
                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
                // suppression des pixels défectueux
                if (cosme_name.Trim().Length != 0)
                {
                    // The defect list is cosme_name + ".lst". Trim() is called on cosme_name, so a
                    // name made only of blanks counts as empty and skips the step.
                    string fic_cosme;
                    fic_cosme = cosme_name + ".lst";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Correction cosmétique : " + fic_cosme + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Cosmetic correction : " + fic_cosme + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Every per-frame step from here on uses the same pattern: copy row k of
                    // tampon3 into buffer.pic, process buffer in place, then copy it back into row
                    // k. The next frame depends on nothing but its own row.
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        // A false return from Cosmic, for example when the list cannot be used,
                        // stops the run for all frames.
                        if (processing.Cosmic(ref buffer, fic_cosme) == false) return false;
                        for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];
                    }
                }

                // suppression des images de rayons cosmiques
                if (flag_cosmique)
                {
                    // The cosmic search window is limited to rows near the spectrum. BinS1 and
                    // BinS2 are the smaller and larger of BinY1 and BinY4. The window reaches 25
                    // rows past them on each side of pos_y and is clamped to rows 3 through
                    // jmax-4.
                    int BinS1 = BinY1;
                    int BinS2 = BinY4;
                    if (BinS1 > BinS2) { int x = BinS1; BinS1 = BinS2; BinS2 = x; }
                    // Example: pos_y 600 with BinY1 30 and BinY4 60 gives a window from 600-30-25
                    // = 545 to 600+60+25 = 685. With pos_y 40 the lower bound 40-30-25 = -15 is
                    // raised to 3.
                    int fenetre_y1 = param.pos_y - BinS1 - 25;
                    int fenetre_y2 = param.pos_y + BinS2 + 25;
                    if (fenetre_y1 < 3) fenetre_y1 = 3;
                    if (fenetre_y2 > buffer.jmax - 4) fenetre_y2 = buffer.jmax - 4;
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        bool boolresult;
                        // Only the magnitude of force_cosmique, truncated to int, reaches
                        // cosmic_removal. Example: -2.7 and 2.7 both pass 2. The sign is checked
                        // again below: a negative value also adds a median-filter pass.
                        if (force_cosmique < 0)
                        {
                            // The frame number k+1, path and header are passed along with the
                            // strength and window, and the method reports to txtOut itself. Its
                            // false return stops the run.
                            boolresult = processing.cosmic_removal(path, ref buffer, -(int)force_cosmique, k + 1, fenetre_y1, fenetre_y2, header, txtOut);
                        }
                        else
                        {
                            boolresult = processing.cosmic_removal(path, ref buffer, (int)(force_cosmique), k + 1, fenetre_y1, fenetre_y2, header, txtOut);
                        }
                        if (boolresult == false) return false;
                        for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];

                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                    }
                }

                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }

                // The 3-pixel median filter runs only when force_cosmique is negative. It does not
                // depend on flag_cosmique, so a negative strength filters the frames even when
                // cosmic removal is off.
                if (force_cosmique < 0)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Filtrage médian...\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Median filtering...\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        // median_filter changes buffer in place, and its false return stops the
                        // run before the remaining frames.
                        if (processing.median_filter(buffer, 3) == false) return false;
                        for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];
                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                    }
                }

                // center_smile and rayon_smile are read from param.slant and param.radius. For
                // camera models 4 and 5, param.slant is read as a row, truncated to int, instead
                // of an angle. Example: a slant value of 612.7 gives Y0 = 612.
                int center_smile = (int)param.slant;
                double rayon_smile = param.radius;
                // Camera models 4 and 5 get the Smile correction with the centre row and radius.
                // Every other model gets the Slant22 rotation by param.slant degrees.
                if ((camera_model == 4) || (camera_model == 5))
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Correction du smile - Y0 = " + center_smile.ToString("0") + "  Rayon = " + rayon_smile.ToString("0") + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Smile correction - Y0 = " + center_smile.ToString("0") + "  Radius = " + rayon_smile.ToString("0") + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        if (flag_crop)
                        {
                            // Both branches make the same Smile call, so flag_crop has no effect
                            // on this step.
                            processing.Smile(ref buffer, center_smile, rayon_smile, flag_interpol);
                        }
                        else
                        {
                            processing.Smile(ref buffer, center_smile, rayon_smile, flag_interpol);
                        }
                        for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];
                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                    }
                }
                else
                {
                    // The slant message is written even when the angle is zero. In that case the
                    // per-frame loop below still copies each frame in and out but skips the
                    // Slant22 call.
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Correction de l'angle de slant de " + param.slant.ToString("0.00") + " degré(s)" + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Correct the slant angle : " + param.slant.ToString("0.00") + " degree(s)" + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        if (flag_crop)
                        {
                            // With a crop, the rotation centre is row wide_y / 2 of the cropped
                            // frame, which lines up with param.pos_y of the full frame since the
                            // crop was centred there. Without a crop, pos_y is used directly.
                            if (param.slant != 0) processing.Slant22(ref buffer, param.wide_y / 2, param.slant, true);
                        }
                        else
                        {
                            if (param.slant != 0) processing.Slant22(ref buffer, param.pos_y, param.slant, true);
                        }
                        for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];
                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                    }
                }
                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
                // position Y de référence nouvelle méthode
                double last_y = 0;
                // When flag_y is 0, each frame's spectrum row is measured and the frame is shifted
                // vertically so that this row lands on last_y. Any other value skips the
                // measurement and only sets last_y.
                if (flag_y == 0)
                {
                    double current_y;
                    bool boolresult;
                    current_y = last_y = 0.0;
                    // The target row is param.pos_y, so after this loop every frame has its trace
                    // at the same row.
                    last_y = (double)param.pos_y;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Registration transverse à la coordonnée intermédiaire Y = " + last_y.ToString("0.00") + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Transverse registration at intermediate Y coordinate = " + last_y.ToString("0.00") + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // lastxxx carries the row found in the previous frame. It is the starting
                    // guess for the next frame, so a slowly drifting trace is followed from frame
                    // to frame. The first frame starts from param.pos_y, signalled by flag_init.
                    double lastxxx = 0.0;
                    bool flag_init = true;
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        // The seven windowed codes measure the row with l_pos_y3, limited to
                        // limite_x1..limite_x2. The other codes call l_pos_y2 with only a starting
                        // row. Both write the result into current_y through ref, and a false
                        // return stops the run.
                        if ((flag_reseau == 2) || (flag_reseau == 9) ||
                            (flag_reseau == 10) || (flag_reseau == 12) ||
                            (flag_reseau == 20) || (flag_reseau == 30) || (flag_reseau == 31))
                        {
                            if (flag_init)
                            {
                                boolresult = processing.l_pos_y3(buffer, limite_x1, limite_x2, param.pos_y, ref current_y);
                                if (boolresult == false) return false;
                                lastxxx = current_y;
                                flag_init = false;
                            }
                            else
                            {
                                // The previous row is truncated, not rounded, before it becomes
                                // the new start. Example: 601.8 is passed as 601.
                                boolresult = processing.l_pos_y3(buffer, limite_x1, limite_x2, (int)(lastxxx), ref current_y);
                                if (boolresult == false) return false;
                                lastxxx = current_y;
                            }
                        }
                        else
                        {
                            if (flag_init)
                            {
                                boolresult = processing.l_pos_y2(buffer, param.pos_y, ref current_y);
                                if (boolresult == false) return false;
                                lastxxx = current_y;
                                flag_init = false;
                            }
                            else
                            {
                                boolresult = processing.l_pos_y2(buffer, (int)(lastxxx), ref current_y);
                                if (boolresult == false) return false;
                                lastxxx = current_y;
                            }
                        }
                        int kk = k + 1;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Coordonnée Y du spectre " + kk + " = " + current_y.ToString("0.00") + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Spectrum Y coordinate Y " + kk + " = " + current_y.ToString("0.00") + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        // increment is the target row minus the measured row. translate_interpol
                        // shifts the frame by that amount in y and by zero in x. Example: target
                        // 600 with a measured 603.4 gives an increment of -3.4.
                        double increment = (double)last_y - current_y;
                        processing.translate_interpol(0, increment, ref buffer);
                        for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];
                    }
                }
                else
                {
                    // Without vertical registration nothing is measured. For a cropped frame
                    // last_y is its middle row by integer division, so jmax 200 gives 100. For a
                    // full frame it is param.pos_y.
                    if (flag_crop)
                    {
                        last_y = (double)(buffer.jmax / 2);
                    }
                    else
                    {
                        last_y = (double)param.pos_y;
                    }
                }
                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }
                // première soustraction du ciel

                if (flag_NoSky == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Retrait du fond de ciel" + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Remove sky background" + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }

                // The sky bands are placed around the trace row, rounded half up. The lower band
                // runs from last_y-BinY2 to last_y-BinY1 and the upper one from last_y+BinY3 to
                // last_y+BinY4. Example: last_y 600.4 with 20, 60, 20, 60 gives sky_y2 540, sky_y1
                // 580, sky_y3 620 and sky_y4 660.
                int sky_y2 = (int)(last_y + 0.5) - BinY2; // frontière haute du spectre
                int sky_y1 = (int)(last_y + 0.5) - BinY1;// frontière basse du spectre
                int sky_y3 = (int)(last_y + 0.5) + BinY3;// frontière basse du spectre
                int sky_y4 = (int)(last_y + 0.5) + BinY4;// frontière basse du spectre

                // First sky pass: the results go into tampon2, while tampon3 keeps the frames with
                // sky. The "@s" files and the first sum below therefore still contain the sky.
                for (int k = 0; k < nbre; k++)
                {
                    for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                    if (flag_NoSky == false)
                    {
                        // l_sky3 works on buffer in place. Its false return stops the run.
                        if (processing.l_sky3(ref buffer, sky_y1, sky_y2, sky_y3, sky_y4) == false) return false;
                    }
                    for (i = 0; i < buffer.pic.Length; i++) tampon2[k, i] = buffer.pic[i];
                }

                // When wavelength registration is requested without a calibration image, each
                // frame is tilt-corrected and saved as "@s<k>" with its sky. The per-frame
                // calibration block reloads these files to build a reference profile from the sky
                // bands of each frame.
                if ((flag_recentrer) && (!flag_calib_mode))
                {
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        double longueur_tilt = (double)param.tilt;
                        // The tilt pivots on column imax/2 by param.tilt. It is applied to the
                        // copy in buffer only, so tampon3 is not changed at this point.
                        processing.Tilt(ref buffer, buffer.imax / 2, longueur_tilt);

                        int kx = k + 1;
                        fic_ima = param.path + "@s" + kx + Global.FITS;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fic_ima + " (ciel non retiré)" + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Save image : " + fic_ima + " (sky not removed)" + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        if (fileio.writeFits32(fic_ima, buffer, header) == false) return false;
                    }
                }


                //  somme des spectres 2D

                Parallel.For(0, buffer.pic.Length, // initialisation parallélisée
                    delegate (int ip)
                    {
                        // buffer is cleared before the sum so that no pixels from the last frame
                        // saved remain in it.
                        buffer.pic[ip] = 0;
                    }
                );
                // The frames are added in order into buffer, one blocking Parallel.For per frame.
                // Each pixel index is written by a single iteration, so the updates never collide,
                // and the sum is held in int pixels.
                for (int k = 0; k < nbre; k++)
                {
                    Parallel.For(0, buffer.pic.Length, // sommation parallélisée
                        delegate (int ip)
                        {
                            buffer.pic[ip] = buffer.pic[ip] + tampon3[k, ip];
                        }
                    );
                }

                // The summed image is tilt-corrected around column imax/2 and saved as "@s" with
                // its sky. This file is reloaded later to build the mean sky-band profile when
                // neither a calibration image nor registration is used.
                double longueur_tilt2 = (double)param.tilt;
                processing.Tilt(ref buffer, buffer.imax / 2, longueur_tilt2);
                fic_ima = param.path + "@s" + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fic_ima + " (ciel non retiré)" + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image : " + fic_ima + " (sky not removed)" + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The summed image is tagged with the total exposure and the first frame's start,
                // written by ToString("s") in the sortable ISO form
                // year-month-dayThour:minute:second.
                header.exptime = exposure_total;
                header.date_obs = liste_date[0].ToString("s");
                header.date_end = "";
                if (fileio.writeFits32(fic_ima, buffer, header) == false) return false;

                // With vertical registration and sky removal on, the trace row is measured again
                // on the summed image and replaces last_y. The second sky pass and the binning
                // window then follow the measured sum instead of param.pos_y.
                if (flag_y == 0)
                {
                    bool boolresult;
                    if (flag_NoSky == false)
                    {
                        if ((flag_reseau == 2) || (flag_reseau == 9) ||
                            (flag_reseau == 10) || (flag_reseau == 12) ||
                            (flag_reseau == 20) || (flag_reseau == 30) || (flag_reseau == 31))
                        {
                            boolresult = processing.l_pos_y3(buffer, limite_x1, limite_x2, param.pos_y, ref last_y);
                            if (boolresult == false) return false;
                        }
                        else
                        {
                            boolresult = processing.l_pos_y2(buffer, param.pos_y, ref last_y);
                            if (boolresult == false) return false;
                        }
                    }
                    // With a crop the adopted row is a row of the cropped frame. This message is
                    // written only in French, whatever Global.LANGUE says.
                    if (flag_crop)
                    {
                        txtOut.Text = txtOut.Text + "Position Y adoptée dans l'image croppée : " + last_y.ToString("0.00") + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }
                    else
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Coordonnée Y adoptée : " + last_y.ToString("0.00") + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Adopted Y coordinate : " + last_y.ToString("0.00") + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }

                }
                // deuxième passe
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Correction du tilt (deuxième passe)" + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Tilt correction (second pass)" + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Second tilt pass, this time written back into tampon3. The sky removal, the
                // "@<k>" files, the second sum and all profiles below all see tilt-corrected
                // frames.
                for (int k = 0; k < nbre; k++)
                {
                    for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                    processing.Tilt(ref buffer, buffer.imax / 2, longueur_tilt2);
                    for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];
                }

                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }

                // deuxième soustraction du ciel

                if (flag_NoSky == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Retrait du fond de ciel (deuxième passe)" + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Remove sky background (second pass)" + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                    // The band edges are computed again with the same formula because last_y may
                    // have been replaced by the measurement on the summed image.
                    sky_y2 = (int)(last_y + 0.5) - BinY2; // frontière haute du spectre
                    sky_y1 = (int)(last_y + 0.5) - BinY1;// frontière basse du spectre
                    sky_y3 = (int)(last_y + 0.5) + BinY3;// frontière basse du spectre
                    sky_y4 = (int)(last_y + 0.5) + BinY4;// frontière basse du spectre

                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                        // Unlike the first pass, the sky-subtracted frames replace tampon3, so the
                        // binned profiles are built from data with the sky removed.
                        if (processing.l_sky3(ref buffer, sky_y1, sky_y2, sky_y3, sky_y4) == false) return false;
                        for (i = 0; i < buffer.pic.Length; i++) tampon3[k, i] = buffer.pic[i];
                    }
                }

                for (int k = 0; k < nbre; k++)
                {
                    for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                    int kx = k + 1;
                    // Each fully corrected 2D frame is written as "@<k>" with its own exposure and
                    // its own start date in the header.
                    fic_ima = param.path + "@" + kx + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Ecriture de l'image 2D : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Write 2D image : " + fic_ima + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    header.exptime = texp[k];
                    header.date_obs = liste_date[k].ToString("s");
                    header.date_end = "";
                    if (fileio.writeFits32(fic_ima, buffer, header) == false) return false;
                    Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                }

                //  somme des spectres 2D

                Parallel.For(0, buffer.pic.Length, // initialisation parallélisée
                    delegate (int ip)
                    {
                        // buffer is cleared again before the second sum, which runs over the
                        // sky-subtracted, tilt-corrected frames.
                        buffer.pic[ip] = 0;
                    }
                );
                for (int k = 0; k < nbre; k++)
                {
                    Parallel.For(0, buffer.pic.Length, // sommation parallélisée
                        delegate (int ip)
                        {
                            buffer.pic[ip] = buffer.pic[ip] + tampon3[k, ip];
                        }
                    );
                }

                // The second sum is saved as "_" + objet. This is the 2D product that is reloaded
                // just below as the reference image for rejection binning, and it carries the
                // total exposure and the first start date.
                fic_ima = param.path + "_" + objet + Global.FITS;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde du produit 0b : " + fic_ima + " (image 2D)" + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save 0b product : " + fic_ima + " (2D image)" + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                header.exptime = exposure_total;
                header.date_obs = liste_date[0].ToString("s");
                header.date_end = "";
                if (fileio.writeFits32(fic_ima, buffer, header) == false) return false;

                Application.DoEvents();
                if (Form1.StopPgm)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                }



                // 2ème processus de binning avec bords à coefficients fractionnaires et spectres séparés
                if (FlagOpt)
                {
                    // This block only writes the message. The choice between optimal and plain
                    // binning is made inside the per-frame loop below.
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Binning optimal" + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Optimal binning" + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                }
                // liste has one row per frame and one column per pixel column, holding the binned
                // flux. somme_tmp is the working profile for one frame at a time.
                double[,] liste = new double[nbre, buffer.imax];
                double[] somme_tmp = new double[buffer.imax];
                // vapix receives a copy of each frame's profile as binned, before the flat
                // scaling.
                double[] vapix = new double[buffer.imax]; // variance = somme_tmp + RON^2
                // détemination du binning
                int y1 = (int)(last_y + 0.5) - BinHauteur / 2;
                // The binning rows y1..y2 are centred on the rounded trace row, and BinHauteur/2
                // uses integer division. Example: last_y 600.4 with BinHauteur 15 gives rows 593
                // to 607. With BinHauteur 16, rows 592 to 608.
                int y2 = (int)(last_y + 0.5) + BinHauteur / 2;

                // lecture du profil de binning d'après l'image synthétique
                IMAGE image_synth = new IMAGE();

                // image_synth gets the same neutral initial values as buffer and is then filled by
                // LoadImage. That load also overwrites header with the 2D product's header.
                image_synth.pic = null;
                image_synth.date = null;
                image_synth.imax = 0;
                image_synth.jmax = 0;
                image_synth.jd = 0;
                image_synth.exposure = 0;
                image_synth.sh = 4095;
                image_synth.sb = 0;
                fic_ima = param.path + "_" + objet + Global.FITS;
                if (fileio.LoadImage(fic_ima, ref image_synth, ref header) == false) return false;

                for (int k = 0; k < nbre; k++)
                {
                    // segmentation de l'image d'entrée
                    for (i = 0; i < buffer.pic.Length; i++) buffer.pic[i] = tampon3[k, i];
                    if (FlagOpt)
                    {
                        // Optimal binning picks its routine from the rejection coefficient. A
                        // value above 999 selects l_opt, which takes no reference image, read
                        // noise or gain. Otherwise l_opt6 uses the summed image, RON and gain to
                        // reject outliers, and its false return stops the run.
                        if (coefficient_rejection > 999)
                        {
                            processing.l_opt(buffer, ref somme_tmp, y1, y2);
                        }
                        else
                        {
                            if (processing.l_opt6(buffer, image_synth, ref somme_tmp, y1, y2, coefficient_rejection, RON, gain) == false) return false;
                        }
                    }
                    else
                    {
                        // Without FlagOpt, l_add sums rows y1 to y2 of each column into somme_tmp.
                        processing.l_add(buffer, ref somme_tmp, y1, y2);
                    }

                    somme_tmp.CopyTo(vapix, 0);
                    for (i = 0; i < buffer.imax; i++)
                    {
                        // The profile is multiplied column by column by flat. The same factors
                        // divide the profiles back after smoothing, so each profile's flux level
                        // is kept.
                        liste[k, i] = somme_tmp[i] * flat[i];
                        somme_tmp[i] = somme_tmp[i] * flat[i];
                    }

                    int k1 = k + 1;
                    // Each frame's binned profile is written as "@raw<k>.dat" before any smoothing
                    // or calibration. The message is appended for every frame, but the box scrolls
                    // only after the loop.
                    fic_ima = param.path + "@raw" + k1 + ".dat";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Ecriture du profil brut : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Write raw profile : " + fic_ima + "\r\n";
                    }
                    fileio.SauveRawSpec(fic_ima, somme_tmp);
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                double[] mean_val = new double[nbre];
                double[] median_val = new double[nbre];

                // The mean and median of each profile are computed only for display. They are not
                // used by the sum below.
                processing.get_profil_mean_mediane(liste, nbre, ref mean_val, ref median_val);

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Intensité des profils individuels (ADU)...\r\n";
                    for (int k = 0; k < nbre; k++)
                    {
                        int kx = k + 1;
                        txtOut.Text = txtOut.Text + "Moyenne (médiane) profil " + kx + " : " + mean_val[k].ToString("0") + " (" + median_val[k].ToString("0") + ")\r\n";
                    }
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Intensity of individual profiles (ADU)...\r\n";
                    for (int k = 0; k < nbre; k++)
                    {
                        int kx = k + 1;
                        txtOut.Text = txtOut.Text + "Mean (median) for profile #" + kx + " : " + mean_val[k].ToString("0") + " (" + median_val[k].ToString("0") + ")\r\n";
                    }
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                double[] poids = new double[nbre];
                // somme des profils en 1D

                double[] somme = new double[buffer.imax];
                // Plain summation gives every frame weight 1.0 and lets compo_somme combine liste
                // into somme. Weighted summation lets compo_somme_ponderee return the weights in
                // poids. Either way poids is used again for the final weighted sum of the
                // calibrated frames.
                if (flag_somme == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sommation standard des profils individuels" + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Standard summation of individual profiles" + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    for (int k = 0; k < nbre; k++) poids[k] = 1.0;

                    processing.compo_somme(liste, ref somme, nbre);
                }
                else
                {
                    int kx;
                    processing.compo_somme_ponderee(liste, ref somme, nbre, ref poids);
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sommation pondérée des profils individuels..." + "\r\n";
                        for (int k = 0; k < nbre; k++)
                        {
                            kx = k + 1;
                            txtOut.Text = txtOut.Text + "Pondération profil " + kx + " : " + poids[k].ToString("0.0000") + "\r\n";
                        }
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Weighted summation of individual profiles..." + "\r\n";
                        for (int k = 0; k < nbre; k++)
                        {
                            kx = k + 1;
                            txtOut.Text = txtOut.Text + "Weight for profile #" + kx + " : " + poids[k].ToString("0.0000") + "\r\n";
                        }
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }


                // filtrage optimal s'il est demandé
                MathUtil mu = new MathUtil();
                // Gaussian smoothing runs only when filtre is above 0.1, and smtGauss changes
                // somme in place. The same smoothing is applied to each frame profile below, so
                // the composite and the individual profiles keep matching line shapes.
                if (filtre > 0.1) mu.smtGauss(somme, filtre);

                // correction du flat-field
                for (i = 0; i < buffer.imax; i++)
                {
                    // Columns whose factor is zero are left undivided. The test also keeps the
                    // division defined.
                    if (flat[i] != 0) somme[i] = somme[i] / flat[i];
                }


                if (EtalonnageSpectral)
                {
                    // The uncalibrated composite is saved as "@star.dat" before any wavelength
                    // work is done.
                    fic_ima = param.path + "@star.dat";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sauvegarde du profil non étalonné : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Save uncalibrated spectral profile : " + fic_ima + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // sauvegarde du profil non étalonné
                    fileio.SauveRawSpec(fic_ima, somme);
                }

                // correction du flat-field pour chaque spectre de la liste
                for (int k = 0; k < nbre; k++)
                {

                    // Each frame profile goes through somme_tmp, because smtGauss works on a 1D
                    // array while liste is two-dimensional. It is then divided by flat and written
                    // back to row k.
                    for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                    if (filtre > 0.1) mu.smtGauss(somme_tmp, filtre);
                    for (i = 0; i < buffer.imax; i++)
                    {
                        if (flat[i] != 0) somme_tmp[i] = somme_tmp[i] / flat[i];
                    }
                    for (i = 0; i < buffer.imax; i++) liste[k, i] = somme_tmp[i];
                }

                // When no spectral calibration is requested, the method ends inside this block.
                // The composite is trimmed, saved as a .dat profile and as an 80-row FITS image,
                // nom_out and flag_out_type are set, and true is returned.
                if (EtalonnageSpectral == false)
                {
                    // sauvegarde au format 2D
                    int x1 = 10;
                    // The trim is 10 columns on each side. Indices below x1-1 and from x2-1 on are
                    // set to zero. Example: imax 1600 clears indices 0..8 and 1589..1599, so edge
                    // artefacts cannot set the peak value.
                    int x2 = buffer.imax - 10;
                    limite_x1 = x1;
                    limite_x2 = x2;
                    for (i = 0; i < limite_x1 - 1; i++) { somme[i] = 0.0; }
                    for (i = limite_x2 - 1; i < buffer.imax; i++) { somme[i] = 0.0; }

                    double somme_max = 0.0;
                    for (int j = 0; j < buffer.imax; j++)
                    {
                        if (somme[j] > somme_max) somme_max = somme[j];
                    }
                    // The file name drops the spaces of the object name and lowercases it.
                    // Example: "Vega A" gives "@vegaa.dat".
                    fic_ima = param.path + "@" + nom_objet.Replace(" ", "").ToLower() + ".dat";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sauvegarde du profil non étalonné (forme 1D) : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Save uncalibrated profile (1D aspect) : " + fic_ima + "\r\n";
                    }
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Valeur d'intensité au pic avant normalisation : " + somme_max.ToString("0.00") + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Pic intensity value before normalisation  : " + somme_max.ToString("0.00") + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    fileio.SauveRawSpec(fic_ima, somme);
                    // flag_out_type is set to true only on this uncalibrated path, which tells the
                    // caller what kind of output was produced.
                    flag_out_type = true;
                    // écriture du fichier FITS
                    IMAGE tampon2D = new IMAGE();
                    tampon2D.pic = null;
                    tampon2D.date = null;
                    // The image is x2-x1+1 columns wide and 80 rows high. All rows are filled with
                    // the same scaled profile, so the 1D result can be viewed as a 2D picture.
                    tampon2D.imax = x2 - x1 + 1;
                    tampon2D.jmax = 80;
                    tampon2D.jd = 0;
                    tampon2D.exposure = 0;
                    tampon2D.sh = 4095;
                    tampon2D.sb = 0;
                    tampon2D.pic = new int[(x2 - x1 + 1) * 80];
                    somme_max = 0.0;
                    for (int j = 0; j < buffer.imax; j++)
                    {
                        if (somme[j] > somme_max) somme_max = somme[j];
                    }
                    // The scale maps the composite's peak to 32766 for the integer pixels.
                    // Example: a peak of 120000 gives a factor of about 0.27305, so a sample at
                    // 60000 becomes 16383.
                    double echelle_2d = 32766 / somme_max;
                    for (int j = 0; j < 80; j++)
                    {
                        int l = 0;
                        // cp runs from x1 to x2-1 while l counts output columns from 0, so each
                        // row receives x2-x1 samples starting at column 0.
                        for (int cp = x1; cp < x2; cp++)
                        {
                            int k = (int)(echelle_2d * somme[cp]);
                            tampon2D.pic[l + j * tampon2D.imax] = k;
                            l++;
                        }
                    }
                    fic_ima = param.path + "2D_" + nom_objet.Replace(" ", "").ToLower() + Global.FITS;
                    // The FITS image is written with header, which at this point holds the header
                    // of the last file loaded, the 2D product "_" + objet.
                    if (fileio.writeFits32(fic_ima, tampon2D, header) == false) return false;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sauvegarde du profil non étalonné (forme 2D) : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Save uncalibrated profile (2D aspect) : " + fic_ima + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    string tmp2 = "@" + nom_objet.Replace(" ", "").ToLower();
                    // nom_out returns the base name "@" + object name without spaces, in
                    // lowercase, which matches the .dat file written above.
                    nom_out = tmp2;

                    // l'étalonnage spectral n'est pas demandé 
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Attention, l'étalonnage spectral n'est pas réalisé." + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Warning, spectral profile is not calibrated." + "\r\n";
                    }
                    txtOut.Text = txtOut.Text + "Ok." + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return true;
                }

                // sauvegarde du profil non étalonné 
                double[] profil_sphere = new double[buffer.imax];
                // profil_sphere is the reference profile handed to the calibration routines.
                // liste_sphere holds one reference profile per frame, and is filled only when
                // frames are registered individually.
                double[,] liste_sphere = new double[nbre, buffer.imax];

                // A reference profile is built only outside lateral mode and outside flag_SA. It
                // comes from one of three sources: a separate calibration image, the sky bands of
                // the summed "@s" image, or the sky bands of each "@s<k>" frame.
                if ((!flag_lateral) && (!flag_SA))
                {
                    // The calibration image goes through the same offset, exposure-scaled dark,
                    // cosmetic and slant or smile steps as the frames. It gets no flat, cosmic,
                    // tilt or sky step.
                    if (flag_calib_mode) // calibration intercalée
                    {
                        fic_ima = calib_name + Global.FITS;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Traitement de l'image de calibration : " + fic_ima + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Processing of calibration image : " + fic_ima + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();


                        if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;
                        // A zero exposure stops the run here as well, because the dark scale for
                        // the calibration image is the calibration exposure divided by the dark
                        // exposure.
                        if (buffer.exposure == 0)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("Le temps de pose est nul dans l'image " + fic_ima + "\r" + "ou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show("The exposure tile is null in image " + fic_ima + "\r" + "or FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                        double exp1 = buffer.exposure;
                        if (flag_crop)
                        {
                            int cx2 = buffer.imax;
                            // The crop window repeats the frames' window, so the calibration rows
                            // line up with last_y found on the frames.
                            int cy1 = param.pos_y - param.wide_y / 2;
                            int cy2 = cy1 + param.wide_y - 1;
                            if (processing.Crop(ref buffer, 1, cy1, cx2, cy2) == false) return false;
                        }
                        // tmp3 holds the calibration pixels while buffer is reused to load the
                        // offset, the dark and the cosmetic scratch copy.
                        int[] tmp3 = new int[buffer.pic.Length];
                        buffer.pic.CopyTo(tmp3, 0);
                        if (offset_name != "")
                        {
                            fic_ima = offset_name + Global.FITS;
                            // The offset is loaded again and subtracted from tmp3 pixel by pixel
                            // over buffer's length.
                            if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;
                            for (i = 0; i < buffer.pic.Length; i++)
                            {
                                tmp3[i] = tmp3[i] - buffer.pic[i];
                            }
                        }
                        // ici, il faut faire attention, il s'agit peut-être d'un dark spécifique à la calibration
                        if (dark_name != "") // on retire le dark
                        {
                            fic_ima = dark_name + Global.FITS;
                            if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;
                            if (buffer.exposure == 0)
                            {
                                if (Global.LANGUE == "FR")
                                {
                                    MessageBox.Show("Le temps de pose de l'image " + fic_ima + " est nul" + "\r" + "ou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    MessageBox.Show("The exposure time of image " + fic_ima + " is null" + "\r" + "or FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                return false;
                            }
                            double exp2 = buffer.exposure;
                            double coef3 = 1.0;
                            // coef3 is the calibration exposure divided by the dark exposure.
                            // Example: a 10 s lamp image with a 600 s dark gives 0.0167. exp2
                            // cannot be zero here because of the check just above.
                            if (exp2 != 0)
                            {
                                coef3 = (double)(exp1 / exp2);
                            }
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Coefficient du dark (étalonnage) : " + coef3.ToString("0.0000") + "\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "Dark coefficient (calibration) : " + coef3.ToString("0.0000") + "\r\n";
                            }
                            for (i = 0; i < buffer.pic.Length; i++)
                            {
                                // Here the scaled dark value is truncated to int before it is
                                // subtracted. For the frames, the difference itself was truncated.
                                tmp3[i] = tmp3[i] - (int)(buffer.pic[i] * coef3);
                            }
                        }

                        if (cosme_name.Trim().Length != 0)
                        {
                            string fic_cosme;
                            fic_cosme = cosme_name + ".lst";
                            // Cosmic works on an IMAGE, so tmp3 is copied into buffer, corrected,
                            // and copied back.
                            tmp3.CopyTo(buffer.pic, 0);
                            if (processing.Cosmic(ref buffer, fic_cosme) == false) return false;
                            buffer.pic.CopyTo(tmp3, 0);
                        }
                        tmp3.CopyTo(buffer.pic, 0);
                        // The geometry step follows the same camera rule as the frames: Smile for
                        // models 4 and 5, Slant22 otherwise. The rotation centre is chosen by the
                        // crop in the same way.
                        if ((camera_model == 4) || (camera_model == 5))
                        {
                            if (flag_crop)
                            {
                                processing.Smile(ref buffer, center_smile, rayon_smile, flag_interpol);
                            }
                            else
                            {
                                processing.Smile(ref buffer, center_smile, rayon_smile, flag_interpol);
                            }

                        }
                        else
                        {
                            if (flag_crop)
                            {
                                processing.Slant22(ref buffer, param.wide_y / 2, param.slant, true);
                            }
                            else
                            {
                                processing.Slant22(ref buffer, param.pos_y, param.slant, true);
                            }
                        }
                        buffer.pic.CopyTo(tmp3, 0);

                        // The corrected calibration image is saved as "@calib". writeFits32 uses
                        // header, which now holds the header of the last file loaded.
                        fic_ima = param.path + "@calib" + Global.FITS;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Sauvegarde de l'image : " + fic_ima + " (image 2D)" + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Save image : " + fic_ima + " (2D image)" + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        if (fileio.writeFits32(fic_ima, buffer, header) == false) return false;

                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                        // The calibration rows span the binning height plus 16 rows on each side,
                        // and last_y is truncated rather than rounded. Example: last_y 600.6 with
                        // BinHauteur 15 gives rows 577 to 623.
                        int k1 = (int)last_y - BinHauteur / 2 - 16;
                        int k2 = (int)last_y + BinHauteur / 2 + 16;
                        processing.l_add(buffer, ref profil_sphere, k1, k2);
                        ////////////////////////////////////////////////////////////////
                        // j'intègre un prétraitement pour l'ALPY
                        if (flag_reseau == 31)
                        {
                            // je normalise le spectre d'entrée
                            double somme_max = -2000.0;
                            // For code 31 the reference profile is first scaled so its maximum
                            // becomes 1. somme_max starts at -2000, which also lets a profile with
                            // only negative values find its maximum.
                            for (int j = 0; j < buffer.imax; j++)
                            {
                                if (profil_sphere[j] > somme_max) somme_max = profil_sphere[j];
                            }
                            for (int j = 0; j < buffer.imax; j++)
                            {
                                profil_sphere[j] = profil_sphere[j] / somme_max;
                            }
                            // élimination du continuum
                            Spectro prepro_HR = new Spectro();
                            // The routine on a new Spectro takes (index, value) pairs: column 0
                            // holds the pixel index as a double and column 1 the normalised value.
                            // It rewrites column 1 through ref, and that column is copied back
                            // into profil_sphere.
                            double[,] continuum_List = new double[buffer.imax, 2];
                            for (int j = 0; j < buffer.imax; j++)
                            {
                                continuum_List[j, 0] = (double)j;
                                continuum_List[j, 1] = profil_sphere[j];
                            }
                            prepro_HR.remove_continuum_spectre_raw_ALPY(path, ref continuum_List, pos_first_line, pixel_size, txtOut);
                            for (int j = 0; j < buffer.imax; j++)
                            {
                                profil_sphere[j] = continuum_List[j, 1];
                            }
                        }
                        ////////////////////////////////////////////////////////////////


                        fic_ima = param.path + "@calib.dat";

                        // The reference profile, after any continuum step, is saved as
                        // "@calib.dat".
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Sauvegarde du profil : " + fic_ima + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Save spectral profile : " + fic_ima + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        fileio.SauveRawSpec(fic_ima, profil_sphere);
                    }
                    else if (!flag_recentrer) // le point de coordonnée moyen (calcule fait dans l'image 0b)
                    {
                        // Without a calibration image or registration, the reference is built from
                        // the sky bands of "@s". That summed image was written before sky removal,
                        // so its bands still hold the sky signal, and the frames are
                        // tilt-corrected in the same way.
                        fic_ima = param.path + "@s" + Global.FITS;
                        if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;

                        double[] tmp_x1 = new double[buffer.imax];


                        // These rows are exactly the two sky bands of the second pass. Example:
                        // last_y 600.4 with 20, 60, 20, 60 sums rows 540..580 and 620..660.
                        int k1 = (int)(last_y + 0.5) - BinY2;
                        int k2 = (int)(last_y + 0.5) - BinY1;
                        processing.l_add(buffer, ref tmp_x1, k1, k2);

                        double[] tmp_x2 = new double[buffer.imax];
                        k1 = (int)(last_y + 0.5) + BinY3;
                        k2 = (int)(last_y + 0.5) + BinY4;
                        processing.l_add(buffer, ref tmp_x2, k1, k2);

                        // The reference is the column-wise mean of the two band sums. Example:
                        // 1200 and 1400 give 1300.
                        for (i = 0; i < buffer.imax; i++) profil_sphere[i] = (tmp_x1[i] + tmp_x2[i]) / 2.0;

                        fic_ima = param.path + "@calib.dat";
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Sauvegarde du profil : " + fic_ima + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Save spectral profile : " + fic_ima + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        fileio.SauveRawSpec(fic_ima, profil_sphere);
                    }
                    else // sauvegarde des profils invididuels
                    {
                        // This branch runs when a calibration image is absent and registration is
                        // on. The "@s<k>" files read here are exactly those written earlier under
                        // flag_recentrer && !flag_calib_mode.
                        for (int k = 0; k < nbre; k++)
                        {
                            int kx = k + 1;
                            fic_ima = param.path + "@s" + kx + Global.FITS;
                            if (fileio.LoadImage(fic_ima, ref buffer, ref header) == false) return false;

                            double[] tmp_x1 = new double[buffer.imax];


                            int k1 = (int)(last_y + 0.5) - BinY2;
                            int k2 = (int)(last_y + 0.5) - BinY1;
                            processing.l_add(buffer, ref tmp_x1, k1, k2);

                            double[] tmp_x2 = new double[buffer.imax];
                            k1 = (int)(last_y + 0.5) + BinY3;
                            k2 = (int)(last_y + 0.5) + BinY4;
                            processing.l_add(buffer, ref tmp_x2, k1, k2);

                            double[] tmp_x3 = new double[buffer.imax];

                            for (i = 0; i < buffer.imax; i++)
                            {
                                // Each frame's mean band profile is kept in liste_sphere row k for
                                // the per-frame line-list calibration, and it is also saved as
                                // "@calib<k>.dat".
                                liste_sphere[k, i] = (tmp_x1[i] + tmp_x2[i]) / 2.0;
                                tmp_x3[i] = liste_sphere[k, i];
                            }

                            fic_ima = param.path + "@calib" + kx + ".dat";
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Sauvegarde du profil : " + fic_ima + "\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "Save spectral profile : " + fic_ima + "\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            fileio.SauveRawSpec(fic_ima, tmp_x3);
                        }
                    }
                }
                // détermination du polynôme de dispersion
                // liste des pixels du profil composite
                double[,] profil = new double[1, 1];
                // profil and profil_free start as 1x1 placeholders. The calibration routines
                // replace them through ref with two-row arrays: row 0 holds the wavelength and row
                // 1 the intensity of each sample.
                double[,] profil_free = new double[1, 1];
                double[,,] liste_free = new double[1, 1, 1];


                // première solution
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Etalonnage spectral" + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Spectral calibration" + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // détermination du polynôme de dispersion
                // deuxième solution
                double A0_free = 0.0;
                // The _free coefficients carry the working polynomial. Each branch either seeds
                // them from the caller's A0..A4 or lets the routine fit them. Their final values
                // are printed, and written to the XML and log files.
                double A1_free = 0.0;
                double A2_free = 0.0;
                double A3_free = 0.0;
                double A4_free = 0.0;
                double sigma_free = 0.0;
                // RP is the resolving power reported by the calibration routine. It is written to
                // the FITS header and both reports, and it replaces resolution_power when nonzero.
                double RP = 0.0;

                // Lateral mode starts from the caller's polynomial. Because the _free coefficients
                // are passed by ref, each frame starts from whatever values the previous call
                // left, beginning with the composite's result.
                if (flag_lateral) // étalonnage latéral => calibration identique pour les spectres individuels
                {
                    A4_free = A4;
                    A3_free = A3;
                    A2_free = A2;
                    A1_free = A1;
                    A0_free = A0;
                    int np = 0;
                    processing.l_calib_free_raw(somme, pixel_size, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np);
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                        processing.l_calib_free_raw(somme_tmp, pixel_size, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np);
                        // fin is the column count of the two-row profile. liste_free is sized from
                        // frame 0, so a later frame that returns more samples than frame 0 would
                        // overrun it, and one that returns fewer leaves zero columns.
                        int fin = profil_free.Length / 2;
                        if (k == 0) liste_free = new double[nbre, 2, fin];
                        for (i = 0; i < fin; i++)
                        {
                            liste_free[k, 0, i] = profil_free[0, i];
                            liste_free[k, 1, i] = profil_free[1, i];
                        }
                    }
                }
                else if (flag_SA && !flag_lateral) // identification du raie Halpha pour calibration local des spectres
                {
                    A4_free = A4;
                    A3_free = A3;
                    A2_free = A2;
                    A1_free = A1;
                    A0_free = A0;
                    // flag_SA needs a nonzero A0 from the caller. A zero A0 is taken as an
                    // incompatible calibration setup and stops the run.
                    if (A0 == 0.0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Incompatibilité entre des modes d'étalonnage.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("Incompatibility between spectral calibration modes", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return false;
                    }
                    else // Halpha is present!
                    {
                        // calibration instantanée du premier spectre
                        int nblf = 0;
                        double A0_string = 0.0;
                        // l_calib_free_local receives the reference wavelength and its position
                        // plus flag_absorption. It returns its own estimate of A0 through
                        // A0_string, which is logged next to the caller's A0 for comparison.
                        processing.l_calib_free_local(somme, pixel_size,
                            lambda_first_line,
                            pos_first_line,
                            ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP,
                            flag_interpol, ref nblf, flag_absorption, ref A0_string);
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Paramètre A0 calculé : " + A0_string.ToString("0.000") + " (polynôme actuel A0 = " + A0.ToString("0.000") + ")\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Computed A0 parameter : " + A0_string.ToString("0.000") + " (actual polynom A0 = " + A0.ToString("0.000") + ")\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        // calibration des autres spectres avec le A0 de celui-ci
                        for (int k = 0; k < nbre; k++)
                        {
                            for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                            // Each frame starts from the _free coefficients left by the composite
                            // call, or by the previous frame, and receives its own calibrated
                            // profile.
                            processing.l_calib_free_local(somme_tmp, pixel_size,
                                lambda_first_line, pos_first_line,
                                ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref nblf, flag_absorption, ref A0_string);
                            int fin = profil_free.Length / 2;
                            if (k == 0) liste_free = new double[nbre, 2, fin];
                            for (i = 0; i < fin; i++)
                            {
                                liste_free[k, 0, i] = profil_free[0, i];
                                liste_free[k, 1, i] = profil_free[1, i];
                            }
                        }
                    }
                }
                else if ((flag_recentrer) && (!flag_calib_mode) && (flag_reseau == 12))
                {
                    // Code 12 with registration and no calibration image skips the composite. Each
                    // frame is calibrated from its own sky reference liste_sphere[k] and the line
                    // file, and profil stays a placeholder until the registration block below
                    // rebuilds it.
                    double[] profil_tmp_sphere;
                    profil_tmp_sphere = new double[buffer.imax];
                    int np = 0;
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < buffer.imax; i++)
                        {
                            somme_tmp[i] = liste[k, i];
                            profil_tmp_sphere[i] = liste_sphere[k, i];
                        }
                        if (processing.l_calib_file(line_list, somme_tmp, profil_tmp_sphere, pixel_size, lambda_first_line, pos_first_line,
                            ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP,
                            flag_interpol, ref liste_lambda, ref liste_position, ref np) == false) return false;
                        // Here liste_free is sized from np, the number of samples the first call
                        // reports, rather than from the profile's length.
                        if (k == 0) liste_free = new double[nbre, 2, np];
                        for (i = 0; i < np; i++)
                        {
                            liste_free[k, 0, i] = profil_free[0, i];
                            liste_free[k, 1, i] = profil_free[1, i];
                        }
                        if (Global.LANGUE == "FR")
                        {
                            if (flag_reseau == 2) txtOut.Text = txtOut.Text + "Polynôme de dispersion prédéfini :\r\n";
                            if (flag_reseau == 12) txtOut.Text = txtOut.Text + "Fichier de longueurs d'onde : " + line_list + "\r\n";
                        }
                        else
                        {
                            if (flag_reseau == 2) txtOut.Text = txtOut.Text + "Predefined dispersion polynom :\r\n";
                            if (flag_reseau == 12) txtOut.Text = txtOut.Text + "Wavelength file : " + line_list + "\r\n";
                        }
                        txtOut.Text = txtOut.Text + "Coefficient a4 : " + A4_free.ToString("0.000000E00") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a3 : " + A3_free.ToString("0.000000E00") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a2 : " + A2_free.ToString("0.000000E00") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a1 : " + A1_free.ToString("0.00000") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a0 : " + A0_free.ToString("0.000") + "\r\n";
                        // The RMS of the fit is printed for every code except 2, which only shifts
                        // a given polynomial.
                        if (flag_reseau != 2)
                        {
                            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------" + "\r\n";
                            txtOut.Text = txtOut.Text + "RMS : " + sigma_free.ToString("0.000000") + "\r\n";
                            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------" + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                    }
                }
                else
                {
                    // flag_recentrage_seul means registration without a calibration image, which
                    // in this branch covers every code other than 12. Code 0 refuses it. The other
                    // codes skip all calibration in this branch.
                    bool flag_recentrage_seul = (flag_recentrer) && (!flag_calib_mode);
                    if (flag_recentrage_seul && (flag_reseau == 0))
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le mode polynôme pré-calculé n'est pas compatible avec votre choix du mode d'étalonnage.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("The pre-defined polynom mode is not compatible with your calibration mode choice.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                    if (!flag_recentrage_seul)
                    {
                        if (flag_reseau == 0)
                        {
                            int np = 0;
                            // Code 0 fits the composite somme against the reference profile, then
                            // refits every frame. The matched wavelength and position lists come
                            // back through liste_lambda and liste_position, and the final
                            // coefficients are copied into the caller's ref A0..A4.
                            processing.l_calib_1200(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_1200(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            // The copy-back hands the fitted polynomial to the caller. Codes 2, 5
                            // and the branches before this else leave the caller's A0..A4
                            // untouched.
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 1)
                        {
                            int np = 0;
                            // Code 1 follows the same pattern as code 0 with l_calib_2400: fit the
                            // composite, refit each frame, and hand the coefficients back through
                            // A0..A4.
                            processing.l_calib_2400(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_2400(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 11)
                        {
                            int np = 0;
                            // Code 11 uses l_calib_2400_2L with the same arguments and copy-back.
                            processing.l_calib_2400_2L(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_2400_2L(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 12)
                        {
                            int np = 0;
                            // Code 12 calibrates against the wavelengths listed in line_list. A
                            // false return, on the composite or on any frame, stops the run.
                            if (processing.l_calib_file(line_list, somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np) == false) return false;
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                if (processing.l_calib_file(line_list, somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np) == false) return false;
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                            // écart d'ajustement pour chaque raie
                            int nb_raies = liste_lambda.Length;
                            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------" + "\r\n";
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde" + "\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "Wavelength fitting error" + "\r\n";
                            }
                            for (i = 0; i < nb_raies; i++)
                            {
                                double xr = liste_position[i] + 1.0;
                                // Example: A1 2.0, A0 4000 and the other coefficients zero, with a
                                // line at position 99, give xr 100 and lambda_calc 4200. A
                                // catalogue value of 4200.3 then prints dlambda 0.300.
                                double lambda_calc = A4_free * xr * xr * xr * xr + A3_free * xr * xr * xr + A2_free * xr * xr + A1_free * xr + A0_free;
                                int nr = i + 1;
                                double dlambda = liste_lambda[i] - lambda_calc;
                                if (Global.LANGUE == "FR")
                                {
                                    txtOut.Text = txtOut.Text + "Raie #" + nr + "  x = " + liste_position[i].ToString("0.000") + "  lambda = " + liste_lambda[i].ToString("0.000") + "  dlambda = " + dlambda.ToString("0.000") + "\r\n";
                                }
                                else
                                {
                                    txtOut.Text = txtOut.Text + "Line #" + nr + "  x = " + liste_position[i].ToString("0.000") + "  lambda = " + liste_lambda[i].ToString("0.000") + "  dlambda = " + dlambda.ToString("0.000") + "\r\n";
                                }
                            }
                            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------" + "\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        else if (flag_reseau == 2)
                        {
                            // Code 2 starts from the caller's polynomial, refuses a zero A0, and
                            // reports the A0 that l_calib_free_2400 computes. The caller's
                            // coefficients are not overwritten.
                            A4_free = A4;
                            A3_free = A3;
                            A2_free = A2;
                            A1_free = A1;
                            A0_free = A0;
                            int np = 0;
                            if (A0 == 0.0)
                            {
                                if (Global.LANGUE == "FR")
                                {
                                    MessageBox.Show("Le polynôme de dispersion est incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show("Incorrect dispersion polynom.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                return false;
                            }
                            double A0_string = 0.0;
                            processing.l_calib_free_2400(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, ref A0_string);
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Paramètre A0 calculé : " + A0_string.ToString("0.000") + " (polynôme actuel A0 = " + A0.ToString("0.000") + ")\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "Computed A0 parameter : " + A0_string.ToString("0.000") + " (actual polynom A0 = " + A0.ToString("0.000") + ")\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_free_2400(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, ref A0_string);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                        }
                        else if (flag_reseau == 3)
                        {
                            // Code 3 passes neither the reference wavelength nor the reference
                            // profile, only the pixel size and the line position.
                            processing.l_calib_2400_tel(somme, pixel_size, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_2400_tel(somme_tmp, pixel_size, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 4)
                        {
                            int np = 0;
                            // Code 4 uses l_calib_2400_4 with the same arguments and copy-back as
                            // code 0.
                            processing.l_calib_2400_4(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_2400_4(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref liste_lambda, ref liste_position, ref np);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 5)
                        {
                            A4_free = A4;
                            A3_free = A3;
                            A2_free = A2;
                            A1_free = A1;
                            A0_free = A0;
                            // Code 5 starts from the caller's polynomial and does not copy the
                            // result back. Its profile is cropped later to the window 4430..7850.
                            processing.l_calib_free_150(somme, profil_sphere, pixel_size, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_free_150(somme_tmp, profil_sphere, pixel_size, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                        }
                        else if (flag_reseau == 6)
                        {
                            // Code 6 fits with l_calib_600 and copies the result back. Its profile
                            // is cropped later to the window 5680..6705.
                            processing.l_calib_600(somme, profil_sphere, pixel_size, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_600(somme_tmp, profil_sphere, pixel_size, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 9)
                        {
                            int np = 0;
                            // Codes 9 and 10 pass txtOut so that the routine can write its own
                            // messages. Both copy the fitted polynomial back.
                            processing.l_calib_LISA_telescope(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, txtOut);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_LISA_telescope(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, txtOut);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 10)
                        {
                            int np = 0;
                            processing.l_calib_LISA_telescope_IR(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, txtOut);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_LISA_telescope_IR(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, txtOut);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 20)
                        {
                            int np = 0;
                            // Codes 20, 30 and 31 pass true for the composite call and false for
                            // the frame calls, so the composite and the frames are told apart.
                            // Each copies the polynomial back.
                            processing.l_calib_LISA_neon(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, true, txtOut);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_LISA_neon(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, false, txtOut);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 30)
                        {
                            int np = 0;
                            processing.l_calib_ALPY_neon(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, true, txtOut);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_ALPY_neon(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, false, txtOut);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        else if (flag_reseau == 31)
                        {
                            int np = 0;
                            double A0_string = 0.0;
                            // Code 31 also returns an A0 estimate through A0_string. In this
                            // branch the estimate is not printed.
                            processing.l_calib_ALPY_Balmer(somme, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, ref A0_string, true, txtOut);
                            for (int k = 0; k < nbre; k++)
                            {
                                for (i = 0; i < buffer.imax; i++) somme_tmp[i] = liste[k, i];
                                processing.l_calib_ALPY_Balmer(somme_tmp, profil_sphere, pixel_size, lambda_first_line, pos_first_line, ref profil_free, ref A4_free, ref A3_free, ref A2_free, ref A1_free, ref A0_free, ref sigma_free, ref RP, flag_interpol, ref np, ref A0_string, false, txtOut);
                                int fin = profil_free.Length / 2;
                                if (k == 0) liste_free = new double[nbre, 2, fin];
                                for (i = 0; i < fin; i++)
                                {
                                    liste_free[k, 0, i] = profil_free[0, i];
                                    liste_free[k, 1, i] = profil_free[1, i];
                                }
                            }
                            A0 = A0_free;
                            A1 = A1_free;
                            A2 = A2_free;
                            A3 = A3_free;
                            A4 = A4_free;
                        }
                        // The summary lists a4 to a0 in scientific or fixed format. The RMS block
                        // is left out for code 2, whose polynomial was supplied rather than
                        // fitted.
                        if (Global.LANGUE == "FR")
                        {
                            if (flag_reseau == 2) txtOut.Text = txtOut.Text + "Polynôme de dispersion prédéfini :\r\n";
                            if (flag_reseau == 12) txtOut.Text = txtOut.Text + "Fichier de longueurs d'onde : " + line_list + "\r\n";
                        }
                        else
                        {
                            if (flag_reseau == 2) txtOut.Text = txtOut.Text + "Predefined dispersion polynom :\r\n";
                            if (flag_reseau == 12) txtOut.Text = txtOut.Text + "Wavelength file : " + line_list + "\r\n";
                        }
                        txtOut.Text = txtOut.Text + "Coefficient a4 : " + A4_free.ToString("0.000000E00") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a3 : " + A3_free.ToString("0.000000E00") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a2 : " + A2_free.ToString("0.000000E00") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a1 : " + A1_free.ToString("0.00000") + "\r\n";
                        txtOut.Text = txtOut.Text + "Coefficient a0 : " + A0_free.ToString("0.000") + "\r\n";
                        if (flag_reseau != 2)
                        {
                            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------" + "\r\n";
                            txtOut.Text = txtOut.Text + "RMS : " + sigma_free.ToString("0.000000") + "\r\n";
                            txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------" + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "User stop.\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }
                    }
                }
                //      recalage des profils
                if ((flag_recentrer) && (!flag_calib_mode) && (flag_reseau == 12))
                {
                    // With per-frame line-list calibration, the composite is rebuilt from the
                    // calibrated frames. It starts as a copy of frame 0, and somme_spectre adds
                    // each further frame onto it, both having c1 samples, with interpolation
                    // chosen by flag_interpol.
                    int c1 = liste_free.GetLength(2);

                    profil = new double[2, c1];
                    profil_free = new double[2, c1];
                    for (int i2 = 0; i2 < c1; i2++)
                    {
                        profil[0, i2] = liste_free[0, 0, i2];
                        profil[1, i2] = liste_free[0, 1, i2];
                    }
                    // sommation des profils
                    for (int k = 1; k < nbre; k++)
                    {
                        for (int i2 = 0; i2 < c1; i2++)
                        {
                            profil_free[0, i2] = liste_free[k, 0, i2];
                            profil_free[1, i2] = liste_free[k, 1, i2];
                        }
                        processing.somme_spectre(profil, c1, profil_free, c1, 0, flag_interpol);
                    }
                }
                else
                {
                    // décalage spectral manuel ?
                    if ((int)(shift * 1000.0) != 0)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Décalage spectral de " + shift.ToString("0.000") + " A " + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Spectral shift " + shift.ToString("0.000") + " A " + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        // décalage spectral pour le premier spectre
                        processing.translate_spectre(profil, shift, flag_interpol);
                        // décalage spectral des profils individuels
                        for (int k = 0; k < nbre; k++)
                        {
                            int fin = liste_free.GetLength(2);
                            // Each frame row is copied into a two-row array, shifted by
                            // translate_spectre, and copied back, because the routine takes a 2D
                            // profile.
                            double[,] profil_free_loc = new double[2, fin];
                            for (i = 0; i < fin; i++)
                            {
                                profil_free_loc[0, i] = liste_free[k, 0, i];
                                profil_free_loc[1, i] = liste_free[k, 1, i];

                            }
                            processing.translate_spectre(profil_free_loc, shift, flag_interpol);
                            for (i = 0; i < fin; i++)
                            {
                                liste_free[k, 0, i] = profil_free_loc[0, i];
                                liste_free[k, 1, i] = profil_free_loc[1, i];
                            }
                        }
                    }
                }
                // je vire la zone "morte" du début - détection des X=-32000 pour voir l'extrémité gaucge du spectre vraiment valide
                int shift_zero = 0;
                int nouvelle_longueur = 0;
                if (reponse_name.Length != 0)
                {
                    // liste des pixels du profil composite
                    int fin = profil.Length / 2;
                    // A working copy of the composite is divided, then scanned for the run of
                    // valid samples.
                    double[,] profil_free_loc = new double[2, fin];
                    int j;
                    for (j = 0; j < fin; j++)
                    {
                        profil_free_loc[0, j] = profil[0, j];
                        profil_free_loc[1, j] = profil[1, j];
                    }
                    int deb = fin;

                    string fic;
                    // chargement de la réponse spectrale
                    fic = param.path + reponse_name + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Division par la réponse instrumentale : " + fic + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Divide by the instrumental response : " + fic + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    double[,] tmp = new double[1, 1];
                    // The response is read from param.path + reponse_name + FITS. A false return
                    // from ChargeSpectreFits stops the run, and NR is the number of response
                    // samples.
                    if (fileio.ChargeSpectreFits(fic, ref tmp) == false) return false;
                    int NR = tmp.Length / 2;

                    // Samples that divise_spectre2 cannot divide carry the marker -32000, which
                    // the two scans below use to find the valid stretch.
                    processing.divise_spectre2(profil_free_loc, deb, tmp, NR, flag_interpol);
                    // repérage du début des valeurs significatives - mis à zéro avant
                    for (j = 0; profil_free_loc[1, j] == -32000.0 && j < fin - 1; j++)
                    {
                    }
                    int k = 0;
                    int l;
                    int m;
                    // The first scan skips the leading markers and the second counts samples until
                    // the next marker or the second-to-last index. Example: 1000 samples with
                    // markers at 0..49 and 980..999 give shift_zero 50 and length 930.
                    for (l = j; profil_free_loc[1, l] != -32000.0 && l < fin - 1; l++) k++;
                    shift_zero = j;//start
                    nouvelle_longueur = k;//lenght
                    // copie de la partie significative
                    profil = new double[2, k];
                    // The composite is replaced by only the valid stretch. Its length then drives
                    // c2, the header size, and every loop over the final profile.
                    l = 0;
                    for (m = 0; m < k; m++)
                    {
                        profil[0, l] = profil_free_loc[0, m + j];
                        profil[1, l] = profil_free_loc[1, m + j];
                        l++;
                    }

                }
                // et je recopie la partie significative pour les spectres individuels
                double[,,] liste_free_new = new double[nbre, 2, liste_free.GetLength(2)];
                if (reponse_name.Length != 0)
                {
                    double[,] profil_free_loc;
                    // chargement de la réponse spectrale
                    string fic;
                    fic = param.path + reponse_name + Global.FITS;
                    double[,] tmp = new double[1, 1];
                    if (fileio.ChargeSpectreFits(fic, ref tmp) == false) return false;
                    int NR = tmp.Length / 2;
                    // division
                    for (int k = 0; k < nbre; k++)
                    {
                        int fin = liste_free.GetLength(2);
                        profil_free_loc = new double[2, fin];
                        for (i = 0; i < fin; i++)
                        {
                            profil_free_loc[0, i] = liste_free[k, 0, i];
                            profil_free_loc[1, i] = liste_free[k, 1, i];
                        }
                        int deb = fin;
                        // Each frame is divided by the same response file, loaded a second time.
                        processing.divise_spectre2(profil_free_loc, deb, tmp, NR, flag_interpol);

                        for (i = 0; i < fin; i++)
                        {
                            liste_free[k, 0, i] = profil_free_loc[0, i];
                            liste_free[k, 1, i] = profil_free_loc[1, i];
                        }
                    }

                    // The frames are cut with the composite's window, not with their own markers,
                    // so every frame keeps exactly nouvelle_longueur samples starting at
                    // shift_zero.
                    liste_free_new = new double[nbre, 2, nouvelle_longueur];
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < nouvelle_longueur; i++)
                        {
                            liste_free_new[k, 0, i] = liste_free[k, 0, i + shift_zero];
                            liste_free_new[k, 1, i] = liste_free[k, 1, i + shift_zero];
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < liste_free.GetLength(2); i++)
                        {
                            liste_free_new[k, 0, i] = liste_free[k, 0, i];
                            liste_free_new[k, 1, i] = liste_free[k, 1, i];
                        }
                    }
                }
                // All dates are moved by delta_heure hours before any time arithmetic. Example: -2
                // turns a 22:00 start into 20:00. The file tag, the Julian dates and the headers
                // all use the moved times.
                tdeb = tdeb.AddHours(delta_heure);
                tfin = tfin.AddHours(delta_heure);
                for (int k = 0; k < nbre; k++)
                {
                    liste_date[k] = liste_date[k].AddHours(delta_heure);
                }
                DateTime date7 = tfin;
                TimeSpan ts = date7.Subtract(tdeb);
                double hour = 0;
                double minute = 0;
                double second = 0;
                hour = ts.Hours;
                minute = ts.Minutes;
                second = ts.Seconds;
                // duration is the span from the first start to the last start plus the last
                // frame's exposure. Example: starts at 22:00:00 and 22:50:00 with 300 s frames
                // give 3000 + 300 = 3300 s.
                double duration = 3600.0 * hour + 60.0 * minute + second + exp_dark;
                string date_deb = tdeb.ToString("s");
                string[] liste_date_s = new string[nbre];
                for (int k = 0; k < nbre; k++)
                {
                    liste_date_s[k] = liste_date[k].ToString("s");
                }
                double[] jd = new double[nbre];

                string fx;
                string fx1 = tdeb.Year.ToString();

                string fx2 = tdeb.Month.ToString();
                if (tdeb.Month < 10) fx2 = "0" + fx2;
                string fx3 = tdeb.Day.ToString();
                if (tdeb.Day < 10) fx3 = "0" + fx3;
                double hh = tdeb.Hour;
                double mi = tdeb.Minute;
                double ss = tdeb.Second;
                // time1 is the fraction of the day at the start. Example: 22:15:00 gives 0.927083.
                // ToString(".000") makes ".927", and dropping the dot gives the tag "927".
                double time1 = (hh + mi / 60.0 + ss / 3600.0) / 24.0;
                string time_tag = time1.ToString(".000");
                time_tag = time_tag.Replace(".", "");
                // The output base name is "_" + object name lowercased without spaces + "_" +
                // year, two-digit month and day + "_" + day-fraction tag. With
                // flag_add_observer_name the trimmed observer name is appended after another
                // underscore.
                fx = "_" + nom_objet.Replace(" ", "").ToLower() + "_" + fx1 + fx2 + fx3 + "_" + time_tag;
                if (flag_add_observer_name)
                {
                    fx = fx + "_" + observateur.Trim();
                }
                Vhelio calcul = new Vhelio();
                // jour is the day of the month plus the start fraction plus half the duration in
                // days. date2jd turns it into the mid-exposure Julian day, and jd2date splits it
                // back into jj, mm and dd, used for fx_mid and compute_helio.
                double jour = tdeb.Day + time1 + ((duration / 2.0) / 86400.0);
                double jd_mid = calcul.date2jd(jour, tdeb.Month, tdeb.Year);
                double jj = 0.0;
                int mm = 0, dd = 0;
                calcul.jd2date(jd_mid, ref jj, ref mm, ref dd);
                double[] jj2 = new double[nbre];
                int[] mm2 = new int[nbre];
                int[] dd2 = new int[nbre];
                for (int k = 0; k < nbre; k++)
                {
                    hh = liste_date[k].Hour;
                    mi = liste_date[k].Minute;
                    ss = liste_date[k].Second;
                    time1 = (hh + mi / 60.0 + ss / 3600.0) / 24.0;
                    // Each frame's Julian date uses its own start plus half of exp_dark, which is
                    // the last frame's exposure, not the frame's own.
                    jour = liste_date[k].Day + time1 + (exp_dark / 2.0 / 86400.0);
                    double jd2 = calcul.date2jd(jour, liste_date[k].Month, liste_date[k].Year);
                    jd[k] = jd2;
                    jj2[k] = 0;
                    mm2[k] = 0; dd2[k] = 0;
                    calcul.jd2date(jd2, ref jj2[k], ref mm2[k], ref dd2[k]);
                }
                double outalt = 0.0;
                double airmass = 0.0;
                double[] alt_obj = new double[nbre];
                double[] airmass_obj = new double[nbre];


                // Automatic atmosphere mode looks up the object's coordinates, computes its
                // elevation for the mid-time and for each frame, then lets ComputeExtinction write
                // a transmission file named "atmo_" + objet without spaces.
                if (flag_atmo)
                {
                    Web www = new Web();
                    string RA_hh;
                    string RA_mm;
                    string RA_ss;
                    string DEC_dd;
                    string DEC_mm;
                    string DEC_ss;
                    string sp_type;
                    string mag_v;
                    RA_hh = "";
                    RA_mm = "";
                    RA_ss = "";

                    DEC_dd = "";
                    DEC_mm = "";
                    DEC_ss = "";
                    sp_type = "";
                    mag_v = "";
                    // When the lookup fails the user may accept the predefined coordinates
                    // instead. Answering No stops the run. The six coordinate strings are then
                    // parsed, and a bad string throws into the catch.
                    if (www.GetRaDec2(path, objet, ref RA_hh, ref RA_mm, ref RA_ss, ref DEC_dd, ref DEC_mm, ref DEC_ss, ref sp_type, ref mag_v) == false)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            string str = "Echec de requette sur Simbad. " + "\r\n";
                            str = str + "Voulez-vous utiliser les coordonnées équatoriales prédéfinies suivantes :" + "\r\n";
                            str = str + "AD = " + RA_H + " H " + RA_M + " M " + RA_S + " S " + "\r\n";
                            str = str + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";

                            DialogResult msg = MessageBox.Show(str, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (msg == DialogResult.No) return false;
                            else if (msg == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D;
                                DEC_mm = DEC_M;
                                DEC_ss = DEC_S;
                            }
                        }
                        else
                        {
                            string str = "Access to Simbad fail. " + "\r\n";
                            str = str + "Would you use the following predefined equatorial coordinates:" + "\r\n";
                            str = str + "RA = " + RA_H + " H " + RA_M + " M " + RA_S + " S " + "\r\n";
                            str = str + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";

                            DialogResult msg = MessageBox.Show(str, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (msg == DialogResult.No) return false;
                            else if (msg == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D;
                                DEC_mm = DEC_M;
                                DEC_ss = DEC_S;
                            }
                        }
                    }
                    else
                    {
                        // A lookup that succeeds but returns fewer than two characters for RA
                        // hours is treated as an unknown object.
                        if (RA_hh.Length < 2)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("Référence SIMBAD non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show("SIMBAD reference not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                    }


                    Vhelio zzz = new Vhelio();
                    int hh1 = int.Parse(RA_hh);
                    int mi1 = int.Parse(RA_mm);
                    double ss1 = double.Parse(RA_ss);
                    int ddd = int.Parse(DEC_dd);
                    int mmm = int.Parse(DEC_mm);
                    double sss = double.Parse(DEC_ss);
                    double signe;
                    // The sign of the declination is read from the first character of the degrees
                    // string, separately from int.Parse, so a string such as "-00" keeps its
                    // negative sign even though it parses to 0.
                    if (DEC_dd.Substring(0, 1) == "-") signe = -1.0; else signe = 1.0;

                    double ascd1 = zzz.dms2dd((double)1.0, hh1, mi1, ss1);
                    double decd1 = zzz.dms2dd(signe, ddd, mmm, sss);
                    double HJD;
                    double VOBS;
                    double VHOR;
                    double VLSR;
                    double GLON;
                    double GLAT;
                    double vv = 0.0;
                    VOBS = 0.0;
                    VHOR = 0.0;
                    VLSR = 0.0;
                    HJD = 0.0;
                    GLON = 0.0;
                    GLAT = 0.0;

                    // compute_helio is called at the sequence mid-time given by jj, mm and dd.
                    // Among its ref outputs, outalt receives the object's elevation.
                    zzz.compute_helio(jj, mm, dd,
                            ascd1, decd1, longitude, latitude, altitude,
                            ref vv, ref VOBS, ref VHOR, ref outalt,
                            ref VLSR, ref GLON, ref HJD, ref GLAT);
                    airmass = VLSR;

                    for (int k = 0; k < nbre; k++)
                    {
                        vv = 0.0;
                        VOBS = 0.0;
                        VHOR = 0.0;
                        VLSR = 0.0;
                        HJD = 0.0;
                        GLON = 0.0;
                        GLAT = 0.0;
                        // The per-frame call uses each frame's own date from jd2date and stores
                        // the elevation in alt_obj[k]. outalt is left holding the last frame's
                        // value after the loop.
                        zzz.compute_helio(jj2[k], mm2[k], dd2[k],
                            ascd1, decd1, longitude, latitude, altitude,
                            ref vv, ref VOBS, ref VHOR, ref outalt,
                            ref VLSR, ref GLON, ref HJD, ref GLAT);
                        airmass_obj[k] = VLSR;
                        alt_obj[k] = outalt;
                    }

                    txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Hauteur angulaire de l'objet : " + outalt.ToString("0.00") + "  degrés" + "\r\n";
                        txtOut.Text = txtOut.Text + "Masse d'air : " + airmass.ToString("0.0000") + "\r\n";
                        txtOut.Text = txtOut.Text + "Aerosol Optical Depth : " + AOD.ToString("0.000") + " " + "\r\n";
                        txtOut.Text = txtOut.Text + "La transmission atmosphérique est calculée " + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Object angular elevation : " + outalt.ToString("0.00") + "  degree" + "\r\n";
                        txtOut.Text = txtOut.Text + "Air mass : " + airmass.ToString("0.0000") + "\r\n";
                        txtOut.Text = txtOut.Text + "Aerosol Optical Depth : " + AOD.ToString("0.000") + " " + "\r\n";
                        txtOut.Text = txtOut.Text + "The atmospheric transmission is computed " + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    for (int k = 0; k < nbre; k++)
                    {
                        int kx = k + 1;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Spectre " + kx + "  -  Hauteur : " + alt_obj[k].ToString("0.00") + "  degrés  -  Masse d'air : " + airmass_obj[k].ToString("0.0000") + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Spectrum " + kx + "  -  Elevation : " + alt_obj[k].ToString("0.00") + "  degrés  -  Air mass : " + airmass_obj[k].ToString("0.0000") + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }

                    // ComputeExtinction gets the composite's first and last wavelengths, half of
                    // A1_free as the step, the site altitude, the last elevation computed, AOD,
                    // path, and the file name. Example: A1 0.5 gives a step of 0.25.
                    int hm = profil.Length / 2;
                    double lambda_min = profil[0, 0];
                    double lambda_max = profil[0, hm - 1];
                    double a4 = A1_free / 2.0; // pas dispersion
                    string fictmp = "atmo_" + objet;
                    fictmp = fictmp.Replace(" ", "");
                    if (ComputeExtinction(lambda_min, lambda_max, a4, altitude, outalt, AOD, path, fictmp) == false) return false;
                }

                else
                {
                    // Air-mass mode with a user transmission file computes the same mid-time and
                    // per-frame values. The file is raised to the air-mass power further down
                    // instead of being generated here.
                    if (flag_atmo2 && atmophere_name.Length != 0)
                    {
                        Web www = new Web();
                        string RA_hh;
                        string RA_mm;
                        string RA_ss;
                        string DEC_dd;
                        string DEC_mm;
                        string DEC_ss;
                        string sp_type;
                        string mag_v;
                        RA_hh = "";
                        RA_mm = "";
                        RA_ss = "";

                        DEC_dd = "";
                        DEC_mm = "";
                        DEC_ss = "";
                        sp_type = "";
                        mag_v = "";
                        if (www.GetRaDec2(path, objet, ref RA_hh, ref RA_mm, ref RA_ss, ref DEC_dd, ref DEC_mm, ref DEC_ss, ref sp_type, ref mag_v) == false)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                string str = "Echec de requette sur Simbad. " + "\r\n";
                                str = str + "Voulez-vous utiliser les coordonnées équatoriales prédéfinies suivantes :" + "\r\n";
                                str = str + "AD = " + RA_H + " H " + RA_M + " M " + RA_S + " S " + "\r\n";
                                str = str + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";

                                DialogResult msg = MessageBox.Show(str, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (msg == DialogResult.No) return false;
                                else if (msg == DialogResult.Yes)
                                {
                                    RA_hh = RA_H;
                                    RA_mm = RA_M;
                                    RA_ss = RA_S;
                                    DEC_dd = DEC_D;
                                    DEC_mm = DEC_M;
                                    DEC_ss = DEC_S;
                                }
                            }
                            else
                            {
                                string str = "Access to Simbad fail. " + "\r\n";
                                str = str + "Would you use the following predefined equatorial coordinates:" + "\r\n";
                                str = str + "RA = " + RA_H + " H " + RA_M + " M " + RA_S + " S " + "\r\n";
                                str = str + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";

                                DialogResult msg = MessageBox.Show(str, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (msg == DialogResult.No) return false;
                                else if (msg == DialogResult.Yes)
                                {
                                    RA_hh = RA_H;
                                    RA_mm = RA_M;
                                    RA_ss = RA_S;
                                    DEC_dd = DEC_D;
                                    DEC_mm = DEC_M;
                                    DEC_ss = DEC_S;
                                }
                            }
                        }
                        else
                        {
                            if (RA_hh.Length < 2)
                            {
                                if (Global.LANGUE == "FR")
                                {
                                    MessageBox.Show("Référence SIMBAD non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show("SIMBAD reference not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                return false;
                            }
                        }


                        Vhelio zzz = new Vhelio();
                        int hh1 = int.Parse(RA_hh);
                        int mi1 = int.Parse(RA_mm);
                        double ss1 = double.Parse(RA_ss);
                        int ddd = int.Parse(DEC_dd);
                        int mmm = int.Parse(DEC_mm);
                        double sss = double.Parse(DEC_ss);
                        double signe;
                        if (DEC_dd.Substring(0, 1) == "-") signe = -1.0; else signe = 1.0;

                        double ascd1 = zzz.dms2dd((double)1.0, hh1, mi1, ss1);
                        double decd1 = zzz.dms2dd(signe, ddd, mmm, sss);
                        double HJD;
                        double VOBS;
                        double VHOR;
                        double VLSR;
                        double GLON;
                        double GLAT;
                        double vv = 0.0;
                        VOBS = 0.0;
                        VHOR = 0.0;
                        VLSR = 0.0;
                        HJD = 0.0;
                        GLON = 0.0;
                        GLAT = 0.0;

                        zzz.compute_helio(jj, mm, dd,
                                ascd1, decd1, longitude, latitude, altitude,
                                ref vv, ref VOBS, ref VHOR, ref outalt,
                                ref VLSR, ref GLON, ref HJD, ref GLAT);
                        airmass = VLSR;

                        for (int k = 0; k < nbre; k++)
                        {
                            vv = 0.0;
                            VOBS = 0.0;
                            VHOR = 0.0;
                            VLSR = 0.0;
                            HJD = 0.0;
                            GLON = 0.0;
                            GLAT = 0.0;
                            zzz.compute_helio(jj2[k], mm2[k], dd2[k],
                                ascd1, decd1, longitude, latitude, altitude,
                                ref vv, ref VOBS, ref VHOR, ref outalt,
                                ref VLSR, ref GLON, ref HJD, ref GLAT);
                            airmass_obj[k] = VLSR;
                            alt_obj[k] = outalt;
                        }

                        txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Hauteur angulaire moyenne de l'objet : " + outalt.ToString("0.00") + "  degrés" + "\r\n";
                            txtOut.Text = txtOut.Text + "Masse d'air moyenne : " + airmass.ToString("0.0000") + "\r\n";
                            txtOut.Text = txtOut.Text + "La transmission atmosphérique est ajustée " + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Mean object angular elevation : " + outalt.ToString("0.00") + "  degree" + "\r\n";
                            txtOut.Text = txtOut.Text + "Mean Air mass : " + airmass.ToString("0.0000") + "\r\n";
                            txtOut.Text = txtOut.Text + "The atmospheric transmission is adjusted " + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        for (int k = 0; k < nbre; k++)
                        {
                            int kx = k + 1;
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Spectre " + kx + "  -  Hauteur : " + alt_obj[k].ToString("0.00") + "  degrés  -  Masse d'air : " + airmass_obj[k].ToString("0.0000") + "\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "Spectrum " + kx + "  -  Elevation : " + alt_obj[k].ToString("0.00") + "  degrés  -  Air mass : " + airmass_obj[k].ToString("0.0000") + "\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }


                    }
                }
                // je vire la zone "morte" du début 
                if ((atmophere_name.Length != 0) || flag_atmo)
                {
                    // détection des X=-32000 pour voir l'extrémité gaucge du spectre vraiment valide
                    int fin = profil.Length / 2;
                    // A working copy of the composite is divided by the transmission, then scanned
                    // for valid samples in the same way as the response step.
                    profil_free = new double[2, fin];
                    int j;
                    for (j = 0; j < fin; j++)
                    {
                        profil_free[0, j] = profil[0, j];
                        profil_free[1, j] = profil[1, j];
                    }
                    int deb = fin;

                    string fic;
                    // chargement de la transmission atmosphérique
                    if (flag_atmo)
                    {
                        // In automatic mode the file is the one ComputeExtinction just wrote under
                        // param.path, with spaces removed from the whole path. Otherwise it is
                        // param.path + atmophere_name.
                        fic = param.path + "atmo_" + objet + Global.FITS;
                        fic = fic.Replace(" ", "");
                    }
                    else
                    {
                        fic = param.path + atmophere_name + Global.FITS;
                    }

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Division par la transmission atmosphérique : " + fic + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Divide by atmospheric transmission : " + fic + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    double[,] tmp = new double[1, 1];
                    if (fileio.ChargeSpectreFits(fic, ref tmp) == false) return false;

                    int NR = tmp.Length / 2;

                    if (atmophere_name.Length != 0)
                    {
                        if (flag_atmo2)
                        {
                            // In air-mass mode each transmission sample is raised to the power
                            // airmass before the division. Example: 0.8 at air mass 2 becomes
                            // 0.64, which deepens the correction.
                            for (int il = 0; il < NR; il++) tmp[1, il] = System.Math.Pow(tmp[1, il], airmass);
                        }
                    }

                    // The leading and trailing -32000 markers left by divise_spectre are cut off
                    // below in the same way as after the response division.
                    processing.divise_spectre(profil_free, deb, tmp, NR, flag_interpol);
                    // repérage du début des valeurs significatives - mis à zéro avant
                    for (j = 0; profil_free[1, j] == -32000.0 && j < fin - 1; j++)
                    {
                    }
                    int k = 0;

                    int l;
                    int m;

                    for (l = j; profil_free[1, l] != -32000.0 && l < fin - 1; l++) k++;
                    // copie de la partie significative
                    profil = new double[2, k];
                    l = 0;
                    for (m = 0; m < k; m++)
                    {
                        profil[0, l] = profil_free[0, m + j];
                        profil[1, l] = profil_free[1, m + j];
                        l++;
                    }
                    if ((flag_atmo))
                    {
                        // atmophere_name now names the generated file. The next block and the XML
                        // and log reports then refer to it.
                        atmophere_name = "atmo_" + objet;
                        atmophere_name = atmophere_name.Replace(" ", "");
                    }
                }
                // je recopie la partie significative pour les spectres individuels
                if ((atmophere_name.Length != 0) || flag_atmo)
                {
                    // The frames are divided frame by frame: the generated file as is in automatic
                    // mode, the user file raised to the frame's own airmass_obj[k] in air-mass
                    // mode, otherwise the user file as is. Unlike the composite, the frames are
                    // not trimmed afterwards.
                    double[,] tmp5 = new double[1, 1];
                    string fic;
                    if (flag_atmo)
                    {
                        fic = param.path + "atmo_" + objet + Global.FITS;
                        fic = fic.Replace(" ", "");
                    }
                    else
                    {
                        fic = param.path + atmophere_name + Global.FITS;
                    }
                    if (fileio.ChargeSpectreFits(fic, ref tmp5) == false) return false;

                    int NR = tmp5.Length / 2;
                    // profil_5 is the per-frame transmission, refilled for each frame from tmp5 so
                    // that one frame's power never carries over to the next.
                    double[,] profil_5 = new double[2, NR];
                    for (int k = 0; k < nbre; k++)
                    {
                        int fin = liste_free_new.GetLength(2);
                        double[,] profil_free_loc_3 = new double[2, fin];
                        for (i = 0; i < fin; i++)
                        {
                            profil_free_loc_3[0, i] = liste_free_new[k, 0, i];
                            profil_free_loc_3[1, i] = liste_free_new[k, 1, i];
                        }
                        int deb = fin;

                        if (flag_atmo)
                        {

                            for (int kx = 0; kx < NR; kx++)
                            {
                                profil_5[0, kx] = tmp5[0, kx];
                                profil_5[1, kx] = tmp5[1, kx];
                            }
                            processing.divise_spectre(profil_free_loc_3, deb, profil_5, NR, flag_interpol);
                        }
                        else
                        {
                            if ((flag_atmo2) && (atmophere_name.Length != 0))
                            {
                                for (int l = 0; l < NR; l++)
                                {
                                    profil_5[0, l] = tmp5[0, l];
                                    profil_5[1, l] = System.Math.Pow(tmp5[1, l], airmass_obj[k]);
                                }
                                processing.divise_spectre(profil_free_loc_3, deb, profil_5, NR, flag_interpol);
                            }
                            else
                            {
                                if ((flag_atmo2 == false) && (atmophere_name.Length != 0))
                                {
                                    processing.divise_spectre(profil_free_loc_3, deb, tmp5, NR, flag_interpol);
                                }
                            }
                        }

                        for (i = 0; i < fin; i++)
                        {
                            liste_free_new[k, 0, i] = profil_free_loc_3[0, i];
                            liste_free_new[k, 1, i] = profil_free_loc_3[1, i];
                        }
                    }
                }
                ////////////////////////////////////////////////

                // binning 
                int longueur1 = liste_free_new.GetLength(2);
                // binning_spectre replaces the composite through ref. A factor of 1 leaves every
                // profile unchanged.
                if (binning != 1)
                {
                    processing.binning_spectre(ref profil, binning);
                }
                if (binning != 1)
                {
                    // Each frame is copied into a two-row array, binned through ref, and copied
                    // back over longueur1 columns.
                    longueur1 = liste_free_new.GetLength(2);
                    double[,] profil_x = new double[2, longueur1];
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < longueur1; i++)
                        {
                            profil_x[0, i] = liste_free_new[k, 0, i];
                            profil_x[1, i] = liste_free_new[k, 1, i];
                        }
                        processing.binning_spectre(ref profil_x, binning);
                        for (i = 0; i < longueur1; i++)
                        {
                            liste_free_new[k, 0, i] = profil_x[0, i];
                            liste_free_new[k, 1, i] = profil_x[1, i];
                        }
                    }
                }
                // echelle
                double[] echelle = new double[nbre];
                // normalisation
                if ((param.lambda1 == 0) && (param.lambda2 == 0))
                {
                    // When both normalisation bounds are zero, nothing is normalised. Only a
                    // warning is written, echelle keeps its zeros for @phot.dat, and the final sum
                    // below is not divided by the weight total.
                    txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Attention : les profils spectraux ne sont pas normalisés." + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Warning : The spectral profiles are not normalized." + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    // calcul du facteur d'échelle sur le profil composite (prioritaire)
                    if (param.lambda2 < param.lambda1)
                    {
                        // The bounds are swapped so that lambda1 is at most lambda2. The swapped
                        // values are also what the XML and log report.
                        double lambda0 = param.lambda1;
                        param.lambda1 = param.lambda2;
                        param.lambda2 = lambda0;
                    }

                    bool range_ok;
                    double echelle0 = 0.0;
                    // normalise_spectre scales the composite over [lambda1, lambda2] and returns
                    // its factor through echelle0. When it returns false, the composite is scaled
                    // to its maximum instead, and range_ok then sends every frame the same way.
                    range_ok = processing.normalise_spectre(profil, param.lambda1, param.lambda2, ref echelle0);
                    if (range_ok == false)
                    {
                        // au pire on normalise au max
                        processing.normalise_spectre_to_max(profil, ref echelle0);
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Domaine spectral de normalisation : [" + param.lambda1 + "  -  " + param.lambda2 + "]" + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Normalization spectral range : [" + param.lambda1 + "  -  " + param.lambda2 + "]" + "\r\n";
                        }
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Valeur de normalisation (profil final) : " + echelle0.ToString("0.0") + "\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Normalization value (final profile) : " + echelle0.ToString("0.0") + "\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }
                    // normalisation individuelle

                    double echelle_x = echelle0;
                    // echelle_x starts from the composite's factor and receives each frame's own
                    // factor. That factor goes into echelle[k] and then into @phot.dat with the
                    // frame's Julian date.
                    for (int k = 0; k < nbre; k++)
                    {
                        double[,] profil_x = new double[2, longueur1];
                        for (i = 0; i < longueur1; i++)
                        {
                            profil_x[0, i] = liste_free_new[k, 0, i];
                            profil_x[1, i] = liste_free_new[k, 1, i];
                        }
                        if (range_ok)
                        {
                            processing.normalise_spectre(profil_x, param.lambda1, param.lambda2, ref echelle_x);
                            int kx = k + 1;
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text + "Valeur de normalisation (profil individuel " + kx + ") : " + echelle_x.ToString("0.0") + "\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text + "Normalization value (individulal profile #" + kx + ") : " + echelle_x.ToString("0.0") + "\r\n";
                            }
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        else
                        {
                            processing.normalise_spectre_to_max(profil_x, ref echelle_x);
                        }
                        echelle[k] = echelle_x;
                    }
                    Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        }
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                    }
                }
                ////////////////////////////////

                // recentrage théorique en longueur d'onde
                if (flag_reseau == 5) // recentrage théorique
                {
                    // Codes 5 and 6 crop the composite to fixed wavelength windows, 4430..7850 and
                    // 5680..6705. The frames are not cropped.
                    processing.crop_spectre(ref profil, 4430.0, 7850.0);
                }
                else if (flag_reseau == 6) // recentrage théorique
                {
                    processing.crop_spectre(ref profil, 5680.0, 6705.0);
                }
                // c2, the final composite length, sets the header's NAXIS1 and the float buffer
                // size. The per-frame loops below also read c2 columns from liste_free_new.
                int c2 = profil.Length / 2;

                // sauvegarde fichier 2D      

                FITS entete = new FITS();
                // The header describes a 1D float spectrum with a linear wavelength axis. crval1
                // is the first wavelength and cdelt1 the gap between the first two samples, so the
                // sampling must be uniform.
                entete.bitpix = -32;
                entete.naxis = 1;
                entete.naxis1 = c2;
                entete.naxis2 = 0;
                // Example: samples at 4000.0 and 4000.5 give CRVAL1 4000.0 and CDELT1 0.5, with
                // CRPIX1 set to 1 below.
                entete.crval1 = profil[0, 0];
                entete.cdelt1 = profil[0, 1] - profil[0, 0];
                entete.objname = nom_objet;
                entete.date_obs = date_deb;
                entete.exptime = duration;
                entete.bss_inst = instrument;
                entete.bss_site = site;
                entete.observer = observateur;
                entete.longitude = longitude;
                entete.latitude = latitude;
                entete.altitude = altitude;
                // RP is rounded for the header. A nonzero RP also overwrites the caller's
                // resolution_power string, while zero keeps the caller's string as the typical
                // resolution.
                entete.resolution = System.Math.Round(RP);
                if (RP != 0)
                {
                    double tmp1;
                    tmp1 = System.Math.Round(RP);
                    entete.bss_typical_resolution = tmp1.ToString();
                    resolution_power = tmp1.ToString();
                }
                else
                {
                    entete.bss_typical_resolution = resolution_power;
                }
                entete.bss_resolution = "";
                entete.bss_wave_resolution = "";
                entete.cunit1 = "Angstrom";
                entete.ctype1 = "Wavelength";
                entete.bunit = "";
                entete.btype = "";
                entete.o_cal = "";
                entete.s_cal = "";
                entete.q_cal = 0;
                entete.origin = "";
                entete.crpix1 = 1;
                entete.bss_vhel = 0;
                entete.bss_cosm = "Removed";
                entete.bss_tell = "None";
                entete.bss_norm = "None";
                entete.version = Global.VERSION;
                entete.bss_ord = "";
                entete.comment1 = "Generated by ISIS software";
                entete.comment2 = "";
                entete.objra = "";
                entete.objdec = "";
                entete.objbmag = 0;
                entete.objvmag = 0;
                entete.sptype = "";
                entete.objrv = 0.0;
                // jd_mid and the first frame's start are rounded to four decimals. jd_hel stays 0
                // unless the radial-velocity block sets it.
                entete.jd_mid = System.Math.Round(jd_mid, 4);
                entete.jd_obs = System.Math.Round(calcul.date2jd(liste_date[0]), 4);
                entete.jd_hel = 0.0;  // HJD initialisé ailleurs
                entete.exptime2 = exptimeTotal;
                double vhel_total = 0.0;
                double[] jd_hel;
                jd_hel = new double[nbre];

                if (flag_RV)
                {
                    // Interraction avec Simbad
                    Web www = new Web();
                    // The radial-velocity correction needs the object's coordinates. The lookup
                    // and the fallback to the predefined coordinates work as in the atmosphere
                    // block, including the No answer that stops the run.
                    string RA_hh;
                    string RA_mm;
                    string RA_ss;
                    string DEC_dd;
                    string DEC_mm;
                    string DEC_ss;
                    string sp_type;
                    string mag_v;
                    RA_hh = "";
                    RA_mm = "";
                    RA_ss = "";

                    DEC_dd = "";
                    DEC_mm = "";
                    DEC_ss = "";
                    sp_type = "";
                    mag_v = "";
                    if (www.GetRaDec2(path, objet, ref RA_hh, ref RA_mm, ref RA_ss, ref DEC_dd, ref DEC_mm, ref DEC_ss, ref sp_type, ref mag_v) == false)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            string str = "Echec de requette sur Simbad. " + "\r\n";
                            str = str + "Voulez-vous utiliser les coordonnées équatoriales prédéfinies suivantes :" + "\r\n";
                            str = str + "AD = " + RA_H + " H " + RA_M + " M " + RA_S + " S " + "\r\n";
                            str = str + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";

                            DialogResult msg = MessageBox.Show(str, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (msg == DialogResult.No) return false;
                            else if (msg == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D;
                                DEC_mm = DEC_M;
                                DEC_ss = DEC_S;
                            }
                        }
                        else
                        {
                            string str = "Access to Simbad fail. " + "\r\n";
                            str = str + "Would you use the following predefined equatorial coordinates:" + "\r\n";
                            str = str + "RA = " + RA_H + " H " + RA_M + " M " + RA_S + " S " + "\r\n";
                            str = str + "DEC = " + DEC_D + " D " + DEC_M + " M " + DEC_S + " S";

                            DialogResult msg = MessageBox.Show(str, Global.APPLICATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (msg == DialogResult.No) return false;
                            else if (msg == DialogResult.Yes)
                            {
                                RA_hh = RA_H;
                                RA_mm = RA_M;
                                RA_ss = RA_S;
                                DEC_dd = DEC_D;
                                DEC_mm = DEC_M;
                                DEC_ss = DEC_S;
                            }
                        }
                    }
                    else
                    {
                        if (RA_hh.Length < 2)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                MessageBox.Show("Référence SIMBAD non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show("SIMBAD reference not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                    }


                    Vhelio calcul0 = new Vhelio();
                    int hh1 = int.Parse(RA_hh);
                    int mi1 = int.Parse(RA_mm);
                    double ss1 = double.Parse(RA_ss);
                    int ddd = int.Parse(DEC_dd);
                    int mmm = int.Parse(DEC_mm);
                    double sss = double.Parse(DEC_ss);
                    double signe;
                    if (DEC_dd.Substring(0, 1) == "-") signe = -1.0; else signe = 1.0;

                    double ascd1 = calcul0.dms2dd((double)1.0, hh1, mi1, ss1);
                    double decd1 = calcul0.dms2dd(signe, ddd, mmm, sss);
                    double HJD;
                    double VHELIO;
                    double VOBS;
                    double VHOR;
                    double VLSR;
                    double GLON;
                    double GLAT;
                    double vv = 0.0;
                    VOBS = 0.0;
                    VHOR = 0.0;
                    VLSR = 0.0;
                    HJD = 0.0;
                    VHELIO = 0.0;
                    GLON = 0.0;
                    GLAT = 0.0;
                    double alt_obj2 = 0.0;

                    // The mid-time call fills HJD, stored as the header's heliocentric Julian day,
                    // and vv, the velocity correction.
                    calcul0.compute_helio(jj, mm, dd,
                            ascd1, decd1, longitude, latitude, altitude,
                            ref vv, ref VOBS, ref VHOR, ref alt_obj2,
                            ref VLSR, ref GLON, ref HJD, ref GLAT);
                    VHELIO = vv;
                    entete.jd_hel = System.Math.Round(HJD, 4);


                    for (int k = 0; k < nbre; k++)
                    {
                        // Each frame's heliocentric date is computed at its own mid-exposure.
                        // Example: a 22:00:00 start with 300 s gives 22:02:30. After the loop
                        // VHELIO holds the last frame's velocity, and that value is applied to all
                        // spectra.
                        DateTime date_i = liste_date[k].AddHours(texp[k] / 2.0 / 3600.0);
                        double fjd_mid1 = System.Math.Round(calcul.date2jd(date_i), 4);
                        double jj3 = 0.0;
                        int mm4 = 0;
                        int dd5 = 0;

                        calcul.jd2date(fjd_mid1, ref jj3, ref mm4, ref dd5);
                        calcul0.compute_helio(jj3, mm4, dd5,
                           ascd1, decd1, longitude, latitude, altitude,
                            ref vv, ref VOBS, ref VHOR, ref alt_obj2,
                            ref VLSR, ref GLON, ref HJD, ref GLAT);
                        jd_hel[k] = HJD;
                        VHELIO = vv;
                    }

                    txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Vitesse héliocentrique : " + VHELIO.ToString("0.000") + "  km/s" + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Radial velocity : " + VHELIO.ToString("0.000") + "  km/s" + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // profil
                    double[,] profil2;
                    // The composite is turned into [sample, 2] because TranslateSpectre2 takes
                    // that layout. tableau is an int array of c2 entries handed to the routine.
                    profil2 = new double[c2, 2];
                    for (i = 0; i < c2; i++)
                    {
                        profil2[i, 0] = profil[0, i];
                        profil2[i, 1] = profil[1, i];
                    }
                    // décalage spectral pour le premier spectre

                    Processing vobs = new Processing();
                    int[] tableau;
                    tableau = new int[c2];
                    // The velocity shift is applied to the composite and then, with the same
                    // value, to every frame, so all profiles stay on one wavelength scale.
                    vobs.TranslateSpectre2(profil2, tableau, VHELIO);
                    for (i = 0; i < c2; i++)
                    {
                        profil[0, i] = profil2[i, 0];
                        profil[1, i] = profil2[i, 1];
                    }

                    // décalage spectral des profils individuels
                    for (int k = 0; k < nbre; k++)
                    {
                        for (int i2 = 0; i2 < c2; i2++)
                        {
                            profil2[i2, 0] = liste_free_new[k, 0, i2];
                            profil2[i2, 1] = liste_free_new[k, 1, i2];
                        }
                        vobs.TranslateSpectre2(profil2, tableau, VHELIO);
                        for (int i2 = 0; i2 < c2; i2++)
                        {
                            liste_free_new[k, 0, i2] = profil2[i2, 0];
                            liste_free_new[k, 1, i2] = profil2[i2, 1];
                        }
                    }
                    // vobs
                    vhel_total = VHELIO;
                    // The correction is stored rounded to 3 decimals in the header and is also
                    // reported in the log.
                    entete.bss_vhel = System.Math.Round(vhel_total, 3);
                }


                txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                //********
                // Je viens déclarer ici le calcul des paramètres photométriques b et v

                if ((camera_model == 1) || (camera_model == 4) || (camera_model == 5))
                {
                    // For camera models 1, 4 and 5, b and v intensities are measured on each frame
                    // in the windows 4200..4240 and 6700..6740.
                    double[] intensite_b;
                    intensite_b = new double[nbre];
                    double[] intensite_v;
                    intensite_v = new double[nbre];
                    int fin = liste_free_new.GetLength(2);
                    double[,] profil1_2;
                    profil1_2 = new double[2, fin];
                    double somme_b = 0.0;
                    double somme_v = 0.0;
                    for (int k = 0; k < nbre; k++)
                    {
                        for (i = 0; i < fin; i++)
                        {
                            profil1_2[0, i] = liste_free_new[k, 0, i];
                            profil1_2[1, i] = liste_free_new[k, 1, i];
                        }
                        double b1;
                        b1 = 0;
                        bool boolresult;
                        boolresult = processing.get_spectre_intensite(profil1_2, 4200.0, 4240.0, ref b1);
                        // If either window fails, the loop stops at that frame. The remaining
                        // entries stay zero, and the mean below still divides by nbre. Example:
                        // 1.2 and 1.4 over two frames give a mean of 1.3.
                        if (boolresult == false) break;
                        somme_b = somme_b + b1;
                        intensite_b[k] = b1;
                        double v1;
                        v1 = 0;
                        if (processing.get_spectre_intensite(profil1_2, 6700.0, 6740.0, ref v1) == false) break;
                        somme_v = somme_v + v1;
                        intensite_v[k] = v1;
                        int kx = k + 1;
                        if (Global.LANGUE == "FR")
                        {
                            txtOut.Text = txtOut.Text + "Spectre " + kx + "    Intensité ( b ) - ( v ) = ( " + b1.ToString("0.000") + " ) - ( " + v1.ToString("0.000") + " )\r\n";
                        }
                        else
                        {
                            txtOut.Text = txtOut.Text + "Spectrum #" + kx + "   ( b ) - ( v ) intensity = ( " + b1.ToString("0.000") + " ) - ( " + v1.ToString("0.000") + " )\r\n";
                        }
                    }

                    // valeurs moyennes
                    somme_b = somme_b / nbre;
                    somme_v = somme_v / nbre;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Intensité ( b ) - ( v ) moyenne = ( " + somme_b.ToString("0.000") + " ) - ( " + somme_v.ToString("0.000") + " )\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "( b ) - ( v ) mean intensity = ( " + somme_b.ToString("0.000") + " ) - ( " + somme_v.ToString("0.000") + " )\r\n";
                    }
                    // valeurs médianes
                    somme_b = processing.hmedian(ref intensite_b);
                    // hmedian receives the arrays by ref, so their order may change. The arrays
                    // are not used afterwards.
                    somme_v = processing.hmedian(ref intensite_v);
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Intensité ( b ) - ( v ) médiane = ( " + somme_b.ToString("0.000") + " ) - ( " + somme_v.ToString("0.000") + " )\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "( b ) - ( v ) median intensity = ( " + somme_b.ToString("0.000") + " ) - ( " + somme_v.ToString("0.000") + " )\r\n";
                    }
                    txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                //////////


                // sauvegarde des profils individuels pour EA 
                float[] val;
                val = new float[c2];
                // Each processed frame is written as "@pro<k>.dat" with all its columns. The FITS
                // copy is written in the next loop.
                for (int k = 0; k < nbre; k++)
                {
                    int kx = k + 1;
                    fic_ima = param.path + "@pro" + kx + ".dat";
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Ecriture du profil DAT individuel traité : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Write individual DAT processed profile : " + fic_ima + "\r\n";
                    }
                    int fin = liste_free_new.GetLength(2);
                    double[,] profil1_3;
                    profil1_3 = new double[2, fin];
                    for (i = 0; i < fin; i++)
                    {
                        profil1_3[0, i] = liste_free_new[k, 0, i];
                        profil1_3[1, i] = liste_free_new[k, 1, i];
                    }
                    fileio.SauveSpectre(fic_ima, profil1_3);
                }

                // @phot.dat receives one line per frame: the frame's Julian date, three spaces,
                // and its normalisation factor.
                string fi = param.path + "@phot.dat";
                StreamWriter d2bis;
                d2bis = new StreamWriter(fi);
                for (int k = 0; k < nbre; k++)
                {
                    for (int ki = 0; ki < c2; ki++)
                    {
                        // Only the intensity row is written to the FITS file. The wavelength axis
                        // comes from the composite's header, so every frame must share the
                        // composite's sampling.
                        val[ki] = (float)liste_free_new[k, 1, ki];
                    }

                    int kx = k + 1;
                    fic_ima = param.path + "@pro" + kx + Global.FITS;
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Ecriture du profil FITS individuel traité : " + fic_ima + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Write individual FITS processed profile : " + fic_ima + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // The composite's header fields are saved in a1..a6 and replaced by the
                    // frame's date, exposure, Julian dates and HJD for the write. They are then
                    // restored, so the final profile keeps the sequence-wide values.
                    string a1 = entete.date_obs;
                    double a2 = entete.exptime;
                    double a3 = entete.jd_obs;
                    double a4 = entete.jd_mid;
                    double a5 = entete.jd_hel;
                    string a6 = entete.exptime2;
                    entete.date_obs = liste_date_s[k];
                    entete.exptime = texp[k];
                    entete.exptime2 = texp[k] + " s";
                    DateTime date = liste_date[k].AddHours(texp[k] / 2.0 / 3600.0);
                    // The frame's start and its mid-exposure, start plus half its own exposure,
                    // are both converted to Julian days rounded to four decimals.
                    entete.jd_obs = System.Math.Round(calcul.date2jd(liste_date[k]), 4);
                    entete.jd_mid = System.Math.Round(calcul.date2jd(date), 4);
                    entete.jd_hel = System.Math.Round(jd_hel[k], 4);
                    fileio.writeFits_Bess(fic_ima, val, entete);
                    entete.date_obs = a1;
                    entete.exptime = a2;
                    entete.jd_obs = a3;
                    entete.jd_mid = a4;
                    entete.jd_hel = a5;
                    entete.exptime2 = a6;
                    string strng = jd[k] + "   " + echelle[k];
                    d2bis.WriteLine(strng);

                }
                d2bis.Flush();
                d2bis.Close();

                // recentrage des spectres individuels
                if (flag_recentrer)
                {
                    // Wavelength registration aligns every "@pro<k>" file with the first one and
                    // rewrites the files in place.
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Recentrage des spectres individuels de la séquence... " + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Registration of individual spectra... " + "\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // copie de la référence pour le recentrage
                    fic_ima = path + "@pro1" + Global.FITS;
                    int profil_fix = 0;
                    // Frame 1 is copied to "@@pro1" as a fixed reference, so that rewriting
                    // "@pro1" during registration cannot move the reference.
                    if (fileio.ChargeSpectreFits(fic_ima, ref profil_fix) != 0) return false;
                    fic_ima = path + "@@pro1" + Global.FITS;
                    fileio.SauveSpectreFits(fic_ima, profil_fix);
                    // nouvelle méthode beaucoup plus rapide avec conservation du recentrage dans l'image
                    // de synthèse 
                    if (register_lambda2 < register_lambda1)
                    {
                        // The registration bounds are swapped so that lambda1 is at most lambda2.
                        double lambda0 = register_lambda2;
                        register_lambda2 = register_lambda1;
                        register_lambda1 = lambda0;
                    }
                    Processing2 p2 = new Processing2();
                    string basename = "@pro";
                    double lam1 = profil[0, 0];
                    double lam2 = profil[0, c2 - 1];
                    // The user bounds are used only when both are nonzero and lie strictly inside
                    // the composite's range. Otherwise the central 76 percent of the range is
                    // used. Example: 4000..7000 gives rr 360 and a window of 4360..6640.
                    if ((register_lambda1 != 0) && (register_lambda2 != 0) &&
                        (register_lambda1 > lam1) && (register_lambda2 < lam2))
                    {
                        lam1 = register_lambda1;
                        lam2 = register_lambda2;
                    }
                    else
                    {
                        double ll = lam2 - lam1;
                        double rr = 0.12 * ll;
                        lam1 = lam1 + rr;
                        lam2 = lam2 - rr;
                    }
                    // l_register_bis reads the "@pro" files against "@@pro1" over lam1..lam2 and
                    // writes back under the same base name, with reponse_name passed along.
                    p2.l_register_bis(path,
                                basename,
                                "@@pro1",
                                basename,
                                nbre,
                                lam1,
                                lam2,
                                reponse_name, txtOut);
                }
                // lecture des profils individuels (éventuellement recentrés)
                for (int k = 0; k < nbre; k++)
                {
                    int kx = k + 1;
                    fic_ima = param.path + "@pro" + kx + Global.FITS;
                    // Each possibly registered "@pro<k>" file is loaded into profil, which
                    // replaces the composite array. Its intensity row goes into row k of
                    // liste_free_new.
                    if (fileio.ChargeSpectreFits(fic_ima, ref profil) == false) return false;
                    for (i = 0; i < c2; i++)
                    {
                        liste_free_new[k, 1, i] = profil[1, i];
                    }
                }
                // sommation avec poids individuels
                double somme2 = 0.0;
                // somme2 is the total of the frame weights, all 1.0 in plain summation.
                for (int k = 0; k < nbre; k++)
                {
                    somme2 = somme2 + poids[k];
                }
                for (i = 0; i < c2; i++)
                {
                    profil[1, i] = 0;
                }
                for (int k = 0; k < nbre; k++)
                {
                    for (i = 0; i < c2; i++)
                    {
                        // The final composite is the weighted sum of the frame intensities over c2
                        // samples. Example: weights 1 and 1 with values 0.9 and 1.1 give 2.0.
                        profil[1, i] = profil[1, i] + liste_free_new[k, 1, i] * poids[k];
                    }
                }
                // pas de division par le nbre de spectres!
                if ((param.lambda1 != 0) || (param.lambda2 != 0))
                {
                    // The division by the weight total happens only when a normalisation range is
                    // set. Example: 2.0 divided by 2 gives 1.0. Without a range the sum stays as
                    // it is.
                    for (i = 0; i < c2; i++) profil[1, i] = profil[1, i] / somme2;
                }
                // normalisation
                if ((param.lambda1 != 0) || (param.lambda2 != 0))
                {
                    double echelle2 = 0.0;
                    // The summed composite is normalised again over the same range, or to its
                    // maximum when the range does not fit.
                    if (processing.normalise_spectre(profil, param.lambda1, param.lambda2, ref echelle2) == false)
                    {
                        // au pire on normalise au max
                        processing.normalise_spectre_to_max(profil, ref echelle2);
                    }
                }
                txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                for (i = 0; i < c2; i++)
                {
                    val[i] = (float)profil[1, i];
                }
                // sauvegarde standard
                fic_ima = param.path + fx + Global.FITS;
                // The final profile is written as param.path + fx + FITS with the composite
                // header, and as fx + ".dat". nom_out returns fx to the caller.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecriture du profil final : " + fic_ima + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Write final profile : " + fic_ima + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                fileio.writeFits_Bess(fic_ima, val, entete);
                nom_out = fx;
                fic_ima = param.path + fx + ".dat";
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecriture du profil final : " + fic_ima + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Write final profile : " + fic_ima + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                fileio.SauveSpectre(fic_ima, profil);

                // pour TeleObs
                if (!del_tempo_file)
                {
                    // The "@plot.dat" copy is written only when temporary files are kept.
                    fic_ima = param.path + "@plot.dat";
                    fileio.SauveSpectre(fic_ima, profil);
                }

                // suppression des fichiers temporaires

                if (del_tempo_file)
                {
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Fichiers intermédiaires effacés\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Intermediate files removed\r\n";
                    }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // delete_tempo_file clears the intermediate files under param.path after all
                    // final products are written.
                    fileio.delete_tempo_file(param.path);
                }
                //
                txtOut.Text = txtOut.Text + "----------------------------------------------------------------------------" + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                string fx_mid;
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Date début de prise de vue : " + tdeb.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Durée : " + duration.ToString("0.0") + " secondes" + "\r\n";
                    // fx_mid is built as jj with three decimals, "/", the month padded to two
                    // digits, "/", then dd. The padding tests the start month tdeb.Month, not mm.
                    if (tdeb.Month < 10)
                    {
                        fx_mid = jj.ToString(".000") + "/0" + mm + "/" + dd;
                    }
                    else
                    {
                        fx_mid = jj.ToString(".000") + "/" + mm + "/" + dd;
                    }
                    txtOut.Text = txtOut.Text + "Date de milieu de prise de vue : " + fx_mid + "\r\n";
                    txtOut.Text = txtOut.Text + "Jour Julien du milieu de prise de vue : " + jd_mid.ToString("0.0000") + "\r\n";
                    txtOut.Text = txtOut.Text + "Pouvoir de résolution : " + RP.ToString("0.0") + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Acquisition starting date : " + tdeb.ToString("G") + "\r\n";
                    txtOut.Text = txtOut.Text + "Duration : " + duration.ToString("0.0") + " secondes" + "\r\n";
                    if (tdeb.Month < 10)
                    {
                        fx_mid = jj.ToString(".000") + "/0" + mm + "/" + dd;
                    }
                    else
                    {
                        fx_mid = jj.ToString(".000") + "/" + mm + "/" + dd;
                    }
                    txtOut.Text = txtOut.Text + "Mid-exposure date : " + fx_mid + "\r\n";
                    txtOut.Text = txtOut.Text + "Mid-exposure Julian day : " + jd_mid.ToString(".0000") + "\r\n";
                    txtOut.Text = txtOut.Text + "Resolution power : " + RP.ToString("0.0") + "\r\n";
                }
                txtOut.Text = txtOut.Text + "Ok. " + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // sauvegarde du fichier XML
                fic_ima = param.path + fx + ".xml";
                // The XML summary is a single General element holding one element per processing
                // setting and result. An empty file name is written as "NA".
                System.Xml.XmlTextWriter d1 = new System.Xml.XmlTextWriter(fic_ima, System.Text.Encoding.UTF8);
                d1.WriteStartDocument(true);
                d1.Formatting = System.Xml.Formatting.Indented;
                d1.Indentation = 2;
                d1.WriteComment(Global.VERSION);
                d1.WriteStartElement("General");
                d1.WriteElementString("ObjectName", nom_objet);
                d1.WriteElementString("ProcessingDate", System.DateTime.Now.ToString("dd/MM/yyyy  HH:mm:ss"));
                d1.WriteElementString("Path", path);
                d1.WriteElementString("GenericName", System.IO.Path.GetFileName(spectre_name));
                d1.WriteElementString("Number", nbre.ToString());
                if (offset_name.Length == 0) d1.WriteElementString("Offset", "NA"); else
                    d1.WriteElementString("Offset", System.IO.Path.GetFileName(offset_name));
                if (dark_name.Length == 0) d1.WriteElementString("Dark", "NA"); else
                    d1.WriteElementString("Dark", System.IO.Path.GetFileName(dark_name));
                if (flat_name.Length == 0) d1.WriteElementString("Flat", "NA"); else
                    d1.WriteElementString("Flat", System.IO.Path.GetFileName(flat_name));

                // A calibration image with a nonzero reference wavelength reports "Standard" with
                // its file. Calibration mode with a zero wavelength, or no calibration name,
                // reports "Standard" with "NA". Everything else reports "Lateral".
                if ((flag_calib_mode == true) && (lambda_first_line != 0))
                {
                    d1.WriteElementString("Calibration", "Standard");
                    d1.WriteElementString("ReferenceFile", System.IO.Path.GetFileName(calib_name));
                }
                else if (((flag_calib_mode == true) && (lambda_first_line == 0)) ||
                    (calib_name.Length == 0))
                {
                    d1.WriteElementString("Calibration", "Standard");
                    d1.WriteElementString("ReferenceFile", "NA");
                }
                else
                {
                    d1.WriteElementString("Calibration", "Lateral");
                    d1.WriteElementString("ReferenceFile", "NA");
                }
                d1.WriteElementString("YPos", param.pos_y.ToString());
                d1.WriteElementString("PixelSize", pixel_size.ToString());
                if (flag_y == 0) d1.WriteElementString("VerticalRegistration", "Yes"); else
                    d1.WriteElementString("VerticalRegistration", "No");
                if (flag_NoSky == false) d1.WriteElementString("RemoveSky", "Yes"); else
                    d1.WriteElementString("RemoveSky", "No");
                if (flag_recentrer) d1.WriteElementString("WavelengthRegistration", "Yes"); else
                    d1.WriteElementString("WavelengthRegistration", "No");
                d1.WriteElementString("SlantAngle", param.slant.ToString());
                d1.WriteElementString("TiltAngle", param.tilt.ToString());
                if (flag_cosmique == false) d1.WriteElementString("CosmicRemoved", "No"); else
                    d1.WriteElementString("CosmicRemoved", "Yes");
                if (cosme_name.Length == 0) d1.WriteElementString("CosmeticFile", "NA"); else
                    d1.WriteElementString("CosmeticFile", System.IO.Path.GetFileName(cosme_name));
                if (reponse_name.Length == 0) d1.WriteElementString("ResponseFile", "NA"); else
                    d1.WriteElementString("ResponseFile", reponse_name);
                if (flag_atmo)
                {
                    d1.WriteElementString("AutoAtmosphericTransmission", "Yes");
                    d1.WriteElementString("AOD", AOD.ToString("0.00"));
                }
                else
                {
                    d1.WriteElementString("AutoAtmosphericTransmission", "No");
                    d1.WriteElementString("AOD", AOD.ToString("0.00"));
                }
                if (atmophere_name.Length == 0) d1.WriteElementString("AtmoTrans", "NA"); else
                    d1.WriteElementString("AtmoTrans", atmophere_name);
                d1.WriteElementString("SpectralShift", shift.ToString());
                if (flag_RV)
                    d1.WriteElementString("RadialVelocityCorrection", "Yes"); else
                {
                    d1.WriteElementString("RadialVelocityCorrection", "No");
                }
                d1.WriteElementString("CalibrationMode", flag_reseau.ToString());
                d1.WriteElementString("WavelengthReference", lambda_first_line.ToString());
                d1.WriteElementString("XPosReference", pos_first_line.ToString());
                // The line list is reported by its file name without extension, or "NA" when that
                // name is empty.
                if (System.IO.Path.GetFileNameWithoutExtension(line_list).Length == 0) d1.WriteElementString("LineCalibrationFile", "NA");
                else
                    d1.WriteElementString("LineCalibrationFile", System.IO.Path.GetFileNameWithoutExtension(line_list));
                d1.WriteElementString("Instrument", instrument);
                d1.WriteElementString("Resolution", resolution_power);
                d1.WriteElementString("Site", site);
                d1.WriteElementString("Observer", observateur);
                d1.WriteElementString("DeltaHour", delta_heure.ToString());
                d1.WriteElementString("SkyY1", BinY1.ToString());
                d1.WriteElementString("SkyY2", BinY2.ToString());
                d1.WriteElementString("SkyY3", BinY3.ToString());
                d1.WriteElementString("SkyY4", BinY4.ToString());
                d1.WriteElementString("Binning", BinHauteur.ToString());
                if (FlagOpt) d1.WriteElementString("OptimizedBinning", "Yes"); else
                    d1.WriteElementString("OptimizedBinning", "No");
                d1.WriteElementString("RejectionCoef", coefficient_rejection.ToString());
                d1.WriteElementString("NormLambda1", param.lambda1.ToString());
                d1.WriteElementString("NormLambda2", param.lambda2.ToString());
                if (flag_somme == false) d1.WriteElementString("SumMethod", "Standard"); else
                    d1.WriteElementString("SumMethod", "Weight");
                if (flag_interpol) d1.WriteElementString("InterpollationMode", "Spline"); else
                    d1.WriteElementString("InterpollationMode", "Bilinear");
                d1.WriteElementString("A4", A4_free.ToString());
                d1.WriteElementString("A3", A3_free.ToString());
                d1.WriteElementString("A2", A2_free.ToString());
                d1.WriteElementString("A1", A1_free.ToString());
                d1.WriteElementString("A0", A0_free.ToString());
                if (object_suffix.Length == 0) d1.WriteElementString("ObjectSuffix", "NA"); else
                    d1.WriteElementString("ObjectSuffix", object_suffix);
                if (calib_suffix.Length == 0) d1.WriteElementString("CalibSuffix", "NA"); else
                    d1.WriteElementString("CalibSuffix", calib_suffix);
                if (calib_prefix.Length == 0) d1.WriteElementString("CalibPrefix", "NA"); else
                    d1.WriteElementString("CalibPrefix", calib_prefix);
                d1.WriteElementString("SmileRadius", param.radius.ToString());
                if (flag_atmo2) d1.WriteElementString("AutoAtmosphericAirMass", "Yes"); else
                    d1.WriteElementString("AutoAtmosphericAirMass", "No");
                // These values are the last ones the calibration and date steps produced.
                // sigma_free stays 0 for branches that fit nothing.
                d1.WriteElementString("SpectralCalibrationError", sigma_free.ToString("0.00000"));
                d1.WriteElementString("AcquisitionDate", tdeb.ToString("G"));
                d1.WriteElementString("Exposure", duration.ToString("0.0"));
                d1.WriteElementString("MidExpoure", fx_mid);
                d1.WriteElementString("MidJD", jd_mid.ToString(".0000"));
                d1.WriteElementString("SpectralResolutionPower", RP.ToString("0.0"));
                d1.WriteEndElement();
                d1.WriteEndDocument();
                d1.Flush();
                d1.Close();
                // sauvegarde du fichier log
                fic_ima = param.path + fx + ".log";
                string fx8 = "";
                StreamWriter d2;
                // The log is a French text file next to the XML, named fx + ".log", written line
                // by line and closed at the end.
                d2 = new StreamWriter(fic_ima);
                fx8 = "-----------------";
                d2.WriteLine(fx8);
                fx8 = "Version : " + Global.VERSION;
                d2.WriteLine(fx8);
                fx8 = "Date du traitement : " + System.DateTime.Now.ToString("dd/MM/yyyy  HH:mm:ss");
                d2.WriteLine(fx8);
                fx8 = "-----------------";
                d2.WriteLine(fx8);
                fx8 = "Nom de l'objet traité : " + nom_objet;
                d2.WriteLine(fx8);
                fx8 = "Nom complet du fichier de l'objet traité : " + fx + Global.FITS;
                d2.WriteLine(fx8);
                fx8 = "Chemin de sauvegarde : " + path;
                d2.WriteLine(fx8);
                fx8 = "-----------------";
                d2.WriteLine(fx8);
                fx8 = "Nom générique des spectres 2D bruts : " + spectre_name;
                d2.WriteLine(fx8);
                fx8 = "Nombre de spectres bruts : " + nbre;
                d2.WriteLine(fx8);
                fx8 = "Offset : " + offset_name;
                d2.WriteLine(fx8);
                fx8 = "Dark : " + dark_name;
                d2.WriteLine(fx8);
                fx8 = "Coefficient du dark : " + coef_dark.ToString("0.0000");
                d2.WriteLine(fx8);
                fx8 = "Flat : " + flat_name;
                d2.WriteLine(fx8);
                // The log reports the calibration mode only from flag_calib_mode, so every run
                // without a calibration image is listed as lateral.
                if (flag_calib_mode == true)
                {
                    fx8 = "Etalonnage : mode standard";
                    d2.WriteLine(fx8);
                    fx8 = "Spectre lampe étalon : " + calib_name;
                    d2.WriteLine(fx8);
                }
                else
                {
                    fx8 = "Etalonnage : mode latéral";
                    d2.WriteLine(fx8);
                }
                fx8 = "Position Y de référence : " + param.pos_y;
                d2.WriteLine(fx8);
                fx8 = "Taille pixel : " + pixel_size.ToString();
                d2.WriteLine(fx8);
                if (flag_y == 0) fx8 = "Registration verticale : oui"; else
                    fx8 = "Registration verticale : non";
                d2.WriteLine(fx8);
                if (flag_NoSky == false) fx8 = "Soustraction du fond de ciel : oui"; else
                    fx8 = "Soustraction du fond de ciel : non";
                d2.WriteLine(fx8);
                if (flag_recentrer) fx8 = "Recentrage des spectres en longueur d'onde : oui"; else
                    fx8 = "Recentrage des spectres en longueur d'onde : non";
                d2.WriteLine(fx8);
                fx8 = "Angle de slant : " + param.slant;
                d2.WriteLine(fx8);
                fx8 = "Angle de tilt : " + param.tilt;
                d2.WriteLine(fx8);
                if (flag_cosmique == false) fx8 = "Retrait des rayons cosmiques : non"; else
                    fx8 = "Retrait des rayons cosmiques : oui";
                d2.WriteLine(fx8);
                fx8 = "Limite X1 : " + limite_x1;
                d2.WriteLine(fx8);
                fx8 = "Limite X2 : " + limite_x2;
                d2.WriteLine(fx8);
                fx8 = "Fichier cosmétique : " + cosme_name;
                d2.WriteLine(fx8);
                fx8 = "Filtre gaussien : " + filtre.ToString();
                d2.WriteLine(fx8);
                fx8 = "Fichier de réponse spectrale : " + reponse_name;
                d2.WriteLine(fx8);
                if (flag_atmo)
                {
                    // outalt is the last elevation computed, the last frame's, in automatic
                    // atmosphere mode.
                    fx8 = "Calcul automatique de la transmission atmosphérique (H = " + outalt.ToString("0.00") + "°)";
                    d2.WriteLine(fx8);
                    fx8 = "Aerosol Optical Depth : " + AOD.ToString("0.000");
                    d2.WriteLine(fx8);
                }
                fx8 = "Fichier de transmission atmosphérique : " + atmophere_name;
                d2.WriteLine(fx8);
                fx8 = "Décalage spectral : " + shift.ToString();
                d2.WriteLine(fx8);
                // vhel_total stays 0 unless the radial-velocity correction ran.
                fx8 = "Correction vitesse radiale : " + vhel_total.ToString();
                d2.WriteLine(fx8);
                fx8 = "Facteur de binning en sortie : " + binning.ToString();
                d2.WriteLine(fx8);
                fx8 = "Indicatif du mode d'étalonnage : " + flag_reseau.ToString();
                d2.WriteLine(fx8);
                fx8 = "Longueur d'onde de référence : " + lambda_first_line.ToString();
                d2.WriteLine(fx8);
                fx8 = "Position X de référence : " + pos_first_line.ToString();
                d2.WriteLine(fx8);
                if (flag_reseau == 12)
                {
                    fx8 = "Fichier de longueurs d'onde : " + line_list;
                    d2.WriteLine(fx8);
                }
                fx8 = "Instrument : " + instrument;
                d2.WriteLine(fx8);
                fx8 = "Résolution : " + resolution_power;
                d2.WriteLine(fx8);
                fx8 = "Site : " + site;
                d2.WriteLine(fx8);
                fx8 = "Observateur : " + observateur;
                d2.WriteLine(fx8);
                fx8 = "Delta heure : " + delta_heure.ToString();
                d2.WriteLine(fx8);
                fx8 = "Ciel Y1 : " + BinY1.ToString();
                d2.WriteLine(fx8);
                fx8 = "Ciel Y2 : " + BinY2.ToString();
                d2.WriteLine(fx8);
                fx8 = "Ciel Y3 : " + BinY3.ToString();
                d2.WriteLine(fx8);
                fx8 = "Ciel Y4 : " + BinY4.ToString();
                d2.WriteLine(fx8);
                fx8 = "Largeur de la zone de binning : " + BinHauteur.ToString();
                d2.WriteLine(fx8);
                if (FlagOpt) fx8 = "Binning optimisé : oui"; else
                    fx8 = "Binning optimisé : non";
                d2.WriteLine(fx8);
                if (FlagOpt)
                {
                    fx8 = "Coefficient de rejection des cosmiques pour le binning : " + coefficient_rejection.ToString();
                    d2.WriteLine(fx8);
                }
                fx8 = "Zone de normalisation [Lambda 1 - Lambda 2] : [ " + param.lambda1.ToString() + "  -  " + param.lambda2.ToString() + " ]";
                d2.WriteLine(fx8);
                if (flag_somme == false) fx8 = "Sommation standard des profils individuels"; else
                    fx8 = "Sommation pondérée des profils individuels";
                d2.WriteLine(fx8);
                if (flag_interpol) fx8 = "Interpollation : spline"; else
                    fx8 = "Interpollation : bilinéaire";
                d2.WriteLine(fx8);
                fx8 = "A4 : " + A4_free.ToString();
                d2.WriteLine(fx8);
                fx8 = "A3 : " + A3_free.ToString();
                d2.WriteLine(fx8);
                fx8 = "A2 : " + A2_free.ToString();
                d2.WriteLine(fx8);
                fx8 = "A1 : " + A1_free.ToString();
                d2.WriteLine(fx8);
                fx8 = "A0 : " + A0_free.ToString();
                d2.WriteLine(fx8);
                fx8 = "-----------------";
                d2.WriteLine(fx8);
                fx8 = "Date de prive de vue : " + tdeb.ToString("G");
                d2.WriteLine(fx8);
                fx8 = "Durée de prise de vue : " + duration.ToString("0.0");
                d2.WriteLine(fx8);
                fx8 = "Durée de prise de vue décomposée : " + exptimeTotal;
                d2.WriteLine(fx8);
                fx8 = "Date de milieu de prise de vue : " + fx_mid;
                d2.WriteLine(fx8);
                fx8 = "Jour Julien géocentrique du milieu de prise de vue : " + jd_mid.ToString(".0000");
                d2.WriteLine(fx8);
                // The heliocentric line is written only when the radial-velocity block set jd_hel
                // to a nonzero value.
                if (entete.jd_hel != 0)
                {
                    fx8 = "Jour Julien héliocentrique du milieu de prise de vue : " + entete.jd_hel.ToString(".0000");
                    d2.WriteLine(fx8);
                }
                fx8 = "Pouvoir de résolution : " + RP.ToString("0.0");
                d2.WriteLine(fx8);
                fx8 = "RMS de l'étalonnage spectral : " + sigma_free.ToString("0.00000");
                d2.WriteLine(fx8);
                d2.Close();
                d2.Dispose();
                // True is returned only after all products, the XML and the log have been written.
                return true;
            }
            catch (Exception ex)
            {
                // The message shows the full exception text, including the stack trace. Files
                // written before the failure stay on disk.
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

    } // fin class Spectro

}
