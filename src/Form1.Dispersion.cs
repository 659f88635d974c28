/*
 * Drives the dispersion and linearity parts of the main form: it recalls and runs typed commands,
 * checks text-box input for three linearity actions and hands it to Processing, shows or hides the
 * dispersion window while locking the other profile buttons, rebuilds the current profile from
 * polynomial coefficients, and saves or loads coefficient and line-list .lst files. ExecuteCommand
 * and the three linearity handlers build the working directory from txtPath and add a trailing
 * backslash before making any path. btnGoLin2_Click writes its fitted coefficients as text into
 * the boxes that the two correction handlers later parse back. The command history is a fixed-size
 * ring: ExecuteCommand writes it and the key handler reads it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Recalls earlier commands with the arrow keys. Key value 38 is Up and 40 is Down.
		/// Command_History_Pointer is the next slot to be written, and Command_Scrolling_Index is
		/// an offset from it that wraps within the array length.
		/// </summary>
		void txtCommande_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 38)
			{
				// Right after ExecuteCommand the offset is 0, so the first Up wraps it to
				// Length-1. With Length 10 and pointer 3 this gives index 9, and the slot is
				// (10+3+9)%10 = 2, the command stored last.
				Command_Scrolling_Index -= 1;
				if (Command_Scrolling_Index < 0)
				{
					Command_Scrolling_Index = Command_History_List.Length - 1;
				}
			
				// The modulo keeps the slot inside the array whatever the offset. Unused slots
				// hold whatever the array was created with, so stepping onto one puts that value
				// into the box.
				int i = (Command_History_List.Length + Command_History_Pointer + Command_Scrolling_Index) % Command_History_List.Length;

				txtCommande.Text = Command_History_List[i];
				// Puts the caret at the end of the recalled text, and marking the key handled
				// stops the TextBox from also moving the caret for the arrow.
				txtCommande.SelectionStart = txtCommande.TextLength;
				e.Handled = true;
			}
			else if (e.KeyValue == 40)
			{
				// Down moves the offset forward and wraps Length-1 back to 0. From a fresh offset
				// of 0 it lands on slot pointer+1, which holds one of the older entries.
				Command_Scrolling_Index += 1;
				if (Command_Scrolling_Index > Command_History_List.Length - 1)
				{
					Command_Scrolling_Index = 0;
				}
			
				int i = (Command_History_List.Length + Command_History_Pointer + Command_Scrolling_Index) % Command_History_List.Length;

				txtCommande.Text = Command_History_List[i];
				txtCommande.SelectionStart = txtCommande.TextLength;
				e.Handled = true;
			}
		}
			
		/// <summary>
		/// Normalises the typed text, records it in the history ring, and then passes it with the
		/// working directory to Commande.GoCommande.
		/// </summary>
		private void ExecuteCommand(string command)
		{
			// Resetting the offset makes the next Up recall this command.
			Command_Scrolling_Index = 0;
				
			// upper -> lower
			command = command.Trim();
			// The command is lowercased before it is stored, so recalled entries come back
			// lowercased too.
			command = command.ToLower();

			// Blank input returns before the history is touched, so empty entries never take a
			// ring slot.
			if (command == "")
				return;
		
			// add the command to the history
			Command_History_List[Command_History_Pointer] = command;
			// The pointer wraps to 0 after the last slot, and each new command then overwrites the
			// oldest one.
			Command_History_Pointer += 1;
			if (Command_History_Pointer > Command_History_List.Length - 1)
			{
				Command_History_Pointer = 0;
			}
						
			// The command is already in the history at this point, so a missing path still leaves
			// it recallable.
			string chemin;
			chemin = txtPath.Text.Trim();
			// The empty test has to come before the Substring call below, because
			// Substring(Length-1,1) on an empty string throws. Example: "C:\data" becomes
			// "C:\data\".
			if (chemin == "")
			{
				System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
				return;
			}
			
			// chemin complet
			if (chemin.Substring(chemin.Length - 1, 1) != "\\")
				chemin += "\\";
			
			// GoCommande receives the display buffer, the current header, the spline choice, the
			// dispersion window and an output box, so the command can act on the shared form
			// state.
			Commande commande = new Commande();
				
			commande.GoCommande(chemin,command,buffer_display,
			                    header_2D_courant,radioInterpolSpline.Checked,frm_dispersion,txtOutInfo21);
		}
		
		/// <summary>
		/// Checks the inputs for the linearity fit, confirms that every numbered input file exists,
		/// runs Processing.ComputeLinearity, and shows the five resulting coefficients in two sets
		/// of boxes.
		/// </summary>
		void btnGoLin2_Click(object sender, System.EventArgs e)
		{
			try
			{
				string chemin;
				chemin = txtPath.Text.Trim();
				if (chemin == "")
				{
					System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}
			
				// chemin complet
				if (chemin.Substring(chemin.Length - 1, 1) != "\\")
					chemin += "\\";
				
				string input_second_header; 
				string output;
				// This is only the file prefix. The numbered files checked below are built from it
				// as prefix + index + Global.FITS.
				input_second_header = chemin + txtGenLin2.Text;
				output = chemin + txtOutLin2.Text;
				
				int nbimages;
				bool b;
				// The image count must parse as an integer and be at least 1. The two checks give
				// the same message.
				b = Int32.TryParse(txtNbLin2.Text, out nbimages);
				if (b == false)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Le nombre d'images est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("Invalid number of images.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				if (nbimages < 1)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Le nombre d'images est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("Invalid number of images.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				// The four corner coordinates are only parsed here. Their order and range are not
				// checked in this method.
				int x1,x2,y1,y2;
				b = Int32.TryParse(txtX1Lin2.Text, out x1);
				if (b == false)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("La coordonnée X1 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("Invalid X1 coordinates.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				b = Int32.TryParse(txtY1Lin2.Text, out y1);
				if (b == false)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("La coordonnée Y1 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("Invalid Y1 coordinates.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				b = Int32.TryParse(txtX2Lin2.Text, out x2);
				if (b == false)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("La coordonnée X2 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("Invalid X2 coordinates.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				b = Int32.TryParse(txtY2Lin2.Text, out y2);
				if (b == false)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("La coordonnée Y2 est invalide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("Invalid Y2 coordinates.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				
				int i;
				string second_header;
				// Files are numbered from 1 to nbimages inclusive. With prefix "lin" and 3 images,
				// lin1, lin2 and lin3 with the Global.FITS suffix must all exist, and the first
				// missing one stops the run.
				for (i = 1; i <= nbimages; i++)
				{
					// Unlike input_second_header, the prefix is trimmed here, so a prefix with
					// surrounding spaces is checked under a different name than the one passed to
					// ComputeLinearity.
					second_header = chemin + txtGenLin2.Text.Trim() + i.ToString() + Global.FITS;
					if (System.IO.File.Exists(second_header) == false)
					{
						if (Global.LANGUE == "FR")
						{
							MessageBox.Show("Le fichier " + second_header + " est introuvable.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
						}
						else
						{
							MessageBox.Show("The file " + second_header + " is not found.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
						}
						return;
					}
				}
				
				Processing processing = new Processing();
				
				// ComputeLinearity fills this five-element array. Its elements are read below as
				// coefficients a0 to a4.
				double[] rms = new double[5];
				
				// The button stays disabled for the duration of the synchronous call. If the call
				// throws, the catch does not turn it back on.
				btnGoLin.Enabled = false;
				processing.ComputeLinearity(input_second_header,output,nbimages,x1,y1,x2,y2,
				                            ref header_2D_courant,rms,txtOutInfo6);
				btnGoLin.Enabled = true;

				// a0 is shown in fixed notation with six decimals and a1 to a4 in exponent
				// notation with six significant digits. The correction handlers parse these
				// strings again, so they work with these rounded values.
				txtA0CorrectLin.Text = rms[0].ToString("0.000000");
				txtA1CorrectLin.Text = rms[1].ToString("E");
				txtA2CorrectLin.Text = rms[2].ToString("E");
				txtA3CorrectLin.Text = rms[3].ToString("E");
				txtA4CorrectLin.Text = rms[4].ToString("E");	
                
				// The same values also fill the single-file correction boxes, so btnLinGo2_Click
				// can use them without retyping.
				txtLinA02.Text = rms[0].ToString("0.000000");
				txtLinA12.Text = rms[1].ToString("E");
				txtLinA22.Text = rms[2].ToString("E");
				txtLinA32.Text = rms[3].ToString("E");
				txtLinA42.Text = rms[4].ToString("E");
			}
			catch(Exception err)
			{
				// The whole exception is shown, stack trace included, not only its message.
				MessageBox.Show("Erreur : " + err);
			}

		}
		
		/// <summary>
		/// Applies a linearity correction to a numbered series of images, using the five
		/// coefficients and the image count typed into the correction panel.
		/// </summary>
		void btnGoCorrectLin_Click(object sender, System.EventArgs e)
		{
			try
			{
				string chemin;
				chemin = txtPath.Text.Trim();
				if (chemin == "")
				{
					System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}
			
				// chemin complet
				if (chemin.Substring(chemin.Length - 1, 1) != "\\")
					chemin += "\\";
				
				string input_second_header; 
				string output;
				input_second_header = chemin + txtGenCorrectLin.Text;
				output = chemin + txtOutCorrectLin.Text;

				double a1,a2,a3,a0,a4;
				// Each coefficient is parsed with the current culture, the same culture used when
				// btnGoLin2_Click formatted them. The first failure stops the method.
				bool b = Double.TryParse(txtA0CorrectLin.Text, out a0);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a0 incorrect");
					return;
				}
				b = Double.TryParse(txtA1CorrectLin.Text, out a1);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a1 incorrect");
					return;
				}
				b = Double.TryParse(txtA2CorrectLin.Text, out a2);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a2 incorrect");
					return;
				}
				b = Double.TryParse(txtA3CorrectLin.Text, out a3);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a3 incorrect");
					return;
				}
				b = Double.TryParse(txtA4CorrectLin.Text, out a4);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a4 incorrect");
					return;
				}
				
				int nbimages;
				// The count is not range-checked here. A value of 0 or less makes the existence
				// loop below run zero times, and the value is passed on as it is.
				b = Int32.TryParse(txtNbCorrectLin.Text, out nbimages);
				if (b == false)
				{
					MessageBox.Show("ERREUR : nombre d'images incorrect");
					return;
				}
				
			
				int i;
				string second_header;
				for (i = 1; i <= nbimages; i++)
				{
					// Uses the same naming rule as the fit: trimmed prefix + index + Global.FITS,
					// checked from index 1 to nbimages.
					second_header = chemin + txtGenCorrectLin.Text.Trim() + i.ToString() + Global.FITS;
					if (System.IO.File.Exists(second_header) == false)
					{
						MessageBox.Show("Le fichier " + second_header + " est introuvable",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
						return;
					}
				}
				
				Processing processing = new Processing();
				
				btnGoLin.Enabled = false;
				processing.RectifLinearity2(input_second_header,output,nbimages,a0,a1,a2,a3,a4,
				                            ref header_2D_courant,txtOutInfo6);
				btnGoLin.Enabled = true;
				
			}
			catch(Exception err)
			{
				MessageBox.Show("Erreur : " + err);
			}
		}
		
		/// <summary>
		/// Applies the linearity correction to one input file named by txtLinIn2. It uses the
		/// second set of coefficient boxes and skips the image count and the existence check.
		/// </summary>
		void btnLinGo2_Click(object sender, System.EventArgs e)
		{
			try
			{
				string chemin;
				chemin = txtPath.Text.Trim();
				if (chemin == "")
				{
					System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}
			
				// chemin complet
				if (chemin.Substring(chemin.Length - 1, 1) != "\\")
					chemin += "\\";
				
				string input_second_header; 
				string output;
				input_second_header = chemin + txtLinIn2.Text;
				output = chemin + txtLinOut2.Text;

				double a1,a2,a3,a0,a4;
				// These boxes are filled by btnGoLin2_Click but can also be typed in by hand. Any
				// value that does not parse stops the method before Processing is created.
				bool b = Double.TryParse(txtLinA02.Text, out a0);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a0 incorrect");
					return;
				}
				b = Double.TryParse(txtLinA12.Text, out a1);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a1 incorrect");
					return;
				}
				b = Double.TryParse(txtLinA22.Text, out a2);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a2 incorrect");
					return;
				}
				b = Double.TryParse(txtLinA32.Text, out a3);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a3 incorrect");
					return;
				}
				b = Double.TryParse(txtLinA42.Text, out a4);
				if (b == false)
				{
					MessageBox.Show("ERREUR : coefficient a4 incorrect");
					return;
				}
				
				
				Processing processing = new Processing();
				
				btnGoLin.Enabled = false;
				processing.RectifLinearity3(input_second_header,output,
				                            a0,a1,a2,a3,a4,
				                            ref header_2D_courant,txtOutInfo6);
				btnGoLin.Enabled = true;
				
			}
			catch(Exception err)
			{
				MessageBox.Show("Erreur : " + err);
			}
		}
		
		/// <summary>
		/// Toggles the dispersion window. showStateDispersion is true while the window is shown,
		/// and OPEN and CLOSE only give the two boolean states readable names.
		/// </summary>
		void btn_Dispersion_Click(object sender, System.EventArgs e)
		{
			
			bool OPEN = true;
	        bool CLOSE = false;
					

			if (showStateDispersion == CLOSE) 
			{
				// open dialog box
				if (Global.LANGUE == "FR")
				{
					btn_Dispersion.Text = "Fermer";
				}
				else
				{
					btn_Dispersion.Text = "Close";
				}
				btn_Dispersion.ForeColor = Color.Red;
				
				// While the window is shown, the other profile tools are disabled, so the profile
				// cannot be changed through them while dispersion work is in progress.
				frm_dispersion.Show();
				btnSaveProfil.Enabled = false;
				btn_Decouper.Enabled = false;
				btn_Reponse.Enabled = false;
				btn_H2O.Enabled = false;
				btn_Normalisation.Enabled = false;
				btn_Normalisation2.Enabled = false;
				btn_Filtrage.Enabled = false;
				btn_Shift.Enabled = false;
				btn_Math.Enabled = false;
				btn_FWHM.Enabled = false;
				btn_Ratio.Enabled = false;
				BtnCopier.Enabled = false;
				btn_DisplayDataBase.Enabled = false;
				btn_Editer.Enabled = false;
				// Moves focus to the plot, so keyboard input goes there and not to the button that
				// was just clicked.
				picPlot3.Focus();
			}
			else if (showStateDispersion == OPEN) 
			{
				// The close branch restores the caption and colour and turns the same buttons back
				// on that the open branch turned off.
				btn_Dispersion.Text = "Dispersion";
				btn_Dispersion.ForeColor = Color.Black;

	            frm_dispersion.Hide();
				btnSaveProfil.Enabled = true;
				btn_Reponse.Enabled = true;
				btn_Decouper.Enabled = true;
				btn_H2O.Enabled = true;
				btn_Normalisation.Enabled = true;
				btn_Normalisation2.Enabled = true;
				btn_Filtrage.Enabled = true;
				btn_Shift.Enabled = true;
				btn_Math.Enabled = true;
				btn_FWHM.Enabled = true;
				btn_Ratio.Enabled = true;
				BtnCopier.Enabled = true;
				btn_DisplayDataBase.Enabled = true;
				btn_Editer.Enabled = true;
	        } 
	        // The flag is flipped once after either branch, so it always matches the branch just
	        // taken.
	        showStateDispersion = ! showStateDispersion;
		}
    
		/// <summary>
		/// Hides the dispersion window and re-enables the profile buttons without going through the
		/// button click. Expects the window to be open, because the flag is inverted rather than
		/// set to false.
		/// </summary>
		public void Fermer_Dispersion()
		{
			btn_Dispersion.Text = "Dispersion";
			btn_Dispersion.ForeColor = Color.Black;

			frm_dispersion.Hide();
			btnSaveProfil.Enabled = true;
			btn_Decouper.Enabled = true;
			btn_Reponse.Enabled = true;
			btn_H2O.Enabled = true;
			btn_Normalisation.Enabled = true;
			btn_Normalisation2.Enabled = true;
			btn_Filtrage.Enabled = true;
			btn_Shift.Enabled = true;
			btn_Math.Enabled = true;
			btn_FWHM.Enabled = true;
			btn_Ratio.Enabled = true;
			BtnCopier.Enabled = true;
			btn_DisplayDataBase.Enabled = true;
			btn_Editer.Enabled = true;
	        
	        showStateDispersion = ! showStateDispersion;
		}
		
		// a0 a1 a2 a3 a4
		public void MakePic2Data(double[] coefs)
		{
			// coef de resolution = 1.5
			
			int n = profil_courant.Length / 2;
			
			// Copies the intensity column of the current profile, which is stored as rows of (x,
			// intensity). A 1000-row profile has Length 2000, so n is 1000.
			double[] y = new double[n];
			int i;
			for (i = 0; i < n; i++)
			{
				y[i] = profil_courant[i,1];
			}

			Processing processing = new Processing();
			// The width value passed on is coefs[1] divided by the resolution coefficient 1.5.
			// With coefs[1] = 0.3 it is 0.2.
			double e = coefs[1] / 1.5;
			double fwhm = 0.0;
			
			// This 1x1 array is only a placeholder. pic2data3 takes it by ref and returns the real
			// result, with row 0 read as wavelengths and row 1 as intensities.
			double[,] lambda = new double[1,1];
			
			// The coefficients go in from highest to lowest index, followed by 0.0, coefs[0] and
			// the width computed above. fwhm comes back by ref but is not used after the call.
			processing.pic2data3(y,ref lambda,coefs[4],coefs[3],coefs[2],coefs[1],coefs[0],0.0,coefs[0]+0,e,radioInterpolSpline.Checked,ref fwhm);
			
			Clear_Header_Profil();
				
			// nombre de pics
			n = lambda.Length / 2;
			// The header is built from the first wavelength and the step between the first two
			// columns, so the result needs at least two columns. Example: 6500.0 and 6500.5 give
			// crval1 6500.0 and cd1 0.5.
			double crval1 = lambda[0,0];
			double cd1 = lambda[0,1]-lambda[0,0];
			Set_Header_Dialog_From_DAT(n,crval1,cd1,"");
			
			// définit m_profilWidth = n
			// copie dans profil_courant_copie[n][2]
			
			m_profilWidth = n;		// comme ca si je clique droit sur un spectre ou image
									// tout va vite
			profil_courant = new double[n,2];
			// The working profile and both copies are reallocated at the new length.
			// profil_courant_copie2 keeps only the intensities.
			profil_courant_copie = new double[n,2];
			profil_courant_copie2 = new double[n]; // que de l'intensite
			
			// on l'initialise avec un doute
			profil_H2O = new double[0,0];
			// The water-vapour and ratio profiles are emptied to 0x0, so arrays sized for the old
			// profile are not used with the new one.
			profil_ratio = new double[0,0];
						
			for (i = 0; i < n; i++)
			{
				// lambda is indexed [row, column], while profil_courant is [row, x/intensity], so
				// the data is transposed while it is copied.
				profil_courant[i,0] = lambda[0,i];
				profil_courant[i,1] = lambda[1,i];
				
				profil_courant_copie[i,0] = profil_courant[i,0];
				profil_courant_copie[i,1] = profil_courant[i,1];
				
				profil_courant_copie2[i] = profil_courant[i,1];
			}

			// The scale is the panel width divided by the profile width, capped at 1. With an
			// 800-pixel panel and 1000 points the scale is 0.8, and 1000 <= 800/0.8 hides the
			// scrollbar. With 500 points the scale is capped at 1 and 500 <= 800 hides it as well.
			m_scale_profil = (double)(m_panWidthNorm) / (double) m_profilWidth;
			if (m_scale_profil > 1) m_scale_profil = 1;
			if (m_profilWidth <=  ((double)(m_panWidthNorm) / m_scale_profil))
			{
			    hScrollNorm.Visible = false;
			}
			else
			{
			    hScrollNorm.Visible = true;
			    hScrollNorm.Value = 0;
			}
			// Display starts at the first point and at the first zoom entry, with one graph to
			// draw, and Invalidate triggers the repaint.
			m_profil_x0 = 0; // x start for display normalisation profile image				      
				
			comboZoom.Enabled = true;
			comboZoom.SelectedIndex = 0;
			m_nb_graph_to_plot = 1;
			picPlot3.Invalidate();		
		}
		
		/// <summary>
		/// Writes the five polynomial coefficient strings, A0 to A4, one per line in that order.
		/// This is the layout LoadPolynom reads back.
		/// </summary>
		public void SavePolynom()
		{
			try
			{
				System.Windows.Forms.SaveFileDialog OpenFileDialog1 = new System.Windows.Forms.SaveFileDialog();
				if (Global.LANGUE == "FR")
				{
					OpenFileDialog1.Filter = "Fichier LST (*.lst)|*.lst";
				}
				else
				{
					OpenFileDialog1.Filter = "LST file (*.lst)|*.lst";
				}
				OpenFileDialog1.CheckFileExists = false;
				string filename = "";
				if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (OpenFileDialog1.FileName.Length > 0) 
					{
						filename = OpenFileDialog1.FileName;
					}
				}
				else
				{	
					return;
				}
				System.IO.StreamWriter sr;
				// Any failure from here on, including opening the file, is caught below and shown
				// as its message.
				sr = new StreamWriter(filename);
				
				string str;
				str = frm_dispersion.A0_str;
				sr.WriteLine(str);
				str = frm_dispersion.A1_str;
				sr.WriteLine(str);
				str = frm_dispersion.A2_str;
				sr.WriteLine(str);
				str = frm_dispersion.A3_str;
				sr.WriteLine(str);
				str = frm_dispersion.A4_str;
				sr.WriteLine(str);
				sr.Flush();
				sr.Close();
			}
			catch(Exception err)
			{
				MessageBox.Show("Erreur : " + err.Message);
			}
		}
		
		/// <summary>
		/// Writes the dispersion window's 13 line slots, one "wavelength position" pair per line
		/// and separated by a space, in the two-column layout that LoadDispersionLineList expects.
		/// </summary>
		public void SaveDispersionLineList()
		{
			try
			{
				System.Windows.Forms.SaveFileDialog OpenFileDialog1 = new System.Windows.Forms.SaveFileDialog();
				if (Global.LANGUE == "FR")
				{
					OpenFileDialog1.Filter = "Fichier LST (*.lst)|*.lst";
				}
				else
				{
					OpenFileDialog1.Filter = "LST file (*.lst)|*.lst";
				}
				OpenFileDialog1.CheckFileExists = false;
				string filename = "";
				if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (OpenFileDialog1.FileName.Length > 0) 
					{
						filename = OpenFileDialog1.FileName;
					}
				}
				else
				{	
					return;
				}
				System.IO.StreamWriter sr;
				sr = new StreamWriter(filename);
				
				string str,pos;
				str = frm_dispersion.Lambda1;
				pos = frm_dispersion.Pos_str1;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				// An empty wavelength turns both fields into NA, so a position without a
				// wavelength is not saved. Example: Lambda4 "" with Pos_str4 "512" is written as
				// "NA NA", and "6562.8" with an empty position as "6562.8 NA".
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				string buf = str + " " + pos;
				sr.WriteLine(buf);
				
				str = frm_dispersion.Lambda2;
				pos = frm_dispersion.Pos_str2;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda3;
				pos = frm_dispersion.Pos_str3;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda4;
				pos = frm_dispersion.Pos_str4;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda5;
				pos = frm_dispersion.Pos_str5;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda6;
				pos = frm_dispersion.Pos_str6;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda7;
				pos = frm_dispersion.Pos_str7;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda8;
				pos = frm_dispersion.Pos_str8;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);
				
				str = frm_dispersion.Lambda9;
				pos = frm_dispersion.Pos_str9;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda10;
				pos = frm_dispersion.Pos_str10;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda11;
				pos = frm_dispersion.Pos_str11;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda12;
				pos = frm_dispersion.Pos_str12;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				str = frm_dispersion.Lambda13;
				pos = frm_dispersion.Pos_str13;
				if (String.IsNullOrEmpty(pos)) pos = "NA";
				if (str.Length == 0) { str = "NA"; pos = "NA";}
				buf = str + " " + pos;
				sr.WriteLine(buf);

				sr.Flush();
				sr.Close();
			}
			catch(Exception err)
			{
				MessageBox.Show("Erreur : " + err.Message);
			}
		}

		/// <summary>
		/// Reads the coefficient file twice. The first pass counts the non-blank lines and rejects
		/// 0 or more than 5. The second pass assigns the values in order to A0_str to A4_str.
		/// </summary>
		public void LoadPolynom()
		{
			try
			{
				System.Windows.Forms.OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
				if (Global.LANGUE == "FR")
				{
					OpenFileDialog1.Filter = "Fichier LST (*.lst)|*.lst";
				}
				else
				{
					OpenFileDialog1.Filter = "LST file (*.lst)|*.lst";
				}
				// With an OpenFileDialog this lets a name that does not exist through the dialog.
				// StreamReader then throws, and the catch shows the message.
				OpenFileDialog1.CheckFileExists = false;
				string filename = "";
				if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (OpenFileDialog1.FileName.Length > 0) 
					{
						filename = OpenFileDialog1.FileName;
					}
				}
				else
				{	
					return;
				}
				
				System.IO.StreamReader sr;
				sr = new StreamReader(filename);
				
				string buf;
				int nlignes = 0;
				while((buf = sr.ReadLine())!= null)
				{
					buf = buf.Trim();
					if (buf.Length == 0) continue;
					nlignes++;
				}
				// The first reader is closed before the second pass reopens the file from the
				// start.
				sr.Close();
				sr.Dispose();
				if (nlignes == 0)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Le fichier " + filename  + " est vide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else 
					{
						MessageBox.Show("The file " + filename  + " is empty.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				// A file with fewer than 5 lines is accepted and only fills the first
				// coefficients. The later ones keep their current values.
				if (nlignes > 5)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Le fichier " + filename  + " n'est pas compatible (trop de lignes).",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("The file " + filename  + " is not compatible (too many lines).",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				string[] words;
				char[] charSeparators = new char[]{' ', '\t' };

				sr = new StreamReader(filename);
				nlignes = 0;
				while((buf = sr.ReadLine())!= null)
				{
					buf = buf.Trim();
					if (buf.Length == 0) continue;
					words = buf.Split(charSeparators,StringSplitOptions.RemoveEmptyEntries);
					// Each line must hold exactly one token. The lines before a bad one have
					// already been assigned when the method returns here, so a rejected file can
					// leave a partial update.
					if (words.Length != 1)
					{
						if (Global.LANGUE == "FR")
						{
							MessageBox.Show("Le nombre de colonnes est différent de l'unité " +
							                "\r\ndans la ligne : " + buf + 
							                "\r\ndu fichier : " + filename,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
						}
						else
						{
						    MessageBox.Show("The number of colum is different to unity " +
							                "\r\ndat the line: " + buf + 
							                "\r\nof file: " + filename,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);					    
						}
						sr.Close();
						sr.Dispose();
						return;
					}
					string str = words[0].Trim();
					// NA, which SaveDispersionLineList writes for an empty wavelength, is read
					// here as the coefficient "0".
					if (str == "NA")
						str = "0";
					nlignes++;
					if (nlignes == 1)
					{
						frm_dispersion.A0_str = str;
					}
					else if (nlignes == 2)
					{
						frm_dispersion.A1_str = str;
					}
					else if (nlignes == 3)
					{
						frm_dispersion.A2_str = str;
					}
					else if (nlignes == 4)
					{
						frm_dispersion.A3_str = str;
					}
					else if (nlignes == 5)
					{
						frm_dispersion.A4_str = str;
					}
				}
				sr.Close();
				sr.Dispose();
			}
			catch(Exception err)
			{
				MessageBox.Show("Erreur : " + err.Message);
			}
		}
		
		/// <summary>
		/// Same two-pass reading as LoadPolynom, for up to 13 lines of two tokens each. The lines
		/// fill Lambda1/Pos_str1 to Lambda13/Pos_str13 in file order.
		/// </summary>
		public void LoadDispersionLineList()
		{
			try
			{
				System.Windows.Forms.OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
				if (Global.LANGUE == "FR")
				{
					OpenFileDialog1.Filter = "Fichier LST (*.lst)|*.lst";
				}
				else
				{
					OpenFileDialog1.Filter = "LST file (*.lst)|*.lst";
				}
				OpenFileDialog1.CheckFileExists = false;
				string filename = "";
				if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (OpenFileDialog1.FileName.Length > 0) 
					{
						filename = OpenFileDialog1.FileName;
					}
				}
				else
				{	
					return;
				}
				
				System.IO.StreamReader sr;
				sr = new StreamReader(filename);
				
				string buf;
				int nlignes = 0;
				while((buf = sr.ReadLine())!= null)
				{
					buf = buf.Trim();
					if (buf.Length == 0) continue;
					nlignes++;
				}
				sr.Close();
				sr.Dispose();
				if (nlignes == 0)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Le fichier " + filename  + " est vide.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else 
					{
						MessageBox.Show("The file " + filename  + " is empty.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				// Fewer than 13 lines is allowed. The slots after the last line keep their
				// previous contents.
				if (nlignes > 13)
				{
					if (Global.LANGUE == "FR")
					{
						MessageBox.Show("Le fichier " + filename  + " n'est pas compatible (trop de lignes).",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show("The file " + filename  + " is not compatible (too many lines).",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					return;
				}
				string[] words;
				char[] charSeparators = new char[]{' ', '\t' };

				sr = new StreamReader(filename);
				nlignes = 0;
				while((buf = sr.ReadLine())!= null)
				{
					buf = buf.Trim();
					if (buf.Length == 0) continue;
					words = buf.Split(charSeparators,StringSplitOptions.RemoveEmptyEntries);
					// A line of one or three tokens, for example a wavelength with no position,
					// stops loading. The slots filled from earlier lines stay filled.
					if (words.Length != 2)
					{
						if (Global.LANGUE == "FR")
						{
							MessageBox.Show("Le nombre de colonnes est différent de 2 " +
							                "\r\ndans la ligne : " + buf + 
							                "\r\ndu fichier : " + filename,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
						}
						else
						{
						    MessageBox.Show("The number of colum is different to 2 " +
							                "\r\ndat the line: " + buf + 
							                "\r\nof file: " + filename,Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);					    
						}
						sr.Close();
						sr.Dispose();
						return;
					}
					string str = words[0].Trim();
					string pos = words[1].Trim();
					// NA becomes an empty string, the reverse of what the save writes, so a saved
					// list loads back into the same empty and filled slots.
					if (str == "NA")
						str = "";
					if (pos == "NA")
						pos = "";
					nlignes++;
					if (nlignes == 1)
					{
						frm_dispersion.Lambda1 = str;
						frm_dispersion.Pos_str1 = pos;
					}
					else if (nlignes == 2)
					{
						frm_dispersion.Lambda2 = str;
						frm_dispersion.Pos_str2 = pos;
					}
					else if (nlignes == 3)
					{
						frm_dispersion.Lambda3 = str;
						frm_dispersion.Pos_str3 = pos;
					}
					else if (nlignes == 4)
					{
						frm_dispersion.Lambda4 = str;
						frm_dispersion.Pos_str4 = pos;
					}
					else if (nlignes == 5)
					{
						frm_dispersion.Lambda5 = str;
						frm_dispersion.Pos_str5 = pos;
					}
					else if (nlignes == 6)
					{
						frm_dispersion.Lambda6 = str;
						frm_dispersion.Pos_str6 = pos;
					}
					else if (nlignes == 7)
					{
						frm_dispersion.Lambda7 = str;
						frm_dispersion.Pos_str7 = pos;
					}
					else if (nlignes == 8)
					{
						frm_dispersion.Lambda8 = str;
						frm_dispersion.Pos_str8 = pos;
					}
					else if (nlignes == 9)
					{
						frm_dispersion.Lambda9 = str;
						frm_dispersion.Pos_str9 = pos;
					}
					else if (nlignes == 10)
					{
						frm_dispersion.Lambda10 = str;
						frm_dispersion.Pos_str10 = pos;
					}
					else if (nlignes == 11)
					{
						frm_dispersion.Lambda11 = str;
						frm_dispersion.Pos_str11 = pos;
					}
					else if (nlignes == 12)
					{
						frm_dispersion.Lambda12 = str;
						frm_dispersion.Pos_str12 = pos;
					}
					else if (nlignes == 13)
					{
						frm_dispersion.Lambda13 = str;
						frm_dispersion.Pos_str13 = pos;
					}
				}
				sr.Close();
				sr.Dispose();
			}
			catch(Exception err)
			{
				MessageBox.Show("Erreur : " + err.Message);
			}
		}
	}
}
