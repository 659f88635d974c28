/*
 * Geometric corrections for images held in IMAGE structs: row shifts that follow a curve (Smile)
 * or a straight tilt (Slant), a column resampler, building a new image from one column of each
 * frame in a numbered series, and a per-row division by a reference. Pixels are row-major ints at
 * index x + y*imax. The file-level methods load path + name (+ number) + Global.FITS and run an
 * in-memory routine. That routine computes one shift per row and hands it to translate_line or
 * translate_line22. The result is written with writeFits32 using the caller's header. Batch
 * methods log each file to a TextBox, call Application.DoEvents between files, and return false at
 * the first load or write failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;



namespace dalsavan
{
	internal partial class Processing
	{

	    /// <summary>
	    /// Resamples column colonne in place so that output row i takes the value read at source
	    /// row i - delta_y in the same column. For example, delta_y = 2.3 makes row 5 read row 2.7,
	    /// which is 0.3 × row 2 + 0.7 × row 3. Results are buffered in tableCol and copied back
	    /// only at the end, because the sampling reads the very column being rewritten.
	    /// </summary>
	    public void translate_col(ref IMAGE p, int colonne, double delta_y)
		{
			int imax, jmax;
			int i2, j2, index, i;
			double delta_y2;
			double fpPart_x, fpPart_y;
            // Fixed at 0, so only the bilinear branch runs; values 1 to 4 select the cubic, 4-tap
            // spline, 6-tap spline and 16-tap windowed sinc branches.
            int INTERPOLATION = 0;

			imax = p.imax;
			jmax = p.jmax;
			int imax_1 = (imax - 1);
			int jmax_1 = (jmax - 1);

            // One entry per row of the column; a new int array starts at 0, which is the value
            // rows with no valid source keep.
            int[] tableCol = new int[jmax];


            int index2 = 0;
            j2 = colonne;

			for (i2 = 0 ; i2 < jmax ; i2++)
			{
				fpPart_x = j2;
				delta_y2 = i2 - delta_y;
				// A negative delta_y2, or one at or beyond jmax, means the source row is off the
				// image, so that output row stays 0. A source between jmax-1 and jmax is accepted,
				// and through the clamp on y2 it reads row jmax-1 twice.
				if (delta_y2 >= 0 && delta_y2 < jmax )
				{
					fpPart_y = delta_y2;

					// bilinear.

					if (INTERPOLATION == 0)
					{
						// x1 is colonne itself; since delta_y2 is non-negative here, the int casts
						// equal floor.
						int x1 = (int)fpPart_x;
						int y1 = (int)fpPart_y;
						// Clamping to the last column and row keeps the right and bottom
						// neighbours inside the array.
						int x2 = Math.Min(x1 + 1, imax_1);
						int y2 = Math.Min(y1 + 1, jmax_1);
						// With p0 = 0 and p1 = 1 the x2 neighbours get zero weight, so the result
						// is a pure vertical blend of rows y1 and y2 in column x1; p_21 and p21
						// are read but do not change the value.
						double p0 = 0.0;
						double p1 = 1.0;
						double pfy = fpPart_y - y1;
						double pfymoins1 = 1.0 - pfy;
						index = x1 + y1 * imax;
						int p_11 = p.pic[index];
					    index = x2 + y1 * imax;
					    int p_21 = p.pic[index];
						index = x1 + y2 * imax;
						int p11 = p.pic[index];
						index = x2 + y2 * imax;
						int p21 = p.pic[index];
						double p_value = p1 * (pfymoins1 * p_11 + pfy * p11) + p0 * (pfymoins1 * p_21 + pfy * p21);
                        // Adding 0.5 before the int cast rounds non-negative values to nearest;
                        // the cast itself truncates toward zero.
                        tableCol[index2] = (int)(p_value + 0.5);
					}
					else if (INTERPOLATION == 1) // Cubic interpolation
					{
						// Separable kernel: the first pass weights ndim columns per row with
						// intpol_cubic(dx), and the second combines the row sums with
						// intpol_cubic(dy). dx is 0, and at 0 the cubic weights are 0, 1, 0, 0, so
						// only column imin + 1 = ix contributes and the column is not mixed with
						// its neighbours.
						int ndim = 4;

						int nfreq = ndim / 2;
						double p_value;
						double[] points = new double[16];
						double[] valc = new double[16];
						int ix = (int)(Math.Floor(fpPart_x));
						double dx = 0.0;
						int iy = (int)(Math.Floor(fpPart_y));
						double dy = fpPart_y - iy;
						// The window starts nfreq - 1 samples before the floor position, covering
						// iy-1..iy+2 for ndim = 4, iy-2..iy+3 for 6 and iy-7..iy+8 for 16.
						int jmin = (iy + 1 - nfreq);
						int imin = (ix + 1 - nfreq);

						intpol_cubic(dx, ref points);

						int i3, j3, ic, jc;
						double sum, valx;
						for (j3 = 0; j3 < ndim; j3++) // x direction
						{
							sum = 0.0;
							for (i3 = 0; i3 < ndim; i3++)
							{
								valx = points[i3];
								// Indices are clamped to 0..imax-1 and 0..jmax-1, so near the
								// edges the border pixel is repeated instead of reading outside
								// the array.
								ic = Math.Min(imin + i3, imax_1);
								jc = Math.Min(jmin + j3, jmax_1);
								ic = Math.Max(ic, 0);
								jc = Math.Max(jc, 0);
								index = ic + jc * imax;
								sum += p.pic[index] * valx;
							}
							valc[j3] = sum;
						}
						intpol_cubic(dy, ref points); // y direction
						sum = 0.0;
						for (j3 = 0; j3 < ndim; j3++)
						{
							valx = points[j3];
							sum += valc[j3] * valx;
						}
						p_value = sum;
                        tableCol[index2] = (int)(p_value + 0.5);
					}
					else if (INTERPOLATION == 2) // Spline interpolation
					{
						// Same two-pass scheme as the cubic branch with intpol_spline16 weights;
						// at dx = 0 these are 0, 1, 0, 0, again selecting only column ix.
						int ndim = 4;

						int nfreq = ndim / 2;
						double p_value;
						double[] points = new double[16];
						double[] valc = new double[16];
						int ix = (int)(Math.Floor(fpPart_x));
						double dx = 0.0;
						int iy = (int)(Math.Floor(fpPart_y));
						double dy = fpPart_y - iy;
						int jmin = (iy + 1 - nfreq);
						int imin = (ix + 1 - nfreq);

						intpol_spline16(dx, ref points);

						int i3, j3, ic, jc;
						double sum, valx;
						for (j3 = 0; j3 < ndim; j3++) // x direction
						{
							sum = 0.0;
							for (i3 = 0; i3 < ndim; i3++)
							{
								valx = points[i3];
								ic = Math.Min(imin + i3, imax_1);
								jc = Math.Min(jmin + j3, jmax_1);
								ic = Math.Max(ic, 0);
								jc = Math.Max(jc, 0);
								index = ic + jc * imax;
								sum += p.pic[index] * valx;
							}
							valc[j3] = sum;
						}
						intpol_spline16(dy, ref points); // y direction
						sum = 0.0;
						for (j3 = 0; j3 < ndim; j3++)
						{
							valx = points[j3];
							sum += valc[j3] * valx;
						}
						p_value = sum;
                        tableCol[index2] = (int)(p_value + 0.5);
					} 
					else if (INTERPOLATION == 3) // Spline interpolation order 6
					{
						// Six taps per axis (nfreq = 3, window iy-2..iy+3); intpol_spline32 at dx
						// = 0 puts weight 1 on a[2], which with imin = ix - 2 is column ix.
						int ndim = 6;

						int nfreq = ndim / 2;
						double p_value;
						double[] points = new double[16];
						double[] valc = new double[16];
						int ix = (int)(Math.Floor(fpPart_x));
						double dx = 0.0;
						int iy = (int)(Math.Floor(fpPart_y));
						double dy = fpPart_y - iy;
						int jmin = (iy + 1 - nfreq);
						int imin = (ix + 1 - nfreq);

						intpol_spline32(dx, ref points);

						int i3, j3, ic, jc;
						double sum, valx;
						for (j3 = 0; j3 < ndim; j3++) // x direction
						{
							sum = 0.0;
							for (i3 = 0; i3 < ndim; i3++)
							{
								valx = points[i3];
								ic = Math.Min(imin + i3, imax_1);
								jc = Math.Min(jmin + j3, jmax_1);
								ic = Math.Max(ic, 0);
								jc = Math.Max(jc, 0);
								index = ic + jc * imax;
								sum += p.pic[index] * valx;
							}
							valc[j3] = sum;
						}
						intpol_spline32(dy, ref points); // y direction
						sum = 0.0;
						for (j3 = 0; j3 < ndim; j3++)
						{
							valx = points[j3];
							sum += valc[j3] * valx;
						}
						p_value = sum;
                        tableCol[index2] = (int)(p_value + 0.5);
					}
					else if (INTERPOLATION == 4) // Sinc interpolation
					{
						// Sixteen taps per axis use all of points and valc. intpol_sinc at dx = 0
						// gives a[7] weight 1 and the other taps, up to rounding, 0. With imin =
						// ix - 7, that tap is column ix.
						int ndim = 16;

						int nfreq = ndim / 2;
						double p_value;
						double[] points = new double[16];
						double[] valc = new double[16];
						int ix = (int)(Math.Floor(fpPart_x));
						double dx = 0.0;
						int iy = (int)(Math.Floor(fpPart_y));
						double dy = fpPart_y - iy;
						int jmin = (iy + 1 - nfreq);
						int imin = (ix + 1 - nfreq);

						intpol_sinc(dx, ref points, ndim);

						int i3, j3, ic, jc;
						double sum, valx;
						for (j3 = 0; j3 < ndim; j3++) // x direction
						{
							sum = 0.0;
							for (i3 = 0; i3 < ndim; i3++)
							{
								valx = points[i3];
								ic = Math.Min(imin + i3, imax_1);
								jc = Math.Min(jmin + j3, jmax_1);
								ic = Math.Max(ic, 0);
								jc = Math.Max(jc, 0);
								index = ic + jc * imax;
								sum += p.pic[index] * valx;
							}
							valc[j3] = sum;
						}
						intpol_sinc(dy, ref points, ndim); // y direction
						sum = 0.0;
						for (j3 = 0; j3 < ndim; j3++)
						{
							valx = points[j3];
							sum += valc[j3] * valx;
						}
						p_value = sum;
                        tableCol[index2] = (int)(p_value + 0.5);
					}

				}
				// index2 also advances for skipped rows, keeping tableCol aligned with i2.
				index2++;
			}

            // Row i of the column sits at i * imax + colonne in the row-major array.
            for (i = 0; i < jmax; i++)
            {
                index = i * p.imax + colonne;
                p.pic[index] = tableCol[i];
            }

			return;
		}


	    /// <summary>
	    /// Linear weights for the two samples around a point at fraction x; x = 0.25 gives a[0] =
	    /// 0.75 and a[1] = 0.25.
	    /// </summary>
	    private void intpol_bilin(double x, ref double[] a)
		{
			a[1] = x;
			a[0] = 1.0 - x;
			return;
		}

		/// <summary>
		/// Inner piece of the cubic convolution kernel with parameter -0.5, for distances 0..1:
		/// (a+2)x³ − (a+3)x² + 1, which is 1 at x = 0 and 0 at x = 1.
		/// </summary>
		private double cubic01(double x)
		{
			double cmoins1 = -0.5;
			return ((cmoins1 + 2.0) * x - (cmoins1 + 3.0)) * x * x + 1.0;
		}
		/// <summary>
		/// Outer piece of the same kernel for distances 1..2: a·x³ − 5a·x² + 8a·x − 4a, which is 0
		/// at both x = 1 and x = 2.
		/// </summary>
		private static double cubic12(double x)
		{
			double cmoins1 = -0.5;
			return ((cmoins1 * x - 5.0 * cmoins1) * x + 8.0 * cmoins1) * x - 4.0 * cmoins1;
		}

		/// <summary>
		/// Fills four weights for samples at distances 1 + x, x, 1 − x and 2 − x from the point, in
		/// that tap order. x = 0.5 gives −0.0625, 0.5625, 0.5625, −0.0625, which sum to 1.
		/// </summary>
		private void intpol_cubic(double x, ref double[] a)
		{
			a[3] = cubic12(2.0 - x);
			a[2] = cubic01(1.0 - x);
			a[1] = cubic01(x);
			a[0] = cubic12(x + 1.0);
			return;
		}


		/// <summary>
		/// Cubic-polynomial weights for four taps at fraction x; x = 0 gives 0, 1, 0, 0 and x = 1
		/// gives 0, 0, 1, 0, so the curve passes through the samples.
		/// </summary>
		private void intpol_spline16(double x, ref double[] a)
		{
			a[3] = ((0.3333333333333333 * x - 0.2) * x - 0.13333333333333333) * x;
			a[2] = ((1.2 - x) * x + 0.8) * x;
			a[1] = ((x - 1.8) * x - 0.2) * x + 1.0;
			a[0] = ((-0.3333333333333333 * x + 0.8) * x - 0.4666666666666667) * x;
			return;
		}


		/// <summary>
		/// Six-tap counterpart: at x = 0 only a[2], the sample at the floor position, is 1, and x =
		/// 1 moves that weight to a[3] within the rounding of the coefficients.
		/// </summary>
		private void intpol_spline32(double x, ref double[] a)
		{
			a[5] = ((-0.09090909090909091 * x + 0.05741626794258373) * x + 0.03349282296650718) * x;
			a[4] = ((0.5454545454545454 * x - 0.3444976076555024) * x - 0.20095693779904306) * x;
			a[3] = ((-1.1818181818181819 * x + 1.3779904306220097) * x + 0.8038277511961722) * x;
			a[2] = ((1.1818181818181819 * x - 2.1674641148325358) * x - 0.014354066985645933) * x + 1.0;
			a[1] = ((-0.5454545454545454 * x + 1.291866028708134) * x - 0.7464114832535885) * x;
			a[0] = ((0.09090909090909091 * x - 0.215311004784689) * x + 0.12440191387559808) * x;
			return;
		}


		/// <summary>
		/// Normalized sinc, sin(πx)/(πx); the zero test returns the limit 1 instead of dividing by
		/// zero, and other integer x give values near 0.
		/// </summary>
		private double sinc0(double x)
		{
			x *= 3.141592653589793;
			if (x != 0.0)
			{
				return (Math.Sin(x) / x);
			}
			else
			{
				return 1.0;
			}
		}


		/// <summary>
		/// Windowed sinc weights for ndim taps: a tap at distance d gets sinc0(d)·sinc0(d /
		/// (ndim/2)), and the second factor reaches zero at distance ndim/2. The first loop covers
		/// distances ndim/2 − 1 + x down to x, and the second covers 1 − x, 2 − x and so on. The
		/// sign of those distances does not matter because sinc is even. a must hold at least ndim
		/// entries.
		/// </summary>
		private void intpol_sinc(double x, ref double[] a, int ndim)
		{
			int i = 0;
			// For ndim = 16, arg starts at 7 + x for tap 0 and reaches x at tap 7.
			double arg = ndim / 2 - 1 + x;
			while (i < ndim / 2)
			{
				a[i++] = sinc0(arg) * sinc0(arg / (ndim / 2));
				arg--;
			}
			arg = 1.0 - x;
			while (i < ndim)
			{
                a[i++] = sinc0(arg) * sinc0(arg / (ndim / 2));
				arg++;
			}
			return;
		}


        /// <summary>
        /// Passes each row i to translate_line22 with the shift d²/(2R) + d⁴/(8R³) + 5d⁶/(16R⁵),
        /// where d = i + 1 − y0 and y0 counts rows from 1. R = 1000 and d = 100 give 5 + 0.0125 +
        /// 0.0003 ≈ 5.0128. Row y0 gets 0, and rows equally far above and below get the same shift.
        /// A zero radius is refused with a French or English message because R is a divisor. A
        /// negative R flips the sign of every term.
        /// </summary>
        public bool Smile( ref IMAGE p, int y0, double radius, bool flag_interpol)
        {
            int jmax, i;
            double dxy, delta_y;

            jmax = p.jmax;
            if (radius == 0.0) 
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Le rayon de courbure est incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Invalid radius.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;		/* Test division par zero */
            }
            for( i=0 ; i<jmax ; i++ ) 
            {
                dxy = (double) (i+1-y0);
                delta_y = (dxy*dxy/2.0/radius + ((Math.Pow(dxy,4.0))/8.0)
                           /(Math.Pow(radius,3.0)) + 5.0*(Math.Pow(dxy,6.0))
                           /16.0/(Math.Pow(radius,5.0)));
                translate_line22(ref p, i, delta_y, flag_interpol);
            }
            return true;
        }

        /// <summary>
        /// Loads one image, applies the in-memory Smile and writes path + nom_sortie + Global.FITS.
        /// The loaded header goes to header_tmp, while the output is written with the header
        /// argument. Returns false only when loading or writing fails.
        /// </summary>
        public bool Smile(string path, string nom_entree, string nom_sortie, FITS_2D header,
                          int y0, double radius, bool flag_interpol)
        {
            FileIO ar = new FileIO();
            string ch_fichier;

            ch_fichier = path + nom_entree + Global.FITS;

            IMAGE p;
            // Every IMAGE field is assigned first because a local struct must be fully assigned
            // before it is passed by ref; LoadImage then fills it.
            p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
            if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
            {
                return false;
            }
            Smile(ref p, y0, radius, flag_interpol);

            ch_fichier = path + nom_sortie + Global.FITS;

            if (!ar.writeFits32(ch_fichier, p, header))
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// Batch Smile over files numbered 1..nombre, where input path + nom_entree + i +
		/// Global.FITS goes to the output with the same number. It stops at the first failed load
		/// or write, leaving earlier outputs on disk. nombre ≤ 0 processes nothing, yet still logs
		/// Ok and returns true.
		/// </summary>
		public bool Smile2(string path, string nom_entree, string nom_sortie, int nombre, FITS_2D header,
						   int y0, double radius, bool flag_interpol, TextBox txtOut)
		{
			FileIO ar = new FileIO();
			string ch_fichier, ch_fichier_sortie;
			int i;

			for (i=1 ; i <= nombre ; i++)
			{
				ch_fichier = path + nom_entree + i + Global.FITS;

				IMAGE p;
                p.pic = null; p.date = null;
                p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
				if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
				{
					return false;
				}
				Smile(ref p, y0, radius, flag_interpol);

				ch_fichier_sortie = path + nom_sortie + i + Global.FITS;

                if (!ar.writeFits32(ch_fichier_sortie, p, header))
				{
					return false;
				}
				txtOut.Text += ch_fichier + " ---> " + ch_fichier_sortie + System.Environment.NewLine;
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				// Processes pending window messages so the log line appears while the loop is
				// still running.
				Application.DoEvents();
				
			}
			txtOut.Text += " Ok. " + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();
			return true;
		}

				
		/// <summary>
		/// Processes the single file numbered nombre, not a series. The row shift is modelled as A0
		/// + A1·y + A2·y², and each row k is moved by its difference from that model at row jmax/2,
		/// so the middle row stays in place. A0 = 1, A1 = 0.01, A2 = 0.0001 and jmax = 200 give 3
		/// at row 100 and 1 at row 0, so row 0 is shifted by 2.
		/// </summary>
		public bool SmileSlant_correct(string path, string nom_entree, string nom_sortie, int nombre, FITS_2D header,
										double A0, double A1, double A2, bool flag_interpol, TextBox txtOut)
		{
			FileIO ar = new FileIO();
			Processing rl = new Processing();
			string ch_fichier; 
            int k;
			string ch_fichier_sortie;
            
			ch_fichier = path + nom_entree + nombre.ToString() + Global.FITS;

			IMAGE p;
            p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
			{
				return false;
			}
			// p.jmax / 2 is integer division done before conversion, so jmax = 201 gives y = 100.
			double y = p.jmax / 2; //point de rebroussement
			double dy = A0 + y*A1 + y*y*A2; //delta_y rebroussement

			for (k = 0; k < p.jmax; k++) //deslanter slant-smile
			{
				double yk = k;
				double deltay = A0 + yk*A1 + yk*yk*A2;
				double delta = dy - deltay;
                rl.translate_line22(ref p, k, delta, flag_interpol);
			}

			ch_fichier_sortie = path + nom_sortie + nombre.ToString() + Global.FITS;

			if (!ar.writeFits32(ch_fichier_sortie, p, header))
			{
				return false;
			}
			txtOut.Text += ch_fichier + " ---> " + ch_fichier_sortie + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();

			txtOut.Text += "OK." + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();

			return true;

		}

		/// <summary>
		/// Chains file-based steps. Slanty reads nom_entree and writes nom_sortie, measuring the
		/// slant from the column at half the width. scale2D then rescales nom_sortie in place by
		/// facteur_x and facteur_y, and with flag_circle set, appel_center3 processes that file
		/// again. The image loaded here only supplies imax, and the method returns true whenever
		/// that first load succeeds.
		/// </summary>
		public bool ScanGeometrie(string path, string nom_entree, string nom_sortie, FITS_2D header,
									double facteur_x, double facteur_y, double slant_angle, bool flag_circle, TextBox txtOut)
		{
			FileIO ar= new FileIO();
			string ch_fichier;
			int sizex, sizey;

			ch_fichier = path + nom_entree + Global.FITS;

			IMAGE p;
			p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
			{
				return false;
			}
			//correction du slant
			int center = p.imax / 2;
			if (Global.LANGUE == "FR")
			{
				txtOut.Text += "Correction du slant...\r\n";
			}
			else
			{
				txtOut.Text += "Slant correction..." + ch_fichier + "\r\n";
			}
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();

			// Interpolation is always passed as true here.
			Slanty(path, nom_entree, nom_sortie, header, center, slant_angle, true);

			sizex = 0;
			sizey = 0;
            
            scale2D(path, nom_sortie, nom_sortie, 2,  facteur_x, facteur_y, 1, ref sizex, ref sizey, ref header, txtOut);

			if (flag_circle)
			{
				Processing3 rl3 = new Processing3();
				rl3.appel_center3(path, nom_sortie, nom_sortie, ref header, txtOut);
			}
			return true;
		}

 
		/// <summary>
		/// Builds one image from a numbered series. Frame i contributes column x0 (counted from 1),
		/// or with somme set, the integer mean of columns x0 − 1, x0 and x0 + 1. That profile
		/// becomes column i − 1 of an output nombre pixels wide and taille rows high, written to
		/// path + nom_sortie + Global.FITS.
		/// </summary>
		public bool Scan2Fits(string path, string nom_entree, string nom_sortie, int nombre, FITS_2D header, int x0, bool somme, TextBox txtOut)
		{
			FileIO ar = new FileIO();
			string ch_fichier;
			int imax = 0, jmax = 0, taille = 0;

			//recherche de jmax et j_slit
			ch_fichier = path + nom_entree + "1" + Global.FITS;
			// imax, used as the row stride, and taille, the number of rows sampled, come only from
			// frame 1's header. Every frame must therefore share that width and have at least
			// taille rows. x0 must lie in 1..imax, or in 2..imax − 1 with somme.
			if (!ar.GetFitsHeaderInfo(ch_fichier, ref jmax, ref imax, ref taille, 1))
			{
				return false;
			}
			int[] prof = new int[taille];
			// points is row-major with width nombre, and frame i's row l goes to i − 1 + l·nombre.
			// With nombre = 3, the first row holds frames 1, 2, 3 and the second row starts at
			// index 3.
			int[] points = new int[nombre * taille];


			//premier profil
			IMAGE p;
			p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			int i, j, k, l;
			for(i = 1 ; i <= nombre ; i++)
			{
				// Window events, including any that set Form1.StopPgm, are handled before the flag
				// is tested; a stop returns false without writing an output.
				Application.DoEvents();
				if (Form1.StopPgm)
				{
					if (Global.LANGUE == "FR")
					{
						txtOut.Text += "Arrêt utilisateur." + System.Environment.NewLine;
					}
					else
					{
						txtOut.Text += "User stop." + System.Environment.NewLine;
					}
					txtOut.SelectionStart = txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();
					return false;
				}


				ch_fichier = path + nom_entree + i + Global.FITS;
	            
				if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
				{
					return false;
				}
				// extraction profil
                if (!somme)
                {
                	for (j = 0 ; j < taille ; j++)
                	{
                		// x0 − 1 turns the 1-based column into a 0-based index.
                		prof[j] = p.pic[j*imax + x0 - 1];
                	}
                }
                else // moyenne x0-1, x0 et x0+1
                {
                	for (k = 0 ; k < taille ; k++)
                	{
                		// Integer division truncates the mean, so 10, 11 and 11 give 10.
                		prof[k] = (p.pic[k*imax + x0 - 2] + p.pic[k*imax + x0 - 1] + p.pic[k*imax + x0])/3;
                	}
                }
                // ajout
				for (l = 0 ; l < taille ; l++)
				{
					points[i-1 + l*nombre] = prof[l];
				}
				txtOut.Text += ch_fichier + System.Environment.NewLine;
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
			}
            // p still holds the last frame, so every field other than pic, imax and jmax keeps
            // that frame's values.
            p.pic = new int[nombre * taille];
            p.imax = nombre;
            p.jmax = taille;
            points.CopyTo(p.pic, 0);

			ch_fichier = path + nom_sortie + Global.FITS;
			if (!ar.writeFits32(ch_fichier, p, header))
			{
				return false;
			}
			txtOut.Text += " -----> " + ch_fichier + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();
			txtOut.Text += " Ok. " + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();
			return true;
		}

		// Scanner tenant compte de la geometrie
		public bool Scan2Fits_quick(string path, string nom_entree, string nom_sortie, int nombre, FITS_2D header, int[] tableX, bool somme, TextBox txtOut)
		{
			// Same as Scan2Fits except that row j takes its column from tableX[j], a 0-based index
			// with no −1 applied, so the sampled column can change down the image. tableX needs at
			// least taille entries. With somme set, each tableX[k] must lie in 1..imax − 2.
			FileIO ar = new FileIO();
			string ch_fichier;
			int imax = 0, jmax = 0, taille = 0;

			//recherche de jmax et j_slit
			ch_fichier = path + nom_entree + "1" + Global.FITS;
			if (!ar.GetFitsHeaderInfo(ch_fichier, ref jmax, ref imax, ref taille, 1))
			{
				return false;
			}
			int[] prof = new int[taille];
			int[] points = new int[nombre * taille];


			//premier profil
			IMAGE p;
			p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			int i, j, k, l;
			for(i = 1 ; i <= nombre ; i++)
			{
				Application.DoEvents();
				if (Form1.StopPgm)
				{
					if (Global.LANGUE == "FR")
					{
						txtOut.Text += "Arrêt utilisateur." + System.Environment.NewLine;
					}
					else
					{
						txtOut.Text += "User stop." + System.Environment.NewLine;
					}
					txtOut.SelectionStart = txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();
					return false;
				}


				ch_fichier = path + nom_entree + i + Global.FITS;

				//Recherche infos
				if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
				{
					return false;
				}
				// extraction profil
                if (!somme)
                {
                	for (j = 0 ; j < taille ; j++)
                	{
                		prof[j] = p.pic[j*imax + tableX[j]];
                	}
                }
                else // moyenne x0-1, x0 et x0+1
                {
                	for (k = 0 ; k < taille ; k++)
                	{
                		prof[k] = (p.pic[k*imax + tableX[k] - 1] + p.pic[k*imax + tableX[k]] + p.pic[k*imax + tableX[k] + 1])/3;
                	}
                }
                // ajout
				for (l = 0 ; l < taille ; l++)
				{
					points[i-1 + l*nombre] = prof[l];
				}
				txtOut.Text += ch_fichier + System.Environment.NewLine;
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
			}
            p.pic = new int[nombre * taille];
            p.imax = nombre;
            p.jmax = taille;
            points.CopyTo(p.pic, 0);

			ch_fichier = path + nom_sortie + Global.FITS;
			if (!ar.writeFits32(ch_fichier, p, header))
			{
				return false;
			}
			txtOut.Text += " -----> " + ch_fichier + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();
			txtOut.Text += " Ok. " + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();
			return true;
		}

        /// <summary>
        /// Shifts each row i by d·tan(alpha) through translate_line, where d = i + 1 − y0 and alpha
        /// is in degrees. alpha = 1 and d = 100 give about 1.7455, and row y0 is unchanged.
        /// </summary>
        public bool Slant(ref IMAGE p, int y0, double alpha, bool flag_interpol)
        {
            int jmax, i;
            double alphar, dxy, delta_y;


            jmax = p.jmax;
            alphar = alpha * 3.141592653589793 / 180.0;		/* conversion en radians */
            for (i = 0; i < jmax; i++)
            {
                dxy = (double)(i + 1 - y0);
                delta_y = dxy * Math.Tan(alphar);
                translate_line(ref p, i, delta_y, flag_interpol);
            }

            return true;
        }


        /// <summary>
        /// Slant on a doubled horizontal grid. With a_x = 2 and a_y = 1 fixed, ax1 is 1, so the
        /// first test fails and the ax1 == 1 branch calls agran2 with target size floor(2·imax) by
        /// jmax. The shifts are then doubled, and reduc2 is called with factor 1/2 and the original
        /// imax by jmax. Returns false if any resize call fails.
        /// </summary>
        public bool Slant2(ref IMAGE p, int y0, double alpha, bool flag_interpol)
		{

			// slant avec GRANDISSEMENT
			// Rapide si petit grandissement ( x 1.1 ou moins)
			int imax, jmax, i;
			double a_x, a_y, alphar, dxy, delta_y;


			// conversion degres --> radians
			jmax = p.jmax;
			imax = p.imax;
			alphar = alpha * 3.141592653589793 / 180.0;		
			a_x = 2.0;
			a_y = 1.0;

			int ax1 = (int)Math.Min(a_x, a_y);
			int i_int = 0, j_int = 0;
	    	double x_int = Math.Floor((a_x*imax));
	    	double y_int = Math.Floor((a_y*jmax));
	    	int x_int2 = (int)(x_int);
	    	int y_int2 = (int)(y_int);
	    	if (a_x == ax1 && a_y == a_x)
	    	{
				if (!agran3(ref p, ax1, imax, jmax, x_int2, y_int2, ref i_int, ref j_int))
				{
			    	return false;
				}
			    p.imax = i_int;
			    p.jmax = j_int;
	    	}
	    	else
	    	{
	    		a_x = a_x/ax1;
	    		a_y = a_y/ax1;
	    		if (ax1 == 1)
	    		{
    				if (!agran2(ref p, a_x, a_y, imax, jmax, x_int2, y_int2, ref i_int, ref j_int))
									{
										return false;
									}
								    p.imax = i_int;
								    p.jmax = j_int;
	    		}
    			else
    			{
    				int x_int_tmp = (int)Math.Floor((a_x*imax));
    				int y_int_tmp = (int)Math.Floor((a_y*jmax));
    				if (!agran2(ref p, a_x, a_y, imax, jmax, x_int_tmp, y_int_tmp, ref i_int, ref j_int))
						{
							return false;
						}
						p.imax = i_int;
						p.jmax = j_int;

						if (!agran3(ref p, ax1, i_int, j_int, x_int2, y_int2, ref i_int, ref j_int))
						{
							return false;
						}
						p.imax = i_int;
						p.jmax = j_int;
    			}
    		}


    		// slant stretched
			for (i = 0; i < p.jmax; i++)
			{
				dxy = (double)(i + 1 - y0);
				// Multiplying by a_x keeps the shift in original-pixel units: 1.5 pixels at the
				// original width is 3 pixels on the doubled grid.
				delta_y = a_x*dxy*Math.Tan(alphar);
				translate_line(ref p, i, delta_y, flag_interpol);
			}

			a_x = 1.0/a_x;
    		a_y = 1.0;
    		i_int = 0;
    		j_int = 0;
    		// The reduc2 target is the size saved in imax and jmax before enlargement.
    		x_int2 = imax;
    		y_int2 = jmax;
    		if (!reduc2(ref p, a_x, a_y, p.imax, p.jmax, x_int2, y_int2, ref i_int, ref j_int))
			{
				return false;
			}
			return true;
			
		}


		//slant dans le sens des x
        public bool Slant(string path, string nom_entree, string nom_sortie, FITS_2D header,
						  int y0, double alpha, bool flag_interpol)
		{
			// Loads one image, applies the in-memory Slant and writes path + nom_sortie +
			// Global.FITS; returns false only when loading or writing fails.
			FileIO ar= new FileIO();
			string ch_fichier;

			ch_fichier = path + nom_entree + Global.FITS;

			IMAGE p;
			p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
			{
				return false;
			}
			Slant(ref p, y0, alpha, flag_interpol);

			ch_fichier = path + nom_sortie + Global.FITS;

			if (!ar.writeFits32(ch_fichier, p, header))
			{
				return false;
			}
			return true;
		}



		//slant dans le sens des y
        public bool Slant22(string path, string nom_entree, string nom_sortie, FITS_2D header,
						    int y0, double alpha, bool flag_interpol)
		{
			// Same as the file-based Slant, but rows are shifted by the in-memory Slant22 through
			// translate_line22.
			FileIO ar= new FileIO();
			string ch_fichier;

			ch_fichier = path + nom_entree + Global.FITS;

			IMAGE p;
			p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
			{
				return false;
			}
			Slant22(ref p, y0, alpha, flag_interpol);

			ch_fichier = path + nom_sortie + Global.FITS;

			if (!ar.writeFits32(ch_fichier, p, header))
			{
				return false;
			}
			return true;
		}

        public bool Slanty(string path, string nom_entree, string nom_sortie, FITS_2D header,
						  int x0, double alpha, bool flag_interpol)
		{
			// File-based wrapper around the in-memory Slanty; x0 is the 1-based index the offsets
			// are measured from.
			FileIO ar= new FileIO();
			string ch_fichier;

			ch_fichier = path + nom_entree + Global.FITS;

			IMAGE p;
			p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
			{
				return false;
			}
			Slanty(ref p, x0, alpha, flag_interpol);

			ch_fichier = path + nom_sortie + Global.FITS;

			if (!ar.writeFits32(ch_fichier, p, header))
			{
				return false;
			}
			return true;
		}



		/// <summary>
		/// Same offsets as the in-memory Slant, d·tan(alpha) with d = i + 1 − y0, but applied
		/// through translate_line22.
		/// </summary>
		public bool Slant22(ref IMAGE p, int y0, double alpha, bool flag_interpol)
		{
			int jmax, i;
			double alphar, dxy, delta_y;
            
			jmax = p.jmax;
			alphar = alpha * 3.141592653589793 / 180.0;		/* conversion en radians */
			for( i=0 ; i<jmax ; i++ ) 
			{
				dxy = (double) (i+1-y0);
				delta_y = dxy * Math.Tan(alphar);
				translate_line22(ref p, i, delta_y, flag_interpol);
			}
            
			return true;
		}


		//slant suivant les y
		public bool Slanty(ref IMAGE p, int x0, double alpha, bool flag_interpol)
		{
			// jmax is read after this call, so the loop count and the offsets from x0 refer to the
			// image as Mirrorxy leaves it. The second call after the loop is applied to the
			// shifted result.
			Mirrorxy(ref p);

			// normal slant
			int jmax, i;
			double alphar, dxy, delta_y;

			jmax = p.jmax;
			alphar = alpha * 3.141592653589793 / 180.0;		/* conversion en radians */
			for( i=0 ; i < jmax ; i++ ) 
			{
				dxy = (double) (i+1-x0);
				delta_y = dxy * Math.Tan(alphar);
				translate_line22(ref p, i, delta_y, flag_interpol);
			}

			Mirrorxy(ref p);

                        return true;
		}



		/// <summary>
		/// Batch Slant over files 1..nombre, with the same naming, logging and early return as
		/// Smile2.
		/// </summary>
		public bool Slant3(string path, string nom_entree, string nom_sortie, int nombre, FITS_2D header,
							int y0, double angle , bool flag_interpol, TextBox txtOut)
		{
			FileIO ar = new FileIO();
			int i;
			string ch_fichier, ch_fichier_sortie;

			for (i=1 ; i <= nombre ; i++)
			{

				ch_fichier = path + nom_entree + i + Global.FITS;

				IMAGE p;
				p.pic = null; p.date = null;
                p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;

				if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
				{
					return false;
				}
				Slant(ref p, y0, angle, flag_interpol);

				ch_fichier_sortie = path + nom_sortie + i + Global.FITS;

				if (!ar.writeFits32(ch_fichier_sortie, p, header))
				{
					return false;
				}
				txtOut.Text += ch_fichier + " ---> " + ch_fichier_sortie + System.Environment.NewLine;
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
			}
			txtOut.Text += " Ok. " + System.Environment.NewLine;
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();
			return true;

		}


		// Plus the signal is weak, the more the ratio is false
		public bool CorrectTransversalium(string path, string nom_entree, string nom_ref, string nom_sortie, FITS_2D header,
			int x1, int x2, int seuil, double coef)
		{
			// Divides each row of nom_entree by a factor taken from the same row of the reference
			// nom_ref, namely the mean of columns x1..x2 (1-based, inclusive, swapped if given in
			// reverse). Rows whose mean exceeds seuil use mean/coef, so their reference level maps
			// to coef; other rows use 1. A mean of 2000 with coef 1000 gives divisor 2, and pixel
			// 3001 becomes (int)(1500.5 + 0.5) = 1501.
			FileIO ar = new FileIO();
			string ch_fichier;			

			ch_fichier = path + nom_ref + Global.FITS;

			IMAGE p;
			p.pic = null; p.date = null;
            p.imax = 0; p.jmax = 0; p.jd = 0.0; p.exposure = 0.0; p.sh = 4095; p.sb = 0;
			if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
			{
				return false;
			}
			// Only the reference row count is kept for comparison with the input; the column range
			// is checked against the reference width, and widths are not compared.
			int jmax = p.jmax;

			// check and reorder x1, x2
			int hjkl;
			if (x1 > x2)
			{
				hjkl = x1;
				x1 = x2;
				x2 = hjkl;
			}
			
			if ((x1 < 1) || (x1 > p.imax) || (x2 < 1) || (x2> p.imax))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Coordonnées X incorrectes.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("Unvalid X-coordinates.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}


			double[] moy = new double[p.jmax];
			// Number of columns averaged; x1 = 10 and x2 = 14 give 5.
			double dx = x2-x1+1; // Pour moyenner sur x1, x2


		
			// Fixed at 0, so the ratio branch runs; the other branch subtracts the row mean
			// instead of dividing.
			int methode = 0; // STRONG signal
			if (methode == 0) // STRONG signal
			{
			
				for (int j = 0 ; j < p.jmax ; j++)
				{
					int index_0 = j * p.imax;
					double somme = 0.0;
					for (int i = x1 - 1 ; i < x2 ; i++)
					{
						somme = somme + p.pic[index_0 + i] ;
					}
			
					if ((somme/dx) > seuil)
					{
						moy[j] = somme/dx/coef;
					}
					else
					{
						moy[j] = 1.0;
					}
				}

				ch_fichier = path + nom_entree + Global.FITS;

				// Loading into the same p replaces the reference, and moy already holds all that
				// is needed from it.
				if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
				{
					return false;
				}
				if (jmax != p.jmax)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Taille des images incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show("Unvalid images size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
				for (int j = 0 ; j < p.jmax ; j++)
				{
					int index_0 = j * p.imax;
					for (int i = 0 ; i < p.imax ; i++)
					{
						// Rows with moy = 1 keep their non-negative pixels unchanged, since adding
						// 0.5 and truncating gives back the same integer.
						p.pic[index_0 + i] = (int)((p.pic[index_0 + i]/moy[j] + 0.5));
					}
			
				}
			}
			else // WEAK signal
			{
				for (int j = 0 ; j < p.jmax ; j++)
				{
					int index_0 = j * p.imax;
					double somme = 0.0;
					for (int i = x1 - 1 ; i < x2 ; i++)
					{
						somme = somme + p.pic[index_0 + i] ;
					}			
					moy[j] = somme/dx;
				}

				ch_fichier = path + nom_entree + Global.FITS;

				if (!ar.LoadImage(ch_fichier, ref p, ref header_tmp))
				{
					return false;
				}
				if (jmax != p.jmax)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Taille des images incompatible.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show("Unvalid images size.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
				for (int j = 0 ; j < p.jmax ; j++)
				{
					int index_0 = j * p.imax;
					for (int i = 0 ; i < p.imax ; i++)
					{
						// The int cast truncates the difference toward zero.
						p.pic[index_0 + i] = (int)((p.pic[index_0 + i] - moy[j]));
					}			
				}
			}

			ch_fichier = path + nom_sortie + Global.FITS;

			if (!ar.writeFits32(ch_fichier, p, header))
			{
				return false;
			}
			return true;
		}

	}
}
