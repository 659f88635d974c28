/*
 * Lets a trackbar drive the owning Form1's coef_sigma: dragging only updates the read-only text
 * box, and releasing the mouse stores half the trackbar value on the owner and calls
 * filtre_spectre.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace dalsavan
{
    public partial class FiltrageGauss : Form
    {
        public FiltrageGauss()
        {
            InitializeComponent();
        }

        private void track_Gauss_Scroll(object sender, System.EventArgs e)
        {
            double coefGauss = track_Gauss.Value;
            // Maximum is 200, so values run from 0 to 100 in steps of 0.5; position 7 shows 3.5.
            coefGauss /= 2.0;
            txt_GaussValue.Text = coefGauss.ToString();
        }

        private void track_Gauss_MouseUp(object sender, MouseEventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            double coefGauss = track_Gauss.Value;
            ParentForm.coef_sigma = coefGauss / 2.0;
            ParentForm.filtre_spectre();
        }

        private void btn_Fermer_Filtrage_Click(object sender, System.EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.Fermer_Filtrage();
        }

    }
}
