/*
 * Event handlers for one tab of the form that build or transform one-dimensional spectra stored as
 * FITS files. Each handler reads the working directory from txtPath and makes sure it ends in a
 * backslash. It then builds file names as directory + name + Global.FITS. Inputs are loaded with
 * FileIO.ChargeSpectreFits into fio.spectre, whose rows hold a wavelength in column 0 and an
 * intensity in column 1. The handlers transform the data, often in a transposed [2, n] working
 * copy, and write the result with SauveSpectreFits. Progress and output paths go to txtOutInfo40,
 * in French or English depending on Global.LANGUE.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
    {
    public partial class Form1 : System.Windows.Forms.Form
    {

	/// <summary>
	/// Builds a synthetic profile sampled from Lambda1 to Lambda2 in steps of Pas and saves it
	/// under txt_ISRF_Nom. The shape comes from whichever of the Gauss, Lorentz, Rectangle,
	/// Detecteur or Dirac radios is checked first in that order. The Absorption radio turns the
	/// emission profile P into a dip below a continuum of 1. If no shape radio is checked, no
	/// branch fills fio.spectre before it is saved.
	/// </summary>
	private void btn_ISRF_GEN_GO_Click(object sender, EventArgs e)
	{
		string path = txtPath.Text.Trim();
		if (path == "")
		{
			MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
			return;
		}
		// The empty path has already returned, so Substring never sees length 0. Example:
		// "C:\data" becomes "C:\data\" so that plain concatenation with the file name forms a
		// valid path.
		if (path.Substring(path.Length - 1, 1) != "\\")
		{
			path += "\\";
		}

		double dLambda1;
		// double.TryParse uses the current culture, so the decimal separator expected in these
		// fields follows the system settings.
		if (!double.TryParse(this.txt_ISRF_Lambda1.Text, out dLambda1))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Lambda1 incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Lambda1 not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		double dLambda2;
		if (!double.TryParse(this.txt_ISRF_Lambda2.Text, out dLambda2))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Lambda2 incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Lambda2 not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		double dLambdaCentre;
		if (!double.TryParse(this.txt_ISRF_LambdaCentre.Text, out dLambdaCentre))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Lambda centre incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Lambda center not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		double dFWHM;
		if (!double.TryParse(this.txt_ISRF_FWHM.Text, out dFWHM))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("FWHM incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("FWHM not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		double dPas;
		// A zero or negative step is refused because the counting and filling loops below advance
		// u by dPas and would never pass Lambda2.
		if (!double.TryParse(this.txt_ISRF_Pas.Text, out dPas) || dPas <= 0)
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Pas incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Step not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		double dAmplitude;
		if (!double.TryParse(this.txt_ISRF_Amplitude.Text, out dAmplitude))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Amplitude incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Amplitude not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		string sFileOut = this.txt_ISRF_Nom.Text.Trim();

		// Counts the samples by repeating the same floating-point steps the fill loops use below,
		// so h matches their trip count exactly. Computing it as (Lambda2-Lambda1)/Pas could
		// differ by one through rounding and overrun the array. The step is checked positive
		// above, so this loop ends.
		int h = 0;
		double i = dLambda1;
		while (i <= dLambda2)
		{
			h += 1;
			i += dPas;
		}
		// Clears the log once, so the equivalent-width line and the output path below are appended
		// to a fresh panel.
		this.txtOutInfo40.Text = "";
		FileIO fio = new FileIO();
		if (this.radio_ISRF_Gauss.Checked)
		{
			// Every fill loop below restarts at dLambda1 and adds the same dPas, so the row index
			// t stays below h. If Lambda1 > Lambda2, h is 0 and the array is empty.
			fio.spectre = new double[h, 2];

			if (this.radio_ISRF_Absorption.Checked)
			{
				// Converts FWHM to the Gaussian standard deviation; 2.3548 is 2·sqrt(2·ln 2).
				// Example: FWHM 2.3548 gives s = 1, and one unit from the centre the profile is
				// A·exp(-0.5) ≈ 0.607·A.
				double s = dFWHM/2.3548;
				int t = 0;
				double u = dLambda1;
				while (u <= dLambda2)
				{
					// Continuum 1 with a dip of depth A at the centre. Example: A = 0.5 gives P =
					// 0.5 at the centre and P tends to 1 far from it.
					double P = 1 - dAmplitude * Math.Exp(-0.5 * Math.Pow((u - dLambdaCentre) / s, 2));
					fio.spectre[t, 0] = u;
					fio.spectre[t, 1] = P;
					u += dPas;
					t += 1;
				}			
			}
			else
			{
				double s = dFWHM/2.3548;
				int t = 0;
				double u = dLambda1;
				while (u <= dLambda2)
				{
					double P = dAmplitude * Math.Exp(-0.5*Math.Pow((u - dLambdaCentre)/s,2) );
					fio.spectre[t, 0] = u;
					fio.spectre[t, 1] = P;
					u += dPas;
					t += 1;
				}			
			}
			// Analytic area of a Gaussian of peak A: A·σ·sqrt(2π), rewritten with FWHM since ln 16
			// = 4·ln 2. Example: A = 1 and FWHM = 1 give 1.064. It does not depend on the sampled
			// range or step.
			double dW = Math.Sqrt(Math.PI/Math.Log(16))*dAmplitude*dFWHM;
          if(Global.LANGUE == "FR")
		  this.txtOutInfo40.Text += "Largeur équivalente : " + dW.ToString("0.000") + "\r\n";
		  else 
		  this.txtOutInfo40.Text += "Equivalent width : "  + dW.ToString("0.000") + "\r\n";
		}
		else
		{
			if (this.radio_ISRF_Lorentz.Checked)
			{
				fio.spectre = new double[h, 2];

				if (this.radio_ISRF_Absorption.Checked)
				{
					int t = 0;
					double u = dLambda1;
					while (u <= dLambda2)
					{
						double dTmp = 1;
						// x² with x = 2(u−centre)/FWHM. The profile A/(1+x²) falls to half its
						// peak at centre ± FWHM/2. dTmp is a constant factor of 1.
						double dTmp2 = Math.Pow(2*(u - dLambdaCentre)/dFWHM,2);
						double P = 1 - dAmplitude*dTmp/(1+dTmp2);
						fio.spectre[t, 0] = u;
						fio.spectre[t, 1] = P;
						u += dPas;
						t += 1;
					}
				}
				else
				{
					int t = 0;
					double u = dLambda1;
					while (u <= dLambda2)
					{
						double dTmp = 1;
						double dTmp2 = Math.Pow(2 * (u - dLambdaCentre) / dFWHM, 2);
						double P = dAmplitude * dTmp / (1 + dTmp2);
						fio.spectre[t, 0] = u;
						fio.spectre[t, 1] = P;
						u += dPas;
						t += 1;
					}
				}
				// Analytic area of a Lorentzian, π/2·A·FWHM. Example: A = 1 and FWHM = 2 give
				// 3.142. Only the Gaussian and Lorentzian branches print an equivalent width.
				double dW = Math.PI/2*dAmplitude*dFWHM;
                if(Global.LANGUE == "FR")
                this.txtOutInfo40.Text += "Largeur équivalente : " + dW.ToString("0.000") + "\r\n";
                else 
                this.txtOutInfo40.Text += "Equivalent width : "  + dW.ToString("0.000") + "\r\n";
			}
			else
			{
				// Box profile of full width FWHM. Both edges are inclusive, so samples landing
				// exactly on centre ± FWHM/2 take the inside value (1−A in absorption, A in
				// emission).
				if (this.radio_ISRF_Rectangle.Checked)
				{
					fio.spectre = new double[h, 2];
					if (this.radio_ISRF_Absorption.Checked)
					{
						int t = 0;
						double dMin = dLambdaCentre - dFWHM/2;
						double dMax = dLambdaCentre + dFWHM/2;
						double u = dLambda1;
						while (u <= dLambda2)
						{
							if ((u >= dMin) && (u <= dMax))
							{
								fio.spectre[t, 0] = u;
								fio.spectre[t, 1] = 1 - dAmplitude;
							}
							else
							{
								fio.spectre[t, 0] = u;
								fio.spectre[t, 1] = 1;
							}
							u += dPas;
							t += 1;
						}
					}
					else
					{
						int t = 0;
						double dMin = dLambdaCentre - dFWHM / 2;
						double dMax = dLambdaCentre + dFWHM / 2;
						double u = dLambda1;
						while (u <= dLambda2)
						{
							if ((u >= dMin) && (u <= dMax))
							{
								fio.spectre[t, 0] = u;
								fio.spectre[t, 1] = dAmplitude;
							}
							else
							{
								fio.spectre[t, 0] = u;
								fio.spectre[t, 1] = 0;
							}
							u += dPas;
							t += 1;
						}
					}
				}
				else
				{
					// Flat top of height A across the FWHM window, with exponential tails whose
					// scale length is dS·FWHM. Example: FWHM 10 gives a scale of 1, so one unit
					// past an edge the value is A·exp(−1) ≈ 0.368·A. This branch ignores the
					// Absorption radio.
					if (this.radio_ISRF_Detecteur.Checked)
					{
						fio.spectre = new double[h, 2];
						int t = 0;
						double dMin = dLambdaCentre-dFWHM/2;
						double dMax = dLambdaCentre+dFWHM/2;
						double dS=0.1;
						double u = dLambda1;
						while (u <= dLambda2)
						{
							if ((u >= dMin) && (u <= dMax))
							{
								fio.spectre[t, 0] = u;
								fio.spectre[t, 1] = dAmplitude;
							}
							else
							{
								fio.spectre[t, 0] = u;
								fio.spectre[t, 1] = dAmplitude*Math.Exp(-(Math.Abs(u-dLambdaCentre)-dFWHM/2)/(dFWHM*dS));
							}
							u += dPas;
							t += 1;
						}


					}
					else
					{
						// Single-sample line. A first pass finds the sample nearest to the centre.
						// The strict < keeps the first of two equally near samples. If every
						// sample is 100000 or more away, ii stays 0. A second pass writes the
						// baseline, and then that one sample is set.
						if (this.radio_ISRF_Dirac.Checked)
						{
							fio.spectre = new double[h, 2];
							if (this.radio_ISRF_Absorption.Checked)
							{
								int t = 0;
								double dMin = 100000;
								int ii = 0;
								double u = dLambda1;
								while (u <= dLambda2)
								{
									double d = Math.Abs(u - dLambdaCentre);
									if (d < dMin)
									{
										dMin = d;
										ii = t;
									}
									u += dPas;
									t += 1;
								}

								t = 0;
								u = dLambda1;
								while (u <= dLambda2)
								{
									fio.spectre[t, 0] = u;
									fio.spectre[t, 1] = 1;
									u += dPas;
									t += 1;
								}
								// When h is 0 the array has no rows, so writing row ii would
								// throw. The guard leaves an empty spectrum instead.
								if (h > 0)
									fio.spectre[ii, 1] = 0;
							}
							else
							{
								int t = 0;
								double dMin = 100000;
								int ii = 0;
								double u = dLambda1;
								while (u <= dLambda2)
								{
									double d = Math.Abs(u - dLambdaCentre);
									if (d < dMin)
									{
										dMin = d;
										ii = t;
									}
									u += dPas;
									t += 1;
								}

								t = 0;
								u = dLambda1;
								while (u <= dLambda2)
								{
									fio.spectre[t, 0] = u;
									fio.spectre[t, 1] = 0;
									u += dPas;
									t += 1;
								}
								if (h > 0)
									fio.spectre[ii, 1] = dAmplitude;
							}
						}
					}
				}
			}
		}

		// The sample count h is passed so the writer knows how many rows of fio.spectre to store.
		string sFITSOut = path + sFileOut + Global.FITS;
		fio.SauveSpectreFits(sFITSOut, h);
		if (Global.LANGUE == "FR")
		{
			this.txtOutInfo40.Text += "Spectre de sortie : " + sFITSOut + "\r\n";
		}
		else
		{
			this.txtOutInfo40.Text += "Output spectrum : " + sFITSOut + "\r\n";
		}


		this.txtOutInfo40.Text += "Ok.\r\n";
		// Moves the caret to the end of the log and scrolls to it. DoEvents lets the panel repaint
		// before the handler returns.
		this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
		this.txtOutInfo40.ScrollToCaret();
		Application.DoEvents();
	}

	/// <summary>
	/// Convolves the intensities of the first spectrum with those of the second, used as a kernel,
	/// and saves the result on the first spectrum's wavelength grid. The output has l1 samples.
	/// Only sample indices are used: the second file's wavelength column is never read.
	/// </summary>
	private void btn_ISRF_Convolution_Click(object sender, EventArgs e)
	{
		string path = txtPath.Text.Trim();
		if (path == "")
		{
			MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
			return;
		}
		if (path.Substring(path.Length - 1, 1) != "\\")
		{
			path += "\\";
		}

		this.txtOutInfo40.Text = "";
		string sIn1 = this.txt_ISRF_in1.Text.Trim();
		string sIn2 = this.txt_ISRF_in2.Text.Trim();
		string sOut = this.txt_ISRF_out.Text.Trim();

		FileIO fio1 = new FileIO();
		// Placeholders; both arrays are replaced by [2, l] copies once their file loads.
		double[,] spect1 = new double[1, 1];
		double[,] spect2 = new double[1, 1];
		int l1 = 0;
		int l2 = 0;
		string sFITS1 = path + sIn1 + Global.FITS;
		if (File.Exists(sFITS1))
		{
			// ChargeSpectreFits reports the sample count through l1 and fills fio1.spectre. A
			// non-zero status returns without writing anything to the log. The copy into spect1 is
			// taken before fio1 is reused to load the second file.
			int status = fio1.ChargeSpectreFits(sFITS1, ref l1);
			if (status != 0)
			{
				return;
			}
			spect1 = new double[2, l1];
			for (int t = 0; t < l1; t++)
			{
				spect1[0, t] = fio1.spectre[t, 0];
				spect1[1, t] = fio1.spectre[t, 1];
			}
		}
		else
		{
			if (Global.LANGUE == "FR")
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS1 + " non trouvé. \r\n";
			}
			else
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS1 + " not found. \r\n";
			}
			this.txtOutInfo40.Text += "Ok.\r\n";
			this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
			this.txtOutInfo40.ScrollToCaret();
			Application.DoEvents();
			return;
		}

		string sFITS2 = path + sIn2 + Global.FITS;
		if (File.Exists(sFITS2))
		{
			int status = fio1.ChargeSpectreFits(sFITS2, ref l2);
			if (status != 0)
			{
				return;
			}
			spect2 = new double[2, l2];
			for (int t = 0; t < l2; t++)
			{
				spect2[0, t] = fio1.spectre[t, 0];
				spect2[1, t] = fio1.spectre[t, 1];
			}
		}
		else
		{
			if (Global.LANGUE == "FR")
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS2 + " non trouvé. \r\n";
			}
			else
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS2 + " not found. \r\n";
			}
			this.txtOutInfo40.Text += "Ok.\r\n";
			this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
			this.txtOutInfo40.ScrollToCaret();
			Application.DoEvents();
			return;
		}

		int lr = l1 + l2 - 1;
		double[,] res = new double[2, lr];

		// Sum of the kernel, used to normalise each output value so that a flat spectrum stays
		// flat. Example: intensity 1 everywhere gives 1 out. A kernel summing to 0 makes the
		// division yield infinity or NaN.
		double dSum2 = 0;
		int i;
		for (i = 0; i < l2; i++)
		{
			dSum2 += spect2[1, i];
		}
		// Index of the kernel centre. l2 = 5 gives 2; an even l2 = 4 gives 1, so the centre sits
		// just left of the middle.
		int j2 = (l2 - 1) / 2;

		int k;
		for (i = 0; i < l1; i++)
		{
			double dSum = 0;
			for (int j = 0; j < l2; j++)
			{
				// Pairs input sample k with the reversed kernel index l2−j−1, which makes this a
				// true convolution rather than a correlation. Indices outside the input are
				// clamped to its first or last value. Example: i = 0 and l2 = 5 give k = −2 at j =
				// 0, which uses spect1[1,0]·spect2[1,4].
				k = i +j-j2;
				if (k < 0)
				{
					dSum += spect1[1, 0] * spect2[1, l2-j-1];
				}
				else
				{
					if (k> l1 - 1)
					{
						dSum += spect1[1, l1-1] * spect2[1, l2 - j - 1];
					}
					else
					{
						dSum += spect1[1, k] * spect2[1, l2 - j - 1];
					}
				}
			}
			res[0, i] = spect1[0, i];
			res[1, i] = dSum/dSum2;
		}
		

		// Only the first l1 entries of res are filled, and exactly those are copied out and saved.
		fio1.spectre = new double[l1, 2];
		for (k = 0; k < l1; k++)
		{
			fio1.spectre[k, 0] = res[0, k];
			fio1.spectre[k, 1] = res[1, k];
		}

		string sFITSOut = path + sOut + Global.FITS;
		fio1.SauveSpectreFits(sFITSOut, l1);

		if (Global.LANGUE == "FR")
		{
			this.txtOutInfo40.Text = "Convolution de " + sFITS1 + " par " + sFITS2 + "\r\n";
			this.txtOutInfo40.Text += "Spectre de sortie : " + sFITSOut + "\r\n";
		}
		else
		{
			this.txtOutInfo40.Text = "Convolution of " + sFITS1 + " by " + sFITS2 + "\r\n";
			this.txtOutInfo40.Text += "Output spectrum : " + sFITSOut + "\r\n";
		}

		this.txtOutInfo40.Text += "Ok.\r\n";
		this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
		this.txtOutInfo40.ScrollToCaret();
		Application.DoEvents();

	}

	/// <summary>
	/// Loads a spectrum, passes its [2, l] copy together with Sigma and Gain to
	/// Processing2.l_addnoise, and saves whatever that call leaves in the array under the output
	/// name.
	/// </summary>
	private void btn_ISRF_Noise_GO_Click(object sender, EventArgs e)
	{
		string path = txtPath.Text.Trim();
		if (path == "")
		{
			MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
			return;
		}
		if (path.Substring(path.Length - 1, 1) != "\\")
		{
			path += "\\";
		}

		this.txtOutInfo40.Text = "";
		string sIn = this.txt_ISRF_Noise_In.Text.Trim();
		string sOut = this.txt_ISRF_Noise_Out.Text.Trim();

		double dSigma;
		if (!double.TryParse(this.txt_ISRF_Noise_Sigma.Text, out dSigma))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Sigma incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Sigma not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		double dGain;
		if (!double.TryParse(this.txt_ISRF_Noise_Gain.Text, out dGain))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Gain incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Gain not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}

		FileIO fio = new FileIO();
		double[,] spect = new double[1, 1];
		int l = 0;

		string sFITS = path + sIn + Global.FITS;
		if (File.Exists(sFITS))
		{
			int status = fio.ChargeSpectreFits(sFITS , ref l);
			if (status != 0)
			{
				return;
			}
			spect = new double[2, l];
			for (int t = 0; t < l; t++)
			{
				spect[0, t] = fio.spectre[t, 0];
				spect[1, t] = fio.spectre[t, 1];
			}
		}
		else
		{
			if (Global.LANGUE == "FR")
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " non trouvé. \r\n";
			}
			else
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " not found. \r\n";
			}
			this.txtOutInfo40.Text += "Ok.\r\n";
			this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
			this.txtOutInfo40.ScrollToCaret();
			Application.DoEvents();
			return;
		}
		Processing2 processing = new Processing2();
		processing.l_addnoise(spect, dSigma, dGain);		
		// Writes back into the rows of fio.spectre filled by the load, which has l rows; the
		// wavelength column is copied back too.
		for (int t = 0; t < l; t++)
		{
			fio.spectre[t, 0] = spect[0, t];
			fio.spectre[t, 1] = spect[1, t];
		}
		string sFITSOut = path + sOut + Global.FITS;
		fio.SauveSpectreFits(sFITSOut, l);

		if (Global.LANGUE == "FR")
		{
			this.txtOutInfo40.Text = "Ajout de bruit à " + sFITS + "\r\n";
			this.txtOutInfo40.Text += "Spectre de sortie : " + sFITSOut + "\r\n";
		}
		else
		{
			this.txtOutInfo40.Text = "Add noise to " + sFITS + "\r\n";
			this.txtOutInfo40.Text += "Output spectrum : " + sFITSOut + "\r\n";
		}

		this.txtOutInfo40.Text += "Ok.\r\n";
		this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
		this.txtOutInfo40.ScrollToCaret();
		Application.DoEvents();
	}

	/// <summary>
	/// Averages groups of idec consecutive samples. It writes two files: one with a single point
	/// per group, and one with a "0" suffix that keeps every original wavelength but gives each
	/// sample its group's mean intensity.
	/// </summary>
	private void btn_ISRF_Pixel_GO_Click(object sender, EventArgs e)
	{
		string path = txtPath.Text.Trim();
		if (path == "")
		{
			MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
			return;
		}
		if (path.Substring(path.Length - 1, 1) != "\\")
		{
			path += "\\";
		}

		this.txtOutInfo40.Text = "";
		string sIn = this.txt_ISRF_Pixel_In.Text.Trim();
		string sOut = this.txt_ISRF_Pixel_Out.Text.Trim();
		int idec;
		// The bin size must be a whole number of at least 1; a step of 0 in the grouping loops
		// would never advance.
		if (!int.TryParse(this.txt_ISRF_Pixel_Bin.Text, out idec) || idec < 1)
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Sigma incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Sigma not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}

		FileIO fio = new FileIO();
		double[,] spect = new double[1, 1];
		int l = 0;

		string sFITS = path + sIn + Global.FITS;
		if (File.Exists(sFITS))
		{
			int status = fio.ChargeSpectreFits(sFITS, ref l);
			if (status != 0)
			{
				return;
			}
			spect = new double[2, l];
			for (int t = 0; t < l; t++)
			{
				spect[0, t] = fio.spectre[t, 0];
				spect[1, t] = fio.spectre[t, 1];
			}
		}
		else
		{
			if (Global.LANGUE == "FR")
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " non trouvé. \r\n";
			}
			else
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " not found. \r\n";
			}
			this.txtOutInfo40.Text += "Ok.\r\n";
			this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
			this.txtOutInfo40.ScrollToCaret();
			Application.DoEvents();
			return;
		}

		// l0 is the number of groups, the ceiling of l/idec. Example: l = 10 and idec = 3 start
		// groups at t = 0, 3, 6 and 9, so l0 = 4. lp is the index of the first group's start.
		int l0 = 0;
		int lp = 0;
		for (int t = lp; t < l; t += idec)
		{
			l0 += 1;
		}
		double[,] spectReduced = new double[2, l0];
		int h = 0;
		for (int t = lp; t < l; t += idec)
		{
			double m1 = 0;
			double m2 = 0;
			int n = 0;
			// The last group may be partial. n counts only in-range samples, so the example's
			// final group averages one sample. n is at least 1 because t < l.
			for (int t1 = 0; t1 < idec; t1++)
			{
				if (t+t1 < l)
				{
					n += 1;
					m2 += spect[0, t + t1];
					m1 += spect[1, t + t1];
				}
			}
			// Each reduced point takes the mean wavelength and the mean intensity of its group.
			spectReduced[0, h] = m2 / n;
			spectReduced[1, h] = m1 / n;
			h += 1;
		}

		// Staircase version at the original sampling: wavelengths are kept as they are, and
		// intensities are replaced by their group's mean.
		double[,] spectPixel = new double[2, l];
		for (int t = 0; t < l; t += idec)
		{
			double m1 = 0;
			double m2 = 0;
			int n = 0;
			for (int t1 = 0; t1 < idec; t1++)
			{
				if (t + t1 < l)
				{
					n += 1;
					m2 += spect[0, t + t1];
					m1 += spect[1, t + t1];
				}
			}
			m1 /= n;
			for (int t1 = 0; t1 < idec; t1++)
			{
				if (t + t1 < l)
				{
					spectPixel[0, t + t1] = spect[0, t + t1];
					spectPixel[1, t + t1] = m1;
				}
			}
		}

		// Replaces fio.spectre with l0 rows before saving, so the reduced file holds only the
		// group means.
		fio.spectre = new double[l0, 2];
		for (int t = 0; t < l0; t++)
		{
			fio.spectre[t, 0] = spectReduced[0, t];
			fio.spectre[t, 1] = spectReduced[1, t];
		}
		string sFITSOut = path + sOut + Global.FITS;
		fio.SauveSpectreFits(sFITSOut, l0);
		if (Global.LANGUE == "FR")
		{
			this.txtOutInfo40.Text += "Spectre de sortie : " + sFITSOut + " (échantillonnage réel) \r\n";
		}
		else
		{
			this.txtOutInfo40.Text = "Output spectrum: " + sFITSOut + " (true sampling) \r\n";
		}


		fio.spectre = new double[l, 2];
		for (int t = 0; t < l; t++)
		{
			fio.spectre[t, 0] = spectPixel[0, t];
			fio.spectre[t, 1] = spectPixel[1, t];
		}
		// The full-length staircase goes to the output name with "0" appended before the
		// extension; for example "out" becomes "out0".
		sFITSOut = path + sOut + "0" + Global.FITS;
		fio.SauveSpectreFits(sFITSOut, l);
		if (Global.LANGUE == "FR")
		{
			this.txtOutInfo40.Text += "Spectre de sortie : " + sFITSOut + " (échantillonnage initial) \r\n";
		}
		else
		{
			this.txtOutInfo40.Text += "Output spectrum : " + sFITSOut + " (initial sampling) \r\n";
		}



		this.txtOutInfo40.Text += "Ok.\r\n";
		this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
		this.txtOutInfo40.ScrollToCaret();
		Application.DoEvents();
	}

	/// <summary>
	/// Adds Amplitude to the intensity of the single sample whose wavelength is nearest Lambda,
	/// then saves the spectrum under the output name.
	/// </summary>
	private void btn_ISRF_Cosme_GO_Click(object sender, EventArgs e)
	{
		string path = txtPath.Text.Trim();
		if (path == "")
		{
			MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
			return;
		}
		if (path.Substring(path.Length - 1, 1) != "\\")
		{
			path += "\\";
		}

		this.txtOutInfo40.Text = "";
		string sIn = this.txt_ISRF_Cosme_In.Text.Trim();
		string sOut = this.txt_ISRF_Cosme_Out.Text.Trim();
		double lc;
		if (!double.TryParse(this.txt_ISRF_Cosme_Lambda.Text, out lc))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Lambda incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Lambda not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}
		double dAmplitude;
		if (!double.TryParse(this.txt_ISRF_Cosme_Amplitude.Text, out dAmplitude))
		{
			if (Global.LANGUE == "FR")
			{
				MessageBox.Show("Amplitude incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("Amplitude not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return;
		}

		FileIO fio = new FileIO();
		string sFITS = path + sIn + Global.FITS;
		int l = 0;
		if (File.Exists(sFITS))
		{
			int status = fio.ChargeSpectreFits(sFITS, ref l);
			if (status != 0)
			{
				return;
			}
			// Nearest-sample search. The strict < keeps the first of equally near samples. If the
			// file is empty or every sample is 100000 or more away, j stays −1 and the spectrum is
			// saved unchanged.
			double dMin = 100000;
			int j = -1;
			for (int t = 0; t < l; t++)
			{
				double d = Math.Abs(fio.spectre[t, 0] - lc);
				if (d < dMin)
				{
					dMin = d;
					j = t;
				}
			}
			if (j != -1)
			{
				fio.spectre[j, 1] += dAmplitude;
			}
		}
		else
		{
			if (Global.LANGUE == "FR")
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " non trouvé. \r\n";
			}
			else
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " not found. \r\n";
			}
			this.txtOutInfo40.Text += "Ok.\r\n";
			this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
			this.txtOutInfo40.ScrollToCaret();
			Application.DoEvents();
			return;
		}

		string sFITSOut = path + sOut + Global.FITS;
		fio.SauveSpectreFits(sFITSOut, l);
		if (Global.LANGUE == "FR")
		{
			this.txtOutInfo40.Text += "Spectre de sortie : " + sFITSOut + "\r\n";
		}
		else
		{
			this.txtOutInfo40.Text = "Output spectrum : " + sFITSOut + "\r\n";
		}
		this.txtOutInfo40.Text += "Ok.\r\n";
		this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
		this.txtOutInfo40.ScrollToCaret();
		Application.DoEvents();
	}

	/// <summary>
	/// Replaces each intensity v with 1 − v, turning an emission profile about 0 into an absorption
	/// profile about 1 and back. Example: 0.8 becomes 0.2, and applying the handler twice restores
	/// the values.
	/// </summary>
	private void btn_ISRF_Negatif_GO_Click(object sender, EventArgs e)
	{
		string path = txtPath.Text.Trim();
		if (path == "")
		{
			MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
			return;
		}
		if (path.Substring(path.Length - 1, 1) != "\\")
		{
			path += "\\";
		}

		string sIn = this.txt_ISRF_Negatif_In.Text.Trim();

		this.txtOutInfo40.Text = "";
		FileIO fio = new FileIO();
		string sFITS = path + sIn + Global.FITS;
		int l = 0;
		if (File.Exists(sFITS))
		{
			int status = fio.ChargeSpectreFits(sFITS, ref l);
			if (status != 0)
			{
				return;
			}
			for (int t = 0; t < l; t++)
			{
				fio.spectre[t, 1] = 1 - fio.spectre[t, 1];
			}
		}
		else
		{
			if (Global.LANGUE == "FR")
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " non trouvé. \r\n";
			}
			else
			{
				this.txtOutInfo40.Text = "Fichier " + sFITS + " not found. \r\n";
			}
			this.txtOutInfo40.Text += "Ok.\r\n";
			this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
			this.txtOutInfo40.ScrollToCaret();
			Application.DoEvents();
			return;
		}

		// The output name is built from the input name, so the result is written to the same file
		// that was read.
		string sFITSOut = path + sIn + Global.FITS;
		fio.SauveSpectreFits(sFITSOut, l);
		if (Global.LANGUE == "FR")
		{
			this.txtOutInfo40.Text += "Spectre de sortie : " + sFITSOut + "\r\n";
		}
		else
		{
			this.txtOutInfo40.Text = "Output spectrum : " + sFITSOut + "\r\n";
		}
		this.txtOutInfo40.Text += "Ok.\r\n";
		this.txtOutInfo40.SelectionStart = this.txtOutInfo40.TextLength;
		this.txtOutInfo40.ScrollToCaret();
		Application.DoEvents();
	}
        
    }
}
