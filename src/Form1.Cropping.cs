/*
 * Partial Form1 code for interactive editing of the current spectrum, which is held in
 * profil_courant as a two-column array with wavelength in column 0 and flux in column 1, plus the
 * backups profil_courant_copie (two columns) and profil_courant_copie2 (flux only). The H2O
 * correction, Gaussian smoothing and shift tools each rebuild their preview from
 * profil_courant_copie. OK or Cancel then either copies the result into the backups or restores
 * the flux from them. Double-clicks on picPlot3 place two cursors, and the pair drives
 * normalisation, cropping, line measurement or dispersion picking, depending on which showState
 * flag is set. picPlot3_Paint draws one to three curves according to m_nb_graph_to_plot and sets
 * m_profil_valide, which the other tools check before acting. Cropping by typed wavelengths and by
 * cursor pixels ends the same way: the profile array is replaced, the header fields are rewritten,
 * and the horizontal scale and scroll state are reset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;

namespace dalsavan
{
    public partial class Form1 : Form
    {
        # region Correction des raies H2O

        /// <summary>
        /// Recomputes the H2O preview from scratch each time it is called, so changing H2O_Sigma,
        /// H2O_Intensite or H2O_Shift and calling it again never stacks corrections.
        /// </summary>
        public void CorrectionH20()
        {
         // m_profil_valide only becomes true at the end of a successful picPlot3_Paint, so nothing
         // runs before a profile has been drawn.
         if (!m_profil_valide) return;

         Processing proc = new Processing();  

         // Correction baseline    
         int N = profil_courant.GetLength(0);
         // Restores the flux from the backup first; without this the new H2O model would be
         // applied to an already corrected spectrum.
         for (int i=0; i<N; i++) profil_courant[i,1] = profil_courant_copie[i,1];

         // profil_H2O and profil_ratio are passed by ref, so the Processing routine can replace
         // the arrays themselves; the paint code later reads both with the row count of
         // profil_courant.
         if (flag_Na ==false) proc.MakeH2OProfil2(profil_courant,ref profil_H2O,ref profil_ratio,H2O_Sigma, H2O_Intensite, H2O_Shift, flag_Na);
         // The two ifs on flag_Na are exclusive, so exactly one of MakeH2OProfil2 or
         // MakeH2OProfil3 runs on each call.
         if (flag_Na ==true) proc.MakeH2OProfil3(profil_courant,ref profil_H2O,ref profil_ratio,H2O_Sigma, H2O_Intensite, H2O_Shift, flag_Na);       

         // Mode 3 makes picPlot3_Paint draw the current flux in blue, profil_H2O in red and
         // profil_ratio in green on a common vertical scale.
         m_nb_graph_to_plot = 3;
         picPlot3.Invalidate();
        
        }
        #endregion

        #region OK, Cancel, CheckH20
        // Retour H2O
        public void OKH2O()
        {

            // Commits the H2O preview: the ratio curve becomes the current flux and is then copied
            // into both backups, so later restore-from-copy tools start from the corrected
            // spectrum.
            btn_H2O.Text = "H2O";
            btn_H2O.ForeColor = Color.Black;
            frm_H2O.Hide();

             int N = profil_courant.GetLength(0);
             // profil_ratio must have at least as many rows as profil_courant, since it is indexed
             // up to N-1 here.
             for (int i=0; i<N; i++) profil_courant[i,1] = profil_ratio[i,1];

             
             if (profil_courant != null) 
             for (int i=0; i<N; i++) 
             {
                 // Wavelengths are copied too, so profil_courant_copie stays a full two-column
                 // mirror of the committed profile.
                 profil_courant_copie[i,0] = profil_courant[i,0];
                 profil_courant_copie[i,1] = profil_courant[i,1];
                 profil_courant_copie2[i] = profil_courant[i,1];
             }
            
            // Back to single-curve display once the preview is accepted.
            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();

            // Re-enables every processing button so any tool can be started again.
            btnSaveProfil.Enabled = true;
            btn_Decouper.Enabled = true;
            btn_Normalisation.Enabled = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled = true;
            btn_Shift.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_Reponse.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Math.Enabled = true;
            btn_Ratio.Enabled = true;
            BtnCopier.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            btn_Editer.Enabled = true;

            // Clears the H2O mode flag that tracks whether the H2O dialog is in use.
            showStateH2O = false;            
        }

        // Annuler H2O
        public void CancelH2O()
        {
        

            // Discards the H2O preview: nothing is written to the backups, and the flux is
            // restored from profil_courant_copie, which still holds the values from before
            // CorrectionH20 ran.
            btn_H2O.Text = "H2O";
            btn_H2O.ForeColor = Color.Black;
            frm_H2O.Hide();

            int N = profil_courant.GetLength(0);
            for (int i=0; i<N; i++) profil_courant[i,1] = profil_courant_copie[i,1];


            // Only the blue current curve is drawn again, so the red and green H2O curves
            // disappear on the next repaint.
            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();

            btnSaveProfil.Enabled = true;
            btn_Decouper.Enabled = true;
            btn_Normalisation.Enabled = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled = true;
            btn_Shift.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_Reponse.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Math.Enabled = true;
            btn_Ratio.Enabled = true;
            BtnCopier.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            btn_Editer.Enabled = true;

            showStateH2O = false;            
        }

        #endregion

        #region picPlot3_DoubleClick
        /// <summary>
        /// Each double-click places one cursor, alternating on StateSelect; the second click runs
        /// the action of whichever mode flag is set. Because &amp;&amp; binds tighter than ||, the
        /// null test on profil_courant in the condition joins only the showStateDispersion term.
        /// </summary>
        private void picPlot3_DoubleClick(object sender, EventArgs e)
        {
            // Récupérer abscisses du profil pour double-clic , gérer la pose d'un ou deux curseurs

            if (showStateNormalise ==true   ||
                showStateDecouper ==true   ||
                showStateFwhm ==true ||
                showStateDispersion == true && profil_courant != null)
            {
                // The click position is read from the global cursor position and converted to
                // picPlot3 client coordinates, not taken from the event arguments.
                Point pt;

                if (StateSelect == false)
                {
                // Premier curseur 
                    pt = System.Windows.Forms.Cursor.Position;
                    pt = picPlot3.PointToClient(pt);
                    // Screen x maps to a sample index as m_profil_x0 + x / m_scale_profil; for
                    // example m_profil_x0 = 200, scale 0.5 and x = 100 give pos1 = 400. The result
                    // is then clamped to 0..N-1.
                    pos1 = m_profil_x0 + (int)((double)pt.X / (double)m_scale_profil);

                    // Length of a two-column array counts both columns, so halving it gives the
                    // number of samples.
                    int N = profil_courant.Length/2;
                    if (pos1 < 0) pos1 = 0;
                    if (pos1 > N-1) pos1 = N-1;


                    // Flipping StateSelect makes the next double-click place the second cursor;
                    // m_cursor_color 1 makes the paint draw the thick black cursor while one end
                    // is pending.
                    StateSelect = !StateSelect;
                    m_cursor_color = 1;
                    // In crop mode each cursor's wavelength is shown in the crop dialog as soon as
                    // it is placed.
                    if (showStateDecouper ==true) frm_decouper.W1 = profil_courant[pos1,0];

                }
                else
                {
                    // Deuxième curseur 
                    pt = System.Windows.Forms.Cursor.Position;
                    pt = picPlot3.PointToClient(pt);
                    // Same mapping and clamping as for pos1, so both cursors are valid sample
                    // indices.
                    pos2 = m_profil_x0 + (int)((double)pt.X / (double)m_scale_profil);
                    int N = profil_courant.Length/2;
                    if (pos2 < 0) pos2 = 0;
                    if (pos2 > N-1) pos2 = N-1;

                    StateSelect = !StateSelect;
                    m_cursor_color = 0;

                    if (showStateDecouper ==true)  frm_decouper.W2 = profil_courant[pos2,0];

                    // Permutation 2 curseurs
                    if (pos2 < pos1)
                    {
                        // After the swap pos1 <= pos2 holds, so every branch below can loop from
                        // pos1 up to pos2 whichever order the clicks came in.
                        int tempo = pos2;
                        pos2  = pos1;
                        pos1 = tempo;
                    }

                    // Normalisation : interpolation linéaire entre les 2 points aux extrémités
                    if (showStateNormalise ==true)
                    {

                        // Normalisation replaces the flux between the cursors with a straight line
                        // joining the averaged flux at each end.
                        MathUtil mth = new MathUtil();

                        double x1 = profil_courant[pos1,0];      // longueurs d'onde
                        double x2 = profil_courant[pos2,0];

                        // Moyenner les flux sur 5 pixels
                        double sum_div = 0.0;
                        // Averages up to five samples centred on the cursor, keeping only indices
                        // strictly between 0 and N-1; at pos1 = 1, indices -1 and 0 are skipped,
                        // so three samples are averaged.
                        int len        = 0;
                        for(int i=-2; i<=2; i++ )
                        {      
                            int indpix = pos1 + i;
                                if (indpix>0 && indpix<profil_courant.Length/2-1)
                                {
                                    sum_div = sum_div + profil_courant[indpix,1];
                                    len++;
                                }
                        }
                        double y1        = sum_div /len;
                        
                        sum_div = 0.0;
                        len        = 0;
                        for(int i=-2; i<=2; i++ )
                        {      
                            int indpix = pos2 + i;
                                if (indpix>0 && indpix<profil_courant.Length/2-1)
                                {
                                    sum_div = sum_div + profil_courant[indpix,1];
                                    len++;
                                }
                        }
                        // The second end is averaged the same way, so y1 and y2 are smoothed
                        // anchors rather than single noisy samples.
                        double y2        = sum_div /len;

                        // Interpolation linéaire
                        double yinterpol = 0.0;
                        // Samples pos1 to pos2-1 take the interpolated value at their own
                        // wavelength; pos2 itself keeps its flux.
                        for(int i=pos1; i<pos2; i++ )                            
                        {
                            double x     = profil_courant[i,0];
                           
                            mth.interpol_2p(x1, y1, x2, y2, x, ref yinterpol);

                            profil_courant[i,1]       = yinterpol;
                            // The flux-only backup is updated together with the current profile,
                            // but profil_courant_copie is not.
                            profil_courant_copie2[i]  = yinterpol;
                        }

                        // The last normalised segment is remembered in last_pos1 and last_pos2.
                        last_pos1 = pos1;
                        last_pos2 = pos2;
                    }
                    else if (showStateDecouper ==true)
                    {
                        // Cursor crop: copies the samples pos1..pos2 into fresh backups, then
                        // rebuilds profil_courant from them, following the same steps as Cropping
                        // but with pixel indices instead of wavelengths.
                        int N1 = profil_courant.Length/2;
                        // Both cursor pixels are kept, so the cropped length is pos2 - pos1 + 1.
                        int N2 = pos2-pos1+1;

                        // New arrays are allocated because the cropped length differs; any earlier
                        // backup content is dropped.
                        profil_courant_copie = new double[N2,2];
                        profil_courant_copie2= new double[N2];

                        int k=0;
                        for(int i=pos1; i<=pos2; i++)
                        {      
                            profil_courant_copie[k,0] = profil_courant[i,0];
                            profil_courant_copie[k,1] = profil_courant[i,1];
                            profil_courant_copie2[k]  = profil_courant[i,1];
                            k++;
                        }


                        N1             = N2;
                        // m_profilWidth holds the sample count that the scale and scroll settings
                        // below are based on.
                        m_profilWidth = N1;
                        profil_courant = new double[N1,2];
                        for(int i=0; i<N1; i++ )     
                        {
                            profil_courant[i,0]   = profil_courant_copie[i,0];
                            profil_courant[i,1]   = profil_courant_copie[i,1];
                        }

                        // The header is rewritten as a one-dimensional spectrum of N1 pixels
                        // starting at the first kept wavelength.
                        header_courant.naxis   = 1;
                        header_courant.naxis1  = N1;
                        header_courant.naxis2  = 0;
                        header_courant.crval1  = profil_courant[0  ,0];
                        // The header assumes a linear dispersion taken from the first two pixels:
                        // crval1 is the first wavelength and cdelt1 is the step. A single pixel
                        // keeps the step it had.
                        if (N1 > 1) header_courant.cdelt1  = profil_courant[1  ,0]  - profil_courant[0  ,0];

                        // Pushes the new header values to the header dialog so it shows the
                        // cropped spectrum.
                        frm_header.NAXIS1      = header_courant.naxis1;
                        frm_header.CRVAL1      = header_courant.crval1;
                        frm_header.CDELT1      = header_courant.cdelt1;


                        // Recalculer facteur d'échelle horizontal si largeur spectre > largeur panneau
                        m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
                        // The scale is capped at 1, so a profile narrower than the panel is drawn
                        // one pixel per sample; for example an 800-pixel panel with 2000 samples
                        // gives 0.4, and with 500 samples 1.6 is cut to 1.0.
                        if (m_scale_profil > 1.0) m_scale_profil = 1.0;


                        // Cacher Scrollbar si largeur spectre < largeur panneau
                        if (m_profilWidth <= m_panWidthNorm/m_scale_profil)
                        {
                            hScrollNorm.Visible = false;
                        }
                        else
                        {
                            hScrollNorm.Visible = true;
                            hScrollNorm.Value   = 0;
                        }


                        // The view returns to the first sample and the zoom choice is reset to its
                        // first entry, since the old offset may be beyond the new end.
                        m_profil_x0         = 0;
                        comboZoom.Enabled   = true;
                        comboZoom.SelectedIndex = 0;
                        m_nb_graph_to_plot = 1;

                    }

                    else if (showStateFwhm ==true)
                    {
                        // FWHM 
                        N   = profil_courant.Length/2;
                        // FWHM mode: the Processing routines work on a flat copy of the flux and
                        // receive the cursor indices plus one; the returned Pos has one subtracted
                        // below, so it is treated as one-based.
                        double [] profil = new double[N];
                        for(int i=0; i<N; i++ ) profil[i] = profil_courant[i,1];

                        Processing proc = new Processing();
                        double FWHM = 0.0; 
                        double Pos  = 0.0;
                        // frm_fwhm.mode picks between line_pos and line_pos_absorption.
                        if (frm_fwhm.mode==true)  proc.line_pos(profil, pos1+1, pos2+1, ref FWHM, ref Pos);
                        else                      proc.line_pos_absorption(profil, pos1+1, pos2+1, ref FWHM, ref Pos);

                        // deltaL is the mean step over the whole spectrum; 1001 samples from 6500
                        // to 6600 give 0.1, and Pos = 201 then maps to (201-1)*0.1 + 6500 = 6520.
                        double deltaL = (profil_courant[N-1,0] - profil_courant[0, 0])/(double)(N-1);
                        Pos   = (Pos-1.0)*deltaL + profil_courant[0,0];
                        frm_fwhm.FWHM = FWHM * deltaL;
                        // 299792.458 is the speed of light in km/s, so FWHM2 is the width as a
                        // velocity; a 3-pixel FWHM at 0.1 per pixel and 6520 gives about 13.79.
                        frm_fwhm.FWHM2 = 299792.458 * FWHM * deltaL / Pos;
                        frm_fwhm.Position = Pos;


                        // Equivalent width
                        double ew = 0.0;
                        // The equivalent width gets the same one-based range and the mean step
                        // deltaL.
                        proc.equivalent_width(profil, pos1 + 1, pos2 + 1, deltaL, ref ew);
                        frm_fwhm.EW = ew;

                        // SNR
                        double snr = 0.0;
                        double snr2 = 0.0;
                        double snr3 = 0.0;
                        double max = 0.0;
                        double min = 0.0;
                        double sum = 0.0;
                        double average = 0.0;
                        double median = 0.0;
                        double sigma = 0.0;
                        // compute_snr fills all its statistics through ref parameters over the
                        // same cursor range, and they are copied to the dialog as returned.
                        proc.compute_snr(profil, pos1 + 1, pos2 + 1, ref snr, ref snr2, ref snr3, ref sum, ref average, ref median, ref sigma, ref max, ref min);
                        frm_fwhm.SNR = snr;
                        frm_fwhm.SNR2 = snr2;
                        frm_fwhm.SNR3 = snr3;
                        frm_fwhm.SUM = sum;
                        frm_fwhm.AVERAGE = average;
                        frm_fwhm.MEDIAN = median;
                        frm_fwhm.STD = sigma;
                        frm_fwhm.MAX = max;
                        frm_fwhm.MIN = min;


                        // Sum
                        double dl = (profil_courant[N - 1, 0] - profil_courant[0, 0]) / (double)(N - 1);
                        // dl is computed the same way as deltaL, so SUM2 is the plain sum scaled
                        // by the mean wavelength step.
                        frm_fwhm.SUM2 = sum * dl;


                    }

                    else if(showStateDispersion ==true)
                    {
                        // Dispersion mode measures the line centre the same way but keeps it as a
                        // zero-based pixel position; no wavelength conversion is done here.
                        N   = profil_courant.Length/2;
                        double [] profil = new double[N];
                        for(int i=0; i<N; i++ ) profil[i] = profil_courant[i,1];

                        Processing proc = new Processing();
                        double FWHM = 0.0; 
                        double Pos  = 0.0;
                        if (frm_dispersion.mode==true)  proc.line_pos(profil, pos1+1, pos2+1, ref FWHM, ref Pos);
                        else                           proc.line_pos_absorption(profil, pos1+1, pos2+1, ref FWHM, ref Pos);
                                                
                        Pos   = Pos - 1.0 ;
                        // The first CheckLine found true receives the position, and the next
                        // CheckLine is set true, so successive double-clicks can fill Pos1 to
                        // Pos13 in order; after Pos13 nothing further is set.
                        if (frm_dispersion.CheckLine1 )  {frm_dispersion.Pos1  = Pos; frm_dispersion.CheckLine2  = true;}
                        else if (frm_dispersion.CheckLine2  == true) {frm_dispersion.Pos2  = Pos; frm_dispersion.CheckLine3 = true;}
                        else if (frm_dispersion.CheckLine3  == true) {frm_dispersion.Pos3  = Pos; frm_dispersion.CheckLine4 = true;}
                        else if (frm_dispersion.CheckLine4  == true) {frm_dispersion.Pos4  = Pos; frm_dispersion.CheckLine5 = true;}
                        else if (frm_dispersion.CheckLine5  == true) {frm_dispersion.Pos5  = Pos; frm_dispersion.CheckLine6 = true;}
                        else if (frm_dispersion.CheckLine6  == true) {frm_dispersion.Pos6  = Pos; frm_dispersion.CheckLine7 = true;}
                        else if (frm_dispersion.CheckLine7  == true) {frm_dispersion.Pos7  = Pos; frm_dispersion.CheckLine8 = true;}
                        else if (frm_dispersion.CheckLine8  == true) {frm_dispersion.Pos8  = Pos; frm_dispersion.CheckLine9 = true;}
                        else if (frm_dispersion.CheckLine9  == true) {frm_dispersion.Pos9  = Pos; frm_dispersion.CheckLine10 = true;}
                        else if (frm_dispersion.CheckLine10 == true) {frm_dispersion.Pos10 = Pos; frm_dispersion.CheckLine11 = true;}
                        else if (frm_dispersion.CheckLine11 == true) {frm_dispersion.Pos11 = Pos; frm_dispersion.CheckLine12 = true;}
                        else if (frm_dispersion.CheckLine12 == true) {frm_dispersion.Pos12 = Pos; frm_dispersion.CheckLine13 = true;}
                        else if (frm_dispersion.CheckLine13 == true) {frm_dispersion.Pos13 = Pos;}
                    }

                }
                // Repaints once after either cursor, so the cursor style and any changed curve
                // show at once.
                picPlot3.Invalidate();
            }



        }

        #endregion

        #region picPlot3_Paint
        /// <summary>
        /// Redraws the whole plot: the frame and mouse cursor first, then the curves selected by
        /// m_nb_graph_to_plot. Any plotting call returning false ends the paint early and leaves
        /// m_profil_valide unchanged.
        /// </summary>
        private void picPlot3_Paint(object sender, PaintEventArgs e)
        {
            Pen pen;

            if (gplotNorm != null && profil_courant != null) 
            {
                int w = picPlot3.Width;
                int h = picPlot3.Height;
                int border = 0;
                int w2 = w - 2 * border - 1;
                int h2 = h - 2 * border - 1;

                // Dessiner cadre
                e.Graphics.Clear(Color.White);
                pen = new Pen(Color.Black);
                e.Graphics.DrawRectangle(pen, border, border, w2, h2);


                // m_cursor_color 0 means no cursor is pending and gives a single orange line; 1
                // gives a three-pixel-wide black line at m_mouse_x_profil.
                if (m_cursor_color == 0)
                {
                    pen = new Pen(Color.Orange);
                    // Curseur 1 orange
                    Point pt1 = new Point();
                    Point pt2 = new Point();
                    pt1.X = m_mouse_x_profil;
                    pt1.Y = 0;
                    pt2.X = m_mouse_x_profil;
                    pt2.Y = h;
                    e.Graphics.DrawLine(pen, pt1, pt2); 
                }
                else
                {
                    pen = new Pen(Color.Black);
                    // Curseur 1 3 lignes noires
                    Point pt1 = new Point();
                    Point pt2 = new Point();
                    pt1.X = m_mouse_x_profil;
                    pt1.Y = 0;
                    pt2.X = m_mouse_x_profil;
                    pt2.Y = h;
                    e.Graphics.DrawLine(pen, pt1, pt2); 


                    pt1.X = m_mouse_x_profil-1;
                    pt1.Y = 0;
                    pt2.X = m_mouse_x_profil-1;
                    pt2.Y = h;
                    e.Graphics.DrawLine(pen, pt1, pt2); 

                    pt1.X = m_mouse_x_profil+1;
                    pt1.Y = 0;
                    pt2.X = m_mouse_x_profil+1;
                    pt2.Y = h;
                    e.Graphics.DrawLine(pen, pt1, pt2); 
                }






                // Tracé des profil(s)
                Graphics g;
                g = picPlot3.CreateGraphics();

                Visu visu = new Visu();

                // jmax is the row count of profil_courant and is passed for every curve, including
                // the copy, H2O and ratio arrays.
                int jmax = profil_courant.Length/2;  // tableau à 2 colonnes : Length compte les deux

                // Mode 1 draws only the current profile, in blue.
                if (m_nb_graph_to_plot == 1)
                {
                    gplotNorm = new GraphicsPath();
                    double minVariable = 0.0;
                    double maxVariable = 0.0;
                    if (showStateNormalise == false)
                    {
                        //Make seuil auto
                        if(chkSeuilAuto2.Checked == true)
                        {
                            // With automatic range, PlotProfil2 builds the path and returns the
                            // vertical bounds it used through minVariable and maxVariable.
                            if (visu.PlotProfil2(profil_courant, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, ref minVariable, ref maxVariable) == false) return;

                        }
                        else //Manuelle
                        {
                            // With manual range, each threshold box turns red and the paint stops
                            // if it does not parse as a double.
                            bool result = double.TryParse(txtSeuilHaut.Text, out maxVariable);
                            if (!result)
                            {
                                txtSeuilHaut.ForeColor = Color.Red;
                                return;
                            }
                            result = double.TryParse(txtSeuilBas.Text, out minVariable);
                            if (!result)
                            {
                                txtSeuilBas.ForeColor = Color.Red;
                                return;
                            }
                            // Bounds closer than 1e-15 are rejected as well, since they would give
                            // an empty vertical range; valid bounds reset both boxes to black.
                            if(Math.Abs(maxVariable - minVariable) < 0.000000000000001)
                            {
                                txtSeuilHaut.ForeColor = Color.Red;
                                txtSeuilBas.ForeColor = Color.Red;
                                return;
                            }
                            else
                            {
                                txtSeuilHaut.ForeColor = Color.Black;
                                txtSeuilBas.ForeColor = Color.Black;
                            }

                             if (visu.PlotProfil3(profil_courant, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, minVariable, maxVariable) == false) return;
                        }

                        // The bounds actually used are kept so that normalisation mode can draw on
                        // the same vertical scale.
                        m_courant_max        = maxVariable;    // Memoriser courant max pour superposition
                        m_courant_min        = minVariable;    // Memoriser courant min pour superposition
                    }
                    else
                    {
                        // During normalisation the stored bounds are reused, so the scale stays
                        // fixed while segments are replaced by straight lines.
                        if (visu.PlotProfil3(profil_courant, jmax , gplotNorm, h, m_profil_x0, m_scale_profil, m_courant_min, m_courant_max) == false) return;
                    }

                    pen = new Pen(Color.Blue);
                    e.Graphics.DrawPath(pen,gplotNorm);

                }
                else
                if (m_nb_graph_to_plot == 2)
                {
                    // Nouvelle courbe
                    gplotNorm = new GraphicsPath();
                    // Mode 2 draws the backup in red and the current profile in blue, both with
                    // the range found for the backup, so the two can be compared directly.
                    double minVariable = 0.0;
                    double maxVariable = 0.0;
                    if (chkSeuilAuto2.Checked)
                    {
                        if (visu.PlotProfil2(profil_courant_copie, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, ref minVariable, ref maxVariable) == false) return;
                    }
                    else
                    {
                        bool result = double.TryParse(txtSeuilHaut.Text, out maxVariable);
                        if (!result)
                        {
                            txtSeuilHaut.ForeColor = Color.Red;
                            return;
                        }
                        result = double.TryParse(txtSeuilBas.Text, out minVariable);
                        if (!result)
                        {
                            txtSeuilBas.ForeColor = Color.Red;
                            return;
                        }
                        if (Math.Abs(maxVariable - minVariable) < 0.000000000000001)
                        {
                            txtSeuilHaut.ForeColor = Color.Red;
                            txtSeuilBas.ForeColor = Color.Red;
                            return;
                        }
                        else
                        {
                            txtSeuilHaut.ForeColor = Color.Black;
                            txtSeuilBas.ForeColor = Color.Black;
                        }
                        if (visu.PlotProfil3(profil_courant_copie, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, minVariable, maxVariable) == false) return;
                    }
                    
                    // The backup curve is drawn first, so the current curve is drawn over it.
                    pen = new Pen(Color.Red);
                    e.Graphics.DrawPath(pen,gplotNorm);

                    // Courbe courante
                    gplotNorm = new GraphicsPath();
                    // The current curve is plotted with the bounds taken from the backup, whatever
                    // its own extremes are.
                    if (visu.PlotProfil3(profil_courant, jmax , gplotNorm, h, m_profil_x0, m_scale_profil, minVariable, maxVariable) == false) return;
                    pen = new Pen(Color.Blue);
                    e.Graphics.DrawPath(pen,gplotNorm);

                }
                else
                if (m_nb_graph_to_plot == 3)
                {
                    // Courbe courante
                    gplotNorm = new GraphicsPath();

                    // Mode 3 is the H2O preview: the range comes from the current flux, and the
                    // H2O model and ratio are drawn on that same range.
                    double minVariable = 0.0;
                    double maxVariable = 0.0;
                    if (chkSeuilAuto2.Checked)
                    {
                        if (visu.PlotProfil2(profil_courant, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, ref minVariable, ref maxVariable) == false) return;
                    }
                    else
                    {
                        bool result = double.TryParse(txtSeuilHaut.Text, out maxVariable);
                        if (!result)
                        {
                            txtSeuilHaut.ForeColor = Color.Red;
                            return;
                        }
                        result = double.TryParse(txtSeuilBas.Text, out minVariable);
                        if (!result)
                        {
                            txtSeuilBas.ForeColor = Color.Red;
                            return;
                        }
                        if (Math.Abs(maxVariable - minVariable) < 0.000000000000001)
                        {
                            txtSeuilHaut.ForeColor = Color.Red;
                            txtSeuilBas.ForeColor = Color.Red;
                            return;
                        }
                        else
                        {
                            txtSeuilHaut.ForeColor = Color.Black;
                            txtSeuilBas.ForeColor = Color.Black;
                        }
                        if (visu.PlotProfil3(profil_courant, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, minVariable, maxVariable) == false) return;
                    }
                    pen = new Pen(Color.Blue);
                    e.Graphics.DrawPath(pen, gplotNorm);

                    // Nouvelle courbe
                    gplotNorm = new GraphicsPath();
                    // Red curve: profil_H2O, plotted with the row count of profil_courant.
                    if (visu.PlotProfil3(profil_H2O, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, minVariable, maxVariable) == false) return;
                    pen = new Pen(Color.Red);
                    e.Graphics.DrawPath(pen, gplotNorm);

                    // Nouvelle (2) courbe
                    gplotNorm = new GraphicsPath();
                    // Green curve: profil_ratio, the candidate corrected spectrum that OKH2O would
                    // commit.
                    if (visu.PlotProfil3(profil_ratio, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, minVariable, maxVariable) == false) return;
                    pen = new Pen(Color.Green);
                    e.Graphics.DrawPath(pen, gplotNorm);

                }
                else
                if (m_nb_graph_to_plot == 4)
                {
                    // Correction H2O
                    gplotNorm = new GraphicsPath();
                    // Modes 4 and 5 use the fixed bounds BorneSup and BorneInf instead of
                    // automatic or typed ones; the variable names are crossed, but the argument
                    // order crosses them back, so BorneInf is passed as the minimum and BorneSup
                    // as the maximum.
                    double minVariable = BorneSup;
                    double maxVariable = BorneInf;
                    if (visu.PlotProfil3(profil_courant, jmax , gplotNorm, h, m_profil_x0, m_scale_profil, maxVariable, minVariable) == false) return;
                    pen = new Pen(Color.Blue);
                    e.Graphics.DrawPath(pen,gplotNorm);

                    // Nouvelle courbe
                    gplotNorm = new GraphicsPath();
                    if (visu.PlotProfil3(profil_H2O, jmax , gplotNorm, h, m_profil_x0, m_scale_profil,maxVariable, minVariable) == false) return;
                    pen = new Pen(Color.Red);
                    e.Graphics.DrawPath(pen,gplotNorm);
                }
                else if (m_nb_graph_to_plot == 5)
                {

                    // Correction H2O
                    gplotNorm = new GraphicsPath();
                    double minVariable = BorneSup;
                    double maxVariable = BorneInf;
                    if (visu.PlotProfil3(profil_courant, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, maxVariable, minVariable) == false) return;
                    // Mode 5 draws the current and H2O curves with alpha 60 so that the opaque
                    // green ratio curve stands out.
                    pen = new Pen(Color.FromArgb(60,0,0,255));
                    e.Graphics.DrawPath(pen, gplotNorm);

                    // Nouvelle courbe
                    gplotNorm = new GraphicsPath();
                    if (visu.PlotProfil3(profil_H2O, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, maxVariable, minVariable) == false) return;
                    pen = new Pen(Color.FromArgb(60, 255, 0, 0));
                    e.Graphics.DrawPath(pen, gplotNorm);

                    // Nouvelle courbe
                    gplotNorm = new GraphicsPath();
                    if (visu.PlotProfil3(profil_ratio, jmax, gplotNorm, h, m_profil_x0, m_scale_profil, maxVariable, minVariable) == false) return;
                    pen = new Pen(Color.Green);
                    e.Graphics.DrawPath(pen, gplotNorm);
                }



                g.Dispose();

                // This flag is reached only when every plotting call in the chosen mode succeeded;
                // the H2O, filter, shift and mouse-move handlers wait for it.
                m_profil_valide = true;

            }
        }
        #endregion

        #region picPlot3_MouseMove
        /// <summary>
        /// Updates the wavelength and intensity readouts for the sample under the mouse and moves
        /// the drawn cursor; any exception is reported in a message box rather than ending the
        /// application.
        /// </summary>
        private void picPlot3_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_profil_valide == true)
                {

                    // Same screen-to-index mapping as the double-click, but positions beyond the
                    // last sample just return, leaving the readouts unchanged.
                    int i = m_profil_x0 + (int)(e.X / m_scale_profil);
                    if (i > profil_courant.Length / 2 - 1)   return;

                    double x = profil_courant[i, 0];
                    double y = profil_courant[i, 1];
                    // Decimal places depend on the first wavelength: 100 to below 1000 gives 4, 10
                    // to below 100 gives 5, below 10 gives 6, and anything else gives 3 (6562.8
                    // shows as 6562.800).
                    if (profil_courant[0,0] < 1000.0 & profil_courant[0,0] >= 100.0)
                        txt_wavelength2.Text =x.ToString("0.0000");
                    else if (profil_courant[0, 0] < 100.0 & profil_courant[0, 0] >= 10.0)
                        txt_wavelength2.Text = x.ToString("0.00000");
                    else if (profil_courant[0, 0] < 10.0)
                        txt_wavelength2.Text = x.ToString("0.000000");
                    else
                        txt_wavelength2.Text = x.ToString("0.000");

                    // Length/4 is half the row count, so the middle sample decides the intensity
                    // format: scientific notation when it is non-zero and below 0.01, or above
                    // 10000; otherwise six decimals.
                    double y2 = profil_courant[(profil_courant.Length / 4), 1];
                    if (y2 < 0.01 && y2 != 0.0 || y2 > 10000.0)
                        txt_intensite.Text = y.ToString("0.0000E00");
                    else
                        txt_intensite.Text = y.ToString("0.000000");
                    // Storing the x position and invalidating makes the paint draw the cursor line
                    // at the pointer.
                    m_mouse_x_profil = e.X;
                    picPlot3.Invalidate();                    
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
            }
        }
        #endregion

        #region picPlot3_MouseLeave_Enter
        /// <summary>
        /// MouseEnterNormalise tracks whether the pointer is over picPlot3.
        /// </summary>
        private void picPlot3_MouseLeave(object sender, EventArgs e)
        {
            MouseEnterNormalise = false;
        }

        private void picPlot3_MouseEnter(object sender, EventArgs e)
        {
            MouseEnterNormalise = true;
        }
        #endregion  

        #region Cropping         
        /// <summary>
        /// Crops to the samples whose wavelengths lie strictly above lambda1 and at or below
        /// lambda2, then replaces the profile, backups and header and closes crop mode. Returns
        /// false after showing an error when a bound is rejected.
        /// </summary>
        public bool Cropping(double lambda1, double lambda2)
        {
            int N1 = profil_courant.Length/2;

            // Orrienter coupures
            double tempo;
            // Bounds may be given in either order; after the swap lambda1 <= lambda2.
            if (lambda1 > lambda2)
            {
                tempo   = lambda2;
                lambda2 = lambda1;
                lambda1 = tempo;
            }

            // Indices des coupures

            int indice1 = 0;
            // indice1 is the first sample whose wavelength exceeds lambda1; it stays 0 when none
            // does.
            for (int i=0; i<N1; i++)
            {
                if (profil_courant[i,0] > lambda1)
                {
                    indice1 = i;
                    break;
                }
            }
            int indice2 = 0;
            // indice2 is the sample just before the first one beyond lambda2; it stays 0 when no
            // wavelength exceeds lambda2, so lambda2 at or above the last wavelength is rejected
            // further down.
            for (int i=0; i<N1; i++)
            {
                if (profil_courant[i,0] > lambda2)
                {
                    indice2 = i-1;
                    break;
                }
            }

            // indice1 below 1 means either the first wavelength already exceeds lambda1 or no
            // wavelength does; for example with samples 6500, 6501 and so on, lambda1 = 6499 is
            // rejected and lambda1 = 6500 starts the crop at 6501.
            if (indice1 < 1)   
            { 
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("La coupure inférieure demandée (" + lambda1.ToString("0.000") + " A)" + 
                                    "\r" +
                                    "est hors du domaine de longueur d'onde " + 
                                    "\r" +
                                    "du spectre courant (" + profil_courant[0,0].ToString("0.000") + " A)." ,
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("The inferior cutoff (" + lambda1.ToString("0.000") + " A)" + 
                                    "\r" +
                                    "is not in the wavelength spectral range " + 
                                    "\r" +
                                    "of current spectrum (" + profil_courant[0,0].ToString("0.000") + " A)." ,
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false ; 
            }

            if (indice2 > N1-1)
            { if (Global.LANGUE == "FR")
              {
                  MessageBox.Show("La coupure supérieure demandée (" + lambda2.ToString("0.000") + " A)" + 
                                    "\r" +
                                    "est hors du domaine de longueur d'onde " + 
                                    "\r" +
                                    "du spectre courant (" + profil_courant[N1-1,0].ToString("0.000") + " A)." ,
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
              else
              {
                  MessageBox.Show("The superior cutoff (" + lambda2.ToString("0.000") + " A)" + 
                                    "\r" +
                                    "is not in the wavelength spectral range " + 
                                    "\r" +
                                    "of current spectrum (" + profil_courant[N1-1,0].ToString("0.000") + " A).",
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
                return false ; 
            }

            // indice2 still 0 means no sample lies beyond lambda2, so the call ends with a generic
            // out-of-range message.
            if (indice2 == 0)
            { if (Global.LANGUE == "FR")
                MessageBox.Show("Longueur d'onde hors du domaine spectral courant.",Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Wavelength out of current spectral domain.",Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return false ; }

            // Worked case: samples 6500 to 6509 in steps of 1, with lambda1 = 6502.2 and lambda2 =
            // 6507.5, give indice1 = 3 and indice2 = 7, so N2 = 5 samples from 6503 to 6507.
            int N2 = indice2-indice1+1;

            profil_courant_copie = new double[N2,2];
            profil_courant_copie2= new double[N2];

            int k=0;
            for(int i=indice1; i<=indice2; i++)
            {      
                profil_courant_copie[k,0] = profil_courant[i,0];
                profil_courant_copie[k,1] = profil_courant[i,1];
                profil_courant_copie2[k]  = profil_courant[i,1];
                k++;
            }


            // Copier cropped profil à profil
            N1             = N2;
            m_profilWidth = N1;
            // profil_courant is reallocated at the new length, so any other array that is assumed
            // to share its row count must be rebuilt as well.
            profil_courant = new double[N1,2];
            for(int i=0; i<N1; i++ )     
            {
                profil_courant[i,0]   = profil_courant_copie[i,0];
                profil_courant[i,1]   = profil_courant_copie[i,1];
            }

            // Header rewrite as in the cursor crop: one axis, N1 pixels, start wavelength, and a
            // step taken from the first two samples.
            header_courant.naxis   = 1;
            header_courant.naxis1  = N1;
            header_courant.naxis2  = 0;
            header_courant.crval1  = profil_courant[0  ,0];
            // If only one pixel survives (indice1 == indice2), it keeps the step it had.
            if (N1 > 1) header_courant.cdelt1  = profil_courant[1  ,0]  - profil_courant[0  ,0];

            frm_header.NAXIS1      = header_courant.naxis1;
            frm_header.CRVAL1      = header_courant.crval1;
            frm_header.CDELT1      = header_courant.cdelt1;


            // Recalculer facteur d'échelle horizontal si largeur spectre > largeur panneau
            m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
            // Same capped horizontal scale as in the cursor crop, based on the new width.
            if (m_scale_profil > 1.0) m_scale_profil = 1.0;


            // Cacher Scrollbar si largeur spectre < largeur panneau
            if (m_profilWidth <= m_panWidthNorm/m_scale_profil)
            {
                hScrollNorm.Visible = false;
            }
            else
            {
                hScrollNorm.Visible = true;
                hScrollNorm.Value   = 0;
            }


            // The view offset and zoom are reset, and the next paint draws only the cropped
            // profile.
            m_profil_x0         = 0;
            comboZoom.Enabled   = true;
            comboZoom.SelectedIndex = 0;
            m_nb_graph_to_plot = 1;

            picPlot3.Invalidate();


            // Contrôles  
            if (Global.LANGUE == "FR") 
                btn_Decouper.Text = "Découper";
            else
                btn_Decouper.Text = "Crop";
 

            btn_Decouper.ForeColor = Color.Black;

            // Re-enables the buttons so the other tools are available again after cropping.
            btnSaveProfil.Enabled      = true;

            btn_H2O.Enabled            = true;
            btn_Dispersion.Enabled     = true;
            btn_Reponse.Enabled        = true;
            btn_Normalisation.Enabled  = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled       = true;
            btn_Shift.Enabled          = true;
            btn_Math.Enabled           = true;
            btn_FWHM.Enabled           = true;
            btn_Ratio.Enabled          = true;
            BtnCopier.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            btn_Editer.Enabled = true;


            // Clears any half-placed cursor, so the next double-click starts with a first cursor
            // again.
            StateSelect         = false;
            m_cursor_color      = 0;
            frm_decouper.Hide();

            // Flipped rather than set to false, so this assumes crop mode was on when Cropping was
            // called.
            showStateDecouper   = !showStateDecouper;


            return true;
        }
        #endregion

        #region Fermer_Cropping

        /// <summary>
        /// Leaves crop mode without changing the profile: it restores the button label and colour,
        /// re-enables the tools and clears the cursor state.
        /// </summary>
        public void Fermer_Cropping()
        {
            if (Global.LANGUE == "FR") btn_Decouper.Text = "Découper"; else btn_Decouper.Text = "Crop";
            btn_Decouper.ForeColor = Color.Black;
            btnSaveProfil.Enabled = true;

            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_Reponse.Enabled = true;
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

            StateSelect = false;
            m_cursor_color = 0;
            frm_decouper.Hide();

            // Also flipped, so this must only be called while showStateDecouper is true.
            showStateDecouper = !showStateDecouper;

        }

        #endregion

        #region Filtrage, Shift
        /// <summary>
        /// Smooths a copy of the backup flux and writes the result into profil_courant only, so
        /// calls with different coef_sigma values always start from the same unsmoothed data.
        /// </summary>
        public void filtre_spectre()
        {
            if (m_profil_valide == true)
            {

                int N           = profil_courant.Length/2;
                double [] profil = new double[N];

                MathUtil mth    = new MathUtil();
                // profil_courant_copie must have at least N rows; it is the source for every call.
                for(int i=0; i<N; i++) profil [i] = profil_courant_copie[i,1];
                // The result is read back from profil afterwards, so smtGauss works on the array
                // in place.
                mth.smtGauss(profil, coef_sigma);
                // Only the flux column changes; the wavelengths and both backups stay as they
                // were.
                for(int i=0; i<N; i++) profil_courant[i,1] = profil[i];


                m_nb_graph_to_plot = 1;
                picPlot3.Invalidate();

            }
        }

        /// <summary>
        /// Shifts the spectrum by Shift_Value, starting each time from the backup flux so that
        /// repeated calls replace the previous shift instead of adding to it.
        /// </summary>
        public void MakeShift(bool mode)
        {
            if (m_profil_valide == false) return;

            Processing proc = new Processing();  

            // Correction baseline    
            int N = profil_courant.GetLength(0);
            // Restores column 1 from profil_courant_copie before the translation is applied.
            for(int i=0; i<N; i++ ) profil_courant[i,1] = profil_courant_copie[i,1];

            // Appliquer shifting
            int[] ind_array_spectrum_zero = new int[N];
            // The else pairs with the inner if on mode, so mode selects TranslateSpectre or
            // TranslateSpectre2, and a zero Shift_Value skips both and leaves the restored flux.
            // ind_array_spectrum_zero is a new all-zero array of N entries.
            if (Shift_Value != 0.0) if (mode == true) proc.TranslateSpectre(profil_courant,ind_array_spectrum_zero, Shift_Value);
                                    else               proc.TranslateSpectre2(profil_courant,ind_array_spectrum_zero, Shift_Value);


            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();

        }
        #endregion


    }
}
