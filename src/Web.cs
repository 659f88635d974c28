/*
 * Fetches an object's coordinates, spectral type and V magnitude from the SIMBAD script service,
 * and runs batch jobs over the spectra in the W:\Miles2 folder. GetRaDec and GetRaDec2 save the
 * reply as simbad.xml in the given folder and then walk it with an XmlTextReader. The two differ
 * only in that GetRaDec shows an error box when it fails. The MilesDataBase methods are meant to
 * run in order, each reading the files the previous one writes: the first filters the index and
 * writes K_ files, the second trims and normalises those into M_ files, and the third runs
 * interstellar extinction on the M_ files that exist. Progress goes to the given TextBox, and any
 * exception ends the batch with a message box.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Xml;



namespace dalsavan
{
	class Web
	{
		// *************************************
		//  Retourne l'AR et la DEC d'un objet
		// *************************************
		public bool GetRaDec(string path, string name_star, 
							 ref String heure, ref String minute, ref String seconde, 
							 ref String deg, ref String min, ref String sec, ref String type, ref String magnitude)
		{
			XmlTextReader reader = null;
			// Starts true and becomes false only in the catch, so the method reports failure only
			// when an exception was thrown, such as a failed download or a cell with fewer than
			// three parts.
			bool	MyRetour=true;

			try
			{
				// Plain concatenation, so path must end with a directory separator. Each call
				// overwrites the previous simbad.xml.
				String WebFile = path + "simbad.xml";

				// on vire les caracteres "+" => "%2B" et les "[" => "%5B" et "]"=> "%5D"
				name_star = name_star.Replace("+", "%2B");
				name_star = name_star.Replace("[", "%5B");
				name_star = name_star.Replace("]", "%5D");

				// The query string carries a SIMBAD script asking for a VOTable with RA, DEC, SP
				// and FLUX(V) columns for the single object whose name is inserted between the
				// open and close commands. The %0D%0A sequences separate script lines.
				WebClient MyWeb = new WebClient();

				// location of web page
				String url = "http://simbad.u-strasbg.fr/simbad/sim-script?submit=submit+script&script=output+script%3Doff%0D%0Aoutput+console%3Doff%0D%0Avotable+vot1+{RA%20DEC%20SP%20FLUX(V)}%0D%0Avotable+open+vot1%0D%0A" + name_star + "%0D%0Avotable+close%0D%0A%0D%0A";

				// download page to XML fileName
				MyWeb.DownloadFile(url, WebFile);

				// open xml file in reader and read
				reader = new XmlTextReader(WebFile);
				// With no resolver, the reader does not fetch any external DTD or entity that the
				// reply refers to.
				reader.XmlResolver = null;

				string[] parts;
				string s;
				char[] charSeparators = new char[] {' '};
				// Parse the file.
				int	Index=0;
				// Each TD start tag increments Index, so a text node belongs to the latest cell:
				// cell 1 is RA, 2 is DEC, 3 the spectral type and 4 the V flux, matching the
				// script's column order. Text before the first TD or after the fourth is ignored.
				while (reader.Read()) 
				{
					switch (reader.NodeType) 
					{
						case XmlNodeType.Element:
							if (reader.Name == "TD")
							{
								Index++;
							}
							break;
						case XmlNodeType.Text:
							if (Index==1)
							{
								s = reader.Value;
								// RA arrives as space-separated hours, minutes and seconds, e.g.
								// "05 55 10.31" gives "05", "55", "10.31". RemoveEmptyEntries
								// absorbs repeated spaces. Fewer than three parts throws, and the
								// method returns false.
								parts = s.Split(charSeparators,System.StringSplitOptions.RemoveEmptyEntries);
								heure   = parts[0];
								minute  = parts[1];
								seconde = parts[2];
							}
							else if (Index==2)
							{
								s = reader.Value;
								// DEC is split the same way into degrees, arcminutes and
								// arcseconds, e.g. "+07 24 25.4"; the sign stays on the degrees
								// string.
								parts = s.Split(charSeparators,System.StringSplitOptions.RemoveEmptyEntries);
								deg = parts[0];
								min = parts[1];
								sec = parts[2];
							}
							else if (Index==3)
								type = reader.Value;
							else if (Index==4)
								magnitude = reader.Value;
							break;
					}
					MyRetour=true;
				}
			}

			catch (Exception ex)
			{
				// Cas de simbad reponds pas
				MessageBox.Show( "Echec de requette sur Simbad.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				if (reader != null)
					reader.Close();
				MyRetour=false;
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}

			return (MyRetour);
		}

		/// <summary>
		/// Same download and parsing as GetRaDec, but a failure shows no message and only returns
		/// false.
		/// </summary>
		public bool GetRaDec2(string path, string name_star,
							 ref String heure, ref String minute, ref String seconde, 
							 ref String deg, ref String min, ref String sec, ref String type, ref String magnitude)
		{
			XmlTextReader reader = null;
			bool MyRetour=true;

			try 
			{
				// on vire les caracteres "+" => "%2B" et les "[" => "%5B" et "]"=> "%5D"
				name_star = name_star.Replace("+", "%2B");
				name_star = name_star.Replace("[", "%5B");
				name_star = name_star.Replace("]", "%5D");

				String WebFile = path + "simbad.xml";

				WebClient MyWeb = new WebClient();

				// location of web page
				String url = "http://simbad.u-strasbg.fr/simbad/sim-script?submit=submit+script&script=output+script%3Doff%0D%0Aoutput+console%3Doff%0D%0Avotable+vot1+{RA%20DEC%20SP%20FLUX(V)}%0D%0Avotable+open+vot1%0D%0A" + name_star + "%0D%0Avotable+close%0D%0A%0D%0A";

				// download page to XML fileName
				MyWeb.DownloadFile(url, WebFile);

				// open xml file in reader and read 
				reader = new XmlTextReader(WebFile);
				reader.XmlResolver = null;

				// Parse the file.
				string[] parts;
				string s;
				char[] charSeparators = new char[] {' '};
				int	Index=0;
				while (reader.Read()) 
				{
					switch (reader.NodeType) 
					{
						case XmlNodeType.Element:
							if (reader.Name == "TD")
							{
								Index++;
							}
							break;
						case XmlNodeType.Text:
							if (Index==1)
							{
								s = reader.Value;
								parts = s.Split(charSeparators,System.StringSplitOptions.RemoveEmptyEntries);
								heure   = parts[0];
								minute  = parts[1];
								seconde = parts[2];
							}
							else if (Index==2)
							{
								s = reader.Value;
								parts = s.Split(charSeparators,System.StringSplitOptions.RemoveEmptyEntries);
								deg = parts[0];
								min = parts[1];
								sec = parts[2];
							}
							else if (Index==3)
								type = reader.Value;
							else if (Index==4)
								magnitude = reader.Value;
							break;
					}
					MyRetour=true;
				}
			}

			catch (Exception ex)
			{
				// Cas de simbad reponds pas
				if (reader != null)
					reader.Close();
				MyRetour=false;
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
			return (MyRetour);
		}

		/// <summary>
		/// Reads miles_index2.dat. Each non-empty line needs at least 11 whitespace-separated
		/// columns; column 8 is not copied into miles2.lst.
		/// </summary>
		public void MilesDataBase(ref FITS_2D header, TextBox txtOut)
		{
			try
			{
				String fileName = @"W:\Miles2\miles_index2.dat";

				System.IO.StreamReader file = new System.IO.StreamReader(fileName);
				String ligne;
				// compte le nombre de lignes
				Int32 index=0;
				for(;;)
				{
					ligne = file.ReadLine();
					if (ligne == null) break;
					ligne = ligne.Trim();
					if (ligne.Length>0)
						index++;
				}
				file.Close();
				file.Dispose();

				string[] s;
				string   s0;

				char[] charSeparators = new char[] { ' ', '\t' };

				file = new System.IO.StreamReader(fileName);

				string fileName2 = @"W:\Miles2\miles2.lst";
				System.IO.StreamWriter file2 = new System.IO.StreamWriter(fileName2);

				Int32 i=0;
				for(;;)
				{
					ligne = file.ReadLine();
					if (ligne == null) break;
					ligne = ligne.Trim();
					if (ligne.Length>0)
					{
						// Each line is echoed with its running number i. DoEvents lets the form
						// repaint and take input while this loop runs on the UI thread.
						txtOut.Text = txtOut.Text + (i).ToString() +" -> " + ligne + "\r\n";
						txtOut.SelectionStart = txtOut.TextLength;
						txtOut.ScrollToCaret();
                        Application.DoEvents();

						s = ligne.Split(charSeparators, System.StringSplitOptions.RemoveEmptyEntries);
						String num        = s[0];
						String name       = s[1];
						String spectype   = s[2];
						String pregen     = s[3];
						String wavebeg    = s[4];
						String waveend    = s[5];
						String wavebegNew = s[6];
						String waveendNew = s[7];
						String quality    = s[9];
						String mag        = s[10];
						Double nmag       = System.Convert.ToDouble(mag);

						// Keeps stars with magnitude below 20 whose quality code starts with A or
						// B; e.g. mag 8.5 with quality "B2" passes, while "C1" or mag 21.0 does
						// not. quality is never empty because empty split entries are removed.
						if ( (nmag<20.0) && ((quality[0]=='A') || (quality[0]=='B')) )
						{
							s0 = num + " " + spectype + " " + pregen + " " + wavebeg + " " + waveend + " " + 
								 wavebegNew + " " + waveendNew + " " + quality + " " + mag;
							file2.WriteLine(s0);

							FitsUtil util = new FitsUtil();
							// The spectrum is read from <name>.fits, name being column 1, and
							// rewritten as K_<num>.fit, keyed on column 0.
							fileName = @"W:\Miles2\" + name + ".fits";

							Int32  nPixels = 0;
							FITS   pHeader;

							// pHeader is declared without new and passed by ref below, so C#
							// requires every field to be assigned first. These are defaults that
							// readFits_Bess can overwrite.
							pHeader.bitpix     = (Int32)(-32);
							pHeader.naxis      = 1;
							pHeader.naxis1     = 100;
							pHeader.naxis2     = 0;
							pHeader.crval1     = 0.0;
							pHeader.cdelt1     = 0.0;
							pHeader.objname    = "";
							pHeader.date_obs   = "";
							pHeader.exptime    = 0.0;
							pHeader.bss_inst   = "";
							pHeader.bss_resolution = "";
							pHeader.bss_wave_resolution = "";
							pHeader.bss_typical_resolution = "";
							pHeader.resolution = 0.0;
							pHeader.bss_site   = "";
							pHeader.observer   = "";
							pHeader.cunit1     = "Angstrom";
							pHeader.ctype1     = "Wavelength";
							pHeader.bunit      = "";
							pHeader.btype      = "";
							pHeader.o_cal      = "";
							pHeader.s_cal      = "";
							pHeader.q_cal      = (Int32)0;
							pHeader.origin     = "";
							pHeader.crpix1     = (Int32)1;
							pHeader.bss_vhel   = 0.0;
							pHeader.bss_cosm   = "";
							pHeader.bss_tell   = "";
							pHeader.bss_norm   = "";
							pHeader.version    = "";
							pHeader.bss_ord    = "";
							pHeader.comment1   = "";
							pHeader.comment2   = "";
							pHeader.objra      = "";
							pHeader.objdec     = "";
							pHeader.objbmag    = 0.0;
							pHeader.objvmag    = 0.0;
							pHeader.sptype     = "";
							pHeader.objrv      = 0.0;
							pHeader.jd_mid     = 0.0;
							pHeader.jd_obs     = 0.0;
							pHeader.jd_hel     = 0.0;
							pHeader.exptime2   = "";
							pHeader.longitude  = 0.0;
							pHeader.latitude   = 0.0;
							pHeader.altitude   = 0.0;


							//  Lecture du spectre
							if (!util.readFits_Bess(fileName, ref nPixels, ref pHeader)) return;

							// Reaching here means the read succeeded. A failed read returns from
							// the whole method, so later index lines are not processed.
							fileName = @"W:\Miles2\K_" + num + ".fit";

							// pHeader now holds whatever readFits_Bess filled in, and is saved
							// under the K_ name.
							util.writeFits_Bess(fileName, pHeader);
						}

						i++;
					}
				}
				file.Close();
				file.Dispose();

				file2.Flush();
				file2.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show("Erreur : " + e.Message);
			}
		}

		/// <summary>
		/// Takes star numbers from column 0 of miles.lst, loads K_&lt;num&gt;.fit, keeps the
		/// samples between 3543 and 7406 Å, normalises them and saves M_&lt;num&gt;.fit.
		/// </summary>
		public void MilesDataBase2(ref FITS_2D header, TextBox txtOut)
		{
            try
			{
				string fileName = @"W:\Miles2\miles.lst";

				FitsUtil util = new FitsUtil();

				System.IO.StreamReader file = new System.IO.StreamReader(fileName);
				String ligne;
				// compte le nombre de lignes
				Int32 index=0;
				for(;;)
				{
					ligne = file.ReadLine();
					if (ligne == null) break;
					ligne = ligne.Trim();
					if (ligne.Length>0)
						index++;
				}
				file.Close();
				file.Dispose();

				string[] s;

				char[] charSeparators = new char[] { ' ', '\t' };

				file = new System.IO.StreamReader(fileName);

				Int32 i=0;
				for(;;)
				{
					ligne = file.ReadLine();
					if (ligne == null) break;
					ligne = ligne.Trim();
					if (ligne.Length>0)
					{
						txtOut.Text = txtOut.Text + (i).ToString() +" -> " + ligne + "\r\n";
						txtOut.SelectionStart = txtOut.TextLength;
						txtOut.ScrollToCaret();
                        Application.DoEvents();

						s = ligne.Split(charSeparators, System.StringSplitOptions.RemoveEmptyEntries);
						String num        = s[0];

						fileName = @"W:\Miles2\K_" + num + ".fit";
						Int32  nPixels = 0;
						FITS   pHeader;

						// Same full initialisation as in MilesDataBase, required before pHeader is
						// passed by ref.
						pHeader.bitpix     = (Int32)(-32);
						pHeader.naxis      = 1;
						pHeader.naxis1     = 100;
						pHeader.naxis2     = 0;
						pHeader.crval1     = 0.0;
						pHeader.cdelt1     = 0.0;
						pHeader.objname    = "";
						pHeader.date_obs   = "";
						pHeader.exptime    = 0.0;
						pHeader.bss_inst   = "";
						pHeader.bss_resolution = "";
						pHeader.bss_wave_resolution = "";
						pHeader.bss_typical_resolution = "";
						pHeader.resolution = 0.0;
						pHeader.bss_site   = "";
						pHeader.observer   = "";
						pHeader.cunit1     = "Angstrom";
						pHeader.ctype1     = "Wavelength";
						pHeader.bunit      = "";
						pHeader.btype      = "";
						pHeader.o_cal      = "";
						pHeader.s_cal      = "";
						pHeader.q_cal      = (Int32)0;
						pHeader.origin     = "";
						pHeader.crpix1     = (Int32)1;
						pHeader.bss_vhel   = 0.0;
						pHeader.bss_cosm   = "";
						pHeader.bss_tell   = "";
						pHeader.bss_norm   = "";
						pHeader.version    = "";
						pHeader.bss_ord    = "";
						pHeader.comment1   = "";
						pHeader.comment2   = "";
						pHeader.objra      = "";
						pHeader.objdec     = "";
						pHeader.objbmag    = 0.0;
						pHeader.objvmag    = 0.0;
						pHeader.sptype     = "";
						pHeader.objrv      = 0.0;
						pHeader.jd_obs     = 0.0;
						pHeader.jd_mid     = 0.0;
						pHeader.jd_hel     = 0.0;
						pHeader.exptime2   = "";
						pHeader.longitude  = 0.0;
						pHeader.latitude   = 0.0;
						pHeader.altitude   = 0.0;

						//  Lecture du spectre
						if (!util.readFits_Bess(fileName, ref nPixels, ref pHeader)) return;

						// Coupure a 3543 A
						Double waveInf = 3543;
						Double waveSup = 7406;

						// pInf is the first sample above 3543 and pSup the one just before the
						// first sample above 7406. E.g. wavelengths 3540 + j give pInf 4 (3544)
						// and pSup 3866, since 7407 sits at index 3867.
						Int32 pInf = 0;
						Int32 pSup = 0;
						for (Int32 j=0; j<nPixels; j++)
						{
							if (util.spectre[j, 0] > waveInf)
							{
								pInf = j;
								break;
							}
						}
						for (Int32 j=0; j<nPixels; j++)
						{
							if (util.spectre[j, 0] > waveSup)
							{
								pSup = j-1;
								break;
							}
						}

						// With the example, 3866 - 4 + 1 = 3863 samples. If no sample exceeds
						// 7406, pSup stays 0, and the allocation or the indexing below throws,
						// which the catch reports.
						Int32 nPixels2 = pSup - pInf + 1;

						// The kept range goes through a temporary array into a new util.spectre of
						// exactly nPixels2 rows, so util.spectre holds only the trimmed samples
						// from here on.
						Double[,] spectreTemp = new Double[nPixels2, 2];

						Int32 o = 0;
						for (Int32 j=pInf; j<=pSup; j++)
						{
							spectreTemp[o, 0] = util.spectre[j, 0];
							spectreTemp[o, 1] = util.spectre[j, 1];
							o++;
						}
						nPixels = nPixels2;
						util.spectre = new Double[nPixels, 2];
						for (Int32 j=0; j<nPixels; j++)
						{
							util.spectre[j, 0] = spectreTemp[j, 0];
							util.spectre[j, 1] = spectreTemp[j, 1];
						}

						// The header is rebuilt from the trimmed data on the assumption of a
						// linear grid: crval1 is the first kept wavelength and cdelt1 the gap to
						// the second, e.g. 3544 and 3545 give 1.0. At least two samples are
						// needed.
						pHeader.naxis      = 1;
						pHeader.naxis1     = nPixels;
						pHeader.naxis2     = 0;
						pHeader.crval1     = util.spectre[0, 0];
						pHeader.cdelt1     = util.spectre[1, 0]-util.spectre[0, 0];

						Processing pro = new Processing();
						// Receives the same array reference that is saved next, with 6600 to 6700
						// Å as the window.
						pro.Compute_Normalisation(util.spectre, (Double)6600, (Double)6700);


						fileName = @"W:\Miles2\M_" + num + ".fit";
						util.writeFits_Bess(fileName, pHeader);

						i++;
					}
				}
				file.Close();
				file.Dispose();
			}
			catch(Exception e)
			{
				MessageBox.Show("Erreur : " + e.Message);
			}
		}

		/// <summary>
		/// Makes two passes over miles_index2.dat. The first counts non-empty lines to size the
		/// arrays. The second applies the same trimming rule, so the counts match, and stores
		/// column 0 as the star number and column 8 as the temperature.
		/// </summary>
		public void MilesDataBase3(ref FITS_2D header, TextBox txtOut)
		{
			try
			{
				String fileName = @"W:\Miles2\miles_index2.dat";

				FitsUtil util = new FitsUtil();

				System.IO.StreamReader file = new System.IO.StreamReader(fileName);
				String ligne;
				// compte le nombre de lignes
				Int32 index=0;
				for(;;)
				{
					ligne = file.ReadLine();
					if (ligne == null) break;
					ligne = ligne.Trim();
					if (ligne.Length>0)
						index++;
				}
				file.Close();
				file.Dispose();

				// cree les tableaux

				string[] name = new String[index];
				double[] teff = new Double[index];
				Int32    nmiles = index;

				string[] s;

				char[] charSeparators = new char[] { ' ', '\t' };

				file = new System.IO.StreamReader(fileName);

				index=0;
				for(;;)
				{
				ligne = file.ReadLine();
					if (ligne == null) break;
					ligne = ligne.Trim();
					if (ligne.Length>0)
					{
						s = ligne.Split(charSeparators, System.StringSplitOptions.RemoveEmptyEntries);
						name[index] = s[0];
						// Double.Parse follows the current culture and throws on a malformed
						// value, which ends the batch in the catch.
						teff[index] = Double.Parse(s[8]);
						index++;
					}
				}
				file.Close();
				file.Dispose();

				FileIO  MyfileIO = new FileIO();
				Spectro MySpectro = new Spectro();

				// Stars without an M_<num>.fit file are skipped. For the rest, the input and
				// output names are the same M_ name, and the star's temperature is passed with the
				// folder.
				for (Int32 i=0; i<nmiles; i++)
				{
					fileName = @"W:\Miles2\M_" + name[i].Trim() + ".fit";
					String path     = @"W:\Miles2\";
					String specname = @"M_" + name[i].Trim();
					String outname  = @"M_" + name[i].Trim();

					if (System.IO.File.Exists(fileName))
						MySpectro.ComputeInterstellarExtinction(path, specname, outname, teff[i], true, txtOut);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("Erreur : " + e.Message);
			}
		}
	}
}
