/*
 * Estimates the signal-to-noise ratio of a spectroscopic exposure at a few fixed wavelengths,
 * writing every intermediate stage and the final per-wavelength SNR into a WinForms TextBox. Both
 * public methods follow the same chain: flux per wavelength, conversion to photons through hc,
 * then atmosphere, collecting area, telescope, slit and instrument factors, then electrons through
 * QE and exposure time, divided by a noise term built from object, sky, dark and read-out
 * contributions. Compute_ETC_UVEX keeps its seven-wavelength tables inline, while Compute_ETC_Alpy
 * fills five-element arrays through private helpers that write into caller-allocated arrays or ref
 * parameters. No fields exist, so all state is local, and every helper's array index must line up
 * with the index of lambda. Each public method returns true when it finishes, or shows the
 * exception message and returns false.
 */
using System;
using System.Windows.Forms;


namespace dalsavan
{
    class ETC
    {
        /// <summary>
        /// Clears txtOut and then appends every stage, so the box ends with a full trace from input
        /// flux to SNR; an exception partway through leaves the partial trace in place and returns
        /// false.
        /// </summary>
        public bool Compute_ETC_UVEX(TextBox txtOut)
        {
            // Calcule le RSB pour différentes longueurs d'onde
            // avec les configs instruments de UVEX
            try
            {
                // Exposure in seconds; it multiplies object electrons and dark electrons, so
                // doubling it doubles the signal while the noise grows only by about a square
                // root.
                double temps = 12000; // temps de pose
                double F_number = 14; // F# du téléscope
                double D_tel = 16.59; // diamètre du télescope en unité astro mag_vega=0.03
                double D_obj = 20; // diamètre du trou source en mm
                double lambda_res = 5; // résolution spectrale  
                double epsilon = 0.34; // obturation en diamètre
                // Redux_factor multiplies the object flux once in the telescope step, and it also
                // appears in the printed throughput figure.
                double Redux_factor = 0.78; // facteure de réduction du RSB
                double alpha_slit = 35; // hauteur de la fente en arcsec
                double dy_slit = 3; // gros pixel sur la fente (en arcsec/pixel)
                double binning = 2; // binning de la camera
                double ron = 12; // RON de la camera
                // At the end each SNR is multiplied by the square root of this value, √4.6 ≈ 2.14,
                // to give SNR2.
                double Rm_UVEX = 4.6;

                txtOut.Text = "";

                // Every per-wavelength array here has seven entries and shares the index of
                // lambda, running from 7500 Å at index 0 down to 3500 Å at index 6; the loops run
                // i < 7, so a shorter table would throw and end up in the catch.
                double[] lambda = new double[7];
                double[] flux = new double[7];

                lambda[0] = 7500;
                lambda[1] = 6500;
                lambda[2] = 5500;
                lambda[3] = 4500;
                lambda[4] = 4000;
                lambda[5] = 3800;
                lambda[6] = 3500;

                double mag_UV = 6.99;

                flux[0] = 1.85E-12; // R
                flux[1] = 3.16E-12; // I
                flux[2] = 5.71E-12; // V
                flux[3] = 11.9E-12; // B
                flux[4] = 18.0E-12;
                flux[5] = 20.5E-12;
                flux[6] = 24.7E-12; // U

                // QE_UVEX is the fraction of photons turned into electrons; it enters the signal
                // only when N_final is formed, and it is also folded into the printed throughput.
                double[] QE_UVEX = new double[7];
                QE_UVEX[0] = 0.1728;
                QE_UVEX[1] = 0.32076;
                QE_UVEX[2] = 0.4728;
                QE_UVEX[3] = 0.58410;
                QE_UVEX[4] = 0.45120;
                QE_UVEX[5] = 0.32756;
                QE_UVEX[6] = 0.13034;

                double[] t_atmo = new double[7];
                t_atmo[0] = 1;
                t_atmo[1] = 1;
                t_atmo[2] = 1;
                t_atmo[3] = 1;
                t_atmo[4] = 1;
                t_atmo[5] = 1;
                t_atmo[6] = 1;

                t_atmo[0] = 1;  // R          // nouvelles valeurs pour 1.3 masse d'air
                t_atmo[1] = 1;  // I
                t_atmo[2] = 1;  // V
                t_atmo[3] = 0.645; // B
                t_atmo[4] = 0.535; // V
                t_atmo[5] = 0.479; // V
                t_atmo[6] = 0.38; // U

                t_atmo[0] = 1;  // R          // nouvelles valeurs pour 1.2 masse d'air
                t_atmo[1] = 0.855;  // I
                t_atmo[2] = 0.792;  // V
                t_atmo[3] = 0.674; // B
                t_atmo[4] = 0.567; // V
                t_atmo[5] = 0.511; // V
                t_atmo[6] = 0.411; // U
                

                t_atmo[0] = 0.902;  // R           // nouvelles valeurs pour 1.1 masse d'air
                t_atmo[1] = 0.861;  // i
                t_atmo[2] = 0.798;  // V
                t_atmo[3] = 0.681; // B
                t_atmo[4] = 0.573; // V
                t_atmo[5] = 0.517; // V
                t_atmo[6] = 0.414; // U

                t_atmo[0] = 0.912;  // R  // base plateau limite masse d'air (zenith)
                t_atmo[1] = 0.884;  // I
                t_atmo[2] = 0.826;  // V
                t_atmo[3] = 0.717; // B
                t_atmo[4] = 0.612; // V
                t_atmo[5] = 0.557; // V
                t_atmo[6] = 0.455; // U

                double[] RON_UVEX = new double[7];
                RON_UVEX[0] = 2.42;
                RON_UVEX[1] = 2.42;
                RON_UVEX[2] = 2.42;
                RON_UVEX[3] = 2.42;
                RON_UVEX[4] = 2.42;
                RON_UVEX[5] = 2.42;
                RON_UVEX[6] = 2.42;

                for (int i = 0; i < 7; i++)
                {
                    txtOut.Text = txtOut.Text + "Flux = " + flux[i].ToString("0.00E00") + "\r\n"; 
                }
                // Moving the caret to the end and scrolling keeps the newest lines visible, and
                // DoEvents lets the form repaint while this long synchronous method is still
                // running.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Convertion en photons/m²/s

                for (int i = 0; i < 7; i++)
                    flux[i] = flux[i] * lambda[i] / (1.986E-8);

                // Dividing by 1.986E-8 (h·c in erg·Å) turns each energy flux into a photon rate;
                // at index 2, 5.71e-12 × 5500 / 1.986e-8 ≈ 1.58.
                txtOut.Text = txtOut.Text + "Test - hors atmo (5500 A) : " + flux[2].ToString() + "\r\n"; 
                // Transmission atmosphère

                for (int i = 0; i < 7; i++)
                    flux[i] = flux[i] * t_atmo[i];

                // Flux télescope
                double[] t_tel = new double[7];
                // Each entry squares a single per-wavelength value, so index 2 gives 0.92² ≈
                // 0.846.
                t_tel[0] = Math.Pow(0.86, 2);
                t_tel[1] = Math.Pow(0.91, 2);
                t_tel[2] = Math.Pow(0.92, 2);
                t_tel[3] = Math.Pow(0.89, 2);
                t_tel[4] = Math.Pow(0.85, 2);
                t_tel[5] = Math.Pow(0.86, 2);
                t_tel[6] = Math.Pow(0.89, 2);
                
                txtOut.Text = txtOut.Text + "Transmission télescope \r\n";
                for (int i = 0; i < 7; i++)
                    txtOut.Text = txtOut.Text + t_tel[i].ToString("0.00") + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // The collecting area is the full disk π·D²/4 minus a central obstruction whose
                // diameter is epsilon·D: with D_obj 20 and epsilon 0.34 this is 314.16 × (1 −
                // 0.1156) ≈ 277.8.
                double Surface_tel = 3.141592653589793 * D_obj * D_obj / 4 * (1 - epsilon * epsilon);

                // After this loop flux already includes atmosphere, area, telescope transmission
                // and Redux_factor.
                for (int i = 0; i < 7; i++)
                    flux[i] = flux[i] * Surface_tel*t_tel[i]*Redux_factor;

                txtOut.Text = txtOut.Text + "Test - flux sur fente (5500 A) : " + flux[2].ToString() + "\r\n"; 
                txtOut.Text = txtOut.Text + "Test - surface : " + Surface_tel.ToString() + "\r\n"; 
                txtOut.Text = txtOut.Text + "Test - transmission télescope : " + t_tel[2].ToString() + "\r\n"; 
                txtOut.Text = txtOut.Text + "Test - transmission atmo (5500 A) : " + t_atmo[2].ToString() + "\r\n"; 

                // Efficacité fente
                double t_slit = slit_efficiency(alpha_slit, D_obj, lambda_res, dy_slit);
                // t_slit comes from slit_efficiency(35, 20, 5, 3): fphys = 10000 × 5 × 20 = 1e6,
                // the slit field is 57.2958 × 35 / 1e6 × 3600 ≈ 7.22 arcsec, and errf(0.8326 ×
                // 7.22 / 3) = errf(2.0) ≈ 0.995.
                txtOut.Text = txtOut.Text + "Tranmission fente géo : " + t_slit.ToString("0.000") + "\r\n"; 

                double[] t1_inst = new double[7];
                // Each entry multiplies four per-wavelength factors, the first to power 1, the
                // next two squared and the last linear; at index 2 this gives 0.947 × 0.846 ×
                // 0.974 × 0.65 ≈ 0.508.
                t1_inst[0] = Math.Pow(0.955,1) * Math.Pow(0.86,2) * Math.Pow(0.982,2) * 0.35;
                t1_inst[1] = Math.Pow(0.960,1) * Math.Pow(0.91,2) * Math.Pow(0.985,2) * 0.49;
                t1_inst[2] = Math.Pow(0.947,1) * Math.Pow(0.92,2) * Math.Pow(0.987,2) * 0.65; 
                t1_inst[3] = Math.Pow(0.887,1) * Math.Pow(0.89,2) * Math.Pow(0.983,2) * 0.71; 
                t1_inst[4] = Math.Pow(0.912,1) * Math.Pow(0.85,2) * Math.Pow(0.976,2) * 0.65; 
                t1_inst[5] = Math.Pow(0.851,1) * Math.Pow(0.86,2) * Math.Pow(0.973,2) * 0.57; 
                t1_inst[6] = Math.Pow(0.590,1) * Math.Pow(0.88,2) * Math.Pow(0.960,2) * 0.51; 


                txtOut.Text = txtOut.Text + "Transmission spectrographe \r\n";
                for (int i = 0; i < 7; i++)
                    txtOut.Text = txtOut.Text + t1_inst[i].ToString("0.000") + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                

                // t_slit has no wavelength input, so this single value scales all seven entries
                // equally.
                for (int i = 0; i < 7; i++)
                {
                    flux[i] = flux[i] * RON_UVEX[i] * t1_inst[i] * t_slit;
                }

                
                txtOut.Text = txtOut.Text + "Rendement quantique \r\n";
                for (int i = 0; i < 7; i++)
                    txtOut.Text = txtOut.Text + QE_UVEX[i].ToString("0.000") + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                
                txtOut.Text = txtOut.Text + "Thoughput \r\n";
                double[] troughput = new double[7];
                for (int i = 0; i < 7; i++)
                {
                    // Throughput chains telescope, spectrograph, QE, slit and Redux_factor; at
                    // 5500 Å this is about 0.846 × 0.508 × 0.473 × 0.995 × 0.78 ≈ 0.158.
                    troughput[i] = t_tel[i] * t1_inst[i] * QE_UVEX[i] * t_slit * Redux_factor;
                    txtOut.Text = txtOut.Text + troughput[i].ToString("0.000") + "\r\n";
                }
                txtOut.Text = txtOut.Text + "Décomposition \r\n";
                txtOut.Text = txtOut.Text + "Télescope = " + t_tel[2].ToString() + "\r\n";
                txtOut.Text = txtOut.Text + "spectro = " + t1_inst[2].ToString() + "\r\n";
                txtOut.Text = txtOut.Text + "Vignetage = " + Redux_factor.ToString() + "\r\n";


                // Gain

                double[] N_final = new double[7];
                // gain converts electrons to ADU by division: at 0.475, 1000 e- become about 2105
                // ADU.
                double gain = 0.475;
                // Read noise grows with the square root of binning and dark rate grows linearly:
                // RON = 1.3 × √2 ≈ 1.84 e-, and ndark = 0.0112 e-/s gives N_dark = 134.4 e- over
                // 12000 s.
                double RON = 1.3 * Math.Sqrt(binning);
                double ndark = 0.0056 * binning;
                // F multiplies the whole noise term in the loop below, so every SNR is 1/0.64 ≈
                // 1.56 times what the bare square root alone would give.
                double F = 0.64;
       
                // Calcul du signal sur les photoélectrons
                for (int i = 0; i < 7; i++)
                {
                    // Electrons are totals over the exposure: photon rate × QE × 12000 s.
                    N_final[i] = flux[i] * QE_UVEX[i] * temps;
                }
                txtOut.Text = txtOut.Text + "Photoélectrons  \r\n";
                for (int i = 0; i < 7; i++)
                    txtOut.Text = txtOut.Text + N_final[i].ToString("0") + "\r\n";

                // Calcul en ADU
                double[] N_adu = new double[7];
                for (int i = 0; i < 7; i++)
                    N_adu[i] = N_final[i] / gain;


                // Calcul du bruit de lecture et dark
                double N_dark = ndark * temps;
                txtOut.Text = txtOut.Text + "N_Dark (par pixel) = " + N_dark.ToString("0.000E00") + "  e-\r\n";
                txtOut.Text = txtOut.Text + "RON (par pixel)= " + RON.ToString("0.000E00") + "  e-\r\n";

                for (int i = 0; i < 7; i++)
                {
                    // Every wavelength is rescaled by the same factor, 10^(0.4 × (6.99 − 16.59)) =
                    // 10^(−3.84) ≈ 1.45e-4, and the ADU value is recomputed from the scaled
                    // electrons.
                    N_final[i] = N_final[i] * Math.Pow(10, 0.4 * (mag_UV - D_tel));
                    N_adu[i] = N_final[i] / gain;
                    txtOut.Text = txtOut.Text + "N_Objet (e-) = " + N_final[i].ToString("0.00") + "  e-\r\n";
                }

                // Sky is zero at every wavelength, so the noise comes only from the object, dark
                // and read-out terms.
                double[] N_sky_final = new double[7];
                N_sky_final[0] = 0;
                N_sky_final[1] = 0;
                N_sky_final[2] = 0;
                N_sky_final[3] = 0;
                N_sky_final[4] = 0;
                N_sky_final[5] = 0;
                N_sky_final[6] = 0;



                double[] Noise = new double[7];
                for (int i = 0; i < 7; i++)
                {
                    // The constant terms are 134.4 × 12 = 1612.8 and 3.38 × 12 × 14 ≈ 567.8, so
                    // Noise = 0.64 × √(N + 2180.6); with no object signal the noise is still about
                    // 29.9 e-.
                    Noise[i] = F * Math.Sqrt(N_final[i] + N_sky_final[i] + (ndark * temps * ron) + (RON * RON * ron * F_number));
                    if (dalsavan.Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Bruit (e-) = " + Noise[i].ToString("0.0") + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Noise (e-) = " + Noise[i].ToString("0.0") + "\r\n";
                }

                // Calcul de SNR

            
                double[] SNR = new double[7];
                // Noise always contains those positive constants, so this division never divides
                // by zero.
                for (int i = 0; i < 7; i++)
                    SNR[i] = N_final[i] / Noise[i];

                double[] SNRxMrez = new double[7];
                for (int i = 0; i < 7; i++)
                    SNRxMrez[i] = Math.Sqrt(Rm_UVEX) * SNR[i];

                // Each line shows the wavelength, the object ADU and the SNR with and without the
                // √Rm_UVEX factor; both language branches build the same text.
                for (int i = 0; i < 7; i++)
                    if (dalsavan.Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + lambda[i].ToString("0.0") + "   " + N_adu[i].ToString("0.0") + "    SNR1 = " + SNR[i].ToString("0.00") + "    SNR2 = "
                            + SNRxMrez[i].ToString("0.00") + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + lambda[i].ToString("0.0") + "   " + N_adu[i].ToString("0.0") + "    SNR1 = " + SNR[i].ToString("0.00") + "    SNR2 = "
                            + SNRxMrez[i].ToString("0.00") + "\r\n";



                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as an index error in a table or a UI error, is shown in a
                // message box and reported as false rather than rethrown.
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Computes SNR at five wavelengths for a star of the given magnitude on a telescope of
        /// diameter D, focal ratio F_Number and obstruction ratio epsilon; type_telescope selects
        /// Newton (0), SCT (1) or Cassegrain (2), and type_spectrographe selects Transmission_Alpy
        /// (0) or Transmission_LISA (1).
        /// </summary>
        public bool Compute_ETC_Alpy(double magnitude, double D, double F_Number, double epsilon, int type_telescope, int type_spectrographe, TextBox txtOut)
        {
            // paramètres du calcul
            try
            {
                // An elevation of 90 is the zenith, so Transmission_Atmosphere works with an air
                // mass of exactly 1.
                double elevation = 90; // élévation de l'objet
                double temps = 3600; // temps de pose en s
                double D_obj = 6; // diamètre du trou source (1 arcsec pour la projection du trou à 5500 A) en mm
                double alpha_slit = 30; // hauteur de la fente en arcsec
                double dy_slit = 3; // gros pixel sur la fente (en arcsec/pixel)
                // binning multiplies both object and sky flux per pixel, and it also widens the
                // on-sky pixel dx.
                double binning = 4; // binning de la camera
                double alphap = 12; // pixel camera
                // √2.1 ≈ 1.45 is the factor that turns SNR1 into SNR2.
                double Rm = 2.1; // facteur multiplicatif de SNR des lignes d'émission

                // Ecrit le début de la sortie
                txtOut.Text = "";

                // Calcul du flux à partir de la magnitude
                double[] lambda = new double[5];
                double[] flux = new double[5];
                // Flux_Vega is the only place lambda is set, so every later table must follow its
                // index order, from 7500 Å down to 3850 Å.
                Flux_Vega(flux, lambda, magnitude);

                for (int i = 0; i < 5; i++)
                {
                    txtOut.Text = txtOut.Text + "Flux = " + flux[i].ToString("0.00E00") + "\r\n";
                }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();


                // Convertion en photons/m²/s
                for (int i = 0; i < 5; i++)
                    flux[i] = flux[i] * lambda[i] / (1.986E-8);

                // Transmission atmosphère
                double[] t_atmo = new double[5];
                Transmission_Atmosphere(t_atmo, elevation);

                for (int i = 0; i < 5; i++)
                    flux[i] = flux[i] * t_atmo[i];



                // Transmission du télescope
                double[] t_tel = new double[5];
                // Example: D = 0.2 and epsilon = 0.3 give π × 0.04 / 4 × 0.91 ≈ 0.0286.
                double Surface_tel = 3.141592653589793 * D * D / 4 * (1 - epsilon * epsilon);
                // Any type_telescope outside 0–2 leaves t_tel at the zeros from new double[5], so
                // both the object and sky flux below become zero.
                if (type_telescope == 0)
                    Transmission_Newton(t_tel);
                else if (type_telescope == 1)
                    Transmission_SCT(t_tel);
                else if (type_telescope == 2)
                    Transmission_Cassegrain(t_tel);


                for (int i = 0; i < 5; i++)
                    flux[i] = flux[i] * Surface_tel * t_tel[i];

                // Efficacité fente
                double t_slit = slit_efficiency(alpha_slit, D, F_Number,dy_slit);


                double[] t_inst = new double[5] ;
                double[] dispersion = new double[5];
                double grandissement = 0;


                
                // Any other type_spectrographe leaves t_inst and dispersion at zero and
                // grandissement at 0, so the object flux becomes zero and the dx formula divides
                // by zero, which in double arithmetic gives infinity rather than an exception.
                if (type_spectrographe == 0)
                    Transmission_Alpy(t_inst, 1, dispersion, ref grandissement);
                else if (type_spectrographe == 1)
                    Transmission_LISA(t_inst, dispersion, ref grandissement);


                for (int i = 0; i < 5; i++)
                {
                    // Multiplying by binning and dispersion in Å per pixel turns a per-Ångström
                    // rate into a rate per binned pixel; with Transmission_Alpy at index 2 that is
                    // 4 × 2.48 = 9.92 Å per pixel.
                    flux[i] = flux[i] * binning * dispersion[i] * t_inst[i] * t_slit;
                }

                // Gain

                double[] N_final = new double[5];
                double[] QE = new double[5];
                double gain = 0, RON = 0;
                double thermique = 0, pixel = 0;
                // The camera helper returns QE through the array and gain, read noise, dark rate
                // and pixel size through ref; the zero initial values exist because ref arguments
                // must be assigned before the call.
                Camera_Atik460EX(QE, ref gain, ref RON, ref thermique, ref pixel);



                // Calcul du signal sur les photoélectrons
                for (int i = 0; i < 5; i++)
                {
                    N_final[i] = flux[i] * QE[i] * temps;
                }

                // Calcul en ADU
                double[] N_adu = new double[5];
                // With the camera gain of 0.26, 1000 e- become about 3846 ADU.
                for (int i = 0; i < 5; i++)
                    N_adu[i] = N_final[i] / gain;


                // calcul fond du ciel en e-/A/m2/arcsec2
                double[] sky = new double[5];
                // Flag 0 selects the dark-night table.
                Brillance_Ciel(sky, 0);

                // With F_Number 5 and D 0.2, fphys = 10000, and dy converts alpha_slit / fphys
                // from radians to arcseconds: 57.2958 × 30 / 10000 × 3600 ≈ 618.8.
                double fphys = 10000 * F_Number * D; // distance focale en mm
                double dy = 57.29577951308232 * alpha_slit / fphys * 3600;
                // This is the same conversion applied to alphap × pixel × binning / grandissement,
                // so Transmission_LISA's 0.603 gives a wider dx than Transmission_Alpy's 1.
                double dx = 57.29577951308232 * alphap * pixel * binning / grandissement / fphys * 3600;

                // The sky is given per square arcsecond, so it is scaled by this area and then
                // follows the object's area, telescope, binning, dispersion and instrument steps,
                // without the atmosphere or slit factors.
                double slitarea = dy * dx;

                // Correction de la surface
                for (int i = 0; i < 5; i++)
                    sky[i] = sky[i] * slitarea;


                // Surface du télescope
                for (int i = 0; i < 5; i++)
                    sky[i] = sky[i] * Surface_tel * t_tel[i];

                // transmission de la camera
                for (int i = 0; i < 5; i++)
                    sky[i] = sky[i] * binning * dispersion[i] * t_inst[i];

                // The sky uses the same QE and exposure as the object, so both are electrons over
                // the full 3600 s.
                double[] N_sky = new double[5];
                for (int i = 0; i < 5; i++)
                    N_sky[i] = sky[i] * QE[i] * temps ;


                // Bruit de lecture (+ dark) en e-

                double[] Noise = new double[5];
                for (int i = 0; i < 5; i++)
                {
                    // With the camera values the dark term is 0.0013 × 3600 × 12 ≈ 56.2 and the
                    // read term is 5.1² × 12 × 6 ≈ 1872.7, so Noise is at least √1928.9 ≈ 43.9 e-
                    // even with no signal.
                    Noise[i] = Math.Sqrt(N_final[i] + N_sky[i] + (thermique * temps * alphap) + (RON * RON * alphap * D_obj));
                }

                // Calcul de SNR

                double[] SNR = new double[5];
                for (int i = 0; i < 5; i++)
                    SNR[i] = N_final[i] / Noise[i];

                double[] SNRxMrez = new double[5];
                for (int i = 0; i < 5; i++)
                    SNRxMrez[i] = Math.Sqrt(Rm) * SNR[i];

                for (int i = 0; i < 5; i++)
                    if (dalsavan.Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + lambda[i].ToString("0.0") + "   " + N_adu[i].ToString("0.0") + "    SNR1 = " + SNR[i].ToString("0.00") + "    SNR2 = "
                            + SNRxMrez[i].ToString("0.00") + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + lambda[i].ToString("0.0") + "   " + N_adu[i].ToString("0.0") + "    SNR1 = " + SNR[i].ToString("0.00") + "    SNR2 = "
                            + SNRxMrez[i].ToString("0.00") + "\r\n";

                    
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills five reference fluxes and their wavelengths, then scales every flux by 10^(−0.4 ×
        /// magnitude): magnitude 0 leaves them unchanged and magnitude 5 multiplies them by 0.01;
        /// both arrays need at least five elements.
        /// </summary>
        private void Flux_Vega( 
            double[] flux, double[] lambda, double magnitude)
        {
            // Flux hors atmosphere pour Vega en erg/A/sec/m2
            // visible au-dessus de l'atmosphere
            flux[0] = 1.39E-9; // R
            flux[1] = 2.13E-9; // I
            flux[2] = 3.57E-9;
            flux[3] = 6.43E-9; // V
            flux[4] = 8.00E-9; // U
            lambda[0] = 7500;
            lambda[1] = 6500;
            lambda[2] = 5500;
            lambda[3] = 4500;
            lambda[4] = 3850;
 
            for (int i = 0; i < 5; i++)
                flux[i] = flux[i] * Math.Pow(10, -0.4 * magnitude); 
        }
        /// <summary>
        /// Converts elevation in degrees to a zenith angle, takes sec(z) as the air mass with a
        /// cubic correction in (sec z − 1), and raises a per-wavelength zenith transmission to that
        /// power.
        /// </summary>
        private void Transmission_Atmosphere(
            double[] transmission, double elevation)
        {
            // Calcule de la transmission atmospheric
            // Extinction suivant la masse d'air
            // masse d'air suivant l'elevation en zenith angle distance (rad)

            double zenith = (90 - elevation) * Math.PI / 180;

            double masse_air = 1 / Math.Cos(zenith);

            // At elevation 90 every correction term is 0 and the air mass stays 1; at elevation
            // 30, sec z = 2 becomes 2 − 0.0018 − 0.0029 − 0.0008 ≈ 1.9945, and index 4 gives
            // 0.58^1.9945 ≈ 0.337; near elevation 0 the cosine approaches zero, so the air mass
            // becomes very large and every transmission approaches 0.
            masse_air = masse_air - 0.0018167 * ( masse_air - 1) - 0.002875 * Math.Pow(masse_air - 1,2) - 0.0008082 * Math.Pow(masse_air - 1,3);

            transmission[0] = Math.Pow(0.87, masse_air);
         
            transmission[1] = Math.Pow(0.85, masse_air);
          
            transmission[2] = Math.Pow(0.80, masse_air);
         
            transmission[3] = Math.Pow(0.71, masse_air);
      
            transmission[4] = Math.Pow(0.58, masse_air);
            
        }
        /// <summary>
        /// Each entry squares one per-wavelength value; index 2 gives 0.85² = 0.7225.
        /// </summary>
        private void Transmission_Newton(
            double[] transmission)
        {
            // cm+ton-pol-p_ccd+w+det à 440 nm
            transmission[0] = Math.Pow(0.80, 2);
            // cm+ton-pol-p_ccd+w+det à 550 nm
            transmission[1] = Math.Pow(0.83, 2);
            // cm+ton-pol-p_ccd+w+det à 700 nm
            transmission[2] = Math.Pow(0.85, 2);
            transmission[3] = Math.Pow(0.84, 2); 
            transmission[4] = Math.Pow(0.74, 2);
        }
        /// <summary>
        /// Uses the same squared values as Transmission_Newton times a second squared factor, so
        /// index 0 gives 0.64 × 0.964 ≈ 0.617.
        /// </summary>
        private void Transmission_Cassegrain(
            double[] transmission)
        {
             // cm+ton-pol-p_ccd+w+det à 440 nm
            transmission[0] = Math.Pow(0.80, 2) * Math.Pow(0.982, 2);
            // cm+ton-pol-p_ccd+w+det à 550 nm
            transmission[1] = Math.Pow(0.83, 2) * Math.Pow(0.985, 2);
            // cm+ton-pol-p_ccd+w+det à 700 nm
            transmission[2] = Math.Pow(0.85, 2) * Math.Pow(0.986, 2);
            transmission[3] = Math.Pow(0.84, 2) * Math.Pow(0.983, 2);
            transmission[4] = Math.Pow(0.74, 2) * Math.Pow(0.972, 2);
        }
        /// <summary>
        /// Each entry is a product of three squared factors; index 1 gives 0.970 × 0.865 × 0.970 ≈
        /// 0.814.
        /// </summary>
        private void Transmission_SCT(
            double[] transmission)
        {
            // cm+ton-pol-p_ccd+w+det à 440 nm
                               //Primaire Secondaire PlaqueCCD
            transmission[0] = Math.Pow(0.875, 2) * Math.Pow(0.89, 2) * Math.Pow(0.982, 2);
            // cm+ton-pol-p_ccd+w+det à 550 nm
            transmission[1] = Math.Pow(0.985, 2) * Math.Pow(0.93, 2) * Math.Pow(0.985, 2);
            // cm+ton-pol-p_ccd+w+det à 700 nm
            transmission[2] = Math.Pow(0.987, 2) * Math.Pow(0.95, 2) * Math.Pow(0.986, 2);
            transmission[3] = Math.Pow(0.980, 2) * Math.Pow(0.94, 2) * Math.Pow(0.983, 2);
            transmission[4] = Math.Pow(0.880, 2) * Math.Pow(0.86, 2) * Math.Pow(0.972, 2);
        }

        /// <summary>
        /// Each entry is efficacite_spectro × f⁴ × f² × a per-wavelength constant × vignetage,
        /// where f is the same base in both powers, so index 3 is 0.9 × 0.983⁶ × 0.368 ≈ 0.299 when
        /// vignetage is 1; the method also fills dispersion in Å per pixel and sets grandissement
        /// to 1.
        /// </summary>
        private void Transmission_Alpy(
            double[] transmission, double vignetage, double[] dispersion, ref double grandissement)
        {
            double efficacite_spectro = 0.9;
            // Vignetage
            // Transmission dioptre
            // Transmission CCD

            transmission[0] = efficacite_spectro * Math.Pow(0.982, 4) * Math.Pow(0.982, 2) * 0.121 * vignetage;
            transmission[1] = efficacite_spectro * Math.Pow(0.985, 4) * Math.Pow(0.985, 2) * 0.175 * vignetage;
            transmission[2] = efficacite_spectro * Math.Pow(0.986, 4) * Math.Pow(0.986, 2) * 0.225 * vignetage;
            transmission[3] = efficacite_spectro * Math.Pow(0.983, 4) * Math.Pow(0.983, 2) * 0.368 * vignetage;
            transmission[4] = efficacite_spectro * Math.Pow(0.972, 4) * Math.Pow(0.972, 2) * 0.164 * vignetage;

            // angstroem/pixel
            dispersion[0] = 2.26;
            dispersion[1] = 2.39;
            dispersion[2] = 2.48;
            dispersion[3] = 2.51;
            dispersion[4] = 2.49;

            grandissement = 1;
        }
        /// <summary>
        /// Like Transmission_Alpy, but with an extra factor near 0.9 and f raised to the eighth
        /// power overall, so index 2 is 0.9 × 0.91 × 0.986⁸ × 0.369 ≈ 0.270; grandissement becomes
        /// 0.603, which widens dx in the caller.
        /// </summary>
        private void Transmission_LISA(
            double[] transmission, double[] dispersion, ref double grandissement)
        {
            double efficacite_spectro = 0.9;
            // Vignetage
            // Transmission dioptre
            // Transmission CCD
            transmission[0] = efficacite_spectro * 0.88 * Math.Pow(0.982, 6) * Math.Pow(0.982, 2) * 0.173 ;
            transmission[1] = efficacite_spectro * 0.90 * Math.Pow(0.985, 6) * Math.Pow(0.985, 2) * 0.253 ;
            transmission[2] = efficacite_spectro * 0.91 * Math.Pow(0.986, 6) * Math.Pow(0.986, 2) * 0.369 ;
            transmission[3] = efficacite_spectro * 0.90 * Math.Pow(0.983, 6) * Math.Pow(0.983, 2) * 0.419 ;
            transmission[4] = efficacite_spectro * 0.90 * Math.Pow(0.972, 6) * Math.Pow(0.972, 2) * 0.14 ;

            // angstroem/pixel
            dispersion[0] = 1.865;
            dispersion[1] = 1.822;
            dispersion[2] = 1.812;
            dispersion[3] = 1.805;
            dispersion[4] = 1.787;
            grandissement = 0.603;
        }


        /// <summary>
        /// Fills five QE values and sets the pixel size, gain, read noise and dark rate; the caller
        /// multiplies pixel by binning and divides electrons by gain.
        /// </summary>
        private void Camera_Atik460EX( 
            double[] QE, ref double gain, ref double RON,
            ref double thermique, ref double pixel) 
        {
            // Quantum efficiency of the Atik460EX
            // in UBVRI Astrodon filters.
            // Filename: ATIK460D_Sensor_QE_125.txt

            QE[0] = 0.42;
            QE[1] = 0.65;
            QE[2] = 0.76;

            QE[3] = 0.72;
            QE[4] = 0.60;
            pixel = 4.54;


        // RON
        gain = 0.26; // Gain
        RON = 5.1;

        // dark
        thermique = 0.0013;
        }
        /// <summary>
        /// Picks one of three five-entry tables by flag_moon and scales it by 10^(−0.4 ×
        /// mag_arcsec); for flag 0 that factor is 10^(−8.52) ≈ 3.02e-9, so index 0 becomes about
        /// 2.5e-6, and any other flag value leaves the array unchanged.
        /// </summary>
        private void Brillance_Ciel(double[] sky_background, int flag_moon)
        {
            // Brillance du ciel en erg/s/Hz/arcsec²/m² à AM = 1.0

            // dark nights 
            // lambda = 440, 550 et 700nm, en e-/s/Angs/m²/arcsec2
            // whole sky, including twilight, airglow and galactic continuum light 

            if (flag_moon == 0)
            {
                sky_background[0] = 830;
                sky_background[1] = 440;
                sky_background[2] = 1000;
                sky_background[3] = 2400;
                sky_background[4] = 5500;

                double mag_arcsec = 21.3;

                for (int i = 0; i < 5; i++)
                    sky_background[i] = sky_background[i] * Math.Pow(10, -0.4 * mag_arcsec);
            }
            else if (flag_moon == 1)
            // gray nights
            {
                sky_background[0] = 4000;
                sky_background[1] = 830;
                sky_background[2] = 1000;
                sky_background[3] = 2200;
                sky_background[4] = 4500;

                double mag_arcsec = 20.7;

                for (int i = 0; i < 5; i++)
                     sky_background[i] = sky_background[i] * Math.Pow(10, -0.4 * mag_arcsec);
            }
            else if (flag_moon == 2)
            // bright nights
            {
                sky_background[0] = 7900;
                sky_background[1] = 1600;
                sky_background[2] = 1000;
                sky_background[3] = 1200;
                sky_background[4] = 2000;

                double mag_arcsec = 18;

                for (int i = 0; i < 5; i++)
                    sky_background[i] = sky_background[i] * Math.Pow(10, -0.4 * mag_arcsec);
            }
        }
        /// <summary>
        /// Projects the physical slit width onto the sky in arcseconds and returns errf(0.8326 ×
        /// width / seeing); with D = 0.2 and F = 5 the 30-unit slit projects to 618.8 arcsec, so
        /// the result is effectively 1.
        /// </summary>
        private double slit_efficiency(double largeur, double diametre, double fratio, double seeing)
        {
            double fphys = 10000 * fratio * diametre; // distance focale en mm
            double alphap = 57.29577951308232 * largeur / fphys * 3600; // champ projeté de la fente alphap en arcsec
            return errf(0.8326 * alphap / seeing); // efficacité de la fente
        }        
        /// <summary>
        /// The projection is the same as in slit_efficiency, but the result is a circular-aperture
        /// form: when alphap equals seeing, 1 − exp(−0.6931) = 0.5, and it rises toward 1 as the
        /// hole widens.
        /// </summary>
        private double hole_efficiency(double largeur, double diametre, double fratio, double seeing)
        {
            double fphys = 10000 * fratio * diametre; // distance focale en mm
            double alphap = 57.29577951308232 * largeur / fphys * 3600; // champ projeté de la fente alphap en arcsec

            double t_hole = 1 - Math.Exp(-0.6931 * Math.Pow(alphap / seeing, 2));
            return t_hole;
        }

        /// <summary>
        /// Evaluates a rational-exponential approximation on |x| through nested Horner terms; at x
        /// = 0 the exponent sums to about 3e-8, so z ≈ 1 and the result is ≈ 0, while for large x z
        /// goes to 0 and the result approaches 1.
        /// </summary>
        private double errf(double x)
        {
            double t = Math.Abs(x);
            double u = 1.0 / (1.0 + 0.5 * t);

            double z = u * Math.Exp(-t * t - 1.26551223 + u * (1.00002368 + u * (0.37409196 + u * (0.09678418 + u * (-0.18628806 + u * (0.27886807 + u * (-1.13520398 + u * (1.48851587 + u * (-0.82215223 + u * 0.17087277)))))))));

            // Mirroring the sign makes the function odd, so errf(−x) = −errf(x).
            if (x >= 0.0)
                return 1 - z;
            else
                return z - 1;
        }
    }
}
