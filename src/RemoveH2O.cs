using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Removes the telluric H2O (or Na) lines from the current profile (Form1.CorrectionH20).
    /// Each track bar runs over 1000 steps from 0 (or minus the maximum for the shift) up to the
    /// maximum typed beside it, and the correction is recomputed when the bar is released.
    /// The three maxima are kept in the settings by Form1.
    /// </summary>
    public partial class RemoveH2O : Form
    {
        public RemoveH2O()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        #region Get-Set
        public double FWHM_MAX
        {
            get { return m_fwhm_max; }
            set
            {
                m_fwhm_max = value;
                txtFwhmMax.Text = value.ToString();
            }
        }
        public double INTENSITE_MAX
        {
            get { return m_intensite_max; }
            set
            {
                m_intensite_max = value;
                txtIntensiteMax.Text = value.ToString();
            }
        }
        public double DECALAGE_STEP_MAX
        {
            get { return m_decalage_max; }
            set
            {
                m_decalage_max = value;
                txtDecalageMax.Text = value.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Position of a track bar (-1000..1000) as a value between -max and max.
        /// For example position 250 with a maximum of 2 gives 0.5.
        /// </summary>
        private static double Valeur(TrackBar track, double max)
        {
            return track.Value * max / 1000.0;
        }

        private void Afficher()
        {
            txtFwhm.Text = Valeur(trackFwhm, m_fwhm_max).ToString("0.000");
            txtIntensite.Text = Valeur(trackIntensite, m_intensite_max).ToString("0.000");
            txtDecalage.Text = Valeur(trackDecalage, m_decalage_max).ToString("0.000");
        }

        private void Corriger()
        {
            Afficher();
            Form1 ParentForm = (Form1)Owner;
            ParentForm.H2O_Sigma = Valeur(trackFwhm, m_fwhm_max);
            ParentForm.H2O_Intensite = Valeur(trackIntensite, m_intensite_max);
            ParentForm.H2O_Shift = Valeur(trackDecalage, m_decalage_max);
            ParentForm.flag_Na = chkNa.Checked;
            ParentForm.CorrectionH20();
        }

        private void track_Scroll(object sender, EventArgs e)
        {
            Afficher();
        }

        private void track_MouseUp(object sender, MouseEventArgs e)
        {
            Corriger();
        }

        private void chkNa_CheckedChanged(object sender, EventArgs e)
        {
            Corriger();
        }

        // A maximum is taken only when it parses; otherwise the last valid one stays.
        private void txtFwhmMax_TextChanged(object sender, EventArgs e)
        {
            double v;
            if (double.TryParse(txtFwhmMax.Text.Trim(), out v)) m_fwhm_max = v;
            Afficher();
        }

        private void txtIntensiteMax_TextChanged(object sender, EventArgs e)
        {
            double v;
            if (double.TryParse(txtIntensiteMax.Text.Trim(), out v)) m_intensite_max = v;
            Afficher();
        }

        private void txtDecalageMax_TextChanged(object sender, EventArgs e)
        {
            double v;
            if (double.TryParse(txtDecalageMax.Text.Trim(), out v)) m_decalage_max = v;
            Afficher();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.OKH2O();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.CancelH2O();
        }

        // Member variables

        private double m_fwhm_max;
        private double m_intensite_max;
        private double m_decalage_max;
    }
}
