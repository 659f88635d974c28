using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Asks for the name and format under which the displayed image is saved in the working
    /// folder. Form1 writes the file when ShowDialog returns OK.
    /// </summary>
    public partial class SaveImage : Form
    {
        public SaveImage()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        #region Get-Set
        /// <summary>
        /// File name without folder or extension.
        /// </summary>
        public string Nom
        {
            get { return txtNom.Text.Trim(); }
            set { txtNom.Text = value; }
        }

        /// <summary>
        /// Working folder, shown above the name.
        /// </summary>
        public string chemin
        {
            set { lblChemin.Text = value; }
        }

        /// <summary>
        /// true: PNG of the displayed bitmap; false: 32-bit FITS of the pixels.
        /// </summary>
        public bool Image_Type
        {
            get { return radioPNG.Checked; }
        }
        #endregion
    }
}
