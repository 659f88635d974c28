/*
 * Predicts where wavelengths fall on an échelle detector with the grating equation, marks control
 * positions in a check image, and runs the order-by-order steps that turn a spectrum image into
 * per-order files. Geometry comes from an ESHEL parameter set, and each order's trace and limits
 * come from ORDRE entries; the per-order loops handle only orders whose flag is 2. Files follow
 * the pattern path + base + "_" + order, so the steps chain through disk: extraction writes
 * rectified FITS images and .dat profiles, compute_blaze smooths a flat's profiles into blaze
 * profiles, and flat_rectif divides a spectrum's profiles by them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using dalsavan;

namespace dalsavan
{
    partial class Eshel
    {
        // *********************************************** Ordres et raies de controle *************************************************
        public bool check_rot(ORDRE[] ordre, ESHEL param, int [] check)
        {
            // Marks the three control wavelengths in the check image at their predicted places. It
            // returns false, after a message box, if any wavelength is below 3000 or if any
            // exception occurs. Circles are drawn in the order 1, 2, 3, so a failure on lambda2
            // leaves lambda1's circle already in check.
            try
            {
                // Prédiction de la dérive
                double dx = 0;
                // dx must be computed first. It is the offset between the measured x of the
                // reference line and its predicted x, and it is added to every later compute_pos
                // call, so all three circles follow the same drift.
                predic_pos(param.lambda_ref, param.thar_ref_x, ref dx, param);
                // Controle ordre central
                double posc;
                int n;
                double lam, px;
                //Dessine à position prédite dans l'image echellogramme
                // control lambda1
                lam = param.lambda1;
                // Any wavelength below 3000, including an unset 0, stops the check before
                // compute_pos; each of the three blocks repeats this same test.
                if (lam < 3000)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Longueur d'onde de contôle " + lam.ToString() + " incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid control wavelength " + lam.ToString(), Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                n = param.ordre1;
                // ordre1 serves both as the diffraction order in the grating equation and as the
                // index into ordre whose trace gives the y of the circle.
                px = compute_pos(n, lam, dx, param);
                posc = px;
                // A size of 18 gives a radius of 9 pixels in draw_circle.
                draw_circle_calib(check, param.imax, param.jmax, n, posc, ordre, 18);

                // control lambda2
                lam = param.lambda2;
                if (lam < 3000)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Longueur d'onde de contôle " + lam.ToString() + " incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid control wavelength " + lam.ToString(), Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                n = param.ordre2;
                px = compute_pos(n, lam, dx, param);
                posc = px;
                draw_circle_calib(check, param.imax, param.jmax, n, posc, ordre, 18);

                // control lambda3
                lam = param.lambda3;
                if (lam < 3000)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Longueur d'onde de contôle " + lam.ToString() + " incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Invalid control wavelength " + lam.ToString(), Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                n = param.ordre3;
                px = compute_pos(n, lam, dx, param);
                posc = px;
                draw_circle_calib(check, param.imax, param.jmax, n, posc, ordre, 18);

                return true;
            }
            catch (Exception erreur)
            {
                // Any exception raised while predicting or drawing is shown with its full text and
                // ends the check with false.
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
        }
        //
        private void draw_circle_calib(int[] check, int imax, int jmax, int n, double px, ORDRE[] ordre, int taille)
        {
            // Converts a predicted x on order n into a point of the check image. The y comes from
            // the order's trace polynomial, then both coordinates are rounded to the nearest pixel
            // and a circle is drawn there.
            int i, j;
            double posy;
            int xx, yy;

            j = 5;  // degré du polynomes utilisés pour calculer position des ordres du spectre (dégré max = 5)
            posy = 0;
            // The polynomial is evaluated at px - 1, not at px, so the coefficients in poly_order
            // refer to that shifted abscissa. All six coefficients 0..5 are read, so poly_order
            // needs at least six entries.
            for (i = 0; i <= j; i++)
                posy = posy + ordre[n].poly_order[i] * Math.Pow(px - 1, i);

            // Adding 0.5 before the int cast rounds positive values to the nearest integer, e.g.
            // 1012.6 becomes 1013.
            xx = (int)(px + 0.5);
            yy = (int)(posy + 0.5);
            draw_circle(xx, yy, taille, check, imax, jmax);
        }
        //
        private void draw_circle(int px, int py, int taille, int[] check, int imax, int jmax)
        {
            // Draws a circle outline, not a filled disc, by stepping the angle and writing each
            // point into check, a row-major image of width imax and height jmax.
            int index;
            double theta;
            int xx, yy;
            double r;

            // taille / 2 is integer division, so taille 18 and taille 19 both give r = 9.
            r = taille / 2;

            // A step of 0.05 rad gives about 126 samples. At radius 9, neighbouring samples are
            // 0.45 pixel apart, so the outline has no gaps; at radius 30 they are 1.5 pixels apart
            // and gaps can appear.
            for (theta = 0; theta <= 2 * Math.PI; theta = theta + 0.05)
            {
                // The cast truncates instead of rounding, so the outline is not exactly symmetric
                // around (px, py).
                xx = (int)(px + r * Math.Cos(theta));
                yy = (int)(py + r * Math.Sin(theta));
                // Points outside the image are dropped one by one, so a circle near an edge is
                // drawn in part instead of failing.
                if (xx >= 0 && xx < imax && yy >= 0 && yy < jmax)
                {
                    // In row-major order, pixel (x, y) lives at x + y * imax.
                    index = xx + yy * imax;
                    check[index] = 25000;  // imax et jmax = taille format init image
                }
            }
        }
        //
        private void draw_rect_calib(int[] check, int imax, int jmax, int n, double px, ORDRE[] ordre, int taille, int mode)
        {
            // Places the mark the same way as draw_circle_calib, with the trace polynomial
            // evaluated at px - 1 and rounded coordinates, but draws a square through draw_box.
            // mode is passed through unchanged and chooses solid or dotted edges.
            int i, j;
            double posy;
            int xx, yy;

            j = 5;  // degré du polynomes utilisés pour calculer position des ordres du spectre (dégré max = 5)
            posy = 0;
            for (i = 0; i <= j; i++)
                posy = posy + ordre[n].poly_order[i] * Math.Pow(px - 1, i);

            xx = (int)(px + 0.5);
            yy = (int)(posy + 0.5);
            draw_box(xx, yy, taille, mode, check, imax, jmax);
        }
        //
        private void draw_box(int px, int py, int taille, int mode, int[] check, int imax, int jmax)
        {
            // Draws only the four edges of a square centred on (px, py), using the value 32000;
            // this differs from the 25000 that draw_circle writes.
            int i, j, index;
            int demitaille;

            if (mode == 0)
            {
                // Example: taille 10 gives demitaille 5, so the edges lie at px ± 5 and py ± 5 and
                // each edge spans 11 pixels. An odd taille such as 11 gives the same box.
                demitaille = taille / 2;
                for (i = -demitaille; i <= demitaille; i++)
                {
                    // Each edge pixel is bounds-checked on its own, so a box crossing the image
                    // border is clipped rather than wrapped into the next row.
                    if (px + i >= 0 && px + i < imax && py + demitaille >= 0 && py + demitaille < jmax)
                    {
                        index = px + i + (py + demitaille) * imax;
                        check[index] = 32000;
                    }
                    if (px + i >= 0 && px + i < imax && py - demitaille >= 0 && py - demitaille < jmax)
                    {
                        index = px + i + (py - demitaille) * imax;
                        check[index] = 32000;
                    }
                }
                for (j = -demitaille; j <= demitaille; j++)
                {
                    if (px - demitaille >= 0 && px - demitaille < imax && py + j >= 0 && py + j < jmax)
                    {
                        index = px - demitaille + (py + j) * imax;
                        check[index] = 32000;
                    }
                    if (px + demitaille >= 0 && px + demitaille < imax && py + j >= 0 && py + j < jmax)
                    {
                        index = px + demitaille + (py + j) * imax;
                        check[index] = 32000;
                    }
                }
            }
            else
            {
                // A non-zero mode gives a dotted box. The same edges are visited with a step of 2,
                // so every other pixel is set, starting from the corner at -demitaille.
                demitaille = taille / 2;
                for (i = -demitaille; i <= +demitaille; i = i + 2)
                {
                    if (px + i >= 0 && px + i < imax && py + demitaille >= 0 && py + demitaille < jmax)
                    {
                        index = px + i + (py + demitaille) * imax;
                        check[index] = 32000;
                    }
                    if (px + i >= 0 && px + i < imax && py - demitaille >= 0 && py - demitaille < jmax)
                    {
                        index = px + i + (py - demitaille) * imax;
                        check[index] = 32000;
                    }
                }
                for (j = -demitaille; j <= +demitaille; j = j + 2)
                {
                    if (px - demitaille >= 0 && px - demitaille < imax && py + j >= 0 && py + j < jmax)
                    {
                        index = px - demitaille + (py + j) * imax;
                        check[index] = 32000;
                    }
                    if (px + demitaille >= 0 && px + demitaille < imax && py + j >= 0 && py + j < jmax)
                    {
                        index = px + demitaille + (py + j) * imax;
                        check[index] = 32000;
                    }
                }
            }
        }
        // Pour les raies : recherche la variation maximum sur une zone W large et correspond à la position centrale de la gaussienne
        // dans cette zone. Renvoie la position précise de cette gassienne. Maintien la position dans la zone.
        // Nécesssite un pré-positionnement grossier n'excédant pas la taille pixel 
        private bool spec_gauss(int pos, int wide, double[] buf, ref double pos_x, ref double fwhm)
        {
            // Fits a Gaussian to a window of buf centred on pos and returns its centre in buf
            // coordinates and its FWHM in pixels. It returns false only when the window leaves
            // buf, and in that case pos_x and fwhm are left untouched.
            int i;
            double base_;
            double[] mat;
            double[] para;

            base_ = 0;
            //
            mat = new double[512];
            para = new double[4];
            int demiwide = wide / 2;

            int j = 0;

            // The window runs from pos - demiwide inclusive to pos + demiwide exclusive, so it
            // holds 2*demiwide samples. Both wide 10 and wide 11 give 10 samples, from pos - 5 to
            // pos + 4.
            for (i = pos - demiwide; i < pos + demiwide; i++)
            {
                if (i < 0 || i > buf.Length - 1)
                {
                    return false;
                }
                mat[j] = buf[i];
                j++;
            }
            // Cherche l'emplacement du maximum
            para[0] = -32000;
            // Sets the initial guesses for the fit: para[0] is the amplitude, para[1] the centre
            // as an index into mat, para[2] the width term and para[3] the continuum. The search
            // uses a strict greater-than, so the first of several equal maxima is kept.
            para[1] = 0;
            for (i = 0; i < j; i++)
            {
                if (mat[i] > para[0])
                {
                    para[0] = mat[i];
                    para[1] = i;
                }
            }
            // ste initiale fwhm
            para[2] = 3;

            // Recherche contimuum
            para[3] = (mat[0] + mat[j - 1]) / 2;
            // The amplitude guess is measured above the continuum, which is estimated as the mean
            // of the first and last samples. The window therefore needs to reach the line's wings
            // on both sides.
            para[0] = para[0] - para[3];

            MathUtil mathu = new MathUtil();

            // MipsParaFit starts from these guesses; the lines below use whatever centre and width
            // it leaves in para[1] and para[2].
            mathu.MipsParaFit(j, mat, para, ref base_);
            //
            double rvfwhm = Math.Sqrt(para[2] / 2);
            fwhm = 2.3548 * rvfwhm;
            // Shifts the fitted centre from a window index back to a buf index: pos 100, wide 10
            // and a fitted para[1] of 4.3 give 95 + 4.3 = 99.3.
            pos_x = para[1] + (pos - demiwide);
            return true;
        }
        //
        // recherche position approchée du pixel le plus brillant dans une zone wide pixel autour de pos
        // maintien la position dans le spectre
        private void line_pos_approx(int pos, int wide, double[] buf, ref int posx)
        {
            // Returns in posx the index of the brightest sample in a window around pos. When the
            // window meets either end of buf, it is moved inward rather than shrunk.
            int i, j, k;
            double max;

            int demiwide = wide / 2;
            j = pos - demiwide;
            k = pos + demiwide;
            // Example with wide 10: pos 3 gives j = -2, so the window becomes 0..10. At the right
            // end, k is capped at buf.Length - 1 and j is moved back by wide.
            if (j < 0)
            {
                j = 0;
                k = j + wide;
            }
            if (k > buf.Length - 1)
            {
                k = buf.Length - 1;
                j = k - wide;
            }
            // max starts just below zero and the comparison is strict. So posx is left unchanged
            // when every sample is at or below -1E-10, and the first of several equal maxima wins.
            max = -1E-10;
            // k is exclusive, so the sample at buf.Length - 1 is never examined.
            for (i = j; i < k; i++)
            {
                if (buf[i] > max)
                {
                    max = buf[i];
                    posx = i;
                }
            }
        }
        //
        // Pour une lambda posx j
        public double compute_px2lambda(double px, double k, ESHEL param)
        {
            // Converts a pixel x in order k into a wavelength with the grating equation. It is the
            // inverse of compute_pos when the dx given to compute_pos equals param.delta_pos_x,
            // because both use the same 10000000 factor and the same angle conventions.
            double gamma, alpha;
            double r, beta;
            double demiimax = param.imax / 2.0;

            double delta_pos_x;
            delta_pos_x = param.delta_pos_x;

            gamma = param.gamma * Math.PI / 180.0;
            alpha = param.alpha * Math.PI / 180.0;

            // r is the angular offset from the detector centre, in radians, from the small-angle
            // relation distance / focal length. pixel and focale must therefore be in the same
            // length unit.
            r = (px - demiimax - delta_pos_x) * param.pixel / param.focale;
            beta = r + alpha;

            // lambda = 1e7·cos(gamma)·(sin alpha + sin beta) / (k·m), so a higher order k gives a
            // shorter wavelength at the same pixel.
            double lambda = 10000000.0 * Math.Cos(gamma) * (Math.Sin(alpha) + Math.Sin(beta)) / k / param.m;

            return lambda;
        }
        //
        private double compute_pos(double k, double lam, double dx, ESHEL param)
        {
            // Inverse of compute_px2lambda. It solves the grating equation for beta, turns the
            // angle offset beta - alpha into pixels, then adds the detector centre and the drift
            // dx.
            double gamma, alpha;
            double beta, r, px;
            double demiimax = param.imax / 2.0;

            gamma = param.gamma * Math.PI / 180.0;
            alpha = param.alpha * Math.PI / 180.0;

            // Math.Asin returns NaN when its argument leaves [-1, 1], that is, when the wavelength
            // cannot be diffracted in order k with these angles; the NaN then flows into px.
            beta = Math.Asin((k * param.m * lam / 10000000 - Math.Cos(gamma) * Math.Sin(alpha)) / Math.Cos(gamma));
            r = beta - alpha;

            // Example: with imax 2048 the centre is 1024.0, so a wavelength with beta = alpha
            // lands at 1024 + dx.
            px = param.focale * r / param.pixel + demiimax + dx;

            return px;
        }
        // fonction de prédiction de la dérive à partir de la raie de référence
        private void predic_pos(double lambda, double x_mesure, ref double dx, ESHEL param)
        {
            // Uses the same computation as compute_pos, with dx = 0 and the reference order
            // ordre_ref. The returned dx is the measured position minus the predicted one: a
            // prediction of 1012.4 and a measurement of 1015.0 give dx = 2.6 pixels, which
            // compute_pos then adds to each later prediction.
            double ordre = param.ordre_ref;

            double gamma = param.gamma * Math.PI/180.0;
            double alpha = param.alpha * Math.PI/180.0;

            double beta = Math.Asin((ordre * param.m * lambda / 10000000.0 - Math.Cos(gamma) * Math.Sin(alpha)) / Math.Cos(gamma));
            double r = beta - alpha;

            double demiimax = param.imax/2.0;
            double fx = param.focale * r / param.pixel + demiimax;

            dx = x_mesure - fx;
        }

        // ***************************************************** Sauvegarde carte de controle *********************************************

        public bool save_check(string path, string name, int [] check, ESHEL param, FITS_2D header)
        {
            // Writes the check image as a 32-bit FITS named path + name + Global.FITS. The size is
            // param.imax × param.jmax and the caller's header is used; jd and exposure are written
            // as 0.
            IMAGE image;
            image.pic = null;
            image.date = null;

            image.imax = param.imax;
            image.jmax = param.jmax;
            image.jd = 0;
            image.exposure = 0;
            image.sh = param.sh;
            image.sb = param.sb;

            // pic is a new array, so the caller keeps ownership of check. Array.CopyTo throws if
            // check holds more than imax*jmax values, and any values past the length of check
            // remain 0.
            image.pic = new int [image.imax*image.jmax];

            FileIO fl = new FileIO();

            string nom = path + name + Global.FITS;
            check.CopyTo(image.pic, 0);

            // The result is the result of writeFits32.
            if (!fl.writeFits32(nom, image, header)) return false;

            return true;
        }

        // ********************************************** Fonction d'extraction des ordres (rectification 2D du spectre) ***********************

        private bool extract_all_order(string path, string nom_spectre, string nom_out, ORDRE[] ordre, ESHEL param, ref FITS_2D header, int mode_interpol, TextBox txtOut)
        {
            // For each enabled order, rectifies it from the loaded spectrum image into a 2D image
            // of imax × crop_y pixels and a 1D profile, and writes both to disk. The first failing
            // load, extraction or write returns false; any exception is shown and also returns
            // false.
            try
            {
                IMAGE image;
                image.pic = null;
                image.date = null;

                image.imax = 0;
                image.jmax = 0;
                image.jd = 0;
                image.exposure = 0;
                image.sh = param.sh;
                image.sb = param.sb;

                FileIO fl = new FileIO();

                // Charge le spectre
                string nom = path + nom_spectre + Global.FITS;

                // LoadImage fills image and header. The header is passed back through ref and
                // reused for every FITS written below.
                if (!fl.LoadImage(nom, ref image, ref header))
                {
                    return false;
                }

                // The pixels are copied into buf, so the median filter and the extraction work on
                // buf while image.pic is later reused as the output buffer.
                int[] buf = new int[image.pic.Length];
                image.pic.CopyTo(buf,0);
                int imax = image.imax;
                int jmax = image.jmax;

                // The median filter runs here only when sum_before is off, and it filters buf in
                // place.
                if (param.median_filter && !param.sum_before)
                {
                    Processing pr = new Processing();
                    if (Global.LANGUE=="FR") txtOut.Text += "Filtrage médian (" + param.median_filter_kernel_size.ToString() + ")..." + System.Environment.NewLine; else  txtOut.Text += "Median filtering (" + param.median_filter_kernel_size.ToString() + ")..." + System.Environment.NewLine; ; 
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!pr.median_filter(buf , imax, jmax, param.median_filter_kernel_size)) 	return false;
                }


                // The rectified images keep the input width but use crop_y rows. check receives
                // the rectified order, and flat is filled by extract_order and written out only in
                // test3 mode.
                int imax2 = image.imax;
                int jmax2 = param.crop_y;
                int[] check = new int[imax2 * jmax2];
                // *** flat
                int[] flat = new int[imax2 * jmax2];

                int n,i;
                // Extrait chaque ordre
                for (n = param.min_order; n <= param.max_order; n++)
                {
                    // efface le tableau des valeurs par ordre
                    for (i = 0; i < check.Length; i++) check[i] = 0;

                    // check is cleared for every order, but only orders with flag 2 are extracted
                    // and written; the others produce no output.
                    if (ordre[n].flag == 2)
                    {
                        Application.DoEvents();
                        // StopPgm is read after DoEvents, so a stop request made in the UI during
                        // the previous order is seen here. Files already written stay on disk.
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE=="FR") txtOut.Text += "Arrêt utilisateur.\r\n"; else txtOut.Text += "User stop.\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }

                        // Row 0 of order_profil holds x and row 1 holds the intensity, with one
                        // column for each x from min_x to max_x inclusive.
                        double[,] order_profil = new double[2, ordre[n].max_x - ordre[n].min_x+1];

                        if (!extract_order(buf, imax, jmax, n, ordre, param, check, flat, imax2, jmax2, order_profil, mode_interpol, txtOut))
                            return false;

                        // Sauvegarde l'ordre dans un fits

                        nom = path+nom_out + "_" + n.ToString() + Global.FITS;
                        // image.pic still has the input image's size, so this CopyTo needs crop_y
                        // ≤ jmax. imax and jmax are then overwritten, so the FITS is written with
                        // the rectified size.
                        check.CopyTo(image.pic, 0);
                        image.imax = imax2;
                        image.jmax = jmax2;

                        if (!fl.writeFits32(nom, image, header)) 
                            return false;
                        if (Global.LANGUE=="FR") txtOut.Text += "Sauvegarde de l'image rectifiée 2D : " + nom + System.Environment.NewLine; else txtOut.Text += "Save rectified 2D image   : " + nom + System.Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        // si test on sauvegarde l'image qui contient les poids de chaque pixel
                        if (param.test3)
                        {
                            // The weights image is named nom_out + "2_" + n, next to the rectified
                            // image nom_out + "_" + n.
                            nom = path + nom_out + "2_" + n.ToString() + Global.FITS;
                            flat.CopyTo(image.pic, 0);
                            image.imax = imax2;
                            image.jmax = jmax2;

                            if (!fl.writeFits32(nom, image, header)) return false;
                            if (Global.LANGUE=="FR") txtOut.Text += "Sauvegarde de l'image rectifiée 2D : " + nom + System.Environment.NewLine; else txtOut.Text += "Save rectified 2D image   : " + nom + System.Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }

                        // Sauvegarde le profil non calibré
                        nom = path + nom_out + "_" + n.ToString() + ".dat";
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(nom);
                        int bordure = param.bordure;
                        // order_profil.Length / 2 is the column count, and bordure columns are
                        // dropped at each end. For example, 1000 columns with bordure 20 write
                        // columns 20 to 979, which is 960 lines of "x intensity".
                        for (int k = bordure; k < order_profil.Length / 2 - bordure; k++)
                        {
                            string str;
                            str = order_profil[0, k].ToString() + " " + order_profil[1, k].ToString("0.########");
                            sw.WriteLine(str);
                        }
                        sw.Flush();
                        sw.Close();
                        if (Global.LANGUE=="FR") txtOut.Text += "Sauvegarde du profil non calibré   : " + nom + System.Environment.NewLine; else txtOut.Text += "Save uncalibrated profile : " + nom + System.Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }
                }
                return true;
            }
            catch (System.Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
        }

        //***********
        private bool extract_all_order_tung(string path, string nom_spectre, string nom_out, ORDRE[] ordre, ESHEL param, 
            ref FITS_2D header, int mode_interpol, TextBox txtOut)
        {
            // Follows the same flow as extract_all_order, except that each order n also loads its
            // own flat image, path + "flat_" + n, and passes it to extract_order_tung instead of
            // building a weights image.
            try
            {
                IMAGE image;

                image.pic = null;
                image.date = null;

                image.imax = 0;
                image.jmax = 0;
                image.jd = 0;
                image.exposure = 0;
                image.sh = param.sh;
                image.sb = param.sb;

                FileIO fl = new FileIO();

                // Charge le spectre
                string nom = path + nom_spectre + Global.FITS;
                if (!fl.LoadImage(nom, ref image, ref header))
                {
                    return false;
                }

                int[] buf = new int[image.pic.Length];
                image.pic.CopyTo(buf, 0);
                int imax = image.imax;
                int jmax = image.jmax;

                if (param.median_filter && !param.sum_before)
                {
                    Processing pr = new Processing();
                    if (Global.LANGUE == "FR") txtOut.Text += "Filtrage médian (" + param.median_filter_kernel_size.ToString() + ")..." + System.Environment.NewLine; else txtOut.Text += "Median filtering (" + param.median_filter_kernel_size.ToString() + ")..." + System.Environment.NewLine; ;    
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if (!pr.median_filter(buf, imax, jmax, param.median_filter_kernel_size)) return false;
                }


                int imax2 = image.imax;
                int jmax2 = param.crop_y;
                int[] check = new int[imax2 * jmax2];
                // *** flat
                int[] flat = new int[imax2 * jmax2];

                int n, i;
                // Extrait chaque ordre
                for (n = param.min_order; n <= param.max_order; n++)
                {
                    // Charge Flat correspondant en memoire
                    nom = path + "flat_" + n.ToString() + Global.FITS;
                    FITS_2D header_flat = new FITS_2D();
                    // The flat is read into image, replacing its pixels and size, with its header
                    // going to header_flat so the spectrum header used for output is kept. This
                    // runs for every order in range, even those whose flag is not 2, and a missing
                    // flat file ends the whole run with false.
                    if (!fl.LoadImage(nom, ref image, ref header_flat))
                    {
                        return false;
                    }
                    // flat has imax*crop_y elements, and image.pic, which now holds the flat's
                    // pixels, later receives check. For orders with flag 2, the two CopyTo calls
                    // together need each flat file to hold exactly imax × crop_y pixels.
                    image.pic.CopyTo(flat, 0);

                    // efface le tableau des valeurs par ordre
                    for (i = 0; i < check.Length; i++) check[i] = 0;

                    if (ordre[n].flag == 2)
                    {
                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR") txtOut.Text += "Arrêt utilisateur.\r\n"; else txtOut.Text += "User stop.\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                            return false;
                        }

                        double[,] order_profil = new double[2, ordre[n].max_x - ordre[n].min_x+1];

                        if (!extract_order_tung(buf, flat, imax, jmax, n, ordre, param, check, imax2, jmax2, order_profil, mode_interpol, txtOut))
                            return false;


                        // Sauvegarde l'ordre dans un fits
                        nom = path + nom_out + "_" + n.ToString() + Global.FITS;
                        check.CopyTo(image.pic, 0);
                        image.imax = imax2;
                        image.jmax = jmax2;
                        if (!fl.writeFits32(nom, image, header)) 
                            return false;
                        if (Global.LANGUE == "FR") txtOut.Text += "Sauvegarde de l'image rectifiée 2D : " + nom + System.Environment.NewLine; else txtOut.Text += "Save rectified 2D image   : " + nom + System.Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        // Sauvegarde le profil non calibré
                        nom = path + nom_out + "_" + n.ToString() + ".dat";
                        StreamWriter sw = new StreamWriter(nom);
                        int bordure = param.bordure;
                        // Writes the same trimmed "x intensity" format as extract_all_order,
                        // skipping bordure columns at each end.
                        for (int k = bordure; k < order_profil.Length / 2 - bordure; k++)
                        {
                            string str;
                            str = order_profil[0, k].ToString() + " " + order_profil[1, k].ToString("0.########");
                            sw.WriteLine(str);
                        }
                        sw.Flush();
                        sw.Close();
                        if (Global.LANGUE == "FR") txtOut.Text += "Sauvegarde du profil non calibré   : " + nom + System.Environment.NewLine; else txtOut.Text += "Save uncalibrated profile : " + nom + System.Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                    }
                }
                return true;
            }
            catch (System.Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
        }

        private bool compute_blaze(string path, string flat, string blaze, ORDRE[] ordre, ESHEL param, TextBox txtOut)
        {
            // For each enabled order, smooths path + flat + "_" + n + ".dat" into path + blaze +
            // "_" + n + ".dat" with a Gaussian; smooth_blaze selects sigma 18 rather than 0.9. The
            // message is printed before smoothing, so it also appears for an order whose smoothing
            // fails.
            try
            {
                for (int i = param.min_order; i <= param.max_order; i++)
                {
                    if (ordre[i].flag == 2)
                    {
                        string file = path + blaze + "_" + i.ToString() + ".dat";
                        if (Global.LANGUE=="FR") txtOut.Text += "Sauvegarde de la fonction de blaze : " + file + System.Environment.NewLine; else txtOut.Text += "Save blaze function : " + file + System.Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        if (param.smooth_blaze)
                        {
                            // lissage partiel gaussien sigma=18
                            if (!spectre_gauss(path, flat, blaze, 18, i)) return false;
                        }
                        else
                        {
                            // lissage gaussien léger sigma=0.9
                            if (!spectre_gauss(path, flat, blaze, 0.9, i)) return false;

                        }
                    }
                }
                return true;
            }
            catch (System.Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
            
        }

        // ******************************************* Calcul de la fonction de blaze ********************************
    
        private bool spectre_gauss(string path, string entree, string sortie, double sigma, int n)
        {
            try
            {
                // Loads a two-column profile, convolves column 1 with a normalised Gaussian of the
                // given sigma and saves the result under the output name. Only column 1 of
                // fl.spectre is changed.
                FileIO fl = new FileIO();
                // Charge le spectre
                string nom = path + entree + "_" + n.ToString() + ".dat";
                int pixel_number = 0;
                // A non-zero code from ChargeSpectre means failure; pixel_number receives the
                // sample count.
                if (fl.ChargeSpectre(nom, 2, ref pixel_number) != 0) return false; ;

                // wey holds 500 weights, which bounds wide and therefore sigma.
                double[] wey = new double[500];
                // The kernel width is about 5 sigma, at least 3, and forced to be odd. Sigma 0.9
                // gives a width of 5 (demiwide 2), and sigma 18 gives 91 (demiwide 45).
                int wide = (int)(5 * sigma + 1);
                if (wide < 3) wide = 3;
                int p = wide % 2;
                if (p == 0) wide++;
                int demiwide = (wide - 1) / 2;
                if (demiwide < 2)
                    demiwide = 2;
                double sc = 0;

                for (int ii = 0; ii < wide; ii++)
                {
                    int jj = ii - demiwide;
                    wey[ii] = Math.Exp((-jj * jj) / 2.0 / sigma / sigma);
                    sc = sc + wey[ii];
                }
                // Dividing by the sum makes the weights add up to 1, so a flat profile keeps its
                // level after smoothing.
                for (int ii = 0; ii < wide; ii++)
                {
                    wey[ii] = wey[ii] / sc;
                }

                // Results go to temp first, so each output sample is computed from unsmoothed
                // input.
                double[] temp = new double[pixel_number];
                for (int i = 0; i < pixel_number; i++)
                {
                    double somx = 0;
                    for (int j = 0; j < wide; j++)
                    {
                        int indx = i + j - demiwide;
                        // Edges are mirrored about the first and last samples without repeating
                        // them. Index -2 maps to 2, and with 100 samples, index 100 maps to 98 and
                        // index 101 to 97.
                        if (indx < 0) indx = -indx;
                        if (indx > (pixel_number - 1)) indx = 2 * pixel_number - indx - 2;
                        somx = somx + wey[j] * fl.spectre[indx, 1];
                    }
                    temp[i] = somx;
                }

                for (int i = 0; i < pixel_number; i++)
                {
                    fl.spectre[i, 1] = temp[i];
                }

                nom = path + sortie + "_" + n.ToString() + ".dat";
                if (fl.SauveSpectre(nom, pixel_number) !=0) return false;
                return true;
            }
            catch (System.Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
        }

        private bool spectre_fit(string path, string flat, string blaze, int n)
        {
            try
            {
                // Replaces a profile with a degree-9 polynomial fitted to it after scaling it to a
                // peak of 1, then saves it as path + blaze + "_" + n + ".dat". A failed fit shows
                // a French message box and returns false.
                FileIO fl = new FileIO();
                // Charge le spectre
                string nom = path + flat + "_" + n.ToString() + ".dat";
                int pixel_number = 0;
                if (fl.ChargeSpectre(nom, 2, ref pixel_number) != 0) 
                    return false;

                // Copie le spectre dans une image et une err
                double[] y = new double[pixel_number];
                double[] f = new double[pixel_number];
                double[] er = new double[pixel_number];
                int poly_order = 9;
                double max = -1E-10;

                // max is the largest value in column 1. Dividing by it puts the brightest sample
                // at 1, so the saved curve is relative rather than in input units.
                for (int i = 0; i < pixel_number; i++)
                {
                    if (fl.spectre[i, 1] > max) max = fl.spectre[i, 1];
                }
                for (int i = 0; i < pixel_number; i++)
                {
                    y[i] = i;
                    f[i] = fl.spectre[i, 1] / max;
                    // x is the pixel index and every point gets the same error of 1, which makes
                    // the fit unweighted.
                    er[i] = 1;
                }
                
                // Fit
                double chi_square = 0;
                double[] a = new double[poly_order + 1];
                for (int i = 0; i <= poly_order; i++)
                {
                    a[i] = 0.0;
                }
                MathUtil mathu = new MathUtil();
                if (!mathu.fitPoly(pixel_number, poly_order, y, f, er, a, ref chi_square))
                {
                    System.Windows.Forms.MessageBox.Show("Problème d'ajutement de l'ordre " + n.ToString(), Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                // Calcul blaze
                for (int i = 0; i < pixel_number; i++)
                {
                    // The fitted polynomial is evaluated at each integer x, with coefficient a[j]
                    // multiplying x^j.
                    double ssomx = 0.0;
                    for (int j = 0; j <= poly_order; j++)
                    {
                        ssomx += a[j] * Math.Pow((double)i, (double)j);
                    }
                    fl.spectre[i, 1] = ssomx;
                }
                nom = path + blaze +"_" + n.ToString() + ".dat";
                if (fl.SauveSpectre(nom, pixel_number) != 0) return false;
                return true;
            }
            catch (System.Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }

        }
        // Division image entrée par flat dans l'espace rectifié, flat en intensité par pixel ex spectre
        public bool flat_rectif_all_order(string path, string nom_in, string flat, string nom_out, ORDRE[] ordre, ESHEL param, TextBox txtOut)
       {
            try
            {
                // Divides each enabled order's profile by the matching blaze profile through
                // flat_rectif, and stops at the first order that returns false.
                if (Global.LANGUE == "FR") txtOut.Text += "Correction par la fonction de blaze...\r\n"; else txtOut.Text += "Blaze function correction...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                for (int i = param.min_order; i <= param.max_order; i++)
                {
                    if (ordre[i].flag == 2)
                    {
                        if (!flat_rectif(path, nom_in, flat, nom_out, i)) return false;
                    }
                }
                return true;
            }
            catch (System.Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
       }

        private bool flat_rectif(string path, string nom_in, string flat, string nom_out, int n)
        {
            try
            {
                // Divides path + nom_in + "_" + n + ".dat" sample by sample by path + flat + "_" +
                // n + ".dat" and writes path + nom_out + "_" + n + ".dat". Samples are matched by
                // index, not by the x column.
                FileIO fl = new FileIO();
                string nom;

                // Charge le flat en mémoire flat[i,0]=x, flat[i,1]=intensité
                nom = path + flat + "_" + n.ToString() + ".dat";
                int pixel_number = 0;
                if (fl.ChargeSpectre(nom, 2, ref pixel_number) != 0) 
                    return false;
                // The flat values are copied out before the second ChargeSpectre, which reuses the
                // same FileIO object for the spectrum to correct.
                double[] fvalue = new double[pixel_number];
                for (int i = 0; i < pixel_number; i++)
                    fvalue[i] = fl.spectre[i, 1];

                // Charge le spectre à corriger en mémoire
                nom = path + nom_in + "_" + n.ToString() + ".dat";
                // fvalue keeps the flat's length, so the spectrum must have no more samples than
                // the flat.
                pixel_number = 0;
                if (fl.ChargeSpectre(nom, 2, ref pixel_number) != 0)
                    return false;

                // Divise le spectre à corriger par le flat correspondant au pixel courant
                for (int i = 0; i < pixel_number; i++)
                {
                    // A zero flat sample gives 0 instead of a double division by zero, which would
                    // give infinity or NaN.
                    if (fvalue[i] != 0)
                        fl.spectre[i, 1] = fl.spectre[i, 1] / fvalue[i];
                    else
                        fl.spectre[i,1] = 0;

                }
                //Sauvegarde le spectre corrigé
                nom = path + nom_out + "_" + n.ToString() + ".dat";
                fl.SauveSpectre(nom, (int)pixel_number); 
                return true;
            }
            catch (System.Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
        }

        //
        private bool calib_all_spec(string path, string subpath, string nom, ref ESHEL param, ORDRE[] ordre, int[] check, TextBox txtOut, System.IO.StreamWriter FichierCommande)
        {
            // Calibrates every enabled order with calib_spec, then reports each order's RMS and
            // line count and then its resolving power, both to txtOut and to FichierCommande.
            // There is no try/catch here, so exceptions reach the caller; a failing calib_spec
            // returns false before any resolution lines are written.
            string str;
            // Boucle sur ordres calibre les raies
            for (int n = param.min_order; n <= param.max_order; n++)
            {
                if (ordre[n].flag == 2)
                {
                    if (!calib_spec(path, subpath, nom, n, ordre, ref param, check))
                        return false;

                    // affiche dans la fenêtre sortie
                    if (Global.LANGUE == "FR") 
                        txtOut.Text += "Ordre #" + n.ToString() + " :   RMS = " + ordre[n].rms_calib_spec.ToString("#.0000") + "   -   Nb. raies = " + ordre[n].nb_lines.ToString() + "\r\n";
                    else
                        txtOut.Text += "Order #" + n.ToString() + " :   RMS = " + ordre[n].rms_calib_spec.ToString("#.0000") + "   -   Nb. lines = " + ordre[n].nb_lines.ToString() + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // The command file gets the French labels whatever Global.LANGUE is set to,
                    // while the resolution lines below always use English labels.
                    str = "Ordre #" + n.ToString() + " :   RMS = " + ordre[n].rms_calib_spec.ToString("#.0000") + "   -   Nb. raies = " + ordre[n].nb_lines.ToString();
                    FichierCommande.WriteLine(str);
                }
            }
            if (Global.LANGUE == "FR") txtOut.Text += "Résolution : \r\n"; else txtOut.Text += "Resolution : \r\n";
            str = "Resolution : ";
            FichierCommande.WriteLine(str);
            for (int n = param.min_order; n <= param.max_order; n++)
            {
                if (ordre[n].flag == 2)
                {
                    double R;
                    // The resolving power is R = lambda / delta-lambda, where delta-lambda is the
                    // dispersion (A/pixel) times the FWHM (pixels). For example, 6563 / (0.1 ×
                    // 2.5) gives R ≈ 26252.
                    R = ordre[n].central_lambda / (ordre[n].disp * ordre[n].fwhm);

                    if (Global.LANGUE=="FR")
                        txtOut.Text += "Ordre #" + n.ToString() + " :  FWHM = " + ordre[n].fwhm.ToString("#.00") + "  -  Dispersion = " + ordre[n].disp.ToString("#.000") + " A/pixel  -  R = " + R.ToString("#.0") + "\r\n";
                    else
                        txtOut.Text += "Order #" + n.ToString() + " :  FWHM = " + ordre[n].fwhm.ToString("#.00") + "  -  Dispersion = " + ordre[n].disp.ToString("#.000") + " A/pixel  -  R = " + R.ToString("#.0") + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    str = "Order #" + n.ToString() + " :  FWHM = " + ordre[n].fwhm.ToString("#.00") + "  -  Dispersion = " + ordre[n].disp.ToString("#.000") + " A/pixel  -  R = " + R.ToString("#.0");
                    FichierCommande.WriteLine(str);
                }
            }
            return true;
        }
    }
}
