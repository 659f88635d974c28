using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Crops the current profile between two wavelengths (Form1.Cropping). Form1 writes each
    /// bound here when the user double-clicks the profile, and keeps both in the settings.
    /// </summary>
    public partial class Decouper : Form
    {
        public Decouper()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        #region Get-Set
        /// <summary>
        /// The getters parse the boxes and throw on a text that is not a number; Form1 reads them
        /// inside a try block.
        /// </summary>
        public double W1
        {
            get { return double.Parse(txtW1.Text.Trim()); }
            set { txtW1.Text = value.ToString("0.000"); }
        }
        public double W2
        {
            get { return double.Parse(txtW2.Text.Trim()); }
            set { txtW2.Text = value.ToString("0.000"); }
        }
        #endregion

        private void btnDecouper_Click(object sender, EventArgs e)
        {
            double lambda1, lambda2;
            if (!double.TryParse(txtW1.Text.Trim(), out lambda1) || !double.TryParse(txtW2.Text.Trim(), out lambda2))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Longueur d'onde de coupure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid cutoff wavelength.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Cropping(lambda1, lambda2);
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Fermer_Cropping();
        }
    }
}
