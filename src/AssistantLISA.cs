using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// First step of the LISA assistant: automatic naming of the sequence, averaging of the star
    /// images and spectral calibration. Like AssistantLISA2 it does no processing itself: every
    /// button hands the work to its Form1 owner, which reads the values back through the
    /// properties below and greys the buttons while it runs.
    /// </summary>
    public partial class AssistantLISA : Form
    {
        public AssistantLISA()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        #region Get-Set
        /// <summary>
        /// The text boxes are handed over trimmed; the owner parses the numbers.
        /// </summary>
        public string AUTO_IMAGE
        {
            get { return txtAutoImage.Text.Trim(); }
            set { txtAutoImage.Text = value; }
        }
        public string AUTO_OBJET
        {
            get { return txtAutoObjet.Text.Trim(); }
            set { txtAutoObjet.Text = value; }
        }
        public string GEN_MOYENNE
        {
            get { return txtGenMoyenne.Text.Trim(); }
            set { txtGenMoyenne.Text = value; }
        }
        public string NB_MOYENNE
        {
            get { return txtNbMoyenne.Text.Trim(); }
            set { txtNbMoyenne.Text = value; }
        }
        public string OUT_MOYENNE
        {
            get { return txtOutMoyenne.Text.Trim(); }
            set { txtOutMoyenne.Text = value; }
        }
        public string NOM_ETOILE
        {
            get { return txtNomEtoile.Text.Trim(); }
            set { txtNomEtoile.Text = value; }
        }
        public string LISA_POSX
        {
            get { return txtPosX.Text.Trim(); }
            set { txtPosX.Text = value; }
        }
        public string LISA_POSY
        {
            get { return txtPosY.Text.Trim(); }
            set { txtPosY.Text = value; }
        }
        public string LISA_RV
        {
            get { return txtRV.Text.Trim(); }
            set { txtRV.Text = value; }
        }
        public bool UV
        {
            get { return chkUV.Checked; }
            set { chkUV.Checked = value; }
        }
        /// <summary>
        /// Shown only: the calibration reads the neon image name from Form1's own field.
        /// </summary>
        public string NEON_NOM
        {
            set { txtNeonNom.Text = value; }
        }
        /// <summary>
        /// The live message box, which the owner fills while it processes.
        /// </summary>
        public TextBox BOXOUT
        {
            get { return txtOutInfo; }
        }

        /// <summary>
        /// Write-only: the owner greys the buttons while a job runs so none can start twice and
        /// the assistant cannot be closed mid-run.
        /// </summary>
        public bool BTN_LISA_ETALONNAGE
        {
            set { btnEtalonnage.Enabled = value; }
        }
        public bool BTN_LISA_MOYENNE
        {
            set { btnMoyenne.Enabled = value; }
        }
        public bool BTN_LISA_NOM_AUTO
        {
            set { btnNomAuto.Enabled = value; }
        }
        public bool BTN_FERMER
        {
            set { btnFermer.Enabled = value; }
        }
        #endregion

        private void btnNomAuto_Click(object sender, EventArgs e)
        {
            // The owner counts the sequence from the root name and fills the main form; the
            // averaging fields of this step get the generic name and the count it found.
            Form1 f1 = (Form1)this.Owner;
            string gen_moyenne = GEN_MOYENNE;
            string nb_image = NB_MOYENNE;
            f1.LISA_Nom_Auto(AUTO_IMAGE, AUTO_OBJET, ref gen_moyenne, ref nb_image);
            GEN_MOYENNE = gen_moyenne;
            NB_MOYENNE = nb_image;
        }

        private void btnNombreMoyenne_Click(object sender, EventArgs e)
        {
            Form1 f1 = (Form1)this.Owner;
            f1.NombreMoyenne2();
        }

        private void btnMoyenne_Click(object sender, EventArgs e)
        {
            Form1 f1 = (Form1)this.Owner;
            f1.LISA_moyenne();
        }

        private void btnEtalonnage_Click(object sender, EventArgs e)
        {
            Form1 f1 = (Form1)this.Owner;
            f1.LISA_Etalonnage(NOM_ETOILE, LISA_POSX, LISA_POSY, LISA_RV);
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            // Closing goes through the owner, which hides this window and re-enables its button.
            Form1 f1 = (Form1)this.Owner;
            f1.Fermer_AssistantLISA1();
        }
    }
}
