/*
 * Batch and single-file operations on one-dimensional spectra. Each method builds file names as
 * path plus base name, an optional index and an extension, loads the samples into a new FileIO's
 * spectre array (column 0 wavelength, column 1 intensity), then measures or transforms them. It
 * writes a spectrum, an image or a text table and appends progress lines to the given TextBox.
 * Numbered series run from 1 to nb, and the batch methods check that every input exists before
 * producing any output. Each method uses its own FileIO, so the load call must come before the
 * save call, which receives only a path and a count. Failures show a message box and return false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Timers;


namespace dalsavan
{
    partial class Processing2
    {
        /// <summary>
        /// Measures an equivalent width for each file nom_in1..nom_in{nb} between lambda1 and
        /// lambda2, against a straight continuum drawn between two averaged anchor points, and
        /// writes one "jd width" line per file to path + ew_out + ".dat". Absorption below the
        /// continuum gives a positive width, emission a negative one.
        /// </summary>
        public bool l_ew(string path, string nom_in, int nb, double lambda1, double lambda2, int nb_point_continuum, double delta_jd, string ew_out, TextBox txtOut)
        {
            try
            {
                double bsouv, tpl;
                double lambda, continuum, x1, y1, x2, y2;
                double largeur_natu, jd;
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                // The index searches below scan upward through ascending wavelengths, so the
                // bounds are put in increasing order first; e.g. 6570, 6555 becomes 6555, 6570.
                if (lambda2 < lambda1)
                {
                    bsouv = lambda2;
                    lambda2 = lambda1;
                    lambda1 = bsouv;
                }
                int n, n1, n2, ig;
                string fich;
                // Every input is checked before the output file is created, so a missing file
                // aborts with no .dat written; the message language follows Global.LANGUE.
                for (ig = 1; ig <= nb; ig++)
                {
                    fich = path + nom_in + ig.ToString() + Global.FITS;
                    if (!File.Exists(fich))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + fich + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + fich + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                MathUtil mu = new MathUtil();
                string fout = path + ew_out + ".dat";
                // Creating the writer overwrites any existing file of that name.
                StreamWriter fs = new StreamWriter(fout);
                int nb_cont = nb_point_continuum;
                for (ig = 1; ig <= nb; ig++)
                {
                    fich = path + nom_in + ig.ToString() + Global.FITS;
                    n = 0;
                    // A non-zero result from ChargeSpectreFits means the read failed; the method
                    // then returns false without showing a message.
                    if (fio.ChargeSpectreFits(fich, ref n) != 0)
                        return false;
                    // n1 becomes the first sample at or above lambda1 and n2 the first at or above
                    // lambda2; either stays 0 if no sample reaches its bound.
                    n1 = 0;
                    n2 = 0;
                    for (int i = 0; i < n; i++)
                    {
                        if (fio.spectre[i, 0] >= lambda1)
                        {
                            n1 = i;
                            break;
                        }
                    }
                    // Starting at n1 is enough because lambda2 >= lambda1 after the swap.
                    for (int i = n1; i < n; i++)
                    {
                        if (fio.spectre[i, 0] >= lambda2)
                        {
                            n2 = i;
                            break;
                        }
                    }
                    x1 = 0.0;
                    y1 = 0.0;
                    // The left anchor averages samples n1, n1-1, ..., n1-nb_cont+1, e.g. nb_cont =
                    // 3 and n1 = 100 use samples 100, 99 and 98. If n1 < nb_cont - 1 the index
                    // goes negative, the array access throws and the catch returns false.
                    for (int i = 0; i < nb_cont; i++)
                    {
                        y1 += fio.spectre[n1 - i, 1];
                        x1 += fio.spectre[n1 - i, 0];
                    }
                    y1 = y1 / nb_cont;
                    x1 = x1 / nb_cont;
                    x2 = 0.0;
                    y2 = 0.0;
                    // The right anchor averages samples n2 .. n2+nb_cont-1 in the same way, and
                    // that range must stay below n.
                    for (int i = 0; i < nb_cont; i++)
                    {
                        y2 += fio.spectre[n2 + i, 1];
                        x2 += fio.spectre[n2 + i, 0];
                    }
                    y2 = y2 / nb_cont;
                    x2 = x2 / nb_cont;
                    tpl = 0.0;
                    // Both window ends are included. Each term is the fractional depth at one
                    // sample: a continuum of 1.0 and a flux of 0.6 add 0.4.
                    for (int i = n1; i <= n2; i++)
                    {
                        lambda = fio.spectre[i, 0];
                        continuum = 0.0;
                        // continuum is set through ref from the two anchors (x1, y1) and (x2, y2)
                        // at this wavelength; a zero continuum makes the division give infinity or
                        // NaN rather than an exception.
                        mu.interpol_2p(x1, y1, x2, y2, lambda, ref continuum);
                        tpl += (1.0 - fio.spectre[i, 1] / continuum) * 1.0;
                    }
                    // The summed depth becomes a width by multiplying by the wavelength step,
                    // taken from the first two window samples, which assumes even sampling: a sum
                    // of 8.0 at 0.5 per sample gives 4.0.
                    largeur_natu = fio.spectre[n1 + 1, 0] - fio.spectre[n1, 0];
                    tpl = tpl * largeur_natu;
                    // jd_mid comes from the header read with this spectrum; subtracting delta_jd
                    // shifts the time axis, e.g. jd_mid 1000.25 with delta_jd 1000 gives 0.25.
                    jd = fio.header_profil.jd_mid - delta_jd;
                    // jd uses the default ToString, so its decimal separator follows the current
                    // culture in both the TextBox line and the file line; the width keeps four
                    // decimals.
                    txtOut.Text = txtOut.Text + fich + "  ->  " + "(" + jd.ToString() + "  ,  " + tpl.ToString("0.0000") + ")" + "\r\n";
                    string s = (jd).ToString() + " " + (tpl).ToString("0.0000");
                    fs.WriteLine(s);
                }
                // The writer is only flushed and closed on this success path.
                fs.Flush();
                fs.Close();
            }
            catch (Exception e)
            {
                // The exception text is shown with a French prefix whatever Global.LANGUE is, and
                // the caller only sees false.
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Estimates a colour temperature for each file from the mean intensities of two wavelength
        /// bands, [lambda11, lambda12] and [lambda21, lambda22], and writes "jd T" lines to path +
        /// ew_out + ".dat".
        /// </summary>
        public bool l_temperature(string path, string nom_in, int nb, double lambda11, double lambda12, double lambda21, double lambda22, double delta_jd, string ew_out, TextBox txtOut)
        {
            try
            {
                double bsouv;
                StreamWriter fs;
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                // Each band is ordered on its own. The bands may come in either order, because
                // swapping them inverts R and negates both the log and the numerator, leaving T
                // unchanged.
                if (lambda12 < lambda11)
                {
                    bsouv = lambda12;
                    lambda12 = lambda11;
                    lambda11 = bsouv;
                }
                if (lambda22 < lambda21)
                {
                    bsouv = lambda22;
                    lambda22 = lambda21;
                    lambda21 = bsouv;
                }
                int n, n11, n12, n21, n22, ig;
                string fich;
                for (ig = 1; ig <= nb; ig++)
                {
                    fich = path + nom_in + ig.ToString() + Global.FITS;
                    if (!File.Exists(fich))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + fich + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + fich + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                MathUtil mu = new MathUtil();
                string fout = path + ew_out + ".dat";
                fs = new StreamWriter(fout);
                // hck is the second radiation constant hc/k in micrometre-kelvin, so wavelengths
                // must be in µm when they meet it.
                double hck = 14387.69; // µm.K
                for (ig = 1; ig <= nb; ig++)
                {
                    fich = path + nom_in + ig.ToString() + Global.FITS;
                    n = 0;
                    if (fio.ChargeSpectreFits(fich, ref n) != 0)
                        return false;
                    // recherche des points
                    n11 = 0;
                    // This is the same first-sample-at-or-above search as in l_ew, done once per
                    // band; a band whose upper bound is never reached keeps end index 0.
                    n12 = 0;
                    for (int i = 0; i < n; i++)
                    {
                        if (fio.spectre[i, 0] >= lambda11)
                        {
                            n11 = i;
                            break;
                        }
                    }
                    for (int i = n11; i < n; i++)
                    {
                        if (fio.spectre[i, 0] >= lambda12)
                        {
                            n12 = i;
                            break;
                        }
                    }
                    n21 = 0;
                    n22 = 0;
                    for (int i = 0; i < n; i++)
                    {
                        if (fio.spectre[i, 0] >= lambda21)
                        {
                            n21 = i;
                            break;
                        }
                    }
                    for (int i = n21; i < n; i++)
                    {
                        if (fio.spectre[i, 0] >= lambda22)
                        {
                            n22 = i;
                            break;
                        }
                    }
                    double y1, x1;
                    // intensité moyenne 1er segment lambda1
                    y1 = 0.0;
                    x1 = 0.0;
                    // ok counts the averaged samples. An empty band leaves it 0 and the means
                    // become NaN, since double division by zero does not throw.
                    int ok = 0;
                    for (int i = n11; i <= n12; i++)
                    {
                        y1 += fio.spectre[i, 1];
                        x1 += fio.spectre[i, 0];
                        ok++;
                    }
                    // The mean wavelength is divided by 10000, taking Å to µm for use with hck.
                    double jp = y1 / ok;
                    double lambdap = x1 / ok / 10000.0;
                    // intensité moyenne 2e segment lambda2
                    y1 = 0.0;
                    x1 = 0.0;
                    ok = 0;
                    for (int i = n21; i <= n22; i++)
                    {
                        y1 += fio.spectre[i, 1];
                        x1 += fio.spectre[i, 0];
                        ok++;
                    }
                    double jq = y1 / ok;
                    double lambdaq = x1 / ok / 10000.0;
                    // température
                    double R = jp / jq * Math.Pow((lambdap / lambdaq), 5.0);
                    // If R is exactly 1 the log is 0 and T becomes infinite or NaN instead of
                    // raising an error.
                    double T = ((hck / lambdaq) - (hck / lambdap)) / Math.Log(R);
                    double jd = fio.header_profil.jd_mid - delta_jd;
                    // T is reported with one decimal, in the TextBox and in the file alike.
                    txtOut.Text = txtOut.Text + fich + "  ->  " + "(" + jd.ToString() + "  ,  " + T.ToString("0.0") + ")" + "\r\n";
                    string s = (jd).ToString() + " " + (T).ToString("0.0");
                    fs.WriteLine(s);
                }
                fs.Flush();
                fs.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Aligns each numbered spectrum on nom_reference. l_correl4 measures the shift vst over
        /// [lambda1, lambda2], then the input is read again, translated by vst and saved as nom_out
        /// + index.
        /// </summary>
        public bool l_register(string path, string nom_in, string nom_reference, string nom_out, int nb, double lambda1, double lambda2,
            TextBox txtOut)
        {
            try
            {
                double bsouv;
                int i;
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                Processing2 pro2 = new Processing2();
                if (lambda2 < lambda1)
                {
                    bsouv = lambda2;
                    lambda2 = lambda1;
                    lambda1 = bsouv;
                }
                for (i = 1; i <= nb; i++)
                {
                    string fich = path + nom_in + i.ToString() + Global.FITS;
                    if (!File.Exists(fich))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + fich + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + fich + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                string ref1, ref2;
                int nbin;
                for (i = 1; i <= nb; i++)
                {
                    // l_correl4 gets bare names without path or extension, while ChargeSpectreFits
                    // below gets the full file name.
                    ref1 = nom_in + i.ToString();
                    ref2 = nom_reference;
                    double vst = 0.0;
                    l_correl4(path, ref1, ref2, lambda1, lambda2, ref vst, i, txtOut);
                    ref1 = path + nom_in + i.ToString() + Global.FITS;
                    nbin = 0;
                    // Reading after the correlation gives fio the input samples that
                    // TranslateSpectre then changes; points is only sized to the sample count
                    // here.
                    if (fio.ChargeSpectreFits(ref1, ref nbin) != 0)
                        return false; // lecture du fichier
                    int[] points = new int[nbin];
                    pro.TranslateSpectre(fio.spectre, points, vst);
                    string rep = path + nom_out + i.ToString() + Global.FITS;
                    fio.SauveSpectreFits(rep, nbin);
                    // The reported shift is -vst with three decimals, labelled in Å.
                    double decalage = -vst;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + ref1 + "  ->  " + nom_out + i.ToString() + "   (décalage =  " + decalage.ToString("0.000") + " A)" + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + ref1 + "  ->  " + nom_out + i.ToString() + "   (shift =  " + decalage.ToString("0.000") + " A)" + "\r\n";

                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Variant of l_register that takes the first file's shift as the zero point. File 1 is
        /// only reported as 0.000 A, and each later file is translated by its own shift minus that
        /// of file 1; e.g. vst 0.30 for file 1 and 0.45 for file 3 translate file 3 by 0.15 and
        /// report -0.150 A. Only files 2..nb get a nom_out output here.
        /// </summary>
        public bool l_register_bis(string path, string nom_in, string nom_reference, string nom_out, int nb, double lambda1, double lambda2, string reponse_name, TextBox txtOut)
        {
            try
            {
                double bsouv;
                int i;
                FileIO fio = new FileIO();
                Processing pro = new Processing();
                Processing2 pro2 = new Processing2();
                if (lambda2 < lambda1)
                {
                    bsouv = lambda2;
                    lambda2 = lambda1;
                    lambda1 = bsouv;
                }
                for (i = 1; i <= nb; i++)
                {
                    string fich = path + nom_in + i.ToString() + Global.FITS;
                    if (!File.Exists(fich))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + fich + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("File " + fich + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // Echoes the window after the swap, so the bounds always appear in increasing
                // order.
                txtOut.Text = txtOut.Text + "(" + lambda1.ToString() + ",  " + lambda2.ToString() + ")" + "\r\n";
                string ref1, ref2;
                int nbin;
                double ref_shift = 0;
                for (i = 1; i <= nb; i++)
                {
                    ref1 = nom_in + i.ToString();
                    ref2 = nom_reference;
                    double vst = 0.0;
                    l_correl4_bis(path, ref1, ref2, lambda1, lambda2, ref vst, i, txtOut);
                    // ref_shift is only set on the first pass, so every later difference is
                    // relative to file 1.
                    if (i == 1)
                    {
                        // si le fichier de référence n'est pas standard précisément étalonné en longueurs d'onde, on se base sur le premier fichier car on espère
                        // que les variations relatives d'un profil de raie à l'autre seront plus faibles que les variations absolues du premier par rapport à l'étalonnage
                        ref_shift = vst;
                        double ggq = 0; // remise à zéro du décalage
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Fichier " + i.ToString() + "  ->  " + ggq.ToString("0.000") + " A" + "\r\n";
                        else
                            txtOut.Text = txtOut.Text + "File #" + i.ToString() + "  ->  " + ggq.ToString("0.000") + " A" + "\r\n";
                    }
                    else
                    {
                        // With a non-empty reponse_name, l_math runs on the input with mode 3,
                        // using the same name as source and destination. This happens after the
                        // shift was measured and before the file is reloaded; once the output is
                        // saved it gets mode 4.
                        if (reponse_name.Length != 0)
                        {
                            string nn = nom_in + i.ToString();
                            l_math(path, nn, reponse_name, nn, 3);
                        }
                        double fq_shift = vst - ref_shift;
                        ref1 = path + nom_in + i.ToString() + Global.FITS;
                        nbin = 0;
                        if (fio.ChargeSpectreFits(ref1, ref nbin) != 0)
                            return false; // lecture du fichier
                        int[] points = new int[nbin];
                        pro.TranslateSpectre(fio.spectre, points, fq_shift);
                        string rep = path + nom_out + i.ToString() + Global.FITS;
                        fio.SauveSpectreFits(rep, nbin);
                        if (reponse_name.Length != 0)
                        {
                            string qq = nom_out + i.ToString();
                            l_math(path, qq, reponse_name, qq, 4);
                        }
                        double decalage = -fq_shift;
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Fichier " + i.ToString() + "  ->  " + decalage.ToString("0.000") + " A" + "\r\n";
                        else
                            txtOut.Text = txtOut.Text + "File #" + i.ToString() + "  ->  " + decalage.ToString("0.000") + " A" + "\r\n";

                    }
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a blackbody curve for temperature in kelvin, sampled every pas from lambda1 up to
        /// but not including lambda2, as the FITS spectrum path + nom_out.
        /// </summary>
        public bool l_planck(string path, string nom_out, double temperature, double lambda1, double lambda2, double pas, TextBox txtOut)
        {
            try
            {
                FileIO fio = new FileIO();
                int n = 0;
                // The first loop only counts samples so the array can be sized: 4000 to 4010 with
                // pas 2 gives 4000, 4002, 4004, 4006 and 4008, so n = 5. pas must be positive, or
                // this loop never ends when lambda1 < lambda2; lambda1 >= lambda2 gives n = 0.
                double x = lambda1;
                while (x < lambda2)
                {
                    x = x + pas;
                    n++;
                }
                fio.spectre = new double[n, 2];
                double ck = 14387.69; // µm.K
                double a = 37398.76; // 2.h.c²
                double planck;
                int i = 0;
                double lambda = lambda1;
                double l;
                // The fill loop repeats the same additions as the counting loop, so it stops after
                // exactly n samples and i never passes n - 1.
                while (lambda < lambda2)
                {
                    // Wavelengths are taken as Å and divided by 10000 to µm, the unit of ck and a;
                    // e.g. 5000 Å and 5800 K give an exponent of 14387.69 / 0.5 / 5800 ≈ 4.96.
                    l = lambda / 10000.0;
                    planck = a / Math.Pow(l, 5.0) * (1.0 / (Math.Exp(ck / l / temperature) - 1.0));
                    fio.spectre[i, 0] = lambda;
                    fio.spectre[i, 1] = planck;
                    lambda = lambda + pas;
                    i++;
                }
                string fich = path + nom_out + Global.FITS;
                fio.SauveSpectreFits(fich, n);
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Courbe de Planck : " + fich + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Planck curve: " + fich + "\r\n";
                // Moving the caret to the end and scrolling keeps the newest line visible, and
                // DoEvents processes pending window messages so the box repaints.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tabulates the pixel-to-wavelength polynomial A0 + A1·x + A2·x² + A3·x³ + A4·x⁴ for
        /// pixels 1 to 4999 into path + "dispersion.lst", overwriting that file on each call.
        /// </summary>
        public bool disersion_file(string path, double A0, double A1, double A2, double A3, double A4, TextBox txtOut)
        {
            try
            {
                string fimg = path + "dispersion.lst";
                StreamWriter outfile = new StreamWriter(fimg);
                for (int i = 1; i < 5000; i++)
                {
                    double x = i;
                    double y = x * x * x * x * A4 + x * x * x * A3 + x * x * A2 + x * A1 + A0;
                    // Only pixels whose wavelength lies strictly between 3700 and 9000 are
                    // written, as "pixel wavelength dispersion" lines.
                    if (y > 3700.0 && y < 9000.0)
                    {
                        // The dispersion is the forward difference to the next pixel: with A1 = 2,
                        // A0 = 3000 and the rest 0, pixel 400 gives 3800.000 and 2.0000.
                        // Incrementing x does not affect the loop, which counts with i.
                        x += 1.0;
                        double ny = x * x * x * x * A4 + x * x * x * A3 + x * x * A2 + x * A1 + A0;
                        double disp = ny - y;
                        string u = ((int)i).ToString() + " " + y.ToString("0.000") + " " + disp.ToString("0.0000");
                        outfile.WriteLine(u);
                    }
                }
                outfile.Flush();
                outfile.Close();
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Ecriture " + fimg + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Write: " + fimg + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Renumbers a series: inputs nom_in + first_index .. nom_in + number are read and saved as
        /// nom_out1, nom_out2 and so on; e.g. first_index 5 and number 8 turn files 5 to 8 into
        /// nom_out1..nom_out4.
        /// </summary>
        public bool l_name2name(string path, string nom_in, string nom_out, int number, int first_index, TextBox txtOut)
        {
            try
            {
                string fj = path + nom_in + Global.FITS;
                FileIO fio = new FileIO();
                // The log box is cleared first, whereas the other methods here append to it.
                txtOut.Text = "";
                for (int i = 1; i <= (number - first_index + 1); i++)
                {
                    int k = i + first_index - 1;
                    string fich = path + nom_in + k.ToString() + Global.FITS;
                    // The first missing input ends the copy quietly, and the method still returns
                    // true for the files already written.
                    if (!File.Exists(fich))
                        break;
                    int nbin = 0;
                    if (fio.ChargeSpectreFits(fich, ref nbin) != 0)
                        return false;
                    // k is reused for the output number, which restarts at 1.
                    k = i;
                    string image = path + nom_out + k.ToString() + Global.FITS;
                    // Each file goes through a load and a save, so the output is written by
                    // SauveSpectreFits rather than copied byte for byte.
                    fio.SauveSpectreFits(image, nbin);
                    txtOut.Text = txtOut.Text + fich + "  ---> " + image + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a 2-D image of nb_y identical rows from the spectrum path + nom_in and writes it
        /// with writeFits32 as path + nom_out, using the caller's header.
        /// </summary>
        public bool l_expand(string path, string nom_in, string nom_out, int nb_y, double coef, ref FITS_2D header, TextBox txtOut)
        {
            try
            {
                string fj = path + nom_in + Global.FITS;
                FileIO fio = new FileIO();
                MathUtil mu = new MathUtil();
                // The IMAGE fields are set before use; only pic, imax and jmax are filled from the
                // spectrum below.
                IMAGE image = new IMAGE();
                image.pic = null;
                image.date = null;
                image.imax = 0; image.jmax = 0;
                image.jd = 0.0;
                image.exposure = 0.0;
                image.sh = 4095; image.sb = 0;
                if (File.Exists(fj))
                {
                    // lecture du spectre d'entrée
                    int nbin = 0;
                    if (fio.ChargeSpectreFits(fj, ref nbin) != 0)
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fj + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Input spectrum: " + fj + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Pixels are stored row by row with width nbin at index i3 + j·nbin, so with
                    // nbin = 3 and nb_y = 2, row 0 is pic[0..2] and row 1 is pic[3..5].
                    image.pic = new int[nbin * nb_y];
                    image.imax = nbin;
                    image.jmax = nb_y;
                    int i3, k, j;
                    for (i3 = 0; i3 < nbin; i3++)
                    {
                        // Intensity is scaled by coef and rounded by adding 0.5 before the int
                        // cast, which rounds halves up for positive values: 12.5 becomes 13, while
                        // -1.7 becomes -1 because the cast truncates toward zero.
                        k = (int)(fio.spectre[i3, 1] * coef + 0.5);
                        for (j = 0; j < nb_y; j++)
                            image.pic[i3 + j * nbin] = k;
                    }
                    string rep = path + nom_out + Global.FITS;
                    // writeFits32 reports failure through its bool result, which ends the method
                    // without a message.
                    if (!fio.writeFits32(rep, image, header))
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Image de sortie : " + rep + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Output image: " + rep + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    // This message is in French whatever Global.LANGUE is.
                    MessageBox.Show("Erreur : le fichier " + fj + " n'est pas trouvé.");
                    return false;
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shifts the text spectrum path + nom_in + ".dat" by adding delta_lambda to every
        /// wavelength, leaves the intensities unchanged and saves it as path + nom_out + ".dat";
        /// e.g. 6562.8 with delta_lambda 1.5 becomes 6564.3.
        /// </summary>
        public bool l_shift2(string path, string nom_in, string nom_out, double delta_lambda, TextBox txtOut)
        {
            try
            {
                string fj = path + nom_in + ".dat";
                FileIO fio = new FileIO();
                MathUtil mu = new MathUtil();
                if (File.Exists(fj))
                {
                    // lecture du spectre d'entrée
                    int nbin = 0;
                    // ChargeSpectre fills fio.spectre and nbin from the text file; a non-zero
                    // result means the read failed.
                    if (fio.ChargeSpectre(fj, 2, ref nbin) != 0)
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fj + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Input spectrum: " + fj + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    for (int i = 0; i < nbin; i++)
                    {
                        fio.spectre[i, 0] = fio.spectre[i, 0] + delta_lambda;
                    }
                    string rep = path + nom_out + ".dat";
                    fio.SauveSpectre(rep, nbin);
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre de sortie : " + rep + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Output spectrum: " + rep + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + fj + " n'est pas trouvé.");
                    return false;
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resamples a text spectrum onto 994 output bins. Each 1-based pixel number is mapped by a
        /// fixed cubic to a wavelength, then offset by a fixed constant, and the bin takes the
        /// intensity of the nearest input sample in wavelength.
        /// </summary>
        public bool l_ILS_micro(string path, string nom_in, string nom_out, double delta_lambda, TextBox txtOut)
        {
            try
            {
                string fj = path + nom_in + ".dat";
                FileIO fio = new FileIO();
                MathUtil mu = new MathUtil();
                if (File.Exists(fj))
                {
                    // lecture du spectre d'entrée
                    int nbin = 0;
                    if (fio.ChargeSpectre(fj, 2, ref nbin) != 0)
                        return false;
                    // Messages in this method are in French only.
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fj + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    double[,] spectre_out = new double[994, 2];
                    int n;
                    double pixel_n, l_pixel, l_pixel_star, diff, val;
                    int i1;
                    for (n = 0; n < 994; n++)
                    {
                        pixel_n = (double)(n + 1); // pixels commencent à 1
                        l_pixel = 15913.3473 + 0.213720028 * pixel_n + 2.46184909E-5 * pixel_n * pixel_n - 5.8229637908E-9 * pixel_n * pixel_n * pixel_n;
                        l_pixel_star = l_pixel - 15956.59805;
                        // The nearest sample is found by scanning all nbin inputs for every bin;
                        // the strict < keeps the first of two equally close samples.
                        diff = 1.0E10;
                        val = 0.0;
                        for (i1 = 0; i1 < nbin; i1++)
                        {
                            double dif = (Math.Abs(fio.spectre[i1, 0] - l_pixel_star));
                            if (dif < diff)
                            {
                                diff = dif;
                                val = fio.spectre[i1, 1];
                            }
                        }
                        // Column 0 holds the 0-based bin index, not a wavelength, so the output is
                        // indexed by pixel.
                        spectre_out[n, 0] = (double)n;
                        // A nearest sample 5.0 or more away, or an empty input that leaves diff at
                        // 1.0E10, gives 0 for that bin.
                        if (diff < 5.0)
                            spectre_out[n, 1] = val;
                        else
                            spectre_out[n, 1] = 0.0;
                    }
                    // The result is copied into a fresh fio.spectre and nbin is set to 994,
                    // because SauveSpectre is given only the path and a count.
                    nbin = 994;
                    fio.spectre = new double[nbin, 2];
                    for (int i2 = 0; i2 < 994; i2++)
                    {
                        fio.spectre[i2, 0] = spectre_out[i2, 0];
                        fio.spectre[i2, 1] = spectre_out[i2, 1];
                    }
                    string rep = path + nom_out + ".dat";
                    fio.SauveSpectre(rep, nbin);
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + rep + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + fj + " n'est pas trouvé.");
                    return false;
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets the intensity to 0 for every sample whose wavelength lies in [lambda1, lambda2],
        /// ends included, and saves the result as path + nom_out; wavelengths are left untouched.
        /// </summary>
        public bool l_erase(string path, string nom_in, string nom_out, double lambda1, double lambda2, TextBox txtOut)
        {
            try
            {
                string fj = path + nom_in + Global.FITS;
                FileIO fio = new FileIO();
                MathUtil mu = new MathUtil();
                if (File.Exists(fj))
                {
                    // lecture du spectre d'entrée
                    int nbin = 0;
                    if (fio.ChargeSpectreFits(fj, ref nbin) != 0)
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fj + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Input spectrum: " + fj + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    double ab_bak;
                    // remise dans l'ordre des longueurs d'ondes
                    if (lambda1 > lambda2)
                    {
                        ab_bak = lambda1;
                        lambda1 = lambda2;
                        lambda2 = ab_bak;
                    }
                    // recherche des points dont la longueur d'onde est comprise entre les deux bornes
                    int i;
                    double itst;
                    // Each sample is tested on its own, so the spectrum need not be sorted.
                    for (i = 0; i < nbin; i++)
                    {
                        itst = fio.spectre[i, 0];
                        if (itst >= lambda1 && itst <= lambda2)
                            fio.spectre[i, 1] = 0.0;
                    }
                    // enregistrement du spectre de sortie
                    string rep = path + nom_out + Global.FITS;
                    fio.SauveSpectreFits(rep, nbin);
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre de sortie : " + rep + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Output spectrum: " + rep + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + fj + " n'est pas trouvé.");
                    return false;
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces every intensity by its absolute value and saves the result under nom_out;
        /// wavelengths are unchanged.
        /// </summary>
        public bool l_abs(string path, string nom_in, string nom_out, TextBox txtOut)
        {
            try
            {
                string fj = path + nom_in + Global.FITS;
                FileIO fio = new FileIO();
                MathUtil mu = new MathUtil();
                if (File.Exists(fj))
                {
                    // lecture du spectre d'entrée
                    int nbin = 0;
                    if (fio.ChargeSpectreFits(fj, ref nbin) != 0)
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fj + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Input spectrum: " + fj + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    int i;
                    for (i = 0; i < nbin; i++)
                    {
                        fio.spectre[i, 1] = Math.Abs(fio.spectre[i, 1]);
                    }
                    // enregistrement du spectre de sortie
                    string rep = path + nom_out + Global.FITS;
                    fio.SauveSpectreFits(rep, nbin);
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre de sortie : " + rep + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Output spectrum: " + rep + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + fj + " n'est pas trouvé.");
                    return false;
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the mean and median intensity of the samples whose wavelength lies in [lambda1,
        /// lambda2], ends included, without writing any file.
        /// </summary>
        public bool l_mean_median(string path, string nom_in, double lambda1, double lambda2, TextBox txtOut)
        {
            try
            {
                // moyenne et médiane d'un intervalle de profil
                string fj = path + nom_in + Global.FITS;
                FileIO fio = new FileIO();
                MathUtil mu = new MathUtil();
                double median = 0.0;
                double mean = 0.0;
                if (File.Exists(fj))
                {
                    // lecture du spectre d'entrée
                    int nbin = 0;
                    if (fio.ChargeSpectreFits(fj, ref nbin) != 0)
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre analysé : " + fj + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Analysed spectrum: " + fj + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    double ab_bak;
                    // remise dans l'ordre des longueurs d'ondes
                    if (lambda1 > lambda2)
                    {
                        ab_bak = lambda1;
                        lambda1 = lambda2;
                        lambda2 = ab_bak;
                    }
                    // recherche du nombre de points dont la longueur d'onde est comprise entre les deux bornes
                    int i; int ok = 0;
                    double itst;
                    double fl = 0.0;
                    // The first pass counts the samples so the array for the median can be sized
                    // exactly; the second pass fills it in the same order.
                    for (i = 0; i < nbin; i++)
                    {
                        itst = fio.spectre[i, 0];
                        if (itst >= lambda1 && itst <= lambda2)
                        {
                            fl += fio.spectre[i, 1];
                            ok++;
                        }
                    }
                    // If no sample falls in the window, ok stays 0, so mean becomes NaN and ar is
                    // empty.
                    mean = fl / ok;
                    double[] ar = new double[ok];
                    int j = 0;
                    for (i = 0; i < nbin; i++)
                    {
                        itst = fio.spectre[i, 0];
                        if (itst >= lambda1 && itst <= lambda2)
                        {
                            ar[j] = fio.spectre[i, 1];
                            j++;
                        }
                    }
                    Processing pro = new Processing();
                    median = pro.hmedian(ref ar);
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Moyenne : " + mean.ToString("0.0000") + "        Médiane : " + median.ToString("0.0000") + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Mean : " + mean.ToString("0.0000") + "        Median : " + median.ToString("0.0000") + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + fj + " n'est pas trouvé.");
                    return false;
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts intensities to 2.5·log10(value) and saves them under nom_out; e.g. 100 becomes
        /// 5.0.
        /// </summary>
        public bool make_log(string path, string nom_in, string nom_out, TextBox txtOut)
        {
            try
            {
                string fj = path + nom_in + Global.FITS;
                FileIO fio = new FileIO();
                MathUtil mu = new MathUtil();
                if (File.Exists(fj))
                {
                    // lecture du spectre d'entrée
                    int nbin = 0;
                    if (fio.ChargeSpectreFits(fj, ref nbin) != 0)
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fj + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Input spectrum: " + fj + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    int i;
                    double val_l;
                    // passage en magnitude
                    for (i = 0; i < nbin; i++)
                    {
                        val_l = fio.spectre[i, 1];
                        // Zero and negative values are set to 0, the same result a value of 1
                        // gives, so a 0 in the output does not tell these cases apart.
                        if (val_l <= 0.0)
                            fio.spectre[i, 1] = 0.0;
                        else
                            fio.spectre[i, 1] = 2.5 * Math.Log10(val_l);
                    }
                    // enregistrement du spectre de sortie
                    string rep = path + nom_out + Global.FITS;
                    fio.SauveSpectreFits(rep, nbin);
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Spectre de sortie : " + rep + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Output spectrum: " + rep + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + fj + " n'est pas trouvé.");
                    return false;
                }
            }

            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }
    }
}
