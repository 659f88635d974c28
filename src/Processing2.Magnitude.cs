/*
 * Applies one-spectrum and two-spectrum operations to spectra stored as FITS files, or as .dat
 * files for the swap and air/vacuum methods. Each public method builds file names from a working
 * directory, a name and an extension, and loads the data through a FileIO object into its
 * two-column spectre array, where column 0 is the wavelength and column 1 the value. It then
 * transforms that array, saves it, and logs the file names to a TextBox in French or English
 * depending on Global.LANGUE. l_limit_mag and l_rsb load two spectra and align them with
 * Processing.SameBase first, while make_resample relies on the private lin_inter helper. Every
 * method reports failure by returning false, usually after showing a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;

namespace dalsavan
{
partial class Processing2
{

	//
	// calcule les magnitudes d'un spectre, donnees sous forme de flux (erg/s/cm2/nm)
	//
	public bool make_mag(string path, string nom_in, string nom_out, TextBox txtOut)
	{
		   // Any exception thrown while loading, computing or saving is caught at the bottom,
		   // shown as a message box, and turned into a false return.
		   try
		   {
                // The parts are joined without adding a separator, so path must already end with a
                // directory separator for the file to be found.
                string fichierspectreIN = path + nom_in + Global.FITS;
                FileIO fileIOspectre = new FileIO();
                MathUtil mathUtil = new MathUtil();
                 //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // ChargeSpectreFits fills n with the number of points read, and any nonzero
                    // return counts as a failure. That case returns false without a message box,
                    // unlike the missing-file branch.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    // Moves the caret to the end and scrolls there so the line just added is
                    // visible. Application.DoEvents then processes pending window messages so the
                    // TextBox repaints while this long call is still running.
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                  //
                  // Calcul des magnitudes
                  //
                  for (int i = 0; i < n; i++)
                     {
                     // Column 0 holds the wavelength and column 1 the flux per unit wavelength.
                     // Column 1 is replaced in place with a magnitude, so the saved file keeps the
                     // same wavelength grid.
                     double flux = fileIOspectre.spectre[i, 1];
                     // Converts flux per unit wavelength into flux per unit frequency with F_nu =
                     // F_lambda * lambda^2 / c, where c is 2.9979e18. Example: flux 1e-13 at
                     // wavelength 5000 gives 1e-13 * 2.5e7 / 2.9979e18 = 8.34e-25.
                     double Fjy = flux * Math.Pow(fileIOspectre.spectre[i, 0], 2.0) / 2.9979e+18;
                    // Zero or negative flux has no logarithm, so such points are written as
                    // magnitude 0 instead. Otherwise the AB magnitude -2.5 log10(F_nu) - 48.60 is
                    // stored, and 8.34e-25 from the example above gives 60.20 - 48.60 = 11.60.
                    if (flux <= 0.0)
                        fileIOspectre.spectre[i, 1] = 0.0;
                    else
                        fileIOspectre.spectre[i, 1] = -2.5 * Math.Log10(Fjy) - 48.60;
                     }
                  //
                  // Sauvegarde du spectre magnitudes
                  //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // Saves the first n points of the array that now holds magnitudes in column 1.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, n);
                   if (Global.LANGUE == "FR")
                     txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                   else
                     txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                else
                   {
                   // The missing-file branch shows a French-only message, whatever the language
                   // setting.
                   MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                   return false;
                   }

		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	// Reached only after the save call has run without throwing.
	return true;
	}
	
	
	//
	// echantillonne le spectre
	// path : répertoire
	// nom_in : nom fichier spectre fits entree
	// nom_out : nom fichier spectre fits sortie
	// pas : pas d'échantillonnage
	// txtOut : texte utilisé pour affichage
	//
	public bool make_resample(string path, string nom_in, string nom_out, double pas, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + Global.FITS;
                FileIO fileIOspectre = new FileIO();
                MathUtil mathUtil = new MathUtil();
                 //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // On success n holds the number of input points, which the interpolation below
                    // needs to bound its search.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    //
                    // Lecture du fichier spectre d'entree
                    //
                    double L0 = fileIOspectre.spectre[0, 0];     // lambda mini du spectre d'entree
                    // Takes the first and last wavelengths as the output range. This assumes
                    // wavelengths are stored in ascending order and that n is at least 1.
                    double L1 = fileIOspectre.spectre[n - 1, 0];  // lambda maxi du spectre d'entree
                    // Wavelengths and fluxes are copied into separate arrays because spectre is
                    // replaced by the output array before the interpolation loop reads them.
                    double[] W0 = new double[n];  // tableau lambda pour fonction inter
                    double[] F0 = new double[n];  // tableau flux pour fonction inter
                    for (int i = 0; i < n; i++)
                      {
                      W0[i] = fileIOspectre.spectre[i, 0];
                      F0[i] = fileIOspectre.spectre[i, 1];
                      }

                    //
                    // Calcul du nb de points du spectre de sortie
                    //
                    int N1 = 0;  // initialisation nb de points du spectre de sortie
                    // Counts the output points by stepping with the same floating-point
                    // accumulation that the fill loop uses, so both loops stop on the same value.
                    // pas must be positive, or v never passes L1. Example: L0 = 4000, L1 = 4010,
                    // pas = 2.5 gives v = 4000, 4002.5, 4005, 4007.5, 4010, so N1 = 5.
                    for (double v = L0; v <= L1; v += pas)
                       {
                       N1++;
                       }
                    //
                    // Calcul et ecriture du spectre de sortie
                    //
                    fileIOspectre.spectre = new double[N1, 2];   // Spectre de sortie 
                    int Cpt = 0;  // Compteur nb points du spectre de sortie
                    // Repeats the exact stepping of the counting loop, so Cpt ends at N1 and every
                    // write stays inside the array.
                    for (double v = L0; v <= L1; v += pas)
                       {
                        double flux;
                       // v never exceeds L1, which is the last input wavelength, so lin_inter
                       // always finds a bracketing point and does not step past the end of W0.
                       flux = lin_inter(n, v, W0, F0);
                       fileIOspectre.spectre[Cpt, 0] = v;
                       fileIOspectre.spectre[Cpt, 1] = flux;
                       Cpt++;
                       }

                    //
                    // Sauvegarde du spectre
                    //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // Saves N1 points, the length of the resampled grid rather than the input length
                  // n.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, N1);
                   if (Global.LANGUE == "FR")
                     txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                   else
                     txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                else
                   {
                   MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                   return false;
                   }

		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}
	
	
	// Changement d'echelle en lambda
	//       path : chemin de travail
	//		nom_entree : fichier d'entrée
	//		nom_sortie : fichier de sortie
	//		coef : coefficient de transformation
	//
	public bool wave_scale(string path, string nom_in, string nom_out, double coef, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + Global.FITS;
                // Unlike the first two methods, this one needs only the FileIO object.
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // n receives the point count and a nonzero return ends the method with false.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Each wavelength is multiplied by coef and the values in column 1 are left
                    // unchanged. Example: coef = 10 turns 500 into 5000, and coef = 0 collapses
                    // every wavelength to 0.
                    for (int i = 0; i < n; i++)
                       {
                       fileIOspectre.spectre[i, 0] = coef * fileIOspectre.spectre[i, 0] ;
                       }

                 //
                 // Sauvegarde du spectre 
                 //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // Writes the rescaled spectrum with the same point count as the input.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}


	//
	// calc de exposant
	// nom_in : nom spectre fits entree
	// nom_out : nom spectre fits sortie
	// exposant, coef de l'exposant
	//
	public bool l_power(string path, string nom_in, string nom_out, double power, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + Global.FITS;
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // The raised values are written back into the loaded array in place.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Nonzero values are raised to the given power and zero values become 1.0.
                    // Example: 4 with power 0.5 becomes 2. Math.Pow returns NaN for a negative
                    // base with a non-integer power, so such points are saved as NaN.
                    for (int i = 0; i < n; i++)
                       {
                       if (fileIOspectre.spectre[i, 1] != 0)
                          fileIOspectre.spectre[i, 1] = Math.Pow(fileIOspectre.spectre[i, 1], power);
                       else
                          fileIOspectre.spectre[i, 1] = 1.0;
                       }

                 //
                 // Sauvegarde du spectre
                 //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // Saves all n points with the original wavelengths.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}

	
	//
	// calcule un spectre avec limitation de magnitude a partir du spectre de signal et du spectre de RSB
	// path : répertoire
	// nom_magnitude : nom fichier spectre fits des magnitudes
	// nom_RSB : nom fichier spectre fits du RSB
	// RSB_target : RSB de l'operation
	// nom_out : nom fichier spectre fits sortie
	public bool l_limit_mag(string path, string nom_magnitude, string nom_RSB, double RSB_target, string nom_out, TextBox txtOut)
	
	{
	   try
	   {
              // A single FileIO is used for both loads, so its spectre array is overwritten by the
              // second load and later reused as the output buffer.
              FileIO fileIOspectre = new FileIO();
              Processing processing = new Processing();

	          // Lecture du fichier de magnitude
              string fichierspectreIN = path + nom_magnitude + Global.FITS;
              // N1 and N2 are the point counts of the magnitude and signal-to-noise spectra. They
              // may differ because the two files are read independently.
              int N1, N2;
              double[,] spectre_magnitude;  // spectre magnitude entree
              double[,] spectre_RSB;  // spectre RSB
              //
              // Test si le fichier spectre existe
              //
              if (File.Exists(fichierspectreIN))
                  {
                    N1 = 0;   // Nb points du spectre lu
                    // Loads the magnitude spectrum, which is copied out before the second load
                    // replaces spectre.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref N1))
                      {
                        return false;
                      }
                    if (Global.LANGUE == "FR")
                       txtOut.Text = txtOut.Text + "Spectre magnitude : " + fichierspectreIN + "\r\n";
                    else
                       txtOut.Text = txtOut.Text + "Magnitude spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

					// Copying into spectre_magnitude is required because the next
					// ChargeSpectreFits call on the same FileIO replaces spectre with the
					// signal-to-noise data.
					spectre_magnitude = new double[N1, 2];
					for ( int i = 0; i < N1; i++)
					{
           				spectre_magnitude[i, 0] = fileIOspectre.spectre[i, 0];
					    spectre_magnitude[i, 1] = fileIOspectre.spectre[i, 1];
					}

                  }
                else
                  {
                   MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                   return false;
                   }
	          // Lecture du fichier de RSB
              fichierspectreIN = path + nom_RSB + Global.FITS;
              //
              // Test si le fichier spectre existe
              //
              if (File.Exists(fichierspectreIN))
                  {
                    N2 = 0;   // Nb points du spectre lu
                    // Loads the signal-to-noise spectrum. After this call fileIOspectre.spectre
                    // holds N2 rows, which the output loop later overwrites.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref N2))
                      {
                        return false;
                      }
                    if (Global.LANGUE == "FR")
                       txtOut.Text = txtOut.Text + "Spectre RSB : " + fichierspectreIN + "\r\n";
                    else
                       txtOut.Text = txtOut.Text + "SNR spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

					// The second copy keeps the signal-to-noise data intact while
					// fileIOspectre.spectre is reused for the result.
					spectre_RSB = new double[N2, 2];
					for ( int i = 0; i < N2; i++)
					{
           				spectre_RSB[i, 0] = fileIOspectre.spectre[i, 0];
					    spectre_RSB[i, 1] = fileIOspectre.spectre[i, 1];
					}

                  }
                else
                  {
                   MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                   return false;
                   }

                 // Starts as an empty array and receives its contents from SameBase through the
                 // ref parameter.
                 double[,] spectre_out = new double[0,0];

                 // The signal-to-noise spectrum is passed first and the magnitude spectrum second.
                 // The loop below indexes spectre_out with the same i as spectre_RSB, so it relies
                 // on spectre_out having at least N rows in step with the signal-to-noise points.
                 processing.SameBase(spectre_RSB, spectre_magnitude, ref spectre_out, false);

                 // A target of zero or less would make the logarithm's ratio undefined or
                 // negative, so it is replaced with 1.0.
                 if ( RSB_target <= 0)
                    RSB_target = 1.0;

				 // The output has as many points as the signal-to-noise spectrum, which is also
				 // the size left in fileIOspectre.spectre by the second load.
				 int N = spectre_RSB.GetLength(0);
				 for (int i = 0; i < N; i++)
				 {
				   double flux = spectre_RSB[i, 1];
				   // Points with zero or negative signal-to-noise are written as 0. Otherwise the
				   // output is m + 2.5 log10(RSB / target). Example: signal-to-noise 100, target
				   // 10 and magnitude 12 give 12 + 2.5 * 1 = 14.5.
				   if (flux <= 0.0)
				      fileIOspectre.spectre[i, 1] = 0.0;
				   else
				      fileIOspectre.spectre[i, 1] = 2.5 * Math.Log10(spectre_RSB[i, 1] / RSB_target) + spectre_out[i, 1]; 
				   // The output wavelength is taken from the signal-to-noise spectrum, so the
				   // result lies on that grid.
				   fileIOspectre.spectre[i, 0] = spectre_RSB[i, 0];
				 }
 
                 //
                 // Sauvegarde du spectre
                 //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // Saves N points, the length of the signal-to-noise spectrum.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, N);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
 
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}
	
	
	//
	// convole le spectre d'entree par une gaussienne de sigma sigma A * exp^(-0.5 * ( ((x-x0) / sigma) ^2))
	//
	public bool l_gauss(string path, string entree, string sortie, double sigma, TextBox txtOut)
	{
	   try
	   {
              FileIO fileIOspectre = new FileIO();

	          // Lecture du fichier spectre d'entree
              string fichierspectreIN = path + entree + Global.FITS;
              // Filled by ChargeSpectreFits with the number of points and used as the spectrum
              // length throughout the convolution.
              int N = 0;   // Nb points du spectre lu
              //
              // Test si le fichier spectre existe
              //
			  if  (System.IO.File.Exists(fichierspectreIN))
                  {                    
                    // When the file does not exist, an error is shown and nothing is saved.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref N))
                      {
                        // A load error returns false without a message, the same as in the other
                        // methods.
                        return false;
                      }
                    if (Global.LANGUE == "FR")
                       txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                    else
                       txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                  }
                else
                  {
                   MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                   return false;
                   }
				// calcul psf d'epaisseur * sigma
				double[] PSF = new double[900];   // initialisation du tableau qui sera retourne
				// Sizes the kernel to span about 12 sigma, truncating toward zero. Example: sigma
				// = 2 gives (int)25.0 = 25 points, centred at index 12, so the kernel covers
				// offsets from -12 to +12, which is 6 sigma on each side.
				int Nx = (int)(12.0 * sigma + 1.0); // ecriture du psf sur 12 sigma
				// Sets a floor of 3 points, which applies to small sigma. Example: sigma = 0.1
				// gives (int)2.2 = 2, which is raised to 3.
				if (Nx < 3)
				    Nx = 3;
				int Impair = Nx % 2;
				// An even width is raised by one so the kernel has a single middle sample.
				if (Impair == 0) // si pair on augmente d'un pour avoir forcément un nb impair
				    Nx++;
				// For odd Nx this is the index of the middle sample. Example: Nx = 25 gives Xc =
				// 12.
				int Xc = (Nx - 1) / 2;
				if ( Xc < 2)
				   Xc = 2;
				double t = 0.0;
				// Samples an unnormalised Gaussian exp(-u^2 / (2 sigma^2)) at integer offsets u
				// from the centre. Distance is measured in array points, not wavelength units, so
				// sigma is a width in samples.
				for (int i = 0; i < Nx; i++)  // on numerote de 0 a Nx-1
					{
					double u = i - Xc;    // par rapport au milieu pour avoir des abscisses -4, -3, -2, -1, 0, 1, 2, 3 ...
					PSF[i] = Math.Exp(-u * u / 2.0 / sigma / sigma);
					// Keeps the running sum of the samples for the normalisation step.
					t = t + PSF[i];      // volume total
					}
				// normalisation du PSF
				for (int i = 0; i < Nx; i++)
					 {
					 // Dividing by the sum makes the weights total 1, so a flat spectrum keeps its
					 // level after convolution.
					 PSF[i] = PSF[i] / t;    // volume a 1
					 }		

                // application du psf sur le spectre
				double[] flux = new double[N];
				// Each output point is the weighted sum of the Nx input values around it, with
				// kernel index i lined up to input index j + i - Xc.
				for ( int j = 0; j < N; j++)
				{
				    // Accumulates one convolved value for output point j.
				    double buffer = 0;   // le spectre convole
				    for (int i = 0; i < Nx; i++)
				        {
				        int k = j + i - Xc;   // position dans le spectre initial
				       
				        // Offsets before the first point are mirrored about index 0. Example: k =
				        // -3 reads index 3.
				        if ( k < 0)   // si on sort on repart par l'autre extremite.
				            k = -k;   // avec la symetrie, sinon on sort m^me des tableaux
				        // Offsets past the last point are mirrored about index N - 1. Example:
				        // with N = 100, k = 101 becomes 200 - 101 - 2 = 97. Both reflections stay
				        // inside the array only while Xc is at most N - 1.
				        if ( k > N - 1)
				            k = 2 * N - k - 2;
				        buffer = buffer + PSF[i] * fileIOspectre.spectre[k, 1];  // multiplication du psf par le spectre
				        }   
				      // Results go into a separate array so that later output points still read
				      // the original, unconvolved values.
				      flux[j] = buffer;
				}

				// Only column 1 is replaced, so the wavelengths are kept as loaded.
				for ( int j = 0; j < N; j++)
				{                                  // on recopie le spectre convole dans spectre d'entree
				  fileIOspectre.spectre[j, 1] = flux[j];
				}
				  
                  // Sauvegarde du spectre convole
                  string fichierspectreOUT = path + sortie + Global.FITS;
                  // Saves N points with the convolved values.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, N);
                  if (Global.LANGUE == "FR")
                     txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                     txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                  txtOut.SelectionStart = txtOut.TextLength;
                  txtOut.ScrollToCaret();
                  Application.DoEvents();
                
                // This method returns from inside the try block, and it returns true after the
                // save.
                return true;
		   }
		   catch (Exception	ex)
		   {
		   // Here the exception itself is concatenated, so the message box shows its full ToString
		   // text, including the stack trace, rather than just Message.
		   MessageBox.Show("Erreur : "+ ex);
		   return false;
		   }
	}
	
	
	//
	// calcule un spectre RSB a partir de deux spectres avec la formule RSB = SQRT(nb img) * RAP / SQRT((3600/t2)/2) * S/B
	// ou T1 = tps de la pose des spectres, T2 = tps de la pose des images
	//  nb img = nb total de sous expositions
	// path : répertoire
	// nom_signal : nom fichier spectre 1 fits
	// nom_noise : nom fichier spectre 2 fits
	// t1 : temps de la pose
	// t2 : t2 de la pose
	// ns : nb de sous expositions
	// nom_out : nom fichier spectre fits sortie
	public bool l_rsb(string path, string nom_signal, string nom_noise, double t1, double t2, double ns, string nom_out, TextBox txtOut)
	{
	   try
	   {
              // As in l_limit_mag, one FileIO serves both loads, and its spectre array becomes the
              // output buffer.
              FileIO fileIOspectre = new FileIO();
              Processing processing = new Processing();

	          // Lecture du fichier de signal
              string fichierspectreIN = path + nom_signal + Global.FITS;
              int N1, N2;
              double[,] spectre_signal;  // spectre signal
              double[,] spectre_noise;  // spectre bruit
              //
              // Test si le fichier spectre existe
              //
              if (File.Exists(fichierspectreIN))
                  {
                    N1 = 0;   // Nb points du spectre lu
                    // Loads the signal spectrum, which is copied out before the noise load
                    // replaces spectre.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref N1))
                      {
                        return false;
                      }
                    if (Global.LANGUE == "FR")
                       txtOut.Text = txtOut.Text + "Spectre signal : " + fichierspectreIN + "\r\n";
                    else
                       txtOut.Text = txtOut.Text + "Signal spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
					// Keeps the signal values safe from the next ChargeSpectreFits call on the
					// same FileIO.
					spectre_signal = new double[N1, 2];
					for ( int i = 0; i < N1; i++)
					{
           				spectre_signal[i, 0] = fileIOspectre.spectre[i, 0];
					    spectre_signal[i, 1] = fileIOspectre.spectre[i, 1];
					}

                  }
                else
                  {
                   MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                   return false;
                   }
	          // Lecture du fichier de bruit
              fichierspectreIN = path + nom_noise + Global.FITS;
              //
              // Test si le fichier spectre existe
              //
              if (File.Exists(fichierspectreIN))
                  {
                    N2 = 0;   // Nb points du spectre lu
                    // After this load fileIOspectre.spectre holds the N2 noise points, which the
                    // loop below overwrites with results.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref N2))
                      {
                        return false;
                      }
                    if (Global.LANGUE == "FR")
                       txtOut.Text = txtOut.Text + "Spectre bruit : " + fichierspectreIN + "\r\n";
                    else
                       txtOut.Text = txtOut.Text + "Noise spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
					// This copy is what the division reads, while fileIOspectre.spectre is
					// rewritten.
					spectre_noise = new double[N2, 2];
					for ( int i = 0; i < N2; i++)
					{
           				spectre_noise[i, 0] = fileIOspectre.spectre[i, 0];
					    spectre_noise[i, 1] = fileIOspectre.spectre[i, 1];
					}

                  }
                else
                  {
                   MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                   return false;
                   }

                 // Filled through ref by SameBase.
                 double[,] spectre_out = new double[0,0];

                 // The noise spectrum is passed first and the signal second. spectre_out is read
                 // with the noise index i, so the code relies on it having at least N rows in step
                 // with the noise points.
                 processing.SameBase(spectre_noise, spectre_signal, ref spectre_out, false);

                 // calcul RSB = SQRT(ns) * RAP / SQRT((3600/t2)/2) * S/B
                 // RAP = (3600/t1)
                 // ou t1 = tps de la pose des spectres
                 // ou t2 = tps de la pose des images
                 //  ns = nb total de sous expositions
				 int N = spectre_noise.GetLength(0);
				 // Computes sqrt(ns) * (3600/t1) / sqrt((3600/t2)/2) * S/B for each point.
				 // Example: ns = 4, t1 = 1800, t2 = 60, S = 1000 and B = 10 give 2 * 2 / sqrt(30)
				 // * 100, which is about 0.730 * 100 = 73.0.
				 for (int i = 0; i < N; i++)
				 {
				   double flux = spectre_noise[i, 1];
				   // A zero or negative noise value would make the ratio undefined or negative, so
				   // the point is written as 0.
				   if (flux <= 0.0)
				      fileIOspectre.spectre[i, 1] = 0.0;
				   else
				      fileIOspectre.spectre[i, 1] = Math.Sqrt(ns) * ( 3600.0/t1) / Math.Sqrt( (3600.0/t2)/2.0) * spectre_out[i, 1] / spectre_noise[i, 1]; 
				   // Output wavelengths come from the noise spectrum.
				   fileIOspectre.spectre[i, 0] = spectre_noise[i, 0];
				 }

                 //
                 // Sauvegarde du spectre RSB
                 //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // The log line labels this output as the SNR spectrum rather than a generic
                  // output.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, N);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre RSB : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "SNR spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
 
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}

	//
	// Changement d'echelle absorption d'un facteur
	//       path : chemin de travail
	//		nom_entree : fichier d'entrée
	//		nom_sortie : fichier de sortie
	//		facteur :  facteur ( 0 a 1) 1 => absorption = 1 ; 0 => absorption = 0
	//
	public bool l_scale_abs(string path, string nom_in, string nom_out, double facteur, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + Global.FITS;
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // n receives the point count, and a nonzero return ends the method with false.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Each value f becomes 1 - (1 - f) * facteur, which scales the depth below 1
                    // and leaves values of exactly 1 unchanged. Example: f = 0.6 and facteur = 0.5
                    // give 1 - 0.4 * 0.5 = 0.8, and facteur = 0 sends every point to 1.0.
                    for (int i = 0; i < n; i++)
                       {
                       // facteur : 1 => abs = abs1 ; 0 => results in abs = 0.0
                       fileIOspectre.spectre[i, 1] = 1.0 - (1.0 - fileIOspectre.spectre[i, 1]) * facteur; 
                       // Results below zero are clipped to 0. Example: f = 0.2 and facteur = 2
                       // give 1 - 0.8 * 2 = -0.6, which is stored as 0.
                       if (fileIOspectre.spectre[i, 1] < 0)
                          fileIOspectre.spectre[i, 1] = 0;
                       }

                 //
                 // Sauvegarde du spectre 
                 //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // Writes all n points with the original wavelengths.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}


    // calcule l'inverse d'un spectre d'entrée
	public bool l_invert(string path, string nom_in, string nom_out, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + Global.FITS;
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Each nonzero value is replaced by its reciprocal. Example: 0.5 becomes 2 and
                    // -4 becomes -0.25. Zero stays 0 instead of producing infinity.
                    for (int i = 0; i < n; i++)
                       {
                       if (fileIOspectre.spectre[i, 1] != 0)
                          fileIOspectre.spectre[i, 1] = 1 / fileIOspectre.spectre[i, 1];
                       else
                          fileIOspectre.spectre[i, 1] = 0.0;
                       }

                 //
                 // Sauvegarde du spectre 
                 //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // Wavelengths are unchanged, so only column 1 differs from the input.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}


    // Inversion d'un spectre d'entrée d'un fichier FITS
	public bool l_swap(string path, string nom_in, string nom_out, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + Global.FITS;
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // n receives the point count, and a nonzero return ends the method with false.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    //
                    // Lecture du fichier spectre d'entree
                    //
                    double[] W0 = new double[n];  // tableau lambda inverse
                    double[] F0 = new double[n];  // tableau flux inverse
                    // Reads the rows from last to first, so W0[0] gets row n - 1 and W0[n - 1]
                    // gets row 0. Example: wavelengths 4000, 4001, 4002 become 4002, 4001, 4000.
                    for (int i = 0; i < n; i++)
                      {
                      W0[i] = fileIOspectre.spectre[n - i - 1, 0];
                      F0[i] = fileIOspectre.spectre[n - i - 1, 1];
                      }

                    // Copying back from separate arrays is needed because swapping in one forward
                    // pass over spectre would overwrite rows before they are read.
                    for (int i = 0; i < n; i++)
                      {
                      fileIOspectre.spectre[i, 0] = W0[i];
                      fileIOspectre.spectre[i, 1] = F0[i];
                      }

                 //
                 // Sauvegarde du spectre 
                 //
                 string fichierspectreOUT = path + nom_out + Global.FITS;
                  // The same wavelength and value pairs are saved in reverse order.
                  fileIOspectre.SauveSpectreFits(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}


    // Inversion d'un spectre d'entrée d'un fichier DAT
	public bool l_swap_dat(string path, string nom_in, string nom_out, TextBox txtOut)
	{
	   try
	   {
                // This variant works on .dat files and uses ChargeSpectre and SauveSpectre instead
                // of the FITS methods.
                string fichierspectreIN = path + nom_in + ".dat";
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // ChargeSpectre is called with 2 as its second argument and fills n with the
                    // number of points read. A nonzero return counts as failure.
                    if (0 != fileIOspectre.ChargeSpectre(fichierspectreIN, 2, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    //
                    // Lecture du fichier spectre d'entree
                    //
                    double[] W0 = new double[n];  // tableau lambda inverse
                    double[] F0 = new double[n];  // tableau flux inverse
                    // Same reversal as l_swap, staged through temporary arrays for the same
                    // reason.
                    for (int i = 0; i < n; i++)
                      {
                      W0[i] = fileIOspectre.spectre[n - i - 1, 0];
                      F0[i] = fileIOspectre.spectre[n - i - 1, 1];
                      }

                    for (int i = 0; i < n; i++)
                      {
                      fileIOspectre.spectre[i, 0] = W0[i];
                      fileIOspectre.spectre[i, 1] = F0[i];
                      }
                 //
                 // Sauvegarde du spectre 
                 //
                 string fichierspectreOUT = path + nom_out + ".dat";
                  // Saves the reversed spectrum as a .dat file with n points.
                  fileIOspectre.SauveSpectre(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}


    // Conversion de lambda vacuum to air
	public bool l_vacuum2air(string path, string nom_in, string nom_out, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + ".dat";
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // Reads the .dat spectrum, and n receives the point count.
                    if (0 != fileIOspectre.ChargeSpectre(fichierspectreIN, 2, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    //
                    // Conversion des longueurs d'onde
                    //
                    for (int i = 0; i < n; i++)
                      {
                      // Divides each wavelength by an index computed from that wavelength,
                      // 1.0002735182 + 131.4182 / lambda^2 + 2.76249e8 / lambda^4. Example: lambda
                      // = 5000 gives an index of about 1.0002792, so the result is about 4998.604.
                      fileIOspectre.spectre[i, 0] = fileIOspectre.spectre[i, 0] / (1.0002735182 + 131.4182 / Math.Pow(fileIOspectre.spectre[i, 0], 2) + 2.76249E8 / Math.Pow(fileIOspectre.spectre[i, 0], 4));
                      }
                 //
                 // Sauvegarde du spectre 
                 //
                 string fichierspectreOUT = path + nom_out + ".dat";
                  // Saves the converted wavelengths with unchanged values to a .dat file.
                  fileIOspectre.SauveSpectre(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}


    // Conversion de lambda air to vacuum
	public bool l_air2vacuum(string path, string nom_in, string nom_out, TextBox txtOut)
	{
	   try
	   {
                string fichierspectreIN = path + nom_in + ".dat";
                FileIO fileIOspectre = new FileIO();
                //
                // Test si le fichier spectre existe
                //
                if (File.Exists(fichierspectreIN))
                  {
                    int n = 0;   // Nb points du spectre lu
                    // Reads the .dat spectrum, and n receives the point count.
                    if (0 != fileIOspectre.ChargeSpectre(fichierspectreIN, 2, ref n))
                      {
                        return false;
                        }
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre d'entrée : " + fichierspectreIN + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Input spectrum: " + fichierspectreIN + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    //
                    // Conversion des longueurs d'onde
                    //
                    for (int i = 0; i < n; i++)
                      {
                      // Multiplies each wavelength by the same index expression used in
                      // l_vacuum2air, evaluated at the input wavelength. Example: lambda = 5000
                      // gives about 5000 * 1.0002792, which is 5001.396.
                      fileIOspectre.spectre[i, 0] = fileIOspectre.spectre[i, 0] * (1.0002735182 + 131.4182 / Math.Pow(fileIOspectre.spectre[i, 0], 2) + 2.76249E8 / Math.Pow(fileIOspectre.spectre[i, 0], 4));
                      }
                 //
                 // Sauvegarde du spectre 
                 //
                 string fichierspectreOUT = path + nom_out + ".dat";
                  // Saves the converted wavelengths to a .dat file with n points.
                  fileIOspectre.SauveSpectre(fichierspectreOUT, n);
                  if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Spectre de sortie : " + fichierspectreOUT + "\r\n";
                  else
                    txtOut.Text = txtOut.Text + "Output spectrum: " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    }
                 else
                    {
                    MessageBox.Show("Erreur : le fichier " + fichierspectreIN + " n'est pas trouvé.");
                    return false;
                    }
		   }
		   catch (Exception	ex)
		   {
		   MessageBox.Show("Erreur : " + ex.Message);
		   return false;
		   }
	return true;
	}


    // Normalise un ensemble de spectres par une constante
	public bool l_norme(string path, string nom_in, string nom_out, int nb,  double wave1, double wave2, TextBox txtOut)
	{
	   try
	   {
              FileIO fileIOspectre = new FileIO();
              Processing processing = new Processing();

              // Checks every input file before any processing, so a missing file stops the run
              // before any output file is written. If nb is zero or negative, both loops are
              // skipped and the method returns true.
              for (int j = 1; j <= nb; j++ )
              {                                 
                 // File names are built from the base name followed by the index, starting at 1.
                 // Example: nom_in "spec" and j = 3 give path + "spec3" + the FITS extension.
                 string fichierspectreIN1 = path + nom_in + j.ToString() + Global.FITS;
                 if (!System.IO.File.Exists(fichierspectreIN1))
                    {
                    if (Global.LANGUE == "FR")
                       MessageBox.Show("Le fichier " + fichierspectreIN1 + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                       MessageBox.Show("File " + fichierspectreIN1 + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                    }
              }

              // Processes the files one at a time with the same FileIO and Processing objects.
              // Each load replaces the previous spectrum.
              for (int j = 1; j <= nb; j++ )
              {                   
	          // Lecture du fichier spectre d'entree   
              string fichierspectreIN1 = path + nom_in + j.ToString() + Global.FITS;
              // The output name follows the same pattern with nom_out, so spectrum j is written to
              // nom_out followed by j.
              string fichierspectreOUT = path + nom_out + j.ToString() + Global.FITS;
              int N = 0;            
                  if (Global.LANGUE == "FR")
                      txtOut.Text = txtOut.Text + "Normalise : " + fichierspectreIN1 + "  ->  " + fichierspectreOUT  + "\r\n";
                    else
                      txtOut.Text = txtOut.Text + "Normalize: " + fichierspectreIN1 + "  ->  " + fichierspectreOUT + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Loading happens after the log line, so a failed load leaves the announced
                    // file unprocessed. Files already written in earlier iterations stay on disk.
                    if (0 != fileIOspectre.ChargeSpectreFits(fichierspectreIN1, ref N))
                      {
                        return false;
                      }

		
				    // Normalisation du lin entre wave1 et wave2
                    processing.Compute_Normalisation(fileIOspectre.spectre, wave1, wave2);
                    // Saves the array that was handed to Compute_Normalisation without reassigning
                    // it, using the point count from this iteration's load.
                    fileIOspectre.SauveSpectreFits(fichierspectreOUT, N);
           }
	   }
	   catch (Exception	ex)
	   {
	   MessageBox.Show("Erreur : " + ex.Message);
	   return false;
	   }
	return true;
	}	


	//
	// calcul l'interpolation lineaire x = table en absisses, y = table des y, n est le nb d'éléments dans x-y
	//
	private double lin_inter(int n, double v, double[] x, double[] y)
	{
	     // Searches for the first index from 1 upward whose abscissa is at least v. This needs x
	     // in ascending order and n at least 2. If no such point exists, i ends at n and x[i] is
	     // out of range.
	     int i = 1;
	     for (i = 1; i < n; i++)
	     {
	        // Stopping at >= means a v equal to x[0] yields i = 1, and the formula below then
	        // returns exactly y[0].
	        if (x[i] >= v)
	           break;
	     }
	   // i est le premier point a droite de v
	     double Res = y[i - 1] + (v - x[i - 1]) / (x[i] - x[i - 1]) * (y[i] - y[i - 1]);
	     // Interpolates on the straight line between points i - 1 and i. Example: x = {4000,
	     // 4010}, y = {1, 3} and v = 4002.5 give 1 + 2.5 / 10 * 2 = 1.5.
	     return Res;
	}
}
}
