/*
 * Form1 code that toggles the header and arithmetic windows, applies arithmetic to the loaded
 * spectral profile, measures slant and tilt on a selected image area, and starts batch operations
 * on spectrum and image files in the working directory. The loaded profile is held in three
 * parallel arrays: the intensity column of profil_courant, the same column of
 * profil_courant_copie, and the flat array profil_courant_copie2. Every arithmetic path writes all
 * three and then redraws picPlot3. The window toggles track open or closed state in boolean flags,
 * and both the click handlers and the Fermer methods invert those flags. The slant and tilt
 * handlers share the selection corners m_rec_x1, m_rec_y1, m_rec_x2 and m_rec_y2 for both image
 * displays. The file handlers build paths from txtPath with a trailing backslash and disable the
 * arithmetic buttons while Spectro or Processing runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.IO;
using System.Net.Mail;

namespace dalsavan
{
	public partial class Form1 : System.Windows.Forms.Form
	{
      /// <summary>
      /// Opens or closes frm_header_2D from the second display's button. The same form is shared
      /// with btn_header_2D. Only the closing branch reads the dialog back through
      /// Get_Header_2D_Dialog.
      /// </summary>
      private void btn_header_2DBis_Click(object sender, System.EventArgs e)
      {
         if (! showStateHeader2DBis)
         {
            if (Global.LANGUE == "FR")
            {  btn_header_2DBis.Text = "Fermer";
            }
            else
            {  btn_header_2DBis.Text = "Close";
            }
            btn_header_2DBis.ForeColor = Color.Red;

            // affichage fenetre
            frm_header_2D.Show();
            // Gives input focus back to picDisplayBis once the header window is shown.
            picDisplayBis.Focus();
         }
         else if (showStateHeader2DBis == true)
         {
            if (Global.LANGUE == "FR")
            {  btn_header_2DBis.Text = "Entête";
            }
            else
            {  btn_header_2DBis.Text = "Header";
            }
            btn_header_2DBis.ForeColor = Color.Black;

            // fermeture form
            frm_header_2D.Hide();
            // The header dialog is read only after the window is hidden, so values typed while it
            // was open are picked up on close.
            Get_Header_2D_Dialog();
         }
         // The flag is inverted on both branches, so it always records the state the window was
         // just put into.
         showStateHeader2DBis = ! showStateHeader2DBis;
      }

      /// <summary>
      /// Closes the header window from outside the button and restores btn_header_2D's caption and
      /// colour. It hides the same frm_header_2D that the Bis button opens.
      /// </summary>
      public void Fermer_Header2D()
      {
         if (Global.LANGUE == "FR")
         {  btn_header_2D.Text = "Entête";
         }
         else
         {  btn_header_2D.Text = "Header";
         }
         btn_header_2D.ForeColor = Color.Black;

         // fermeture form
         frm_header_2D.Hide();
         Get_Header_2D_Dialog();

         // The flag is inverted, not set to false. After a call made while the window is open, the
         // next click on btn_header_2D opens it again.
         showStateHeader2D = ! showStateHeader2D;
      }

      /// <summary>
      /// Counterpart of Fermer_Header2D for the second display's button and its flag
      /// showStateHeader2DBis.
      /// </summary>
      public void Fermer_Header2DBis()
      {
         if (Global.LANGUE == "FR")
         {  btn_header_2DBis.Text = "Entête";
         }
         else
         {  btn_header_2DBis.Text = "Header";
         }
         btn_header_2DBis.ForeColor = Color.Black;

         // fermeture form
         frm_header_2D.Hide();
         Get_Header_2D_Dialog();

         showStateHeader2DBis = ! showStateHeader2DBis;
      }

      // FENETRE MATH
      private void btn_Math_Click(object sender, System.EventArgs e)
      {
         // While the arithmetic window is open, the profile-processing buttons below are disabled.
         // Closing it, through this button or through Fermer_Math, enables them again.
         if (! showStateMath)
         {
            if (Global.LANGUE == "FR")
            {  btn_Math.Text = "Fermer";
            }
            else
            {  btn_Math.Text = "Close";
            }
            btn_Math.ForeColor = Color.Red;

            frm_math.Show();
            picPlot3.Focus();

            // The fourteen buttons disabled here are the same ones enabled in the closing branch
            // and in Fermer_Math. A button added to one list has to be added to the other two.
            btnSaveProfil.Enabled = false;
            btn_H2O.Enabled = false;
            btn_Dispersion.Enabled = false;
            btn_Reponse.Enabled = false;
            btn_Normalisation.Enabled = false;
            btn_Normalisation2.Enabled = false;
            btn_Filtrage.Enabled = false;
            btn_Shift.Enabled = false;
            btn_Decouper.Enabled = false;
            btn_FWHM.Enabled = false;
            btn_Ratio.Enabled = false;
            BtnCopier.Enabled = false;
            btn_DisplayDataBase.Enabled = false;
            btn_Editer.Enabled = false;
         }
         else if (showStateMath == true)
         {
            if (Global.LANGUE == "FR")
            {  btn_Math.Text = "Arithmétique";
            }
            else
            {  btn_Math.Text = "Arithmetic";
            }
            btn_Math.ForeColor = Color.Black;

            frm_math.Hide();

            btnSaveProfil.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_Reponse.Enabled = true;
            btn_Normalisation.Enabled = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled = true;
            btn_Shift.Enabled = true;
            btn_Decouper.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Ratio.Enabled = true;
            BtnCopier.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            btn_Editer.Enabled = true;
         }
         // Inverted on both branches, so the flag follows whether frm_math is currently shown.
         showStateMath = ! showStateMath;
      }

      /// <summary>
      /// Closes the arithmetic window from outside the button and enables the processing buttons
      /// again. Like the button's closing branch, it inverts showStateMath instead of setting it to
      /// false.
      /// </summary>
      public void Fermer_Math()
      {
         if (Global.LANGUE == "FR")
         {  btn_Math.Text = "Arithmétique";
         }
         else
         {  btn_Math.Text = "Arithmetic";
         }
         btn_Math.ForeColor = Color.Black;

         frm_math.Hide();

         btnSaveProfil.Enabled = true;
         btn_H2O.Enabled = true;
         btn_Dispersion.Enabled = true;
         btn_Reponse.Enabled = true;
         btn_Normalisation.Enabled = true;
         btn_Normalisation2.Enabled = true;
         btn_Filtrage.Enabled = true;
         btn_Shift.Enabled = true;
         btn_Decouper.Enabled = true;
         btn_FWHM.Enabled = true;
         btn_Ratio.Enabled = true;
         BtnCopier.Enabled = true;
         btn_DisplayDataBase.Enabled = true;
         btn_Editer.Enabled = true;

         showStateMath = ! showStateMath;
      }

      /// <summary>
      /// Applies a constant to every intensity of the loaded profile: 0 adds, 1 multiplies, 2 caps
      /// at value, 3 divides, 4 raises to a power, and 5 scales by the largest value. Each step
      /// starts from profil_courant_copie. It writes the result back to profil_courant and
      /// profil_courant_copie2, so repeated calls build on each other. With no valid profile
      /// nothing happens. Any other type code changes nothing but still triggers the redraw.
      /// </summary>
      public void MakeMath(int type, double value)
      {
         try
         {
            if (m_profil_valide)
            {
               // The loop length comes from profil_courant, so both copy arrays must hold at least
               // this many points.
               int nb_val = profil_courant.GetLength(0);

               if (type == 0)
               {
                  // ajouter
                  for (int i = 0; i < nb_val; i ++)
                  {
                     // Example: with value 2 and an intensity of 5, copie becomes 7, and courant
                     // and copie2 receive 7.
                     profil_courant_copie[i, 1] += value;
                     profil_courant[i, 1] = profil_courant_copie[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
               }
               else if (type == 1)
               {
                  // multiplier
                  for (int i = 0; i < nb_val; i ++)
                  {
                     profil_courant_copie[i, 1] *= value;
                     profil_courant[i, 1] = profil_courant_copie[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
               }
               else if (type == 2)
               {
                  // disperser
                  for (int i = 0; i < nb_val; i ++)
                  {
                     // Values above the limit are lowered to it and smaller ones are kept. For
                     // example, with value 0.5, an intensity of 0.8 becomes 0.5 while 0.3 stays
                     // 0.3.
                     if (profil_courant_copie[i, 1] > value)
                     {  profil_courant_copie[i, 1] = value; }

                     profil_courant[i, 1] = profil_courant_copie[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
               }
               else if (type == 3)
               {
                  // diviser
                  if (value == 0) { return; }
                  // A zero divisor leaves through the return above before any array is touched, so
                  // no redraw happens either.
                  for (int i = 0; i < nb_val; i ++)
                  {
                     profil_courant_copie[i, 1] /= value;
                     profil_courant[i, 1] = profil_courant_copie[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
               }
               else if (type == 4)
               {
                  // puissance
                  for (int i = 0; i < nb_val; i ++)
                  {
                     // Math.Pow returns NaN for a negative intensity raised to a non-integer
                     // power, for example -4 raised to 0.5.
                     profil_courant_copie[i, 1] = Math.Pow(profil_courant_copie[i, 1], value);
                     profil_courant[i, 1] = profil_courant_copie[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
               }
               else if (type == 5)
               {
                  // normaliser
                  double vmax = 0;
                  // vmax starts at 0, so only positive intensities can become the scaling maximum.
                  for (int i = 0; i < nb_val; i ++)
                  {
                     if (profil_courant_copie[i, 1] > vmax)
                     {  vmax = profil_courant_copie[i, 1]; }
                  }
                  // Example: intensities 2, 4 and 1 give vmax 4 and become 0.5, 1 and 0.25, so the
                  // peak ends at 1.
                  for (int i = 0; i < nb_val; i ++)
                  {
                     profil_courant_copie[i, 1] /= vmax;
                     profil_courant[i, 1] = profil_courant_copie[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
               }

               // Setting one curve to plot and invalidating picPlot3 makes its paint handler
               // redraw the changed profile.
               m_nb_graph_to_plot = 1;
               picPlot3.Invalidate();

            }
         }
         catch (Exception err)
         {
            MessageBox.Show("Erreur : "+err);
            // Any exception is shown in a message box and ends the operation. Arrays already
            // written keep their new values.
            btnSommeSpectreGo.Enabled = true;
         }
      }


      /// <summary>
      /// Applies operation 1 add, 2 subtract, 3 divide or 4 multiply between the current profile and
      /// a second spectrum named by the matching NomMath field, read from the working directory as
      /// FITS or .dat according to radio_FITS. It returns false when the path is empty or the file
      /// cannot be read, and true in every other case, including when no valid profile is loaded
      /// and nothing is done.
      /// </summary>
      public bool MakeMath2(int operation)
      {
         // With no valid profile the method skips everything and still returns true.
         if (m_profil_valide)
         {
            // get working path
            string wd;

            wd = txtPath.Text.Trim();
            if (wd == "")
            {
               MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
               return false;
            }

            // wd is known to be non-empty here, so reading its last character is within range. A
            // backslash is appended when it is missing.
            if (wd.Substring(wd.Length - 1, 1) != @"\")
            {  wd = wd + @"\"; }

            int NbVal = 0;
            // Both readers are created, but only the one chosen by radio_FITS reads the file. Its
            // spectre array is the source copied below.
            FitsUtil myFits = new FitsUtil();
            FileIO myIO = new FileIO();

            // read the second profile
            string fname = "";
            // An operation outside 1 to 4 leaves fname empty, so the path becomes the directory
            // followed only by the extension.
            if (operation == 1)
            {  fname = NomMathAdd; }
            else if (operation == 2)
            {  fname = NomMathSoust; }
            else if (operation == 3)
            {  fname = NomMathDiv; }
            else if (operation == 4)
            {  fname = NomMathMult; }

            // The checked state of radio_FITS is read twice, once to choose the reader and again
            // to choose which spectre array to copy.
            if (radio_FITS.Checked)
            {
               // FITS file
               string flname = wd + fname + Global.FITS;

               this.Cursor = Cursors.WaitCursor;

               // header_courant is passed by reference, so the FITS reader can replace the current
               // header with the header of the second file.
               if (! myFits.readFits_Bess(flname, ref NbVal, ref header_courant))
               {
                  this.Cursor = Cursors.Default;
                  return false;
               }
            }
            else
            {
               // DAT FILE
               string flname = wd + fname + ".dat";

               this.Cursor = Cursors.WaitCursor;

               // A non-zero result from ChargeSpectre is treated as a failed read. The cursor is
               // restored before returning false.
               if (myIO.ChargeSpectre(flname, 2, ref NbVal) != 0)
               {
                  this.Cursor = Cursors.Default;
                  return false;
               }
            }

            // The second spectrum is copied into its own array of NbVal wavelength and intensity
            // pairs before resampling.
            double[,] profile = new double[NbVal, 2];
            if (radio_FITS.Checked)
            {
               for (int i = 0; i < NbVal; i ++)
               {
                  profile[i, 0] = myFits.spectre[i, 0];
                  profile[i, 1] = myFits.spectre[i, 1];
               }
            }
            else
            {
               for (int i = 0; i < NbVal; i ++)
               {
                  profile[i, 0] = myIO.spectre[i, 0];
                  profile[i, 1] = myIO.spectre[i, 1];
               }
            }
            this.Cursor = Cursors.Default;

            // From here NbVal is the length of the loaded profile, so the loops below run over its
            // points and not over the second spectrum's.
            NbVal = profil_courant.GetLength(0);
            Processing prc = new Processing();
            // profil_courant is first reset from profil_courant_copie, so the operation starts
            // from the copy's values.
            for (int i = 0; i < NbVal; i ++)
            {  profil_courant[i, 1] = profil_courant_copie[i, 1]; }

            // SameBase puts the second spectrum on the wavelength axis of profil_courant and
            // writes it into profil_H2O. radioInterpolSpline selects the interpolation.
            prc.SameBase(profil_courant, profile, ref profil_H2O, radioInterpolSpline.Checked);

            // Example: a current intensity of 10 and a resampled 4 give 14 when adding, 6 when
            // subtracting, 2.5 when dividing and 40 when multiplying.
            if (operation == 1)
            {
               for(int i=0; i<NbVal; i++)
               {
                  // Points where profil_H2O holds -32000 are not combined. They are set to 0 in
                  // all three profile arrays.
                  if (profil_H2O[i, 1] != -32000)
                  {
                     profil_courant[i, 1] += profil_H2O[i, 1];
                     profil_courant_copie[i, 1] = profil_courant[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
                  else
                  {
                     profil_courant[i, 1] = 0;
                     profil_courant_copie[i, 1] = 0;
                     profil_courant_copie2[i] = 0;
                  }
               }
            }
            else if (operation == 2)
            {
               for(int i=0; i<NbVal; i++)
               {
                  if (profil_H2O[i, 1] != -32000)
                  {
                     profil_courant[i, 1] -= profil_H2O[i, 1];
                     profil_courant_copie[i, 1] = profil_courant[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
                  else
                  {
                     profil_courant[i, 1] = 0;
                     profil_courant_copie[i, 1] = 0;
                     profil_courant_copie2[i] = 0;
                  }
               }
            }
            else if (operation == 3)
            {
               for(int i=0; i<NbVal; i++)
               {
                  // A zero divisor is handled like the -32000 marker, so that point becomes 0
                  // instead of an infinite value.
                  if (profil_H2O[i, 1] != -32000 && profil_H2O[i, 1] != 0)
                  {
                     profil_courant[i, 1] /= profil_H2O[i, 1];
                     profil_courant_copie[i, 1] = profil_courant[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
                  else
                  {
                     profil_courant[i, 1] = 0;
                     profil_courant_copie[i, 1] = 0;
                     profil_courant_copie2[i] = 0;
                  }
               }
            }
            else if (operation == 4)
            {
               for(int i=0; i<NbVal; i++)
               {
                  if (profil_H2O[i, 1] != -32000)
                  {
                     profil_courant[i, 1] *= profil_H2O[i, 1];
                     profil_courant_copie[i, 1] = profil_courant[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
                  else
                  {
                     profil_courant[i, 1] = 0;
                     profil_courant_copie[i, 1] = 0;
                     profil_courant_copie2[i] = 0;
                  }
               }
            }

            // Redraws picPlot3 with the single combined profile.
            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();
         }
         // Reached after a completed operation and also when no profile was valid.
         return (true);
      }

      /// <summary>
      /// Same operations as MakeMath2 but limited to operations 1 to 3. The NomMath fields are
      /// used directly as full paths, and flag_FITS chooses the format instead of the radio button.
      /// Operation 4 leaves fname empty and the read then fails.
      /// </summary>
      public bool MakeMath22(int operation, bool flag_FITS)
      {
         // The working-path check runs first, and an empty txtPath still returns false here before
         // any file is read.
         if (m_profil_valide)
         {
            // get working path
            string wd;

            wd = txtPath.Text.Trim();
            if (wd == "")
            {
               MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
               return false;
            }

            if (wd.Substring(wd.Length - 1, 1) != @"\")
            {  wd = wd + @"\"; }

            int NbVal = 0;
            FitsUtil myFits = new FitsUtil();
            FileIO myIO = new FileIO();

            // read the second profile
            string fname = "";
            if (operation == 1)
            {  fname = NomMathAdd; }
            else if (operation == 2)
            {  fname = NomMathSoust; }
            else if (operation == 3)
            {  fname = NomMathDiv; }

            // flag_FITS replaces radio_FITS for both the reader choice and the copy step below.
            if (flag_FITS)
            {
               // FITS file
               string flname = fname;

               this.Cursor = Cursors.WaitCursor;

               if (! myFits.readFits_Bess(flname, ref NbVal, ref header_courant))
               {
                  this.Cursor = Cursors.Default;
                  return false;
               }
            }
            else
            {
               // DAT FILE
               string flname = fname;

               this.Cursor = Cursors.WaitCursor;

               if (myIO.ChargeSpectre(flname, 2, ref NbVal) != 0)
               {
                  this.Cursor = Cursors.Default;
                  return false;
               }
            }

            double[,] profile = new double[NbVal, 2];
            if (flag_FITS)
            {
               for (int i = 0; i < NbVal; i ++)
               {
                  profile[i, 0] = myFits.spectre[i, 0];
                  profile[i, 1] = myFits.spectre[i, 1];
               }
            }
            else
            {
               for (int i = 0; i < NbVal; i ++)
               {
                  profile[i, 0] = myIO.spectre[i, 0];
                  profile[i, 1] = myIO.spectre[i, 1];
               }
            }
            this.Cursor = Cursors.Default;

            // From here on the steps match MakeMath2: reset from the copy, resample with SameBase,
            // then combine point by point.
            NbVal = profil_courant.GetLength(0);
            Processing prc = new Processing();
            for (int i = 0; i < NbVal; i ++)
            {  profil_courant[i, 1] = profil_courant_copie[i, 1]; }

            // Resampling uses radioInterpolSpline from the form, even though the file format comes
            // from the parameter.
            prc.SameBase(profil_courant, profile, ref profil_H2O, radioInterpolSpline.Checked);

            if (operation == 1)
            {
               for(int i=0; i<NbVal; i++)
               {
                  if (profil_H2O[i, 1] != -32000)
                  {
                     profil_courant[i, 1] += profil_H2O[i, 1];
                     profil_courant_copie[i, 1] = profil_courant[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
                  else
                  {
                     profil_courant[i, 1] = 0;
                     profil_courant_copie[i, 1] = 0;
                     profil_courant_copie2[i] = 0;
                  }
               }
            }
            else if (operation == 2)
            {
               for(int i=0; i<NbVal; i++)
               {
                  if (profil_H2O[i, 1] != -32000)
                  {
                     profil_courant[i, 1] -= profil_H2O[i, 1];
                     profil_courant_copie[i, 1] = profil_courant[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
                  else
                  {
                     profil_courant[i, 1] = 0;
                     profil_courant_copie[i, 1] = 0;
                     profil_courant_copie2[i] = 0;
                  }
               }
            }
            else if (operation == 3)
            {
               for(int i=0; i<NbVal; i++)
               {
                  // As in MakeMath2, a zero or -32000 divisor sets the point to 0 in all three
                  // arrays.
                  if (profil_H2O[i, 1] != -32000 && profil_H2O[i, 1] != 0)
                  {
                     profil_courant[i, 1] /= profil_H2O[i, 1];
                     profil_courant_copie[i, 1] = profil_courant[i, 1];

                     profil_courant_copie2[i] = profil_courant[i, 1];
                  }
                  else
                  {
                     profil_courant[i, 1] = 0;
                     profil_courant_copie[i, 1] = 0;
                     profil_courant_copie2[i] = 0;
                  }
               }
            }

            // Redraws the profile plot after the combination.
            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();
         }
         return (true);
      }

		/// <summary>
		/// Only requests a repaint of picDisplay. The paint handler reads the checkbox when it
		/// draws the reticle.
		/// </summary>
		private void checkReticule_CheckedChanged (object sender, System.EventArgs e)
		{
         picDisplay.Invalidate();
      }

		/// <summary>
		/// Same repaint request for the second display, picDisplayBis.
		/// </summary>
		private void checkReticuleBis_CheckedChanged (object sender, System.EventArgs e)
		{
         picDisplayBis.Invalidate();
      }

      /// <summary>
      /// Measures the slant angle inside the rectangle selected on the main image and shows it in
      /// degrees with two decimals. Nothing happens when no image is loaded.
      /// </summary>
      private void btnComputeSlant_Click(object sender, System.EventArgs e)
		{
			if (buffer_display.pic != null)
			{
            int k;

            // The corners are swapped so that (m_rec_x1, m_rec_y1) is the smaller corner. For
            // example, x1 = 120 and x2 = 40 become 40 and 120. The swap changes the shared fields,
            // so later users of the selection also see the ordered corners.
            if (m_rec_x2 < m_rec_x1) { k = m_rec_x1; m_rec_x1 = m_rec_x2; m_rec_x2 = k; }
            if (m_rec_y2 < m_rec_y1) { k = m_rec_y1; m_rec_y1 = m_rec_y2; m_rec_y2 = k; }

            // A selection of zero width or height, or one starting at x = 0, is rejected before
            // any computation.
            if (m_rec_x1 == m_rec_x2 || m_rec_y1 == m_rec_y2 || m_rec_x1 == 0)
				{
					MessageBox.Show("Vous devez sélectionner une zone dans l'image.",
                                   Global.APPLICATION,
								           MessageBoxButtons.OK,
								           MessageBoxIcon.Exclamation);
					return;
				}

            Processing prc = new Processing();
            double slant = 0;

            // Buttons that launch other image processing are disabled while l_slant runs and
            // enabled again right after it.
            btnGoOffset.Enabled = false;
            btnGoDark.Enabled = false;
            btnGoFlat.Enabled = false;
            btnGoCosme.Enabled = false;
            btnGoConstante.Enabled = false;
            btnComputeSlant.Enabled = false;

            // l_slant receives the ordered corners and returns the angle through the slant
            // reference.
            prc.l_slant(buffer_display, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref slant);

            btnGoOffset.Enabled = true;
            btnGoDark.Enabled = true;
            btnGoFlat.Enabled = true;
            btnGoCosme.Enabled = true;
            btnGoConstante.Enabled = true;
            btnComputeSlant.Enabled = true;

            // The angle is shown with two decimals, for example 1.234 appears as 1.23°.
            if (Global.LANGUE == "FR")
            {
					MessageBox.Show("Angle de slant = " + slant.ToString("0.00")+"°");
				}
            else
            {
					MessageBox.Show("Slant angle = " + slant.ToString("0.00")+"°");
				}
		  }
      }

		/// <summary>
		/// Same measurement on the second display's buffer. The angle goes into txtProSlant instead
		/// of a message box, and no buttons are disabled.
		/// </summary>
		private void btnComputeSlantBis_Click (object sender, System.EventArgs e)
		{
			if (buffer_display_Bis.pic != null)
			{
            int k;

            // Same corner ordering as the main handler. It changes the shared selection fields.
            if (m_rec_x2 < m_rec_x1) { k = m_rec_x1; m_rec_x1 = m_rec_x2; m_rec_x2 = k; }
            if (m_rec_y2 < m_rec_y1) { k = m_rec_y1; m_rec_y1 = m_rec_y2; m_rec_y2 = k; }

            if (m_rec_x1 == m_rec_x2 || m_rec_y1 == m_rec_y2 || m_rec_x1 == 0)
				{
					MessageBox.Show("Vous devez sélectionner une zone dans l'image.",
                                   Global.APPLICATION,
								           MessageBoxButtons.OK,
								           MessageBoxIcon.Exclamation);
					return;
				}

            Processing prc = new Processing();
            double slant = 0;

            prc.l_slant(buffer_display_Bis, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref slant);

            // Written without a degree sign so the text box holds only the number.
            txtProSlant.Text = slant.ToString("0.00");
		  }
		}

      /// <summary>
      /// Measures the tilt angle on the main image with l_ori, using the same selection checks as
      /// the slant handler. The result is kept in the variable named slant.
      /// </summary>
      private void btnComputeTilt_Click(object sender, System.EventArgs e)
		{
			if (buffer_display.pic != null)
			{
            int k;

            if (m_rec_x2 < m_rec_x1) { k = m_rec_x1; m_rec_x1 = m_rec_x2; m_rec_x2 = k; }
            if (m_rec_y2 < m_rec_y1) { k = m_rec_y1; m_rec_y1 = m_rec_y2; m_rec_y2 = k; }

            if (m_rec_x1 == m_rec_x2 || m_rec_y1 == m_rec_y2 || m_rec_x1 == 0)
				{
					MessageBox.Show("Vous devez sélectionner une zone dans l'image.",
                                   Global.APPLICATION,
								           MessageBoxButtons.OK,
								           MessageBoxIcon.Exclamation);
					return;
				}

            Processing prc = new Processing();
            double slant = 0;

            // Unlike the slant handler, no buttons are disabled around this call.
            prc.l_ori(buffer_display, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref slant);

            if (Global.LANGUE == "FR")
            {
					MessageBox.Show("Angle de tilt = " + slant.ToString("0.00")+"°");
				}
            else
            {
					MessageBox.Show("Tilt angle = " + slant.ToString("0.00")+"°");
				}
		  }
      }

		/// <summary>
		/// Tilt measurement on the second display. The value goes into txtProTilt with two
		/// decimals.
		/// </summary>
		private void btnComputeTiltBis_Click (object sender, System.EventArgs e)
		{
			if (buffer_display_Bis.pic != null)
			{
            int k;

            if (m_rec_x2 < m_rec_x1) { k = m_rec_x1; m_rec_x1 = m_rec_x2; m_rec_x2 = k; }
            if (m_rec_y2 < m_rec_y1) { k = m_rec_y1; m_rec_y1 = m_rec_y2; m_rec_y2 = k; }

            if (m_rec_x1 == m_rec_x2 || m_rec_y1 == m_rec_y2 || m_rec_x1 == 0)
				{
					MessageBox.Show("Vous devez sélectionner une zone dans l'image.",
                                   Global.APPLICATION,
								           MessageBoxButtons.OK,
								           MessageBoxIcon.Exclamation);
					return;
				}

            Processing prc = new Processing();
            double slant = 0;

            prc.l_ori(buffer_display_Bis, m_rec_x1, m_rec_y1, m_rec_x2, m_rec_y2, ref slant);

            // Stored as a bare number with two decimals.
            txtProTilt.Text = slant.ToString("0.00");
		  }
      }

      /// <summary>
      /// Checks the working path, the image count and the presence of every numbered flat file,
      /// then calls ComputeFlatHF with the flat, dark, offset and output names.
      /// </summary>
      private void btnGoFlat2_Click(object sender, System.EventArgs e)
		{
         // Computing a HF Flat field as a dark + (Flat - Offset)
         try
         {
				// file paths
            string wd = txtPath.Text.Trim();
            if (wd == "")
            {
               MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
               return;
            }

            if (wd.Substring(wd.Length - 1, 1) != @"\")
            {  wd = wd + @"\"; }

            // flat field
            string fileflatIn = wd + txtGenFlat2.Text;

            // dark image
            string fileDark = wd + txtDarkFlat2.Text;

            // offset image
            string fileOffset = wd + txtOffsetFlat2.Text;

            // output file image
            string fileOFlat = wd + txtOutFlat2.Text;

            int NbFile;
            // A count that is not an integer stops the handler. A count of 0 or less passes and
            // skips the existence loop.
            if (! int.TryParse(txtNbFlat2.Text, out NbFile))
            {
					MessageBox.Show("ERREUR : nombre d'images incorrect");
					return;
				}

            // check the existence of the files

            for (int i = 1; i <= NbFile; i ++)
            {
               // input files

               string flat = wd + txtGenFlat2.Text.Trim() + i.ToString() + Global.FITS;
               // Each input is the flat base name followed by its index and Global.FITS. For
               // example, base flat with 3 images checks flat1, flat2 and flat3 with that suffix.
               // The first missing file stops the handler.
               if (! File.Exists(flat))
               {
                  MessageBox.Show("Le fichier "+flat+" est introuvable", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
               }
            }

            // computing flat field
            Processing myProc = new Processing();
            btnAdd.Enabled = false;
            btnAdd2.Enabled = false;
            btnMult.Enabled = false;
            btnSommeGo.Enabled = false;
            btnBin.Enabled = false;

            // ComputeFlatHF gets the base name and the count rather than a list of files.
            // header_2D_courant is passed by reference so the call can replace it.
            myProc.ComputeFlatHF(fileflatIn, fileDark, fileOffset, fileOFlat, NbFile, ref header_2D_courant, txtOutInfo2);

            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
         catch (Exception err)
         {
            // On an exception the five buttons disabled above are enabled again, so the form does
            // not stay locked.
            MessageBox.Show("Erreur : "+err);
            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
      }

      /// <summary>
      /// Lets the user pick the working directory that every path-building handler reads from
      /// txtPath.
      /// </summary>
      private void btnWorkingPath_Click(object sender, System.EventArgs e)
		{
		  // define the working path
		  if(Global.LANGUE == "FR")
		  {  folderBrowser.Description = "Selectionnez votre répertoire de travail"; }
		  else
		  {  folderBrowser.Description = "Select your working directory"; }

		  // The browser is cleared before each use, so it does not open on the previously chosen
		  // folder.
		  folderBrowser.SelectedPath = "";

		  DialogResult dialog = folderBrowser.ShowDialog();
		  if(dialog == DialogResult.OK)
		  {
			 // The chosen path is stored in lower case.
			 txtPath.Text = folderBrowser.SelectedPath.ToLower();
		  }
      }

      /// <summary>
      /// Adds a constant to a spectrum file in the working directory through Spectro.AddSpectre and
      /// writes the result to the output name. Progress goes to txtOutInfo2.
      /// </summary>
      private void btnAdd_Click(object sender, System.EventArgs e)
		{
         try
         {
            // file paths
            string wd = txtPath.Text.Trim();
            if (wd == "")
            {
               MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
               return;
            }

            if (wd.Substring(wd.Length - 1, 1) != @"\")
            {  wd = wd + @"\"; }

            // spectrum to add
            string fileIn = txtAddIn.Text;
            string fileOut = txtAddOut.Text;
				double value;
				// double.TryParse without a format provider follows the current culture, so the
				// accepted decimal separator depends on the system settings.
				bool isDouble = double.TryParse(txtAddValue.Text, out value);
				if (!isDouble)
				{
					MessageBox.Show("La constante n'est pas valable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

            Spectro mySpectro = new Spectro();
            btnAdd.Enabled = false;
            btnAdd2.Enabled = false;
            btnMult.Enabled = false;
            btnSommeGo.Enabled = false;
            btnBin.Enabled = false;

            // The input and output names are passed untrimmed, unlike the working path.
            mySpectro.AddSpectre(wd, fileIn, value, fileOut, txtOutInfo2);

            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
         catch (Exception err)
         {
            MessageBox.Show("Erreur : "+err);
            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
      }

      /// <summary>
      /// Runs Spectro.AddSpectreInc with an increment and a count of spectra read from the form.
      /// Each value is checked before any button is disabled.
      /// </summary>
      private void btnAdd2_Click(object sender, System.EventArgs e)
		{
         try
         {
            // file paths
            string wd = txtPath.Text.Trim();
            if (wd == "")
            {
               MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
               return;
            }

            if (wd.Substring(wd.Length - 1, 1) != @"\")
            {  wd = wd + @"\"; }

            // spectrum to add
            string fileIn = txtAddIn2.Text;
            string fileOut = txtAddOut2.Text;

				double incr;
				// The increment follows the current culture's number format.
				bool isDouble = double.TryParse(txtAddIncr.Text, out incr);
				if (!isDouble)
				{
					if(Global.LANGUE == "FR")
					{  MessageBox.Show("La valeur de l'incrément n'est pas valide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); }
					else
					{  MessageBox.Show("Invalid increment value number.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); }

					return;
				}
            int nb;
				isDouble = int.TryParse(txtAddNb.Text, out nb);
				if (!isDouble)
				{
					if(Global.LANGUE == "FR")
					{  MessageBox.Show("Le nombre de spectres est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); }
					else
					{  MessageBox.Show("Invalid number of spectra.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); }

					return;
				}
				// A count that parses but is below 1 gets the same message as an unparsable one.
				if (nb < 1)
				{
					if(Global.LANGUE == "FR")
					{  MessageBox.Show("Le nombre de spectres est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); }
					else
					{  MessageBox.Show("Invalid number of spectra.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error); }

					return;
				}

            Spectro mySpectro = new Spectro();
            btnAdd.Enabled = false;
            btnAdd2.Enabled = false;
            btnMult.Enabled = false;
            btnSommeGo.Enabled = false;
            btnBin.Enabled = false;

            // The working directory, input and output names, increment and count are passed in
            // that order.
            mySpectro.AddSpectreInc(wd, fileIn, fileOut, incr, nb, txtOutInfo2);

            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
         catch (Exception err)
         {
            MessageBox.Show("Erreur : "+err);
            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
      }

		/// <summary>
		/// Combines two spectrum files with the operation chosen by the radio buttons and writes
		/// the result to the output name.
		/// </summary>
		private void btnSommeGo_Click (object sender, System.EventArgs e)
		{
         try
         {
            // file paths
            string wd = txtPath.Text.Trim();
            if (wd == "")
            {
               MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
               return;
            }

            if (wd.Substring(wd.Length - 1, 1) != @"\")
            {  wd = wd + @"\"; }

            // spectra to combine
            string file1 = txtSomme1.Text.Trim();
            string file2 = txtSomme2.Text.Trim();
            string fileOut = txtSommeOut.Text.Trim();
            
            // If no operation radio button is checked, operation stays 0 and the spectra are
            // added.
            int operation = 0;
            // Codes here are 0 sum, 1 difference, 2 multiply and 3 divide. This numbering differs
            // from MakeMath2, where 1 adds, 2 subtracts, 3 divides and 4 multiplies.
            if (radioSomme.Checked)
            { operation = 0; }
            else if (radioDifference.Checked)
            { operation = 1; }
            else if (radioMultiplier.Checked)
            { operation = 2; }
            else if (radioDiviser.Checked)
            { operation = 3; }
            Spectro mySpectro = new Spectro();
            btnAdd.Enabled = false;
            btnAdd2.Enabled = false;
            btnMult.Enabled = false;
            btnSommeGo.Enabled = false;
            btnBin.Enabled = false;

            // The spline option is passed along, so the second spectrum can be resampled the same
            // way as in MakeMath2.
            mySpectro.ArithmetiqueSpectre(wd, file1, file2, operation, fileOut, radioInterpolSpline.Checked, txtOutInfo2);

            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
         catch (Exception err)
         {
            // Buttons are enabled again after an exception, matching the normal path.
            MessageBox.Show("Erreur : "+err);
            btnAdd.Enabled = true;
            btnAdd2.Enabled = true;
            btnMult.Enabled = true;
            btnSommeGo.Enabled = true;
            btnBin.Enabled = true;
         }
      }
	}
}
