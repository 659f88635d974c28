/*
 * Resamples one-dimensional spectra and computes several observing quantities: it shifts spectra
 * by a fixed wavelength offset or by a radial velocity, re-grids a spectrum onto a velocity axis,
 * folds dates into a phase, builds atmospheric transmission spectra, compares two dispersion
 * polynomials and computes atmospheric refraction. The resampling methods share one pattern: a
 * FileIO or FitsUtil loader fills its spectre array, the columns are copied into x and y,
 * MathUtil.spline fills the b, c and d coefficient arrays, and MathUtil.seval then evaluates the
 * spline at shifted positions. spline must run before any seval call on the same arrays. Errors
 * are reported in a MessageBox, and progress is appended to a TextBox followed by
 * Application.DoEvents so the window repaints during long work.
 */
using System;
using System.Windows.Forms;

using System.IO;
using Microsoft.Win32;

namespace dalsavan
{
    partial class Spectro
    {
      
        /// <summary>
        /// Shifts a two-column .dat spectrum by a constant offset in the same units as its first
        /// column. Each output sample at x_i takes the spline value at x_i − shift, so with shift =
        /// 2 a line at 6563 moves to 6565. The result is 0 on success and -1 when the file is
        /// missing, the load fails or an exception is caught.
        /// </summary>
        public int ShiftSpectral0(string working_path, string nom_in, string nom_out, double shift, TextBox txtOut)
        {
            try
            {

                // The path is built by plain concatenation, so working_path must already end with
                // a directory separator.
                string nom = working_path + nom_in + ".dat";
                FileIO file = new FileIO();
                MathUtil mu = new MathUtil();


       
                if (File.Exists(nom))
                {
                    int n = 0;
                    // ChargeSpectre fills file.spectre and sets n; a nonzero result stops the
                    // method before anything is written.
                    if (file.ChargeSpectre(nom, 2, ref n) != 0)
                        return (-1);

                    txtOut.Text += "Spectre d'entrée : " + nom + "\r\n";
                    // Moving the caret to the end and calling DoEvents keeps the log scrolled to
                    // the newest line and lets the form repaint while this runs on the UI thread.
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // spline cubique 
                    double[] x = new double[n];
                    double[] y = new double[n];
                    double[] b = new double[n];
                    double[] c = new double[n];
                    double[] d = new double[n];

                    // The copies are needed because the next loop overwrites file.spectre[i, 1] in
                    // place; the spline reads only x and y, so values already shifted never feed
                    // later evaluations.
                    int i = 0;
                    for (i = 0; i < n; i++)
                    {
                        x[i] = file.spectre[i, 0];
                        y[i] = file.spectre[i, 1];
                    }

                    // spline derives per-interval coefficients from x and y into b, c and d; seval
                    // needs all five arrays in this order.
                    mu.spline(n, x, y, b, c, d);
                    for (i = 0; i < n; i++)
                    {
                        double lbd = (double)shift;
                        // Subtracting the shift and reading the input there moves features toward
                        // larger first-column values when shift is positive.
                        double lambda = file.spectre[i, 0] - lbd;
                        double val = mu.seval(n, lambda, x, y, b, c, d);
                        file.spectre[i, 1] = val;
                    }


                    string nomOut = working_path + nom_out + ".dat";
                    // Writes the first n rows of the modified array, with the original
                    // first-column values and the shifted second column.
                    file.SauveSpectre(nomOut, n);

                    txtOut.Text += "Spectre de sortie : " + nomOut + "\r\n";
                    txtOut.Text += "Ok \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
                    return (-1);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return (-1);
            }
            return (0);
        }


        /// <summary>
        /// Applies the same constant offset to a FITS spectrum. readFits_Bess fills the caller's
        /// header through ref, and that header is passed on to the output file. The shifted flux
        /// goes into spec_out, so fu.spectre keeps the input values for the whole loop. The result
        /// is 0 on success and -1 on any failure.
        /// </summary>
        public int ShiftSpectralFits0(string working_path, string nom_in, string nom_out, double shift, ref FITS header, TextBox txtOut)
        {
            try
            {

                // Global.FITS supplies the file extension for both input and output names.
                string nom = working_path + nom_in + Global.FITS;
                FitsUtil fu = new FitsUtil();
                MathUtil mu = new MathUtil();



                if (File.Exists(nom))
                {
                    int n = 0;
                    if (!fu.readFits_Bess(nom, ref n, ref header))
                        return (-1);

                    // Any value of Global.LANGUE other than "FR" selects the English log text.
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Spectre d'entrée : " + nom + "\r\n";
                    else
                        txtOut.Text += "Input spectrum : " + nom + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // spline cubique 
                    double[,] spec_out = new double[n, 2];
                    double[] x = new double[n];
                    double[] y = new double[n];
                    double[] b = new double[n];
                    double[] c = new double[n];
                    double[] d = new double[n];

                    int i = 0;
                    for (i = 0; i < n; i++)
                    {
                        x[i] = fu.spectre[i, 0];
                        y[i] = fu.spectre[i, 1];
                    }

                    mu.spline(n, x, y, b, c, d);
                    for (i = 0; i < n; i++)
                    {
                        double lbd = (double)shift;
                        double lambda = fu.spectre[i, 0] - lbd;
                        double val = mu.seval(n, lambda, x, y, b, c, d);
                        spec_out[i, 0] = fu.spectre[i, 0];
                        spec_out[i, 1] = val;
                    }

                    // WriteMemory2BeSS receives the directory and base name separately; nomOut is
                    // rebuilt below only for the log message.
                    if (!fu.WriteMemory2BeSS(spec_out, working_path, nom_out, header))
                        return -1;

                    string nomOut = working_path + nom_out + Global.FITS;

                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Spectre de sortie : " + nomOut + "\r\n";
                    else
                        txtOut.Text += "Output spectrum : " + nomOut + "\r\n";

                    txtOut.Text += "Ok \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
                    return (-1);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return (-1);
            }
            return (0);
        }

        /// <summary>
        /// Doppler-shifts a FITS spectrum by a velocity in km/s. The offset grows with wavelength
        /// as delta = shift / c × λ. For example, shift = 30 at λ = 6563 gives delta ≈ 0.657, so
        /// the output sample at 6563 takes the input flux near 6562.343. The samples at the edge
        /// that fall outside the data are patched, and the velocity is stored in header.bss_vhel.
        /// </summary>
        public int ShiftSpectralFits2(string working_path, string nom_in, string nom_out, double shift, ref FITS header, TextBox txtOut)
        {
            try
            {

                string nom = working_path + nom_in + Global.FITS;
                FitsUtil fu = new FitsUtil();
                MathUtil mu = new MathUtil();



                if (File.Exists(nom))
                {

                    int n = 0;
                    if (!fu.readFits_Bess(nom, ref n, ref header))
                        return (-1);

                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Spectre d'entrée : " + nom + "\r\n";
                    else
                        txtOut.Text += "Input spectrum : " + nom + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // spline cubique 
                    double[,] spec_out = new double[n, 2];
                    // c is the speed of light in km/s, which fixes shift to km/s; the coefficient
                    // array is named c1 so that it does not clash with this name.
                    double c = 299792.458;
                    double[] x = new double[n];
                    double[] y = new double[n];
                    double[] b = new double[n];
                    double[] c1 = new double[n];
                    double[] d = new double[n];

                    int i = 0;
                    for (i = 0; i < n; i++)
                    {
                        x[i] = fu.spectre[i, 0];
                        y[i] = fu.spectre[i, 1];
                    }

                    mu.spline(n, x, y, b, c1, d);
                    // delta is declared outside the loop, so after the loop it holds the offset of
                    // the last sample; the edge patch below uses that value.
                    double delta = 0.0;
                    for (i = 0; i < n; i++)
                    {
                        delta = (double)shift / c * fu.spectre[i, 0];
                        double lambda = fu.spectre[i, 0] - delta;
                        double val = mu.seval(n, lambda, x, y, b, c1, d);
                        spec_out[i, 0] = fu.spectre[i, 0];
                        spec_out[i, 1] = val;
                    }
                    // Il reste un outlier => action ! 
                    double step = (spec_out[n - 1, 0] - spec_out[0, 0]) / (n - 1);
                    int count = (int)(System.Math.Abs(delta) / step) + 1;
                    // A positive delta evaluates the first samples below the first wavelength, so
                    // their flux is replaced by the value at index count. A negative delta affects
                    // the last samples, which copy the value at n − count − 1. If count reaches n,
                    // the index leaves the array and the catch block reports the exception.
                    if (delta > 0.0)
                    {
                        for (i = 0; i < count; i++)
                            spec_out[i, 1] = spec_out[count, 1];
                    }
                    else
                    {
                        for (i = n - count; i < n; i++)
                            spec_out[i, 1] = spec_out[n - count - 1, 1];
                    }


                    // header is passed by ref, so the caller also sees the new bss_vhel.
                    header.bss_vhel = shift;
                    if (!fu.WriteMemory2BeSS(spec_out, working_path, nom_out, header))
                        return -1;

                    string nomOut = working_path + nom_out + Global.FITS;

                    if (Global.LANGUE == "FR")
                        txtOut.Text += "Spectre de sortie : " + nomOut + "\r\n";
                    else
                        txtOut.Text += "Output spectrum : " + nomOut + "\r\n";

                    txtOut.Text += "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
                    return (-1);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return (-1);
            }
            return (0);
        }

        /// <summary>
        /// Performs the same velocity shift and edge patch as the overload that takes a TextBox,
        /// but logs nothing. bss_vhel is rounded to three decimals here, for example 12.34567
        /// becomes 12.346.
        /// </summary>
        public int ShiftSpectralFits2(string working_path, string nom_in, string nom_out, double shift, ref FITS header)
        {
            try
            {

                string nom = working_path + nom_in + Global.FITS;
                FitsUtil fu = new FitsUtil();
                MathUtil mu = new MathUtil();



                if (File.Exists(nom))
                {

                    int n = 0;
                    if (!fu.readFits_Bess(nom, ref n, ref header))
                        return (-1);


                    // spline cubique 
                    double[,] spec_out = new double[n, 2];
                    double c = 299792.458;
                    double[] x = new double[n];
                    double[] y = new double[n];
                    double[] b = new double[n];
                    double[] c1 = new double[n];
                    double[] d = new double[n];

                    int i = 0;
                    for (i = 0; i < n; i++)
                    {
                        x[i] = fu.spectre[i, 0];
                        y[i] = fu.spectre[i, 1];
                    }

                    mu.spline(n, x, y, b, c1, d);
                    double delta = 0.0;
                    for (i = 0; i < n; i++)
                    {
                        delta = (double)shift / c * fu.spectre[i, 0];
                        double lambda = fu.spectre[i, 0] - delta;
                        double val = mu.seval(n, lambda, x, y, b, c1, d);
                        spec_out[i, 0] = fu.spectre[i, 0];
                        spec_out[i, 1] = val;
                    }

                    // Il reste un outlier => action ! 
                    double step = (spec_out[n - 1, 0] - spec_out[0, 0]) / (n - 1);
                    int count = (int)(System.Math.Abs(delta) / step) + 1;
                    if (delta > 0.0)
                    {
                        for (i = 0; i < count; i++)
                            spec_out[i, 1] = spec_out[count, 1];
                    }
                    else
                    {
                        for (i = n - count; i < n; i++)
                            spec_out[i, 1] = spec_out[n - count - 1, 1];
                    }


                    header.bss_vhel = System.Math.Round(shift, 3);
                    if (!fu.WriteMemory2BeSS(spec_out, working_path, nom_out, header))
                        return -1;

                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
                    return (-1);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return (-1);
            }
            return (0);
        }


        /// <summary>
        /// Applies the velocity shift and edge patch to a two-column .dat spectrum. As in
        /// ShiftSpectral0, file.spectre is overwritten in place and saved. Returns 0 on success and
        /// -1 on failure.
        /// </summary>
        public int ShiftSpectral2(string working_path, string nom_in, string nom_out, double shift, TextBox txtOut)
        {
            try
            {

                string nom = working_path + nom_in + ".dat";
                FileIO file = new FileIO();
                MathUtil mu = new MathUtil();

                if (File.Exists(nom))
                {
                    int n = 0;
                    if (file.ChargeSpectre(nom, 2, ref n) != 0)
                        return (-1);

                    txtOut.Text += "Spectre d'entrée : " + nom + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    double c = 299792.458;  // km/s
                    // spline cubique
                    double[] x = new double[n];
                    double[] y = new double[n];
                    double[] b = new double[n];
                    double[] c1 = new double[n];
                    double[] d = new double[n];
                    int i = 0;
                    for (i = 0; i < n; i++)
                    {
                        x[i] = file.spectre[i, 0];
                        y[i] = file.spectre[i, 1];
                    }

                    mu.spline(n, x, y, b, c1, d);
                    double delta = 0.0;
                    for (i = 0; i < n; i++)
                    {
                        delta = (double)shift / c * file.spectre[i, 0];
                        double lambda = file.spectre[i, 0] - delta;
                        double val = mu.seval(n, lambda, x, y, b, c1, d);
                        file.spectre[i, 1] = val;
                    }
                    // Il reste un outlier => action ! 
                    double step = (file.spectre[n - 1, 0] - file.spectre[0, 0]) / (n - 1);
                    int count = (int)(System.Math.Abs(delta) / step) + 1;
                    if (delta > 0.0)
                    {
                        for (i = 0; i < count; i++)
                            file.spectre[i, 1] = file.spectre[count, 1];
                    }
                    else
                    {
                        for (i = n - count; i < n; i++)
                            file.spectre[i, 1] = file.spectre[n - count - 1, 1];
                    }

                    string nomOut = working_path + nom_out + ".dat";
                    file.SauveSpectre(nomOut, n);

                    txtOut.Text += "Spectre de sortie : " + nomOut + "\r\n";
                    txtOut.Text += "Ok \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
                    return (-1);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return (-1);
            }
            return (0);
        }

        /// <summary>
        /// Performs the same .dat velocity shift without any log output and returns true or false
        /// instead of 0 or -1. A missing file or an exception still opens a MessageBox.
        /// </summary>
        public bool ShiftSpectral2(string path, string nom_in, string nom_out, double shift)
        {
            try
            {

                string nom = path + nom_in + ".dat";
                FileIO file = new FileIO();
                MathUtil mu = new MathUtil();

                if (File.Exists(nom))
                {
                    int n = 0;
                    if (file.ChargeSpectre(nom, 2, ref n) != 0)
                        return false;

                    double c = 299792.458;  // km/s
                    // spline cubique
                    double[] x = new double[n];
                    double[] y = new double[n];
                    double[] b = new double[n];
                    double[] c1 = new double[n];
                    double[] d = new double[n];
                    int i = 0;
                    for (i = 0; i < n; i++)
                    {
                        x[i] = file.spectre[i, 0];
                        y[i] = file.spectre[i, 1];
                    }

                    mu.spline(n, x, y, b, c1, d);
                    double delta = 0.0;
                    for (i = 0; i < n; i++)
                    {
                        delta = (double)shift / c * file.spectre[i, 0];
                        double lambda = file.spectre[i, 0] - delta;
                        double val = mu.seval(n, lambda, x, y, b, c1, d);
                        file.spectre[i, 1] = val;
                    }
                    // Il reste un outlier => action ! 
                    double step = (file.spectre[n - 1, 0] - file.spectre[0, 0]) / (n - 1);
                    int count = (int)(System.Math.Abs(delta) / step) + 1;
                    if (delta > 0.0)
                    {
                        for (i = 0; i < count; i++)
                            file.spectre[i, 1] = file.spectre[count, 1];
                    }
                    else
                    {
                        for (i = n - count; i < n; i++)
                            file.spectre[i, 1] = file.spectre[n - count - 1, 1];
                    }

                    string nomOut = path + nom_out + ".dat";
                    file.SauveSpectre(nomOut, n);
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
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
        /// Re-grids a FITS spectrum onto a radial-velocity axis around the rest wavelength lambda0.
        /// The velocities run in multiples of increment outward from 0 in both directions, and the
        /// flux at each velocity is the spline value at λ = lambda0 (1 + v / c). The result is
        /// saved as a two-column .dat file, optionally mirrored.
        /// </summary>
        public int ConvertRV(string working_path, string nom_in, string nom_out, double lambda0, double increment, bool inversion, TextBox txtOut)
        {
            try
            {

                string nom = working_path + nom_in + Global.FITS;
                FileIO file = new FileIO();
                MathUtil mu = new MathUtil();

                if (File.Exists(nom))
                {
                    int n = 0;
                    // The input is read as FITS through ChargeSpectreFits, but the output below is
                    // written as .dat.
                    if (file.ChargeSpectreFits(nom, ref n) != 0)
                        return (-1);

                    txtOut.Text += "Spectre d'entrée : " + nom + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    double c = 299792.458;  // km/s
                    // spline cubique
                    double[] x = new double[n];
                    double[] y = new double[n];
                    double[] b = new double[n];
                    double[] c1 = new double[n];
                    double[] d = new double[n];
                    int i = 0;
                    for (i = 0; i < n; i++)
                    {
                        x[i] = file.spectre[i, 0];
                        y[i] = file.spectre[i, 1];
                    }

                    mu.spline(n, x, y, b, c1, d);

                    // Calcul de la vitesse radiale en (km/s) de chaque longueur d'onde 
                    // Conversion vitesse -> nouvelles longueurs d'onde
                    double min = (file.spectre[0, 0] - lambda0) / lambda0 * c;
                    double max = (file.spectre[n - 1, 0] - lambda0) / lambda0 * c;
                    double v;
                    int nb = 0;
                    // These loops only count the grid points, so increment must be positive or
                    // they never end. Continuing the example with increment = 10: the values 0
                    // down to −450 give nb_neg = 46, and 10 up to 450 add 45, so nb = 91.
                    for (v = 0; v > min; v -= increment)
                        nb++;
                    int nb_neg = nb;
                    for (v = increment; v < max; v += increment)
                        nb++;
                    // Rows whose wavelength is never evaluated keep the default flux of 0.
                    double[,] sp1 = new double[nb, 2];

                    int j = 0;
                    v = 0.0;
                    double delta, val;
                    // This pass walks down from v = 0 and fills indices from nb_neg − 1 down to 0,
                    // so the array ends in ascending velocity order with v = 0 at index nb_neg −
                    // 1.
                    while (v > min)
                    {
                        delta = lambda0 + v / c * lambda0;
                        sp1[nb_neg - j - 1, 0] = v;
                        // The bounds test is strict, so points at or beyond either end of the data
                        // get no spline value and stay at 0.
                        if (delta > file.spectre[0, 0] && delta < file.spectre[n - 1, 0])
                        {
                            val = mu.seval(n, delta, x, y, b, c1, d);
                            sp1[nb_neg - j - 1, 1] = val;
                        }
                        v -= increment;
                        j++;
                    }
                    // j already equals nb_neg here, so the positive velocities continue directly
                    // after v = 0.
                    v = increment;
                    while (v < max)
                    {
                        delta = lambda0 + v / c * lambda0;
                        sp1[j, 0] = v;
                        if (delta > file.spectre[0, 0] && delta < file.spectre[n - 1, 0])
                        {
                            val = mu.seval(n, delta, x, y, b, c1, d);
                            sp1[j, 1] = val;
                        }
                        v += increment;
                        j++;
                    }

                    // file.spectre is replaced by an array of nb rows because SauveSpectre writes
                    // from that field.
                    file.spectre = new double[nb, 2];
                    int jj = 0;
                    if (!inversion)
                    {
                        for (jj = 0; jj < nb; jj++)
                        {
                            file.spectre[jj, 0] = sp1[jj, 0];
                            file.spectre[jj, 1] = sp1[jj, 1];
                        }
                    }
                    else
                    {
                        // Inversion reverses the order and negates each velocity, so the axis
                        // still ascends while the profile is mirrored around v = 0.
                        for (jj = 0; jj < nb; jj++)
                        {
                            file.spectre[jj, 0] = -sp1[nb - jj - 1, 0];
                            file.spectre[jj, 1] = sp1[nb - jj - 1, 1];
                        }
                    }

                    string nomOut = working_path + nom_out + ".dat";
                    file.SauveSpectre(nomOut, nb);

                    txtOut.Text += "Spectre de sortie : " + nomOut + "\r\n";
                    txtOut.Text += "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Erreur : le fichier " + nom + " n'est pas trouvé.");
                    return (-1);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return (-1);
            }
            return (0);
        }


        /// <summary>
        /// Folds a date onto a phase in the range 0 to 1. Example: jd − j0 = 0.3 with period 0.5
        /// gives 0.6, and −0.2 gives −0.4 + 1 = 0.6. A period of 0 gives NaN.
        /// </summary>
        public double compute_phase(double jd, double j0, double period)
        {
            double phase = jd - j0;
            // The C# % operator keeps the sign of the dividend, so dates before j0 give a negative
            // result here that the test below folds back into range.
            phase %= period;
            phase /= period;

            if (phase < 0.0)
            {
                phase = 1.0 + phase;
            }

            return phase;
        }

        /// <summary>
        /// Builds transmission spectra for a wavelength range and writes four FITS files: total,
        /// Rayleigh, ozone and aerosol, the last three with suffixes added to fichier. lambda1,
        /// lambda2 and pas are given in Å and converted to µm for the formulas, alt is in metres,
        /// hauteur is the elevation in degrees and aod scales the aerosol term. Returns false if a
        /// write fails or an exception is caught.
        /// </summary>
        public bool ComputeExtinction(double lambda1, double lambda2, double pas, double alt, double hauteur, double aod, string path, string fichier, TextBox txtOut)
        {
            try
            {
                // Site altitude is converted to kilometres for the exponential factor in tauR.
                double altitude = alt / 1000.0; // kilometers
                lambda1 = lambda1 / 10000;
                lambda2 = lambda2 / 10000;
                pas = pas / 10000;
                // Swapping the limits lets the caller pass them in either order.
                if (lambda1 > lambda2)
                {
                    double tmp = lambda1;
                    lambda1 = lambda2;
                    lambda2 = tmp;
                }

                string out_global = path + fichier + Global.FITS;
                string out_rayleigh = path + fichier + "_rayleigh" + Global.FITS;
                string out_ozone = path + fichier + "_ozone" + Global.FITS;
                string out_aerosol = path + fichier + "_aerosol" + Global.FITS;


                // The sample count is found with the same loop that fills the arrays. The pas / 2
                // margin keeps lambda2 included despite accumulated rounding. Example: 4000–7000 Å
                // with pas = 10 gives 301 samples. pas must be positive or the loop never ends.
                int size = 0;
                for (double lbd = lambda1; lbd <= lambda2 + pas / 2; lbd = lbd + pas)
                    size++;

                // These arrays are laid out [2, size], with row 0 holding the wavelength and row 1
                // the transmission, which is the transpose of the [n, 2] layout used by the shift
                // methods.
                double[,] spec = new double[2, size];
                double[,] spec_rayleigh = new double[2, size];
                double[,] spec_ozone = new double[2, size];
                double[,] spec_aerosol = new double[2, size];

                FileIO file = new FileIO();

                size = 0;
                for (double lbd = lambda1; lbd <= lambda2 + pas / 2; lbd = lbd + pas)
                {
                    double lambda = lbd * 10000;

                    // ********** Compute rayleigh extinction in magnitudes *****************
                    double n = 0.23465 + 107.6 / (146 - System.Math.Pow(lbd, -2)) + 0.93161 / (41 - System.Math.Pow(lbd, -2));
                    // tauR falls with altitude through exp(−altitude / 7.996), with altitude in
                    // km, and enters the total extinction directly.
                    double tauR = 0.0094977 * System.Math.Pow(lbd, -4) * System.Math.Exp(-altitude / 7.996) * n * n;
                    // e and transR feed only magR, which reaches the total through magO3.
                    double e = 0.14 * System.Math.Exp(-15 * System.Math.Abs(lbd - 0.59));
                    double transR = System.Math.Exp((-0.14 * e));
                    double magR = -2.5 * System.Math.Log10(transR);

                    // ********** Compute ozone extinction in magnitudes  *****************
                    double ext = 0.0;
                    double yo3 = 0.0;
                    double aerooz = 0.3;        // used aerooz value = 1.0; standard aerooz value = 0.3
                    // The ozone term applies only below 0.365 µm (3650 Å); above that ext stays 0
                    // and magO3 equals magR.
                    if (lbd < 0.365)
                    {
                        yo3 = 24700.0 * System.Math.Exp(-System.Math.Pow(lbd - 0.175, 2) / 0.002);
                        ext = 1.11 * aerooz * yo3;
                    }

                    double magO3 = magR + ext;

                    // ********** Compute aerosol extinction in magnitudes  *****************
                    double ext_aero = System.Math.Exp(aod * System.Math.Pow(lbd / 0.55, -1.3));
                    // magA works out to 2.5·log10(e)·aod·(λ/0.55)^−1.3 ≈ 1.086·aod·(λ/0.55)^−1.3;
                    // for example aod = 0.1 at 5500 Å gives about 0.109 mag.
                    double magA = 2.5 * System.Math.Log10(ext_aero);

                    // extinction totale
                    double mag = magA + magO3 + tauR;

                    // ******  masse d'air *********
                    double zetas = (Global.d2r * (90.0 - hauteur));
                    double m_secz = 1.0 / (System.Math.Cos(zetas) + 0.025 * System.Math.Exp(-11.0 * System.Math.Cos(zetas)));
                    // *************************************

                    // calcul des coefficients de transmission (expo)
                    double trans_aero = System.Math.Pow(10.0, -0.4 * m_secz * magA);
                    double trans_oz = System.Math.Pow(10.0, -0.4 * m_secz * magO3); // expo ozone
                    double trans_molec = System.Math.Pow(10.0, (-0.4 * m_secz) * (tauR));//expo (%) moléculaire (méthane, gaz carbonique, ...)
                    double trans = System.Math.Pow(10.0, -0.4 * m_secz * mag); // expo totale

                    // Spec assignment
                    spec[0, size] = lambda;			// longueur donde en A
                    spec[1, size] = trans;

                    spec_rayleigh[0, size] = lambda;			// longueur donde en A
                    spec_rayleigh[1, size] = trans_molec;

                    spec_ozone[0, size] = lambda;			// longueur donde en A
                    spec_ozone[1, size] = trans_oz;

                    spec_aerosol[0, size] = lambda;			// longueur donde en A
                    spec_aerosol[1, size] = trans_aero;

                    size++;
                }

                // One FileIO object writes all four files, so its header is cleared once before
                // the first save.
                file.clear_header_profil();

                txtOut.Text += "Ecriture du fichier : " + out_global + "\r\n";
                // Writing stops at the first failed save, and any files already written stay on
                // disk.
                if (!file.SauveSpectreFits(out_global, spec))
                    return false;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                txtOut.Text += "Ecriture du fichier : " + out_rayleigh + "\r\n";
                if (!file.SauveSpectreFits(out_rayleigh, spec_rayleigh))
                    return false;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                txtOut.Text += "Ecriture du fichier : " + out_ozone + "\r\n";
                if (!file.SauveSpectreFits(out_ozone, spec_ozone))
                    return false;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                txtOut.Text += "Ecriture du fichier : " + out_aerosol + "\r\n";
                if (!file.SauveSpectreFits(out_aerosol, spec_aerosol))
                    return false;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                txtOut.Text += "Ok. \r\n";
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
        /// Computes the same extinction spectra and writes the same four files without progress
        /// output; the MessageBox still reports exceptions.
        /// </summary>
        public bool ComputeExtinction(double lambda1, double lambda2, double pas, double alt, double hauteur, double aod, string path, string fichier)
        {
            try
            {
                double altitude = alt / 1000.0; // kilometers
                lambda1 = lambda1 / 10000;
                lambda2 = lambda2 / 10000;
                pas = pas / 10000;
                if (lambda1 > lambda2)
                {
                    double tmp = lambda1;
                    lambda1 = lambda2;
                    lambda2 = tmp;
                }

                string out_global = path + fichier + Global.FITS;
                string out_rayleigh = path + fichier + "_rayleigh" + Global.FITS;
                string out_ozone = path + fichier + "_ozone" + Global.FITS;
                string out_aerosol = path + fichier + "_aerosol" + Global.FITS;


                int size = 0;
                for (double lbd = lambda1; lbd <= lambda2 + pas / 2; lbd = lbd + pas)
                    size++;

                double[,] spec = new double[2, size];
                double[,] spec_rayleigh = new double[2, size];
                double[,] spec_ozone = new double[2, size];
                double[,] spec_aerosol = new double[2, size];

                FileIO file = new FileIO();

                size = 0;
                for (double lbd = lambda1; lbd <= lambda2 + pas / 2; lbd = lbd + pas)
                {
                    double lambda = lbd * 10000;

                    // ********** Compute rayleigh extinction in magnitudes *****************
                    double n = 0.23465 + 107.6 / (146 - System.Math.Pow(lbd, -2)) + 0.93161 / (41 - System.Math.Pow(lbd, -2));
                    double tauR = 0.0094977 * System.Math.Pow(lbd, -4) * System.Math.Exp(-altitude / 7.996) * n * n;
                    double e = 0.14 * System.Math.Exp(-15 * System.Math.Abs(lbd - 0.59));
                    double transR = System.Math.Exp((-0.14 * e));
                    double magR = -2.5 * System.Math.Log10(transR);

                    // ********** Compute ozone extinction in magnitudes  *****************
                    double ext = 0.0;
                    double yo3 = 0.0;
                    double aerooz = 0.3;        // used aerooz value = 1.0; standard aerooz value = 0.3
                    if (lbd < 0.365)
                    {
                        yo3 = 24700.0 * System.Math.Exp(-System.Math.Pow(lbd - 0.175, 2) / 0.002);
                        ext = 1.11 * aerooz * yo3;
                    }

                    double magO3 = magR + ext;

                    // ********** Compute aerosol extinction in magnitudes  *****************
                    double ext_aero = System.Math.Exp(aod * System.Math.Pow(lbd / 0.55, -1.3));
                    double magA = 2.5 * System.Math.Log10(ext_aero);

                    // extinction totale
                    double mag = magA + magO3 + tauR;

                    // ******  masse d'air *********
                    double zetas = (Global.d2r * (90.0 - hauteur));
                    double m_secz = 1.0 / (System.Math.Cos(zetas) + 0.025 * System.Math.Exp(-11.0 * System.Math.Cos(zetas)));
                    // *************************************

                    // calcul des coefficients de transmission (expo)
                    double trans_aero = System.Math.Pow(10.0, -0.4 * m_secz * magA);
                    double trans_oz = System.Math.Pow(10.0, -0.4 * m_secz * magO3); // expo ozone
                    double trans_molec = System.Math.Pow(10.0, (-0.4 * m_secz) * (tauR));//expo (%) moléculaire (méthane, gaz carbonique, ...)
                    double trans = System.Math.Pow(10.0, -0.4 * m_secz * mag); // expo totale

                    // Spec assignment
                    spec[0, size] = lambda;			// longueur donde en A
                    spec[1, size] = trans;

                    spec_rayleigh[0, size] = lambda;			// longueur donde en A
                    spec_rayleigh[1, size] = trans_molec;

                    spec_ozone[0, size] = lambda;			// longueur donde en A
                    spec_ozone[1, size] = trans_oz;

                    spec_aerosol[0, size] = lambda;			// longueur donde en A
                    spec_aerosol[1, size] = trans_aero;

                    size++;
                }

                file.clear_header_profil();

                if (!file.SauveSpectreFits(out_global, spec))
                    return false;

                if (!file.SauveSpectreFits(out_rayleigh, spec_rayleigh))
                    return false;

                if (!file.SauveSpectreFits(out_ozone, spec_ozone))
                    return false;

                if (!file.SauveSpectreFits(out_aerosol, spec_aerosol))
                    return false;
        
            }
             catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares a reference and a comparison dispersion polynomial over x from x1 to x2 in
        /// steps of step. The table of residuals about the mean offset replaces the contents of the
        /// TextBox, and the mean offset and RMS follow at the end. Two .dat files of x and
        /// polynomial values are also written in path.
        /// </summary>
        public void ComparaisonPoly(string path, double A0ref, double A1ref, double A2ref, double A3ref, double A4ref, double A0comp, double A1comp, double A2comp, double A3comp, double A4comp, double x1, double x2, double step, TextBox txtOut)
        {
            try
            {
                txtOut.Text = "Coordonnée X      Longueur d'onde (A)       Ecart (A)\r\n";
                double s = 0.0;
                int n = 0;
                double x = x1;
                double lam_ref, lam_comp, ecart;
                // The first pass only accumulates the difference comp − ref, to find the mean
                // offset moy.
                while (x <= x2)
                {
                    lam_ref = A0ref + A1ref * x + A2ref * x * x + A3ref * x * x * x + A4ref * x * x * x * x;
                    lam_comp = A0comp + A1comp * x + A2comp * x * x + A3comp * x * x * x + A4comp * x * x * x * x;
                    ecart = lam_comp - lam_ref;
                    s += ecart;

                    x += step;
                    n++;
                }
                // If x1 > x2 neither loop runs, n is 0 and moy becomes NaN.
                double moy = s / n;

                double sum = 0.0;
                double sum2 = 0.0;
                n = 0;
                x = x1;
                double rms;
                // The second pass subtracts moy from each difference, so the printed values are
                // residuals around the mean offset.
                while (x <= x2)
                {
                    lam_ref = A0ref + A1ref * x + A2ref * x * x + A3ref * x * x * x + A4ref * x * x * x * x;
                    lam_comp = A0comp + A1comp * x + A2comp * x * x + A3comp * x * x * x + A4comp * x * x * x * x;
                    rms = lam_comp - lam_ref - moy;
                    sum += rms;
                    sum2 += (rms * rms);

                    txtOut.Text += x.ToString(".###") + "                    " + lam_ref.ToString("0.00000") + "                     " + rms.ToString("0.00000") + "\r\n";

                    x += step;
                    n++;
                }

                double mean = sum / (n);
                // Abs protects the square root from a slightly negative variance caused by
                // rounding; because the residuals are already centred, mean is close to 0.
                double sigma = System.Math.Sqrt(System.Math.Abs(sum2 / (n) - mean * mean));

                // Each line holds x and zr, which is built from A0ref to A3ref; an existing file
                // of this name is overwritten.
                string fic = path + "@disp_ref.dat";
                StreamWriter SW;
                SW = new StreamWriter(fic);

                for (x = x1; x <= x2; x += step)
                {
                    double zr = A0ref + A1ref * x + A2ref * x * x + A3ref * x * x * x;
                    string w = x.ToString(".0000") + " " + zr.ToString("0.########");
                    SW.WriteLine(w);
                }
                SW.Flush(); SW.Close();

                // Written the same way from the comparison coefficients A0comp to A3comp.
                fic = path + "@disp_comp.dat";
                SW = new StreamWriter(fic);

                for (x = x1; x <= x2; x += step)
                {
                    double zc = A0comp + A1comp * x + A2comp * x * x + A3comp * x * x * x;
                    string w = x.ToString(".0000") + " " + zc.ToString("0.########");
                    SW.WriteLine(w);
                }
                SW.Flush(); SW.Close();

                txtOut.Text += "\r\n";
                txtOut.Text += "Ecart moyen = " + moy.ToString(".0000") + " A" + "       RMS : " + sigma.ToString("0.0000") + " A\r\n";

            }
            catch (System.Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
            }
        }

        /// <summary>
        /// Computes atmospheric refraction for an elevation in degrees and weather conditions. The
        /// result is given through ref parameters: R in arcseconds, indice as the refractive index
        /// and masse as the airmass. The method returns true on every path, so an exception is
        /// reported only through the MessageBox, and outputs not yet assigned keep the caller's
        /// values.
        /// </summary>
        public bool ComputeRefraction(double hauteur, double temperature, double pression, double humidite, double lambda, ref double R, ref double indice, ref double masse)
        {
            try
            {
                double zeta = Global.d2r * (90.0 - hauteur);
                // This is the same airmass formula as in ComputeExtinction.
                double m_secz = 1.0 / (System.Math.Cos(zeta) + 0.025 * System.Math.Exp(-11.0 * System.Math.Cos(zeta)));
                // tan_z holds atan(√(m² − 1)), so Math.Tan(tan_z) below gives √(m² − 1), which
                // equals tan z when m is sec z.
                double tan_z = System.Math.Atan2(System.Math.Sqrt(m_secz * m_secz - 1.0), 1);

                // sig is 10⁴ / lambda; if lambda is in Å, sig is in µm⁻¹, matching the extinction
                // code's conversion.
                double sig = 1.0e4 / lambda;
                double Tk = 273.15 + temperature;
                // Adding 0.01 keeps the logarithm finite when humidity is 0.
                double gama = System.Math.Log((humidite + 0.01) / 100.0);
                double Tdc = 238.3 * (((temperature + 238.3) * gama + 17.2694 * temperature) / ((temperature + 283.3) * (17.2694 - gama) - 17.2694 * temperature));
                double Pws = 4.50874 + 0.341724 * Tdc + 0.0106778 * Tdc * Tdc + 0.000184889 * Tdc * Tdc * Tdc + 0.0000238294 * Tdc * Tdc * Tdc * Tdc + 0.0000000203447 * Tdc * Tdc * Tdc * Tdc * Tdc;
                double Pw = 1.333224 * Pws;
                // Pt is the remaining pressure once the water-vapour part Pw is removed.
                double Pt = pression - Pw;
                double a = 0.001254 * (273.15 + temperature) / 273.15;
                double f = 1.0;
                // g is built from Pt and h from Pw, each divided by Tk, and they weight the two
                // wavelength-dependent terms of fd.
                double g = (1.0 + Pt * (0.00000057900000 - 0.0009325 / Tk + 0.25844 / (Tk * Tk))) * Pt / Tk;
                double h = (1.0 + Pw * (1.0 + 0.00037 * Pw) * (-0.00237321 + 2.23366 / Tk - 710.792 / (Tk * Tk) + 75141.0 / (Tk * Tk * Tk))) * Pw / Tk;
                double fd = 1.0 + 0.00000001 * ((2371.34 + 683939.7 / (130.0 - sig * sig) + 4547.3 / (38.9 - sig * sig)) * g + (6487.31 + 58.058 * sig * sig - 0.7115 * System.Math.Pow(sig, 4) + 0.8851 * System.Math.Pow(sig, 6)) * h);
                indice = fd;

                double n = fd - 1.0;
                // R = f·n·(1 − a)·tan z − f·n·(a − n/2)·tan³ z, where n is fd − 1 and f is 1.
                R = f * n * (1.0 - a) * System.Math.Tan(tan_z) - f * n * (a - n / 2.0) * System.Math.Pow(System.Math.Tan(tan_z), 3);
                // The constant is the number of arcseconds in one radian, so R is returned in
                // arcseconds.
                R = 206264.80624709636 * R;
                masse = m_secz;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e);
            }
            return true;
        }

    } // Spectro
} // dalsavan
