/*
 * Turns a SER frame sequence into a FITS image that is frameCount pixels wide and jmax rows tall,
 * where column f holds one sample per row taken from frame f+1. Both methods parse the same
 * fixed-size header and then read frames one after another, decoding 8-bit or 16-bit pixels into
 * ints. quickSERscan with mode false examines only the middle frame: it stores the darkest column
 * of each row in tableX and writes a marker image of those positions. With mode true, it samples
 * column tableX[j]+dx of each row in every frame, so a mode-false call produces the tableX that a
 * mode-true call reads. fullSERscan first shifts every row of each frame by a quadratic curve in
 * the row number, then samples the fixed column posx.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
{
	partial class FileIO
	{
		//*******************************************************************
		// Make a quick scan of SER file
		//*******************************************************************
		public bool quickSERscan(string path, string nom_in, string nom_out,ref int[] tableX, int dx, 
					bool mode, ref FITS_2D header, TextBox txtOut)
		{
			
			// Returns true on success. It returns false if the FITS write fails or an IOException
			// is caught; in that case a message box has already been shown.
			IMAGE	img;  img.pic=null;
			byte[]	tag=null;
			FileStream	serFile;
			BinaryReader br=null;

			double		a1=1.0;
			double		b=0.0;

			bool	bOK=true;

			Processing	traitement=new Processing();

			// recupère le nom complet du fichier
			string nomFichier = path + nom_in + ".ser";

			try
			{
				// With mode true, every frame is read and one pixel per row is sampled at
				// tableX[j]+dx. With mode false, tableX is rebuilt from the middle frame.
				if (mode)
					{
					serFile = new FileStream(nomFichier, FileMode.Open, FileAccess.Read);
					br = new BinaryReader(serFile);

					// Header layout as read here: 14-byte ID, a 4-byte field, colorID, endian
					// flag, width, height, depth, frame count (4 bytes each), three 40-byte
					// strings, then two 8-byte values. That is 14+28+120+16 = 178 bytes, so the
					// stream is left at the first frame's pixels.
					br.BaseStream.Seek(0, SeekOrigin.Begin);
					tag=br.ReadBytes(14);
					string[]	fileID= ByteArrayToStrings(tag,14);
					string	ID=fileID[0];

					// This field is read only to advance the stream by 4 bytes.
					tag=br.ReadBytes(4);
					// Lire ColorID
					tag = br.ReadBytes(4);
					Int32 colorID=BitConverter.ToInt32(tag,0);

					// Lire LittleEndian
					tag = br.ReadBytes(4);
					Int32 little=BitConverter.ToInt32(tag,0);

					// Lire la taille de l'image
					tag = br.ReadBytes(4);
					Int32 i1 = BitConverter.ToInt32(tag, 0);
					header.naxis1 = img.imax = i1;
					
					tag = br.ReadBytes(4);
					int j1 = BitConverter.ToInt32(tag, 0);
					header.naxis2 = img.jmax = j1;

					// Lire le nb de bits/pixel
					tag = br.ReadBytes(4);
					int pixDepth = BitConverter.ToInt32(tag, 0);

					// Lire le nombre de trames
					tag = br.ReadBytes(4);
					int frameCount = BitConverter.ToInt32(tag, 0);

					tag=br.ReadBytes(40);
					string[]	obs= ByteArrayToStrings(tag,40);
					string	OBS=obs[0];

					tag=br.ReadBytes(40);
					string[]	tel= ByteArrayToStrings(tag,40);
					string	TEL=tel[0];

					tag=br.ReadBytes(40);
					string[]	ins= ByteArrayToStrings(tag,40);
					string	INSTR=ins[0];

					tag=br.ReadBytes(8);
					long	start=BitConverter.ToInt64(tag,0);

					tag=br.ReadBytes(8);
					long	end=BitConverter.ToInt64(tag,0);

					txtOut.Text=txtOut.Text + nomFichier + "\r\n";
					txtOut.Text=txtOut.Text + ((Global.LANGUE=="FR")?"Taille : ":"Size: ") + 
						img.imax + " X " + img.jmax + "\r\n";
					txtOut.Text=txtOut.Text + ((Global.LANGUE=="FR")?"Nombre de trames : ":"Number of frames: ") + 
						frameCount + "\r\n";
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					// Lets the text box repaint before the long frame loop.
					Application.DoEvents();

					img.jd=0.0;
					img.exposure=0.0;
					img.sh=4096;
					img.sb=0;
					img.date=null;

					header.bin1=1;
					header.bin2=1;
					header.bitpix=16;
					header.bscale=1.0;
					header.bzero=0.0;
					header.exptime=0.0;
					header.naxis=2;

					int jmax=j1;
					int	imax = i1;
					// The output is one column per frame, so its width (img.imax) becomes
					// frameCount while its height stays the frame height.
					img.pic=new int[frameCount*jmax];
					img.imax=frameCount;
					img.jmax=j1;

					// *********************** Traitement de dx *******************************
					int[]	profX=new int[frameCount*jmax];
					// Holds one decoded frame in row-major order, so pixel (row j, column i) is at
					// j*imax+i.
					int[]	tampon=new int[imax*jmax];

					// A depth above 8 means two bytes per pixel, so a frame occupies imax*jmax*2
					// bytes.
					if (pixDepth > 8)
					{
						int	len=imax*jmax;
						byte[]	section=new byte[len*2];
						byte[]	data=new byte[2];

						for (int frame=1; frame <= frameCount; frame++)
						{
							// Each Read consumes exactly one frame's bytes, which keeps the stream
							// aligned on the next frame.
							br.Read(section, 0, len*2);
							for (int k=0; k<len ; k++)
							{
								// BitConverter joins bytes kk and kk+1 in machine byte order; on a
								// little-endian machine section[kk] is the low byte. With a1=1 and
								// b=0 the value passes through unchanged.
								int kk=k+k;
								data[1]=section[kk+1];
								data[0]=section[kk];
								UInt16	pixData=BitConverter.ToUInt16(data, 0);
								tampon[k] = (int)(pixData*a1+b);
							}
							for (int j=0; j<jmax; j++)
							{
								// Columns outside 0..imax-1 give 0; for example, imax=640 with
								// tableX[j]=638 and dx=3 gives 641, so the result is 0. For the
								// store, with frameCount=3, frame 2 and row 1 land at index
								// 1+1*3=4, which is column 1 of row 1.
								if (tableX[j]+dx<0 || tableX[j]+dx>imax-1)
									profX[(frame-1)+j*frameCount]=0;
								else
									profX[(frame-1)+j*frameCount]=tampon[j*imax+tableX[j]+dx];
							}
						}
					}
					else
					{
						int	len=imax*jmax;
						byte[]	section=new byte[len];
						byte[]	data=new byte[2];

						for (int frame=1; frame <= frameCount; frame++)
						{
							br.Read(section, 0, len);
							for (int k=0; k<len ; k++)
							{
								// In 8-bit mode the high byte is 0, so values stay in 0..255.
								data[1]=0;
								data[0]=section[k];
								UInt16	pixData=BitConverter.ToUInt16(data, 0);
								tampon[k] = (int)(pixData*a1+b);
							}
							for (int j=0; j<jmax; j++)
							{
								if (tableX[j]+dx<0 || tableX[j]+dx>imax-1)
									profX[(frame-1)+j*frameCount]=0;
								else
									profX[(frame-1)+j*frameCount]=tampon[j*imax+tableX[j]+dx];
							}
						}
					}

					// Every profX entry is written by the loops above, so the whole output is
					// copied before mirroring.
					profX.CopyTo(img.pic,0);
					traitement.Mirrorx(img);

					// write image into fits file
					String	nom=path + nom_out + Global.FITS;
					txtOut.Text=txtOut.Text + "---> " + nom + "\r\n";
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();
					// An early return here still runs the finally block, which closes the reader.
					if (!writeFits32(nom, img, header))
						return false;

 				}
				else
				{

					// Rebuilds tableX from a single frame and writes an image marking the chosen
					// pixels.
					serFile = new FileStream(nomFichier, FileMode.Open, FileAccess.Read);
					br = new BinaryReader(serFile);

					br.BaseStream.Seek(0, SeekOrigin.Begin);
					tag=br.ReadBytes(14);
					string[]	fileID= ByteArrayToStrings(tag,14);
					string	ID=fileID[0];

					tag=br.ReadBytes(4);
					// Lire ColorID
					tag = br.ReadBytes(4);
					Int32 colorID=BitConverter.ToInt32(tag,0);

					// Lire LittleEndian
					tag = br.ReadBytes(4);
					Int32 little=BitConverter.ToInt32(tag,0);

					// Lire la taille de l'image
					tag = br.ReadBytes(4);
					Int32 i1 = BitConverter.ToInt32(tag, 0);
					header.naxis1 = img.imax = i1;
					
					tag = br.ReadBytes(4);
					Int32 j1 = BitConverter.ToInt32(tag, 0);
					header.naxis2 = img.jmax = j1;

					// Lire le nb de bits/pixel
					tag = br.ReadBytes(4);
					Int32 pixDepth = BitConverter.ToInt32(tag, 0);

					// Lire le nombre de trames
					tag = br.ReadBytes(4);
					Int32 frameCount = BitConverter.ToInt32(tag, 0);

					tag=br.ReadBytes(40);
					string[]	obs= ByteArrayToStrings(tag,40);
					string	OBS=obs[0];

					tag=br.ReadBytes(40);
					string[]	tel= ByteArrayToStrings(tag,40);
					string	TEL=tel[0];

					tag=br.ReadBytes(40);
					string[]	ins= ByteArrayToStrings(tag,40);
					string	INSTR=ins[0];

					tag=br.ReadBytes(8);
					long	start=BitConverter.ToInt64(tag,0);

					tag=br.ReadBytes(8);
					long	end=BitConverter.ToInt64(tag,0);

					// on traite l'image du milieu vers l'extrapolation
					int	im=frameCount/2;

					img.jd=0.0;
					img.exposure=0.0;
					img.sh=4096;
					img.sb=0;
					img.date=null;

					header.bin1=1;
					header.bin2=1;
					header.bitpix=16;
					header.bscale=1.0;
					header.bzero=0.0;
					header.exptime=0.0;
					header.naxis=2;

					// Here img keeps the camera frame size imax*jmax, not the frame-count width.
					img.pic=new int[img.imax*img.jmax];
					// profile starts as all zeros, and only the darkest pixel of each row is set
					// to 262140. tableX is then replaced by a new array of jmax entries, which the
					// caller receives through ref.
					int[] profile=new int[img.imax*img.jmax];
					// l'image aura pour taille imaxxjmax
					tableX=new int[img.jmax];

					if (pixDepth > 8)
					{
						int	len=img.imax*img.jmax;
						byte[]	section=new byte[len*2];
						byte[]	data=new byte[2];
						for (int frame=1; frame <= frameCount; frame++)
						{
							br.Read(section, 0, len*2);
							// Frames are still read in order so the stream advances, but only
							// frame number im = frameCount/2 (1-based, e.g. 50 of 100) is decoded.
							// If frameCount is 1, im is 0 and no frame matches, so nothing is
							// written and the method returns true.
							if (frame != im)
								continue;
							for (int k=0; k<len ; k++)
							{
								int kk=k+k;
								data[1]=section[kk+1];
								data[0]=section[kk];
								UInt16	pixData=BitConverter.ToUInt16(data, 0);
								img.pic[k] = (int)(pixData*a1+b);
							}

							// Téléscopage
							// dans chaque ligne, on cherche la valeur la plus faible, indice=tableX(j)
							for (int j=0; j<img.jmax; j++)
							{
								// recherche de tableX
								int	val=100000;
								// The start value is above any 16-bit pixel (at most 65535), so
								// the first pixel always replaces it. The strict < keeps the
								// leftmost column on ties.
								int	index=0;
								int	jc=j*img.imax;
								for (int i=0; i<img.imax; i++)
								{
									int ic=jc+i;
									if (img.pic[ic]<val)
									{
										val=img.pic[ic];
										index=i;
									}
								}
								// Holds the column before Mirrorx is applied, matching the
								// unmirrored tampon that mode true indexes.
								tableX[j]=index;

								int	k=j*img.imax+index;
								
								// on efface le copain
								profile[k]=262140;
							}
							// remplacement du tableau
							profile.CopyTo(img.pic,0);
							traitement.Mirrorx(img);

							// write image into fits file
							String	nom=path + nom_out + Global.FITS;
							if (!writeFits32(nom, img, header))
								return false;

							// Stops reading once the middle frame has been handled.
							break;
						}
					}
					else
					{
						int	len=img.imax*img.jmax;
						byte[]	section=new byte[len];
						byte[]	data=new byte[2];
						for (int frame=1; frame <= frameCount; frame++)
						{
							br.Read(section, 0, len);
							if (frame != im)
								continue;
							for (int k=0; k<len ; k++)
							{
								data[1]=0;
								data[0]=section[k];
								UInt16	pixData=BitConverter.ToUInt16(data, 0);
								img.pic[k] = (int)(pixData*a1+b);
							}
							// Téléscopage
							// dans chaque ligne, on cherche la valeur la plus faible, indice=tableX(j)
							for (int j=0; j<img.jmax; j++)
							{
								// recherche de tableX
								int	val=100000;
								int	index=0;
								int	jc=j*img.imax;
								for (int i=0; i<img.imax; i++)
								{
									int	ic=jc+i;
									if (img.pic[ic]<val)
									{
										val=img.pic[ic];
										index=i;
									}
								}
								tableX[j]=index;

								int	k=j*img.imax+index;
								
								// on efface le copain
								profile[k]=262140;
							}
							// remplacement du tableau
							profile.CopyTo(img.pic,0);
							traitement.Mirrorx(img);

							// write image into fits file
							String	nom=path + nom_out + Global.FITS;
							if (!writeFits32(nom, img, header))
								return false;

							break;
						}
					}

				}


				// Only mode true logs completion.
				if (mode)
				{
					txtOut.Text=txtOut.Text + "OK.\r\n";
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();
				}
			}
			catch (IOException e)
			{
				// Only IOException is caught here; other exceptions propagate after finally closes
				// the reader.
				if (Global.LANGUE == "FR")
					MessageBox.Show("L'erreur suivante s'est produite : " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else
					MessageBox.Show("Error: " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bOK=false;
			}
			finally
			{
				// Always close the file
				if (br != null)
					br.Close();
			}
			return bOK;


		} // quickSERscan

		//*******************************************************************
		// Make a full scan of SER file
		//*******************************************************************
		public bool fullSERscan(string path, string nom_in, string nom_out,
			double A0, double A1, double A2, int posx, 
			bool flag_interpol, bool flag_noise,
			FITS_2D header, TextBox txtOut)
		{
			
			// Returns false when posx is rejected, the user stops the run, the write fails, or an
			// IOException is caught. A FITS file is written only after all frames are processed.
			byte[]	tag=null;
			BinaryReader br=null;
			FileStream	serFile;

			double		a1=1.0;
			double		b=0.0;

			bool	bOK=true;

			Processing	traitement=new Processing();

			// recupère le nom complet du fichier
			string nomFichier = path + nom_in + ".ser";

			try
			{
					serFile = new FileStream(nomFichier, FileMode.Open, FileAccess.Read);
					br = new BinaryReader(serFile);

					br.BaseStream.Seek(0, SeekOrigin.Begin);
					tag=br.ReadBytes(14);
					string[]	fileID= ByteArrayToStrings(tag,14);
					string	ID=fileID[0];

					tag=br.ReadBytes(4);
					// Lire ColorID
					tag = br.ReadBytes(4);
					Int32 colorID=BitConverter.ToInt32(tag,0);

					// Lire LittleEndian
					tag = br.ReadBytes(4);
					Int32 little=BitConverter.ToInt32(tag,0);

					// Lire la taille de l'image
					tag = br.ReadBytes(4);
					int i1 = BitConverter.ToInt32(tag, 0);
					header.naxis1 = i1;
					
					tag = br.ReadBytes(4);
					int j1 = BitConverter.ToInt32(tag, 0);
					header.naxis2 = j1;

					// Lire le nb de bits/pixel
					tag = br.ReadBytes(4);
					int pixDepth = BitConverter.ToInt32(tag, 0);

					// Lire le nombre de trames
					tag = br.ReadBytes(4);
					int frameCount = BitConverter.ToInt32(tag, 0);

					tag=br.ReadBytes(40);
					string[]	obs= ByteArrayToStrings(tag,40);
					string	OBS=obs[0];

					tag=br.ReadBytes(40);
					string[]	tel= ByteArrayToStrings(tag,40);
					string	TEL=tel[0];

					tag=br.ReadBytes(40);
					string[]	ins= ByteArrayToStrings(tag,40);
					string	INSTR=ins[0];

					tag=br.ReadBytes(8);
					long	start=BitConverter.ToInt64(tag,0);

					tag=br.ReadBytes(8);
					long	end=BitConverter.ToInt64(tag,0);

					txtOut.Text=txtOut.Text + nomFichier + "\r\n";
					txtOut.Text=txtOut.Text + ((Global.LANGUE=="FR")?"Taille : ":"Size: ") + 
						i1 + " X " + j1 + "\r\n";
					txtOut.Text=txtOut.Text + ((Global.LANGUE=="FR")?"Nombre de trames : ":"Number of frames: ") + 
						frameCount + "\r\n";
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();

					// traitement
					header.bin1=1;
					header.bin2=1;
					header.bitpix=16;
					header.bscale=1.0;
					header.bzero=0.0;
					header.exptime=0.0;
					header.naxis=2;

					// initialisation du tableau de l'image
					int	imax = i1;
					int jmax=j1;
					// The averaging step reads columns posx-2, posx-1 and posx, so these bounds
					// keep all three inside the frame; imax=640 accepts posx from 2 to 637.
					if (posx<2 || posx>imax-3)
					{
						if (Global.LANGUE == "FR")
							txtOut.Text=txtOut.Text + "Coordonnée X incorrecte." + Environment.NewLine;
						else
							txtOut.Text=txtOut.Text + "Incorrect X coordinate value." + Environment.NewLine;
						txtOut.SelectionStart=txtOut.TextLength;
						txtOut.ScrollToCaret();
						Application.DoEvents();
						return false;
					}

					IMAGE	img;
					// img is reused as the working frame, while img2 accumulates the result at
					// frameCount x jmax.
					img.pic=new int[imax*jmax];
					img.date=null;
					img.imax=imax;
					img.jmax=jmax;
					img.jd=0.0;
					img.exposure=0.0;
					// img2 is the output, with one column per frame, filled at index
					// (frame-1)+row*frameCount.
					img.sh=4095;
					img.sb=0;

					IMAGE	img2;
					img2.pic=new int[frameCount*jmax];
					img2.jd=0.0;
					img2.exposure=0.0;
					img2.sh=4096;
					img2.sb=0;
					img2.date=null;

					// le résultat fait frameCount x jmax
					img2.imax=frameCount;
					img2.jmax=j1;
					int[]	temp = new int[imax * jmax];

					// *********************** Traitement des trames *******************************
					if (pixDepth > 8)
					{
						int	len=imax*jmax;
						byte[]	section=new byte[len*2];
						byte[]	data=new byte[2];

						for (int frame=1; frame <= frameCount; frame++)
						{
							// Pumping messages lets the UI set Form1.StopPgm; stopping returns
							// false without writing any file.
							System.Windows.Forms.Application.DoEvents();
							if (Form1.StopPgm)
							{
								if (Global.LANGUE == "FR")
									txtOut.Text=txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
								else
									txtOut.Text=txtOut.Text + "User stop." + Environment.NewLine;
								txtOut.SelectionStart=txtOut.TextLength;
								txtOut.ScrollToCaret();
								Application.DoEvents();
								return false;
							}

							if (Global.LANGUE == "FR")
								txtOut.Text=txtOut.Text + "Trame : " + frame + Environment.NewLine;
							else
								txtOut.Text=txtOut.Text + "Frame : " + frame + Environment.NewLine;
							txtOut.SelectionStart=txtOut.TextLength;
							txtOut.ScrollToCaret();
							Application.DoEvents();

							br.Read(section, 0, len*2);
							for (int k=0; k<len ; k++)
							{
								int kk=k+k;
								data[1]=section[kk+1];
								data[0]=section[kk];
								UInt16	pixData=BitConverter.ToUInt16(data, 0);
								temp[k] = (int)(pixData*a1+b);
							}
							// Overwriting all of img.pic from the freshly decoded temp means the
							// mirroring and row shifts of the previous frame do not carry into
							// this one.
							temp.CopyTo(img.pic, 0);
							traitement.Mirrorx(img);

							//recherche du décalage en bord de colonne
							double	j2=(jmax/2);
							// j2 comes from integer division, so jmax=481 gives 240. The reference
							// position is the curve value at that middle row; with A0=100, A1=0,
							// A2=0.001 and jmax=480, pos2 = 100+57.6 = 157.6.
							double	pos2=A0+j2*A1+j2*j2*A2;

							for (int jx=0; jx < jmax; jx++)
							{
								double	pos1=A0+jx*A1+jx*jx*A2;
								double	dpos=pos2-pos1;
								// Each row is shifted by its distance from the middle row's curve
								// value; in the example above row 0 moves by 57.6 and row 240 by
								// 0. flag_interpol is passed through to translate_line22.
								traitement.translate_line22(ref img, jx, dpos, flag_interpol);
							}

							// extraire la largeur de la fente
							if (!flag_noise)
							{
								for (int i=0; i < jmax; i++)
								{
									// The index posx-1 makes posx a 1-based column. Its value
									// becomes row i of output column frame-1.
									img2.pic[(frame-1)+i*frameCount]=img.pic[i*imax+posx-1];
								}
							}
							else  // prend 3 pixels pour moyenner
							{
								for (int i=0; i < jmax; i++)
								{
									// The sum of three neighbours is divided with integer
									// division, which truncates; for example 10+11+13=34 gives 11.
									img2.pic[(frame-1)+i*frameCount]=(img.pic[i*imax+posx-1]+
										img.pic[i*imax+posx-2]+img.pic[i*imax+posx]) / 3;
								}
							}
						}
					}
					else	// si 8 bits
					{
						// Same per-frame steps as the 16-bit branch, but each pixel is a single
						// byte.
						int	len=imax*jmax;
						byte[]	section=new byte[len];
						byte[]	data=new byte[2];
						for (int frame=1; frame <= frameCount; frame++)
						{
							System.Windows.Forms.Application.DoEvents();
							if (Form1.StopPgm)
							{
								if (Global.LANGUE == "FR")
									txtOut.Text=txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
								else
									txtOut.Text=txtOut.Text + "User stop." + Environment.NewLine;
								txtOut.SelectionStart=txtOut.TextLength;
								txtOut.ScrollToCaret();
								Application.DoEvents();
								return false;
							}

							if (Global.LANGUE == "FR")
								txtOut.Text=txtOut.Text + "Trame : " + frame + Environment.NewLine;
							else
								txtOut.Text=txtOut.Text + "Frame : " + frame + Environment.NewLine;
							txtOut.SelectionStart=txtOut.TextLength;
							txtOut.ScrollToCaret();
							Application.DoEvents();

							br.Read(section, 0, len);
							for (int k=0; k<len ; k++)
							{
								// The high byte is forced to 0, so 8-bit pixels keep their 0..255
								// value.
								data[1]=0;
								data[0]=section[k];
								UInt16	pixData=BitConverter.ToUInt16(data, 0);
								temp[k] = (int)(pixData*a1+b);
							}
							temp.CopyTo(img.pic, 0);
							traitement.Mirrorx(img);

							//recherche du décalage en bord de colonne
							double	j2=(jmax/2);
							// Computed the same way as in the 16-bit branch, so both depths
							// straighten rows identically.
							double	pos2=A0+j2*A1+j2*j2*A2;
							
							for (int jx=0; jx < jmax; jx++)
							{
								double	pos1=A0+jx*A1+jx*jx*A2;
								double	dpos=pos2-pos1;
								traitement.translate_line22(ref img, jx, dpos, flag_interpol);
							}

							// extraire la largeur de la fente
							if (!flag_noise)
							{
								for (int i=0; i < jmax; i++)
								{
									img2.pic[(frame-1)+i*frameCount]=img.pic[i*imax+posx-1];
								}
							}
							else
							{
								for (int i=0; i < jmax; i++)
								{
									img2.pic[(frame-1)+i*frameCount]=(img.pic[i*imax+posx-1]+
										img.pic[i*imax+posx-2]+img.pic[i*imax+posx]) / 3;
								}
							}

						}
					}

					// write image into fits file
					String	nom=path + nom_out + Global.FITS;
					txtOut.Text=txtOut.Text + "---> " + nom + "\r\n";
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					Application.DoEvents();
					// Only img2, the assembled column-per-frame image, is written; img is just the
					// working frame.
					if (!writeFits32(nom, img2, header))
						return false;
			}
			catch (IOException e)
			{
				// Returns false after reporting the I/O error; the finally block closes the reader
				// on this path as well as on the early returns above.
				if (Global.LANGUE == "FR")
					MessageBox.Show("L'erreur suivante s'est produite : " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else
					MessageBox.Show("Error: " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bOK=false;
			}
			finally
			{
				// Always close the file
				if (br != null)
					br.Close();
			}
			return bOK;

		} // fullSERscan
	} // Fin Classe
}
