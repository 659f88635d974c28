using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    public partial class Form1 : Form
    {
        // Position of the line in each row of the displayed frame, kept by btnSERSelect for the
        // quick scan.
        private int[] m_SER_tableX;

        #region Compteurs

        /// <summary>
        /// Counts the images nom1, nom2 ... of the working folder up to the first missing number.
        /// </summary>
        private int CompteImages(string path, string nom)
        {
            // Names are joined with no separator. With path "C:\w\", nom "obj" and ".fits", the
            // first file tested is "C:\w\obj1.fits". If obj1, obj2 and obj4 exist, the count is 2.
            // Without obj1 it is 0.
            int n = 0;
            while (File.Exists(path + nom.Trim() + (n + 1).ToString() + Global.FITS)) n++;
            return n;
        }

        private void btnCFAGetNb_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            // An empty result from qualif_path ends the handler and leaves the count field as it
            // was.
            if (path == "") return;
            txtCFANombre.Text = CompteImages(path, txtCFAEntree.Text).ToString();
        }

        private void btnCMEDGet_Number_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            txtCMEDNumber.Text = CompteImages(path, txtCMEDInput.Text).ToString();
        }

        private void buttonCMED_SUM_GetNumber_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            txtCMED_SUM_number.Text = CompteImages(path, txtCMED_SUM_input.Text).ToString();
        }

        #endregion

        #region Crop 2D

        private void btn2DCropGo_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            int x1, y1, x2, y2;
            if (!Int32.TryParse(txt2DCropX1.Text, out x1) || !Int32.TryParse(txt2DCropY1.Text, out y1)
                || !Int32.TryParse(txt2DCropX2.Text, out x2) || !Int32.TryParse(txt2DCropY2.Text, out y2))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Coordonnées de la zone invalides.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid area coordinates.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Processing ProIn = new Processing();
            // The button and the cursor are restored after Window whether it returns true or
            // false. Only success writes to the log.
            btn2DCropGo.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // header_2D_courant goes by ref, so Window can change the current 2D header.
            if (ProIn.Window(path, txt2DCropNom1.Text.Trim(), txt2DCropNom2.Text.Trim(), x1, y1, x2, y2, ref header_2D_courant))
            {
                txt2DOut.Text = txt2DOut.Text + txt2DCropNom1.Text.Trim() + " ---> " + txt2DCropNom2.Text.Trim() + "\r\nOk.\r\n";
                // Moving the caret to the end and scrolling keeps the newest line visible.
                txt2DOut.SelectionStart = txt2DOut.TextLength;
                txt2DOut.ScrollToCaret();
            }
            this.Cursor = Cursors.Default;
            btn2DCropGo.Enabled = true;
        }

        #endregion

        #region SER

        private void btnSERStop_Click(object sender, EventArgs e)
        {
            // Both stop buttons set the same StopPgm flag.
            StopPgm = true;
        }

        private void btnSmileStop_Click(object sender, EventArgs e)
        {
            StopPgm = true;
        }

        private void chkSERZone_CheckedChanged(object sender, EventArgs e)
        {
            // The zone fields are editable only while the zone box is checked. The constructor
            // applies the same rule at startup.
            txtSERStart.Enabled = chkSERZone.Checked;
            txtSEREnd.Enabled = chkSERZone.Checked;
            txtSERStep.Enabled = chkSERZone.Checked;
        }

        /// <summary>
        /// The frame number is read only in test mode, where a single frame is corrected.
        /// </summary>
        private void chkSERTest_CheckedChanged(object sender, EventArgs e)
        {
            txtSmileNumber.Enabled = chkSERTest.Checked;
        }

        private void btnSERFrameOK_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            int n;
            if (!Int32.TryParse(txtSERFrameN.Text, out n))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Numéro de trame invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Invalid frame number.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            FileIO FileOperation = new FileIO();
            // The log is cleared before the call, so it holds only this run's output.
            txtOut101.Text = "";
            FileOperation.readSERFrame(path, txtSERFrameIn.Text.Trim(), txtSERFrameOut.Text.Trim(), n, true, ref header_2D_courant, txtOut101);
        }

        private void btnSERGeoOK_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            double fx, fy, slant;
            // Double.TryParse uses the current culture, whose decimal separator the constructor
            // sets to ".". So "1.5" is read as one and a half.
            if (!Double.TryParse(txtSERGeoX.Text, out fx) || !Double.TryParse(txtSERGeoY.Text, out fy)
                || !Double.TryParse(txtSERGeoSlant.Text, out slant))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Facteur d'échelle ou angle invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Invalid scale factor or angle.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            Processing Operation = new Processing();
            txtOut101.Text = "";
            this.Cursor = Cursors.WaitCursor;
            Operation.ScanGeometrie(path, txtSERGeoIn.Text.Trim(), txtSERGeoOut.Text.Trim(), header_2D_courant, fx, fy, slant, chkSERGeoTest.Checked, txtOut101);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sub-pixel column (0-based) of the darkest point of each row between columns x1 and x2
        /// (1-based, as the selection and the text fields give them).
        /// </summary>
        private double[] PositionRaie(IMAGE img, int x1, int x2)
        {
            // The swap lets the zone be given in either direction.
            if (x2 < x1) { int k = x1; x1 = x2; x2 = k; }
            // Converts the 1-based limits to 0-based and clamps them to the image. For example,
            // X1=0 and X2=5000 on an image 1024 wide scan columns 0 to 1023.
            x1 = Math.Max(x1, 1) - 1;
            x2 = Math.Min(x2, img.imax) - 1;
            // Every row of the image gets a position, whatever rows the caller then uses.
            double[] pos = new double[img.jmax];
            for (int j = 0; j < img.jmax; j++)
            {
                // Pixels are stored row by row, so pixel (i, j) is at j*imax + i.
                int row = j * img.imax;
                int im = x1;
                // The strict < keeps the first (leftmost) column among equal minima.
                for (int i = x1; i <= x2; i++)
                    if (img.pic[row + i] < img.pic[row + im]) im = i;
                pos[j] = im;
                // The parabola needs one sample on each side inside the window, so a minimum on
                // either edge column keeps its integer position.
                if (im > x1 && im < x2)
                {
                    double a = img.pic[row + im - 1], b = img.pic[row + im], c = img.pic[row + im + 1];
                    // Vertex of the parabola through the three samples. Since b is the smallest of
                    // the three, a-2b+c equals (a-b)+(c-b) and is never negative, so the offset
                    // stays within -0.5 to +0.5. The sum is zero only when a, b and c are equal,
                    // and then the integer column is kept. For example, a=10, b=4, c=6 gives
                    // 0.5*4/8 = +0.25, a quarter pixel toward the lower right neighbour.
                    if (a - 2 * b + c != 0) pos[j] = im + 0.5 * (a - c) / (a - 2 * b + c);
                }
            }
            return pos;
        }

        /// <summary>
        /// Measures the line distortion of a frame in the zone X1..X2, Y1..Y2 and gives the smile
        /// coefficients A0 + A1 y + A2 y² that the full scan applies (fields of the smile group).
        /// </summary>
        private void btnSERDistorGo_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            int x1, y1, x2, y2;
            if (!Int32.TryParse(txtSERDistorX1.Text, out x1) || !Int32.TryParse(txtSERDistorY1.Text, out y1)
                || !Int32.TryParse(txtSERDistorX2.Text, out x2) || !Int32.TryParse(txtSERDistorY2.Text, out y2))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Coordonnées de la zone invalides.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Invalid area coordinates.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            IMAGE img;
            // A struct passed by ref must be fully assigned first, so every field is set before
            // LoadImage.
            img.pic = null; img.date = null; img.imax = 0; img.jmax = 0; img.jd = 0.0; img.exposure = 0.0; img.sh = 4095; img.sb = 0;
            FileIO FileOperation = new FileIO();
            // A failed load ends this handler without a message of its own.
            if (!FileOperation.LoadImage(path + txtSERDistorEntree.Text.Trim() + Global.FITS, ref img, ref header_2D_courant)) return;

            // Rows get the same swap, 1-based to 0-based conversion and clamping that PositionRaie
            // applies to the columns.
            if (y2 < y1) { int k = y1; y1 = y2; y2 = k; }
            y1 = Math.Max(y1, 1) - 1;
            y2 = Math.Min(y2, img.jmax) - 1;
            int n = y2 - y1 + 1;
            // A quadratic has three coefficients, so at least three rows are needed. For example,
            // Y1=10 and Y2=12 give 0-based rows 9 to 11 and n = 3, the smallest zone accepted.
            if (n < 3)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("La zone doit couvrir au moins 3 lignes.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("The area must span 3 rows at least.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            double[] pos = PositionRaie(img, x1, x2);
            double[] y = new double[n];
            double[] x = new double[n];
            double[] w = new double[n];
            for (int k = 0; k < n; k++)
            {
                // The fit variable is the 0-based row index, so the coefficients give the 0-based
                // line column as a function of the 0-based row.
                y[k] = y1 + k;
                x[k] = pos[y1 + k];
                // All rows weigh the same in the fit.
                w[k] = 1.0;
            }
            double[] coef = new double[5];
            double rms = 0.0;
            MathLib calcul = new MathLib();
            // Fits x = A0 + A1 y + A2 y² with degree 2. Only coef[0] to coef[2] are read below,
            // and rms comes back by ref.
            calcul.fitPoly(n, 2, y, x, w, coef, ref rms);

            // A0, A1 and A2 go into the radius, slant and smile Y fields as they stand, in the
            // same formats the constructor uses for these fields. A0 keeps one decimal, so 512.37
            // shows as "512.4". The log line below keeps three.
            txtSmileRadius.Text = coef[0].ToString("0.0");
            txtSlantAngle.Text = coef[1].ToString("0.000E00");
            txtSmileY.Text = coef[2].ToString("0.000E00");
            txtOut101.Text = txtOut101.Text + "A0 = " + coef[0].ToString("0.000") + "  A1 = " + coef[1].ToString("0.000E00")
                + "  A2 = " + coef[2].ToString("0.000E00") + "  rms = " + rms.ToString("0.000") + "\r\n";
            txtOut101.SelectionStart = txtOut101.TextLength;
            txtOut101.ScrollToCaret();
        }

        /// <summary>
        /// Takes the line position of every row of the displayed frame, searched within the
        /// columns of the selected zone, for the quick scan.
        /// </summary>
        private void btnSERSelect_Click(object sender, EventArgs e)
        {
            // m_rec_x1 equal to 0, or equal to m_rec_x2, counts as no selection.
            if (buffer_display.pic == null || m_rec_x1 == m_rec_x2 || m_rec_x1 == 0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Vous devez sélectionner une zone dans l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                    MessageBox.Show("You must select an area in the image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only the columns of the selection are used. Every row of the displayed frame gets a
            // position.
            double[] pos = PositionRaie(buffer_display, m_rec_x1, m_rec_x2);
            // The table is replaced on each selection and kept until the next one. The quick scan
            // therefore uses the last frame selected, even if another frame is displayed later.
            m_SER_tableX = new int[pos.Length];
            // Math.Round rounds halves to even by default, so 10.5 gives 10 and 11.5 gives 12.
            for (int j = 0; j < pos.Length; j++) m_SER_tableX[j] = (int)Math.Round(pos[j]);
            // Reports the middle row, shown 1-based. For a frame 480 rows high this is index 240,
            // printed as Y = 241.
            txtOut101.Text = txtOut101.Text + "X = " + m_SER_tableX[pos.Length / 2].ToString() + " (Y = " + (pos.Length / 2 + 1).ToString() + ")\r\n";
        }

        private void btnSERQuikOK_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            // The quick scan needs the table built by btnSERSelect. It stays null until a
            // selection has been made.
            if (m_SER_tableX == null)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Sélectionnez d'abord la raie dans une trame affichée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                    MessageBox.Show("Select the line in a displayed frame first.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            int dx;
            if (!Int32.TryParse(txtSERQuickDX.Text, out dx))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Décalage DX invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Invalid DX shift.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            FileIO FileOperation = new FileIO();
            txtOut101.Text = "";
            this.Cursor = Cursors.WaitCursor;
            // The table is passed by ref, so quickSERscan may replace m_SER_tableX.
            FileOperation.quickSERscan(path, txtSERQuickEntree.Text.Trim(), txtSERQuickSortie.Text.Trim(), ref m_SER_tableX, dx, true, ref header_2D_courant, txtOut101);
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region CMOS

        /// <summary>
        /// Runs the CMOS sequence (dark and offset, median, gaussian filter, binning) on one
        /// image when nombre is 0, else on the series 1..nombre.
        /// </summary>
        private void CMED(string nom_in, string nom_out, int nombre, string offset, string dark, int kernel, int bin, double sigma, bool reverse)
        {
            // Every CMED caller relies on this path check, so none of them checks the path itself.
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            Processing pro = new Processing();
            txtOutCMED.Text = "";
            this.Cursor = Cursors.WaitCursor;
            pro.cmos_burst_full(path, nom_in.Trim(), nom_out.Trim(), nombre, offset.Trim(), dark.Trim(), kernel, bin, sigma, reverse, ref header_2D_courant, txtOutCMED);
            this.Cursor = Cursors.Default;
        }

        private void btnCMEDOK_Click(object sender, EventArgs e)
        {
            int nombre;
            double sigma;
            // nombre 0 runs a single image, as CMED describes. buttonCMED_SUM_Go below refuses
            // values under 1 instead.
            if (!Int32.TryParse(txtCMEDNumber.Text, out nombre) || !Double.TryParse(txtCMEDGauss.Text, out sigma))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Nombre d'images ou sigma invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid number of images or sigma.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // With none of the first three radios checked, binning falls to 4. The median kernel
            // on the next line falls to 5 the same way.
            int bin = radioCMED1X1.Checked ? 1 : radioCMED2X2.Checked ? 2 : radioCMED3X3.Checked ? 3 : 4;
            int kernel = radioCMEDMedian1X1.Checked ? 1 : radioCMEDMedian3X3.Checked ? 3 : 5;
            CMED(txtCMEDInput.Text, txtCMEDOutput.Text, nombre, TextCMEDOffset.Text, txtCMEDDark.Text, kernel, bin, sigma, chkCMEDinversion.Checked);
        }

        private void btnCMED_MEDGo_Click(object sender, EventArgs e)
        {
            // Median only: no offset or dark, binning 1, sigma 0 and no inversion. The kernel is 3
            // when the 3x3 radio is checked, else 5.
            CMED(txtCMED_MED_input.Text, txtCMED_MED_output.Text, 0, "", "", radioCMED_MED3X3.Checked ? 3 : 5, 1, 0.0, false);
        }

        private void btnCMED_BINGo_Click(object sender, EventArgs e)
        {
            // Binning only: kernel 0 and sigma 0, with binning 2, 3 or else 4.
            CMED(txtCMED_BIN_input.Text, txtCMED_BIN_output.Text, 0, "", "", 0, radioCMED_BIN2X2.Checked ? 2 : radioCMED_BIN3X3.Checked ? 3 : 4, 0.0, false);
        }

        private void buttonCMED_SUM_Go_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            int nombre;
            // Summing needs at least one image, so 0 and negative counts are refused.
            if (!Int32.TryParse(txtCMED_SUM_number.Text, out nombre) || nombre < 1)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Le nombre d'images est invalide.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid number of images.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Processing pro = new Processing();
            txtOutCMED.Text = "";
            this.Cursor = Cursors.WaitCursor;
            if (pro.Add2(path, txtCMED_SUM_input.Text.Trim(), nombre, txtCMED_SUM_output.Text.Trim(), ref header_2D_courant, txtOutCMED))
                txtOutCMED.Text = txtOutCMED.Text + "Ok.\r\n";
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region MaxIm DL (liste)

        private void listDataDrop_DragDrop(object sender, DragEventArgs e)
        {
            string[] s = (string[])(e.Data.GetData(DataFormats.FileDrop, false));
            foreach (string file in s)
            {
                // The extension check ignores case, so "IMG.FITS" is accepted. Other dropped files
                // are skipped without a message, and a file dropped twice is listed twice.
                string ext = Path.GetExtension(file).ToLower();
                if (ext == ".fit" || ext == ".fits" || ext == ".fts")
                    listDataDrop.Items.Add(Path.GetFullPath(file));
            }
        }

        private void listDataDrop_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the copy effect on entry.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void listDataDrop_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void btnDataClear_Click(object sender, EventArgs e)
        {
            listDataDrop.Items.Clear();
        }

        /// <summary>
        /// Writes the dropped images into the working folder as output1, output2 ... in list
        /// order. The first failure stops the loop.
        /// </summary>
        private void btnMaximConvert_Click(object sender, EventArgs e)
        {
            string path = qualif_path(txtPath.Text);
            if (path == "") return;
            FileIO FileOperation = new FileIO();
            IMAGE img;
            // img is filled before the loop for the ref argument and then reused, so each
            // LoadImage receives the previous image.
            img.pic = null; img.date = null; img.imax = 0; img.jmax = 0; img.jd = 0.0; img.exposure = 0.0; img.sh = 4095; img.sb = 0;
            // Both buttons stay disabled while DoEvents lets the form handle input between files.
            btnMaximConvert.Enabled = false;
            btnDataClear.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // Outputs are numbered from 1, the same numbering CompteImages counts. For txtDataOut
            // "raw" and ".fits", the list gives raw1.fits, raw2.fits and so on.
            int n = 1;
            foreach (object item in listDataDrop.Items)
            {
                string s_out = path + txtDataOut.Text.Trim() + n.ToString() + Global.FITS;
                // A failed load or write stops the loop. Files already written stay in place.
                if (!FileOperation.LoadImage(item.ToString(), ref img, ref header_2D_courant)) break;
                if (!FileOperation.writeFits32(s_out, img, header_2D_courant)) break;
                txtMaxImDLOut.Text = txtMaxImDLOut.Text + item.ToString() + " -> " + s_out + "\r\n";
                txtMaxImDLOut.SelectionStart = txtMaxImDLOut.TextLength;
                txtMaxImDLOut.ScrollToCaret();
                Application.DoEvents();
                n++;
            }
            // n-1 is the number of files written. If the third item fails, this reports 2, and an
            // empty list reports 0.
            txtMaxImDLOut.Text = txtMaxImDLOut.Text + "Images # : " + (n - 1).ToString() + "\r\nOk.\r\n";
            this.Cursor = Cursors.Default;
            btnMaximConvert.Enabled = true;
            btnDataClear.Enabled = true;
        }

        #endregion

        #region General

        private void chkRecentrer_CheckedChanged(object sender, EventArgs e)
        {
            txtProLambda1.Enabled = chkRecentrer.Checked;
            txtProLambda2.Enabled = chkRecentrer.Checked;
        }

        #endregion

        #region Sans action

        private void groupBox78_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox124_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox129_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox130_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox131_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox134_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox138_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox141_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox143_Enter(object sender, EventArgs e)
        {

        }

        private void label362_Click(object sender, EventArgs e)
        {

        }

        private void label370_Click(object sender, EventArgs e)
        {

        }

        private void label464_Click(object sender, EventArgs e)
        {

        }

        private void label465_Click(object sender, EventArgs e)
        {

        }

        private void label567_Click(object sender, EventArgs e)
        {

        }

        private void label577_Click(object sender, EventArgs e)
        {

        }

        private void label578_Click(object sender, EventArgs e)
        {

        }

        private void listDataDrop_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void listRawDrop_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void tabVideo_Click(object sender, EventArgs e)
        {

        }

        private void textCFAsomme_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtEshelBatchNom_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
