/*
 * A Windows Forms dialog that keeps eShel reduction and camera settings in text boxes and check
 * boxes, and exposes each one as a typed property. Getters parse the trimmed box text on every
 * read, and setters write the value's ToString() back, so the controls are the only storage. The
 * check box for automatic orders turns the threshold box on and off. The two buttons hand their
 * work to the owning Form1, so the dialog must be shown with a Form1 as its Owner.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// eShel setup window (button btnSetupESHEL). Form1 fills it from the settings at start and
    /// saves it back at exit; Eshel.Process_eShel reads the reduction parameters from it and
    /// Form1.compute_def_lambda the values of the spectral domain file.
    /// </summary>
    public partial class DisplaySetupeShel : Form
    {
        public DisplaySetupeShel()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because that call creates the controls
            // this one receives through the form.
            Global.Traduire(this);
        }

        /// <summary>
        /// A box that does not hold a number reads as -1, which Process_eShel rejects as "not
        /// valid" before it starts.
        /// </summary>
        private static int GetInt(TextBox box)
        {
            // Example: " 42 " gives 42, while "4.5" or an empty box gives -1. A -1 typed by the
            // user reads the same as text that does not parse.
            int v;
            if (int.TryParse(box.Text.Trim(), out v)) return v;
            return -1;
        }
        /// <summary>
        /// Same rule as GetInt, but for doubles. TryParse and the setters' ToString() both use the
        /// current culture's number format, so text written by a setter parses back under that same
        /// culture.
        /// </summary>
        private static double GetDouble(TextBox box)
        {
            double v;
            if (double.TryParse(box.Text.Trim(), out v)) return v;
            return -1;
        }

        #region Get-Set
        /// <summary>
        /// Every int property below works this way: each get parses the box again and nothing is
        /// cached, so an edit the user makes shows up at the next read.
        /// </summary>
        public int ORDRE_START
        {
            get { return GetInt(txtOrdreStart); }
            set { txtOrdreStart.Text = value.ToString(); }
        }
        public int ORDRE_END
        {
            get { return GetInt(txtOrdreEnd); }
            set { txtOrdreEnd.Text = value.ToString(); }
        }
        public int ORDREREF
        {
            get { return GetInt(txtOrdreRef); }
            set { txtOrdreRef.Text = value.ToString(); }
        }
        public int REFY
        {
            get { return GetInt(txtRefY); }
            set { txtRefY.Text = value.ToString(); }
        }
        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes. Setting it
        /// to the value it already has leaves txtSeuil.Enabled as it was.
        /// </summary>
        public bool AUTO_ORDRES
        {
            get { return chkAutoOrdres.Checked; }
            set { chkAutoOrdres.Checked = value; }
        }
        /// <summary>
        /// This property can only be set. It changes the threshold box's Enabled state directly,
        /// without touching the check box or raising its event.
        /// </summary>
        public bool ENABLE_SEUIL
        {
            set { txtSeuil.Enabled = value; }
        }
        public int SEUIL
        {
            get { return GetInt(txtSeuil); }
            set { txtSeuil.Text = value.ToString(); }
        }
        public double REFWAVE
        {
            get { return GetDouble(txtRefWave); }
            set { txtRefWave.Text = value.ToString(); }
        }
        public double REFWAVEX
        {
            get { return GetDouble(txtRefWaveX); }
            set { txtRefWaveX.Text = value.ToString(); }
        }
        public int BOXSEARCH
        {
            get { return GetInt(txtBoxSearch); }
            set { txtBoxSearch.Text = value.ToString(); }
        }
        public int NBITERCALIB
        {
            get { return GetInt(txtNbIterCalib); }
            set { txtNbIterCalib.Text = value.ToString(); }
        }
        public double LAMBDA1
        {
            get { return GetDouble(txtLambda1); }
            set { txtLambda1.Text = value.ToString(); }
        }
        public double LAMBDA2
        {
            get { return GetDouble(txtLambda2); }
            set { txtLambda2.Text = value.ToString(); }
        }
        public double LAMBDA3
        {
            get { return GetDouble(txtLambda3); }
            set { txtLambda3.Text = value.ToString(); }
        }
        public int ORDRE1
        {
            get { return GetInt(txtOrdre1); }
            set { txtOrdre1.Text = value.ToString(); }
        }
        public int ORDRE2
        {
            get { return GetInt(txtOrdre2); }
            set { txtOrdre2.Text = value.ToString(); }
        }
        public int ORDRE3
        {
            get { return GetInt(txtOrdre3); }
            set { txtOrdre3.Text = value.ToString(); }
        }
        public double ALPHA
        {
            get { return GetDouble(txtAlpha); }
            set { txtAlpha.Text = value.ToString(); }
        }
        public double GAMMA
        {
            get { return GetDouble(txtGamma); }
            set { txtGamma.Text = value.ToString(); }
        }
        public double NBTRAITS
        {
            get { return GetDouble(txtNbTraits); }
            set { txtNbTraits.Text = value.ToString(); }
        }
        public double FOCALE
        {
            get { return GetDouble(txtFocale); }
            set { txtFocale.Text = value.ToString(); }
        }
        /// <summary>
        /// In micrometres; Process_eShel converts it to millimetres.
        /// </summary>
        public double PIXEL
        {
            get { return GetDouble(txtPixel); }
            set { txtPixel.Text = value.ToString(); }
        }
        public int TAILLEX
        {
            get { return GetInt(txtTailleX); }
            set { txtTailleX.Text = value.ToString(); }
        }
        public int TAILLEY
        {
            get { return GetInt(txtTailleY); }
            set { txtTailleY.Text = value.ToString(); }
        }
        public int BINNING
        {
            get { return GetInt(txtBinning); }
            set { txtBinning.Text = value.ToString(); }
        }
        public int COSMIC_RAY
        {
            get { return GetInt(txtCosmicRay); }
            set { txtCosmicRay.Text = value.ToString(); }
        }
        public int RESOLUTION
        {
            get { return GetInt(txtResolution); }
            set { txtResolution.Text = value.ToString(); }
        }
        public double OPT_COEF
        {
            get { return GetDouble(txtOptCoef); }
            set { txtOptCoef.Text = value.ToString(); }
        }
        public double GAIN
        {
            get { return GetDouble(txtGain); }
            set { txtGain.Text = value.ToString(); }
        }
        public double RON
        {
            get { return GetDouble(txtRon); }
            set { txtRon.Text = value.ToString(); }
        }
        public int NUMERO_ORDRE
        {
            get { return GetInt(txtNumeroOrdre); }
            set { txtNumeroOrdre.Text = value.ToString(); }
        }
        public double LAMBDA0
        {
            get { return GetDouble(txtLambda0); }
            set { txtLambda0.Text = value.ToString(); }
        }
        /// <summary>
        /// Overlap between neighbouring orders, in percent.
        /// </summary>
        public double RECOVER
        {
            get { return GetDouble(txtRecover); }
            set { txtRecover.Text = value.ToString(); }
        }
        /// <summary>
        /// The getter trims but the setter does not, so a path stored with surrounding spaces shows
        /// them in the box and reads back without them.
        /// </summary>
        public string DEF_LAMBDA_FILE
        {
            get { return txtDefLambdaFile.Text.Trim(); }
            set { txtDefLambdaFile.Text = value; }
        }
        /// <summary>
        /// These three check boxes can only be read through properties, so code outside the form
        /// can query them but not set them this way.
        /// </summary>
        public bool DRAW_ZONE
        {
            get { return chkDrawZone.Checked; }
        }
        public bool TEST
        {
            get { return chkTest.Checked; }
        }
        public bool TEST2
        {
            get { return chkTest2.Checked; }
        }
        #endregion

        private void chkAutoOrdres_CheckedChanged(object sender, EventArgs e)
        {
            // The detection threshold is used only when the orders are found automatically;
            // Form1 sets both together in the same way.
            txtSeuil.Enabled = chkAutoOrdres.Checked;
        }

        /// <summary>
        /// Owner is cast to Form1. If Owner is null, the call below throws NullReferenceException,
        /// and if it is another form type, the cast throws InvalidCastException.
        /// </summary>
        private void btnDefLambda_Click(object sender, EventArgs e)
        {
            Form1 f1 = (Form1)this.Owner;
            f1.compute_def_lambda();
        }

        /// <summary>
        /// This relies on the same Form1 owner as btnDefLambda_Click. Nothing here hides or
        /// disposes the form itself.
        /// </summary>
        private void btnFermer_Click(object sender, EventArgs e)
        {
            // Closing goes through the owner, which hides this window and resets its button.
            Form1 f1 = (Form1)this.Owner;
            f1.Fermer_SetupESHEL();
        }
    }
}
