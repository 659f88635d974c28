/*
 * Handles the 1D profile panel of the main form. Most tool buttons (crop, H2O, shift, graphic
 * normalisation, FWHM, filter, header) toggle a companion dialog between shown and hidden, relabel
 * themselves in French or English, and keep a showState* flag that decides what the next click
 * does. While an editing tool is open, most of the other tool buttons are disabled. On closing,
 * several tools copy profil_courant into profil_courant_copie and profil_courant_copie2, while
 * CancelShift restores column 1 of profil_courant from profil_courant_copie. The public Fermer_*
 * methods repeat a closing branch and flip the same flags, so both paths must stay in step. The
 * file also maps zoom and scrollbar settings to the plotted window of picPlot3, loads a spectrum
 * through a file dialog, and saves the profile as FITS or DAT.
 */
using System;
using System.IO;

using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace dalsavan
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Clicks_Events
		/// <summary>
		/// Runs only when m_profil_valide is set. It puts Normalise_Lambda1 and Normalise_Lambda2
		/// in ascending order and rejects the pair when it falls outside the wavelength span in
		/// column 0 of profil_courant. It then passes the profile and both wavelengths to
		/// Processing.Compute_Normalisation and redraws one graph.
		/// </summary>
		public void Make_Normalisation()
		{
			if (m_profil_valide) 
			{	
				int	n = profil_courant.GetLength(0);
				double	lambda1;
				// The stored fields themselves are swapped, so the corrected order persists for
				// later calls. For example, 6600 and 6500 become 6500 and 6600.
				if (Normalise_Lambda1 > Normalise_Lambda2)
				{	//echange
					lambda1 = Normalise_Lambda1;
					Normalise_Lambda1 = Normalise_Lambda2;
					Normalise_Lambda2 = lambda1;
				}
				// Treats column 0 as ascending, so its first and last rows bound the span. With a
				// profile from 6400 to 6700, the pair 6500–6600 passes, while 6300–6600 shows the
				// error and returns without normalising.
				if ((Normalise_Lambda1 < profil_courant[0, 0]) || (Normalise_Lambda2 > profil_courant[n-1,0] )) 
				{
					System.Windows.Forms.MessageBox.Show ("Longueur d'onde de normalisation incorrecte.", Global.APPLICATION ,  MessageBoxButtons.OK,MessageBoxIcon.Hand);
					return;
				}
				Processing	proc = new Processing();
				proc.Compute_Normalisation (profil_courant, Normalise_Lambda1, Normalise_Lambda2);
				m_nb_graph_to_plot = 1;
				picPlot3.Invalidate();
			}
		}
		
		/// <summary>
		/// Discard path for the shift tool. It hides the dialog, copies only column 1 back from
		/// profil_courant_copie (wavelengths are left as they are), redraws, and re-enables the
		/// buttons that opening the shift tool disabled. It sets showStateShift to false outright
		/// instead of toggling it.
		/// </summary>
		public void CancelShift()
		{
			if (Global.LANGUE == "FR")
			{
				btn_Shift.Text = "Décalage";
			}
			else
			{
				btn_Shift.Text = "Shift";
			}
			btn_Shift.ForeColor = System.Drawing.Color.Black ;
			frm_shift.Hide();
			int	n = profil_courant.GetLength(0);
			// The copy must still hold the values taken at the last accepted close of a tool and
			// must have at least as many rows as profil_courant.
			for (int i=0; i < n; i++)
			{
				profil_courant[i, 1] = profil_courant_copie[i, 1];
			}
			m_nb_graph_to_plot = 1;
			picPlot3.Invalidate();
			btnSaveProfil.Enabled = true;
			btn_Decouper.Enabled = true;
			btn_Normalisation.Enabled = true;
			btn_Normalisation2.Enabled = true;
			btn_Filtrage.Enabled = true;
			btn_H2O.Enabled = true;
			btn_Dispersion.Enabled  = true;
			btn_Reponse.Enabled = true;
			btn_FWHM.Enabled = true;
			btn_Math.Enabled = true;
			btn_Ratio.Enabled = true;
			BtnCopier.Enabled = true;
			btn_DisplayDataBase.Enabled = true;
			btn_Editer.Enabled = true;
			showStateShift = false;
		}

		/// <summary>
		/// Opening shows frm_decouper and disables the other tools. Closing re-enables them, clears
		/// StateSelect and resets m_cursor_color to 0. Unlike H2O, shift, normalise and filter,
		/// closing here does not refresh the profile copies.
		/// </summary>
		private void btn_Decouper_Click(object sender, System.EventArgs e)
		{
			switch (showStateDecouper)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_Decouper.Text = "Fermer";
					}
					else
					{
						btn_Decouper.Text = "Close";
					}
					btn_Decouper.ForeColor = System.Drawing.Color.Red;
					frm_decouper.Show();
					picPlot3.Focus();
					btnSaveProfil.Enabled = false;
					btn_H2O.Enabled = false;
					btn_Dispersion.Enabled  = false;
					btn_Reponse.Enabled = false;
					btn_Normalisation.Enabled = false;
					btn_Normalisation2.Enabled = false;
					btn_Filtrage.Enabled = false;
					btn_Shift.Enabled  = false;
					btn_Math.Enabled = false;
					btn_FWHM.Enabled  = false;
					btn_Ratio.Enabled = false;
					BtnCopier.Enabled = false;
					btn_DisplayDataBase.Enabled = false;
					btn_Editer.Enabled = false;
					break;
				case true:
					if (Global.LANGUE == "FR")
					{
						btn_Decouper.Text = "Découper";
					}
					else
					{
						btn_Decouper.Text = "Crop";
					}
					btn_Decouper.ForeColor = System.Drawing.Color.Black ;
					frm_decouper.Hide();
					btnSaveProfil.Enabled = true;
					btn_H2O.Enabled = true;
					btn_Dispersion.Enabled  = true;
					btn_Reponse.Enabled = true;
					btn_Normalisation.Enabled = true;
					btn_Normalisation2.Enabled = true;
					btn_Filtrage.Enabled = true;
					btn_Shift.Enabled  = true;
					btn_Math.Enabled = true;
					btn_FWHM.Enabled  = true;
					btn_Ratio.Enabled = true;
					BtnCopier.Enabled = true;
					btn_DisplayDataBase.Enabled = true;
					btn_Editer.Enabled = true;
					StateSelect = false;
					m_cursor_color = 0;
					break;
			}
			// The flag flips after the branch runs, so the next click takes the opposite case.
			showStateDecouper = !showStateDecouper;
		}
		
		/// <summary>
		/// Returns before touching the flag when no profile is loaded, so the button stays in its
		/// closed state. Opening snapshots the profile into profil_ratio. Closing writes column 1
		/// of profil_ratio back into profil_courant, so whatever profil_ratio holds at that moment
		/// becomes the profile.
		/// </summary>
		private void btn_H2O_Click(object sender, System.EventArgs e)
		{
			if (profil_courant  == null)
			{
				return;
			}

			switch (showStateH2O)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_H2O.Text = "Fermer";
					}
					else
					{
						btn_H2O.Text = "Close";
					}
					btn_H2O.ForeColor = System.Drawing.Color.Red;
					frm_H2O.Show();
					picPlot3.Focus();

					int nbwl = profil_courant.GetLength(0);

					// Allocated anew at each opening with the current row count, so the write-back
					// at close matches the profile length.
					profil_ratio = new double[nbwl, 2];
					for (int i = 0; i < nbwl; i++)
					{
						profil_ratio[i, 0] = profil_courant[i, 0];
						profil_ratio[i, 1] = profil_courant[i, 1];
					}


					btnSaveProfil.Enabled = false;
					btn_Decouper.Enabled = false;
					btn_Dispersion.Enabled  = false;
					btn_Reponse.Enabled = false;
					btn_Normalisation.Enabled = false;
					btn_Normalisation2.Enabled = false;
					btn_Filtrage.Enabled = false;
					btn_Shift.Enabled  = false;
					btn_Math.Enabled = false;
					btn_FWHM.Enabled  = false;
					btn_Ratio.Enabled = false;
					BtnCopier.Enabled = false;
					btn_DisplayDataBase.Enabled = false;
					btn_Editer.Enabled = false;
					break;
				case true:
					// The label is the same in both languages, so no language test is made.
					btn_H2O.Text = "H2O";
					btn_H2O.ForeColor = System.Drawing.Color.Black ;
					frm_H2O.Hide();
					int	m = profil_courant.GetLength(0);
					for (int i=0; i<m; i++)
					{
						profil_courant[i, 1] = profil_ratio[i, 1];
					}

					// Makes the accepted result the new baseline, so a later CancelShift restores
					// to this state rather than to an older one.
					if (profil_courant != null)
					{
						for (int i = 0; i < m; i++)
						{
							profil_courant_copie[i, 0] = profil_courant[i, 0];
							profil_courant_copie[i, 1] = profil_courant[i, 1];
							profil_courant_copie2[i] = profil_courant[i, 1];
						}
					}
					m_nb_graph_to_plot = 1;
					picPlot3.Invalidate();
					btnSaveProfil.Enabled = true;
					btn_Decouper.Enabled = true;
					btn_Dispersion.Enabled  = true;
					btn_Reponse.Enabled = true;
					btn_Normalisation.Enabled = true;
					btn_Normalisation2.Enabled = true;
					btn_Filtrage.Enabled = true;
					btn_Shift.Enabled  = true;
					btn_Math.Enabled = true;
					btn_FWHM.Enabled  = true;
					btn_Ratio.Enabled = true;
					BtnCopier.Enabled = true;
					btn_DisplayDataBase.Enabled = true;
					btn_Editer.Enabled = true;
					break;
			}
			showStateH2O = !showStateH2O;
		}	
	
		/// <summary>
		/// Opening shows frm_shift and disables the other tools. Closing through this button keeps
		/// the shifted values by copying them into both copies, whereas CancelShift throws them
		/// away.
		/// </summary>
		private void btn_Shift_Click(object sender, System.EventArgs e)
		{
			switch (showStateShift)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_Shift.Text = "Fermer";
					}
					else
					{
						btn_Shift.Text = "Close";
					}
					btn_Shift.ForeColor = System.Drawing.Color.Red;
					frm_shift.Show();
					picPlot3.Focus();
					btnSaveProfil.Enabled = false;
					btn_Decouper.Enabled = false;
					btn_H2O.Enabled = false;
					btn_Dispersion.Enabled  = false;
					btn_Reponse.Enabled = false;
					btn_Normalisation.Enabled = false;
					btn_Normalisation2.Enabled = false;
					btn_Filtrage.Enabled = false;
					btn_Math.Enabled = false;
					btn_FWHM.Enabled  = false;
					btn_Ratio.Enabled = false;
					BtnCopier.Enabled = false;
					btn_DisplayDataBase.Enabled = false;
					btn_Editer.Enabled = false;
					break;
				case true:
					if (Global.LANGUE == "FR")
					{
						btn_Shift.Text = "Décalage";
					}
					else
					{
						btn_Shift.Text = "Shift";
					}
					btn_Shift.ForeColor = System.Drawing.Color.Black ;
					frm_shift.Hide();
					int	n = profil_courant.GetLength(0);
					if (profil_courant != null)
					{
						// Refreshes the baseline with the accepted shift, using the same copy loop
						// as the other accepting closes.
						for (int i = 0; i < n; i++)
						{
							profil_courant_copie[i, 0] = profil_courant[i, 0];
							profil_courant_copie[i, 1] = profil_courant[i, 1];
							profil_courant_copie2[i] = profil_courant[i, 1];
						}
					}				
					btnSaveProfil.Enabled = true;
					btn_Decouper.Enabled = true;
					btn_H2O.Enabled = true;
					btn_Dispersion.Enabled  = true;
					btn_Reponse.Enabled = true;
					btn_Normalisation.Enabled = true;
					btn_Normalisation2.Enabled = true;
					btn_Filtrage.Enabled = true;
					btn_Math.Enabled = true;
					btn_FWHM.Enabled  = true;
					btn_Ratio.Enabled = true;
					BtnCopier.Enabled = true;
					btn_DisplayDataBase.Enabled = true;
					btn_Editer.Enabled = true;
					break;
			}
			showStateShift = !showStateShift;
		}
		
		/// <summary>
		/// Graphic normalisation. btn_Normalisation2 never appears in its own enable lists, so it
		/// stays clickable to close the tool.
		/// </summary>
		private void btn_Normalisation2_Click(object sender, System.EventArgs e)
		{
			// Normalisation graphique
			int	n;

			switch (showStateNormalisation2)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_Normalisation2.Text = "Fermer";
					}
					else
					{
						btn_Normalisation2.Text = "Close";
					}
					btn_Normalisation2.ForeColor = System.Drawing.Color.Red;
					frm_normalise2.Show();
					// The current wavelength pair is pushed into the dialog each time it is
					// opened.
					frm_normalise2.Lambda1 = Normalise_Lambda1;
					frm_normalise2.Lambda2 = Normalise_Lambda2;
					picPlot3.Focus();
					btnSaveProfil.Enabled = false;
					btn_Decouper.Enabled = false;
					btn_H2O.Enabled = false;
					btn_Dispersion.Enabled  = false;
					btn_Reponse.Enabled = false;
					btn_Normalisation.Enabled = false;
					btn_Filtrage.Enabled = false;
					btn_Shift.Enabled  = false;
					btn_Math.Enabled = false;
					btn_FWHM.Enabled  = false;
					btn_Ratio.Enabled = false;
					BtnCopier.Enabled = false;
					btn_DisplayDataBase.Enabled = false;
					btn_Editer.Enabled = false;
					break;
				case true:
					if (Global.LANGUE == "FR")
					{
						btn_Normalisation2.Text = "Normaliser";
					}
					else
					{
						btn_Normalisation2.Text = "Normalize";
					}
					btn_Normalisation2.ForeColor = System.Drawing.Color.Black ;
					frm_normalise2.Hide();

					// The normalised profile becomes the new baseline for both copies.
					if (profil_courant != null)
					{
						n = profil_courant.GetLength(0);
						for (int i = 0; i < n; i++)
						{
							profil_courant_copie[i, 0] = profil_courant[i, 0];
							profil_courant_copie[i, 1] = profil_courant[i, 1];
							profil_courant_copie2[i] = profil_courant[i, 1];
						}
					}
					btnSaveProfil.Enabled = true;
					btn_Decouper.Enabled = true;
					btn_H2O.Enabled = true;
					btn_Dispersion.Enabled  = true;
					btn_Reponse.Enabled = true;
					btn_Normalisation.Enabled = true;
					btn_Filtrage.Enabled = true;
					btn_Shift.Enabled  = true;
					btn_Math.Enabled = true;
					btn_FWHM.Enabled  = true;
					btn_Ratio.Enabled = true;
					BtnCopier.Enabled = true;
					btn_DisplayDataBase.Enabled = true;
					btn_Editer.Enabled = true;
					break;
			}	
			showStateNormalisation2 = !showStateNormalisation2;
		}
		/// <summary>
		/// Same effect as the closing branch of btn_Normalisation2_Click, for callers outside this
		/// file. The flag is inverted, not set to false, so calling this while the tool is already
		/// closed leaves the flag marking it as open.
		/// </summary>
		public void Fermer_Normaliser()
		{
			int	n;

			if (Global.LANGUE == "FR")
			{
				btn_Normalisation2.Text = "Normaliser";
			}
			else
			{
				btn_Normalisation2.Text = "Normalize";
			}
			btn_Normalisation2.ForeColor = System.Drawing.Color.Black ;
			frm_normalise2.Hide();

			if (profil_courant != null)
			{
				n = profil_courant.GetLength(0);
				for (int i = 0; i < n; i++)
				{
					profil_courant_copie[i, 0] = profil_courant[i, 0];
					profil_courant_copie[i, 1] = profil_courant[i, 1];
					profil_courant_copie2[i] = profil_courant[i, 1];
				}
			}
			btnSaveProfil.Enabled = true;
			btn_Decouper.Enabled = true;
			btn_H2O.Enabled = true;
			btn_Dispersion.Enabled  = true;
			btn_Reponse.Enabled = true;
			btn_Normalisation.Enabled = true;
			btn_Filtrage.Enabled = true;
			btn_Shift.Enabled  = true;
			btn_Math.Enabled = true;
			btn_FWHM.Enabled = true;
			btn_Ratio.Enabled = true;
			BtnCopier.Enabled = true;
			btn_DisplayDataBase.Enabled = true;
			btn_Editer.Enabled = true;
			showStateNormalisation2 = !showStateNormalisation2;
		}

		/// <summary>
		/// Opening and closing only change the dialog and button states. No profile data is copied
		/// here.
		/// </summary>
		private void btn_FWHM_Click(object sender, System.EventArgs e)
		{
			switch (showStateFwhm)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_FWHM.Text = "Fermer";
					}
					else
					{
						btn_FWHM.Text = "Close";
					}
					btn_FWHM.ForeColor = System.Drawing.Color.Red;
					frm_fwhm.Show();
					picPlot3.Focus();
					btnSaveProfil.Enabled = false;
					btn_Decouper.Enabled = false;
					btn_H2O.Enabled = false;
					btn_Dispersion.Enabled  = false;
					btn_Reponse.Enabled = false;
					btn_Normalisation.Enabled = false;
					btn_Normalisation2.Enabled = false;
					btn_Filtrage.Enabled = false;
					btn_Shift.Enabled  = false;
					btn_Math.Enabled = false;
					btn_Ratio.Enabled = false;
					BtnCopier.Enabled = false;
					btn_DisplayDataBase.Enabled = false;
					btn_Editer.Enabled = false;
					break;
				case true:
					btn_FWHM.Text = "FWHM";
					btn_FWHM.ForeColor = System.Drawing.Color.Black ;
					frm_fwhm.Hide();
					btnSaveProfil.Enabled = true;
					btn_Decouper.Enabled = true;
					btn_H2O.Enabled = true;
					btn_Dispersion.Enabled  = true;
					btn_Reponse.Enabled = true;
					btn_Normalisation.Enabled = true;
					btn_Normalisation2.Enabled = true;
					btn_Filtrage.Enabled = true;
					btn_Shift.Enabled  = true;
					btn_Math.Enabled = true;
					btn_Ratio.Enabled = true;
					BtnCopier.Enabled = true;
					btn_DisplayDataBase.Enabled = true;
					btn_Editer.Enabled = true;
					break;
			}
			showStateFwhm = !showStateFwhm;
		}

		/// <summary>
		/// Repeats the closing branch of btn_FWHM_Click and inverts showStateFwhm the same way.
		/// </summary>
		public void Fermer_FWHM()
		{
			btn_FWHM.Text = "FWHM";
			btn_FWHM.ForeColor = System.Drawing.Color.Black ;
			frm_fwhm.Hide();
			btnSaveProfil.Enabled = true;
			btn_Decouper.Enabled = true;
			btn_H2O.Enabled = true;
			btn_Dispersion.Enabled  = true;
			btn_Reponse.Enabled = true;
			btn_Normalisation.Enabled = true;
			btn_Normalisation2.Enabled = true;
			btn_Filtrage.Enabled = true;
			btn_Shift.Enabled  = true;
			btn_Math.Enabled = true;
			btn_Ratio.Enabled = true;
			BtnCopier.Enabled = true;
			btn_DisplayDataBase.Enabled = true;
			btn_Editer.Enabled = true;
			showStateFwhm = !showStateFwhm;
		}

		/// <summary>
		/// Toggles frm_gauss. The closing branch accepts the filtered profile by copying it into
		/// both copies.
		/// </summary>
		private void btn_Filtrage_Click(object sender, System.EventArgs e)
		{
			int	n;
			switch (showStateFiltrage)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_Filtrage.Text = "Fermer";
					}
					else
					{
						btn_Filtrage.Text = "Close";
					}
					btn_Filtrage.ForeColor = System.Drawing.Color.Red;
					frm_gauss.Show();					
					picPlot3.Focus();
					btnSaveProfil.Enabled = false;
					btn_Decouper.Enabled = false;
					btn_H2O.Enabled = false;
					btn_Dispersion.Enabled  = false;
					btn_Reponse.Enabled = false;
					btn_Normalisation.Enabled = false;
					btn_Normalisation2.Enabled = false;
					btn_Shift.Enabled  = false;
					btn_Math.Enabled = false;
					btn_Ratio.Enabled = false;
					BtnCopier.Enabled = false;
					btn_FWHM.Enabled  = false;
					btn_DisplayDataBase.Enabled = false;
					btn_Editer.Enabled = false;
					break;
				case true:
					if (Global.LANGUE == "FR")
					{
						btn_Filtrage.Text = "Filtrer";
					}
					else
					{
						btn_Filtrage.Text = "Filter";
					}
					btn_Filtrage.ForeColor = System.Drawing.Color.Black;
					frm_gauss.Hide();
					if (profil_courant != null)
					{
						n = profil_courant.GetLength(0);
						for (int i = 0; i < n; i++)
						{
							profil_courant_copie[i, 0] = profil_courant[i, 0];
							profil_courant_copie[i, 1] = profil_courant[i, 1];
							profil_courant_copie2[i] = profil_courant[i, 1];
						}
					}
					btnSaveProfil.Enabled = true;
					btn_Decouper.Enabled = true;
					btn_H2O.Enabled = true;
					btn_Dispersion.Enabled  = true;
					btn_Reponse.Enabled = true;
					btn_Normalisation.Enabled = true;
					btn_Normalisation2.Enabled = true;
					btn_Shift.Enabled  = true;
					btn_Math.Enabled = true;
					btn_FWHM.Enabled  = true;
					btn_Ratio.Enabled = true;
					BtnCopier.Enabled = true;
					btn_DisplayDataBase.Enabled = true;
					btn_Editer.Enabled = true;
					break;
			}
			showStateFiltrage = !showStateFiltrage;
		}
		
		/// <summary>
		/// Repeats the closing branch of btn_Filtrage_Click and inverts showStateFiltrage, so it
		/// must only be called while the filter tool is open.
		/// </summary>
		public void Fermer_Filtrage()
		{
			int	n;

			if (Global.LANGUE == "FR")
			{
				btn_Filtrage.Text = "Filtrer";
			}
			else
			{
				btn_Filtrage.Text = "Filter";
			}
			btn_Filtrage.ForeColor = System.Drawing.Color.Black;
			frm_gauss.Hide();
			if (profil_courant != null)
			{
				n = profil_courant.GetLength(0);
				for (int i = 0; i < n; i++)
				{
					profil_courant_copie[i, 0] = profil_courant[i, 0];
					profil_courant_copie[i, 1] = profil_courant[i, 1];
					profil_courant_copie2[i] = profil_courant[i, 1];
				}
			}
			btnSaveProfil.Enabled = true;
			btn_Decouper.Enabled = true;
			btn_H2O.Enabled = true;
			btn_Dispersion.Enabled  = true;
			btn_Reponse.Enabled = true;
			btn_Normalisation.Enabled = true;
			btn_Normalisation2.Enabled = true;
			btn_Shift.Enabled  = true;
			btn_Math.Enabled = true;
            btn_Math.Enabled = true;
			btn_FWHM.Enabled  = true;
			btn_Ratio.Enabled = true;
			BtnCopier.Enabled = true;
			btn_DisplayDataBase.Enabled = true;
			btn_Editer.Enabled = true;
			showStateFiltrage = !showStateFiltrage;
		}
		#endregion
	
		#region ScrollBar_Events
		/// <summary>
		/// Maps the scrollbar position to m_profil_x0, the first profile sample drawn. The visible
		/// width in samples is m_panWidthNorm / m_scale_profil, and position 0..Maximum is spread
		/// over 0..(m_profilWidth - visible width). For example, a width of 2000, a panel of 500
		/// and a scale of 0.5 show 1000 samples, and position 1000 gives x = 1000 * 1000 / 2000 =
		/// 500.
		/// </summary>
		private void hScrollNorm_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (!m_profil_valide)
			{
				return;
			}
			int	pos = hScrollNorm.Value;
			// The range is reset to 0..m_profilWidth before the mapping, keeping it in step with
			// the inverse mapping in comboZoom_SelectedIndexChanged.
			hScrollNorm.Maximum = m_profilWidth;
			hScrollNorm.Minimum = 0;
			int	x = (int)(((m_profilWidth - m_panWidthNorm / m_scale_profil) * (pos - hScrollNorm.Minimum)) / (hScrollNorm.Maximum - hScrollNorm.Minimum));

			// An origin at or past the last sample is ignored, and the previous origin is kept.
			if (x < m_profilWidth)
			{
				m_profil_x0 = x;
			}
			picPlot3.Invalidate();
		}
		#endregion
	
		#region Mouse_Enter
		private void picDisplay_MouseEnter(object sender, System.EventArgs e)
		{
			MouseEnterImage = true;
		}
		/// <summary>
		/// Both image boxes set the same flag, so other handlers cannot tell which one the mouse
		/// entered.
		/// </summary>
		private void picDisplayBis_MouseEnter(object sender, System.EventArgs e)
		{
			MouseEnterImage = true;
		}
		#endregion
	
		#region comboZoom
		/// <summary>
		/// Index 0 fits the whole profile into the panel, with the scale capped at 1.0. Indices 1–5
		/// use fixed scales from 0.1 to 2.0. For example, a panel of 500 and a profile of 2000 give
		/// 0.25 at index 0. The scrollbar is then hidden or repositioned to keep the current
		/// origin.
		/// </summary>
		private void comboZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int	x;

			int	zoom = comboZoom.SelectedIndex;
			// Selecting the same index again does nothing, which avoids resetting the view.
			if (zoom != previousSelectedIndex)
			{
				hScrollNorm.Maximum = m_profilWidth;
				hScrollNorm.Minimum = 0;
				previousSelectedIndex = zoom;
				switch (zoom)
				{
					case 0:
						m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
						if (m_scale_profil > 1.0)
						{
							m_scale_profil = 1.0;              // facteur max de zoom = 1
						}
						break;
					case 1:
						m_scale_profil = 0.1;
						break;
					case 2:
						m_scale_profil = 0.25;
						break;
					case 3:
						m_scale_profil = 0.5;
						break;
					case 4:
						m_scale_profil = 1.0;
						break;
					case 5:
						m_scale_profil = 2.0;
						break;
				}
				// When every sample fits in the panel, no scrolling is needed, so the origin
				// returns to 0.
				if (m_profilWidth <= m_panWidthNorm / m_scale_profil || zoom == 0)
				{
					hScrollNorm.Visible = false;
					m_profil_x0 = 0;
					hScrollNorm.Value = 0;
				}
				else
				{
					hScrollNorm.Visible = true;
					// Inverse of the mapping in hScrollNorm_Scroll. With a width of 2000, a panel
					// of 500 and a scale of 1.0, the scroll range is 1500, so an origin of 750
					// gives x = 750 * 2000 / 1500 = 1000.
					x = (int)(((double)m_profil_x0 * (hScrollNorm.Maximum - hScrollNorm.Minimum)) / (m_profilWidth - m_panWidthNorm / m_scale_profil) + hScrollNorm.Minimum);

					// At a finer zoom the old origin can lie beyond the new scroll range. y is the
					// last origin that still fills the panel, and it maps exactly to Maximum.
					if (x >= hScrollNorm.Maximum)
					{
						int y = (int)(hScrollNorm.Maximum - (m_panWidthNorm / m_scale_profil));
						x = (int)(((double)y * (hScrollNorm.Maximum - hScrollNorm.Minimum)) / (m_profilWidth - m_panWidthNorm / m_scale_profil) + hScrollNorm.Minimum);
						m_profil_x0 = y; 
					}
					hScrollNorm.Value = x;
				}
				picPlot3.Invalidate();
			}
		}
		#endregion
	
		#region KeyPress
		private void txtLoadNameNorm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{		
			// Enter in the name box loads the named spectrum in mode 0. Marking the key handled
			// stops the text box from processing the Enter itself.
			if (e.KeyChar == '\r')
			{
				ChargeAfficheSpectre (0, ""); //Chargement d'un spectre 1D
				e.Handled = true;
			}
		}
		#endregion
	
		#region En-tete 1D
		/// <summary>
		/// Toggles the 1D header dialog. Unlike the editing tools, it leaves every other button
		/// enabled.
		/// </summary>
		private void btn_header_Click(object sender, System.EventArgs e)
		{
			switch (showStateHeader)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_header.Text = "Fermer";
					}
					else
					{
						btn_header.Text = "Close";
					}
					btn_header.ForeColor = System.Drawing.Color.Red;
					frm_header.Show();
					picPlot3.Focus();
					break;
				case true:
					if (Global.LANGUE == "FR")
					{
						btn_header.Text = "Entête";
					}
					else
					{
						btn_header.Text = "Header";
					}
					btn_header.ForeColor = System.Drawing.Color.Black ;
					frm_header.Hide();
					break;
			}
			showStateHeader = !showStateHeader;
		}
		/// <summary>
		/// Repeats the closing branch of btn_header_Click and inverts showStateHeader, so it is
		/// meant for when the header dialog is open.
		/// </summary>
		public void Fermer_Header1D()
		{
			if (Global.LANGUE == "FR")
			{
				btn_header.Text = "Entête";
			}
			else
			{
				btn_header.Text = "Header";
			}
			btn_header.ForeColor = System.Drawing.Color.Black ;
			frm_header.Hide();
			showStateHeader = !showStateHeader;
		}
		#endregion
	
		/// <summary>
		/// Builds a target folder and a suggested name, lets the SaveProfil dialog confirm the name
		/// and format, then writes FITS (type 0) or DAT (any other type). Any exception is reported
		/// in a message box holding the full exception text.
		/// </summary>
		private void btnSaveProfil_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (profil_courant == null)
				{
					return;
				}
				string	chemin = txtPath.Text.Trim();
				if (chemin == "")
				{
					System.Windows.Forms.MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
					return;
				}
				// Ensures a trailing backslash, because file names are appended directly to
				// chemin.
				if (chemin.Substring(chemin.Length - 1, 1) != @"\") chemin += @"\";
				FitsUtil	fit = new FitsUtil();
				// Called before header_courant is read, both for the date and object name and for
				// the FITS write.
				Get_Header_Dialog();
				string	nom = save_nom_courant;
				string	nom2;
				DateTime	d;
				// The suggested second name is "_" + object name without spaces, in lower case +
				// "_" + yyyymmdd + "_" + fraction of day. If date_obs does not parse, the
				// suggestion is empty.
				if (DateTime.TryParse(header_courant.date_obs, out d))
				{
					int	a = d.Year;
					string	annee = a.ToString();
					int	m = d.Month;
					string	mois = m.ToString();
					if (d.Month < 10.0) mois="0"+mois;
					int	j = d.Day;
					string	jour = j.ToString();
					if (d.Day < 10.0) jour = "0"+jour;
					double	heures = d.Hour;
					double	minutes = d.Minute;
					double	secondes = d.Second;
					// Where '.' is the decimal separator, 22:30:00 gives 22.5/24 = 0.9375. It is
					// formatted as ".938" and stripped of its dot to "938". Months and days below
					// 10 are padded, so month 3 becomes "03".
					double	fjour = (heures + minutes/60.0 + (secondes/3600.0)) / 24;
					string	sfjour = fjour.ToString (".000");
					sfjour = sfjour.Replace (".","");
					string	objnom = header_courant.objname;
					nom2 = "_"+objnom.Replace(" ","").ToLower()+"_"+annee+mois+jour+"_"+sfjour;
					if (chkAddObserverName.Checked)
					{
						nom2 += "_"+comboObservateur.Text.Trim();
					}
				}
				else
				{
					nom2 = "";
				}
				SaveProfil form2 = new SaveProfil();
				form2.Nom = nom;
				form2.Nom2 = nom2;
				form2.Type = save_type_courant;
				form2.chemin = chemin;
				form2.FileExist = m_check_file_exist;
				// Disabled while the modal dialog is up and re-enabled after, whatever the answer.
				btnSaveProfil.Enabled = false;
				DialogResult	res = form2.ShowDialog();
				btnSaveProfil.Enabled = true;
				if (res == DialogResult.OK)
				{	
					// The chosen name, type and overwrite-check option are kept as defaults for
					// the next save.
					save_nom_courant = form2.Nom;
					save_type_courant = form2.Type;
					m_check_file_exist = form2.FileExist;
					if (form2.Type == 0)
					{	//sauve profil courant ss-format FITS
						// The overwrite prompt appears only when the check option is on. Answering
						// No returns without writing anything.
						if (m_check_file_exist)
						{
							string spath = chemin+save_nom_courant+Global.FITS;
							if (File.Exists (spath))
							{
								DialogResult	res2;
								if (Global.LANGUE == "FR")
								{
									res2 = System.Windows.Forms.MessageBox.Show ("Le fichier " + spath + " existe déjà, voulez vous le remplacer.", Global.APPLICATION ,  MessageBoxButtons.YesNo,MessageBoxIcon.Question);
								}
								else
								{
									res2 = System.Windows.Forms.MessageBox.Show ("File " + spath + " already exist, you confirm the replacement.", Global.APPLICATION ,  MessageBoxButtons.YesNo,MessageBoxIcon.Question);
								}
								if (res2 == DialogResult.No)
								{
									return;
								}
							}
						}
						this.Cursor = Cursors.WaitCursor;
						fit.WriteMemory2BeSS (profil_courant, chemin, save_nom_courant, header_courant);
						this.Cursor = Cursors.Default;
					}
					else
					{	//sauve
						string spath;
						if (m_check_file_exist)
						{
							spath = chemin+save_nom_courant+".dat";
							if (File.Exists (spath))
							{
								DialogResult	res2;
								if (Global.LANGUE == "FR")
								{
									res2 = System.Windows.Forms.MessageBox.Show ("Le fichier " + spath + " existe déjà, voulez vous le remplacer.", Global.APPLICATION ,  MessageBoxButtons.YesNo,MessageBoxIcon.Question);
								}
								else
								{
									res2 = System.Windows.Forms.MessageBox.Show ("File " + spath + " already exist, you confirm the replacement.", Global.APPLICATION ,  MessageBoxButtons.YesNo,MessageBoxIcon.Question);
								}
								if (res2 == DialogResult.No)
								{
									return;
								}
							}
						}
						
						// The DAT path copies both columns into a new FileIO.spectre array of the
						// same row count before saving.
						FileIO	fileio = new FileIO();
						int	nbp = profil_courant.GetLength(0);
						fileio.spectre = new Double [nbp,2];
						for (int i = 0; i < nbp; i++)
						{
							fileio.spectre[ i, 0] = profil_courant [i, 0];
							fileio.spectre[ i, 1] = profil_courant [i, 1];
						}
						spath = chemin+save_nom_courant+".dat" ;
						this.Cursor = Cursors.WaitCursor;
						fileio.SauveSpectre (spath, nbp);
        	            this.Cursor = Cursors.Default;
					}
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show ("Erreur : "+ex);
			}
		}

		private void btnLoadNorm2_Click(object sender, System.EventArgs e)
		{
			// The filter puts the type loaded last first, as m_file_priority 1 for FITS and 2 for
			// DAT. The FITS extension follows Global.FITS.
			OpenFileDialog	openDialog = new OpenFileDialog();
			if (Global.LANGUE == "FR")
			{
				if (m_file_priority == 1)
				{
					if (Global.FITS == ".fit")
					{
						openDialog.Filter = "Fichier FITS (*.fit)|*.fit|Fichier DAT (*.dat)|*.dat";
					}
					else
					{
						openDialog.Filter = "Fichier FITS (*.fits)|*.fits|Fichier DAT (*.dat)|*.dat";
					}
				}
				else
				{
					if (Global.FITS == ".fit")
					{
						openDialog.Filter = "Fichier DAT (*.dat)|*.dat|Fichier FITS (*.fit)|*.fit";
					}
					else
					{
						openDialog.Filter = "Fichier DAT (*.dat)|*.dat|Fichier FITS (*.fits)|*.fits";
					}
				}
			}
			else
			{
				if (m_file_priority == 1)
				{
					if (Global.FITS == ".fit")
					{
						openDialog.Filter = "FITS file (*.fit)|*.fit|DAT file (*.dat)|*.dat";
					}
					else
					{
						openDialog.Filter = "FITS file (*.fits)|*.fits|DAT file (*.dat)|*.dat";
					}
				}
				else
				{
					if (Global.FITS == ".fit")
					{
						openDialog.Filter = "DAT file (*.dat)|*.dat|FITS file (*.fit)|*.fit";
					}
					else
					{
						openDialog.Filter = "DAT file (*.dat)|*.dat|FITS file (*.fits)|*.fits";
					}
				}
			}

			// The working folder is offered only while m_work_directory is set. The flag is then
			// cleared, so later dialogs do not force that folder.
			if (m_work_directory)
			{
				openDialog.InitialDirectory = txtPath.Text.Trim();
				m_work_directory = false;
			}
				
			if (openDialog.ShowDialog() == DialogResult.OK)
			{
				if (openDialog.FileName.Length > 0)
				{
					// The file type is chosen from the last three characters of the name, ignoring
					// case. Anything that does not end in "dat" is loaded as FITS.
					if (openDialog.FileName.Substring(openDialog.FileName.Length - 3, 3).ToLower() == "dat" )
					{	//Chargement d'un fichier de spectre au format DAT
						m_file_priority=2;
						lblPlot11.Text = openDialog.FileName.ToLower();
						lblPlot12.Text = "";
						lblPlot13.Text = "";
						lblPlot14.Text = "";
						ChargeAfficheSpectre (2, openDialog.FileName);
						string	nom = openDialog.SafeFileName;
						// Removes four characters for ".dat" and four or five for FITS depending
						// on Global.FITS, so the chosen file is expected to carry that extension.
						nom = nom.Remove(nom.Length-4);
						txtLoadNameNorm.Text = nom;
						radio_DAT.Checked = true;
					}
					else
					{	// Chargement d'un fichier au format FITS
						m_file_priority=1;
						// These stay null and zero here, so the FITS labels show empty text and "0
						// s".
						string	telem = null;
						string	type = null;
						double	expo = 0.0;
						lblPlot11.Text = openDialog.FileName.ToLower();
						lblPlot12.Text = telem;
						lblPlot13.Text = type;
						lblPlot14.Text = expo.ToString() + " s";

						ChargeAfficheSpectre (1, openDialog.FileName); //Chargement d'un spectre 1D

						string	nom = openDialog.SafeFileName;
						if (Global.FITS == ".fit")
						{
							nom = nom.Remove(nom.Length-4);
						}
						else
						{
							nom = nom.Remove(nom.Length-5);
						}
						txtLoadNameNorm.Text = nom;
						radio_FITS.Checked = true;
					}                              
				}
			}
			// The dialog is released on every path, whether the user confirmed it or not.
			openDialog.Dispose();
		}

		#region En-tete 2D
		/// <summary>
		/// Toggles the 2D header dialog and focuses picDisplay rather than picPlot3. Closing calls
		/// Get_Header_2D_Dialog after hiding the dialog.
		/// </summary>
		private void btn_header_2D_Click(object sender, System.EventArgs e)
		{
			switch (showStateHeader2D)
			{
				case false:
					if (Global.LANGUE == "FR")
					{
						btn_header_2D.Text = "Fermer";
					}
					else
					{
						btn_header_2D.Text = "Close";
					}
					btn_header_2D.ForeColor = System.Drawing.Color.Red;
					frm_header_2D.Show();
					picDisplay.Focus();
					break;
				case true:
					if (Global.LANGUE == "FR")
					{
						btn_header_2D.Text = "Entête";
					}
					else
					{
						btn_header_2D.Text = "Header";
					}
					btn_header_2D.ForeColor = System.Drawing.Color.Black ;
					frm_header_2D.Hide();
					Get_Header_2D_Dialog();
					break;
			}
			showStateHeader2D = !showStateHeader2D;
		}
		#endregion
	}
}
