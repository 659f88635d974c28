using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Form1
    {
        private bool ChargeAfficheImageBis(int flag, string dialog_name)
        {
            string ch;

            int last_imax = 0, last_jmax = 0;
            if (buffer_display_Bis.pic != null)
            {
                last_imax = buffer_display_Bis.imax;
                last_jmax = buffer_display_Bis.jmax;
            }

            string ch_path = txtPath.Text.Trim();
            if (ch_path == "")
            {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return false;
            }
            if (ch_path.Substring(ch_path.Length - 1, 1) != @"\") ch_path += @"\";

            if (flag == 0)
            {
                string ch_name = txtLoadNameBis.Text.Trim();
                ch = ch_path + ch_name + Global.FITS;
            }
            else if (flag == -1)
            {
                string ch_name = txtLoadCalibBis.Text.Trim();
                ch = ch_path + ch_name + Global.FITS;
            }
            else ch = dialog_name;

            buffer_display_Bis.pic = null;
            buffer_display_Bis.date = null;
            buffer_display_Bis.imax = 0;
            buffer_display_Bis.jmax = 0;
            buffer_display_Bis.jd = 0.0;
            buffer_display_Bis.exposure = 0.0;

            Clear_Header_2D(ref header_2D_courant);

            FileIO fileio = new FileIO();

            if (Global.LANGUE == "FR") lblDisplayImageBis.Text = "Image affichée : " + ch.ToLower();
            else lblDisplayImageBis.Text = "Displayed image : " + ch.ToLower();

            string ch_extent = dialog_name.ToLower();
            string extent = Path.GetExtension(ch_extent);
            if (extent == ".cr2" || extent == ".nef" || extent == ".pef" || extent == ".mrw" ||
                extent == ".raf" || extent == ".arw" || extent == ".orf" || extent == ".dng")
            {
                if (flag == 1)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    if (!fileio.LoadImageRaw(ch_path, ch, ref buffer_display_Bis, ref header_2D_courant))
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        return false;
                    }
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (!fileio.LoadImage(ch, ref buffer_display_Bis, ref header_2D_courant))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    return false;
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

            m_rec_x1 = 0;
            m_rec_x2 = 0;
            m_rec_y1 = 0;
            m_rec_y2 = 0;

            Set_Header_2D_Dialog();
            lbl_display_dateBis.Text = buffer_display_Bis.date;
            if (Global.LANGUE == "FR") lbl_display_tiBis.Text = "Exposition : " + buffer_display_Bis.exposure.ToString("0.0") + " s";
            else lbl_display_tiBis.Text = "Exposure : " + buffer_display_Bis.exposure.ToString("0.0") + " s";

            m_imgWidth_Bis = buffer_display_Bis.imax;
            m_imgHeight_Bis = buffer_display_Bis.jmax;

            int val1;
            if (!int.TryParse(txtRangeMaxBis.Text, out val1))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            int val2;
            if (!int.TryParse(txtRangeMinBis.Text, out val2))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            buffer_display_Bis.sh = (int)((double)trackBarShBis.Value / trackBarShBis.Maximum * (val1 - val2));
            buffer_display_Bis.sb = (int)((double)trackBarSbBis.Value / trackBarShBis.Maximum * (val1 - val2));
            buffer_display_Bis.sh = buffer_display_Bis.sh + val2;
            buffer_display_Bis.sb = buffer_display_Bis.sb + val2;
            lblDispShBis.Text = buffer_display_Bis.sh.ToString();
            lblDispSbBis.Text = buffer_display_Bis.sb.ToString();

            // seuils arc-en-ciel
            double lambda_min = 3600.0, lambda_max = 7600.0;
            if (chkRainbow.Checked)
            {
                if (!double.TryParse(txtRainbowLambda1.Text, out lambda_min))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (!double.TryParse(txtRainbowLambda2.Text, out lambda_max))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            Visu cVisu = new Visu();
            m_bmpBuffer_Bis = cVisu.Display(buffer_display_Bis, m_bmpBuffer_Bis, picDisplayBis, chkRainbow.Checked,
                lambda_min, lambda_max);

            if (buffer_display_Bis.imax != last_imax || buffer_display_Bis.jmax != last_jmax)
            {
                if (m_imgWidth_Bis < m_panWidth_Bis) hScrollBarBis.Visible = false;
                else
                {
                    hScrollBarBis.Visible = true;
                    hScrollBarBis.Value = 0;
                }
                if (m_imgHeight_Bis < m_panHeight_Bis) vScrollBarBis.Visible = false;
                else
                {
                    vScrollBarBis.Visible = true;
                    vScrollBarBis.Value = 0;
                }
                m_current_x0_Bis = 0;
                m_current_y0_Bis = 0;
            }

            if (comboModel.SelectedIndex == 4 || comboModel.SelectedIndex == 5)
            {
                btnComputeSlantBis.Enabled = false;
                btnComputeSmileBis.Enabled = true;
            }
            else
            {
                btnComputeSlantBis.Enabled = true;
                btnComputeSmileBis.Enabled = false;
            }
            btnComputeTiltBis.Enabled = true;
            btnComputeStatBis.Enabled = true;
            btnComputeFWHMBis.Enabled = true;
            btnComputePSFBis.Enabled = true;
            btnSaveImageBis.Enabled = true;
            btn_header_2DBis.Enabled = true;

            picDisplayBis.Invalidate();

            return true;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            ChargeAfficheImage(0, "");
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnLoadBis_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if (ChargeAfficheImageBis(0, ""))
            {
                m_calib_flag = false;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnLoadCalibBis_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if (ChargeAfficheImageBis(-1, ""))
            {
                m_calib_flag = true;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void txtLoadName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ChargeAfficheImage(0, "");
                this.Cursor = System.Windows.Forms.Cursors.Default;
                e.Handled = true;
            }
        }

        private void txtLoadNameBis_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                ChargeAfficheImageBis(0, "");
                this.Cursor = System.Windows.Forms.Cursors.Default;
                e.Handled = true;
            }
        }

        private void trackBarSh_MouseUp(object sender, MouseEventArgs e)
        {
            if (buffer_display.pic != null)
            {
                int val1;
                if (!int.TryParse(txtRangeMax.Text, out val1))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val2;
                if (!int.TryParse(txtRangeMin.Text, out val2))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val;
                val = trackBarSh.Value;
                val = (int)((double)val / trackBarSh.Maximum * (val1 - val2));
                buffer_display.sh = val + val2;
                int val3;
                val3 = trackBarSb.Value;
                val3 = (int)((double)val3 / trackBarSb.Maximum * (val1 - val2));
                buffer_display.sb = val3 + val2;
                lblDispSh.Text = buffer_display.sh.ToString();
                lblDispSb.Text = buffer_display.sb.ToString();

                // seuils arc-en-ciel
                double lambda_min = 3600.0, lambda_max = 7600.0;
                if (chkRainbow.Checked)
                {
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda_min))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda_max))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu cVisu = new Visu();
                m_bmpBuffer = cVisu.Display(buffer_display, m_bmpBuffer, picDisplay, chkRainbow.Checked, 
                    lambda_min, lambda_max);
                picDisplay.Invalidate();
            }
        }

        private void trackBarShBis_MouseUp(object sender, MouseEventArgs e)
        {
            if (buffer_display_Bis.pic != null)
            {
                int val1;
                if (!int.TryParse(txtRangeMaxBis.Text, out val1))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val2;
                if (!int.TryParse(txtRangeMinBis.Text, out val2))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val;
                val = trackBarShBis.Value;
                val = (int)((double)val / trackBarSh.Maximum * (val1 - val2));
                buffer_display_Bis.sh = val + val2;
                int val3;
                val3 = trackBarSbBis.Value;
                val3 = (int)((double)val3 / trackBarSb.Maximum * (val1 - val2));
                buffer_display_Bis.sb = val3 + val2;
                lblDispShBis.Text = buffer_display_Bis.sh.ToString();
                lblDispSbBis.Text = buffer_display_Bis.sb.ToString();

                // seuils arc-en-ciel
                double lambda_min = 3600.0, lambda_max = 7600.0;
                if (chkRainbow.Checked)
                {
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda_min))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda_max))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu cVisu = new Visu();
                m_bmpBuffer_Bis = cVisu.Display(buffer_display_Bis, m_bmpBuffer_Bis, picDisplayBis, chkRainbow.Checked, 
                    lambda_min, lambda_max);
                picDisplayBis.Invalidate();
            }
        }

        private void trackBarSb_MouseUp(object sender, MouseEventArgs e)
        {
            if (buffer_display.pic != null)
            {
                int val1;
                if (!int.TryParse(txtRangeMax.Text, out val1))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val2;
                if (!int.TryParse(txtRangeMin.Text, out val2))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val;
                val = trackBarSh.Value;
                val = (int)((double)val / trackBarSh.Maximum * (val1 - val2));
                buffer_display.sh = val + val2;
                int val3;
                val3 = trackBarSb.Value;
                val3 = (int)((double)val3 / trackBarSb.Maximum * (val1 - val2));
                buffer_display.sb = val3 + val2;
                lblDispSh.Text = buffer_display.sh.ToString();
                lblDispSb.Text = buffer_display.sb.ToString();

                // seuils arc-en-ciel
                double lambda_min = 3600.0, lambda_max = 7600.0;
                if (chkRainbow.Checked)
                {
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda_min))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda_max))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu cVisu = new Visu();
                m_bmpBuffer = cVisu.Display(buffer_display, m_bmpBuffer, picDisplay, chkRainbow.Checked, 
                    lambda_min, lambda_max);
                picDisplay.Invalidate();
            }
        }

        private void trackBarSbBis_MouseUp(object sender, MouseEventArgs e)
        {
            if (buffer_display_Bis.pic != null)
            {
                int val1;
                if (!int.TryParse(txtRangeMaxBis.Text, out val1))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne supérieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: hi value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val2;
                if (!int.TryParse(txtRangeMinBis.Text, out val2))
                {
                    if (Global.LANGUE == "FR") 
                        MessageBox.Show("Seuils de visualisation : borne inférieure incorrecte.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else 
                        MessageBox.Show("Visualisation thershold: lo value not valid.", Global.APPLICATION, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int val;
                val = trackBarShBis.Value;
                val = (int)((double)val / trackBarShBis.Maximum * (val1 - val2));
                buffer_display_Bis.sh = val + val2;
                int val3;
                val3 = trackBarSbBis.Value;
                val3 = (int)((double)val3 / trackBarSbBis.Maximum * (val1 - val2));
                buffer_display_Bis.sb = val3 + val2;
                lblDispShBis.Text = buffer_display_Bis.sh.ToString();
                lblDispSbBis.Text = buffer_display_Bis.sb.ToString();

                // seuils arc-en-ciel
                double lambda_min = 3600.0, lambda_max = 7600.0;
                if (chkRainbow.Checked)
                {
                    if (!double.TryParse(txtRainbowLambda1.Text, out lambda_min))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda1 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda1 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!double.TryParse(txtRainbowLambda2.Text, out lambda_max))
                    {
                        if (Global.LANGUE == "FR") 
                            MessageBox.Show("Borne lambda2 incorrecte (affichage arc-en-ciel).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else 
                            MessageBox.Show("Invalid lambda2 (rainbow display).", Global.APPLICATION, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                Visu cVisu = new Visu();
                m_bmpBuffer_Bis = cVisu.Display(buffer_display_Bis, m_bmpBuffer_Bis, picDisplayBis, chkRainbow.Checked, 
                    lambda_min, lambda_max);
                picDisplayBis.Invalidate();
            }
        }

        private void picDisplay_Paint(object sender, PaintEventArgs e)
        {
            if (m_bmpBuffer != null) e.Graphics.DrawImage(m_bmpBuffer, new Point(m_current_x0, m_current_y0));
            else return;

            Graphics g = e.Graphics;
            if (m_MouseStatus)
            {
                if (m_SelectRcDraw.Width > 0 && m_SelectRcDraw.Height > 0) 
                    g.DrawRectangle(m_SelectRcPen, m_SelectRcDraw.X, m_SelectRcDraw.Y, 
                        m_SelectRcDraw.Width, m_SelectRcDraw.Height);
                else if (m_SelectRcDraw.Width < 0 && m_SelectRcDraw.Height > 0) 
                    g.DrawRectangle(m_SelectRcPen, m_SelectRcDraw.X + m_SelectRcDraw.Width, 
                        m_SelectRcDraw.Y, -m_SelectRcDraw.Width, m_SelectRcDraw.Height);
                else if (m_SelectRcDraw.Width > 0 && m_SelectRcDraw.Height < 0) 
                    g.DrawRectangle(m_SelectRcPen, m_SelectRcDraw.X, 
                        m_SelectRcDraw.Y + m_SelectRcDraw.Height, m_SelectRcDraw.Width, 
                        -m_SelectRcDraw.Height);
                else if (m_SelectRcDraw.Width < 0 && m_SelectRcDraw.Height < 0) 
                    g.DrawRectangle(m_SelectRcPen, 
                        m_SelectRcDraw.X + m_SelectRcDraw.Width, 
                        m_SelectRcDraw.Y + m_SelectRcDraw.Height, -m_SelectRcDraw.Width, 
                        -m_SelectRcDraw.Height);
            }

            int val;
            if (buffer_display.pic != null && checkReticule.Checked && int.TryParse(txtProPosY.Text, out val))
            {
                Point p1 = new Point(0, m_imgHeight - val + m_current_y0);
                Point p2 = new Point(picDisplay.Width, m_imgHeight - val + m_current_y0);
                g.DrawLine(m_SelectRcPen, p1, p2);
            }

            if (buffer_display.pic != null && checkReticule.Checked && frm_binning.RETICULE)
            {
                int val1;
                int.TryParse(txtProPosY.Text, out val1);
                int val2;
                if (int.TryParse(frm_binning.BINY1, out val2))
                {
                    val2 = val1 - val2;
                    Point p3 = new Point(0, m_imgHeight - val2 + m_current_y0);
                    Point p3_1 = new Point(picDisplay.Width, m_imgHeight - val2 + m_current_y0);
                    g.DrawLine(m_SelectRcSky, p3, p3_1);
                }
                if (int.TryParse(frm_binning.BINY2, out val2))
                {
                    val2 = val1 - val2;
                    Point p4 = new Point(0, m_imgHeight - val2 + m_current_y0);
                    Point p4_1 = new Point(picDisplay.Width, m_imgHeight - val2 + m_current_y0);
                    g.DrawLine(m_SelectRcSky, p4, p4_1);
                }
                if (int.TryParse(frm_binning.BINY3, out val2))
                {
                    val2 = val1 + val2;
                    Point p5 = new Point(0, m_imgHeight - val2 + m_current_y0);
                    Point p5_1 = new Point(picDisplay.Width, m_imgHeight - val2 + m_current_y0);
                    g.DrawLine(m_SelectRcSky, p5, p5_1);
                }
                if (int.TryParse(frm_binning.BINY4, out val2))
                {
                    val2 = val1 + val2;
                    Point p6 = new Point(0, m_imgHeight - val2 + m_current_y0);
                    Point p6_1 = new Point(picDisplay.Width, m_imgHeight - val2 + m_current_y0);
                    g.DrawLine(m_SelectRcSky, p6, p6_1);
                }
            }

            if (buffer_display.pic != null && checkReticule.Checked && frm_binning.BIN_ZONE)
            {
                int val1;
                int.TryParse(txtProPosY.Text, out val1);
                int half;

                if (int.TryParse(frm_binning.HAUTEUR, out half))
                {
                    half = half / 2;
                    int val2 = val1 - half;
                    Point p7 = new Point(0, m_imgHeight - val2 + m_current_y0);
                    Point p7_1 = new Point(picDisplay.Width, m_imgHeight - val2 + m_current_y0);
                    g.DrawLine(m_SelectRcBin, p7, p7_1);
                    val2 = val1 + half;
                    Point p8 = new Point(0, m_imgHeight - val2 + m_current_y0);
                    Point p8_1 = new Point(picDisplay.Width, m_imgHeight - val2 + m_current_y0);
                    g.DrawLine(m_SelectRcBin, p8, p8_1);
                }
            }
        }
    }
}
