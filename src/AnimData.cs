/*
 * Builds spectral animations from plain-text lists that hold one "name value" pair per line, where
 * the value is a Julian day or a phase. gen_in and gen_out write such lists, and convert_phase
 * rewrites a list with phases. data_anim_dat or data_anim_fits resample every listed input
 * spectrum on a common wavelength grid with a cubic spline, then interpolate linearly in time to
 * write one @-prefixed .dat spectrum per target day. plot_anim, data2image and make_animated_gif
 * consume those @ files as plots, as rows of a 16-bit FITS image, or as frames of a GIF. The class
 * has no fields, so the only link between calls is the files they leave in the working folder, and
 * the steps must run in that order. Every method logs progress by appending to the given TextBox
 * and reports failures in message boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
namespace dalsavan
{
    /// <summary>
    /// Each method takes the working folder as path and joins it directly to file stems, so path
    /// must already end with a directory separator. On a failed check, a method shows a message and
    /// returns false.
    /// </summary>
    class AnimData
    {
        /// <summary>
        /// Reads entree.lst, where each line is an image name and a Julian day, and turns each day
        /// into a phase with Spectro.compute_phase from jd0 and periode. It then writes sortie.lst
        /// in the order left by trie_2entrees, with one wrapped copy added at each end. It returns
        /// false when the list is missing or a line does not split into exactly two fields.
        /// </summary>
        public bool convert_phase(string path, string entree, string sortie, double jd0, double periode, TextBox txtOut)
        {
            try
            {
                string er;
                // Stems from the caller carry no extension; ".lst" is added here, so entree "obs"
                // reads path + "obs.lst".
                er = path + entree + ".lst";
                if (!File.Exists(er))
                {
                    MessageBox.Show("Le fichier " + er + " est introuvable.",Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                StreamReader f;
                f = new StreamReader(er);
                string ss;
                string[] column;
                char[] separators = { ' ', '\t' };
                int n = 0;
                // The first pass only counts valid lines so the arrays below can be sized. A line
                // with any other field count aborts before anything is written, and lines of
                // length zero are skipped.
                while ((ss = f.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    // Splitting on spaces and tabs with RemoveEmptyEntries collapses runs of
                    // either, so "img1   2455000.5" yields exactly two fields.
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        f.Close(); f.Dispose();
                        return false;
                    }
                    n++;
                }
                f.Close(); f.Dispose();

                int n_image = n;
                string[] name_image = new string[n];
                double[] jd = new double[n];
                double[] phase = new double[n];

                // The second pass rereads the same file and fills arrays sized from the first
                // count, so it relies on the file still holding n valid lines.
                f = new StreamReader(er);
                n = 0;
                while ((ss = f.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        f.Close(); f.Dispose();
                        return false;
                    }
                    name_image[n] = Convert.ToString(column[0]);
                    jd[n] = Convert.ToDouble(column[1]);
                    n++;
                }
                f.Close(); f.Dispose();

                for (int i = 0; i < n_image; i++)
                {
                    Spectro spec = new Spectro();
                    // Each Julian day is converted independently with the same reference day jd0
                    // and period, so phase[i] stays paired with name_image[i].
                    phase[i] = spec.compute_phase(jd[i], jd0, periode);
                }
                // tri des images par phases croissantes
                Processing trie = new Processing();
                // Both arrays go into trie_2entrees together. Every write below pairs phase[i]
                // with name_image[i], so that call must leave the two arrays aligned.
                trie.trie_2entrees(phase, name_image, true);

                er = path + sortie + ".lst";
                StreamWriter g;
                // StreamWriter replaces any existing sortie.lst instead of appending to it.
                g = new StreamWriter(er);
                txtOut.Text = txtOut.Text + "Génération du fichier " + er + "...\r\n";
                // Moving the caret to the end and scrolling keeps the newest log line visible.
                // DoEvents lets the form repaint while the method still holds the UI thread.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                double pp;
                // Rajoute la dernière image au début
                pp = phase[n_image -1] - 1.0; 
                // "0.######" prints up to six decimals and drops trailing zeros, so -0.1 is
                // written as "-0.1" and 0.25 as "0.25".
                ss = name_image[n_image - 1] + " " + pp.ToString("0.######");
                g.WriteLine(ss);

                for (int i = 0; i < n_image; i++)
                {
                    // The rows between the two wrapped copies give each image once, with its phase
                    // unchanged.
                    ss = name_image[i] + " " + phase[i].ToString("0.######");
                    g.WriteLine(ss);
                }
                
                // Repete la première image
                pp = phase[0] + 1.0;
                // The first image is repeated one period later, with phase[0] + 1.0, so 0.1
                // becomes 1.1.
                ss = name_image[0]+ " " + pp.ToString("0.######");
                g.WriteLine(ss);

                g.Flush();
                g.Close();
                txtOut.Text = txtOut.Text + "Ok \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // Exception.ToString includes the type, message and stack trace, so parse errors
                // and I/O failures all show in full.
                MessageBox.Show("Erreur : " + ex);
            }

            return true;
        }


        public bool data_anim_dat(string path, string in_list, string out_list, double x1, double x2, double pas, bool flag_interpol, TextBox txtOut)
        {
            /*
             * x1 : longueur d'onde minimale
             * x2 : longueur d'onde maximale
             * pas : en Angströms
             * in_list : liste donnée en entrée
             * out_list : liste donnée en sortie
             */
             
            try
            {
                double tempo;
                // vérifier ordre croissant
                if (x1 > x2) // inversion
                {
                    // The swap keeps x1 as the lower bound, so a request for 6600 to 6500 is
                    // handled as 6500 to 6600 and the step count below stays positive for a
                    // positive pas.
                    tempo = x1; x1 = x2; x2 = tempo;
                }
                string er;
                // The list is opened three times below; each pass walks its lines in the same
                // order, so index n_image means the same spectrum in every pass.
                er = path + in_list + ".lst";
                if (!File.Exists(er))
                {
                    MessageBox.Show("Le fichier " + er + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                StreamReader d;
                d = new StreamReader(er);
                string ss;
                string[] column;
                char[] separators = { ' ', '\t' };
                int n_image = 0;

                string erfile, erdat; // nom fichier
                // The first pass checks the layout of each line and that a .dat file with the
                // listed stem exists in the same folder. n_image counts the entries.
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    erfile = Convert.ToString(column[0]);
                    // The day is parsed but not kept, so that a malformed number fails here,
                    // before any spectrum file is opened.
                    Convert.ToDouble(column[1]);
                    // lecture fichier dat
                    erdat = path + erfile + ".dat";
                    if (!File.Exists(erdat))
                    {
                        MessageBox.Show("Le fichier " + erdat + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    n_image++;
                }
                d.Close(); d.Dispose();

                // nl keeps the number of spectra for sizing; n_image is reset and reused as a
                // running index by each later pass.
                int nl = n_image;
                int[] numpoints = new int[n_image];
                double[] jd = new double[n_image];

                d = new StreamReader(er);
                n_image = 0;
                string ois;
                double ffg;
                // The second pass opens each .dat, counts its points into numpoints and stores the
                // list's day in jd at the same index.
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    ois = Convert.ToString(column[0]);
                    ffg = Convert.ToDouble(column[1]);

                    erdat = path + ois + ".dat";
                    StreamReader d1;
                    d1 = new StreamReader(erdat);

                    // grrr and iepe act as flags, set to 1 once a point reaches the upper or the
                    // lower bound of the requested range.
                    int grrr = 0;

                    int iepe = 0;
                    int itot = 0;
                    while ((ss = d1.ReadLine()) != null)
                    {
                        ss.Trim();
                        if (ss.Length == 0)
                            continue;
                        column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                        if (column.Length != 2)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                            d.Close(); d.Dispose();
                            return false;
                        }
                        double locob = Convert.ToDouble(column[0]);
                        Convert.ToDouble(column[1]);
                        // Both flags must end up set. A spectrum spanning 6490 to 6610 passes for
                        // the range 6500 to 6600, but one starting at 6505 is refused by the check
                        // below.
                        if (locob <= x1) iepe = 1;
                        if (locob >= x2) grrr = 1;
                        itot++;
                    }
                    d1.Close(); d1.Dispose();

                    // itot counts only the non-empty lines with two fields, which is exactly how
                    // many values the third pass will store.
                    numpoints[n_image] = itot;
                    jd[n_image] = ffg;
                    n_image++;
                    if (grrr == 0 || iepe == 0)
                    {
                        MessageBox.Show("Limites (lambda1, lambda2) incorrectes dans le fichier" + erdat, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        d.Close(); d.Dispose();
                        return false;
                    }
                }
                d.Close(); d.Dispose();

                // Calcul le nombre de pas
                int nx = (int)((x2 - x1) / pas);
                // nx truncates (x2 - x1) / pas. For 6500 to 6600 with pas 0.5 it is 200, giving
                // grid points 6500, 6500.5 up to 6599.5, so x2 itself is never sampled. ytot holds
                // one row of nx resampled intensities per listed spectrum.
                double[,] ytot = new double[nl, nx];
                d = new StreamReader(er);
                n_image = 0;
                // The third pass rereads each .dat in full, fits a spline through it and samples
                // the spline on the common grid.
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    erfile = Convert.ToString(column[0]);
                    Convert.ToDouble(column[1]);
                    // lecture fichier dat
                    erdat = path + erfile + ".dat";

                    StreamReader d1;
                    d1 = new StreamReader(erdat);

                    // The five arrays are sized from this spectrum's count in the second pass.
                    // doubly, cubys and rusys receive the coefficients that spline computes and
                    // seval later reads.
                    double[] col_tempo0 = new double[numpoints[n_image]];
                    double[] col_tempo1 = new double[numpoints[n_image]];
                    double[] doubly = new double[numpoints[n_image]];
                    double[] cubys = new double[numpoints[n_image]];
                    double[] rusys = new double[numpoints[n_image]];

                    int itot = 0;
                    while ((ss = d1.ReadLine()) != null)
                    {
                        ss.Trim();
                        if (ss.Length == 0)
                            continue;
                        column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                        if (column.Length != 2)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                            d.Close(); d.Dispose();
                            return false;
                        }
                        double or1 = Convert.ToDouble(column[0]);
                        double fgf = Convert.ToDouble(column[1]);
                        
                        // Values are stored in file order; the spline routine receives them as
                        // given, so each .dat is expected to list wavelengths in increasing order.
                        col_tempo0[itot] = or1;
                        col_tempo1[itot] = fgf;
                        itot++;
                    }
                    d1.Close(); d1.Dispose();
                    
                    int k = itot;
                    //spline cubique
                    MathLib ployolf = new MathLib();
                    // spline works on the k points just read, and every seval call below must get
                    // the same five arrays so it reads the coefficients of this spectrum.
                    ployolf.spline(k, col_tempo0, col_tempo1, doubly, cubys, rusys);

                    for (int i = 0; i < nx; i++)
                    {
                        double vv = x1 + i * pas;
                          
                        // Each grid wavelength x1 + i * pas is evaluated on this spectrum's
                        // spline; flag_interpol is passed to seval unchanged.
                        double ff = ployolf.seval(k, vv, col_tempo0, col_tempo1, doubly, cubys, rusys , flag_interpol);
                        ytot[n_image, i] = ff;
                    }

                    n_image++;
                }
                d.Close(); d.Dispose();

                // Génère les fichier data
                double[] jourj = new double[nl];
                double[] yytot = new double[nl];
                // out_list.lst is opened without an existence check, so a missing file throws and
                // is reported by the catch.
                string erout = path + out_list + ".lst";
                d = new StreamReader(erout);
                string crand;
                double mydoblemax;
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    // Mon fichier
                    crand = Convert.ToString(column[0]);
                    mydoblemax = Convert.ToDouble(column[1]);
                    // A target day outside the span from the first to the last input day is
                    // refused, so nothing is extrapolated in time. With input days 100 to 130, a
                    // target of 131 stops the run, leaving the @ files of earlier targets on disk.
                    if (mydoblemax < jd[0] || mydoblemax > jd[nl - 1])
                    {
                        MessageBox.Show("Le jour julien " + mydoblemax.ToString() + " est hors limites dans le fichier de sortie " + crand, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    // Fichier de sortie
                    erdat = path + "@" + crand + ".dat";
                    StreamWriter g;
                    g = new StreamWriter(erdat);
                    txtOut.Text = txtOut.Text + "Génération du fichier " + erdat + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // For each grid wavelength, the column of ytot across all spectra is copied
                    // into jourj and yytot and interpolated at the target day. Days 100 and 110
                    // with values 0.8 and 1.0 give 0.9 at day 105.
                    for (int i = 0; i < nx; i++)
                    {
                        for (int j = 0; j < nl; j++)
                        {
                            jourj[j] = jd[j];
                            yytot[j] = ytot[j, i];
                        }
                        double oui = lin_inter(nl, mydoblemax, jourj, yytot);
                        double vv = x1 + i * pas;
                        // ".0000" prints four decimals, so 6562.8 becomes 6562.8000; the intensity
                        // uses the default double format.
                        ss = vv.ToString(".0000") + " " + oui.ToString();
                        g.WriteLine(ss);
                    }
                    g.Flush();
                    g.Close();

                }
                d.Close(); d.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }

            return true;
        }




        /// <summary>
        /// Performs the same resampling and time interpolation as data_anim_dat, but reads each
        /// spectrum from path + name + Global.FITS with FileIO.ChargeSpectreFits. The code reads
        /// wavelengths from column 0 of fitsfile.spectre, intensities from column 1, and the point
        /// count from n.
        /// </summary>
        public bool data_anim_fits(string path, string in_list, string out_list, double x1, double x2, double pas, bool flag_interpol, TextBox txtOut)
        {
            /*
             * x1 : longueur d'onde minimale
             * x2 : longueur d'onde maximale
             * pas : en Angströms
             * in_list : liste donnée en entrée
             * out_list : liste donnée en sortie
             */

            try
            {
                double tempo;
                // vérifier ordre croissant
                if (x1 > x2) // inversion
                {
                    // The swap makes x1 the lower bound, which both the range test and the grid
                    // below rely on.
                    tempo = x1; x1 = x2; x2 = tempo;
                }
                string er;
                er = path + in_list + ".lst";
                if (!File.Exists(er))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier " + er + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Le fichier " + er + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                StreamReader d;
                d = new StreamReader(er);
                string ss;
                string[] column;
                char[] separators = { ' ', '\t' };
                int n_image = 0;

                string erfile, erfits; // nom fichier fit
                // The first pass checks the list layout and that every named FITS file exists,
                // before any spectrum is loaded.
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    erfile = Convert.ToString(column[0]);
                    // The day is parsed and discarded here only so that a bad value stops the run
                    // before the loading passes.
                    Convert.ToDouble(column[1]);
                    // lecture fichier fits
                    erfits = path + erfile + Global.FITS;
                    if (!File.Exists(erfits))
                    {
                        if(Global.LANGUE=="FR")
                            MessageBox.Show("Le fichier " + erfits + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + erfits + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    n_image++;
                }
                d.Close(); d.Dispose();

                int nl = n_image;
                int[] numpoints = new int[n_image];
                double[] jd = new double[n_image];
                // A single FileIO is reused for every load, and spectre is read right after each
                // ChargeSpectreFits call, before the next file is loaded.
                FileIO fitsfile = new FileIO();

                d = new StreamReader(er);
                n_image = 0;
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    string origen = Convert.ToString(column[0]);
                    double jd1 = Convert.ToDouble(column[1]);
                    string oo = path + origen + Global.FITS;
                   
                    int n = 0;
                    // The range test below compares only the first and last rows of column 0, so
                    // it relies on the wavelengths being in increasing order and on n being at
                    // least 1.
                    fitsfile.ChargeSpectreFits(oo, ref n);
                    // A file is rejected when x1 lies below the first wavelength or x2 lies
                    // above the last one.
                    if (x1 < fitsfile.spectre[0, 0] || x2 > fitsfile.spectre[n - 1, 0])
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Limites (lambda1, lambda2) incorrectes dans le fichier" + oo, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                           MessageBox.Show("Invalid (lambda1, lambda2) interval in the file " + oo, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    
                    // n from this load sizes the arrays of the third pass for this spectrum.
                    numpoints[n_image] = n;
                    jd[n_image] = jd1;
                    n_image++;
                   
                }
                d.Close(); d.Dispose();

                // Calcul le nombre de pas
                int nx = (int)((x2 - x1) / pas);
                double[,] ytot = new double[nl, nx];
                d = new StreamReader(er);
                n_image = 0;
                // The third pass loads each FITS file again and copies its first n rows into the
                // spline input. The copy relies on the reload giving the same n that the second
                // pass stored.
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    erfile = Convert.ToString(column[0]);
                    Convert.ToDouble(column[1]);
                  
                    // lecture fichier fits
                    erfits = path + erfile + Global.FITS;
                    int n = 0;
                    fitsfile.ChargeSpectreFits(erfits, ref n);

                    double[] col_tempo0 = new double[numpoints[n_image]];
                    double[] col_tempo1 = new double[numpoints[n_image]];
                    double[] doubly = new double[numpoints[n_image]];
                    double[] cubys = new double[numpoints[n_image]];
                    double[] rusys = new double[numpoints[n_image]];

                    // spectre is copied into separate arrays because the spline routines take
                    // one-dimensional wavelength and intensity arrays.
                    for (int i = 0; i < n; i++)
                    {
                        col_tempo0[i] = fitsfile.spectre[i, 0];
                        col_tempo1[i] = fitsfile.spectre[i, 1];
                    }
                    int k = n;
                    //spline cubique
                    MathLib ployolf = new MathLib();
                    // From here the steps match the .dat variant: spline, evaluate at the nx grid
                    // points, and store the results as row n_image of ytot.
                    ployolf.spline(k, col_tempo0, col_tempo1, doubly, cubys, rusys);

                    for (int i = 0; i < nx; i++)
                    {
                        double vv = x1 + i * pas;
                        double ff = ployolf.seval(k, vv, col_tempo0, col_tempo1, doubly, cubys, rusys , flag_interpol);
                        ytot[n_image, i] = ff;
                    }
                     n_image++;
                }
                d.Close(); d.Dispose();

                // Génère les fichier data
                double[] jourj = new double[nl];
                double[] yytot = new double[nl];
                string erout = path + out_list + ".lst";
                d = new StreamReader(erout);
                string crand;
                double mydoblemax;
                while ((ss = d.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    // Mon fichier
                    crand = Convert.ToString(column[0]);
                    mydoblemax = Convert.ToDouble(column[1]);
                    // As in the .dat variant, a target day must lie between the first and last
                    // input days, so the input list must be in increasing day order.
                    if (mydoblemax < jd[0] || mydoblemax > jd[nl - 1])
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le jour julien " + mydoblemax.ToString() + " est hors limites dans le fichier de sortie " + crand, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("The Julian day " + mydoblemax.ToString() + " is out the limit in the output file " + crand, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        d.Close(); d.Dispose();
                        return false;
                    }
                    // Fichier de sortie
                    string erdat = path + "@" + crand + ".dat";
                    StreamWriter g;
                    g = new StreamWriter(erdat);
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Génération du fichier " + erdat + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Synthesis of file " + erdat + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    for (int i = 0; i < nx; i++)
                    {
                        for (int j = 0; j < nl; j++)
                        {
                            jourj[j] = jd[j];
                            yytot[j] = ytot[j, i];
                        }
                        // lin_inter gets all nl days and the intensities at grid point i, and
                        // returns their value at the target day mydoblemax.
                        double oui = lin_inter(nl, mydoblemax, jourj, yytot);
                        double vv = x1 + i * pas;
                        ss = vv.ToString(".0000") + " " + oui.ToString();
                        g.WriteLine(ss);
                    }
                    g.Flush();
                    g.Close();

                }
                d.Close(); d.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }

            return true;
        }



        /// <summary>
        /// Checks that files name1 through name&lt;nombre&gt; with the Global.FITS extension exist.
        /// It then writes @@.lst with one line per file: the stem without path or extension, and
        /// the Julian day derived from the date_obs header value.
        /// </summary>
        public bool gen_in(string path, string name, int nombre, TextBox txtOut)
        {
            try
            {
                // Every file is checked before the list is created, so a missing image leaves no
                // new @@.lst.
                for (int i = 1; i <= nombre; i++)
                {
                    string er = path + name + i.ToString() + Global.FITS;
                    if (!File.Exists(er))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("L'image " + er + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Image " + er + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // The list name is fixed, so each run replaces the previous @@.lst in the folder.
                string ofn = path + "@@.lst";
                StreamWriter f;
                f = new StreamWriter(ofn);
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Génération du fichier " + ofn + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Synthesis file " + ofn + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                FileIO spec = new FileIO();
                for (int i = 1; i <= nombre; i++)
                {
                    string ss = path + name + i.ToString() + Global.FITS;
                    int n = 0;
                    // A non-zero return from ChargeSpectreFits is treated as a failed load and
                    // ends the run with false.
                    if (spec.ChargeSpectreFits(ss, ref n) != 0)
                        return false;
                    // fichier fits chargé
                    // fabrique la chaîne 
                    DateTime d = DateTime.Now;
                    // DateTime.Parse interprets date_obs with the current culture; text it cannot
                    // parse throws into the catch.
                    d = DateTime.Parse(spec.header_profil.date_obs);
                    string MoisString = d.Month.ToString();
                    if (d.Month < 10)
                        MoisString = "0" + MoisString;
                    string JourString = d.Day.ToString();
                    if (d.Day < 10)
                        JourString = "0" + JourString;
                    // Fraction de jour
                    double heuri = d.Hour;
                    double minut = d.Minute;
                    double second = d.Second;
                    // The time of day becomes a fraction of a day: 21:30:00 gives (21 + 30/60 +
                    // 0/3600) / 24 = 0.895833. Second is a whole number, so fractions of a second
                    // are dropped.
                    double fjour = (heuri + minut / 60 + second / 3600) / 24;
                    Vhelio jj = new Vhelio();
                    double jour_decimal = d.Day + fjour;
                    // date2jd takes the day with its fraction, then the month and year; for the
                    // 15th at 21:30 the day argument is 15.895833.
                    double jour_julien = jj.date2jd(jour_decimal, d.Month, d.Year);
                    // Six decimals of a day is about 0.09 s. The stem is written bare because
                    // readers such as data_anim_fits add path and Global.FITS back.
                    string erfile = name + i.ToString() + " " + jour_julien.ToString("0.######");
                    f.WriteLine(erfile);
                }
                f.Flush();
                f.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes name.lst with the entries text1, text2, and so on, spaced step days apart from y1
        /// through y2 inclusive. The entry count is returned through nombre. If step is zero the loop
        /// never ends; a negative step is used by its magnitude.
        /// </summary>
        public bool gen_out(string path, string name, string text, double y1, double y2, double step, ref int nombre, TextBox txtOut)
        {
            // y1, y2 : limites de temps
            // step : pas
            // name : nom du fichier de sortie

            try
            {
                double tempo;
                // After the swap y1 is at most y2, so the first pass of the loop always runs and
                // at least one line is written.
                if (y1 > y2)
                {
                    tempo = y1; y1 = y2; y2 = tempo;
                }
                string ofn = path + name + ".lst";
                StreamWriter f;
                f = new StreamWriter(ofn);
                txtOut.Text = txtOut.Text + "Génération du fichier " + ofn + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                int i = 1;
                double jj;
                // With y1 = 10, y2 = 12 and step 0.5, the lines run from text1 10 to text5 12. jj
                // grows by repeated addition, so whether y2 itself appears depends on the running
                // sum staying at or below y2.
                for (jj = y1; jj <= y2; jj += Math.Abs(step))
                {
                    // The names text1, text2 and so on become the @text1.dat outputs of the
                    // data_anim methods and the @text1.png frames that make_animated_gif expects.
                    string ss = text + i.ToString() + " " + jj.ToString("0.######");
                    f.WriteLine(ss);
                    i++;
                }
                // i was incremented once after the last line, so nombre equals the number of lines
                // written.
                nombre = i - 1;

                f.Flush();
                f.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }

            return true;
        }

        // interpolation linéaire
        private double lin_inter(int n, double v, double[] x, double[] y)
        {
            int k;
            // The search stops at the first k from 1 whose x[k] is at or above v. This needs x in
            // increasing order, at least two points and v no greater than the last x, or x[k]
            // below runs past the end.
            for (k = 1; k < n; k++)
                if (x[k] >= v)
                    break;
            // With x = {10, 20, 30}, y = {1, 3, 7} and v = 25, k is 2 and the value is 3 + (25 -
            // 20) / (30 - 20) * (7 - 3) = 5. When v equals x[0], the result is y[0]. Equal
            // neighbouring x values give a zero divisor, which in double arithmetic yields
            // Infinity or NaN rather than an exception.
            double val = y[k - 1] + (v - x[k - 1]) / (x[k] - x[k - 1]) * (y[k] - y[k - 1]);
            return val;
        }
        // interpolation quadratique
        private double quad_inter(int n, double v, double[] x, double[] y)
        {
            int k;
            double tempo = 0.0;
            // The search starts at 2 so that k - 2 is a valid index, and three points are always
            // available when n is at least 3. With x = {0, 1, 2, 3} and v = 1.5 it stops at k = 2,
            // using points 0, 1 and 2.
            for (k = 2; k < n; k++)
                if (x[k] >= v)
                    break;

            double x1 = x[k - 2];
            double x2 = x[k - 1];
            double x3 = x[k];
            double y1 = y[k - 2];
            double y2 = y[k - 1];
            double y3 = y[k];
            MathLib mat = new MathLib();
            // interpol_3p returns its result through tempo, which keeps the starting 0.0 unless
            // the call writes it.
            mat.interpol_3p(x1, y1, x2, y2, x3, y3, v, ref tempo);
            return tempo;
        }

        public bool plot_anim(string path, string path_gnuplot,
            string out_list, double x1, double x2, double y1, double y2, int TailleX, int TailleY, ref int nombre,
             string titre, TextBox txtOut)
        {
            // y1, y2 : intensites
            // x1, x2 : longueurs d'onde

            try
            {
                // path1 has each backslash doubled and is the form handed to plot_spectre_manu2;
                // path itself is still used for the existence check and the log.
                string path1 = path.Replace("\\","\\\\");
                Spectro sp = new Spectro();
                string er;
                er = path + out_list + ".lst";
                StreamReader f;
                f = new StreamReader(er);
                string ss;
                string[] column;
                char[] separators = { ' ', '\t' };
                int i = 1;
                while ((ss = f.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        f.Close(); f.Dispose();
                        return false;
                    }

                    string oir = Convert.ToString(column[0]);
                    // The @ prefix matches the names written by data_anim_dat and data_anim_fits
                    // for the same stems.
                    oir = "@" + oir;
                    double doubls = Convert.ToDouble(column[1]);
                    // Vérifier existence fichier .dat
                    string erdat = path + oir + ".dat";
                    if (!File.Exists(erdat))
                    {
                        if(Global.LANGUE=="FR")
                            MessageBox.Show("Le fichier " + erdat + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + erdat + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        
                         return false;
                    }
                    else
                    {
                        // plot
                        string afr = titre + " (" + i.ToString() + ") - JD = " + doubls.ToString("0.000");
                        if(Global.LANGUE=="FR")
                            txtOut.Text = txtOut.Text + "Ecriture du fichier plot " + path + oir + ".png \r\n";
                        else
                            txtOut.Text = txtOut.Text + "Write plot file " + path + oir + ".png \r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        // The title for titre "Star", the third line and day 2455000.1267 reads
                        // "Star (3) - JD = 2455000.127". A failed plot stops the loop and returns
                        // false.
                        if (!sp.plot_spectre_manu2(path1,  path_gnuplot ,
                            oir, x1, y1, x2, y2, TailleX, TailleY, afr))
                            return false;
                    }

                    // i counts only plotted lines, so blank lines do not shift the index shown in
                    // titles.
                    i++;

                }
                // With three plotted lines, i has reached 4 and nombre becomes 3.
                nombre = i - 1;
                f.Close(); f.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Stacks the @ spectra named in out_list.lst into one FITS image: one row per listed
        /// spectrum, one column per wavelength sample. Intensities are multiplied by coef and
        /// clamped to 16-bit signed pixels, and the image is written to path@nom_image with the
        /// Global.FITS extension.
        /// </summary>
        public bool data2image(string path, string out_list, string nom_image, double coef, TextBox txtOut)
        {
            // nom_image : image résultat
            try
            {
                string er;
                er = path + out_list + ".lst";
                StreamReader f;
                f = new StreamReader(er);
                string ss;
                string[] column;
                char[] separators = { ' ', '\t' };
                // Fabrique l'image à partir des fichiers .dat

                ss = f.ReadLine();
                // Only the first line is read here, without skipping blanks, to size the image
                // from its .dat file; an empty list leaves ss null and the resulting exception is
                // caught.
                ss.Trim();
                column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                if (column.Length != 2)
                {
                    MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                    f.Close(); f.Dispose();
                    return false;
                }
                string er1;
                er1 = Convert.ToString(column[0]);
                double yr = Convert.ToDouble(column[1]);

                // Vérifier existence fichier .dat
                string pathfiledat = path + "@" + er1 + ".dat";
                if (!File.Exists(pathfiledat))
                {
                    if(Global.LANGUE=="FR")
                        MessageBox.Show("Le fichier " + pathfiledat + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("File " + pathfiledat + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
   
                    return false;
                }
                double[,] data = new double[1, 1];

                FileIO fi = new FileIO();
                // ChargeSpectre is asked for two columns. The loop below reads intensities as
                // data1[1, i], so the array comes back as two rows of nx values.
                if (!fi.ChargeSpectre(pathfiledat, 2, ref data))
                {
                    return false;
                }
                // The array holds two values per point, so 2000 elements give nx = 1000 columns.
                int nx = data.Length / 2;
                f.Close();
                f.Dispose();
                // Fewer than two samples are refused, as a one-pixel-wide image would carry no
                // spectrum.
                if (nx < 2)
                {
                    if(Global.LANGUE=="FR")
                        MessageBox.Show("Taille suivant x incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Invalid size along x-axis.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   
                    return false;
                }
                er = path + out_list + ".lst";
                f = new StreamReader(er);
                // ny starts at 1 and then counts every non-empty line. With 20 listed spectra the
                // image is 21 rows tall, and the last row keeps the zero that a new short array
                // starts with.
                int ny = 1;
                while ((ss = f.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    ny++;
                }
                f.Close();
                f.Dispose();
                // pixels 
                short[] jf = new short[nx * ny];
                int nx2, ny2;
                nx2 = nx;
                ny2 = ny;
                // Boucle pour charger les images
                er = path + out_list + ".lst";
                f = new StreamReader(er);
                int j = 0;
                while ((ss = f.ReadLine()) != null)
                {
                    ss.Trim();
                    if (ss.Length == 0)
                        continue;
                    column = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (column.Length != 2)
                    {
                        MessageBox.Show("ERREUR : le nombre de colonnes est différent de 2 dans le fichier " + er);
                        f.Close(); f.Dispose();
                        return false;
                    }
                    er1 = Convert.ToString(column[0]);
                    yr = Convert.ToDouble(column[1]);
                    // fabriquer le nom
                    pathfiledat = path + "@" + er1 + ".dat";
                    if (!File.Exists(pathfiledat))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + pathfiledat + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + pathfiledat + " is not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                    double[,] data1 = new double[1, 1];
                    if (!fi.ChargeSpectre(pathfiledat, 2, ref data1))
                        return false;
                  
                    // Every row takes nx2 samples, the count of the first spectrum, so each later
                    // .dat must have at least that many points.
                    for (int i = 0; i < nx2; i++)
                    {
                        double tempo1 = data1[1, i];
                        tempo1 *= coef;
                        short doubazi;
                        // Scaled values are clamped to the short range before the cast, and the
                        // cast truncates toward zero. With coef 10000, 0.85 gives 8500, 5.0 gives
                        // 50000 and is stored as 32767, and -0.00027 gives -2.
                        if (tempo1 > 32767)
                            doubazi = 32767;
                        else if (tempo1 < -32768)
                            doubazi = -32768;
                        else
                            doubazi = (short)tempo1;
                        // The offset i + j * nx2 places sample i of spectrum j; for nx2 = 1000, j
                        // = 2 and i = 5 it is 2005.
                        jf[i + j * nx2] = doubazi;
                    }
                    j++;
                }
                f.Close();
                f.Dispose();

                // Ecriture de l'image
                FitsUtil fite = new FitsUtil();
                string pathimage = path + "@" + nom_image + Global.FITS;
                // writeFits gets the pixel buffer with the width and height computed above; any
                // non-zero return is treated as failure.
                if (fite.writeFits(pathimage, jf, nx2, ny2) != 0)
                {
                    return false;
                }
                else
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Ecriture de l'image " + pathimage + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Write image " + pathimage + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }

            return true;
        }

        public bool make_animated_gif(string path, string nom, int nombre, int delai, TextBox txtOut)
        {
            // nom : racine des fichiers
            // nombre : nombre de fichiers
            // delai : en millisecondes
            try
            {
                // Every frame is checked before the encoder starts, so a missing PNG leaves no new
                // GIF.
                for (int i = 1; i <= nombre; i++)
                {
                    string er = path + "@" + nom + i.ToString() + ".png";
                    if (!File.Exists(er))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("L'image " + er + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Image " + er + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                      
                        return false;
                    }
                }
                string ofn = path + "@" + nom + ".gif";
                AnimateGifEncoder ag = new AnimateGifEncoder();
                // Start, SetDelay and SetRepeat are called before any frame is added, and Finish
                // comes only after the last one.
                ag.Start(ofn);
                ag.SetDelay(delai);
                ag.SetRepeat(0);
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Ecriture du fichier " + ofn + " ...\r\n";
                else
                    txtOut.Text = txtOut.Text + "Write file " + ofn + " ...\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                for (int i = 1; i <= nombre; i++)
                {
                    // One dot per frame gives a progress indicator on the current log line; the
                    // final line break is added after Finish.
                    txtOut.Text = txtOut.Text + ".";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    string er = path + "@" + nom + i.ToString() + ".png";
                    // Opened through File.OpenRead (GDI+ does not map a backslash path under Mono);
                    // the stream keeps each PNG locked and is never disposed here.
                    ag.AddFrame(Image.FromStream(File.OpenRead(er)));
                }

                // Finish is the last encoder call; an exception before it leads to the catch,
                // which shows the error and returns false.
                ag.Finish();
                txtOut.Text = txtOut.Text + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }
    }

}
