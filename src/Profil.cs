using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// A separate window holding a copy of a profile, drawn over the whole window. Form1 opens
    /// one per click on its Copier button, so the profile as it is then stays in view while the
    /// current profile is processed further.
    /// </summary>
    public partial class Profil : Form
    {
        public Profil()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        /// <summary>
        /// Copies the profile (column 0 wavelength, column 1 intensity) and shows it under the
        /// given name. A missing profile leaves the window empty.
        /// </summary>
        public void CreateWndPro(double[,] profil, string nom)
        {
            if (profil != null)
            {
                m_profil = (double[,])profil.Clone();
            }
            Text = nom;
            picProfil.Invalidate();
        }

        private void picProfil_Paint(object sender, PaintEventArgs e)
        {
            // Visu.PlotProfil needs two distinct end wavelengths to scale the abscissa.
            if (m_profil == null || m_profil.GetLength(0) < 2) return;
            Visu visu = new Visu();
            visu.PlotProfil(m_profil, m_profil.GetLength(0), e.Graphics, new GraphicsPath(), picProfil.Width, picProfil.Height);
        }

        private void picProfil_Resize(object sender, EventArgs e)
        {
            picProfil.Invalidate();
        }

        // Member variables

        private double[,] m_profil;
    }
}
