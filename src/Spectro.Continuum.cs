/*
 * Spectral tools for one part of the Spectro class: atmospheric refraction and airmass for a
 * target altitude, resampling onto a fixed wavelength step, mirroring about a wavelength, flux
 * calibration from a magnitude, and continuum removal on a raw pixel profile. Most methods follow
 * one path: build a file name from path plus a base name, load it into a fresh FileIO whose
 * spectre array holds rows of (wavelength, flux), change that array in place, then save it under
 * the result name. Progress goes to txtOut in French or English according to Global.LANGUE.
 * Exceptions are shown in a message box and turned into a false return. The two continuum methods
 * instead change the caller's profil array through ref and write two fixed-name .dat snapshots
 * into path.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Spectro


    {
        /// <summary>
        /// Works out the refractive index of air for wavelength lambda (in Ångström), the airmass
        /// at altitude hauteur (in degrees), and the refraction R in arcseconds from that index and
        /// airmass. The only outputs are the three ref parameters. indice is set part way through,
        /// while R and masse are assigned only at the end, so an exception can leave some of them
        /// unchanged.
        /// </summary>
        public bool ComputeRefraction2(double hauteur, double temperature, double pression, double humidite, double lambda, ref double R, ref double indice, ref double masse)
        {
            try
            {
        
                // Ångström to micrometre, for example 5000 Å becomes 0.5 µm. The dispersion terms
                // below expect micrometres.
                double lambda_micron = lambda / 10000.0;

                // Absolute temperature in kelvin, used by both humidity branches and again in the
                // humidity term of indice.
                double tempK = 273.15 + temperature;

                // Coefficients for the saturation-pressure formula, used only in the temperature
                // >= 0 branch.
                double a1 = 1167.05214528;
                double a2 = -724213.167032;
                double a3 = -17.0738469401;
                double a4 = 12020.8247025;
                double a5 = -3232555.03223;
                double a6 = 14.9151086135;
                double a7 = -4823.26573616;
                double a8 = 405113.405421;
                double a9 = -0.238555575678;
                double a10 = 650.175348448;

                double A, B, C, D, E, F, G, H, I, J;

                // The branch is chosen by the sign of the Celsius temperature. Each branch sets F
                // from humidite.
                if (temperature >= 0)
                {
                    I = tempK + a9 / (tempK - a10);
                    A = I * I + a1 * I + a2;
                    B = a3 * I * I + a4 * I + a5;
                    C = a6 * I * I + a7 * I + a8;
                    D = -B + Math.Sqrt(B * B - 4.0 * A * C);
                    G = 1e6 * Math.Pow((2.0 * C / D), 4.0);
                    // humidite is a percentage, so 50 gives half of G. E is set here but is
                    // replaced by a constant before indice uses it.
                    F = G * humidite / 100.0;
                    E = F / 100.0;
                }
                else
                {
                    // At or below freezing, Ps comes from an exponential in tau = tempK/273.16. At
                    // tau = 1 both bracket terms are zero and Ps equals 611.657, and it falls as
                    // the temperature drops.
                    double b1, b2, tau, c, Ps, Pw;

                    b1 = -13.928169;
                    b2 = 34.7078238;
                    tau = tempK / 273.16;
                    c = b1 * (1.0 - Math.Pow(tau, -1.5)) + b2 * (1.0 - Math.Pow(tau, -1.25));
                    Ps = 611.657 * Math.Exp(c);
                    F = Ps * humidite / 100.0;
                    E = F / 100.0;
                }

                double K1, K2, K3, K4, K5, K6, K7, K8, K9;

                K1 = 8342.54;
                K2 = 2406147.0;
                K3 = 1.5998e4;
                K4 = 96095.43;
                K5 = 0.601;
                K6 = 0.00972;
                K7 = 0.003661;
                // Squared wavenumber in µm⁻². At 5000 Å this is 1/0.5² = 4, and both dispersion
                // denominators 130 − K8 and 38.9 − K8 stay positive for every visible wavelength.
                K8 = 1.0 / (lambda_micron * lambda_micron);
                // pression times 100. Every pressure term below uses this scaled value.
                K9 = 100.0 * pression;

                double term1, term2, term3, term4, K;
                // Dispersion of the reference air. At K8 = 4 the bracket is 8342.54 + 2406147/126
                // + 15998/34.9 ≈ 27897, so term1 − 1 ≈ 2.790e-4.
                term1 = 1.0 + 1e-8 * (K1 + K2 / (130.0 - K8) + K3 / (38.9 - K8));
                // Pressure and temperature corrections. At 15 °C and pression 1013.25, K9 =
                // 101325, term2 ≈ 1.000461 and term3 = 1.054915.
                term2 = 1.0 + 1e-8 * (K5 - K6 * temperature) * K9;
                term3 = 1.0 + K7 * temperature;
                // Scales the reference refractivity to the actual pressure and temperature. With
                // the numbers above, 101325 × 2.790e-4 × (1.000461/1.054915) / 96095.43 ≈
                // 2.790e-4, so term4 ≈ 1.000279.
                term4 = 1.0 + K9 * (term1 - 1.0) * (term2 / term3) / K4;

                // The single letters are reused as plain temporaries for the humidity correction:
                // H is the kelvin temperature, C the humidity value F, and G and E fixed factors.
                // Their earlier values are no longer needed.
                H = tempK;
                C = F;
                G = -1e-10;
                E = 292.75;
                K = term4;

                // A small amount is taken off term4 in proportion to F and to 292.75/T, with a
                // weak dependence on wavelength through K8. With F = 0 the index equals term4.
                indice = K + G * (E / H) * (3.7345 - 0.0401 * K8) * C;

                double z, cosz;

                // Zenith distance in radians. hauteur 90 gives 0, and hauteur 30 gives 60° ≈ 1.047
                // rad.
                z = (Math.PI / 180.0) * (90.0 - hauteur);
                // Despite its name, cosz holds the airmass, which is 1/(cos z + 0.025·e^(−11 cos
                // z)). The exponential term keeps the value finite near the horizon. For example,
                // hauteur 90 gives ≈ 0.9999996, and hauteur 30 gives cos z = 0.5 and masse ≈
                // 1/0.5001 ≈ 2.000.
                cosz = 1 / (Math.Cos(z) + 0.025 * Math.Exp(-11.0 * Math.Cos(z)));

                double phi;

                // The effective zenith angle is recovered from the airmass, so tan(phi) =
                // sqrt(masse² − 1). An airmass just under 1 is treated as 1, so phi is 0
                // there.
                phi = Math.Atan2(Math.Sqrt(Math.Max(0.0, cosz * cosz - 1.0)), 1.0);

                double r;

                // 206265 is the number of arcseconds in a radian, and (n² − 1)/(2n²) is about n −
                // 1 for n near 1. With n − 1 ≈ 2.79e-4 and hauteur 45, where tan(phi) ≈ 1, r ≈
                // 206265 × 2.79e-4 ≈ 57.5 arcseconds.
                r = 206265.0 * (indice * indice - 1) / 2.0 / indice / indice * Math.Tan(phi);

                // Only the refraction and the airmass, taken from cosz, leave the method. phi is
                // used only inside.
                R = r;
                masse = cosz;

            }
            catch (System.Exception ex)
            {
                // The whole exception, stack text included, goes into the message box, and
                // execution then falls through to the return below.
                System.Windows.Forms.MessageBox.Show("Erreur : " + ex);
            }

             
            // This return is reached after an exception as well as after success.
            return true;
        }

        /// <summary>
        /// Resamples a two-column .dat spectrum with a cubic spline onto a uniform step of sample,
        /// starting at its first wavelength, and writes path + result + ".dat". Returns false when
        /// the input is missing, when loading fails or when an exception occurs. Returns true after
        /// the file is written.
        /// </summary>
        public bool ResampleSpectre_dat(string path, string entree, double sample, string result, System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                // Plain concatenation, so path must already end with a directory separator.
                string file_name = path + entree + ".dat";

                FileIO OP = new FileIO();
                MathUtil MATH = new MathUtil();

                if (Global.LANGUE == "FR")
                { txtOut.Text += "Re-échantillonnage... \r\n"; }
                else
                { txtOut.Text += "Resampling... \r\n"; }
                // Scrolls to the new text, and DoEvents lets the form repaint while the work runs
                // on the UI thread.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (System.IO.File.Exists(@file_name))
                {
                    int n = 0;
                    // A nonzero result from ChargeSpectre means the load failed. n receives the
                    // number of rows read into OP.spectre.
                    if (OP.ChargeSpectre(@file_name, 2, ref n) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre d'entrée : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Input spectrum : " + file_name + "\r\n"; }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Re-echantillonnage
                    double[] lambda, flux, flux2, b, c;
                    lambda = new double[n];
                    flux = new double[n];
                    flux2 = new double[n];
                    b = new double[n];
                    c = new double[n];
                    // Splits the loaded rows into separate wavelength and flux arrays for the
                    // spline routines.
                    for (int i = 0; i < n; i++)
                    {
                        lambda[i] = OP.spectre[i, 0];
                        flux[i] = OP.spectre[i, 1];
                    }
                    
                    // Fills flux2, b and c with spline coefficients that seval uses below. They
                    // must be computed before any evaluation.
                    MATH.spline(n, lambda, flux, flux2, b, c);

                    // The new grid spans the first to the last input wavelength, so the input is
                    // taken to be in ascending order. An empty spectrum fails here with an index
                    // exception, which the catch turns into false.
                    double pmin = lambda[0];
                    double pmax = lambda[n - 1];

                    int taille = 0;
                    // Counts the grid points first so the output array can be sized. With pmin
                    // 4000, pmax 4010 and sample 2.5 there are 5 points: 4000, 4002.5, 4005,
                    // 4007.5 and 4010. sample must be positive or the loop never ends.
                    for (double p = pmin; p <= pmax; p += sample)
                        taille += 1;

                    // Replaces the loaded spectrum. The original values live on only in lambda and
                    // flux, which the spline still reads.
                    OP.spectre = new double[taille, 2];
                    int k = 0;
                    // Repeats exactly the same additions as the counting loop, so the rounding is
                    // the same and k ends at taille without running past the array.
                    for (double p = pmin; p <= pmax; p += sample)
                    {
                        OP.spectre[k, 0] = p;
                        double newflux = MATH.seval(n, p, lambda, flux, flux2, b, c);
                        OP.spectre[k, 1] = newflux;
                        k += 1;
                    }
                    n = taille;

                    file_name = path + result + ".dat";

                    // Saves the taille resampled rows and overwrites any existing file of that
                    // name.
                    OP.SauveSpectre(file_name, n);


                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre de sortie : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Output spectrum : " + file_name + "\r\n"; }
                    txtOut.Text += "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                }
                else
                {
                    if (Global.LANGUE == "FR")
                        System.Windows.Forms.MessageBox.Show("Le fichier " + file_name + " n'est pas trouvé.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        System.Windows.Forms.MessageBox.Show("File " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception message is shown here, unlike ComputeRefraction2.
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This variant reads FITS when flag_fits is true and .dat otherwise, and always writes
        /// FITS. mode 0 uses cubic spline resampling; any other mode uses sinc resampling from
        /// Processing2.
        /// </summary>
        public bool ResampleSpectre(string path, string entree, double sample, string result, bool flag_fits, int mode, System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                string file_name;
                // The extension of the input decides which loader runs below. The output is FITS
                // in either case.
                if (flag_fits == true)
                    file_name = path + entree + Global.FITS;
                else
                    file_name = path + entree + ".dat";

                FileIO OP = new FileIO();
                MathUtil MATH = new MathUtil();

                if (Global.LANGUE == "FR")
                { txtOut.Text += "Re-échantillonnage... \r\n"; }
                else
                { txtOut.Text += "Resampling... \r\n"; }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (System.IO.File.Exists(@file_name))
                {
                    int n = 0;

                    if (flag_fits == true)
                    {
                        // FITS load. A nonzero result aborts with false before anything is
                        // written.
                        if (OP.ChargeSpectreFits(@file_name, ref n) != 0)
                            return false;
                    }
                    else
                    {
                        // A .dat load reads two columns, the same as ResampleSpectre_dat.
                        if (OP.ChargeSpectre(@file_name, 2, ref n) != 0)
                            return false;
                        // Only the .dat branch calls clear_header_profil before the spectrum is
                        // later saved as FITS.
                        OP.clear_header_profil();
                    }

                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre d'entrée : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Input spectrum : " + file_name + "\r\n"; }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();



                    // Re-echantillonnage
                    if (mode == 0)
                    {
                        // Same spline resampling as ResampleSpectre_dat: coefficients from the
                        // original samples, then evaluation on a grid from the first wavelength in
                        // steps of sample up to the last.
                        double[] lambda, flux, flux2, b, c;
                        lambda = new double[n];
                        flux = new double[n];
                        flux2 = new double[n];
                        b = new double[n];
                        c = new double[n];
                        for (int i = 0; i < n; i++)
                        {
                            lambda[i] = OP.spectre[i, 0];
                            flux[i] = OP.spectre[i, 1];
                        }

                        MATH.spline(n, lambda, flux, flux2, b, c);

                        double pmin = lambda[0];
                        double pmax = lambda[n - 1];
                        int taille = 0;
                        // Counting pass. The fill loop below repeats the same additions so that
                        // the count and the fill agree.
                        for (double p = pmin; p <= pmax; p += sample)
                            taille += 1;


                        OP.spectre = new double[taille, 2];
                        int k = 0;
                        for (double p = pmin; p <= pmax; p += sample)
                        {
                            OP.spectre[k, 0] = p;
                            double newflux = MATH.seval(n, p, lambda, flux, flux2, b, c);
                            OP.spectre[k, 1] = newflux;
                            k += 1;
                        }
                        n = taille;
                    }
                    else
                    {
                        Processing2 processing = new Processing2();

                        // sinc_resample replaces OP.spectre through ref. A false result aborts
                        // without writing any file.
                        if (!processing.sinc_resample(ref OP.spectre, sample))
                            return false;

                        // The new row count is read back from the replaced array, because the sinc
                        // path sets the length itself.
                        n = OP.spectre.GetLength(0);
                    }


                    file_name = path + result + Global.FITS;

                    // The extension comes from Global.FITS whatever the input format was.
                    OP.SauveSpectreFits(@file_name, n);


                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre de sortie : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Output spectrum : " + file_name + "\r\n"; }
                    txtOut.Text += "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                }
                else
                {
                    if (Global.LANGUE == "FR")
                        System.Windows.Forms.MessageBox.Show("Le fichier " + file_name + " n'est pas trouvé.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        System.Windows.Forms.MessageBox.Show("File " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reflects a FITS spectrum about the wavelength lambda and writes it as path + result +
        /// FITS. The flux values move unchanged with their reflected wavelengths, and the row order
        /// is reversed so wavelengths still ascend.
        /// </summary>
        public bool MiroirSpectre(string path, string entree, double lambda, string result, System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                string file_name;

                file_name = path + entree + Global.FITS;

                FileIO OP = new FileIO();
                MathUtil MATH = new MathUtil();

                if (Global.LANGUE == "FR")
                { txtOut.Text += "Effet miroir... \r\n"; }
                else
                { txtOut.Text += "Mirroring... \r\n"; }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (System.IO.File.Exists(@file_name))
                {
                    int n = 0;

                    if (OP.ChargeSpectreFits(@file_name, ref n) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre d'entrée : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Input spectrum : " + file_name + "\r\n"; }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();



                    // Miroir
                    double[,] temporaire = new double[n, 2];
                    // Reflection formula λ' = 2·lambda − λ. With lambda 6563, a sample at 6500
                    // moves to 6626 and one at 6600 moves to 6526, so ascending input becomes
                    // descending.
                    for (int i = 0; i < n; i++)
                    {
                        temporaire[i, 0] = 2 * lambda - OP.spectre[i, 0];
                        temporaire[i, 1] = OP.spectre[i, 1];
                    }

                    // Copying back in reverse index order makes the wavelengths ascend again. The
                    // temporary array is needed because reversing directly in OP.spectre would
                    // overwrite rows not yet read.
                    for (int i = 0; i < n; i++)
                    {
                        OP.spectre[i, 0] = temporaire[n - i - 1, 0];
                        OP.spectre[i, 1] = temporaire[n - i - 1, 1];
                    }


                    // Sauvegarde
                    file_name = path + result + Global.FITS;

                    // Same row count as the input, since mirroring adds no samples and removes
                    // none.
                    OP.SauveSpectreFits(@file_name, n);


                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre de sortie : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Output spectrum : " + file_name + "\r\n"; }
                    txtOut.Text += "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                }
                else
                {
                    if (Global.LANGUE == "FR")
                        System.Windows.Forms.MessageBox.Show("Le fichier " + file_name + " n'est pas trouvé.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        System.Windows.Forms.MessageBox.Show("File " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Scales a FITS spectrum so that its mean flux near 5556 Å matches the flux density for
        /// the given magnitude, then writes path + result + FITS. Both computed reference fluxes
        /// are reported in txtOut.
        /// </summary>
        public bool FluxConverter(string path, string entree, double magnitude, string result, System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                string file_name;

                file_name = path + entree + Global.FITS;

                FileIO OP = new FileIO();
                MathUtil MATH = new MathUtil();

                if (Global.LANGUE == "FR")
                { txtOut.Text += "Conversion en densité de flux (erg/cm2/s/A)... \r\n"; }
                else
                { txtOut.Text += "Flux density conversion (erg/cm2/s/A)... \r\n"; }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (System.IO.File.Exists(@file_name))
                {
                    int n = 0;

                    if (OP.ChargeSpectreFits(@file_name, ref n) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre d'entrée : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Input spectrum : " + file_name + "\r\n"; }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();



                    // Conversion
                    double lambda_min = OP.spectre[0, 0];
                    double lambda_max = OP.spectre[n - 1, 0];

                    // 5556 must lie strictly inside the first-to-last wavelength span. A spectrum
                    // that starts or ends exactly at 5556 is rejected too.
                    if (lambda_min >= 5556 || lambda_max <= 5556)
                    {
                        if (Global.LANGUE == "FR")
                            System.Windows.Forms.MessageBox.Show("La longueur d'onde de référence (5556 A) n'est pas dans le domaine spectral.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            System.Windows.Forms.MessageBox.Show("The reference wavelength (5556 A) is out of the spectral range domain.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                    // Finds the sample nearest to 5556 Å. The strict less-than keeps the first of
                    // two equally close samples.
                    double min = 1000000;
                    int position = 0;
                    for (int i = 0; i < n; i++)
                    {
                        if (Math.Abs(5556 - OP.spectre[i, 0]) < min)
                        {
                            min = Math.Abs(5556 - OP.spectre[i, 0]);
                            position = i;
                        }
                    }

                    // Averages a window of up to five samples around the nearest one. Indices
                    // outside 0..n-1 are skipped, so near an edge only three or four samples
                    // count.
                    double somme = 0;
                    double n_somme = 0;
                    for (int i = position - 2; i <= position + 2; i++)
                    {
                        if (i >= 0 && i < n)
                        {
                            somme += OP.spectre[i, 1];
                            n_somme += 1;
                        }
                    }
                    // n_somme is at least one, because the nearest sample itself always lies
                    // inside the spectrum.
                    double moyenne = somme / n_somme;

                    // Flux density for the magnitude in erg/cm²/s/Å. Magnitude 0 gives 10^-8.449 ≈
                    // 3.56e-9, and each added magnitude divides it by about 2.512.
                    double flux_erg = Math.Pow(10, (-0.4 * magnitude - 8.449));
                    // The same flux in W/m²/Å. The exponent is lower by 3 because 1 erg/s/cm²
                    // equals 1e-3 W/m². This value is only displayed.
                    double flux_w = Math.Pow(10, (-0.4 * magnitude - 11.449));
                    // A single factor applied to every sample, so after scaling the averaged
                    // window equals flux_erg and the spectral shape is kept.
                    double convertor = flux_erg / moyenne;
                    for (int i = 0; i < n; i++)
                        OP.spectre[i, 1] = convertor * OP.spectre[i, 1];



                    // Sauvegarde
                    file_name = path + result + Global.FITS;

                    OP.SauveSpectreFits(@file_name, n);


                    // The reference fluxes are printed in "0.00E00" format, for example 3.56E-09,
                    // after the file has been saved.
                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text += "Flux à 5556 A : " + flux_erg.ToString("0.00E00") + " erg/cm2/s/A \r\n";
                        txtOut.Text += "Flux à 5556 A : " + flux_w.ToString("0.00E00") + " W/m2/A \r\n";
                    }
                    else
                    {
                        txtOut.Text += "Flux at 5556 A : " + flux_erg.ToString("0.00E00") + " erg/cm2/s/A \r\n";
                        txtOut.Text += "Flux at 5556 A : " + flux_w.ToString("0.00E00") + " W/m2/A \r\n";
                    }

                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre de sortie : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Output spectrum : " + file_name + "\r\n"; }
                    txtOut.Text += "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                }
                else
                {
                    if (Global.LANGUE == "FR")
                        System.Windows.Forms.MessageBox.Show("Le fichier " + file_name + " n'est pas trouvé.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        System.Windows.Forms.MessageBox.Show("File " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Calibrates a FITS spectrum with a passband table instead of a single wavelength. The
        /// spectrum is weighted by the band response and integrated, then every sample is scaled so
        /// that this integral equals 10^(-0.4·(magnitude + 13.70)).
        /// </summary>
        public bool FluxConverter_bessel(string path, string entree, double magnitude, string result, System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                // 25 rows of (wavelength in Å, relative response) from 4800 to 7200 in steps of
                // 100, with a peak of 1.000 at 5300.
                double[,] filtre = new double[25, 2]; // Filtre de Bessel sur le visible
                filtre[0, 0] = 4800.0; filtre[0, 1] = 0.030;
                filtre[1, 0] = 4900.0; filtre[1, 1] = 0.163;
                filtre[2, 0] = 5000.0; filtre[2, 1] = 0.458;
                filtre[3, 0] = 5100.0; filtre[3, 1] = 0.780;
                filtre[4, 0] = 5200.0; filtre[4, 1] = 0.967;
                filtre[5, 0] = 5300.0; filtre[5, 1] = 1.000;
                filtre[6, 0] = 5400.0; filtre[6, 1] = 0.973;
                filtre[7, 0] = 5500.0; filtre[7, 1] = 0.898;
                filtre[8, 0] = 5600.0; filtre[8, 1] = 0.792;
                filtre[9, 0] = 5700.0; filtre[9, 1] = 0.684;
                filtre[10, 0] = 5800.0; filtre[10, 1] = 0.574;
                filtre[11, 0] = 5900.0; filtre[11, 1] = 0.461;
                filtre[12, 0] = 6000.0; filtre[12, 1] = 0.359;
                filtre[13, 0] = 6100.0; filtre[13, 1] = 0.270;
                filtre[14, 0] = 6200.0; filtre[14, 1] = 0.197;
                filtre[15, 0] = 6300.0; filtre[15, 1] = 0.135;
                filtre[16, 0] = 6400.0; filtre[16, 1] = 0.081;
                filtre[17, 0] = 6500.0; filtre[17, 1] = 0.045;
                filtre[18, 0] = 6600.0; filtre[18, 1] = 0.025;
                filtre[19, 0] = 6700.0; filtre[19, 1] = 0.017;
                filtre[20, 0] = 6800.0; filtre[20, 1] = 0.013;
                filtre[21, 0] = 6900.0; filtre[21, 1] = 0.009;
                filtre[22, 0] = 7000.0; filtre[22, 1] = 0.004;
                filtre[23, 0] = 7100.0; filtre[23, 1] = 0.002;
                filtre[24, 0] = 7200.0; filtre[24, 1] = 0.001;

                string file_name;

                file_name = path + entree + Global.FITS;

                FileIO OP = new FileIO();
                MathUtil MATH = new MathUtil();

                if (Global.LANGUE == "FR")
                { txtOut.Text += "Conversion en densité de flux (erg/cm2/s/A)... \r\n"; }
                else
                { txtOut.Text += "Flux density conversion (erg/cm2/s/A)... \r\n"; }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                if (System.IO.File.Exists(@file_name))
                {
                    int n = 0;

                    if (OP.ChargeSpectreFits(@file_name, ref n) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre d'entrée : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Input spectrum : " + file_name + "\r\n"; }
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();



                    // Conversion
                    Processing PROCESS = new Processing();
                    // Sized like the spectrum. It is used below as the band response at each
                    // spectrum wavelength.
                    double[,] base_retour = new double[n, 2];
                    // Brings the filter table onto the spectrum's wavelength base and writes the
                    // result into base_retour.
                    PROCESS.SameBase(OP.spectre, filtre, ref base_retour, true);

                    // Outside the 4800–7200 span of the table the response is forced to zero, so
                    // samples there add nothing to the integral whatever SameBase returned for
                    // them.
                    for (int i = 0; i < n; i++)
                        if (OP.spectre[i, 0] < 4800 || OP.spectre[i, 0] > 7200)
                            base_retour[i, 1] = 0;

                    // Flux times response, sample by sample.
                    double[] Vega = new double[n];
                    for (int i = 0; i < n; i++)
                        Vega[i] = OP.spectre[i, 1] * base_retour[i, 1];

                    // The step is taken from the first two samples only, so the integral below
                    // assumes a uniform step and needs at least two rows.
                    double delta = OP.spectre[1, 0] - OP.spectre[0, 0];
                    double flux = 0;
                    // Rectangle-rule integral of the weighted flux over the band.
                    for (int i = 0; i < n; i++)
                        flux += Vega[i] * delta;

                    // Divides by the integral and multiplies by the target. With magnitude 0 the
                    // target is 10^-5.48 ≈ 3.31e-6, and each magnitude more divides it by about
                    // 2.512.
                    for (int i = 0; i < n; i++)
                        OP.spectre[i, 1] = OP.spectre[i, 1] / flux * Math.Pow(10, -0.4 * (magnitude + 13.70));



                    // Sauvegarde
                    file_name = path + result + Global.FITS;

                    OP.SauveSpectreFits(@file_name, n);


                    if (Global.LANGUE == "FR")
                    { txtOut.Text += "Spectre de sortie : " + file_name + "\r\n"; }
                    else
                    { txtOut.Text += "Output spectrum : " + file_name + "\r\n"; }
                    txtOut.Text += "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();


                }
                else
                {
                    if (Global.LANGUE == "FR")
                        System.Windows.Forms.MessageBox.Show("Le fichier " + file_name + " n'est pas trouvé.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        System.Windows.Forms.MessageBox.Show("File " + file_name + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Removes the continuum from a raw pixel profile. Bands around known lines are first
        /// bridged with straight lines, then the bridged profile is smoothed with a spline, and the
        /// untouched input is divided by that smooth curve. profil is changed in place through ref.
        /// Intermediate and final profiles go to path + "@@.dat" and path + "@@@.dat". The return
        /// is false only when an exception is caught.
        /// </summary>
        public bool remove_continuum_spectre_raw(string path, ref double[,] profil, double pos_x_line_ref, double pixel_size, System.Windows.Forms.TextBox txtOut)
        {
            try
            {

                #region interpolation poly

                // Nine reference wavelengths. Their values in flux are used as pixel positions,
                // not as fluxes.
                int n = 9; // Balmer lines
                double[] lambda, flux, coef;
                lambda = new double[n];
                flux = new double[n];
                int deg = 2;

                double[] sig, par;

                sig = new double[n];
                par = new double[n];
                double delta = 0;
                int q;

                // spec keeps the profile as it was on entry. The final division uses it because
                // profil is about to be overwritten across the line bands.
                int nn = profil.GetLength(0);
                double[,] spec = new double[nn, 2];
                for (q = 0; q < nn; q++)
                {
                    spec[q, 0] = profil[q, 0];
                    spec[q, 1] = profil[q, 1];
                }

                MathLib mat = new MathLib();

                // Scales every tabulated position and half-width by 5.40/pixel_size. pixel_size
                // 5.40 leaves the table unchanged, and 2.7 doubles all positions and widths.
                double pixelSize = 5.40 / pixel_size;

                // Each entry gives a wavelength, its pixel position in flux, a half-width in
                // pixels in par, and weight 1 in sig, so all points count equally in the fit.
                lambda[0] = 3835.4;
                flux[0] = 901 * pixelSize;
                par[0] = 12 * pixelSize;
                sig[0] = 1.0;

                lambda[1] = 3889.0;
                flux[1] = 927 * pixelSize;
                par[1] = 13 * pixelSize;
                sig[1] = 1.0;

                lambda[2] = 3970.1;
                flux[2] = 965 * pixelSize;
                par[2] = 14 * pixelSize;
                sig[2] = 1.0;

                lambda[3] = 4101.7;
                flux[3] = 1026 * pixelSize;
                par[3] = 16 * pixelSize;
                sig[3] = 1.0;

                lambda[4] = 4340.5;
                flux[4] = 1138 * pixelSize;
                par[4] = 22 * pixelSize;
                sig[4] = 1.0;

                lambda[5] = 4861.3;
                flux[5] = 1380 * pixelSize;
                par[5] = 30 * pixelSize;
                sig[5] = 1.0;

                lambda[6] = 6562.8;
                flux[6] = 2170 * pixelSize;
                par[6] = 24 * pixelSize;
                sig[6] = 1.0;

                lambda[7] = 6872.0;
                flux[7] = 2312 * pixelSize;
                par[7] = 26 * pixelSize;
                sig[7] = 1.0;

                lambda[8] = 7606.0;
                flux[8] = 2647 * pixelSize;
                par[8] = 50 * pixelSize;
                sig[8] = 1.0;


                // Room for up to nine coefficients. The evaluation below reads only coef[0] to
                // coef[4].
                coef = new double[n];

                // coef[3] and coef[4] are zeroed here. The evaluation below always uses a
                // fourth-degree form while the fit is quadratic, so any term fitPoly leaves unset
                // adds zero.
                for (int i = 0; i <= 4; i++)
                    coef[i] = 0.0;


                // Fits pixel position as a polynomial of degree deg in wavelength. delta receives
                // a fit quantity that is not used afterwards.
                mat.fitPoly(n, deg, lambda, flux, sig, coef, ref delta);


                // Zero point
                double zp = pos_x_line_ref;
                // The tabulated position of 6562.8 Å. Subtracting it and adding pos_x_line_ref
                // moves every predicted position so that this line falls on the caller's measured
                // pixel.
                double calage = flux[6];

                // Only the first seven lines, up to 6562.8 Å, are bridged. The entries at 6872 and
                // 7606 only shape the fit.
                for (int l = 0; l < 7; l++)
                {
                    // Horner-free evaluation of the fitted polynomial at this line's wavelength,
                    // giving a predicted pixel index.
                    double pos = coef[4] * lambda[l] * lambda[l] * lambda[l] * lambda[l] + coef[3] * lambda[l] * lambda[l] * lambda[l] + coef[2] * lambda[l] * lambda[l] + coef[1] * lambda[l] + coef[0];

                    // For example, with pos_x_line_ref 1500 and calage 2170, every prediction
                    // moves down by 670 pixels.
                    pos += (zp - calage);

                    // Both the prediction and the half-width are truncated to integers. A
                    // prediction of 1012.8 with half-width 16 gives the window 996..1028.
                    int p_inf = (int)pos - (int)par[l];
                    int p_sup = (int)pos + (int)par[l];

                    // Windows that touch the first or last sample, or run past them, are skipped
                    // entirely rather than clipped.
                    if (p_inf >= 1 && p_sup < nn - 1)
                    {
                        // Interpolation lineaire par ligne
                        double x1 = profil[p_inf, 0];
                        double y1 = profil[p_inf, 1];
                        double x2 = profil[p_sup, 0];
                        double y2 = profil[p_sup, 1];
                        double coef2 = 0;
                        // Each sample from p_inf to p_sup − 1 is replaced by the straight line
                        // between the two window ends. This removes the line while keeping the
                        // local slope, and p_sup itself is already on the line.
                        for (int s = p_inf; s < p_sup; s++)
                        {
                            double x = profil[s, 0];
                            mat.interpol_2p(x1, y1, x2, y2, x, ref coef2);

                            profil[s, 1] = coef2;
                        }
                    }

                }



                // The bridged profile is copied into a FileIO only so that it can be saved as a
                // snapshot. The same array is reused for the final output.
                FileIO OP = new FileIO();
                OP.spectre = new double[nn, 2];
                for (int i = 0; i < nn; i++)
                {
                    OP.spectre[i, 0] = profil[i, 0];
                    OP.spectre[i, 1] = profil[i, 1];
                }

                string file_name;
                // A fixed file name inside path, overwritten on every run.
                file_name = path + "@@.dat";

                OP.SauveSpectre(@file_name, nn);




                #region interpolation retablissement du continuum lissage spline

                MathUtil MATH2 = new MathUtil();


                // Raising SMTP gives a smoother continuum, through SMOOTH below.
                double SMTP = 1.5; //Smoothing Parameter for Spline

                // The spline routine takes arrays indexed from 1, so each array has nn + 1 slots,
                // element 0 is unused, and sample i1 goes to slot i1 + 1.
                double[] x_spl = new double[nn + 1];
                double[] y_spl = new double[nn + 1];
                double[] w2 = new double[nn + 1];
                double[] cbx2 = new double[nn + 1];
                double[] fit2 = new double[nn + 1];

                // The smoothing grows with profile length. With nn 2000 it is 1.5 × 2000 / 25000 =
                // 0.12.
                double SMOOTH = SMTP * nn / 25000.0;

                for (int i1 = 0; i1 < nn; i1++)
                {
                    x_spl[i1 + 1] = profil[i1, 0];
                    y_spl[i1 + 1] = profil[i1, 1];
                    w2[i1 + 1] = 1;
                    cbx2[i1 + 1] = profil[i1, 0];
                }
                // Fits a smoothing spline to the bridged profile with unit weights and evaluates
                // it at the same abscissas, cbx2, into fit2, which is also 1-based.
                MATH2.interpol_spline(1, nn, x_spl, y_spl, w2, SMOOTH, nn, cbx2, fit2);

                // The original profile divided by the smooth continuum gives values near 1 outside
                // the lines. Where the continuum is within 0.0001 of zero the result is set to 0
                // instead of dividing.
                for (int ii = 0; ii < nn - 1; ii++)
                {
                    if (Math.Abs(fit2[ii + 1]) > 0.0001)
                        profil[ii, 1] = spec[ii, 1] / fit2[ii + 1];
                    else
                        profil[ii, 1] = 0;
                }

                #endregion


                for (int i = 0; i < nn; i++)
                {
                    OP.spectre[i, 0] = profil[i, 0];
                    OP.spectre[i, 1] = profil[i, 1];
                }

                // Final normalized profile. profil now holds the same values for the caller.
                file_name = path + "@@@.dat";

                OP.SauveSpectre(@file_name, nn);




                #endregion

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same continuum removal as remove_continuum_spectre_raw, with an eleven-line table and a
        /// quartic fit. It bridges every tabulated line and uses a Gaussian smoothing in place of
        /// the spline. It writes the same two snapshot names, so both methods overwrite each
        /// other's files in path.
        /// </summary>
        public bool remove_continuum_spectre_raw_ALPY(string path, ref double[,] profil, double pos_x_line_ref, double pixel_size, System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                #region ALPY 600

                // Eleven reference wavelengths, with pixel positions in flux and half-widths in
                // par, as in the other method.
                int n = 11; // Balmer lines
                double[] lambda, flux, coef;
                lambda = new double[n];
                flux = new double[n];
                // Quartic fit, so coef[0] to coef[4] all come from fitPoly. n = 11 points leave
                // enough freedom for five coefficients.
                int deg = 4;

                double[] sig, par;

                sig = new double[n];
                par = new double[n];
                double delta = 0;
                int q;

                int nn = profil.GetLength(0);
                double[,] spec = new double[nn, 2];
                for (q = 0; q < nn; q++)
                {
                    spec[q, 0] = profil[q, 0];
                    spec[q, 1] = profil[q, 1];
                }

                MathLib mat = new MathLib();

                // Positions and widths scale by 9.08/pixel_size. pixel_size 4.54 doubles them, and
                // 9.08 leaves the table unchanged.
                double pixelSize = 9.08 / pixel_size;

                lambda[0] = 3770.63;
                flux[0] = 314.27 * pixelSize;
                par[0] = 3 * pixelSize;
                sig[0] = 1.0;

                lambda[1] = 3797.30;
                flux[1] = 319.90 * pixelSize;
                par[1] = 4 * pixelSize;
                sig[1] = 1.0;

                lambda[2] = 3835.39;
                flux[2] = 327.40 * pixelSize;
                par[2] = 6 * pixelSize;
                sig[2] = 1.0;

                lambda[3] = 3889.05;
                flux[3] = 338.32 * pixelSize;
                par[3] = 13 * pixelSize;
                sig[3] = 1.0;

                lambda[4] = 3970.08;
                flux[4] = 354.72 * pixelSize;
                par[4] = 14 * pixelSize;
                sig[4] = 1.0;

                lambda[5] = 4101.75;
                flux[5] = 381.08 * pixelSize;
                par[5] = 16 * pixelSize;
                sig[5] = 1.0;

                lambda[6] = 4340.48;
                flux[6] = 428.79 * pixelSize;
                par[6] = 20 * pixelSize;
                sig[6] = 1.0;

                lambda[7] = 4861.34;
                flux[7] = 532.26 * pixelSize;
                par[7] = 20 * pixelSize;
                sig[7] = 1.0;

                lambda[8] = 6562.85;
                flux[8] = 876.20 * pixelSize;
                par[8] = 25 * pixelSize;
                sig[8] = 1.0;

                lambda[9] = 6869.00;
                flux[9] = 940.45 * pixelSize;
                par[9] = 40 * pixelSize;
                sig[9] = 1.0;

                lambda[10] = 7605.00;
                flux[10] = 1097.63 * pixelSize;
                par[10] = 50 * pixelSize;
                sig[10] = 1.0;


                coef = new double[n];

                // Clears exactly the deg + 1 coefficients that the evaluation reads.
                for (int i = 0; i <= deg; i++)
                    coef[i] = 0.0;


                mat.fitPoly(n, deg, lambda, flux, sig, coef, ref delta);


                // Zero point
                double zp = pos_x_line_ref;
                // The reference line here is entry 8, 6562.85 Å, so pos_x_line_ref sets where that
                // line falls.
                double calage = flux[8];

                // Unlike the nine-line method, every tabulated line is bridged, including 6869 and
                // 7605. The same bounds check skips windows that reach an end of the profile.
                for (int l = 0; l < n; l++)
                {
                    double pos = coef[4] * lambda[l] * lambda[l] * lambda[l] * lambda[l] + coef[3] * lambda[l] * lambda[l] * lambda[l] + coef[2] * lambda[l] * lambda[l] + coef[1] * lambda[l] + coef[0];

                    pos += (zp - calage);

                    int p_inf = (int)pos - (int)par[l];
                    int p_sup = (int)pos + (int)par[l];

                    if (p_inf >= 1 && p_sup < nn - 1)
                    {
                        // Interpolation lineaire par ligne
                        double x1 = profil[p_inf, 0];
                        double y1 = profil[p_inf, 1];
                        double x2 = profil[p_sup, 0];
                        double y2 = profil[p_sup, 1];
                        double coef2 = 0;
                        for (int s = p_inf; s < p_sup; s++)
                        {
                            double x = profil[s, 0];
                            mat.interpol_2p(x1, y1, x2, y2, x, ref coef2);

                            profil[s, 1] = coef2;
                        }
                    }

                }
                #endregion



                FileIO OP = new FileIO();
                OP.spectre = new double[nn, 2];
                for (int i = 0; i < nn; i++)
                {
                    OP.spectre[i, 0] = profil[i, 0];
                    OP.spectre[i, 1] = profil[i, 1];
                }

                string file_name;
                file_name = path + "@@.dat";

                // Snapshot of the bridged profile before smoothing.
                OP.SauveSpectre(@file_name, nn);




                #region smooth gauss

                // Copies the bridged fluxes into a plain array for smtGauss.
                MathUtil MATH2 = new MathUtil();
                double[] tabMax = new double[nn];
                for (int i = 0; i < nn; i++)
                {
                    tabMax[i] = profil[i, 1];
                }
                // smtGauss smooths tabMax in place with parameter 2. The loop below reads the
                // smoothed values back from the same array.
                MATH2.smtGauss(tabMax, 2);
                for (int i = 0; i < nn; i++)
                {
                    // Divides the untouched input by the smoothed continuum. A continuum within
                    // 0.0001 of zero gives 0, which keeps the division away from zero.
                    if (Math.Abs(tabMax[i]) > 0.0001)
                        profil[i, 1] = spec[i, 1] / tabMax[i];
                    else
                        profil[i, 1] = 0;
                }
                #endregion


                for (int i = 0; i < nn; i++)
                {
                    OP.spectre[i, 0] = profil[i, 0];
                    OP.spectre[i, 1] = profil[i, 1];
                }

                file_name = path + "@@@.dat";

                // Final normalized profile, saved under the same name as in the nine-line method.
                OP.SauveSpectre(@file_name, nn);

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
            return true;
        }




















    }
}
