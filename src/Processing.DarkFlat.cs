/*
 * Builds master calibration frames for a spectrograph from numbered FITS series, where a prefix
 * plus 1..N plus Global.FITS names each frame. Each method first reads only the header of frame 1
 * to size a frames-by-pixels buffer. It then loads a dark and/or offset reference, subtracts it
 * from every frame, and scales each frame by a level taken with hmedian. The frames are combined
 * pixel by pixel, by hmedian or by a sum, and written with writeFits32. A single IMAGE struct is
 * reused for every FileIO load, so any pixels or exposure that must survive are copied out before
 * the next load. Progress goes to the TextBox, with Application.DoEvents keeping the window
 * responsive, and exceptions are shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
{


	partial class Processing
	{
		#region ComputeDark
        /// <summary>
        /// Computing of spectrograph's dark
        /// </summary>
        /// <param name="nom_in1">prefixe of dark's images</param>
        /// <param name="nom_in2">Last image</param>
        /// <param name="nom_out">name of dark output file</param>
        /// <param name="nombre">number of image's to compute</param>
        /// <param name="param">config parameters</param>
        /// <param name="header">FITS header</param>
        /// <param name="flag_crop">true : crop output</param>
        /// <param name="txtOut">textbox of main window</param>
        /// <returns>true if ok,else false</returns>
        public bool ComputeDark(string nom_in1, string nom_in2, string nom_out, int nombre, PARAM param, ref FITS_2D header, bool flag_crop, TextBox txtOut)
		{
			try 
			{
                FileIO fileio = new FileIO();
				string nom_img;

				if (Global.LANGUE=="FR") 				
					txtOut.Text = txtOut.Text + "Calcul d'une image de dark... \r\n";
				else
					txtOut.Text = txtOut.Text + "Compute dark image... \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

				// The struct is fully initialised because C# requires a local to be definitely
				// assigned before it is passed by ref to readFitsHeader and LoadImage.
				IMAGE img;
				img.pic = null;
				img.date = null;
				img.imax = img.jmax = 0;
				img.jd = img.exposure = 0;
				img.sh = 4095;
				img.sb = 0;

                //read header information
				nom_img = nom_in1 + "1" + Global.FITS;
				// Only the header of frame 1 is read here, to learn imax and jmax for sizing pic;
				// its pixels are not used.
				if (!fileio.readFitsHeader(nom_img, ref img))
					return false;
				int[,] pic;
				// Each row of pic holds one whole frame; with flag_crop the row length uses
				// param.wide_y rows instead of jmax.
				if (flag_crop)
					pic = new int[nombre,img.imax*param.wide_y];
				else
					pic = new int[nombre,img.imax*img.jmax];


				// nom_in2 is the reference frame that is subtracted from every frame of the
				// series.
				nom_img = nom_in2 + Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;

				// Copied out because every later LoadImage on img replaces img.pic.
				int[] lastframe = new int[img.pic.Length];
				img.pic.CopyTo(lastframe,0);

				int [] medians = new int[nombre];

				// Frames are numbered from 1: with prefix "dark" and nombre 3, the files read are
				// dark1, dark2 and dark3.
				for (int k=1;k<=nombre;k++)
				{
					nom_img = nom_in1+k.ToString()+Global.FITS;
					txtOut.Text = txtOut.Text+"Chargement de l'image "+nom_img+"\r\n";
					txtOut.SelectionStart = txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();

                    if (!fileio.LoadImage(nom_img, ref img, ref header))
						return false;

					// If nom_in2 names frame nombre of the same series, that frame's difference is
					// all zeros.
					for (int i=0;i<img.pic.Length;i++)
                        img.pic[i] = img.pic[i] - lastframe[i];

					// hmedian gets a copy, so whatever it does to its ref argument leaves img.pic
					// intact for storing in pic.
					int[] matrice = new int[img.pic.Length];
					img.pic.CopyTo(matrice,0);
					medians[k-1] = hmedian(ref matrice);
					for (int i=0;i<img.pic.Length;i++)
						pic[k-1,i] = img.pic[i];
				}

				txtOut.Text = txtOut.Text+"Traitement... \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

				for( int k=0;k<nombre;k++)
				{
					// Additive levelling: each frame is shifted so its level matches the last
					// frame's. For example, medians 90 and 100 give delta = 10, which is added to
					// every pixel of that frame.
					int delta = medians[nombre-1] - medians[k];
					for (int i=0;i< img.pic.Length;i++)
						pic[k,i] = pic[k,i] + delta;
				}

				// s_tab is reused for every pixel and holds that pixel's value from each frame;
				// hmedian of it becomes the output pixel.
				int[] s_tab = new int[nombre];
				for (int i=0;i<img.pic.Length;i++) 
				{
					for( int k=0;k<nombre;k++)
						s_tab[k] = pic[k,i];
					img.pic[i]  = hmedian(ref s_tab);
				}

				// The cast truncates toward zero: 101 * 0.95 = 95.95 becomes 95.
				for (int i=0;i<img.pic.Length;i++) 
					img.pic[i] = (int) (img.pic[i] *  param.coef_dark);

//fichier de sortie.
				nom_img = nom_out+Global.FITS;
				txtOut.Text = txtOut.Text+"Sauvegarde de l'image "+nom_img+"\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
                // img keeps the size and header of the last frame loaded in the loop.
                if (!fileio.writeFits32(nom_img, img, header))
					return false;
				txtOut.Text=txtOut.Text+"Ok. \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
				
			}
            catch(Exception exc)
            {
                // Any exception from loading, computing or writing ends here and is shown in a
                // message box.
                MessageBox.Show(((((("Erreur : ") + exc)))));
            }
			return true;
		}
		#endregion


		#region ComputeThorium
		/// <summary>
		/// Builds a thorium image by subtracting an exposure-scaled dark plus an offset from each
		/// frame and summing the frames.
		/// </summary>
		public bool ComputeThorium(string nom_in, string nom_dark, string nom_offset, string nom_out, int nombre, 
			ref FITS_2D header, TextBox txtOut)
		{
			try 
			{
				
				txtOut.Text = txtOut.Text + "Calcul de l'image thorium...\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

                FileIO fileio = new FileIO();
				string nom_img;
				IMAGE img;
				img.pic = null;
				img.date = null;
				img.imax = img.jmax = 0;
				img.jd =img.exposure=0;
				img.sh = 32767;
				img.sb = 0;
                //read header information
				nom_img = nom_in+"1"+Global.FITS;
				if (!fileio.readFitsHeader(nom_img, ref img))
					return false;

				// A zero exposure only warns and processing goes on; k below then falls back to 1
				// if the dark's exposure is also zero.
				if (img.exposure==0) 
				{
					if (Global.LANGUE == "FR") 
						MessageBox.Show("Le temps de pose des images est nul\rou entête FITS non conforme (mot clef EXPTIME absent)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					else
						MessageBox.Show("The images exposure time is null\ror FITS header not valid (EXPTIME key not found)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);

				}
				// The exposure of frame 1 stands for the whole series and is saved before img is
				// reloaded with the dark.
				double exposure_image = img.exposure;
				int[,] pic = new int[nombre,img.imax*img.jmax];

				nom_img = nom_dark+Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;

				if (img.exposure==0) 
				{
					if (Global.LANGUE == "FR") 
						MessageBox.Show("Le temps de pose de l'image DARK est nul\rou entête FITS non conforme (mot clef EXPTIME absent)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					else
						MessageBox.Show("The exposure time of DARK image is null\ror FITS header not valid (EXPTIME key not found)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);

				}
				double exposure_dark = img.exposure;

				int[] lastframe = new int[img.pic.Length];
				img.pic.CopyTo(lastframe,0);

				nom_img = nom_offset+Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;
				double k = 1;
				// k rescales the dark to the frames' exposure: frames of 30 s with a 60 s dark
				// give k = 0.5. A dark with zero exposure is used unscaled.
				if (exposure_dark!=0) k=exposure_image/exposure_dark;
				for (int i=0;i<img.pic.Length;i++)
					lastframe[i] = (int) (lastframe[i] * k) + img.pic[i];

				for (int num=1;num<=nombre;num++)
				{
					nom_img = nom_in+num.ToString()+Global.FITS;
                    if (!fileio.LoadImage(nom_img, ref img, ref header))
						return false;
					for (int i=0;i<img.pic.Length;i++)
						img.pic[i] = img.pic[i]-lastframe[i];
					for (int i=0;i<img.pic.Length;i++)
						pic[num-1,i] = img.pic[i];

				}

				// The frames are summed, not combined by hmedian, so output levels grow with
				// nombre.
				for (int i=0;i<img.pic.Length;i++)
				{
					int s = 0;
					for (int num=0;num<nombre;num++)
						s = s + pic[num,i];
					img.pic[i] = s;
				}

				nom_img = nom_out+Global.FITS;
				txtOut.Text = txtOut.Text+"Ecriture de l'image "+nom_img+"\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

                if (!fileio.writeFits32(nom_img, img, header))
					return false;
				txtOut.Text=txtOut.Text+"Ok \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
			}
            catch(Exception exc)
            {
                MessageBox.Show(((((("Erreur : ") + exc)))));
                return false;
            }
			return true;
		}
		#endregion

		#region ComputeFlat
		/// <summary>
		/// Flat field: dark is exposure-scaled and added to offset, frames are levelled by the
		/// ratio of hmedian results, and the frames are combined by hmedian. An empty dark or
		/// offset name stands for a zero frame.
		/// </summary>
		public bool ComputeFlat(string nom_in, string nom_dark, string nom_offset, string nom_out, int nombre, 
			ref FITS_2D header, TextBox txtOut)
		{
			try 
			{
				txtOut.Text = txtOut.Text + "Calcul du flat-field...\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

                FileIO fileio = new FileIO();
				string nom_img;
				IMAGE img;
				img.pic = null;
				img.date = null;
				img.imax = img.jmax = 0;
				img.jd = img.exposure = 0;
                img.sh = 32767;
				img.sb = 0;
                //read header information
				nom_img = nom_in+"1"+Global.FITS;
				if (!fileio.readFitsHeader(nom_img, ref img))
					return false;

				double exposure_image = img.exposure;
				int[,] pic = new int[nombre,img.imax*img.jmax];

				nom_img = nom_dark+Global.FITS;
				// An empty dark or offset name (Master tab, field left empty) is no correction.
				if (nom_dark == "") img.pic = new int[img.imax*img.jmax];
                else if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;

				// The exposure check only applies when a dark file was really loaded.
				if (nom_dark != "" && img.exposure==0) 
				{
					if (Global.LANGUE == "FR") 
						MessageBox.Show("Le temps de pose de l'image DARK est nul\rou entête FITS non conforme (mot clef EXPTIME absent)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					else
						MessageBox.Show("The exposure time of DARK image is null\ror FITS header not valid (EXPTIME key not found)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				// With no dark file, img still holds frame 1's header exposure, so exposure_dark
				// equals exposure_image. Since the dark array is all zeros, k has no effect either
				// way.
				double exposure_dark = img.exposure;
				int[] lastframe = new int[img.pic.Length];
				img.pic.CopyTo(lastframe,0);

				nom_img = nom_offset+Global.FITS;
				// When nom_offset is empty, the zero offset takes its length from the dark, or
				// from the zero array of the header's size.
				if (nom_offset == "") img.pic = new int[img.pic.Length];
                else if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;
				double k = 1;
				if (exposure_dark!=0) k=exposure_image/exposure_dark;
				for (int i=0;i<img.pic.Length;i++)
					lastframe[i] = (int) (lastframe[i] * k) + img.pic[i];

				int[]medians = new int[nombre];

				for (int num=1;num<=nombre;num++)
				{
					nom_img = nom_in+num.ToString()+Global.FITS;
                    if (!fileio.LoadImage(nom_img, ref img, ref header))
						return false;
					for (int i=0;i<img.pic.Length;i++)
						img.pic[i] = img.pic[i]-lastframe[i];
					int[] matrice = new int[img.pic.Length];
					img.pic.CopyTo(matrice,0);
					medians[num-1] = hmedian(ref matrice);
					for (int i=0;i<img.pic.Length;i++)
						pic[num-1,i] = img.pic[i];
				}

				for (int num=0;num<nombre;num++)
				{
					// Multiplicative levelling against the last frame: medians 2000 (last) and
					// 1600 give k1 = 1.25, so a pixel of 1000 becomes 1250.
					double k1 = (double) medians[nombre-1] / (double) medians[num];
					for (int i=0;i<img.pic.Length;i++)
						pic[num,i] = (int) (pic[num,i] * k1);
				}

				int[] s_tab = new int[nombre];
				for (int i=0;i<img.pic.Length;i++)
				{
					for (int num=0;num<nombre;num++)
						s_tab[num] = pic[num,i];
					img.pic[i] = hmedian(ref s_tab);
				}


				nom_img = nom_out+Global.FITS;
				txtOut.Text = txtOut.Text+"Ecriture de l'image "+nom_img+"\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

                if (!fileio.writeFits32(nom_img, img, header))
					return false;
				txtOut.Text=txtOut.Text+"Ok. \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
			
				// This method returns from inside the try; its catch returns false.
				return true;
			}
            catch(Exception exc)
            {
                MessageBox.Show(((((("Erreur : ") + exc)))));
                return false;
            }
		}
		#endregion	

		#region ComputeFlat_2
		/// <summary>
		/// Variant flat whose per-frame level is hmedian of a 3x3 window around the brightest pixel
		/// found in frame 1. The dark is added to the offset without exposure scaling, and frames
		/// can be cropped to a band of rows.
		/// </summary>
		public bool ComputeFlat_2(string nom_in, string nom_dark, string nom_offset,string nom_out, int nombre, PARAM param,
            ref FITS_2D header, bool flag_crop, TextBox txtOut)
		{
			try 
			{
				int i;
				string nom_img;


				FileIO fileio = new FileIO();
				txtOut.Text = txtOut.Text+"Calcul d'une image flat-field... \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

				IMAGE img;
				img.pic = null;
				img.date = null;
				img.imax = img.jmax = 0;
				img.jd =img.exposure=0;
				img.sh = 4095;
				img.sb = 0;

                //read header information
				nom_img = nom_in+"1"+Global.FITS;
				if (!fileio.readFitsHeader(nom_img, ref img))
					return false;

				int[,] pic;
				if (flag_crop)
					pic = new int[nombre,img.imax*param.wide_y];
				else
					pic = new int[nombre,img.imax*img.jmax];

				// Unlike ComputeFlat, the dark is used at full value with no exposure ratio.
				nom_img = nom_dark+Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;

				int[] lastframe = new int[img.pic.Length];
				img.pic.CopyTo(lastframe,0);

				nom_img = nom_offset+Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;
				for (i=0;i<img.pic.Length;i++)
					lastframe[i] = lastframe[i] + img.pic[i];

				int [] medians = new int[nombre];
				// ind holds the column of the brightest pixel; it is set once from frame 1 and
				// reused for every frame.
				int ind = 0;

				for (int num=1;num<=nombre;num++)
				{
					nom_img = nom_in+num.ToString()+Global.FITS;
					txtOut.Text = txtOut.Text+"Chargement de l'image "+nom_img+"\r\n";
					txtOut.SelectionStart = txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();

                    if (!fileio.LoadImage(nom_img, ref img, ref header))
						return false;
					// The crop keeps all columns 1..imax and wide_y rows starting at pos_y -
					// wide_y/2. For example, pos_y = 100 and wide_y = 20 give rows 90..109.
					if (flag_crop)
					{
						int k1 = 1;
						int k2 = img.imax;
						int k3 = param.pos_y - param.wide_y / 2;
						int k4 = k3 + param.wide_y-1;
						if (!Crop(ref img,k1,k3,k2,k4))
							return false;
					}
					for (i=0;i<img.pic.Length;i++)
						img.pic[i] = img.pic[i]-lastframe[i];
					// Nine slots hold the 3x3 window read below.
					int[] matrice = new int[9];
					//détection du pixel max dans 3 lignes parallèles au collimateur
					if (num==1)
					{
						// After a crop, the middle three rows of the band (wide_y/2 - 1 ..
						// wide_y/2 + 1) play the role of rows pos_y - 1 .. pos_y + 1 of the full
						// frame.
						if (flag_crop)
						{
							// The comparison is strict, so the first column reaching the maximum
							// wins a tie. If no pixel exceeds -10000, ind stays 0.
							int max = -10000;
							for (int y=param.wide_y/2-1;y<=param.wide_y/2+1;y++)
								for (int x=0;x<img.imax;x++)
									if (img.pic[x+y*img.imax]>max)
									{
										max = img.pic[x+y*img.imax];
										ind = x;
									}
						}	
						else
						{
							int max = -10000;
							for (int y=param.pos_y-1;y<=param.pos_y+1;y++)
								for (int x=0;x<img.imax;x++)
									if (img.pic[x+y*img.imax]>max)
									{
										max = img.pic[x+y*img.imax];
										ind = x;
									}
						}
					}
					// k walks the nine window cells row by row: x = ind - 1 .. ind + 1 on each of
					// the three rows.
					int k = 0;
					if (flag_crop)
					{
						for (int y=param.wide_y/2-1;y<=param.wide_y/2+1;y++)
							for (int x=ind-1;x<=ind+1;x++)
							{
								matrice[k] = img.pic[x+y*img.imax];
								k++;
							}
					}
					else
					{
						for (int y=param.pos_y-1;y<=param.pos_y+1;y++)
							for (int x=ind-1;x<=ind+1;x++)
							{
								matrice[k] = img.pic[x+y*img.imax];
								k++;
							}
					}
					medians[num-1] = hmedian(ref matrice);
					for (i=0;i<img.pic.Length;i++)
						pic[num-1,i] = img.pic[i];
				}

				txtOut.Text = txtOut.Text+"Traitement... \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();


				for( int num=0;num<nombre;num++)
				{
					// Each frame is scaled so its window level matches that of the last frame, as
					// in ComputeFlat.
					double k1 = (double) medians[nombre-1] / (double) medians[num];
					for (i=0;i< img.pic.Length;i++)
						pic[num,i] = (int)(pic[num,i] * k1);
				}

				int[] s_tab = new int[nombre];
				for (i=0;i<img.pic.Length;i++) 
				{
					for( int num=0;num<nombre;num++)
						s_tab[num] = pic[num,i];
					img.pic[i] = hmedian(ref s_tab);
				}

				nom_img = nom_out+Global.FITS;
				txtOut.Text = txtOut.Text+"Sauvegarde de l'image "+nom_img+"\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
                if (!fileio.writeFits32(nom_img, img, header))
					return false;

				txtOut.Text=txtOut.Text+"Ok \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

			}
            catch(Exception exc)
            {
                MessageBox.Show(((((("Erreur : ") + exc)))));
            }
			return true;
		}
		#endregion	

		#region ComputeFlatHF
		/// <summary>
		/// PRNU map: subtracts a per-frame exposure-scaled dark and the offset, then levels frames
		/// to four times the mean central level and combines them by hmedian. The result is divided
		/// by a Gaussian-smoothed copy of itself and multiplied by the last frame's central level,
		/// which leaves the pixel-to-pixel variation.
		/// </summary>
		public bool ComputeFlatHF(string nom_in, string nom_dark, string nom_offset, string nom_out, int nombre, 
			ref FITS_2D header, TextBox txtOut)
		{
			try 
			{
				txtOut.Text = txtOut.Text + "Calcul de l'image PRNU...\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

                FileIO fileio = new FileIO();
				string nom_img;
				IMAGE img;
				img.pic = null;
				img.date = null;
				img.imax = img.jmax = 0;
				img.jd =img.exposure=0;
				img.sh = 0;
				img.sb = 0;

                //read header information
				nom_img = nom_in+"1"+Global.FITS;
				if (!fileio.readFitsHeader(nom_img, ref img))
					return false;

				int[,] pic = new int[nombre,img.imax*img.jmax];

				nom_img = nom_dark+Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;

				if (img.exposure==0) 
				{
					if (Global.LANGUE == "FR") 
						MessageBox.Show("Le temps de pose de l'image "+nom_img+" est nul\rou entête FITS non conforme (mot clef EXPTIME absent)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					else
						MessageBox.Show("The exposure time of image "+nom_img+" is null\ror FITS header not valid (EXPTIME key not found)",
							Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					// Unlike the other methods, a zero exposure here stops processing.
					return false;
				}
				double exposure_dark = img.exposure;
				int[] lastframe = new int[img.pic.Length];
				img.pic.CopyTo(lastframe,0);

				nom_img = nom_offset+Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;
				int[] lastframe_offset = new int[img.pic.Length];
				img.pic.CopyTo(lastframe_offset,0);
				int[] medians = new int[nombre];

				for (int num=1;num<=nombre;num++)
				{
					nom_img = nom_in+num.ToString()+Global.FITS;
					txtOut.Text = txtOut.Text+"Chargement de l'image "+nom_img+"\r\n";
					txtOut.SelectionStart = txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();

                    if (!fileio.LoadImage(nom_img, ref img, ref header))
						return false;
					if (img.exposure==0) 
					{
						if (Global.LANGUE == "FR") 
							MessageBox.Show("Le temps de pose de l'image "+nom_img+" est nul\rou entête FITS non conforme (mot clef EXPTIME absent)",
								Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						else
							MessageBox.Show("The exposure time of image "+nom_img+" is null\ror FITS header not valid (EXPTIME key not found)",
								Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					double exposure_image = img.exposure;
					double k = 1;
					// k is computed per frame, so frames with different exposures each get their
					// own dark scaling.
					if (exposure_dark!=0) k=exposure_image/exposure_dark;
					if (Global.LANGUE == "FR")
						txtOut.Text = txtOut.Text+"Coefficient du dark = "+k.ToString("0.0000")+"\r\n";
					else
						txtOut.Text = txtOut.Text+"Dark coefficient = "+k.ToString("0.0000")+"\r\n";
					txtOut.SelectionStart = txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();

					for (int i=0;i<img.pic.Length;i++)
						img.pic[i] = img.pic[i]- (int) (lastframe[i] * k) - lastframe_offset[i];
					
					int x0 = img.imax/ 2;
					int y0 = img.jmax/ 2;

					//détermination des limites
					int x1 = x0 - (int) (0.1 *img.imax);
					int x2 = x0 + (int) (0.1 *img.imax);
					int y1 = y0 - (int) (0.07 *img.jmax);
					int y2 = y0 + (int) (0.07 *img.jmax);

					int dim =0;
					for (int w=x1;w<x2;w++)
						for (int h=y1;h<y2;h++) dim++;
					int [] matrice = new int[dim];

					int ind = 0;
					for (int w=x1;w<x2-1;w++)
						for (int h=y1;h<y2-1;h++)
						{
							matrice[ind] = img.pic[w+h*img.imax];
							ind++;
						}
					medians[num-1] = hmedian(ref matrice);
					for (int i=0;i<img.pic.Length;i++)
						pic[num-1,i] = img.pic[i];
				}

				txtOut.Text = txtOut.Text+"Traitement... \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

				double s = 0;
				for( int k=0;k<nombre;k++)
					s = s+medians[k];
				// s1 is four times the mean central level. Medians 1000, 1200 and 1400 give s1 =
				// 4800, so the first frame is scaled by 4.8.
				double s1 = 4 *  s / nombre;
				for( int k=0;k<nombre;k++)
				{
					double k1 = s1 / medians[k];
					for (int i=0;i< img.pic.Length;i++)
						pic[k,i] = (int)(pic[k,i] * k1);
				}

				int[] s_tab = new int[nombre];
				for (int i=0;i<img.pic.Length;i++) 
				{
					for( int k=0;k<nombre;k++)
						s_tab[k] = pic[k,i];
					img.pic[i] = hmedian(ref s_tab);
				}

				// res keeps the unsmoothed combination, because gauss_filter works on img in
				// place.
				int[] res = new int[img.pic.Length];
				img.pic.CopyTo(res,0);
				if (!gauss_filter(ref img,7))
					return false;
				// Each output pixel is p * res / smoothed. With p = 1000, res = 5000 and smoothed
				// = 4800 the result is trunc(1041.67) = 1041. Pixels whose smoothed value is 0
				// stay 0.
				double p = medians[nombre-1];
				for( int i=0;i<img.pic.Length;i++) 
				{
					if (img.pic[i]!=0)
						img.pic[i] = ((int) (p * ((double) res[i]/ (double) img.pic[i])));
				}

				nom_img = nom_out+Global.FITS;
				txtOut.Text = txtOut.Text+"Ecriture de l'image "+nom_img+"\r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

                if (!fileio.writeFits32(nom_img, img, header))
					return false;
				txtOut.Text=txtOut.Text+"Ok. \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();
			}
            catch(Exception exc)
            {
                MessageBox.Show(((((("Erreur : ") + exc)))));
            }
			return true;
		}
		#endregion	

		#region ComputeCosme
		/// <summary>
		/// Lists dark-frame pixels beyond a threshold as "P X Y" lines in nom_cosme.lst.
		/// </summary>
		public bool ComputeCosme(string nom_dark,string nom_cosme, int seuil, ref FITS_2D header, TextBox txtOut)
		{
			try 
			{
                FileIO fileio = new FileIO();
				string nom_img,nom_fichier;
				IMAGE img;
				img.pic = null;
				img.date = null;
				img.imax = img.jmax = 0;
				img.jd =img.exposure=0;
				img.sh = 4095;
				img.sb = 0;

                //read header information
				nom_img = nom_dark+Global.FITS;
                if (!fileio.LoadImage(nom_img, ref img, ref header))
					return false;

				nom_fichier = nom_cosme+".lst";

				// StreamWriter creates the list file, or overwrites an existing one.
				StreamWriter file = new StreamWriter(nom_fichier);
				int nb = 0;
				// The sign of seuil picks the test: seuil = 50 flags pixels above 50, while seuil
				// = -50 flags pixels below 50.
				if (seuil >=0)
				{
					for (int y=0;y<img.jmax && nb<=60000;y++)
						for (int x=0;x<img.imax;x++)
						{
							int i = x+y*img.imax;
							if (img.pic[i]>seuil)
							{
								// Written coordinates are 1-based, so pixel (0,0) is listed as "P
								// 1 1".
								int X = x+1;
								int Y = y+1;
								string ligne = "P "+X.ToString()+" "+Y.ToString();
								file.WriteLine(ligne);
								nb++;
								// The break leaves only the row loop, and the outer test nb <=
								// 60000 then stops the scan. At most 60001 lines are written, and
								// nb reports that count.
								if (nb > 60000)
								{
									break;
								}
							}
						}
				}
				else
				{
					for (int y=0;y<img.jmax && nb<=60000;y++)
						for (int x=0;x<img.imax;x++)
						{
							int i = x+y*img.imax;
							if (img.pic[i]<(-seuil))
							{
								int X = x+1;
								int Y = y+1;
								string ligne = "P "+X.ToString()+" "+Y.ToString();
								file.WriteLine(ligne);
								nb++;
								if (nb > 60000)
								{
									break;
								}
							}
						}
				}
				// Flush and Close must run before the file is read elsewhere, so that every line
				// is on disk.
				file.Flush();  
				file.Close();
				
				if (Global.LANGUE=="FR")
				{
					txtOut.Text = txtOut.Text + "Nombre de points chauds trouvés : "+nb.ToString()+"\r\n";
					txtOut.Text = txtOut.Text + "Ecriture du fichier "+nom_fichier+"\r\n";
				}
				else
				{
					txtOut.Text = txtOut.Text + "Number of hot pixels find : "+nb.ToString()+"\r\n";
					txtOut.Text = txtOut.Text + "Writre file "+nom_fichier+"\r\n";
				}
				txtOut.Text=txtOut.Text+"Ok. \r\n";
				txtOut.SelectionStart = txtOut.TextLength;
				txtOut.ScrollToCaret();
				Application.DoEvents();

			}
            catch(Exception exc)
            {
                MessageBox.Show(((((("Erreur : ") + exc)))));
            }
			return true;
		}
		#endregion	

		#region ComputeFlat_LISA
		/// <summary>
		/// LISA flat: the median-combined flat of ComputeFlat (dark and offset removed). With
		/// gain, its spatial profile along the slit is then divided out over the whole frame
		/// (rectify_flat), following the spectrum tilted by tilt degrees about the middle
		/// column.
		/// </summary>
		public bool ComputeFlat_LISA(string nom_in, string nom_dark, string nom_offset, string nom_out, int nombre,
			ref FITS_2D header, double tilt, bool gain, TextBox txtOut)
		{
			// ComputeFlat writes the flat to nom_out; without gain that file is the final result.
			if (!ComputeFlat(nom_in, nom_dark, nom_offset, nom_out, nombre, ref header, txtOut))
				return false;
			if (!gain)
				return true;

			FileIO fileio = new FileIO();
			IMAGE img;
			img.pic = null; img.date = null; img.imax = img.jmax = 0;
			img.jd = img.exposure = 0; img.sh = 32767; img.sb = 0;
			string nom_img = nom_out + Global.FITS;
			// The flat just written is read back. header is replaced by that file's header, which
			// is reused for the rewrite below.
			if (!fileio.LoadImage(nom_img, ref img, ref header))
				return false;
			if (Global.LANGUE == "FR")
				txtOut.Text = txtOut.Text + "Correction du profil spatial...\r\n";
			else
				txtOut.Text = txtOut.Text + "Spatial profile correction...\r\n";
			txtOut.SelectionStart = txtOut.TextLength;
			txtOut.ScrollToCaret();
			Application.DoEvents();
			// The whole frame is passed, from column 1..imax and row 1..jmax, with the middle
			// column imax/2 as the tilt pivot.
			if (!rectify_flat(ref img, img.imax / 2, tilt, 1, img.imax, 1, img.jmax))
				return false;
			// The rectified flat overwrites the same file ComputeFlat produced, and writeFits32's
			// result becomes this method's result.
			return fileio.writeFits32(nom_img, img, header);
		}
		#endregion

	}
}
