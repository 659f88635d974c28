using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Asks for the name and format under which the current profile is saved in the working
    /// folder, and whether an existing file is replaced only after a question. Form1 writes the
    /// file when ShowDialog returns OK.
    /// </summary>
    public partial class SaveProfil : Form
    {
        public SaveProfil()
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
        /// Standard name built by Form1 from the object and the date ("_object_yyyymmdd_fff"),
        /// put in the name box by the Nom standard button. Empty when the date could not be read,
        /// and the button is then disabled.
        /// </summary>
        public string Nom2
        {
            set
            {
                m_nom2 = value;
                btnNomStandard.Enabled = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// 0: FITS (BeSS), 1: DAT text file.
        /// </summary>
        public int Type
        {
            get { return radioFITS.Checked ? 0 : 1; }
            set
            {
                radioFITS.Checked = (value == 0);
                radioDAT.Checked = (value != 0);
            }
        }

        /// <summary>
        /// Working folder, shown above the name.
        /// </summary>
        public string chemin
        {
            set { lblChemin.Text = value; }
        }

        /// <summary>
        /// true: an existing file is replaced only after a question.
        /// </summary>
        public bool FileExist
        {
            get { return chkFileExist.Checked; }
            set { chkFileExist.Checked = value; }
        }
        #endregion

        private void btnNomStandard_Click(object sender, EventArgs e)
        {
            txtNom.Text = m_nom2;
        }

        // Member variables

        private string m_nom2 = "";
    }
}
