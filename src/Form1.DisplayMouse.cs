/*
 * Handles mouse input and painting for two image panels (the main one and the "Bis" one), loads
 * images into either panel, nudges the cursor with arrow keys, creates a constant-valued image,
 * and runs a multi-step animation pipeline. Both panels share one rubber-band selection: MouseDown
 * stores the start corner and raises m_MouseStatus, MouseMove stretches m_SelectRcDraw and
 * repaints, and MouseUp clears the flag and stores the end corner. The m_rec_x1/y1/x2/y2 fields
 * hold that selection in 1-based image coordinates, with Y counted upward from the bottom row. The
 * load handlers reset these fields to zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Paints the Bis panel. It draws the buffered bitmap at the current scroll offset, then
        /// the selection rectangle while dragging, then horizontal guide lines in image rows. Guide
        /// rows are converted to screen Y as m_imgHeight_Bis - row + m_current_y0_Bis because image
        /// rows count upward from the bottom.
        /// </summary>
        private void picDisplayBis_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            // With no buffered bitmap the method returns here, so no overlay is drawn over an
            // empty panel.
            if (m_bmpBuffer_Bis != null)
            {
                e.Graphics.DrawImage(m_bmpBuffer_Bis, new System.Drawing.Point(m_current_x0_Bis, m_current_y0_Bis));
            }
            else
            {
                return;
            }

            Graphics p_canvas = e.Graphics;

            // DrawRectangle needs a positive width and height, so each drag direction moves the
            // origin to the top-left corner and negates the negative size. For example, X=100 and
            // Width=-30 draws from 70 with width 30. A zero width or height matches no branch, so
            // nothing is drawn.
            if (m_MouseStatus)
            {
                if (m_SelectRcDraw.Width > 0 && m_SelectRcDraw.Height > 0)
                {
                    p_canvas.DrawRectangle(m_SelectRcPen, m_SelectRcDraw.X, m_SelectRcDraw.Y, m_SelectRcDraw.Width, m_SelectRcDraw.Height);
                }
                else if (m_SelectRcDraw.Width < 0 && m_SelectRcDraw.Height > 0)
                {
                    p_canvas.DrawRectangle(m_SelectRcPen, m_SelectRcDraw.X + m_SelectRcDraw.Width, m_SelectRcDraw.Y, -m_SelectRcDraw.Width, m_SelectRcDraw.Height);
                }
                else if (m_SelectRcDraw.Width > 0 && m_SelectRcDraw.Height < 0)
                {
                    p_canvas.DrawRectangle(m_SelectRcPen, m_SelectRcDraw.X, m_SelectRcDraw.Y + m_SelectRcDraw.Height, m_SelectRcDraw.Width, -m_SelectRcDraw.Height);
                }
                else if (m_SelectRcDraw.Width < 0 && m_SelectRcDraw.Height < 0)
                {
                    p_canvas.DrawRectangle(m_SelectRcPen, m_SelectRcDraw.X + m_SelectRcDraw.Width, m_SelectRcDraw.Y + m_SelectRcDraw.Height, -m_SelectRcDraw.Width, -m_SelectRcDraw.Height);
                }
            }

            // The profile line is drawn only when txtProPosY holds a valid integer. For example,
            // with height 500, row 200 and y0 0, the line is drawn at screen Y 300.
            int profilY = 0;
            if (buffer_display_Bis.pic != null && checkReticuleBis.Checked && int.TryParse(txtProPosY.Text, out profilY))
            {
                System.Drawing.Point pt1 = new Point(0, m_imgHeight_Bis - profilY + m_current_y0_Bis);
                System.Drawing.Point pt2 = new Point(picDisplayBis.Width, m_imgHeight_Bis - profilY + m_current_y0_Bis);
                p_canvas.DrawLine(m_SelectRcPen, pt1, pt2);
            }

            // Binning guides are relative to the profile row. BINY1 and BINY2 are subtracted from
            // it and BINY3 and BINY4 are added to it. Each offset that does not parse is skipped.
            // For example, with row 200 and BINY1 = 10, the line is drawn at row 190.
            if (buffer_display_Bis.pic != null && checkReticuleBis.Checked && frm_binning.RETICULE)
            {
                int valeur_min = 0;
                // Unlike the profile line above, a non-numeric txtProPosY does not stop this
                // block: TryParse leaves 0, so the guides are placed around row 0.
                int.TryParse(txtProPosY.Text, out valeur_min);

                int res_bs;
                if (int.TryParse(frm_binning.BINY1, out res_bs))
                {
                    res_bs = valeur_min - res_bs;
                    System.Drawing.Point b_pt1 = new Point(0, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    System.Drawing.Point b_pt2 = new Point(picDisplayBis.Width, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    p_canvas.DrawLine(m_SelectRcSky, b_pt1, b_pt2);
                }
                if (int.TryParse(frm_binning.BINY2, out res_bs))
                {
                    res_bs = valeur_min - res_bs;
                    System.Drawing.Point b_pt1 = new Point(0, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    System.Drawing.Point b_pt2 = new Point(picDisplayBis.Width, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    p_canvas.DrawLine(m_SelectRcSky, b_pt1, b_pt2);
                }
                if (int.TryParse(frm_binning.BINY3, out res_bs))
                {
                    res_bs = valeur_min + res_bs;

                    System.Drawing.Point b_pt1 = new Point(0, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    System.Drawing.Point b_pt2 = new Point(picDisplayBis.Width, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    p_canvas.DrawLine(m_SelectRcSky, b_pt1, b_pt2);
                }
                if (int.TryParse(frm_binning.BINY4, out res_bs))
                {
                    res_bs = valeur_min + res_bs;
                    System.Drawing.Point b_pt1 = new Point(0, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    System.Drawing.Point b_pt2 = new Point(picDisplayBis.Width, m_imgHeight_Bis - res_bs + m_current_y0_Bis);
                    p_canvas.DrawLine(m_SelectRcSky, b_pt1, b_pt2);
                }
            }
            // The zone height is split evenly around the profile row. Integer division drops odd
            // remainders, so a height of 15 gives half 7 and lines at rows 193 and 207 when the
            // row is 200.
            if (buffer_display_Bis.pic != null && checkReticuleBis.Checked && frm_binning.BIN_ZONE)
            {
                int valeur_min = 0;
                int.TryParse(txtProPosY.Text, out valeur_min);

                int res_bs;
                if (int.TryParse(frm_binning.HAUTEUR, out res_bs))
                {
                    res_bs = res_bs / 2;

                    int y1_valeur = valeur_min - res_bs;
                    System.Drawing.Point y1_pt1 = new Point(0, m_imgHeight_Bis - y1_valeur + m_current_y0_Bis);
                    System.Drawing.Point y1_pt2 = new Point(picDisplayBis.Width, m_imgHeight_Bis - y1_valeur + m_current_y0_Bis);
                    p_canvas.DrawLine(m_SelectRcBin, y1_pt1, y1_pt2);

                    int y2_valeur = valeur_min + res_bs;
                    System.Drawing.Point y2_pt1 = new Point(0, m_imgHeight_Bis - y2_valeur + m_current_y0_Bis);
                    System.Drawing.Point y2_pt2 = new Point(picDisplayBis.Width, m_imgHeight_Bis - y2_valeur + m_current_y0_Bis);
                    p_canvas.DrawLine(m_SelectRcBin, y2_pt1, y2_pt2);
                }
            }
        }

        /// <summary>
        /// Opens a file dialog and loads the chosen FITS or raw photo file into the main panel
        /// through ChargeAfficheImage. Whatever the outcome, it clears the stored selection
        /// coordinates, except when the load itself fails.
        /// </summary>
        private void btnLoad2_Click(object sender, System.EventArgs e)
        {

            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            // The filter text depends on the UI language and on the configured FITS extension
            // (.fit or .fits). The photo filter is the second entry.
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                {
                    dlgOpenFile.Filter = "Image FITS (*.fit)|*.fit|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
                else
                {
                    dlgOpenFile.Filter = "Image FITS (*.fits)|*.fits|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
            }
            else
            {
                if (Global.FITS == ".fit")
                {
                    dlgOpenFile.Filter = "FITS image (*.fit)|*.fit|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
                else
                {
                    dlgOpenFile.Filter = "FITS image (*.fits)|*.fits|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
            }
            // m_index_input_dialog_box is shared with btnLoad2Bis_Click, so the last filter picked
            // in either dialog is offered again by both.
            dlgOpenFile.FilterIndex = m_index_input_dialog_box;

            // The working directory from txtPath is applied only while m_work_directory is set.
            // The flag is cleared here, so later dialogs do not force that directory again.
            if (m_work_directory == true)
            {
                dlgOpenFile.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            string moFileName = "defaut";

            if (dlgOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (dlgOpenFile.FileName.Length > 0)
                {
                    m_index_input_dialog_box = dlgOpenFile.FilterIndex;
                    // A failed load returns at once, leaving the file-name box and the selection
                    // coordinates unchanged.
                    if (ChargeAfficheImage(1, dlgOpenFile.FileName) == false)
                    {
                        return;
                    }
                    moFileName = dlgOpenFile.SafeFileName;
                    // Strips as many trailing characters as the configured FITS extension has:
                    // "m31.fit" becomes "m31" and "m31.fits" becomes "m31". The count comes from
                    // Global.FITS, not from the actual extension of the selected file.
                    if (Global.FITS == ".fit")
                    {
                        moFileName = moFileName.Remove(moFileName.Length - 4);
                    }
                    else
                    {
                        moFileName = moFileName.Remove(moFileName.Length - 5);
                    }
                    txtLoadName.Text = moFileName;
                }

                dlgOpenFile.Dispose();
            }

            // Reached on cancel as well as on success, so any earlier selection is dropped either
            // way.
            m_rec_x1 = 0;
            m_rec_x2 = 0;
            m_rec_y1 = 0;
            m_rec_y2 = 0;
        }

        /// <summary>
        /// Same flow as btnLoad2_Click, but it loads through ChargeAfficheImageBis into the Bis
        /// panel and writes the name to txtLoadNameBis. It shares the filter index, the
        /// working-directory flag and the selection fields with the main loader.
        /// </summary>
        private void btnLoad2Bis_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            if (Global.LANGUE == "FR")
            {
                if (Global.FITS == ".fit")
                {
                    dlgOpenFile.Filter = "Image FITS (*.fit)|*.fit|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
                else
                {
                    dlgOpenFile.Filter = "Image FITS (*.fits)|*.fits|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
            }
            else
            {
                if (Global.FITS == ".fit")
                {
                    dlgOpenFile.Filter = "FITS image (*.fit)|*.fit|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
                else
                {
                    dlgOpenFile.Filter = "FITS image (*.fits)|*.fits|" + "Photo (*.cr2,*.nef,*.pef,*.mrw,*.raf,*.arw,*.orf,*.dng)|*.cr2;*.nef;*.pef;*.mrw;*.raf;*.arw;*.orf;*.dng";
                }
            }
            dlgOpenFile.FilterIndex = m_index_input_dialog_box;

            if (m_work_directory == true)
            {
                dlgOpenFile.InitialDirectory = txtPath.Text.Trim();
                m_work_directory = false;
            }

            string moFileName = "defaut";

            if (dlgOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (dlgOpenFile.FileName.Length > 0)
                {
                    m_index_input_dialog_box = dlgOpenFile.FilterIndex;
                    if (ChargeAfficheImageBis(1, dlgOpenFile.FileName) == false)
                    {
                        return;
                    }
                    moFileName = dlgOpenFile.SafeFileName;
                    if (Global.FITS == ".fit")
                    {
                        moFileName = moFileName.Remove(moFileName.Length - 4);
                    }
                    else
                    {
                        moFileName = moFileName.Remove(moFileName.Length - 5);
                    }
                    txtLoadNameBis.Text = moFileName;
                }

                dlgOpenFile.Dispose();
            }

            m_rec_x1 = 0;
            m_rec_x2 = 0;
            m_rec_y1 = 0;
            m_rec_y2 = 0;
        }

        /// <summary>
        /// Shows the pixel under the cursor and, while dragging, stretches the selection rectangle.
        /// The panel point is converted to image indices: X is shifted by the scroll offset, and Y
        /// is flipped so that index 0 is the bottom row.
        /// </summary>
        private void picDisplay_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Passes the event to the form's own OnMouseMove with the panel-relative coordinates.
            base.OnMouseMove(e);

            if (buffer_display.pic != null)
            {

                int pos_x = e.X - m_current_x0;
                // Flip example: with jmax 480 and offset 0, panel Y 0 gives index 479, which is
                // shown as Y 480.
                int pos_y = buffer_display.jmax - e.Y + m_current_y0 - 1;

                int picX = 0;
                int picY = 0;

                picX = pos_x + 1;
                picY = pos_y + 1;

                // Requires the index inside the image and the cursor inside the panel size. The
                // non-short-circuit & operators here only combine plain comparisons, so the result
                // is the same as with &&.
                if (pos_x > -1 && pos_x < buffer_display.imax &&
                    pos_y > -1 && pos_y < buffer_display.jmax &
                    e.X < m_panWidth & e.Y < m_panHeight & e.X >= 0 & e.Y >= 0)
                {
                    // Pixels are stored row by row from the bottom, so the flat index is column +
                    // imax × row.
                    int pos_total = pos_x + buffer_display.imax * pos_y;
                    int intensite = buffer_display.pic[pos_total];
                    lblPos2X.Text = "X : " + picX.ToString();
                    lblPos2Y.Text = "Y : " + picY.ToString();
                    lblIntensite2.Text = "I  : " + intensite.ToString();

                    if (m_MouseStatus)
                    {
                        m_SelectRcDraw.Width = e.X - m_SelectRcDraw.X;
                        m_SelectRcDraw.Height = e.Y - m_SelectRcDraw.Y;
                        picDisplay.Invalidate(this.ClientRectangle);
                    }
                }
            }

            // This update runs whether or not an image is loaded or the cursor is over it, so the
            // rectangle keeps following the mouse outside the image.
            if (m_MouseStatus)
            {
                m_SelectRcDraw.Width = e.X - m_SelectRcDraw.X;
                m_SelectRcDraw.Height = e.Y - m_SelectRcDraw.Y;
                picDisplay.Invalidate(this.ClientRectangle);
            }
        }


        /// <summary>
        /// Bis-panel counterpart of picDisplay_MouseMove. It uses buffer_display_Bis, the Bis
        /// offsets and panel size, and writes the Bis labels. It updates the same shared
        /// m_SelectRcDraw.
        /// </summary>
        private void picDisplayBis_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (buffer_display_Bis.pic != null)
            {

                int pos_x = e.X - m_current_x0_Bis;
                int pos_y = buffer_display_Bis.jmax - e.Y + m_current_y0_Bis - 1;

                int picX = 0;
                int picY = 0;


                picX = pos_x + 1;
                picY = pos_y + 1;

                if (pos_x > -1 && pos_x < buffer_display_Bis.imax &&
                    pos_y > -1 && pos_y < buffer_display_Bis.jmax &
                    e.X < m_panWidth_Bis & e.Y < m_panHeight_Bis & e.X >= 0 & e.Y >= 0)
                {
                    int pos_total = pos_x + buffer_display_Bis.imax * pos_y;
                    int intensite = buffer_display_Bis.pic[pos_total];
                    lblPos2XBis.Text = "X : " + picX.ToString();
                    lblPos2YBis.Text = "Y : " + picY.ToString();
                    lblIntensite2Bis.Text = "I  : " + intensite.ToString();

                    if (m_MouseStatus)
                    {
                        m_SelectRcDraw.Width = e.X - m_SelectRcDraw.X;
                        m_SelectRcDraw.Height = e.Y - m_SelectRcDraw.Y;
                        picDisplayBis.Invalidate(this.ClientRectangle);
                    }
                }
            }
            if (m_MouseStatus)
            {
                m_SelectRcDraw.Width = e.X - m_SelectRcDraw.X;
                m_SelectRcDraw.Height = e.Y - m_SelectRcDraw.Y;
                picDisplayBis.Invalidate(this.ClientRectangle);
            }
        }

        /// <summary>
        /// Starts a selection. The panel point becomes the rectangle origin, and with an image
        /// loaded it also becomes the 1-based image start corner. The old width and height stay in
        /// m_SelectRcDraw until the next MouseMove overwrites them.
        /// </summary>
        private void picDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            m_SelectRcDraw.X = e.X;
            m_SelectRcDraw.Y = e.Y;
            m_MouseStatus = true;


            if (buffer_display.pic != null)
            {

                int pos_x = e.X - m_current_x0;
                int pos_y = buffer_display.jmax - e.Y + m_current_y0 - 1;

                m_rec_x1 = pos_x + 1;
                m_rec_y1 = pos_y + 1;
            }
        }

        /// <summary>
        /// Bis-panel version of the selection start. It writes to the same m_SelectRcDraw and
        /// m_rec_x1/y1 fields as the main panel.
        /// </summary>
        private void picDisplayBis_MouseDown(object sender, MouseEventArgs e)
        {
            m_SelectRcDraw.X = e.X;
            m_SelectRcDraw.Y = e.Y;
            m_MouseStatus = true;

            if (buffer_display_Bis.pic != null)
            {

                int pos_x = e.X - m_current_x0_Bis;
                int pos_y = buffer_display_Bis.jmax - e.Y + m_current_y0_Bis - 1;

                m_rec_x1 = pos_x + 1;
                m_rec_y1 = pos_y + 1;
            }
        }

        /// <summary>
        /// Ends the drag and records the 1-based image end corner. The value is not clamped, so
        /// releasing outside the image gives coordinates below 1 or beyond imax/jmax.
        /// </summary>
        private void picDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            m_MouseStatus = false;

            if (buffer_display.pic != null)
            {

                int pos_x = e.X - m_current_x0;
                int pos_y = buffer_display.jmax - e.Y + m_current_y0 - 1;

                m_rec_x2 = pos_x + 1;
                m_rec_y2 = pos_y + 1;
            }
        }

        /// <summary>
        /// Bis-panel version of the selection end. It stores the corner in the shared m_rec_x2/y2
        /// fields.
        /// </summary>
        private void picDisplayBis_MouseUp(object sender, MouseEventArgs e)
        {
            m_MouseStatus = false;

            if (buffer_display_Bis.pic != null)
            {

                int pos_x = e.X - m_current_x0_Bis;
                int pos_y = buffer_display_Bis.jmax - e.Y + m_current_y0_Bis - 1;

                m_rec_x2 = pos_x + 1;
                m_rec_y2 = pos_y + 1;
            }
        }

        /// <summary>
        /// Blanks the X/Y/intensity labels and clears MouseEnterImage, which turns off arrow-key
        /// cursor nudging in Form1_KeyDown.
        /// </summary>
        private void picDisplay_MouseLeave(object sender, EventArgs e)
        {
            lblPosX.Text = "X :";
            lblPosY.Text = "Y :";
            lblIntensite.Text = "I  :";
            MouseEnterImage = false;
        }

        /// <summary>
        /// The Bis panel only clears the hover flag and leaves its labels unchanged.
        /// </summary>
        private void picDisplayBis_MouseLeave(object sender, EventArgs e)
        {
            MouseEnterImage = false;
        }

        /// <summary>
        /// While the pointer is marked as over an image (MouseEnterImage or MouseEnterNormalise),
        /// the arrow keys move the screen cursor by one pixel for fine positioning. Any other key
        /// pressed in that state is also marked handled.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (MouseEnterNormalise || MouseEnterImage)
            {
                switch (e.KeyCode)
                {
                    case Keys.Right:
                        {
                            // Move the Cursor to the right
                            Point tPoint = System.Windows.Forms.Cursor.Position;
                            System.Windows.Forms.Cursor.Position =
                              new Point(tPoint.X + 1, System.Windows.Forms.Cursor.Position.Y);
                            break;
                        }
                    case Keys.Left:
                        {
                            // Move the Cursor to the left
                            Point tPoint = System.Windows.Forms.Cursor.Position;
                            System.Windows.Forms.Cursor.Position =
                              new Point(tPoint.X - 1, System.Windows.Forms.Cursor.Position.Y);
                            break;
                        }
                    // Screen Y grows downward, so moving up subtracts 1.
                    case Keys.Up:
                        {
                            // Move the Cursor to the top
                            Point tPoint = System.Windows.Forms.Cursor.Position;
                            System.Windows.Forms.Cursor.Position =
                              new Point(System.Windows.Forms.Cursor.Position.X, tPoint.Y - 1);
                            break;
                        }
                    case Keys.Down:
                        {
                            // Move the Cursor down
                            Point tPoint = System.Windows.Forms.Cursor.Position;
                            System.Windows.Forms.Cursor.Position =
                              new Point(System.Windows.Forms.Cursor.Position.X, tPoint.Y + 1);
                            break;
                        }
                }
                // Suppress further processing of this key.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the wait cursor for the duration of ChargeAfficheSpectre. If that call throws, the
        /// line restoring the default cursor is not reached.
        /// </summary>
        private void btnLoadProfil_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            ChargeAfficheSpectre(0, "");
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }




        /// <summary>
        /// Writes a constant-valued image the same size as the image currently shown in the main
        /// panel, into the working directory. The name and value come from the text boxes.
        /// </summary>
        private void btnGoConstante_Click(object sender, EventArgs e)
        {
            if (buffer_display.pic != null)
            {
                string mo_path = txtPath.Text.Trim();
                if (mo_path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }

                // Guarantees a trailing backslash so the file name can be appended directly. The
                // empty-path check above keeps Substring from failing on length 0.
                if (mo_path.Substring(mo_path.Length - 1, 1) != "\\")
                {
                    mo_path = mo_path + "\\";
                }

                string nom = txtConstanteName.Text.Trim();
                int valeur = 0;
                if (int.TryParse(txtConstanteValue.Text, out valeur) == false)
                {
                    MessageBox.Show("Paramètre incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int imax = buffer_display.imax;
                int jmax = buffer_display.jmax;

                // The processing buttons are disabled around the synchronous call, then
                // re-enabled. If make_constant_image throws, they stay disabled.
                Processing p_object = new Processing();
                btnGoOffset.Enabled = false;
                btnGoDark.Enabled = false;
                btnGoFlat.Enabled = false;
                btnGoFlat2.Enabled = false;
                btnGoCosme.Enabled = false;
                btnGoConstante.Enabled = false;
                btnComputeSlant.Enabled = false;
                btnGoMoyenne.Enabled = false;
                // header_tmp is cleared first, so the new image gets a fresh header, not the one
                // left from an earlier operation.
                Clear_Header_2D(ref header_tmp);
                p_object.make_constant_image(mo_path, nom, valeur, imax, jmax, header_tmp, txtOutInfo1);
                btnGoOffset.Enabled = true;
                btnGoDark.Enabled = true;
                btnGoFlat.Enabled = true;
                btnGoFlat2.Enabled = true;
                btnGoCosme.Enabled = true;
                btnGoConstante.Enabled = true;

                // smile models (intensity and position)
                if ((comboModel.SelectedIndex == 4) ||
                    (comboModel.SelectedIndex == 5))
                {
                    // Selection indices 4 and 5 of comboModel enable the smile button and disable
                    // the slant button. Every other model does the reverse.
                    btnComputeSlantBis.Enabled = false;
                    btnComputeSmileBis.Enabled = true;
                }
                else
                {
                    btnComputeSlantBis.Enabled = true;
                    btnComputeSmileBis.Enabled = false;
                }
                btnComputeSlant.Enabled = true;
                btnGoMoyenne.Enabled = true;
            }
            else
            {
                // The size of the new image comes from the displayed image, so nothing can be
                // created until one is shown.
                MessageBox.Show("Vous devez visualiser une image en premier", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Validates all animation settings, then runs the pipeline on files named with "@"
        /// prefixes in the working directory. The steps are: list of output dates, per-date data,
        /// plot script, conversion to images, and an optional animated GIF. Each step returns false
        /// to stop the chain. A return anywhere inside the try still runs the finally block, which
        /// re-enables the four buttons.
        /// </summary>
        private void btnGoAnimation_Click(object sender, EventArgs e)
        {
            try
            {

                string mo_path = txtPath.Text.Trim();
                if (mo_path == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }

                if (mo_path.Substring(mo_path.Length - 1, 1) != "\\")
                {
                    mo_path = mo_path + "\\";
                }

                // Each numeric field is parsed as double. On the first invalid one, a message is
                // shown in the UI language and the method stops.
                double mo_anim_y1;
                if (double.TryParse(txtAnimY1.Text, out mo_anim_y1) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y1 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Y1 coordinate.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                double mo_anim_y2;
                if (double.TryParse(txtAnimY2.Text, out mo_anim_y2) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coordonnée Y2 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Y2 coordinate.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                double mo_anim_jd1;
                if (double.TryParse(txtAnimJD1.Text, out mo_anim_jd1) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Jour Julien #1 incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Julian day #1 invalid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                double mo_anim_jd2;
                if (double.TryParse(txtAnimJD2.Text, out mo_anim_jd2) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Jour Julien #2 incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Julian day #2 invalid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }

                double mo_anim_jd_pas;
                if (double.TryParse(txtAnimJdPas.Text, out mo_anim_jd_pas) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Pas journalier incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Day step invalid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }

                double mo_anim_x1;
                if (double.TryParse(txtAnimX1.Text, out mo_anim_x1) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Longueur d'onde #1 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Invalid wavelength #1.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                double mo_anim_x2;
                if (double.TryParse(txtAnimX2.Text, out mo_anim_x2) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Longueur d'onde #2 incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Invalid wavelength #2.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                double mo_anim_x_pas;
                if (double.TryParse(txtAnimLambdaPas.Text, out mo_anim_x_pas) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Pas en longueur d'onde incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Invalid wavelength step.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }

                double mo_anim_coef;
                if (double.TryParse(txtAnimCoef.Text, out mo_anim_coef) == false)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Coefficient incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Invalid coefficient.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                bool moSpline;
                if (radioInterpolSpline.Checked == true)
                {
                    moSpline = true;
                }
                else
                {
                    moSpline = false;
                }

                // Equal Y values would give an empty intensity range and equal Julian days an
                // empty time span, so both are rejected.
                if (mo_anim_y1 == mo_anim_y2)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Intensités max. et min. incohérentes.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Non coherent max. and min. intensities.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }

                if (mo_anim_jd1 == mo_anim_jd2)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("Jours Julien incohérents.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Non coherent julian days.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }

                // The plot size is parsed with int.Parse inside its own try, so bad text gives a
                // specific message instead of the generic handler. The accepted range is 1 to 2000
                // on each axis.
                int graph_scalex;
                try
                {
                    graph_scalex = int.Parse(txtPlotTailleX2.Text);
                }
                catch (Exception)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("La valeur de la taille du graphique suivant l'axe X est incorrecte.",
                                                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Incorrect graphic size value along X axis.",
                                                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                int graph_scaley;
                try
                {
                    graph_scaley = int.Parse(txtPlotTailleY2.Text);
                }
                catch (Exception)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("La valeur de la taille du graphique suivant l'axe Y est incorrecte.",
                                                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Incorrect graphic size value along Y axis.",
                                                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                if (graph_scalex < 1 || graph_scaley < 1 || graph_scalex > 2000 || graph_scaley > 2000)
                {
                    if (Global.LANGUE == "FR")
                    {
                        MessageBox.Show("La taille du graphique spécifiée est incorrecte.",
                                                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Incorrect specified graphic size.",
                                                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                int image_size = 0;
                string moListDatFile;
                int num;
                // Two input modes: a list file of .dat spectra (num 0), or a spectra list plus a
                // count from txtAnimNombre. In the second mode a non-numeric count throws, and the
                // outer catch reports it.
                if (radioAnimDat.Checked == true)
                {
                    moListDatFile = txtAnimInList.Text.Trim();
                    num = 0;
                }
                else
                {
                    moListDatFile = txtAnimInSpectres.Text.Trim();
                    num = int.Parse(txtAnimNombre.Text);
                }
                string nom = txtAnimNomInterpol.Text.Trim();

                // Disabled only from here on. The earlier validation returns still pass through
                // finally, which re-enables the buttons.
                btnGoAnimation.Enabled = false;
                btnGoPhase.Enabled = false;
                btnAnimJD.Enabled = false;
                btnAnimDay.Enabled = false;

                // object initialization
                AnimData isisdata = new AnimData();


                // generate coordinates output list file
                if (isisdata.gen_out(mo_path, "@", nom, mo_anim_jd1, mo_anim_jd2, mo_anim_jd_pas,
                                     ref image_size, txtAnimOut) == false)
                {
                    return;
                }

                // generate data output files

                if (radioAnimDat.Checked == true)
                {
                    // compute data output files from files list
                    if (isisdata.data_anim_dat(mo_path, moListDatFile, "@", mo_anim_x1,
                                        mo_anim_x2, mo_anim_x_pas, moSpline, txtAnimOut) == false)
                    {
                        return;
                    }
                }
                else
                {
                    // compute output data and write output input files
                    if (isisdata.gen_in(mo_path, moListDatFile, num, txtAnimOut) == false)
                    {
                        return;
                    }

                    // compute data output files from files list
                    if (isisdata.data_anim_fits(mo_path, "@@", "@", mo_anim_x1,
                                        mo_anim_x2, mo_anim_x_pas, moSpline, txtAnimOut) == false)
                    {
                        return;
                    }
                }

                // make plotting script

                int i_anim = 0;
                if (isisdata.plot_anim(mo_path, qualif_path(txtPathGnuplot.Text), "@",
                              mo_anim_x1, mo_anim_x2, mo_anim_y1, mo_anim_y2,
                              graph_scalex, graph_scaley, ref i_anim,
                              txtAnimTitre.Text, txtAnimOut) == false)
                {
                    return;
                }


                // data --> image (256x256)
                if (isisdata.data2image(mo_path, "@", nom, double.Parse(txtAnimCoef.Text), txtAnimOut) == false)
                {
                    return;
                }

                if (chkMakeGif.Checked)
                {
                    int mo_delay;
                    if (int.TryParse(txtAnimDelay.Text, out mo_delay) == false)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Delai incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("Invalid delay.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return;
                    }

                    // A zero or negative frame delay is raised to 1.
                    if (mo_delay <= 0) mo_delay = 1;
                    if (isisdata.make_animated_gif(mo_path, nom, i_anim, mo_delay, txtAnimOut) == false)
                    {
                        return;
                    }
                }

                // Appends the success marker, scrolls the log to its end, and pumps pending
                // messages so the text appears at once.
                this.txtAnimOut.Text = this.txtAnimOut.Text + "Ok.\r\n";
                this.txtAnimOut.SelectionStart = this.txtAnimOut.TextLength;
                this.txtAnimOut.ScrollToCaret();
                Application.DoEvents();
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + ee);
            }
            finally
            {
                btnGoAnimation.Enabled = true;
                btnGoPhase.Enabled = true;
                btnAnimJD.Enabled = true;
                btnAnimDay.Enabled = true;
            }
        }
    }
}
