/*
 * Finds bright, roughly horizontal traces (orders) in an image, follows each one across the
 * columns and prepares one order at a time for extraction by straightening it and removing the
 * background between orders. Find_y_pos2 reads each order's approximate row from def_ypos.lst,
 * refines it with a vertical centroid at the centre column and sets its flag to 1. load_def_ordre
 * then adds each order's column range and slant and raises flag 1 to 2. track_all_order traces
 * every flag-2 order with track_order, which stores a degree-5 polynomial for the order's centre
 * line in poly_order. extract_order and extract_order_tung use that polynomial, the neighbouring
 * orders' rows and the slant to build a rectified strip in p2 and bin it into profil, while marks
 * for visual checking go into the shared check array that Find_y_pos2 saves as a FITS image.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    internal partial class Eshel
    {
        /// <summary>
        /// Loads the image named by nom_flat, requires its size to match defaut, reads the order
        /// rows, refines them, outlines each one in check and writes check to disk as path +
        /// "check" + Global.FITS. Returns false after showing a message on any failure. Exceptions,
        /// such as a non-numeric field or an order index outside ordre, are caught and reported the
        /// same way.
        /// </summary>
        private bool Find_y_pos2(string path, string subpath, string nom_flat, ESHEL defaut, ORDRE[] ordre, int[] check,  ref FITS_2D header, TextBox txtOut,StreamWriter FichierCommande)
        {

            try
            {
                string pat;
                FileIO OperationsFichier = new FileIO();
                IMAGE img;
                img.pic = null;
                img.sh = defaut.sh;
                img.sb = defaut.sb;
                img.date = null;
                img.imax = 0;
                img.jmax = 0;
                img.jd = 0.0;
                img.exposure = 0.0;

                // Global.FITS is appended to the base name, and LoadImage fills img and header
                // through their ref parameters.
                pat = path + nom_flat + Global.FITS;
                if (OperationsFichier.LoadImage(pat, ref img, ref header) == false)
                    return false;
                // Both dimensions must equal those in defaut, so a mismatch stops the run before
                // any order is read.
                if (img.imax != defaut.imax || img.jmax != defaut.jmax)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La taille (X = " + defaut.imax + ", Y = " + defaut.jmax + ") des images spécifiées n'est pas compatible avec la taille effective.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Size (X = " + defaut.imax + ", Y = " + defaut.jmax + ") of specified images is not compatible with the effective size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                // The pixels are copied into p so the centroids below read their own buffer,
                // because img.pic is overwritten with the check array before saving.
                int[] p = new int[img.pic.Length];

                img.pic.CopyTo(p, 0);

                int n = 0;
                int nbc = 2; // number of columns in input file

                string[] words;
                string line;

                char[] delimiters = new char[] { ' ', '\t' };

                // def_ypos.lst holds one order per non-blank line: an index into ordre and an
                // approximate row, as two integers separated by spaces or tabs, for example "34
                // 512".
                string name_file = path + subpath + "def_ypos.lst";

                if (File.Exists(name_file) == false)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier image d'entrée " + name_file + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Image input file " + name_file + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                StreamReader file = new StreamReader(name_file);

                while ((line = file.ReadLine()) != null)
                {
                    line = line.Trim();

                    if (line.Length != 0)
                    {
                        words = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                        // A line with any other number of fields aborts the read and returns
                        // false, but orders from earlier lines have already been written into
                        // ordre.
                        if (words.Length != nbc)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nbc);
                            file.Close();
                            file.Dispose();
                            return false;
                        }

                        // The first field is used directly as the index into ordre, so it must
                        // fall inside the array. A duplicate index overwrites the earlier row and
                        // is still counted in n.
                        int nn = Convert.ToInt32(words[0]);
                        ordre[nn].pos_y = Convert.ToInt32(words[1]);
                        ordre[nn].flag = 1;

                        // n counts accepted lines, not distinct orders.
                        n++;
                    }
                }

                file.Close();
                file.Dispose();

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Nombre d'ordres trouvé : " + n + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Nomber of orders find : " + n + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The command file always gets the French wording, whatever Global.LANGUE is.
                string txt = "Nombre d'ordres trouvé : " + n;
                FichierCommande.WriteLine(txt);

                // Only indices 0 to 189 are scanned, so an order listed with a higher index is
                // read but never refined, reported or outlined.
                for (int m = 0; m < 190; m++)
                {
                    if (ordre[m].flag == 1)
                    {
                        double pos_y = ordre[m].pos_y;

                        // The window runs from pos_y-8 to pos_y+8, so it is 17 rows tall. If any
                        // row falls outside 0..jmax-1, calc_cdg_y returns false without touching
                        // pos_y, so the order keeps its listed position.
                        calc_cdg_y(p, img.imax, img.jmax, img.imax / 2, (ordre[m].pos_y - 8), (ordre[m].pos_y + 8), ref pos_y);
                        // The code adds 0.5 before truncating, which rounds to the nearest row:
                        // 412.6 becomes 413 and 412.4 becomes 412. This centroid uses raw pixel
                        // values with no background removal, and a window whose pixels sum to zero
                        // sets pos_y to 0.
                        ordre[m].pos_y = (int)(pos_y + 0.5);
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Ordre #" + m + " - Position : " + ordre[m].pos_y + Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "Order #" + m + " - Position : " + ordre[m].pos_y + Environment.NewLine;

                        txt = "Ordre #" + m + " - Position : " + ordre[m].pos_y;
                        FichierCommande.WriteLine(txt);
                    }
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Draws a square outline 7 pixels wide centred on (imax/2, pos_y). The horizontal
                // edges lie at rows pos_y-3 and pos_y+3 and the vertical edges at columns i-3 and
                // i+3, each spanning offsets -3 to 3. An order within 3 rows of the top or bottom
                // of the image indexes outside check, and the exception handler reports it.
                int i, jj;
                for (jj = 0; jj < 190; jj++)
                {
                    i = img.imax / 2;
                    if (ordre[jj].flag == 1)
                    {
                        double pos;
                        for (int j = -3; j <= 3; j++)
                        {
                            pos = ((i + j)) + ((ordre[jj].pos_y + 3) * img.imax);
                            check[(int)pos] = 32000;
                            pos = (i + j) + ((ordre[jj].pos_y - 3) * img.imax);
                            check[(int)pos] = 32000;
                        }
                        for (int j = -3; j <= 3; j++)
                        {
                            pos = (i - 3) + (ordre[jj].pos_y + j) * img.imax;
                            check[(int)pos] = 32000;
                            pos = (i + 3) + ((ordre[jj].pos_y + j)) * img.imax;
                            check[(int)pos] = 32000;
                        }
                    }
                }

                // After the size check above, these values already equal the loaded image's
                // dimensions.
                defaut.imax = img.imax;
                defaut.jmax = img.jmax;
                pat = path + "check" + Global.FITS;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Image de contôle (position verticale des ordres) : " + pat + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Control image (orders vertical position) : " + pat + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // The saved file keeps the loaded header and dimensions but holds the check marks
                // in place of the pixels. CopyTo throws if check is longer than img.pic, and check
                // is indexed with the same layout x + y * imax.
                check.CopyTo(img.pic, 0);

                if (OperationsFichier.writeFits32(pat, img, header) == false)
                    return false;
                return true;
            }
            catch (Exception err)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur : " + err);
                else
                    MessageBox.Show("Error : " + err);

                return false;
            }
        }

        /// <summary>
        /// Returns the intensity-weighted mean row of column x over rows y1 to y2 inclusive, with
        /// pixels addressed row by row as p[x + y * imax]. For example, values 0, 10, 30 and 20 at
        /// rows 100 to 103 give total = 1010 + 3060 + 2060 = 6130 and total2 = 60, so pos_y ≈
        /// 102.17. It returns false at the first row outside 0..jmax-1 and never checks x. Negative
        /// pixel values count as they are.
        /// </summary>
        public bool calc_cdg_y(int[] p, int imax, int jmax, int x, int y1, int y2, ref double pos_y)   // calcul position du cdg d'une ligne verticale
        {
            int y;
            double val;
            double total = 0, total2 = 0;

            for (y = y1; y <= y2; y++)
            {
                if (y >= 0 && y < jmax)
                {
                    val = p[(int)x + (int)y * imax];
                    total += y * val;
                    total2 += val;
                }
                else
                    return false;
            }

            // A window that sums to zero yields pos_y = 0 and still returns true, so callers
            // cannot tell this case from a real centroid at row 0.
            if (total2 == 0)
                pos_y = 0;
            else
                pos_y = total / total2;

            return true;
        }

        /// <summary>
        /// Computes the same centroid as calc_cdg_y after subtracting a background level fond from
        /// every pixel in the window. fond is the value Processing.hmedian returns for array, which
        /// is filled from six pixels in columns x-1, x and x+1, taken two rows above y1 and two
        /// rows below y2. Those reads happen before the row-range test, so the caller must keep
        /// rows y1-2 and y2+2 and columns x-1 to x+1 inside p.
        /// </summary>
        private bool calc_cdg_y2(int[] p, int imax, int jmax, int x, int y1, int y2, ref double pos_y)   // calcul position du cdg d'une ligne verticale
        {
            int y;
            double val;
            double total = 0, total2 = 0;
            int[] array = new int[7];

            array[0] = p[(int)x + ((int)y1 - 2) * imax];
            array[1] += p[(int)x + 1 + ((int)y1 - 2) * imax];
            array[3] += p[(int)x - 1 + ((int)y1 - 2) * imax];
            array[4] += p[(int)x + ((int)y2 + 2) * imax];
            array[5] += p[(int)x + 1 + ((int)y2 + 2) * imax];
            array[6] += p[(int)x - 1 + ((int)y2 + 2) * imax];
            Processing proc = new Processing();
            int fond = proc.hmedian(ref array);

            for (y = y1; y <= y2; y++)
            {
                if (y >= 0 && y < jmax)
                {
                    // After the subtraction, weights can be negative and total2 can come close to
                    // zero, which can push pos_y far outside the window. track_order's 5-row
                    // acceptance test drops such columns.
                    val = p[(int)x + (int)y * imax] - fond;
                    total += y * val;
                    total2 += val;
                }
                else
                    return false;
            }

            if (total2 == 0)
                pos_y = 0;
            else
                pos_y = total / total2;

            return true;
        }

        /// <summary>
        /// Reads path + nom + ".lst", one order per non-blank line with four fields: index, min_x,
        /// max_x and slant. extract_order reads the slant in degrees. The flag goes from 1 to 2
        /// only for orders already found by Find_y_pos2, so an order listed only here keeps its old
        /// flag and is skipped by tracking. A missing file makes the StreamReader constructor
        /// throw, and the handler returns false.
        /// </summary>
        public bool load_def_ordre(string path, string nom, ORDRE[] ordre)
        {
            try
            {
                int nbc = 4;
                string[] words;
                string line;

                char[] delimiters = new char[] { ' ', '\t' };

                string name_file = path + nom + ".lst";

                StreamReader file = new StreamReader(name_file);

                while ((line = file.ReadLine()) != null)
                {
                    line = line.Trim();

                    if (line.Length != 0)
                    {
                        words = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                        if (words.Length != nbc)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nbc);
                            file.Close();
                            file.Dispose();
                            return false;
                        }

                        int n = Convert.ToInt32(words[0]);
                        ordre[n].min_x = Convert.ToInt32(words[1]);
                        ordre[n].max_x = Convert.ToInt32(words[2]);
                        if (ordre[n].flag == 1)
                            ordre[n].flag = 2;

                        // double.TryParse uses the current culture, so a slant such as 0.5 can
                        // fail to parse where the decimal separator is a comma. This is the case
                        // the message asks the user to check.
                        bool ok = double.TryParse(words[3], out ordre[n].slant);

                        if (!ok)
                        {
                            MessageBox.Show("Le type de données dans le fichier " + name_file + " n'est pas compatible (vérifier les paramètres régionaux pour le . et le ,)", "Reshel", MessageBoxButtons.OK, MessageBoxIcon.Error);


                            return false;
                        }
                    }
                }

                file.Close();
                file.Dispose();
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                return false;
            }
        }

        /// <summary>
        /// Loads the image named by nom_flat and traces every order from min_order to max_order
        /// inclusive whose flag is 2. Those bounds must lie inside ordre. The window height passed
        /// to track_order is always 8. The first order that fails to fit stops the loop with false,
        /// and the orders fitted before it keep their new poly_order.
        /// </summary>
        public bool track_all_order(string path, string nom_flat, ESHEL param_init, int[] check, int wide_y, ORDRE[] ordre, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                IMAGE img;
                img.pic = null;
                img.date = null;
                img.imax = 0;
                img.jmax = 0;
                img.jd = 0.0;
                img.exposure = 0.0;
                img.sh = param_init.sh;
                img.sb = param_init.sb;

                FileIO OperationsFichier = new FileIO();

                string pat = path + nom_flat + Global.FITS;
                if (OperationsFichier.LoadImage(pat, ref img, ref header) == false)
                    return false;
                int[] p = new int[img.pic.Length];

                img.pic.CopyTo(p, 0);
                for (int m = param_init.min_order; m <= param_init.max_order; m++)
                {
                    if (ordre[m].flag == 2)
                    {
                        if (track_order(p, img.imax, img.jmax, check, 8, ordre, m, txtOut) == false)
                            return false;
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                return false;
            }
        }

        /// <summary>
        /// Follows order n column by column from the centre column imax/2, starting at its row
        /// pos_y. At each column it takes the background-subtracted centroid of rows ay - wide_y/2
        /// to ay + wide_y/2, which is 9 rows for wide_y = 8. An accepted centroid recentres ay, so
        /// the window follows a curved trace. The accepted points are fitted with a degree-5
        /// polynomial in the raw column index, which is stored in poly_order with its rms in
        /// rms_order. Accepted points are marked in check with 10000 and the fitted curve with
        /// 32000.
        /// </summary>
        public bool track_order(int[] p, int imax, int jmax, int[] check, int wide_y, ORDRE[] ordre, int n, TextBox txtOut)    // trace une ligne médiane à travers chaque ordre
        {
            int cpt;
            int ax, ay;
            double Sigma;

            ax = imax / 2;
            double pos_y = 0.0;
            // len covers columns min_x-1 to max_x-1. With min_x = 100, max_x = 1900 and ax = 1000,
            // the right walk visits 900 columns (1000 to 1899) and the left walk 901 (999 down to
            // 99), 1801 in total, which equals len. That holds whenever min_x ≤ imax/2 ≤ max_x.
            int len = Math.Abs(ordre[n].max_x - ordre[n].min_x + 1);

            double[] tabX = new double[len];
            double[] tabY = new double[len];
            double[] tabSigma = new double[len];

            cpt = 0;
            ay = ordre[n].pos_y;
            // traversée de droite
            for (int x = ax; x < ordre[n].max_x; x++)
            {
                calc_cdg_y2(p, imax, jmax, x, (ay - wide_y / 2), (ay + wide_y / 2), ref pos_y);
                // A column is accepted when the truncated centroid is within 5 rows of ay. With ay
                // = 500, a centroid of 503.7 passes (503 − 500 = 3) and moves ay to 504, while
                // 506.2 fails (6) and leaves ay at 500.
                if (Math.Abs((int)(pos_y) - ay) <= 5)
                {
                    tabX[cpt] = x;
                    tabY[cpt] = pos_y;
                    tabSigma[cpt] = 1.0;
                    // A rejected column leaves ay unchanged, so one poor column does not move the
                    // window for the columns after it.
                    ay = (int)(pos_y + 0.5);
                    if (x >= 0 && x < imax && ay >= 0 && ay < jmax)
                        check[x + ay * imax] = 10000;
                    cpt++;
                }
            }

            // The left walk restarts from the order's listed row, not from where the right walk
            // ended, and runs from imax/2 - 1 down to min_x - 1. Its points are appended after the
            // right-hand ones, so tabX is not sorted.
            ay = ordre[n].pos_y;
            // traversée de gauche
            for (int x = ax - 1; x >= ordre[n].min_x - 1; x--)
            {
                calc_cdg_y2(p, imax, jmax, x, (ay - wide_y / 2), (ay + wide_y / 2), ref pos_y);
                if (Math.Abs((int)(pos_y) - ay) <= 5)
                {
                    tabX[cpt] = x;
                    tabY[cpt] = pos_y;
                    tabSigma[cpt] = 1.0;
                    ay = (int)(pos_y + 0.5);
                    if (x >= 0 && x < imax && ay >= 0 && ay < jmax)
                        check[x + ay * imax] = 10000;
                    cpt++;
                }
            }



            MathUtil Maths = new MathUtil();
            Sigma = 0.0;

            // A degree of 5 means six coefficients, so poly_order must hold at least six entries.
            int degre = 5;
            double[] Coefficients = new double[degre + 1];


            // The fit uses only the number of accepted points (cpt). Rejected columns leave
            // unused zero entries at the end of tabX and tabY, which are not passed to the fit.
            cpt = Math.Min(cpt, len);
            for (int j = 0; j <= degre; j++)
                Coefficients[j] = 0.0;

            // Every point gets weight 1.0 through tabSigma. A false return from fitPoly leaves
            // poly_order unchanged and stops the calling loop.
            if (Maths.fitPoly(cpt, degre, tabX, tabY, tabSigma, Coefficients, ref Sigma) == false)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Problème d'ajustement de l'ordre " + n, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Problem for fit order " + n, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            for (int j = 0; j <= degre; j++)
                ordre[n].poly_order[j] = Coefficients[j];

            ordre[n].rms_order = Sigma;
            double Y;


            // Evaluates Y = Σ c_j·x^j at the raw column index for columns min_x-1 to max_x-2,
            // rounds it to a row and writes 32000 there, over any 10000 mark. Points outside the
            // image are skipped.
            for (int x = ordre[n].min_x - 1; x < ordre[n].max_x - 1; x++)
            {
                Y = 0.0;
                for (int j = 0; j <= degre; j++)
                    Y += ordre[n].poly_order[j] * Math.Pow((double)x, j);
                ay = (int)(Y + 0.5);
                if (x >= 0 && x < imax && ay >= 0 && ay < jmax)
                    check[x + ay * imax] = 32000;
            }
            return true;
        }

        /// <summary>
        /// Straightens order n into p2 column by column, locates the rows y1 and y2 halfway to the
        /// neighbouring orders, fits and subtracts the background along those rows, corrects the
        /// slant row by row, and bins rows taly1 to taly2 between min_x and max_x into profil. It
        /// reads ordre[n-1] and ordre[n+1], so n needs entries on both sides in ordre. When test3
        /// is set, a copy of p2 with guide lines is written to p3.
        /// </summary>
        private bool extract_order(int[] p, int imax, int jmax, int n, ORDRE[] ordre, ESHEL param_init, int[] p2, int[] p3, int imax2, int jmax2, double[,] profil, int mode_interpol,TextBox txtOut)
        {
            try
            {
                int j = 5;  // Degré du polynome
                Interpol Inter = new Interpol();
                double Y, pos_y;

                // Columns 0 to imax-2 are processed. DoEvents runs before each one so the
                // interface can set Form1.StopPgm, and a stop request ends the extraction with
                // false.
                for (int x = 0; x < imax - 1; x++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        System.Windows.Forms.Application.DoEvents();
                        return false;
                    }
                    Y = 0.0;
                    for (int m = 0; m <= j; m++)
                        Y += ordre[n].poly_order[m] * Math.Pow((double)x, m);
                    // This is the offset of the fitted trace from the order's reference row. If
                    // the polynomial gives 523.4 at x and pos_y is 520, then 3.4 is computed and
                    // translate_col_eshel receives -3.4.
                    pos_y = Y - ordre[n].pos_y;
                    translate_col_eshel(p, imax, jmax, x, -pos_y, ordre, n, p2, imax2, jmax2, mode_interpol);
                }
                int y1, y2;
                // y1 is placed half the gap below the strip centre jmax2/2, using the gap to order
                // n+1 when that order is traced, or else the gap to n-1. For example, with jmax2 =
                // 100 and rows 560, 520 and 482 for orders n-1, n and n+1: y1 = 50 − 38/2 = 31 and
                // y2 = 50 + 40/2 = 70, using integer division.
                if (ordre[n + 1].flag == 2)
                {
                    y1 = jmax2 / 2 - (ordre[n].pos_y - ordre[n + 1].pos_y) / 2;
                }
                else
                {
                    y1 = jmax2 / 2 - (ordre[n - 1].pos_y - ordre[n].pos_y) / 2;
                }
                if (ordre[n - 1].flag == 2)
                {
                    y2 = jmax2 / 2 + (ordre[n - 1].pos_y - ordre[n].pos_y) / 2;
                }
                else
                {
                    y2 = jmax2 / 2 + (ordre[n].pos_y - ordre[n + 1].pos_y) / 2;
                }
                // Only negative rows are rejected here, and the message shows n + 1. A y2 at or
                // beyond jmax2 is not tested.
                if (y1 < 0 || y2 < 0)
                {
                    int k = n + 1;
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Impossible d'extraire l'ordre (opération de soustraction du fond) : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Unable to extract order (background soustraction operation) : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                MathUtil Maths = new MathUtil();
                int cpt = Math.Abs(ordre[n].max_x - ordre[n].min_x + 1);
                double[] tabX = new double[cpt];
                double[] tabY = new double[cpt];
                double[] tabSigma = new double[cpt];
                int degre = 5;
                double Sigma;
                double sb;
                double moy = 0.0;
                int N = 0;

                // Averages row y1 over columns min_x-1 to max_x-2, then keeps only columns below
                // that mean + 1000 for the background fit. With a mean of 150, any column at 1150
                // or more is left out.
                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    moy += p2[y1 * imax2 + x1];
                    N++;
                }
                moy /= N;
                N = 0;
                sb = moy + 1000;
                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    if (p2[y1 * imax2 + x1] < sb)
                    {
                        // Kept samples are packed from index 0, so N is the number actually passed
                        // to fitPoly. tabX is sized for the whole column range and can hold them
                        // all.
                        tabX[N] = x1;
                        tabY[N] = p2[y1 * imax2 + x1];
                        tabSigma[N] = 1;
                        N++;
                    }
                }
                Sigma = 0.0;
                double[] Coefficients = new double[degre + 1];
                for (int i = 0; i <= degre; i++)
                    Coefficients[i] = 0.0;
                if (Maths.fitPoly(N, degre, tabX, tabY, tabSigma, Coefficients, ref Sigma) == false)
                {
                    int k = n + 1;
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Erreur d'ajutement du fond inter-ordre : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Fitting error during inter-order evaluation : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Repeats the mean, threshold and degree-5 fit for row y2, reusing tabX and tabY
                // from index 0 and keeping a separate coefficient set.
                moy = 0.0;
                N = 0;
                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    moy += p2[y2 * imax2 + x1];
                    N++;
                }
                moy /= N;
                N = 0;
                sb = moy + 1000;
                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    if (p2[y2 * imax2 + x1] < sb)
                    {
                        tabX[N] = x1;
                        tabY[N] = p2[y2 * imax2 + x1];
                        tabSigma[N] = 1;
                        N++;
                    }
                }
                Sigma = 0.0;
                double[] Coefficients2 = new double[degre + 1];
                for (int i = 0; i <= degre; i++)
                    Coefficients2[i] = 0.0;
                if (Maths.fitPoly(N, degre, tabX, tabY, tabSigma, Coefficients2, ref Sigma) == false)
                {
                    int k = n + 1;
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Erreur d'ajutement du fond inter-ordre : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Fitting error during inter-order evaluation : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // For each column of p2, the two background curves are averaged and truncated to
                // an integer, then subtracted from every row. For example, Y1 = 120.4 and Y2 =
                // 131.0 give 125. This includes columns outside min_x to max_x, where the
                // polynomials are extrapolated.
                for (int x1 = 0; x1 < imax2; x1++)
                {
                    double Y1 = 0.0;
                    for (int m = 0; m <= degre; m++)
                        Y1 += Coefficients[m] * Math.Pow((double)x1, m);
                    double Y2 = 0.0;
                    for (int m = 0; m <= degre; m++)
                        Y2 += Coefficients2[m] * Math.Pow((double)x1, m);
                    int moy1 = (int)((Y1 + Y2) / 2);
                    for (int y = 0; y < jmax2; y++)
                    {
                        int pos = y * imax2 + x1;
                        p2[pos] = p2[pos] - moy1;
                    }
                }
                // Each row is shifted by (y + 1 − jmax2/2)·tan(slant). With jmax2 = 100 and a
                // slant of 2°, row 0 moves by −49 × 0.0349 ≈ −1.71 pixels and row 49 does not
                // move.
                double slant = ordre[n].slant;
                double slant_rad = slant * Math.PI / 180.0;
                int cpt2 = jmax2 / 2;
                for (int y = 0; y < jmax2; y++)
                {
                    double diff = y + 1 - cpt2;
                    double slant_pix = diff * (Math.Tan(slant_rad));
                    translate_line_eshel(p2, imax2, jmax2, y, slant_pix, mode_interpol);
                }
                // The binned band is centred on the strip. With jmax2 = 100 and wide_y = 20, it
                // runs from row 40 to row 60.
                int delta = param_init.wide_y;
                int taly1 = jmax2 / 2 - delta / 2;
                int taly2 = jmax2 / 2 + delta / 2;
                // bin_opt chooses l_opt over plain l_add, and either one returning false ends the
                // extraction.
                if (!param_init.bin_opt)
                {
                    if (!l_add(p2, imax2, jmax2, taly1, taly2, ordre[n].min_x, ordre[n].max_x, profil))
                        return false;
                }
                else
                {
                    if (!l_opt(p2, imax2, jmax2, taly1, taly2, ordre[n].min_x, ordre[n].max_x, profil))
                        return false;
                }

                // Runs only after binning, so profil is unaffected. The later test3 blocks draw
                // onto this copy. After the decrements, the 10000 lines fall on the original rows
                // y1-2 and y2, the 20000 lines on rows taly1-2 and taly2, and the 30000 lines on
                // columns min_x-1 and max_x-1.
                if (param_init.test3)
                {
                    p2.CopyTo(p3, 0);
                    y1 = y1 - 1;
                    y2 = y2 - 1;
                    for (int x1 = 0; x1 < imax2; x1++)
                    {
                        int pos = (y1 - 1) * imax2 + x1; p3[pos] = (int)(10000);
                        pos = (y2 + 1) * imax2 + x1; p3[pos] = (int)(10000);
                    }
                }
                if (param_init.test3)
                {
                    y1 = taly1 - 1;
                    y2 = taly2 - 1;
                    for (int x1 = 0; x1 < imax2; x1++)
                    {
                        int pos = (y1 - 1) * imax2 + x1;
                        p3[pos] = (int)(20000);
                        pos = (y2 + 1) * imax2 + x1;
                        p3[pos] = (int)(20000);
                    }
                }
                if (param_init.test3)
                {
                    for (int y = 0; y < jmax2; y++)
                    {
                        int pos = y * imax2 + ordre[n].min_x - 1;
                        p3[pos] = (int)(30000);
                        pos = y * imax2 + ordre[n].max_x - 1;
                        p3[pos] = (int)(30000);
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                return false;
            }
        }

        /// <summary>
        /// Performs the same straightening, background removal, slant correction and binning as
        /// extract_order. It also computes the mean and spread of the accepted background samples
        /// on both edge rows. When bin_opt is set it bins with l_opt6, which also receives p_tung,
        /// opt_coef, RON and gain. When test3 is set, the guide lines are drawn into p2 itself
        /// after binning rather than into a separate copy.
        /// </summary>
        private bool extract_order_tung(int[] p, int[] p_tung, int imax, int jmax, int n, ORDRE[] ordre, ESHEL param_init, int[] p2, int imax2, int jmax2, double[,] profil, int mode_interpol,TextBox txtOut)
        {
            try
            {
                int j = 5;  // Degré du polynome
                Interpol Inter = new Interpol();
                double Y, pos_y;

                for (int x = 0; x < imax - 1; x++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        System.Windows.Forms.Application.DoEvents();
                        return false;
                    }
                    Y = 0.0;
                    for (int m = 0; m <= j; m++)
                        Y += ordre[n].poly_order[m] * Math.Pow((double)x, m);
                    pos_y = Y - ordre[n].pos_y;
                    translate_col_eshel(p, imax, jmax, x, -pos_y, ordre, n, p2, imax2, jmax2, mode_interpol);
                }
                int y1, y2;
                if (ordre[n + 1].flag == 2)
                {
                    y1 = jmax2 / 2 - (ordre[n].pos_y - ordre[n + 1].pos_y) / 2;
                }
                else
                {
                    y1 = jmax2 / 2 - (ordre[n - 1].pos_y - ordre[n].pos_y) / 2;
                }
                if (ordre[n - 1].flag == 2)
                {
                    y2 = jmax2 / 2 + (ordre[n - 1].pos_y - ordre[n].pos_y) / 2;
                }
                else
                {
                    y2 = jmax2 / 2 + (ordre[n].pos_y - ordre[n + 1].pos_y) / 2;
                }
                if (y1 < 0 || y2 < 0)
                {
                    int k = n + 1;
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Impossible d'extraire l'ordre (opération de soustraction du fond) : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Unable to extract order (background soustraction operation) : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
                MathUtil Maths = new MathUtil();
                int cpt = Math.Abs(ordre[n].max_x - ordre[n].min_x + 1);
                double[] tabX = new double[cpt];
                double[] tabY = new double[cpt];
                double[] tabSigma = new double[cpt];
                int degre = 5;
                double Sigma;
                double sb;
                double moy = 0.0;
                int N = 0;

                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    moy += p2[y1 * imax2 + x1];
                    N++;
                }
                moy /= N;
                N = 0;
                sb = moy + 1000;
                double total3 = 0.0, total4 = 0.0;
                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    if (p2[y1 * imax2 + x1] < sb)
                    {
                        tabX[N] = x1;
                        tabY[N] = p2[y1 * imax2 + x1];
                        total3 += tabY[N];
                        total4 += (tabY[N] * tabY[N]);
                        tabSigma[N] = 1;
                        N++;
                    }
                }
                // The spread is sqrt(|mean of squares − square of mean|) over the accepted
                // samples. For samples 10 and 14: mean 12, mean of squares 148, so sig1 = sqrt(4)
                // = 2.
                double med1 = (double)total3 / N;
                double sig1 = Math.Sqrt(Math.Abs((total4 / N) - med1 * med1));
                Sigma = 0.0;
                double[] Coefficients = new double[degre + 1];
                for (int i = 0; i <= degre; i++)
                    Coefficients[i] = 0.0;
                if (Maths.fitPoly(N, degre, tabX, tabY, tabSigma, Coefficients, ref Sigma) == false)
                {
                    int k = n + 1;
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Erreur d'ajutement du fond inter-ordre : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Fitting error during inter-order evaluation : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                moy = 0.0;
                N = 0;
                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    moy += p2[y2 * imax2 + x1];
                    N++;
                }
                moy /= N;
                N = 0;
                sb = moy + 1000;
                double total = 0.0, total2 = 0.0;
                for (int x1 = ordre[n].min_x - 1; x1 < ordre[n].max_x - 1; x1++)
                {
                    if (p2[y2 * imax2 + x1] < sb)
                    {
                        tabX[N] = x1;
                        tabY[N] = p2[y2 * imax2 + x1];
                        tabSigma[N] = 1;
                        total += tabY[N];
                        total2 += (tabY[N] * tabY[N]);
                        N++;
                    }
                }
                double med2 = (double)total / N;
                double sig2 = Math.Sqrt(Math.Abs((total2 / N) - med2 * med2));
                Sigma = 0.0;
                double[] Coefficients2 = new double[degre + 1];
                for (int i = 0; i <= degre; i++)
                    Coefficients2[i] = 0.0;
                if (Maths.fitPoly(N, degre, tabX, tabY, tabSigma, Coefficients2, ref Sigma) == false)
                {
                    int k = n + 1;
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Erreur d'ajutement du fond inter-ordre : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Fitting error during inter-order evaluation : " + k, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The average of the two edge-row spreads.
                double sig_global = (double)(sig1 + sig2) / 2.0;
                for (int x1 = 0; x1 < imax2; x1++)
                {
                    double Y1 = 0.0;
                    for (int m = 0; m <= degre; m++)
                        Y1 += Coefficients[m] * Math.Pow((double)x1, m);
                    double Y2 = 0.0;
                    for (int m = 0; m <= degre; m++)
                        Y2 += Coefficients2[m] * Math.Pow((double)x1, m);
                    int moy1 = (int)((Y1 + Y2) / 2);
                    for (int y = 0; y < jmax2; y++)
                    {
                        int pos = y * imax2 + x1;
                        p2[pos] = p2[pos] - moy1;
                    }
                }
                double slant = ordre[n].slant;
                double slant_rad = slant * Math.PI / 180.0;
                int cpt2 = jmax2 / 2;
                for (int y = 0; y < jmax2; y++)
                {
                    double diff = y + 1 - cpt2;
                    double slant_pix = diff * (Math.Tan(slant_rad));
                    translate_line_eshel(p2, imax2, jmax2, y, slant_pix, mode_interpol);
                }
                int delta = param_init.wide_y;
                int taly1 = jmax2 / 2 - delta / 2;
                int taly2 = jmax2 / 2 + delta / 2;
                if (!param_init.bin_opt)
                {
                    if (!l_add(p2, imax2, jmax2, taly1, taly2, ordre[n].min_x, ordre[n].max_x, profil))
                        return false;
                }
                else
                {
                    // l_opt6 takes profil before the row limits, which is a different argument
                    // order from l_add.
                    if (!l_opt6(p2, p_tung, imax2, jmax2, profil, taly1, taly2, ordre[n].min_x, ordre[n].max_x, param_init.opt_coef, param_init.RON, param_init.gain))
                        return false;
                }

                // These marks overwrite p2 after profil has been filled, so they do not change the
                // binned result. They fall on the same rows and columns as in extract_order.
                if (param_init.test3)
                {
                    y1--;
                    y2--;
                    for (int x1 = 0; x1 < imax2; x1++)
                    {
                        int pos = (y1 - 1) * imax2 + x1; p2[pos] = (short)(10000);
                        pos = (y2 + 1) * imax2 + x1; p2[pos] = (short)(10000);
                    }
                }
                if (param_init.test3)
                {
                    y1 = taly1 - 1;
                    y2 = taly2 - 1;
                    for (int x1 = 0; x1 < imax2; x1++)
                    {
                        int pos = (y1 - 1) * imax2 + x1;
                        p2[pos] = (int)(20000);
                        pos = (y2 + 1) * imax2 + x1;
                        p2[pos] = (int)(20000);
                    }
                }
                if (param_init.test3)
                {
                    for (int y = 0; y < jmax2; y++)
                    {
                        int pos = y * imax2 + ordre[n].min_x - 1;
                        p2[pos] = (int)(30000);
                        pos = y * imax2 + ordre[n].max_x - 1;
                        p2[pos] = (int)(30000);
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + err);
                return false;
            }
        }

    }
}
