/*
 * Provides a dialog for up to thirteen reference lines: a wavelength and a measured position are
 * entered for each, a polynomial of order 1 to 4 is fitted from position to wavelength, and its
 * coefficients are shown, edited and handed to the owning form. Data flows from the numbered
 * txtLambda/txtPos box pairs into btnComputePoly_Click. That handler packs every pair whose
 * wavelength parses, calls MathLib.fitPoly, fills the five txtCalib boxes and writes a residual
 * report. btnEtalonnage_Click then parses those boxes again, so the polynomial applied is whatever
 * text they hold at that moment. The owner, which must be a Form1, reads and fills the boxes
 * through the public PosN, LambdaN, A0–A4, CheckLineN and mode properties, and it handles saving,
 * loading and closing when this form asks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// The form keeps no calibration state of its own apart from its controls. Every value,
    /// including the fitted coefficients, lives in text boxes and radio buttons, and each reader
    /// parses the text again when it needs a number, so text edited by hand takes effect on the
    /// next read.
    /// </summary>
    public class Dispersion : Form
    {
        private IContainer components;

        private Label label70;

        /// <summary>
        /// Holds the constant term. Together with A1 to A4 it gives the coefficients of x^0 to x^4
        /// as btnComputePoly_Click evaluates them, and btnEtalonnage_Click applies the text in
        /// these five boxes, not any stored array.
        /// </summary>
        private TextBox txtCalib_A0;

        private Label label69;

        private TextBox txtCalib_A1;

        private Label label68;

        private TextBox txtCalib_A2;

        private Button btnComputePoly;

        private TextBox txtPos5;

        private TextBox txtLambda5;

        private TextBox txtPos4;

        private TextBox txtLambda4;

        private TextBox txtPos3;

        private TextBox txtLambda3;

        private TextBox txtPos2;

        private TextBox txtLambda2;

        /// <summary>
        /// Position boxes txtPos1 to txtPos13 pair by number with txtLambda1 to txtLambda13. The
        /// designer makes them read-only, so the user can type in them only while chkManuel is
        /// checked. Code can still write them through the PosN properties.
        /// </summary>
        private TextBox txtPos1;

        /// <summary>
        /// Whether a line takes part in a fit depends on this box: if its text parses as a double
        /// the line is used, and blank or non-numeric text drops the line without a message.
        /// </summary>
        private TextBox txtLambda1;

        private Label label1;

        private TextBox txtCalib_A3;

        private TextBox txtPos6;

        private TextBox txtLambda6;

        private GroupBox groupBox1;

        private RadioButton radioLine6;

        private RadioButton radioLine5;

        private RadioButton radioLine4;

        private RadioButton radioLine3;

        private RadioButton radioLine2;

        private RadioButton radioLine1;

        /// <summary>
        /// The four order buttons share groupBox2, apart from the line buttons, so choosing an
        /// order never clears the selected line. The constructor starts at order 3.
        /// </summary>
        private RadioButton radioOrdre1;

        private RadioButton radioOrdre2;

        private RadioButton radioOrdre3;

        private GroupBox groupBox2;

        /// <summary>
        /// radioEmission and radioAbsorption are the only radio buttons placed directly on the
        /// form, so they form their own exclusive pair, and mode reads it.
        /// </summary>
        private RadioButton radioEmission;

        private RadioButton radioAbsorption;

        private Button btnEtalonnage;

        private Label label7;

        private Label label6;

        private Label label5;

        private Label label4;

        private Label label3;

        private Label label2;

        /// <summary>
        /// Read-only report of the last fit: a header, one row per used line with the fitted
        /// wavelength and the residual, then the RMS line. Each fit replaces the whole text.
        /// </summary>
        private TextBox txtOutInfo;

        private Label label8;

        private RadioButton radioLine7;

        private TextBox txtPos7;

        private TextBox txtLambda7;

        private Label label9;

        private RadioButton radioLine8;

        private TextBox txtPos8;

        private TextBox txtLambda8;

        private Label label10;

        private RadioButton radioLine9;

        private TextBox txtPos9;

        private TextBox txtLambda9;

        private Label label12;

        private RadioButton radioLine10;

        private TextBox txtPos10;

        private TextBox txtLambda10;

        /// <summary>
        /// Unchecked by default. Its CheckedChanged handler switches ReadOnly on all thirteen
        /// position boxes together.
        /// </summary>
        private CheckBox chkManuel;

        private Label label13;

        private RadioButton radioLine11;

        private TextBox txtPos11;

        private TextBox txtLambda11;

        private Label label11;

        private RadioButton radioLine12;

        private TextBox txtPos12;

        private TextBox txtLambda12;

        /// <summary>
        /// InitializeComponent turns off ControlBox, so the form has no title-bar close box and
        /// this button is its only close path.
        /// </summary>
        private Button btn_FermerDispersion;

        private RadioButton radioOrdre4;

        private Label label14;

        private TextBox txtCalib_A4;

        private Label label15;

        private RadioButton radioLine13;

        private TextBox txtPos13;

        private TextBox txtLambda13;

        private GroupBox groupBox3;

        private Button btnSaveLineList;

        private GroupBox groupBox4;

        private Button btnLoadLineList;

        private Button btnSavePolynom;

        private Button btnLoadPolynom;

        private Button btnClear;

        private Button btnBalmer;

        public double Pos1
        {
            set
            {
                this.txtPos1.Text = value.ToString("0.000");
            }
        }

        /// <summary>
        /// Returns the trimmed raw text of the position box, and "NA" only if reading it throws. An
        /// empty box gives an empty string, not "NA".
        /// </summary>
        public string Pos_str1
        {
            get
            {
                try
                {
                    return this.txtPos1.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos1.Text = value;
            }
        }

        public double Pos2
        {
            set
            {
                this.txtPos2.Text = value.ToString("0.000");
            }
        }

        public string Pos_str2
        {
            get
            {
                try
                {
                    return this.txtPos2.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos2.Text = value;
            }
        }

        public double Pos3
        {
            set
            {
                this.txtPos3.Text = value.ToString("0.000");
            }
        }

        public string Pos_str3
        {
            get
            {
                try
                {
                    return this.txtPos3.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos3.Text = value;
            }
        }

        public double Pos4
        {
            set
            {
                this.txtPos4.Text = value.ToString("0.000");
            }
        }

        public string Pos_str4
        {
            get
            {
                try
                {
                    return this.txtPos4.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos4.Text = value;
            }
        }

        public double Pos5
        {
            set
            {
                this.txtPos5.Text = value.ToString("0.000");
            }
        }

        public string Pos_str5
        {
            get
            {
                try
                {
                    return this.txtPos5.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos5.Text = value;
            }
        }

        public double Pos6
        {
            set
            {
                this.txtPos6.Text = value.ToString("0.000");
            }
        }

        public string Pos_str6
        {
            get
            {
                try
                {
                    return this.txtPos6.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos6.Text = value;
            }
        }

        public double Pos7
        {
            set
            {
                this.txtPos7.Text = value.ToString("0.000");
            }
        }

        public string Pos_str7
        {
            get
            {
                try
                {
                    return this.txtPos7.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos7.Text = value;
            }
        }

        public double Pos8
        {
            set
            {
                this.txtPos8.Text = value.ToString("0.000");
            }
        }

        public string Pos_str8
        {
            get
            {
                try
                {
                    return this.txtPos8.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos8.Text = value;
            }
        }

        public double Pos9
        {
            set
            {
                this.txtPos9.Text = value.ToString("0.000");
            }
        }

        public string Pos_str9
        {
            get
            {
                try
                {
                    return this.txtPos9.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos9.Text = value;
            }
        }

        public double Pos10
        {
            set
            {
                this.txtPos10.Text = value.ToString("0.000");
            }
        }

        public string Pos_str10
        {
            get
            {
                try
                {
                    return this.txtPos10.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos10.Text = value;
            }
        }

        public double Pos11
        {
            set
            {
                this.txtPos11.Text = value.ToString("0.000");
            }
        }

        public string Pos_str11
        {
            get
            {
                try
                {
                    return this.txtPos11.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos11.Text = value;
            }
        }

        public double Pos12
        {
            set
            {
                this.txtPos12.Text = value.ToString("0.000");
            }
        }

        public string Pos_str12
        {
            get
            {
                try
                {
                    return this.txtPos12.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos12.Text = value;
            }
        }

        public double Pos13
        {
            set
            {
                this.txtPos13.Text = value.ToString("0.000");
            }
        }

        public string Pos_str13
        {
            get
            {
                try
                {
                    return this.txtPos13.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtPos13.Text = value;
            }
        }

        /// <summary>
        /// Returns the trimmed wavelength text and falls back to an empty string on an exception,
        /// while the position properties fall back to "NA". The setter stores text unchecked, so a
        /// non-numeric value written here drops the line from the next fit without a message.
        /// </summary>
        public string Lambda1
        {
            get
            {
                try
                {
                    return this.txtLambda1.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda1.Text = value;
            }
        }

        /// <summary>
        /// Lambda2 to Lambda13 follow the same pattern as Lambda1 for their own boxes.
        /// </summary>
        public string Lambda2
        {
            get
            {
                try
                {
                    return this.txtLambda2.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda2.Text = value;
            }
        }

        public string Lambda3
        {
            get
            {
                try
                {
                    return this.txtLambda3.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda3.Text = value;
            }
        }

        public string Lambda4
        {
            get
            {
                try
                {
                    return this.txtLambda4.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda4.Text = value;
            }
        }

        public string Lambda5
        {
            get
            {
                try
                {
                    return this.txtLambda5.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda5.Text = value;
            }
        }

        public string Lambda6
        {
            get
            {
                try
                {
                    return this.txtLambda6.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda6.Text = value;
            }
        }

        public string Lambda7
        {
            get
            {
                try
                {
                    return this.txtLambda7.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda7.Text = value;
            }
        }

        public string Lambda8
        {
            get
            {
                try
                {
                    return this.txtLambda8.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda8.Text = value;
            }
        }

        public string Lambda9
        {
            get
            {
                try
                {
                    return this.txtLambda9.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda9.Text = value;
            }
        }

        public string Lambda10
        {
            get
            {
                try
                {
                    return this.txtLambda10.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda10.Text = value;
            }
        }

        public string Lambda11
        {
            get
            {
                try
                {
                    return this.txtLambda11.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda11.Text = value;
            }
        }

        public string Lambda12
        {
            get
            {
                try
                {
                    return this.txtLambda12.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda12.Text = value;
            }
        }

        public string Lambda13
        {
            get
            {
                try
                {
                    return this.txtLambda13.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                this.txtLambda13.Text = value;
            }
        }

        /// <summary>
        /// Parses the box in the current culture and returns 0.0 on any failure, so an empty or
        /// malformed constant reads as zero instead of raising an error. The setter rounds to three
        /// decimals, the same format the fit writes.
        /// </summary>
        public double A0
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.txtCalib_A0.Text);
                }
                catch (Exception)
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                this.txtCalib_A0.Text = value.ToString("0.000");
            }
        }

        /// <summary>
        /// String access to the coefficient box. The getter falls back to "NA" and the setter
        /// stores text unchecked, so a value written here reaches the owner only if
        /// btnEtalonnage_Click can parse it.
        /// </summary>
        public string A0_str
        {
            get
            {
                try
                {
                    return this.txtCalib_A0.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtCalib_A0.Text = value;
            }
        }

        /// <summary>
        /// The setter writes seven decimals, so 2.123456789 becomes 2.1234568. The fit writes the
        /// same format, so both paths keep the same precision. Parse failure again gives 0.0.
        /// </summary>
        public double A1
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.txtCalib_A1.Text);
                }
                catch (Exception)
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                this.txtCalib_A1.Text = value.ToString("0.0000000");
            }
        }

        public string A1_str
        {
            get
            {
                try
                {
                    return this.txtCalib_A1.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtCalib_A1.Text = value;
            }
        }

        /// <summary>
        /// A2 to A4 use the "E" format, with six digits after the point and an exponent:
        /// 1.2345678e-5 is shown as 1.234568E-005. Formatting with three or seven fixed decimals
        /// would turn such small values into zero.
        /// </summary>
        public double A2
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.txtCalib_A2.Text);
                }
                catch (Exception)
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                this.txtCalib_A2.Text = value.ToString("E");
            }
        }

        public string A2_str
        {
            get
            {
                try
                {
                    return this.txtCalib_A2.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtCalib_A2.Text = value;
            }
        }

        public double A3
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.txtCalib_A3.Text);
                }
                catch (Exception)
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                this.txtCalib_A3.Text = value.ToString("E");
            }
        }

        public string A3_str
        {
            get
            {
                try
                {
                    return this.txtCalib_A3.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtCalib_A3.Text = value;
            }
        }

        public double A4
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.txtCalib_A4.Text);
                }
                catch (Exception)
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                this.txtCalib_A4.Text = value.ToString("E");
            }
        }

        public string A4_str
        {
            get
            {
                try
                {
                    return this.txtCalib_A4.Text.Trim();
                }
                catch (Exception)
                {
                    return "NA";
                }
            }
            set
            {
                this.txtCalib_A4.Text = value;
            }
        }

        /// <summary>
        /// True while emission is selected and false for absorption. The constructor selects
        /// emission, so a new form reports true.
        /// </summary>
        public bool mode
        {
            get
            {
                bool result;
                if (this.radioEmission.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        public bool CheckLine1
        {
            get
            {
                bool result;
                if (this.radioLine1.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine1.Checked = value;
            }
        }

        /// <summary>
        /// CheckLine2 to CheckLine13 behave like CheckLine1 for their own buttons.
        /// </summary>
        public bool CheckLine2
        {
            get
            {
                bool result;
                if (this.radioLine2.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine2.Checked = value;
            }
        }

        public bool CheckLine3
        {
            get
            {
                bool result;
                if (this.radioLine3.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine3.Checked = value;
            }
        }

        public bool CheckLine4
        {
            get
            {
                bool result;
                if (this.radioLine4.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine4.Checked = value;
            }
        }

        public bool CheckLine5
        {
            get
            {
                bool result;
                if (this.radioLine5.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine5.Checked = value;
            }
        }

        public bool CheckLine6
        {
            get
            {
                bool result;
                if (this.radioLine6.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine6.Checked = value;
            }
        }

        public bool CheckLine7
        {
            get
            {
                bool result;
                if (this.radioLine7.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine7.Checked = value;
            }
        }

        public bool CheckLine8
        {
            get
            {
                bool result;
                if (this.radioLine8.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine8.Checked = value;
            }
        }

        public bool CheckLine9
        {
            get
            {
                bool result;
                if (this.radioLine9.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine9.Checked = value;
            }
        }

        public bool CheckLine10
        {
            get
            {
                bool result;
                if (this.radioLine10.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine10.Checked = value;
            }
        }

        public bool CheckLine11
        {
            get
            {
                bool result;
                if (this.radioLine11.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine11.Checked = value;
            }
        }

        public bool CheckLine12
        {
            get
            {
                bool result;
                if (this.radioLine12.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine12.Checked = value;
            }
        }

        public bool CheckLine13
        {
            get
            {
                bool result;
                if (this.radioLine13.Checked)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                this.radioLine13.Checked = value;
            }
        }

        public Dispersion()
        {
            this.InitializeComponent();
            this.radioLine1.Checked = true;
            this.radioEmission.Checked = true;
            this.radioOrdre3.Checked = true;
        }

        private void btnComputePoly_Click(object sender, EventArgs e)
        {
            // The arrays are sized for the thirteen box pairs. Slots past the final count keep
            // their zero defaults.
            int maxLines = 13;
            double[] lambdas = new double[maxLines];
            double[] positions = new double[maxLines];
            double[] weights = new double[maxLines];
            // Starts at 1 and is replaced by whichever order button is checked. Order 3 is the
            // constructor default.
            int order = 1;
            if (this.radioOrdre1.Checked)
            {
                order = 1;
            }
            else
            {
                if (this.radioOrdre2.Checked)
                {
                    order = 2;
                }
                else
                {
                    if (this.radioOrdre3.Checked)
                    {
                        order = 3;
                    }
                    else
                    {
                        if (this.radioOrdre4.Checked)
                        {
                            order = 4;
                        }
                    }
                }
            }
            // Counts the lines accepted so far and is also the index of the next free slot in all
            // three arrays.
            int count = 0;
            // Every position is shifted by 1.0 before fitting, so the coefficients map (entered
            // position + 1) to wavelength: a box showing 100.000 enters the fit as x = 101. The
            // residual table uses the same shifted x, and the coefficients passed on later
            // describe this shifted axis.
            double offset = 1.0;
            try
            {
                // A wavelength that fails to parse, including an empty box, throws here. The empty
                // outer catch swallows the exception, count stays the same and the line is skipped
                // without a message.
                double lambda1 = double.Parse(this.txtLambda1.Text.Trim());
                lambdas[count] = lambda1;
                // Every accepted line gets the same weight of 1.0. The form offers no way to
                // weight lines differently.
                weights[count] = 1.0;
                // Once the wavelength is valid, the position must parse as well. A bad or empty
                // position aborts the whole fit with an error that names the line, and the
                // coefficient boxes and report are left unchanged.
                try
                {
                    double position1 = double.Parse(this.txtPos1.Text.Trim());
                    // The shift is applied only to the stored value. The box keeps the unshifted
                    // position.
                    positions[count] = position1 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #1 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // count advances only after both values are stored, so when this line is skipped
                // the next line reuses the slot.
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda2 = double.Parse(this.txtLambda2.Text.Trim());
                lambdas[count] = lambda2;
                weights[count] = 1.0;
                try
                {
                    double position2 = double.Parse(this.txtPos2.Text.Trim());
                    positions[count] = position2 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #2 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda3 = double.Parse(this.txtLambda3.Text.Trim());
                lambdas[count] = lambda3;
                weights[count] = 1.0;
                try
                {
                    double position3 = double.Parse(this.txtPos3.Text.Trim());
                    positions[count] = position3 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #3 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda4 = double.Parse(this.txtLambda4.Text.Trim());
                lambdas[count] = lambda4;
                weights[count] = 1.0;
                try
                {
                    double position4 = double.Parse(this.txtPos4.Text.Trim());
                    positions[count] = position4 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #4 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda5 = double.Parse(this.txtLambda5.Text.Trim());
                lambdas[count] = lambda5;
                weights[count] = 1.0;
                try
                {
                    double position5 = double.Parse(this.txtPos5.Text.Trim());
                    positions[count] = position5 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #5 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda6 = double.Parse(this.txtLambda6.Text.Trim());
                lambdas[count] = lambda6;
                weights[count] = 1.0;
                try
                {
                    double position6 = double.Parse(this.txtPos6.Text.Trim());
                    positions[count] = position6 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #6 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda7 = double.Parse(this.txtLambda7.Text.Trim());
                lambdas[count] = lambda7;
                weights[count] = 1.0;
                try
                {
                    double position7 = double.Parse(this.txtPos7.Text.Trim());
                    positions[count] = position7 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #7 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda8 = double.Parse(this.txtLambda8.Text.Trim());
                lambdas[count] = lambda8;
                weights[count] = 1.0;
                try
                {
                    double position8 = double.Parse(this.txtPos8.Text.Trim());
                    positions[count] = position8 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #8 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda9 = double.Parse(this.txtLambda9.Text.Trim());
                lambdas[count] = lambda9;
                weights[count] = 1.0;
                try
                {
                    double position9 = double.Parse(this.txtPos9.Text.Trim());
                    positions[count] = position9 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #9 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda10 = double.Parse(this.txtLambda10.Text.Trim());
                lambdas[count] = lambda10;
                weights[count] = 1.0;
                try
                {
                    double position10 = double.Parse(this.txtPos10.Text.Trim());
                    positions[count] = position10 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #10 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda11 = double.Parse(this.txtLambda11.Text.Trim());
                lambdas[count] = lambda11;
                weights[count] = 1.0;
                try
                {
                    double position11 = double.Parse(this.txtPos11.Text.Trim());
                    positions[count] = position11 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #11 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda12 = double.Parse(this.txtLambda12.Text.Trim());
                lambdas[count] = lambda12;
                weights[count] = 1.0;
                try
                {
                    double position12 = double.Parse(this.txtPos12.Text.Trim());
                    positions[count] = position12 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #12 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            try
            {
                double lambda13 = double.Parse(this.txtLambda13.Text.Trim());
                lambdas[count] = lambda13;
                weights[count] = 1.0;
                try
                {
                    double position13 = double.Parse(this.txtPos13.Text.Trim());
                    positions[count] = position13 + offset;
                }
                catch (Exception)
                {
                    MessageBox.Show("La position de la raie #13 est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                count++;
            }
            catch (Exception)
            {
            }
            // The fit needs at least order + 1 usable lines. For order 3, four lines give count -
            // 1 = 3 >= 3 and the fit runs. Three lines give 2 < 3, which falls through to the
            // message at the end.
            if (count - 1 >= order)
            {
                // All five slots start at zero, even for lower orders. The display and the
                // evaluation below always read coeffs[0] to coeffs[4], so a slot that stays zero
                // drops out of the polynomial.
                double[] coeffs = new double[5];
                for (int i = 0; i < 5; i++)
                {
                    coeffs[i] = 0.0;
                }
                double rms = 0.0;
                MathLib mathLib = new MathLib();
                // count is passed with the packed arrays, so only the first count entries matter.
                // rms comes back by reference and is printed at the end of the report.
                mathLib.fitPoly(count, order, positions, lambdas, weights, coeffs, ref rms);
                // Coefficients are written as text with the same precision as the A0–A4 setters.
                // btnEtalonnage_Click parses these boxes again, so the applied polynomial keeps
                // only the displayed precision; A0, for example, is rounded to 0.001.
                this.txtCalib_A4.Text = coeffs[4].ToString("E");
                this.txtCalib_A3.Text = coeffs[3].ToString("E");
                this.txtCalib_A2.Text = coeffs[2].ToString("E");
                this.txtCalib_A1.Text = coeffs[1].ToString("0.0000000");
                this.txtCalib_A0.Text = coeffs[0].ToString("0.000");
                // Starts the report again from its header, so each fit replaces the previous
                // output instead of adding to it.
                this.txtOutInfo.Text = " Lambda       -       O - C\r\n";
                for (int j = 0; j < count; j++)
                {
                    double x = positions[j];
                    // Evaluates the fitted polynomial at the same shifted x used for the fit, with
                    // coeffs[k] as the coefficient of x^k.
                    double fitted = coeffs[4] * x * x * x * x + coeffs[3] * x * x * x + coeffs[2] * x * x + coeffs[1] * x + coeffs[0];
                    // Residual is observed minus computed. A line at 5000.00 that the fit puts at
                    // 4999.75 produces a row reading 4999.750 and 0.250. The observed wavelength
                    // itself is not printed.
                    double residual = lambdas[j] - fitted;
                    this.txtOutInfo.Text = this.txtOutInfo.Text + fitted.ToString("0.000") + "            " + residual.ToString("0.000") + "\r\n";
                }
                // Prints the RMS value returned by fitPoly, not a value recomputed from the rows
                // above.
                this.txtOutInfo.Text = this.txtOutInfo.Text + "RMS = " + rms.ToString("0.000") + "\r\n";
                // Putting the caret at the end and scrolling to it keeps the RMS line in view when
                // the report is longer than the box. DoEvents lets the box repaint before the
                // handler returns.
                this.txtOutInfo.SelectionStart = this.txtOutInfo.TextLength;
                this.txtOutInfo.ScrollToCaret();
                Application.DoEvents();
                return;
            }
            // Reached only when too few lines parsed. Nothing on the form changes apart from the
            // message being shown.
            MessageBox.Show("Le nombre de raies sélectionné est insuffisant pour un ajustement à l'ordre " + order.ToString() + ".", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Parses all five coefficient boxes into an array ordered x^0 to x^4 and passes it to the
        /// owner's MakePic2Data. The checks run from A0 to A4 and stop at the first failure, so
        /// only one message appears even if several boxes are bad. An empty box also fails, because
        /// this path has none of the zero fallback that the A0–A4 properties have.
        /// </summary>
        private void btnEtalonnage_Click(object sender, EventArgs e)
        {
            double[] coeffs = new double[5];
            // TryParse writes straight into the array slot and uses the current culture, the same
            // culture the fit used to format the text.
            bool valid = double.TryParse(this.txtCalib_A0.Text, out coeffs[0]);
            if (!valid)
            {
                MessageBox.Show("Polynôme incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                valid = double.TryParse(this.txtCalib_A1.Text, out coeffs[1]);
                if (!valid)
                {
                    MessageBox.Show("Polynôme incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    valid = double.TryParse(this.txtCalib_A2.Text, out coeffs[2]);
                    if (!valid)
                    {
                        MessageBox.Show("Polynôme incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        valid = double.TryParse(this.txtCalib_A3.Text, out coeffs[3]);
                        if (!valid)
                        {
                            MessageBox.Show("Polynôme incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            valid = double.TryParse(this.txtCalib_A4.Text, out coeffs[4]);
                            if (!valid)
                            {
                                MessageBox.Show("Polynôme incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                // The owner must be a Form1. Any other owner type makes the cast
                                // throw, and a form shown without an owner gives null, so the call
                                // below fails.
                                Form1 form = (Form1)base.Owner;
                                form.MakePic2Data(coeffs);
                                // After one successful application the button is disabled.
                                // Dispersion_VisibleChanged enables it again the next time the
                                // form is shown or hidden, so the polynomial can be applied once
                                // each time the form is shown.
                                this.btnEtalonnage.Enabled = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// VisibleChanged fires on both show and hide, so either change re-enables the calibration
        /// button.
        /// </summary>
        private void Dispersion_VisibleChanged(object sender, EventArgs e)
        {
            this.btnEtalonnage.Enabled = true;
        }

        /// <summary>
        /// Keeps all thirteen position boxes in the same state. Writes from code through PosN still
        /// work while the boxes are read-only.
        /// </summary>
        private void chkManuel_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkManuel.Checked)
            {
                this.txtPos1.ReadOnly = false;
                this.txtPos2.ReadOnly = false;
                this.txtPos3.ReadOnly = false;
                this.txtPos4.ReadOnly = false;
                this.txtPos5.ReadOnly = false;
                this.txtPos6.ReadOnly = false;
                this.txtPos7.ReadOnly = false;
                this.txtPos8.ReadOnly = false;
                this.txtPos9.ReadOnly = false;
                this.txtPos10.ReadOnly = false;
                this.txtPos11.ReadOnly = false;
                this.txtPos12.ReadOnly = false;
                this.txtPos13.ReadOnly = false;
            }
            else
            {
                this.txtPos1.ReadOnly = true;
                this.txtPos2.ReadOnly = true;
                this.txtPos3.ReadOnly = true;
                this.txtPos4.ReadOnly = true;
                this.txtPos5.ReadOnly = true;
                this.txtPos6.ReadOnly = true;
                this.txtPos7.ReadOnly = true;
                this.txtPos8.ReadOnly = true;
                this.txtPos9.ReadOnly = true;
                this.txtPos10.ReadOnly = true;
                this.txtPos11.ReadOnly = true;
                this.txtPos12.ReadOnly = true;
                this.txtPos13.ReadOnly = true;
            }
        }

        /// <summary>
        /// Closing is passed to the owner, which must be a Form1. This handler does not close or
        /// hide the form itself.
        /// </summary>
        private void btn_FermerDispersion_Click(object sender, EventArgs e)
        {
            Form1 form = (Form1)base.Owner;
            form.Fermer_Dispersion();
        }

        /// <summary>
        /// The button stays disabled while the owner's SaveDispersionLineList runs and is enabled
        /// again after the call returns. No data is passed as an argument.
        /// </summary>
        private void btnSaveLineList_Click(object sender, EventArgs e)
        {
            this.btnSaveLineList.Enabled = false;
            Form1 form = (Form1)base.Owner;
            form.SaveDispersionLineList();
            this.btnSaveLineList.Enabled = true;
        }

        /// <summary>
        /// The same disable, call, enable pattern, wrapped around the owner's
        /// LoadDispersionLineList.
        /// </summary>
        private void btnLoadLineList_Click(object sender, EventArgs e)
        {
            this.btnLoadLineList.Enabled = false;
            Form1 form = (Form1)base.Owner;
            form.LoadDispersionLineList();
            this.btnLoadLineList.Enabled = true;
        }

        /// <summary>
        /// The same pattern, wrapped around the owner's SavePolynom.
        /// </summary>
        private void btnSavePolynom_Click(object sender, EventArgs e)
        {
            this.btnSavePolynom.Enabled = false;
            Form1 form = (Form1)base.Owner;
            form.SavePolynom();
            this.btnSavePolynom.Enabled = true;
        }

        /// <summary>
        /// The same pattern, wrapped around the owner's LoadPolynom.
        /// </summary>
        private void btnLoadPolynom_Click(object sender, EventArgs e)
        {
            this.btnLoadPolynom.Enabled = false;
            Form1 form = (Form1)base.Owner;
            form.LoadPolynom();
            this.btnLoadPolynom.Enabled = true;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtLambda1.Text = "";
            this.txtLambda2.Text = "";
            this.txtLambda3.Text = "";
            this.txtLambda4.Text = "";
            this.txtLambda5.Text = "";
            this.txtLambda6.Text = "";
            this.txtLambda7.Text = "";
            this.txtLambda8.Text = "";
            this.txtLambda9.Text = "";
            this.txtLambda10.Text = "";
            this.txtLambda11.Text = "";
            this.txtLambda12.Text = "";
            this.txtLambda13.Text = "";
            this.txtPos1.Text = "";
            this.txtPos2.Text = "";
            this.txtPos3.Text = "";
            this.txtPos4.Text = "";
            this.txtPos5.Text = "";
            this.txtPos6.Text = "";
            this.txtPos7.Text = "";
            this.txtPos8.Text = "";
            this.txtPos9.Text = "";
            this.txtPos10.Text = "";
            this.txtPos11.Text = "";
            this.txtPos12.Text = "";
            this.txtPos13.Text = "";
            this.radioLine1.Checked = true;
        }

        private void txtLambda8_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtLambda7_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtLambda6_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtLambda5_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtLambda4_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtLambda3_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills all thirteen wavelength boxes from a fixed list, ordered from longest to shortest,
        /// and empties every position box. All thirteen wavelengths now parse, so a fit run before
        /// the positions are filled stops at the first empty position with an error. To leave a
        /// line out, clear its wavelength. The line selection is not changed.
        /// </summary>
        private void btnBalmer_Click(object sender, EventArgs e)
        {
            this.txtLambda1.Text = "6562.81";
            this.txtLambda2.Text = "4861.34";
            this.txtLambda3.Text = "4340.48";
            this.txtLambda4.Text = "4101.75";
            this.txtLambda5.Text = "3970.08";
            this.txtLambda6.Text = "3889.05";
            this.txtLambda7.Text = "3835.39";
            this.txtLambda8.Text = "3797.90";
            this.txtLambda9.Text = "3770.63";
            this.txtLambda10.Text = "3750.15";
            this.txtLambda11.Text = "3734.34";
            this.txtLambda12.Text = "3721.94";
            this.txtLambda13.Text = "3711.97";
            this.txtPos1.Text = "";
            this.txtPos2.Text = "";
            this.txtPos3.Text = "";
            this.txtPos4.Text = "";
            this.txtPos5.Text = "";
            this.txtPos6.Text = "";
            this.txtPos7.Text = "";
            this.txtPos8.Text = "";
            this.txtPos9.Text = "";
            this.txtPos10.Text = "";
            this.txtPos11.Text = "";
            this.txtPos12.Text = "";
            this.txtPos13.Text = "";
        }

        /// <summary>
        /// Releases the components container only when disposing explicitly and it exists, then
        /// lets the base Form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies text, positions and sizes from the form's resources, and
        /// wires the event handlers. Layout is suspended on the form and its four group boxes while
        /// children are added, and resumed at the end. The line buttons and all box pairs go into
        /// groupBox1, the order buttons into groupBox2, the save buttons into groupBox3 and the
        /// load buttons into groupBox4. The position boxes start read-only and the title-bar
        /// control box is turned off. VisibleChanged is hooked here, and that handler is what
        /// re-enables the calibration button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Dispersion));
            this.label70 = new System.Windows.Forms.Label();
            this.txtCalib_A0 = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.txtCalib_A1 = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.txtCalib_A2 = new System.Windows.Forms.TextBox();
            this.btnComputePoly = new System.Windows.Forms.Button();
            this.txtPos5 = new System.Windows.Forms.TextBox();
            this.txtLambda5 = new System.Windows.Forms.TextBox();
            this.txtPos4 = new System.Windows.Forms.TextBox();
            this.txtLambda4 = new System.Windows.Forms.TextBox();
            this.txtPos3 = new System.Windows.Forms.TextBox();
            this.txtLambda3 = new System.Windows.Forms.TextBox();
            this.txtPos2 = new System.Windows.Forms.TextBox();
            this.txtLambda2 = new System.Windows.Forms.TextBox();
            this.txtPos1 = new System.Windows.Forms.TextBox();
            this.txtLambda1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCalib_A3 = new System.Windows.Forms.TextBox();
            this.txtPos6 = new System.Windows.Forms.TextBox();
            this.txtLambda6 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.radioLine13 = new System.Windows.Forms.RadioButton();
            this.txtPos13 = new System.Windows.Forms.TextBox();
            this.txtLambda13 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.radioLine12 = new System.Windows.Forms.RadioButton();
            this.txtPos12 = new System.Windows.Forms.TextBox();
            this.txtLambda12 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.radioLine11 = new System.Windows.Forms.RadioButton();
            this.txtPos11 = new System.Windows.Forms.TextBox();
            this.txtLambda11 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.radioLine10 = new System.Windows.Forms.RadioButton();
            this.txtPos10 = new System.Windows.Forms.TextBox();
            this.txtLambda10 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.radioLine9 = new System.Windows.Forms.RadioButton();
            this.txtPos9 = new System.Windows.Forms.TextBox();
            this.txtLambda9 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.radioLine8 = new System.Windows.Forms.RadioButton();
            this.txtPos8 = new System.Windows.Forms.TextBox();
            this.txtLambda8 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.radioLine7 = new System.Windows.Forms.RadioButton();
            this.txtPos7 = new System.Windows.Forms.TextBox();
            this.txtLambda7 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radioLine6 = new System.Windows.Forms.RadioButton();
            this.radioLine5 = new System.Windows.Forms.RadioButton();
            this.radioLine4 = new System.Windows.Forms.RadioButton();
            this.radioLine3 = new System.Windows.Forms.RadioButton();
            this.radioLine2 = new System.Windows.Forms.RadioButton();
            this.radioLine1 = new System.Windows.Forms.RadioButton();
            this.radioOrdre1 = new System.Windows.Forms.RadioButton();
            this.radioOrdre2 = new System.Windows.Forms.RadioButton();
            this.radioOrdre3 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioOrdre4 = new System.Windows.Forms.RadioButton();
            this.radioEmission = new System.Windows.Forms.RadioButton();
            this.radioAbsorption = new System.Windows.Forms.RadioButton();
            this.btnEtalonnage = new System.Windows.Forms.Button();
            this.txtOutInfo = new System.Windows.Forms.TextBox();
            this.chkManuel = new System.Windows.Forms.CheckBox();
            this.btn_FermerDispersion = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCalib_A4 = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnSavePolynom = new System.Windows.Forms.Button();
            this.btnSaveLineList = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnLoadPolynom = new System.Windows.Forms.Button();
            this.btnLoadLineList = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnBalmer = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            componentResourceManager.ApplyResources(this.txtCalib_A0, "txtCalib_A0");
            this.txtCalib_A0.Name = "txtCalib_A0";
            componentResourceManager.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            componentResourceManager.ApplyResources(this.txtCalib_A1, "txtCalib_A1");
            this.txtCalib_A1.Name = "txtCalib_A1";
            componentResourceManager.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            componentResourceManager.ApplyResources(this.txtCalib_A2, "txtCalib_A2");
            this.txtCalib_A2.Name = "txtCalib_A2";
            componentResourceManager.ApplyResources(this.btnComputePoly, "btnComputePoly");
            this.btnComputePoly.Name = "btnComputePoly";
            this.btnComputePoly.UseVisualStyleBackColor = true;
	        this.btnComputePoly.Click += btnComputePoly_Click;
            componentResourceManager.ApplyResources(this.txtPos5, "txtPos5");
            this.txtPos5.Name = "txtPos5";
            this.txtPos5.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda5, "txtLambda5");
            this.txtLambda5.Name = "txtLambda5";
            this.txtLambda5.TextChanged += new System.EventHandler(this.txtLambda5_TextChanged);
            componentResourceManager.ApplyResources(this.txtPos4, "txtPos4");
            this.txtPos4.Name = "txtPos4";
            this.txtPos4.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda4, "txtLambda4");
            this.txtLambda4.Name = "txtLambda4";
            this.txtLambda4.TextChanged += new System.EventHandler(this.txtLambda4_TextChanged);
            componentResourceManager.ApplyResources(this.txtPos3, "txtPos3");
            this.txtPos3.Name = "txtPos3";
            this.txtPos3.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda3, "txtLambda3");
            this.txtLambda3.Name = "txtLambda3";
            this.txtLambda3.TextChanged += new System.EventHandler(this.txtLambda3_TextChanged);
            componentResourceManager.ApplyResources(this.txtPos2, "txtPos2");
            this.txtPos2.Name = "txtPos2";
            this.txtPos2.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda2, "txtLambda2");
            this.txtLambda2.Name = "txtLambda2";
            componentResourceManager.ApplyResources(this.txtPos1, "txtPos1");
            this.txtPos1.Name = "txtPos1";
            this.txtPos1.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda1, "txtLambda1");
            this.txtLambda1.Name = "txtLambda1";
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            componentResourceManager.ApplyResources(this.txtCalib_A3, "txtCalib_A3");
            this.txtCalib_A3.Name = "txtCalib_A3";
            componentResourceManager.ApplyResources(this.txtPos6, "txtPos6");
            this.txtPos6.Name = "txtPos6";
            this.txtPos6.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda6, "txtLambda6");
            this.txtLambda6.Name = "txtLambda6";
            this.txtLambda6.TextChanged += new System.EventHandler(this.txtLambda6_TextChanged);
            componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.radioLine13);
            this.groupBox1.Controls.Add(this.txtPos13);
            this.groupBox1.Controls.Add(this.txtLambda13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.radioLine12);
            this.groupBox1.Controls.Add(this.txtPos12);
            this.groupBox1.Controls.Add(this.txtLambda12);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.radioLine11);
            this.groupBox1.Controls.Add(this.txtPos11);
            this.groupBox1.Controls.Add(this.txtLambda11);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.radioLine10);
            this.groupBox1.Controls.Add(this.txtPos10);
            this.groupBox1.Controls.Add(this.txtLambda10);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.radioLine9);
            this.groupBox1.Controls.Add(this.txtPos9);
            this.groupBox1.Controls.Add(this.txtLambda9);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.radioLine8);
            this.groupBox1.Controls.Add(this.txtPos8);
            this.groupBox1.Controls.Add(this.txtLambda8);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.radioLine7);
            this.groupBox1.Controls.Add(this.txtPos7);
            this.groupBox1.Controls.Add(this.txtLambda7);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioLine6);
            this.groupBox1.Controls.Add(this.radioLine5);
            this.groupBox1.Controls.Add(this.radioLine4);
            this.groupBox1.Controls.Add(this.radioLine3);
            this.groupBox1.Controls.Add(this.radioLine2);
            this.groupBox1.Controls.Add(this.radioLine1);
            this.groupBox1.Controls.Add(this.txtPos6);
            this.groupBox1.Controls.Add(this.txtLambda6);
            this.groupBox1.Controls.Add(this.txtPos5);
            this.groupBox1.Controls.Add(this.txtLambda5);
            this.groupBox1.Controls.Add(this.txtPos4);
            this.groupBox1.Controls.Add(this.txtLambda4);
            this.groupBox1.Controls.Add(this.txtPos3);
            this.groupBox1.Controls.Add(this.txtLambda3);
            this.groupBox1.Controls.Add(this.txtPos2);
            this.groupBox1.Controls.Add(this.txtLambda2);
            this.groupBox1.Controls.Add(this.txtPos1);
            this.groupBox1.Controls.Add(this.txtLambda1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            componentResourceManager.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            componentResourceManager.ApplyResources(this.radioLine13, "radioLine13");
            this.radioLine13.Name = "radioLine13";
            this.radioLine13.TabStop = true;
            this.radioLine13.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtPos13, "txtPos13");
            this.txtPos13.Name = "txtPos13";
            this.txtPos13.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda13, "txtLambda13");
            this.txtLambda13.Name = "txtLambda13";
            componentResourceManager.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            componentResourceManager.ApplyResources(this.radioLine12, "radioLine12");
            this.radioLine12.Name = "radioLine12";
            this.radioLine12.TabStop = true;
            this.radioLine12.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtPos12, "txtPos12");
            this.txtPos12.Name = "txtPos12";
            this.txtPos12.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda12, "txtLambda12");
            this.txtLambda12.Name = "txtLambda12";
            componentResourceManager.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            componentResourceManager.ApplyResources(this.radioLine11, "radioLine11");
            this.radioLine11.Name = "radioLine11";
            this.radioLine11.TabStop = true;
            this.radioLine11.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtPos11, "txtPos11");
            this.txtPos11.Name = "txtPos11";
            this.txtPos11.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda11, "txtLambda11");
            this.txtLambda11.Name = "txtLambda11";
            componentResourceManager.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            componentResourceManager.ApplyResources(this.radioLine10, "radioLine10");
            this.radioLine10.Name = "radioLine10";
            this.radioLine10.TabStop = true;
            this.radioLine10.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtPos10, "txtPos10");
            this.txtPos10.Name = "txtPos10";
            this.txtPos10.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda10, "txtLambda10");
            this.txtLambda10.Name = "txtLambda10";
            componentResourceManager.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            componentResourceManager.ApplyResources(this.radioLine9, "radioLine9");
            this.radioLine9.Name = "radioLine9";
            this.radioLine9.TabStop = true;
            this.radioLine9.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtPos9, "txtPos9");
            this.txtPos9.Name = "txtPos9";
            this.txtPos9.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda9, "txtLambda9");
            this.txtLambda9.Name = "txtLambda9";
            componentResourceManager.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            componentResourceManager.ApplyResources(this.radioLine8, "radioLine8");
            this.radioLine8.Name = "radioLine8";
            this.radioLine8.TabStop = true;
            this.radioLine8.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtPos8, "txtPos8");
            this.txtPos8.Name = "txtPos8";
            this.txtPos8.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda8, "txtLambda8");
            this.txtLambda8.Name = "txtLambda8";
            this.txtLambda8.TextChanged += new System.EventHandler(this.txtLambda8_TextChanged);
            componentResourceManager.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            componentResourceManager.ApplyResources(this.radioLine7, "radioLine7");
            this.radioLine7.Name = "radioLine7";
            this.radioLine7.TabStop = true;
            this.radioLine7.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtPos7, "txtPos7");
            this.txtPos7.Name = "txtPos7";
            this.txtPos7.ReadOnly = true;
            componentResourceManager.ApplyResources(this.txtLambda7, "txtLambda7");
            this.txtLambda7.Name = "txtLambda7";
            this.txtLambda7.TextChanged += new System.EventHandler(this.txtLambda7_TextChanged);
            componentResourceManager.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            componentResourceManager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            componentResourceManager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            componentResourceManager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            componentResourceManager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            componentResourceManager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            componentResourceManager.ApplyResources(this.radioLine6, "radioLine6");
            this.radioLine6.Name = "radioLine6";
            this.radioLine6.TabStop = true;
            this.radioLine6.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioLine5, "radioLine5");
            this.radioLine5.Name = "radioLine5";
            this.radioLine5.TabStop = true;
            this.radioLine5.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioLine4, "radioLine4");
            this.radioLine4.Name = "radioLine4";
            this.radioLine4.TabStop = true;
            this.radioLine4.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioLine3, "radioLine3");
            this.radioLine3.Name = "radioLine3";
            this.radioLine3.TabStop = true;
            this.radioLine3.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioLine2, "radioLine2");
            this.radioLine2.Name = "radioLine2";
            this.radioLine2.TabStop = true;
            this.radioLine2.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioLine1, "radioLine1");
            this.radioLine1.Name = "radioLine1";
            this.radioLine1.TabStop = true;
            this.radioLine1.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioOrdre1, "radioOrdre1");
            this.radioOrdre1.Name = "radioOrdre1";
            this.radioOrdre1.TabStop = true;
            this.radioOrdre1.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioOrdre2, "radioOrdre2");
            this.radioOrdre2.Name = "radioOrdre2";
            this.radioOrdre2.TabStop = true;
            this.radioOrdre2.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioOrdre3, "radioOrdre3");
            this.radioOrdre3.Name = "radioOrdre3";
            this.radioOrdre3.TabStop = true;
            this.radioOrdre3.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioOrdre4);
            this.groupBox2.Controls.Add(this.radioOrdre3);
            this.groupBox2.Controls.Add(this.radioOrdre2);
            this.groupBox2.Controls.Add(this.radioOrdre1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            componentResourceManager.ApplyResources(this.radioOrdre4, "radioOrdre4");
            this.radioOrdre4.Name = "radioOrdre4";
            this.radioOrdre4.TabStop = true;
            this.radioOrdre4.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioEmission, "radioEmission");
            this.radioEmission.Name = "radioEmission";
            this.radioEmission.TabStop = true;
            this.radioEmission.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radioAbsorption, "radioAbsorption");
            this.radioAbsorption.Name = "radioAbsorption";
            this.radioAbsorption.TabStop = true;
            this.radioAbsorption.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.btnEtalonnage, "btnEtalonnage");
            this.btnEtalonnage.Name = "btnEtalonnage";
            this.btnEtalonnage.UseVisualStyleBackColor = true;
            this.btnEtalonnage.Click += new System.EventHandler(this.btnEtalonnage_Click);
            componentResourceManager.ApplyResources(this.txtOutInfo, "txtOutInfo");
            this.txtOutInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtOutInfo.Name = "txtOutInfo";
            this.txtOutInfo.ReadOnly = true;
            componentResourceManager.ApplyResources(this.chkManuel, "chkManuel");
            this.chkManuel.Name = "chkManuel";
            this.chkManuel.UseVisualStyleBackColor = true;
            this.chkManuel.CheckedChanged += new System.EventHandler(this.chkManuel_CheckedChanged);
            componentResourceManager.ApplyResources(this.btn_FermerDispersion, "btn_FermerDispersion");
            this.btn_FermerDispersion.Name = "btn_FermerDispersion";
            this.btn_FermerDispersion.UseVisualStyleBackColor = true;
            this.btn_FermerDispersion.Click += new System.EventHandler(this.btn_FermerDispersion_Click);
            componentResourceManager.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            componentResourceManager.ApplyResources(this.txtCalib_A4, "txtCalib_A4");
            this.txtCalib_A4.Name = "txtCalib_A4";
            componentResourceManager.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnSavePolynom);
            this.groupBox3.Controls.Add(this.btnSaveLineList);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            componentResourceManager.ApplyResources(this.btnSavePolynom, "btnSavePolynom");
            this.btnSavePolynom.Name = "btnSavePolynom";
            this.btnSavePolynom.UseVisualStyleBackColor = true;
            this.btnSavePolynom.Click += new System.EventHandler(this.btnSavePolynom_Click);
            componentResourceManager.ApplyResources(this.btnSaveLineList, "btnSaveLineList");
            this.btnSaveLineList.Name = "btnSaveLineList";
            this.btnSaveLineList.UseVisualStyleBackColor = true;
            this.btnSaveLineList.Click += new System.EventHandler(this.btnSaveLineList_Click);
            componentResourceManager.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.btnLoadPolynom);
            this.groupBox4.Controls.Add(this.btnLoadLineList);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            componentResourceManager.ApplyResources(this.btnLoadPolynom, "btnLoadPolynom");
            this.btnLoadPolynom.Name = "btnLoadPolynom";
            this.btnLoadPolynom.UseVisualStyleBackColor = true;
            this.btnLoadPolynom.Click += new System.EventHandler(this.btnLoadPolynom_Click);
            componentResourceManager.ApplyResources(this.btnLoadLineList, "btnLoadLineList");
            this.btnLoadLineList.Name = "btnLoadLineList";
            this.btnLoadLineList.UseVisualStyleBackColor = true;
            this.btnLoadLineList.Click += new System.EventHandler(this.btnLoadLineList_Click);
            componentResourceManager.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            componentResourceManager.ApplyResources(this.btnBalmer, "btnBalmer");
            this.btnBalmer.Name = "btnBalmer";
            this.btnBalmer.UseVisualStyleBackColor = true;
            this.btnBalmer.Click += new System.EventHandler(this.btnBalmer_Click);
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ControlBox = false;
            base.Controls.Add(this.btnBalmer);
            base.Controls.Add(this.btnClear);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.label14);
            base.Controls.Add(this.txtCalib_A4);
            base.Controls.Add(this.btn_FermerDispersion);
            base.Controls.Add(this.chkManuel);
            base.Controls.Add(this.radioAbsorption);
            base.Controls.Add(this.radioEmission);
            base.Controls.Add(this.txtOutInfo);
            base.Controls.Add(this.btnEtalonnage);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txtCalib_A3);
            base.Controls.Add(this.label70);
            base.Controls.Add(this.txtCalib_A0);
            base.Controls.Add(this.label69);
            base.Controls.Add(this.txtCalib_A1);
            base.Controls.Add(this.label68);
            base.Controls.Add(this.txtCalib_A2);
            base.Controls.Add(this.btnComputePoly);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Dispersion";
            base.ShowInTaskbar = false;
	        this.VisibleChanged += Dispersion_VisibleChanged;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
