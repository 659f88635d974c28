/*
 * Button handlers for the form's 2D image tools. They pick files and folders, count numbered image
 * series on disk, and start format conversion, interstellar extinction, 2D calibration,
 * registration and stacking through FileIO, Spectro and Processing. Most handlers follow the same
 * steps: read the working directory from txtPath, add a trailing backslash, parse the numeric text
 * boxes, disable the action buttons, make the call, then enable the buttons again. Global.LANGUE
 * picks the message language and Global.FITS supplies the image file extension. header_2D_courant
 * is passed by ref to the Maxim, subtraction, registration and sum calls, so they all share one
 * current header.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dalsavan
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Lets the user pick a FITS file and puts its base name, without folder or extension, into
		/// txtProReponse. Only Global.FITS decides the filter: both language branches build the
		/// same filter strings.
		/// </summary>
		private void btn_GetName_Reponse_Click(object sender, EventArgs e)
		{
			OpenFileDialog openDlg = new OpenFileDialog();
			
			if (Global.LANGUE == "FR")
			{
				if (Global.FITS == ".fit")
				{
				  	openDlg.Filter = "Image FITS (*.fit)|*.fit" ;
				}
				else
				{
				  	openDlg.Filter = "Image FITS (*.fits)|*.fits" ;
				} //if (Global.FITS == ".fit")
			}
			else
			{
				if (Global.FITS == ".fit")
				{
				  	openDlg.Filter = "Image FITS (*.fit)|*.fit" ;
				}
				else
				{
			 		openDlg.Filter = "Image FITS (*.fits)|*.fits" ;
			 	} //if (Global.FITS == ".fit")
			} //if (Global.LANGUE == "FR")
			
			// m_work_directory works as a one-shot flag. Only the first dialog after it is set
			// starts in the working directory; clearing it means later dialogs leave
			// InitialDirectory unset.
			if ((m_work_directory == true))
			{
				openDlg.InitialDirectory = txtPath.Text.Trim();
				m_work_directory = false;
			}//if m_work_directory == true
			
			if (openDlg.ShowDialog() == DialogResult.OK)
			{
				if (openDlg.FileName.Length > 0)
				{
					// SafeFileName holds only the name, without the folder. The extension length
					// is cut off by count, so "spectre.fit" becomes "spectre" with ".fit", or
					// "spectre.fits" loses 5 characters with ".fits". This assumes the chosen name
					// really ends in the configured extension.
					string nomFichier = openDlg.SafeFileName;
					if (Global.FITS == ".fit")
					{
						nomFichier = nomFichier.Remove(nomFichier.Length - 4);
					}
					else
					{
						nomFichier = nomFichier.Remove(nomFichier.Length - 5);
					} //if (Global.FITS == ".fit")
					txtProReponse.Text = nomFichier;
				} //if (openDlg.FileName.Length > 0)
				openDlg.Dispose();
			} //if (openDlg.ShowDialog = = DialogResult.OK)
			return;
		}//private void btn_GetName_Reponse_Click(object sender, EventArgs e)

		/// <summary>
		/// Asks for the spectral database folder and stores it in txtDataBase.
		/// </summary>
		private void btnBasePath_Click(object sender, EventArgs e)
		{
			if (Global.LANGUE == "FR")
			{
				folderBrowser.Description = "Identifiez le répertoire de la base de données spectrale" ;
			}
			else
			{
				folderBrowser.Description = "Identify the spectral data base directory" ;
			}//if (Global.LANGUE == "FR")
			// Clearing SelectedPath stops the browser from opening on the previous choice.
			folderBrowser.SelectedPath = "";
			DialogResult drReponse = folderBrowser.ShowDialog();
			if (drReponse == DialogResult.OK)
			{
				// The path is stored in lower case, so txtDataBase never holds the exact casing
				// the user picked.
				txtDataBase.Text = folderBrowser.SelectedPath.ToLower() ;
			}//if (drReponse == DialogResult.OK)
			return;
		}//private void btnBasePath_Click(object sender, EventArgs e)

		/// <summary>
		/// Runs the batch conversion between .dat and FITS on a numbered series in the working
		/// directory. radioDatToFits selects the direction and progress goes to txtOutInfo20.
		/// </summary>
		private void btnConvertFormatGo_Click(object sender, EventArgs e)
		{
			try
			{
				string path =  txtPath.Text.Trim();
				/*
				 * Verification du chemin d'execution
				 * */
				if  (path == "")
				{
					// This message is in French whatever Global.LANGUE says.
					MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}//if (chemin == "")
				// Path is known to be non-empty at this point, so Substring(Length-1,1) cannot go
				// out of range. Adding the separator lets names be joined directly, e.g. "C:\data"
				// becomes "C:\data\".
				if (path.Substring(path.Length-1,1) != @"\") path += @"\";
				string nom1 =  txtConvertFormatIn.Text.Trim();
				string nom2 = txtConvertFormatOut.Text.Trim() ;
				int nombre = 0;
				// Only the parse is checked. A count of zero or a negative count reaches
				// ConvertFormat unchanged.
				bool result = int.TryParse(txtConvertFormatNb.Text,out nombre);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
				  		MessageBox.Show("La valeur du nombre d'images est incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					else
					{
				  		MessageBox.Show("The images number value is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
					}//if (Global.LANGUE == "FR")
					return;
				}//if (result == false) 
				FileIO fluxIn = new FileIO();

				//met en grisee pour eviter plusieurs clics
				btnRenameSpectre.Enabled = false;
				btnConvertFormatGo.Enabled = false;
				btnEchantGo.Enabled = false;
				btnMiroirGo.Enabled = false;
				btnFluxGo.Enabled = false;			

				// The call runs on the UI thread, so the form stays busy until the whole series is
				// done. The buttons are enabled again here and also in the catch block, so a
				// thrown exception does not leave them greyed.
				fluxIn.ConvertFormat(path,nom1,nom2,nombre,radioDatToFits.Checked,txtOutInfo20);
				
				//dégrise
				btnRenameSpectre.Enabled = true;
				btnConvertFormatGo.Enabled = true;
				btnEchantGo.Enabled = true;
				btnMiroirGo.Enabled = true;
				btnFluxGo.Enabled = true;	
			}
			catch (Exception ex)
			{
				// Concatenating the exception shows its full ToString text, stack trace included.
				MessageBox.Show("Erreur : " + ex);
				//dégrise
				btnRenameSpectre.Enabled = true;
				btnConvertFormatGo.Enabled = true;
				btnEchantGo.Enabled = true;
				btnMiroirGo.Enabled = true;
				btnFluxGo.Enabled = true;	
			}
			return;
		}//private void btnConvertFormatGo_Click(object sender, EventArgs e)

		/// <summary>
		/// Shows the separate binning form and disables its button, so only one copy is opened.
		/// Fermer_Binning undoes both steps.
		/// </summary>
		private void btn_Binning_Click(object sender, EventArgs e)
		{
			frm_binning.Show();
			btn_Binning.Enabled = false; 
			return;
		}//private void btn_Binning_Click(object sender, EventArgs e)

		/// <summary>
		/// Public so the binning form can close itself. It hides the form rather than disposing it,
		/// so btn_Binning can show the same instance again.
		/// </summary>
		public void Fermer_Binning()
		{
			frm_binning.Hide();
			btn_Binning.Enabled = true; 
			return;
		}//public void Fermer_binning()

		/// <summary>
		/// Invalidates both picture boxes so their next paint draws with the current binning
		/// settings.
		/// </summary>
		public void Refresh_Binning()
		{
			picDisplay.Invalidate();
  			picDisplayBis.Invalidate();
			return;
		}//public void Refresh_binning()

		/// <summary>
		/// Applies or removes interstellar extinction on one spectrum, reading nom1 and writing
		/// nom2. radioExtinctionRougissement is passed as the mode flag.
		/// </summary>
		private void btnExtinctionGo_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

			string nom1 =  txtExtinctionIn.Text.Trim();
			string nom2 = txtExtinctionOut.Text.Trim() ;
			double ebv = 0;
			// double.TryParse uses the current culture, so the decimal separator depends on the
			// system locale: "0,1" parses under French settings and "0.1" under English.
			bool result = double.TryParse(txtExtinctionEBV.Text,out ebv);
			if (result == false)
			{
				if (Global.LANGUE == "FR")
				{
			  		MessageBox.Show("La valeur de l'extinction est incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				else
				{
			  		MessageBox.Show("The extinction value is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}//if (Global.LANGUE == "FR")
				return;
			}//if (result == false) 

			// This handler has no try/catch, unlike the conversion handler above.
			Spectro spectro = new Spectro();

			//met en grisee pour eviter plusieurs clics
			btnExtincGo.Enabled = false;

			spectro.ComputeInterstellarExtinction(path,nom1,nom2,ebv,radioExtinctionRougissement.Checked,txtOutInfo22);
			
			//dégrise
			btnExtincGo.Enabled = true;
			
			return;
		}//private void btnExtinctionGo_Click(object sender, EventArgs e)
 
		/// <summary>
		/// Opens the extinction output in the Profil tab. An empty output name keeps whatever
		/// txtLoadNameNorm already holds. The name and the FITS radio are set before
		/// ChargeAfficheSpectre is called, and the tab is switched after it.
		/// </summary>
		private void btnExtinctionProfil_Click(object sender, EventArgs e)
		{
			string nom =  txtExtinctionOut.Text.Trim(); 
			if (nom != "")
			{
				txtLoadNameNorm.Text = nom; 
			} //if (nom != "")
			radio_FITS.Checked = true;
			ChargeAfficheSpectre(0,"");
  			tabControl1.SelectedTab = Profil ;
			return;
		}//private void btnExtinctionProfil_Click(object sender, EventArgs e)

		/// <summary>
		/// Counts the series nom1, nom2, ... in the working directory. Indexes are probed from 1
		/// upward until a file is missing, and the last index found is reported. Example: with n1,
		/// n2 and n3 present, the loop stops at 4 and shows 3. A gap ends the count, so n1 and n3
		/// alone give 1. No file at all gives 0.
		/// </summary>
		private void txtSommeSpectreGetNombre_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
	  			fichier = path + txtSommeSpectreNom.Text.Trim() + nombre.ToString() + Global.FITS;
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txtSommeSpectreNombre.Text = nombre.ToString();
  			return;			
		}//private void txtSommeSpectreGetNombre_Click(object sender, EventArgs e)

		/// <summary>
		/// Same counting loop, applied to the first name of the spectrum subtraction series.
		/// </summary>
		private void txtSoustraireSpectreGetNombre_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
	  			fichier = path + txtSoustraireSpectreNom1.Text.Trim() + nombre.ToString() + Global.FITS;
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txtSoustraireSpectreNombre.Text = nombre.ToString();
  			return;			
		}//private void txtSoustraireSpectreGetNombre_Click(object sender, EventArgs e)

		/// <summary>
		/// Same counting loop. The probed extension follows the conversion direction: ".dat" when
		/// converting dat to FITS, Global.FITS otherwise.
		/// </summary>
		private void txtConvertFormatGetNb_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
  				if (radioDatToFits.Checked == true) 
  				{
  					//dat to FITS
	  				fichier = path + txtConvertFormatIn.Text.Trim() + nombre.ToString() + ".dat";
	  			} //if (radioDatToFits.Checked == true) 
	  			else
	  			{
  					//FITS to dat
	  				fichier = path + txtConvertFormatIn.Text.Trim() + nombre.ToString() + Global.FITS;
	  			}
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txtConvertFormatNb.Text = nombre.ToString();
  			return;			
		}//private void txtConvertFormatGetNb_Click(object sender, EventArgs e)

		private void btnExtincProfil_Click(object sender, EventArgs e)
		{
			string nom =  txtExtincNom.Text.Trim(); 
			if (nom != "")
			{
				txtLoadNameNorm.Text = nom; 
			} //if (nom != "")
			radio_FITS.Checked = true; 
			ChargeAfficheSpectre(0,""); 
  			tabControl1.SelectedTab = Profil ;
			return;
		}//private void btnExtincProfil_Click(object sender, EventArgs e)

		private void txtProCalib_KeyPress(object sender, KeyPressEventArgs e)
		{
		}//private void txtProCalib_KeyPress(object sender, KeyPressEventArgs e)

		/// <summary>
		/// Copies the calibration name to the LISA assistant form on each key release, so NEON_NOM
		/// tracks what has been typed.
		/// </summary>
		private void txtProCalib_KeyUp(object sender, KeyEventArgs e)
		{
			frm_assistant_LISA1.NEON_NOM = txtProCalib.Text;
			return;
		}//private void txtProCalib_KeyUp(object sender, KeyEventArgs e)

		/// <summary>
		/// Same counting loop, applied to txtGenLin2.
		/// </summary>
		private void btnGetNbLin2_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
	  			fichier = path + txtGenLin2.Text.Trim() + nombre.ToString() + Global.FITS;
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txtNbLin2.Text = nombre.ToString();
  			return;			
		}//private void btnGetNbLin2_Click(object sender, EventArgs e)

		/// <summary>
		/// Converts a series between naming schemes through FileIO.Convert_Index. radioMaxim1
		/// selects the mode, and header_2D_courant is passed by ref so the call can update the
		/// shared header.
		/// </summary>
		private void btnMaximGo_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni (voir l'onglet \"Réglages\").",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);		
				}
				else
				{
					MessageBox.Show("The working path is not given (see \"Setup\" tab).",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);		
				}//if (Global.LANGUE == "FR")
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

			string nom1 =  txtMaximIn.Text.Trim() ;
			string nom2 = txtMaximOut.Text.Trim() ;
			int nombre= 0;
			bool result = int.TryParse(txtMaximNombre.Text, out nombre);
			if (result == false)
			{
				if (Global.LANGUE == "FR")
				{
		       		MessageBox.Show("La valeur du nombre d'images est incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
	  			}
	  			else
	  			{
		       		MessageBox.Show("The images number value is not valid.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
	  			}
	  			return;
			  		  }

			FileIO fluxIn = new FileIO();
  
			// The wait cursor is restored on both the failure return and the normal return.
			this.Cursor = Cursors.WaitCursor;   
			bool result2 = fluxIn.Convert_Index(path,nom1,nom2,nombre,radioMaxim1.Checked,ref header_2D_courant,txtMaxImDLOut);
			if (result2 == false)
			{
				this.Cursor = Cursors.Default;   
				return;
	  		}
			this.Cursor = Cursors.Default;   
  
  			return;
		}//private void btnMaximGo_Click(object sender, EventArgs e)

		/// <summary>
		/// Counts a series as the other handlers do, but builds each name with FileIO.concat_index
		/// instead of plain concatenation. The count therefore follows that method's index format.
		/// </summary>
		private void btnMaximGetNb_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

		    FileIO fluxIn0 = new FileIO();
  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
	  			fichier = path + fluxIn0.concat_index(txtMaximIn.Text.Trim(),nombre) + Global.FITS;
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txtMaximNombre.Text = nombre.ToString();
  			return;			
		}//private void btnMaximGetNb_Click(object sender, EventArgs e)

		/// <summary>
		/// 2D calibration chain, with output written to the nom3 series. Optional steps run only
		/// when their name box is non-empty, in this order: sky subtraction (nom2), offset
		/// subtraction (nom4), cosmetic correction (nom5) and division (nom6). Calibration frames
		/// come from a "calib" subfolder when one exists.
		/// </summary>
		private void btn2DSoustraireGo_Click(object sender, EventArgs e)
		{
			try
			{
			
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

			//verifie existence d'un sous-repertoire calib
			string pathCalib;
			// If path\calib exists, calibration frames are read from there. Otherwise they are
			// read from the working directory itself.
			if (Directory.Exists(path + "calib")) 
			{
				pathCalib = path + "calib" + @"\";
			}
			else
			{
				pathCalib = path;
			}//if (existe repertoire calib)
			string nom1 = txt2DSoustraireNom1.Text.Trim();
			string nom2 = txt2DSoustraireNom2.Text.Trim();
			string nom3 = txt2DSoustraireNom3.Text.Trim();
			string nom4 = txt2DSoustraireNom4.Text.Trim();
			int nombre;
			// A count below 1 is accepted here and treated below as a single image rather than a
			// series.
			bool result = int.TryParse(txt2DSoustraireNombre.Text, out nombre);
			if (result == false)
			{
				if (Global.LANGUE == "FR")
				{
		       		MessageBox.Show("Le nombre d'images est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
	        	}
	        	else 
	        	{
		       		MessageBox.Show("Invalid number of images.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
	        	}//if (Global.LANGUE == "FR")
			  	return;
			}//if (result == false)
			
			/*
			 * Cas d'une image unique : nombre = 0
			 * */
			if (nombre < 1)
			{
				//met a vide
				IMAGE pic;
				// Every field is assigned because a struct local must be definitely assigned
				// before it can be passed by ref to LoadImage.
				pic.pic = null; 
				pic.date = null; 
				pic.imax = 0; pic.jmax = 0;
				pic.jd = 0;
				pic.exposure = 0;
				pic.sh = 32767;
				pic.sb = 0;
				//charge l'image
				FileIO fluxIn = new FileIO();
				// Single-image case: nom1 plus the extension is loaded and rewritten as "@@1".
				// Then nombre becomes 1 and nom1 becomes "@@", so the series steps below see it as
				// a one-frame series named "@@1".
				string nomFichier =path + nom1 + Global.FITS ;
				if (fluxIn.LoadImage(nomFichier,ref pic, ref header_2D_courant) == false)
				{
					return;
			  	}
			  	//ecrit l'image
				nomFichier =path + "@@1" + Global.FITS;
				if (fluxIn.writeFits32(nomFichier,pic,header_2D_courant) == false)
				{
					return;
			  	}//if (fluxIn.writeFits32(nomFichier,pic,header_2D_courant) == false)
			  	nombre = 1;
			  	nom1 = "@@";
			}//if (nombre < 1)

			/*
			 * Effectue le traitement
			 * */
			Processing ProIn = new Processing();

			btn2DSoustraireGo.Enabled = false;
			btn2DTranslationGo.Enabled = false;
			btn2DSommeGo.Enabled = false;
			btn2DOffsetGo.Enabled = false;		
			btn2DSubskyGo.Enabled = false;	
			btn2DCropGo.Enabled = false;	
					
			// flag_vide records that an earlier step has already written the nom3 series. From
			// then on, each later step reads nom3 and overwrites it in place instead of starting
			// again from nom1. Example: with only nom4 and nom5 set, Soust2D reads nom1 and writes
			// nom3, then Cosme2D reads nom3 and writes nom3. If none of the four names is given,
			// no processing is done.
			bool flag_vide = false;
			if (nom2 != "")
			{
				//soustrait le fond du ciel
  				if (ProIn.Soust2D_ajuste(path,pathCalib,nom1,nom2,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
  				{
  					return;
  				}
  				flag_vide = true;
			} //soustraction fond du ciel
			if (nom4 != "")
			{
				//soustrait l'autre image du type offset
				if (flag_vide == true)
				{
  					//pour les frames suivantes :  utilise nom3 comme image de base
  					if (ProIn.Soust2D(path,pathCalib,nom3,nom4,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
  					{
  						return;
  					}//if (ProIn.Soust2D(path,pathCalib,nom3,nom4,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
	       		}
	       		else
	       		{
  					if (ProIn.Soust2D(path,pathCalib,nom1,nom4,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
  					{
  						return;
  					}//if (ProIn.Soust2D(path,pathCalib,nom1,nom4,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
	       		}//if (flag_vide == true)
  				flag_vide = true;
			}//if (nom4 != "")
			
			//correction cosmetique
			string nom5 = txt2DCosmetiqueNom2.Text;
			if (nom5 != "")
			{
				if (flag_vide == true)
				{
  					if (ProIn.Cosme2D(path,pathCalib,nom3,nom5,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
  					{
  						return;
  					}//if (ProIn.Cosme2D(path,pathCalib,nom3,nom5,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
	       		}
	       		else
	       		{
  					if (ProIn.Cosme2D(path,pathCalib,nom1,nom5,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
  					{
  						return;
  					}//if (ProIn.Cosme2D(path,pathCalib,nom1,nom5,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
	       		}//if (flag_vide == true)
  				flag_vide = true;
			}//if (nom5 != "")			

			//divise par l'offset pour corrige des pixels presque morts
			string nom6 = txt2DDiviserNom2.Text.Trim();
			// Division is the last step, so flag_vide is not set after it.
			if (nom6 != "")
			{
				if (flag_vide == true)
				{
  					if (ProIn.Div2D(path,pathCalib,nom3,nom6,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
  					{
  						return;
  					}
	       		}
	       		else
	       		{
  					if (ProIn.Div2D(path,pathCalib,nom1,nom6,nom3,nombre,ref header_2D_courant,txt2DOut) == false)
  					{
  						return;
  					}
	       		}//if (flag_vide == true)
			}//if (nom6 != "")			
			
			
  			btn2DSoustraireGo.Enabled = true;
  			btn2DTranslationGo.Enabled = true;
			btn2DSommeGo.Enabled = true;
			btn2DOffsetGo.Enabled = true;
			btn2DSubskyGo.Enabled = true;	
			btn2DCropGo.Enabled = true;	
  			
			return;
			}//try
			catch (Exception ex)
			{
				MessageBox.Show("Erreur : " + ex);
			   	btn2DSoustraireGo.Enabled = true;
			  	btn2DTranslationGo.Enabled = true;
				btn2DSommeGo.Enabled = true;
				btn2DOffsetGo.Enabled = true;
				btn2DSubskyGo.Enabled = true;
				btn2DCropGo.Enabled = true;
			} //try
			finally
			{
			  	// Finally runs on every exit, including the early returns after a failed step and
			  	// the validation returns. The six buttons therefore end up enabled on every path.
			  	btn2DSoustraireGo.Enabled = true;
			  	btn2DTranslationGo.Enabled = true;
				btn2DSommeGo.Enabled = true;
				btn2DOffsetGo.Enabled = true;
				btn2DSubskyGo.Enabled = true;
				btn2DCropGo.Enabled = true;
			} //try
		}//private void btn2DSoustraireGo_Click(object sender, EventArgs e)

		/// <summary>
		/// Same counting loop, applied to the first name of the 2D subtraction series.
		/// </summary>
		private void btn2DSoustraireGetNb_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
	  			fichier = path + txt2DSoustraireNom1.Text.Trim() + nombre.ToString() + Global.FITS;
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txt2DSoustraireNombre.Text = nombre.ToString();
  			return;			
		}//private void btn2DSoustraireGetNb_Click(object sender, EventArgs e)

		/// <summary>
		/// Registers a series nom1 into nom2, using either one reference star or three. All six
		/// coordinates and the search size must parse, even in one-star mode where only X and Y are
		/// used. The count must be at least 1 and the search size at least 2.
		/// </summary>
		private void btn2DTranslationGo_Click(object sender, EventArgs e)
		{
			try
			{
				string path =  txtPath.Text.Trim();
				/*
				 * Verification du chemin d'execution
				 * */
				if  (path == "")
				{
					MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}//if (chemin == "")
				if (path.Substring(path.Length-1,1) != @"\") path += @"\";

				//recupere les valeurs
				string nom1 = txt2DTranslationNom1.Text;
				string nom2 = txt2DTranslationNom2.Text;
				int nombre;			
				bool result = int.TryParse(txt2DTranslationNombre.Text, out nombre);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("Le nombre d'images est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid number of images.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)
				int x;
				result = int.TryParse(txt2DTranslationX.Text,out x);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La coordonnée X est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid X-value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)
				int y;			
				result = int.TryParse(txt2DTranslationY.Text,out y);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La coordonnée Y est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid Y-value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)

				int x2;
				result = int.TryParse(txt2DTranslationX2.Text,out x2);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La coordonnée X2 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid X2-value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)
				int y2;			
				result = int.TryParse(txt2DTranslationY2.Text,out y2);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La coordonnée Y2 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid Y2-value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)

				int x3;
				result = int.TryParse(txt2DTranslationX3.Text,out x3);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La coordonnée X3 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid X3-value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)
				int y3;			
				result = int.TryParse(txt2DTranslationY3.Text,out y3);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La coordonnée Y3 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid Y3-value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)
				
				int w;			
				result = int.TryParse(txt2DTranslationW.Text,out w);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La valeur de la taille de recherche est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid find zone size value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)
				
				if (nombre < 1)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("Le nombre d'images est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid number of images.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (nombre < 1)
				if (w < 2)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La taille de la zone de la recherche est trop petite.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Too small search zone size.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (w < 2)
				
				/*
				 * Effectue le traitement
				 * */
				Processing ProIn = new Processing();
	
				btn2DSoustraireGo.Enabled = false;
				btn2DTranslationGo.Enabled = false;
				btn2DSommeGo.Enabled = false;
				btn2DOffsetGo.Enabled = false;		
				btn2DSubskyGo.Enabled = false;	
				btn2DCropGo.Enabled = false;	

				if (radio_UneEtoile.Checked == true)
				{
		  			// The search window is centred on (x, y) with half-width w/2, using integer
		  			// division. Example: x=100 and w=21 give 21/2=10, so the window runs from 90
		  			// to 110. An odd w therefore gives a window one pixel narrower than w.
		  			int fenetreX1 = x - w/2;
					int fenetreX2 = x + w/2;
					int fenetreY1 = y - w/2;
					int fenetreY2 = y + w/2;
					ProIn.registration(path,nom1,nom2,nombre,fenetreX1,fenetreY1,fenetreX2,fenetreY2,radioInterpolSpline.Checked,ref header_2D_courant, txt2DOut);
				}
				else
				{
                    // In three-star mode the three positions go in as parallel arrays, and the
                    // search size is passed as w itself rather than as a window.
                    // radioInterpolSpline selects the interpolation in both modes.
                    int[] xstar = new int[3];
                    int[] ystar = new int[3];
                    xstar[0] = x;
                    ystar[0] = y;
                    xstar [1] = x2;
                    ystar [1] = y2;
                    xstar [2] = x3;
                    ystar [2] = y3;
                    
                    ProIn.registration3p(path,nom1,nom2,nombre,xstar,ystar,w,radioInterpolSpline.Checked,ref header_2D_courant, txt2DOut);
				}
				
  				btn2DSoustraireGo.Enabled = true;
  				btn2DTranslationGo.Enabled = true;
				btn2DSommeGo.Enabled = true;
				btn2DOffsetGo.Enabled = true;		
				btn2DSubskyGo.Enabled = true;	
				btn2DCropGo.Enabled = true;	
				
				return;
			} //try
			catch (Exception ex)
			{
				MessageBox.Show("Erreur : " + ex);
  				btn2DSoustraireGo.Enabled = true;
				btn2DTranslationGo.Enabled = true;
				btn2DSommeGo.Enabled = true;
				btn2DOffsetGo.Enabled = true;		
				btn2DSubskyGo.Enabled = true;	
				btn2DCropGo.Enabled = true;	
			}//try			
		}//private void btn2DTranslationGo_Click(object sender, EventArgs e)

		/// <summary>
		/// Same counting loop, applied to the first name of the registration series.
		/// </summary>
		private void btn2DTranslationNb_Click(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
	  			fichier = path + txt2DTranslationNom1.Text.Trim() + nombre.ToString() + Global.FITS;
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txt2DTranslationNombre.Text = nombre.ToString();
  			return;			
		}//private void btn2DTranslationNb_Click(object sender, EventArgs e)

		/// <summary>
		/// Same counting loop, applied to the first name of the sum series.
		/// </summary>
		private void btn2DSommeNb_Click_1(object sender, EventArgs e)
		{
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Le chemin du répertoire de travail n'est pas fourni.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

  			int nombre= 0;
  			string fichier;
  			do
  			{
	  			nombre++;
	  			fichier = path + txt2DSommeNom1.Text.Trim() + nombre.ToString() + Global.FITS;
  			} while (File.Exists(fichier));
  			nombre = nombre - 1;
  			txt2DSommeNombre.Text = nombre.ToString();
  			return;			
		}//private void btn2DSommeNb_Click_1(object sender, EventArgs e)

		/// <summary>
		/// Stacks the nom1 series into nom2. It uses a plain sum through Add2, or a sigma-clipped
		/// sum through Add_clip when chk2DSommeRejection is checked.
		/// </summary>
		private void btn2DSommeGo_Click_1(object sender, EventArgs e)
		{
			try
			{
				
			string path =  txtPath.Text.Trim();
			/*
			 * Verification du chemin d'execution
			 * */
			if  (path == "")
			{
				MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}//if (chemin == "")
			if (path.Substring(path.Length-1,1) != @"\") path += @"\";

			string nom1 =  txt2DSommeNom1.Text;
			string nom2 =  txt2DSommeNom2.Text;
			int nombre;			
			bool result = int.TryParse(txt2DSommeNombre.Text, out nombre);
			if (result == false)
			{
				if (Global.LANGUE == "FR")
				{
		       		MessageBox.Show("Le nombre d'images est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
	        	}
	        	else 
	        	{
		       		MessageBox.Show("Invalid number of images.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
	        	}//if (Global.LANGUE == "FR")
			  	return;
			}//if (result == false)

			// 500 is only the starting value. The threshold is parsed, and used, only when
			// rejection is checked, and Add2 does not receive it.
			int seuil_rejet_sigma = 500;
			if (chk2DSommeRejection.Checked == true)
			{
			  	result = int.TryParse(txt2DSommeSeuil.Text,out seuil_rejet_sigma);
				if (result == false)
				{
					if (Global.LANGUE == "FR")
					{
			       		MessageBox.Show("La valeur du seuil est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}
		        	else 
		        	{
			       		MessageBox.Show("Invalid thershold value.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
		        	}//if (Global.LANGUE == "FR")
				  	return;
				}//if (result == false)
			} //if (chk2DSommeRejection.Checked == true)
			
			// The count range is checked after the threshold parse, so a bad threshold is reported
			// before a bad count.
			if (nombre < 1)
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Le nombre d'images est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("Invalid number of images.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}//if (Global.LANGUE == "FR")
			   	return;
			}//if (nombre < 1)
			
			/*
			 * Effectue le traitement
			 * */
  			Processing ProIn = new Processing();  
			
			btn2DSoustraireGo.Enabled = false;
			btn2DTranslationGo.Enabled = false;
			btn2DSommeGo.Enabled = false;
			btn2DOffsetGo.Enabled = false;		
			btn2DSubskyGo.Enabled = false;	
			btn2DCropGo.Enabled = false;

			if (chk2DSommeRejection.Checked == false)
			{
  				ProIn.Add2(path,nom1,nombre,nom2, ref header_2D_courant, txt2DOut);
  			}
  			else
  			{
  			  	ProIn.Add_clip(path,nom1,nombre,nom2,seuil_rejet_sigma,ref header_2D_courant, txt2DOut);
  			}
  			
  			btn2DSoustraireGo.Enabled = true;
  			btn2DTranslationGo.Enabled = true;
			btn2DSommeGo.Enabled = true;
			btn2DOffsetGo.Enabled = true;		
			btn2DSubskyGo.Enabled = true;	
			btn2DCropGo.Enabled = true;	
  			
			return;
			} //try
			catch (Exception ex)
			{
				// Any exception from the stacking calls lands here, and the catch enables the six
				// buttons again.
				MessageBox.Show("Erreur : " + ex);
			  	btn2DSoustraireGo.Enabled = true;
			  	btn2DTranslationGo.Enabled = true;
				btn2DSommeGo.Enabled = true;
				btn2DOffsetGo.Enabled = true;		
				btn2DSubskyGo.Enabled = true;	
				btn2DCropGo.Enabled = true;	
			}//try
		}//private void btn2DSommeGo_Click_1(object sender, EventArgs e)
	}
}
