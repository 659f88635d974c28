using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Compares the current profile with a reference spectrum (Form1.ComputeRatio): the
    /// reference is drawn over the profile, which can be shifted, and with "Calculer le ratio"
    /// their ratio is drawn as well. OK replaces the profile by that ratio when one was computed
    /// (CheckRatio); Annuler restores the profile.
    /// </summary>
    public partial class MakeRatio : Form
    {
        public MakeRatio()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        /// <summary>
        /// true when the last comparison computed the ratio, so that Form1 may take it as the
        /// new profile when the window closes.
        /// </summary>
        public bool CheckRatio
        {
            get { return m_ratio_calcule; }
        }

        private void MakeRatio_Load(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            txtNomRatio.Text = ParentForm.NomRatio;
            textBorneSup.Text = ParentForm.BorneSup.ToString();
            textBorneInf.Text = ParentForm.BorneInf.ToString();
            textShift.Text = ParentForm.ShiftRatio.ToString();
        }

        private void MakeRatio_VisibleChanged(object sender, EventArgs e)
        {
            // Each opening starts without a ratio, so a ratio left from an earlier session is
            // never applied.
            if (Visible) m_ratio_calcule = false;
        }

        private void radioFITS_CheckedChanged(object sender, EventArgs e)
        {
            // The format chosen here is also the one Form1 loads and saves profiles with.
            Form1 ParentForm = (Form1)Owner;
            ParentForm.ComputeRatioChangeFileType(radioFITS.Checked);
        }

        /// <summary>
        /// Hands the name, bounds and shift to Form1. Fields are checked in order and the first
        /// one that does not parse stops with a message.
        /// </summary>
        private bool Transferer()
        {
            Form1 ParentForm = (Form1)Owner;
            double BorneSup, BorneInf, shift;
            if (!double.TryParse(textBorneSup.Text.Trim(), out BorneSup))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Borne supérieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid superior threshold.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!double.TryParse(textBorneInf.Text.Trim(), out BorneInf))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Borne inférieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid inferior threshold.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!double.TryParse(textShift.Text.Trim(), out shift))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Décalage spectral incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid spectral shift.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            ParentForm.NomRatio = txtNomRatio.Text.Trim();
            ParentForm.BorneSup = BorneSup;
            ParentForm.BorneInf = BorneInf;
            ParentForm.ShiftRatio = shift;
            return true;
        }

        private void btnCalculer_Click(object sender, EventArgs e)
        {
            if (!Transferer()) return;
            Form1 ParentForm = (Form1)Owner;
            ParentForm.flagRatio = chkRatio.Checked;
            // ComputeRatio takes true for a shift in km/s and true for a FITS reference.
            ParentForm.ComputeRatio(radioKms.Checked, radioFITS.Checked);
            m_ratio_calcule = chkRatio.Checked;
        }

        private void btnSauver_Click(object sender, EventArgs e)
        {
            if (!Transferer()) return;
            Form1 ParentForm = (Form1)Owner;
            ParentForm.ComputeRatioSave(radioKms.Checked, radioFITS.Checked);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.OKRatio();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.CancelRatio();
        }

        // Member variables

        private bool m_ratio_calcule;
    }
}
