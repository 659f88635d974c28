using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Normalises the current profile to its mean between two wavelengths
    /// (Form1.Make_Normalisation). Form1 fills in the last interval used when it opens the window.
    /// </summary>
    public partial class Normalisation2 : Form
    {
        public Normalisation2()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        #region Get-Set
        public double Lambda1
        {
            set { txtLambda1.Text = value.ToString(); }
        }
        public double Lambda2
        {
            set { txtLambda2.Text = value.ToString(); }
        }
        #endregion

        private void btnNormaliser_Click(object sender, EventArgs e)
        {
            double lambda1, lambda2;
            if (!double.TryParse(txtLambda1.Text.Trim(), out lambda1) || !double.TryParse(txtLambda2.Text.Trim(), out lambda2))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Longueur d'onde de normalisation incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid normalisation wavelength.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Normalise_Lambda1 = lambda1;
            ParentForm.Normalise_Lambda2 = lambda2;
            ParentForm.Make_Normalisation();
            // Make_Normalisation puts the two bounds in order; the boxes show them as used.
            Lambda1 = ParentForm.Normalise_Lambda1;
            Lambda2 = ParentForm.Normalise_Lambda2;
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Fermer_Normaliser();
        }
    }
}
