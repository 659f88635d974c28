/*
 * Handles three jobs on the main form. It resets the processing controls when comboModel changes,
 * and it re-lays out the controls whose reference positions and sizes are held in m_resize_calib,
 * m_resize_image and m_resize_profil whenever the window is resized. It also runs the response
 * workflow on the current profile. The layout is always recomputed from those stored references
 * plus the window's growth since m_ref_win_size. The response workflow is a sequence:
 * btn_Reponse_Click opens frm_reponse and locks the profile tools, ComputeReponse builds a preview
 * in profil_ratio from a response file, and OKReponse or a second click commits it, while
 * CancelReponse restores the saved copy.
 */
namespace dalsavan
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Media;

    #region " public class: Form1 "
    /// <summary>
    /// Public class that contains all of the form and control events and properties for the Windows Application.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the panel's control states for the selected entry of comboModel. Every branch
        /// sets the same controls, so no state from the previous model is left behind. Only
        /// frm_assistant_LISA2.GAIN is set in just two branches (true for index 1, false for index
        /// 5) and otherwise keeps its last value. Index 2, and any unlisted index including -1 when
        /// nothing is selected, falls to the final branch, which matches index 0.
        /// </summary>
        private void comboModel_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            int num = comboModel.SelectedIndex;
            if (num == 0)
            {
                btnAssistantLISA1.Visible = false;
                btnAssistantLISA2.Visible = false;
                chkEmissionLine.Visible = false;
                txtProCalib.Enabled = true;
                btnGetCalib.Enabled = true;
                txtLoadCalibBis.Visible = true;
                btnLoadCalibBis.Visible = true;
                lblImageEtalonnage.Visible = true;
                chkAutoPosY.Visible = true;
                lbl_pos_line.Visible = true;
                lbl_Angstroms.Visible = true;
                lbl_Pixels.Visible = true;
                txtProPosLambda.Visible = true;
                txtProPosX.Visible = true;
                chkEmissionLine.Visible = false;
                lblProRayon.Visible = false;
                txtProRayon.Visible = false;
                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "Angle de slant : ";
                }
                else
                {
                    lblProSlant.Text = "Slant angle : ";
                }
                btnComputeSlantBis.Enabled = true;
                btnComputeSmileBis.Enabled = false;
            }
            else if (num == 1)
            {
                // Index 1 differs from index 0 only in showing the two assistant buttons and
                // setting GAIN to true.
                btnAssistantLISA1.Visible = true;
                btnAssistantLISA2.Visible = true;
                chkEmissionLine.Visible = false;
                txtProCalib.Enabled = true;
                btnGetCalib.Enabled = true;
                txtLoadCalibBis.Visible = true;
                btnLoadCalibBis.Visible = true;
                lblImageEtalonnage.Visible = true;
                chkAutoPosY.Visible = true;
                lbl_pos_line.Visible = true;
                lbl_Angstroms.Visible = true;
                lbl_Pixels.Visible = true;
                txtProPosLambda.Visible = true;
                txtProPosX.Visible = true;
                chkEmissionLine.Visible = false;
                lblProRayon.Visible = false;
                txtProRayon.Visible = false;
                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "Angle de slant : ";
                }
                else
                {
                    lblProSlant.Text = "Slant angle : ";
                }
                btnComputeSlantBis.Enabled = true;
                btnComputeSmileBis.Enabled = false;
                frm_assistant_LISA2.GAIN = true;
            }
            else if (num == 3)
            {
                // Index 3 hides txtLoadCalibBis, btnLoadCalibBis, lblImageEtalonnage and
                // chkAutoPosY, disables txtProCalib and btnGetCalib, and shows chkEmissionLine,
                // while slant stays the active computation.
                btnAssistantLISA1.Visible = false;
                btnAssistantLISA2.Visible = false;
                chkEmissionLine.Visible = true;
                txtProCalib.Enabled = false;
                btnGetCalib.Enabled = false;
                txtLoadCalibBis.Visible = false;
                btnLoadCalibBis.Visible = false;
                lblImageEtalonnage.Visible = false;
                chkAutoPosY.Visible = false;
                lbl_pos_line.Visible = true;
                lbl_Angstroms.Visible = true;
                lbl_Pixels.Visible = true;
                txtProPosLambda.Visible = true;
                txtProPosX.Visible = true;
                chkEmissionLine.Visible = true;
                lblProRayon.Visible = false;
                txtProRayon.Visible = false;
                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "Angle de slant : ";
                }
                else
                {
                    lblProSlant.Text = "Slant angle : ";
                }
                btnComputeSlantBis.Enabled = true;
                btnComputeSmileBis.Enabled = false;
            }
            else if (num == 4)
            {
                btnAssistantLISA1.Visible = false;
                btnAssistantLISA2.Visible = false;
                chkEmissionLine.Visible = true;
                // For index 4, calibration entry is enabled only when comboMode is at index 8 with
                // radio_Mode checked. The test runs only when the model changes, so a later change
                // of comboMode is not re-evaluated here.
                if ((comboMode.SelectedIndex == 8) && radio_Mode.Checked)
                {
                    txtProCalib.Enabled = true;
                    btnGetCalib.Enabled = true;
                }
                else
                {
                    txtProCalib.Enabled = false;
                    btnGetCalib.Enabled = false;
                }
                txtLoadCalibBis.Visible = false;
                btnLoadCalibBis.Visible = false;
                lblImageEtalonnage.Visible = false;
                chkAutoPosY.Visible = true;
                lbl_pos_line.Visible = true;
                lbl_Angstroms.Visible = true;
                lbl_Pixels.Visible = true;
                txtProPosLambda.Visible = true;
                txtProPosX.Visible = true;
                chkEmissionLine.Visible = true;
                lblProRayon.Visible = true;
                txtProRayon.Visible = true;
                // Indices 4 and 5 reuse lblProSlant as the Smile Y caption and swap the compute
                // buttons, enabling smile and disabling slant. The leading spaces pad the text,
                // with different padding per language.
                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "           Smile Y : ";
                }
                else
                {
                    lblProSlant.Text = "      Smile Y : ";
                }
                btnComputeSlantBis.Enabled = false;
                btnComputeSmileBis.Enabled = true;
            }
            else if (num == 5)
            {
                // Index 5 is index 1 with the radius field shown, the smile computation active and
                // GAIN set to false.
                btnAssistantLISA1.Visible = true;
                btnAssistantLISA2.Visible = true;
                chkEmissionLine.Visible = false;
                txtProCalib.Enabled = true;
                btnGetCalib.Enabled = true;
                txtLoadCalibBis.Visible = true;
                btnLoadCalibBis.Visible = true;
                lblImageEtalonnage.Visible = true;
                chkAutoPosY.Visible = true;
                lbl_pos_line.Visible = true;
                lbl_Angstroms.Visible = true;
                lbl_Pixels.Visible = true;
                txtProPosLambda.Visible = true;
                txtProPosX.Visible = true;
                chkEmissionLine.Visible = false;
                lblProRayon.Visible = true;
                txtProRayon.Visible = true;
                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "           Smile Y : ";
                }
                else
                {
                    lblProSlant.Text = "      Smile Y : ";
                }
                btnComputeSlantBis.Enabled = false;
                btnComputeSmileBis.Enabled = true;
                frm_assistant_LISA2.GAIN = false;
            }
            else
            {
                btnAssistantLISA1.Visible = false;
                btnAssistantLISA2.Visible = false;
                chkEmissionLine.Visible = false;
                txtProCalib.Enabled = true;
                btnGetCalib.Enabled = true;
                txtLoadCalibBis.Visible = true;
                btnLoadCalibBis.Visible = true;
                lblImageEtalonnage.Visible = true;
                chkAutoPosY.Visible = true;
                lbl_pos_line.Visible = true;
                lbl_Angstroms.Visible = true;
                lbl_Pixels.Visible = true;
                txtProPosLambda.Visible = true;
                txtProPosX.Visible = true;
                chkEmissionLine.Visible = false;
                lblProRayon.Visible = false;
                txtProRayon.Visible = false;
                if (Global.LANGUE == "FR")
                {
                    lblProSlant.Text = "Angle de slant : ";
                }
                else
                {
                    lblProSlant.Text = "Slant angle : ";
                }
                btnComputeSlantBis.Enabled = true;
                btnComputeSmileBis.Enabled = false;
            }
        }

        /// <summary>
        /// Every Resize event recomputes the whole layout. Move_Control works from stored reference
        /// values rather than from current positions, so repeated or reversed resizes do not
        /// accumulate drift.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            Move_Control();
        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Places each control at its reference position or size plus the window's growth since
        /// m_ref_win_size. Controls following the right edge get X + w_inc, those following the
        /// bottom get Y + h_inc, and stretching controls get the increase added to width, height or
        /// both. Example: a reference of 1000 x 700 and a current size of 1200 x 750 give w_inc =
        /// 200 and h_inc = 50, so tabControl1 becomes 200 wider and 50 taller than its reference. A
        /// window smaller than the reference gives negative increments.
        /// </summary>
        private void Move_Control()
        {
            Size rsize_form = this.Size;
            int w_inc = rsize_form.Width - m_ref_win_size.Width;
            int h_inc = rsize_form.Height - m_ref_win_size.Height;

            // rpt and rsz are reused for every control. Point and Size are value types, so each
            // assignment to Location or Size copies the current value.
            Point rpt = new Point();
            System.Drawing.Size rsz = new System.Drawing.Size();

            rsz.Width = m_resize_calib.size_Tab.Width + w_inc;
            rsz.Height = m_resize_calib.size_Tab.Height + h_inc;
            tabControl1.Size = rsz;

            // Track bars and horizontal scroll bars keep their X and height, move down with the
            // bottom edge and stretch with the width. Vertical scroll bars do the reverse: they
            // keep Y and width, follow the right edge and stretch with the height.
            rpt.X = m_resize_calib.pos_trackBarShBis.X;
            rpt.Y = m_resize_calib.pos_trackBarShBis.Y + h_inc;
            trackBarShBis.Location = rpt;

            rsz.Width = m_resize_calib.size_trackBarShBis.Width + w_inc;
            rsz.Height = m_resize_calib.size_trackBarShBis.Height;
            trackBarShBis.Size = rsz;

            rpt.X = m_resize_calib.pos_trackBarSbBis.X;
            rpt.Y = m_resize_calib.pos_trackBarSbBis.Y + h_inc;
            trackBarSbBis.Location = rpt;

            rsz.Width = m_resize_calib.size_trackBarSbBis.Width + w_inc;
            rsz.Height = m_resize_calib.size_trackBarSbBis.Height;
            trackBarSbBis.Size = rsz;

            // panel_Etalonnage1 follows the right edge only, panel_Etalonnage2 the bottom-right
            // corner, and panels 3 and 4 the bottom edge only.
            rpt.X = m_resize_calib.panel_Etalonnage1.X + w_inc;
            rpt.Y = m_resize_calib.panel_Etalonnage1.Y;
            panel_Etalonnage1.Location = rpt;

            rpt.X = m_resize_calib.panel_Etalonnage2.X + w_inc;
            rpt.Y = m_resize_calib.panel_Etalonnage2.Y + h_inc;
            panel_Etalonnage2.Location = rpt;

            rpt.X = m_resize_calib.panel_Etalonnage3.X;
            rpt.Y = m_resize_calib.panel_Etalonnage3.Y + h_inc;
            panel_Etalonnage3.Location = rpt;

            rpt.X = m_resize_calib.panel_Etalonnage4.X;
            rpt.Y = m_resize_calib.panel_Etalonnage4.Y + h_inc;
            panel_Etalonnage4.Location = rpt;

            rpt.X = m_resize_calib.pos_hScrollBarBis.X;
            rpt.Y = m_resize_calib.pos_hScrollBarBis.Y + h_inc;
            hScrollBarBis.Location = rpt;

            rsz.Width = m_resize_calib.size_hScrollBarBis.Width + w_inc;
            rsz.Height = m_resize_calib.size_hScrollBarBis.Height;
            hScrollBarBis.Size = rsz;

            rpt.X = m_resize_calib.pos_vScrollBarBis.X + w_inc;
            rpt.Y = m_resize_calib.pos_vScrollBarBis.Y;
            vScrollBarBis.Location = rpt;

            rsz.Width = m_resize_calib.size_vScrollBarBis.Width;
            rsz.Height = m_resize_calib.size_vScrollBarBis.Height + h_inc;
            vScrollBarBis.Size = rsz;

            rsz.Width = m_resize_calib.size_picDisplayBis.Width + w_inc;
            rsz.Height = m_resize_calib.size_picDisplayBis.Height + h_inc;
            picDisplayBis.Size = rsz;

            // The pane sizes are refreshed from the resized picture box before the offsets below,
            // which depend on them.
            m_panWidth_Bis = picDisplayBis.Width;
            m_panHeight_Bis = picDisplayBis.Height;
            // scroll bar position Bis
            int xScrollValueBis = hScrollBarBis.Value;
            // Converts the scroll position into the image's drawing offset inside the pane. With
            // an 800-pixel pane, a 1200-pixel image and the bar at the middle of 0..100, (800 -
            // 1200) * 50 / 100 gives -200, so the image starts 200 pixels to the left. The integer
            // arithmetic needs Maximum to differ from Minimum.
            int current_x0Bis
                = (m_panWidth_Bis - m_imgWidth_Bis)
                * (xScrollValueBis - hScrollBarBis.Minimum)
                / (hScrollBarBis.Maximum - hScrollBarBis.Minimum);
            m_current_x0_Bis = current_x0Bis;
            // scroll bar position Bis
            int yScrollValueBis = vScrollBarBis.Value;
            int current_y0Bis
                = (m_panHeight_Bis - m_imgHeight_Bis)
                * (yScrollValueBis - vScrollBarBis.Minimum)
                / (vScrollBarBis.Maximum - vScrollBarBis.Minimum);
            m_current_y0_Bis = current_y0Bis;
            // A scroll bar is shown only when the image is at least as large as the pane in that
            // direction; an image exactly the pane's size still shows it.
            if ((m_imgWidth_Bis) < (m_panWidth_Bis))
            {
                hScrollBarBis.Visible = false;
            }
            else
            {
                hScrollBarBis.Visible = true;
            }
            if ((m_imgHeight_Bis) < (m_panHeight_Bis))
            {
                vScrollBarBis.Visible = false;
            }
            else
            {
                vScrollBarBis.Visible = true;
            }
            // The same scheme is repeated for the second set of controls, whose references come
            // from m_resize_image.
            rpt.X = m_resize_image.pos_trackBarSh.X;
            rpt.Y = m_resize_image.pos_trackBarSh.Y + h_inc;
            trackBarSh.Location = rpt;

            rsz.Width = m_resize_image.size_trackBarSh.Width + w_inc;
            rsz.Height = m_resize_image.size_trackBarSh.Height;
            trackBarSh.Size = rsz;

            rpt.X = m_resize_image.pos_trackBarSb.X;
            rpt.Y = m_resize_image.pos_trackBarSb.Y + h_inc;
            trackBarSb.Location = rpt;

            rsz.Width = m_resize_image.size_trackBarSb.Width + w_inc;
            rsz.Height = m_resize_image.size_trackBarSb.Height;
            trackBarSb.Size = rsz;

            // The buttons, check box and group box from here to groupXY keep their Y and follow
            // the right edge.
            rpt.X = m_resize_image.pos_btnSaveImage.X + w_inc;
            rpt.Y = m_resize_image.pos_btnSaveImage.Y;
            btnSaveImage.Location = rpt;

            rpt.X = m_resize_image.pos_btn_header_2D.X + w_inc;
            rpt.Y = m_resize_image.pos_btn_header_2D.Y;
            btn_header_2D.Location = rpt;

            rpt.X = m_resize_image.pos_checkReticule.X + w_inc;
            rpt.Y = m_resize_image.pos_checkReticule.Y;
            checkReticule.Location = rpt;

            rpt.X = m_resize_image.pos_btnComputeFWHM.X + w_inc;
            rpt.Y = m_resize_image.pos_btnComputeFWHM.Y;
            btnComputeFWHM.Location = rpt;

            rpt.X = m_resize_image.pos_btnComputeStat.X + w_inc;
            rpt.Y = m_resize_image.pos_btnComputeStat.Y;
            btnComputeStat.Location = rpt;

            rpt.X = m_resize_image.pos_btnComputeTilt.X + w_inc;
            rpt.Y = m_resize_image.pos_btnComputeTilt.Y;
            btnComputeTilt.Location = rpt;

            rpt.X = m_resize_image.pos_btnComputeSlant.X + w_inc;
            rpt.Y = m_resize_image.pos_btnComputeSlant.Y;
            btnComputeSlant.Location = rpt;

            rpt.X = m_resize_image.pos_btnComputePSF.X + w_inc;
            rpt.Y = m_resize_image.pos_btnComputePSF.Y;
            btnComputePSF.Location = rpt;

            rpt.X = m_resize_image.pos_groupXY.X + w_inc;
            rpt.Y = m_resize_image.pos_groupXY.Y;
            groupXY.Location = rpt;

            // The range label, the two display labels and the range text boxes move with the
            // bottom-right corner.
            rpt.X = m_resize_image.pos_lbl_Domaine.X + w_inc;
            rpt.Y = m_resize_image.pos_lbl_Domaine.Y + h_inc;
            lbl_Domaine.Location = rpt;

            rpt.X = m_resize_image.pos_lblDispSh.X + w_inc;
            rpt.Y = m_resize_image.pos_lblDispSh.Y + h_inc;
            lblDispSh.Location = rpt;

            rpt.X = m_resize_image.pos_lblDispSb.X + w_inc;
            rpt.Y = m_resize_image.pos_lblDispSb.Y + h_inc;
            lblDispSb.Location = rpt;

            rpt.X = m_resize_image.pos_txtRangeMax.X + w_inc;
            rpt.Y = m_resize_image.pos_txtRangeMax.Y + h_inc;
            txtRangeMax.Location = rpt;

            rpt.X = m_resize_image.pos_txtRangeMin.X + w_inc;
            rpt.Y = m_resize_image.pos_txtRangeMin.Y + h_inc;
            txtRangeMin.Location = rpt;

            rpt.X = m_resize_image.panel_Image3.X;
            rpt.Y = m_resize_image.panel_Image3.Y + h_inc;
            panel_Image3.Location = rpt;

            rpt.X = m_resize_image.panel_Image4.X;
            rpt.Y = m_resize_image.panel_Image4.Y + h_inc;
            panel_Image4.Location = rpt;

            rpt.X = m_resize_image.pos_hScrollBar.X;
            rpt.Y = m_resize_image.pos_hScrollBar.Y + h_inc;
            hScrollBar.Location = rpt;

            rsz.Width = m_resize_image.size_hScrollBar.Width + w_inc;
            rsz.Height = m_resize_image.size_hScrollBar.Height;
            hScrollBar.Size = rsz;

            rpt.X = m_resize_image.pos_vScrollBar.X + w_inc;
            rpt.Y = m_resize_image.pos_vScrollBar.Y;
            vScrollBar.Location = rpt;

            rsz.Width = m_resize_image.size_vScrollBar.Width;
            rsz.Height = m_resize_image.size_vScrollBar.Height + h_inc;
            vScrollBar.Size = rsz;

            rsz.Width = m_resize_image.size_picDisplay.Width + w_inc;
            rsz.Height = m_resize_image.size_picDisplay.Height + h_inc;
            picDisplay.Size = rsz;

            m_panWidth = picDisplay.Width;
            m_panHeight = picDisplay.Height;
            // scroll bar position
            int xScrollValue = hScrollBar.Value;
            // Same offset formula as for picDisplayBis, applied to picDisplay with its own bars
            // and image size.
            int current_x0
                = (m_panWidth - m_imgWidth)
                * (xScrollValue - hScrollBar.Minimum)
                / (hScrollBar.Maximum - hScrollBar.Minimum);
            m_current_x0 = current_x0;
            // scroll bar position
            int yScrollValue = vScrollBar.Value;
            int current_y0
                = (m_panHeight - m_imgHeight)
                * (yScrollValue - vScrollBar.Minimum)
                / (vScrollBar.Maximum - vScrollBar.Minimum);
            m_current_y0 = current_y0;
            if ((m_imgWidth) < (m_panWidth))
            {
                hScrollBar.Visible = false;
            }
            else
            {
                hScrollBar.Visible = true;
            }
            if ((m_imgHeight) < (m_panHeight))
            {
                vScrollBar.Visible = false;
            }
            else
            {
                vScrollBar.Visible = true;
            }
            rpt.X = m_resize_profil.panel_Profil1.X + w_inc;
            rpt.Y = m_resize_profil.panel_Profil1.Y;
            panel_Profil1.Location = rpt;

            rpt.X = m_resize_profil.panel_Profil2.X;
            rpt.Y = m_resize_profil.panel_Profil2.Y + h_inc;
            panel_Profil2.Location = rpt;

            rpt.X = m_resize_profil.pos_hScrollNorm.X;
            rpt.Y = m_resize_profil.pos_hScrollNorm.Y + h_inc;
            hScrollNorm.Location = rpt;

            rsz.Width = m_resize_profil.size_hScrollNorm.Width + w_inc;
            rsz.Height = m_resize_profil.size_hScrollNorm.Height;
            hScrollNorm.Size = rsz;

            // picPlot3 grows in both directions, but only its width is kept for the zoom logic
            // below.
            rsz.Width = m_resize_profil.size_picPlot3.Width + w_inc;
            rsz.Height = m_resize_profil.size_picPlot3.Height + h_inc;
            picPlot3.Size = rsz;
            m_panWidthNorm = picPlot3.Width;

            // comboZoom index 0 fits the profile to the pane: the scale is pane width over profile
            // width, capped at 1 so a short profile is not stretched. Example: a 600-pixel pane
            // and a 1200-sample profile give 0.5, while a 300-sample profile would give 2, cut to
            // 1. Fitting also resets the start sample m_profil_x0 to 0.
            int select_rapport = comboZoom.SelectedIndex;
            if (select_rapport == 0)
            {
                m_scale_profil = ((((double)m_panWidthNorm) / ((double)m_profilWidth)));
                if (m_scale_profil > 1)
                {
                    m_scale_profil = 1;
                }
            }
            if (select_rapport == 0)
            {
                m_profil_x0 = 0;
            }
            else
            {
                // For other zoom settings, the start sample m_profil_x0 is mapped back to a scroll
                // value using the bar's current range. The mapping runs over the scrollable span,
                // which is the profile width minus the visible span m_panWidthNorm /
                // m_scale_profil. Example: 2000 samples, a 500-pixel pane and scale 0.5 show 1000
                // samples, so the span is 1000; x0 = 300 with range 0..2000 gives 300 * 2000 /
                // 1000 = 600.
                int xleft = (int)(((((double)m_profil_x0)) * (hScrollNorm.Maximum - hScrollNorm.Minimum) / (((double)m_profilWidth) - ((double)m_panWidthNorm) / m_scale_profil)) + hScrollNorm.Minimum);
                // Setting Value outside Minimum..Maximum throws ArgumentOutOfRangeException. So
                // when the mapped value reaches Maximum, the start is pulled back to Maximum minus
                // the visible span and the value is recomputed from it.
                if (xleft >= hScrollNorm.Maximum)
                {
                    int tmp = (int)(hScrollNorm.Maximum - ((double)m_panWidthNorm) / m_scale_profil);
                    xleft = (int)((((double)(tmp)) * (hScrollNorm.Maximum - hScrollNorm.Minimum) / (((double)m_profilWidth) - ((double)m_panWidthNorm) / m_scale_profil)) + hScrollNorm.Minimum);
                    m_profil_x0 = tmp;
                }
                hScrollNorm.Value = xleft;
                // The value is read back, the range is reset to 0..profile width, and the start
                // sample is derived again from the value. In the example, 1000 * 600 / 2000
                // returns x0 = 300.
                int profil_x = hScrollNorm.Value;
                hScrollNorm.Maximum = (int)(m_profilWidth);
                hScrollNorm.Minimum = 0;
                int profil_x0
                    = (int)(((((double)m_profilWidth) - ((double)m_panWidthNorm) / m_scale_profil) * ((double)(profil_x - hScrollNorm.Minimum)) / ((double)(hScrollNorm.Maximum - hScrollNorm.Minimum))));
                // The new start is kept only if it lies inside the profile, and a negative start
                // resets both the bar and m_profil_x0 to 0.
                if (profil_x0 < m_profilWidth)
                    m_profil_x0 = profil_x0;
                if (m_profil_x0 < 0)
                {
                    hScrollNorm.Value = 0;
                    m_profil_x0 = 0;
                }
                // The bar is hidden when the whole profile fits in the visible span.
                if (m_profilWidth <= (((double)m_panWidthNorm) / m_scale_profil))
                {
                    hScrollNorm.Visible = false;
                }
                else
                {
                    hScrollNorm.Visible = true;
                }
                hScrollNorm.Maximum = (int)(m_profilWidth);
                hScrollNorm.Minimum = 0;
            }
        }

        /// <summary>
        /// Toggles the response window. Opening it locks the profile tools, and a second click
        /// closes it and commits the preview the same way OKReponse does. The state at entry is
        /// captured in currentShowStateReponse and the flag is inverted once at the end, so each
        /// click moves between exactly the two states.
        /// </summary>
        private void btn_Reponse_Click(object sender, EventArgs e)
        {
            const bool TRUE = true;
            int i, j, ndim;
            bool currentShowStateReponse;

            currentShowStateReponse = showStateReponse;
            if (currentShowStateReponse == false)
            {
                if (Global.LANGUE == "FR")
                {
                    btn_Reponse.Text = "Fermer";
                }
                else
                {
                    btn_Reponse.Text = "Close";
                }
                btn_Reponse.ForeColor = System.Drawing.Color.Red;
                // Global.WORKING_PATH is refreshed on every opening, before frm_reponse is shown.
                Global.WORKING_PATH = Get_Current_Working_Path();
                frm_reponse.Show();
                picPlot3.Focus();
                // The same fourteen buttons disabled here are re-enabled by the closing branch, by
                // CancelReponse and by OKReponse.
                btnSaveProfil.Enabled = false;
                btn_Decouper.Enabled = false;
                btn_Dispersion.Enabled = false;
                btn_Normalisation.Enabled = false;
                btn_Normalisation2.Enabled = false;
                btn_Filtrage.Enabled = false;
                btn_Shift.Enabled = false;
                btn_Math.Enabled = false;
                btn_FWHM.Enabled = false;
                btn_H2O.Enabled = false;
                btn_DisplayDataBase.Enabled = false;
                btn_Editer.Enabled = false;
                BtnCopier.Enabled = false;
                btn_Ratio.Enabled = false;
            }
            else if (currentShowStateReponse == TRUE)
            {
                if (Global.LANGUE == "FR")
                {
                    btn_Reponse.Text = "Réponse";
                }
                else
                {
                    btn_Reponse.Text = "Response";
                }
                btn_Reponse.ForeColor = System.Drawing.Color.Black;
                frm_reponse.Hide();
                // The preview in profil_ratio is committed only when its length matches the
                // profile. Otherwise the profile keeps its values, but the copies below are still
                // refreshed from it.
                ndim = (profil_courant.GetLength(0));
                if (ndim == profil_ratio.GetLength(0))
                {
                    for (i = 0; i < ndim; i++)
                    {
                        profil_courant[i, 1] = profil_ratio[i, 1];
                    }
                }
                if (profil_courant != null)
                {
                    // Both saved copies are overwritten with the committed profile. This makes it
                    // the new baseline that CancelReponse and ComputeReponse restore from.
                    for (j = 0; j < ndim; j++)
                    {
                        profil_courant_copie[j, 0] = profil_courant[j, 0];
                        profil_courant_copie[j, 1] = profil_courant[j, 1];
                        profil_courant_copie2[j] = profil_courant[j, 1];
                    }
                }
                // Plotting returns to a single graph, and Invalidate requests a repaint of
                // picPlot3.
                m_nb_graph_to_plot = 1;
                picPlot3.Invalidate();
                btnSaveProfil.Enabled = true;
                btn_Decouper.Enabled = true;
                btn_Dispersion.Enabled = true;
                btn_Normalisation.Enabled = true;
                btn_Normalisation2.Enabled = true;
                btn_Filtrage.Enabled = true;
                btn_Shift.Enabled = true;
                btn_Math.Enabled = true;
                btn_FWHM.Enabled = true;
                btn_H2O.Enabled = true;
                btn_DisplayDataBase.Enabled = true;
                btn_Editer.Enabled = true;
                BtnCopier.Enabled = true;
                btn_Ratio.Enabled = true;
            }
            showStateReponse = !(showStateReponse);
        }

        /// <summary>
        /// Closes the response window and discards the preview. Column 1 of profil_courant is
        /// restored from profil_courant_copie, undoing any shift ComputeReponse applied to it.
        /// Unlike OKReponse, the saved copies are left as they were, and showStateReponse is set to
        /// false directly rather than toggled.
        /// </summary>
        public void CancelReponse()
        {
            int i, ndim;

            if (Global.LANGUE == "FR")
            {
                btn_Reponse.Text = "Réponse";
            }
            else
            {
                btn_Reponse.Text = "Response";
            }
            btn_Reponse.ForeColor = System.Drawing.Color.Black;
            frm_reponse.Hide();
            ndim = profil_courant.GetLength(0);
            for (i = 0; i < ndim; i++)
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
            btn_Shift.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Math.Enabled = true;
            btn_Ratio.Enabled = true;
            btn_Editer.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            BtnCopier.Enabled = true;
            showStateReponse = false;
        }

        /// <summary>
        /// Builds a preview of the current profile corrected by a response spectrum read from disk.
        /// format picks the file type: false reads a .dat file with FileIO.ChargeSpectre, true
        /// reads a Global.FITS file with FitsUtil.readFits_Bess. mode picks TranslateSpectre or
        /// TranslateSpectre2 for the optional shift. Nothing happens unless m_profil_valide is set,
        /// and each call restarts from profil_courant_copie, so repeated calls with new settings do
        /// not compound.
        /// </summary>
        public void ComputeReponse(bool mode, bool format)
        {
            if (m_profil_valide)
            {
                // An empty working path stops the computation with a message before any file is
                // read.
                string localPath = txtPath.Text.Trim();
                if (localPath == "")
                {
                    MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                    return;
                }
                // A backslash is appended when missing so NomReponse can be joined directly; for
                // example "C:\\data" becomes "C:\\data\\".
                if (localPath.Substring(localPath.Length - 1, 1) != "\\")
                {
                    localPath = localPath + "\\";
                }
                int nData = 0;
                FitsUtil pFit = new FitsUtil();
                FileIO pFile = new FileIO();
                if (format == false)
                {
                    string fn;
                    // Substring(1, 1) needs at least two characters, which the length test
                    // ensures. Names of two characters or fewer are always placed after the
                    // working directory.
                    if (NomReponse.Length > 2)
                    {
                        // A name whose second character is ':' carries its own drive letter, e.g.
                        // "D:\\ref\\resp", and an absolute Linux name (e.g. "/data/db\\resp") is whole too,
                        // so the working directory is not put in front of it. A name typed without
                        // folder comes as "\\resp" and takes the working directory.
                        if (NomReponse.Substring(1, 1) == ":" || NomReponse.StartsWith("/"))
                        {
                            fn = NomReponse + ".dat";
                        }
                        else
                        {
                            fn = localPath + NomReponse + ".dat";
                        }
                    }
                    else
                    {
                        fn = localPath + NomReponse + ".dat";
                    }
                    // The wait cursor is restored on each failing return as well as after the copy
                    // below. A nonzero result from ChargeSpectre ends the call with the profile
                    // and preview unchanged.
                    Cursor = Cursors.WaitCursor;
                    if (pFile.ChargeSpectre(fn, 2, ref nData) != 0)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    string fn;
                    // The FITS branch applies the same rule as the .dat branch, but the test
                    // already admits names of two characters.
                    if (NomReponse.Length > 1)
                    {
                        if (NomReponse.Substring(1, 1) == ":" || NomReponse.StartsWith("/"))
                        {
                            fn = NomReponse + Global.FITS;
                        }
                        else
                        {
                            fn = localPath + NomReponse + Global.FITS;
                        }
                    }
                    else
                    {
                        fn = localPath + NomReponse + Global.FITS;
                    }
                    Cursor = Cursors.WaitCursor;
                    // A false result ends the call. header_courant is passed by reference, so a
                    // read can replace the form's current header.
                    if (pFit.readFits_Bess(fn, ref nData, ref header_courant) == false)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                // The loaded spectrum is copied, both columns, out of whichever reader was used,
                // sized by the nData that reader reported.
                double[,] tmp_spectre = new double[nData, 2];
                if (format)
                {
                    for (int k = 0; k < nData; k++)
                    {
                        tmp_spectre[k, 0] = pFit.spectre[k, 0];
                        tmp_spectre[k, 1] = pFit.spectre[k, 1];
                    }
                }
                else
                {
                    for (int k = 0; k < nData; k++)
                    {
                        tmp_spectre[k, 0] = pFile.spectre[k, 0];
                        tmp_spectre[k, 1] = pFile.spectre[k, 1];
                    }
                }
                Cursor = Cursors.Default;
                // From here on, nData is the length of the current profile, not of the response
                // file.
                nData = profil_courant.GetLength(0);
                // profil_ratio is recreated at the profile's length, with column 0 from
                // profil_courant_copie and a neutral 1.0 in column 1. Points the division below
                // skips, or all points when flagReponse is false, therefore stay at 1.0.
                profil_ratio = new double[nData, 2];
                for (int i = 0; i < nData; i++)
                {
                    profil_ratio[i, 0] = profil_courant_copie[i, 0];
                    profil_ratio[i, 1] = 1.0;
                }
                Processing pReponse = new Processing();
                // profil_courant is reset from the saved copy before anything shifts it.
                for (int i = 0; i < nData; i++)
                {
                    profil_courant[i, 1] = profil_courant_copie[i, 1];
                }
                // SameBase receives the profile, the response and the radioInterpolSpline state
                // and fills profil_H2O, which is then read at the profile's indices 0..nData-1.
                pReponse.SameBase(profil_courant, tmp_spectre, ref profil_H2O, radioInterpolSpline.Checked);
                // A nonzero FiltreReponse smooths column 1 of profil_H2O. It is copied to a
                // buffer, passed to smtGauss with FiltreReponse as parameter, and copied back.
                if (FiltreReponse != 0.0)
                {
                    double[] buffer = new double[nData];
                    MathUtil pSmooth = new MathUtil();
                    for (int i=0; i < nData; i++)
                    {
                        buffer[i] = profil_H2O[i, 1];
                    }
                    pSmooth.smtGauss(buffer, FiltreReponse);
                    for (int i=0; i < nData; i++)
                    {
                        profil_H2O[i, 1] = buffer[i];
                    }
                }
                // A nonzero ShiftReponse moves profil_courant in place by that amount; p_diff is a
                // fresh zero-filled array handed to the chosen routine.
                if (ShiftReponse != 0.0)
                {
                    int[] p_diff = new int[nData];
                    if (mode == false)
                    {
                        pReponse.TranslateSpectre(profil_courant, p_diff, ShiftReponse);
                    }
                    else
                    {
                        pReponse.TranslateSpectre2(profil_courant, p_diff, ShiftReponse);
                    }
                }
                // With flagReponse set, each ratio is the profile divided by the response; for
                // example 0.8 / 0.5 gives 1.6. A response equal to -32000, equal to zero, or with
                // magnitude at most 0.0001 leaves that point at 1.0 instead.
                if (flagReponse)
                {
                    for (int k = 0; k < nData; k++)
                    {
                        if ((profil_H2O[k, 1] != -32000) && (profil_H2O[k, 1] != 0.0) && (System.Math.Abs(profil_H2O[k, 1]) > 0.0001))
                        {
                            profil_ratio[k, 1] = profil_courant[k, 1] / profil_H2O[k, 1];
                        }
                        else
                        {
                            profil_ratio[k, 1] = 1.0;
                        }
                    }
                }
                // The graph count is 5 when a ratio was computed and 4 otherwise, and the repaint
                // then shows the preview.
                if (flagReponse == false)
                {
                    m_nb_graph_to_plot = 4;
                }
                else
                {
                    m_nb_graph_to_plot = 5;
                }
                picPlot3.Invalidate();
            }
        }

        /// <summary>
        /// Accepts the preview and does exactly what the closing branch of btn_Reponse_Click does.
        /// The difference is that it sets showStateReponse to false instead of toggling it, so
        /// calling it when the window is already closed leaves the flag false.
        /// </summary>
        public void OKReponse()
        {
            int i, ndim;

            if (Global.LANGUE == "FR")
            {
                btn_Reponse.Text = "Réponse";
            }
            else
            {
                btn_Reponse.Text = "Response";
            }
            btn_Reponse.ForeColor = System.Drawing.Color.Black;
            frm_reponse.Hide();
            ndim = (profil_courant.GetLength(0));
            // As in btn_Reponse_Click, a length mismatch skips the commit, but the copies are
            // still rebuilt from the unchanged profile.
            if (ndim == profil_ratio.GetLength(0))
            {
                for (i = 0; i < ndim; i++)
                {
                    profil_courant[i, 1] = profil_ratio[i, 1];
                }
            }
            if (profil_courant != null)
            {
                for (i = 0; i < ndim; i++)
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
            btn_Normalisation.Enabled = true;
            btn_Normalisation2.Enabled = true;
            btn_Filtrage.Enabled = true;
            btn_Shift.Enabled = true;
            btn_H2O.Enabled = true;
            btn_Dispersion.Enabled = true;
            btn_FWHM.Enabled = true;
            btn_Math.Enabled = true;
            btn_Ratio.Enabled = true;
            btn_Editer.Enabled = true;
            btn_DisplayDataBase.Enabled = true;
            BtnCopier.Enabled = true;
            showStateReponse = false;
        }
    }
    #endregion
}
