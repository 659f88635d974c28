using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Shifts the current profile (Form1.MakeShift). Each shift starts again from the profile as
    /// it was when the window opened; closing with Form1's button keeps it, Annuler drops it.
    /// </summary>
    public partial class Shift : Form
    {
        public Shift()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        /// <summary>
        /// true: the shift is in angströms (Processing.TranslateSpectre); false: in km/s
        /// (Processing.TranslateSpectre2).
        /// </summary>
        public bool mode
        {
            get { return radioAngstrom.Checked; }
            set
            {
                radioAngstrom.Checked = value;
                radioKms.Checked = !value;
            }
        }

        private void btn_Appliquer_Click(object sender, EventArgs e)
        {
            double shift;
            if (!double.TryParse(txtShift.Text.Trim(), out shift))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Décalage spectral incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid spectral shift.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Shift_Value = shift;
            ParentForm.MakeShift(mode);
        }

        private void txtShift_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter applies the shift, as the Appliquer button does.
            if (e.KeyChar == '\r')
            {
                btn_Appliquer_Click(sender, e);
                e.Handled = true;
            }
        }

        private void btn_Annuler_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.CancelShift();
        }
    }
}
