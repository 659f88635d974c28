using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Results of a line measurement between the two cursors that Form1 places on the profile
    /// (picPlot3_DoubleClick). Form1 writes every value; the window only shows them and tells
    /// Form1, through mode, whether the line is an emission or an absorption line.
    /// </summary>
    public partial class Fwhm : Form
    {
        public Fwhm()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        #region Get-Set
        /// <summary>
        /// true for an emission line (Processing.line_pos), false for an absorption line
        /// (Processing.line_pos_absorption).
        /// </summary>
        public bool mode
        {
            get { return radioEmission.Checked; }
        }

        public double Position
        {
            set { txtPosition.Text = value.ToString("0.000"); }
        }
        public double FWHM
        {
            set { txtFwhm.Text = value.ToString("0.000"); }
        }
        public double FWHM2
        {
            set { txtFwhm2.Text = value.ToString("0.0"); }
        }
        public double EW
        {
            set { txtEW.Text = value.ToString("0.000"); }
        }
        public double SNR
        {
            set { txtSNR.Text = value.ToString("0.0"); }
        }
        public double SNR2
        {
            set { txtSNR2.Text = value.ToString("0.0"); }
        }
        public double SNR3
        {
            set { txtSNR3.Text = value.ToString("0.0"); }
        }
        // The flux values keep six significant digits, so both raw counts and fluxes in
        // erg/cm2/s/A (1E-13 and below) stay readable.
        public double SUM
        {
            set { txtSum.Text = value.ToString("G6"); }
        }
        public double SUM2
        {
            set { txtSum2.Text = value.ToString("G6"); }
        }
        public double AVERAGE
        {
            set { txtAverage.Text = value.ToString("G6"); }
        }
        public double MEDIAN
        {
            set { txtMedian.Text = value.ToString("G6"); }
        }
        public double STD
        {
            set { txtStd.Text = value.ToString("G6"); }
        }
        public double MAX
        {
            set { txtMax.Text = value.ToString("G6"); }
        }
        public double MIN
        {
            set { txtMin.Text = value.ToString("G6"); }
        }
        #endregion

        private void btn_Fermer_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Fermer_FWHM();
        }
    }
}
