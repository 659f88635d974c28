using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Continuum of the current profile, drawn by hand (segments between two double-clicks on
    /// the profile, undone and redone here) or fitted (smoothing spline or polynomial), then
    /// divided out. The fitted continuum is also written as "@fit.dat" in the working folder
    /// given by chemin. OK keeps the result, Annuler restores the profile.
    /// </summary>
    public partial class Normalisation : Form
    {
        public Normalisation()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        /// <summary>
        /// Working folder, ending with a backslash.
        /// </summary>
        public string chemin
        {
            set { m_chemin = value; }
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.undo_normalisation();
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.do_normalisation();
        }

        private void btnLissage_Click(object sender, EventArgs e)
        {
            double coef;
            if (!double.TryParse(txtLissage.Text.Trim(), out coef) || coef < 0.0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Coefficient de lissage incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid smoothing coefficient.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Form1 ParentForm = (Form1)Owner;
            ParentForm.coef_lissage = coef;
            ParentForm.lissage_spectre(m_chemin);
        }

        private void btnAuto_Click(object sender, EventArgs e)
        {
            int ordre;
            if (!int.TryParse(txtOrdre.Text.Trim(), out ordre) || ordre < 0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Ordre du polynôme incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid polynomial order.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Form1 ParentForm = (Form1)Owner;
            ParentForm.lissage_spectre_automatique(m_chemin, ordre);
        }

        private void btnNormaliser_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.normalisation_spectre();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.OK_Normalise();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Annuler_Normalise();
        }

        // Member variables

        private string m_chemin = "";
    }
}
