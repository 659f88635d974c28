/*
 * Collects the parameters the owning Form1 uses for its response computation. Load copies the
 * owner's bounds, shift and filter value into the text boxes, and the comparison button parses
 * them back and stores them on the owner one by one. It then sets flagReponse and calls
 * ComputeReponse. Cancel and OK hand control to the owner's CancelReponse and OKReponse, and
 * m_flag_data_base is passed on to the SelectDataBase picker.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
{
    public partial class MakeReponse : Form
    {
        public MakeReponse(bool flag_data_base)
        {
            InitializeComponent();
            // Passed unchanged to each SelectDataBase opened by btnSelectSpectre_Click.
            m_flag_data_base = flag_data_base;
        }

        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.CancelReponse();
        }

        private void btnSelectSpectre_Click(object sender, System.EventArgs e)
        {
            SelectDataBase DataBaseForm = new SelectDataBase(m_flag_data_base);
            DataBaseForm.ShowDialog();
            // An empty Nom from the picker leaves the current reference text as it was.
            if (DataBaseForm.Nom != "")
            {
                // Kept as chosen: lower-casing it loses the file (P_A0V.dat) where case matters.
                txtSpectreReference.Text = DataBaseForm.Nom;
            }
        }

        private void btn_Comparaison_Click(object sender, System.EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;

            string FileName = txtSpectreReference.Text.Trim();
            string extension = Path.GetExtension(FileName);       // donne ".extension"
            string NomFichier = Path.GetFileNameWithoutExtension(FileName);
            string DirectoryFichier = Path.GetDirectoryName(FileName);
            // Drops the extension: a reference of C:\spec\P_A0V.dat gives DirName C:\spec\P_A0V.
            string DirName = DirectoryFichier + "\\" + NomFichier;

            // Set before any field is checked, so NomReponse changes even when a later parse fails
            // and the method returns early.
            ParentForm.NomReponse = DirName;

            double BorneSup;
            // TryParse uses the current culture, so the decimal separator typed must match it;
            // MakeReponse_Load writes the fields with ToString under the same culture.
            bool flag_OK = double.TryParse(textBorneSup.Text, out BorneSup);
            if (!flag_OK)
            {
                if (Global.LANGUE == "FR")
                    System.Windows.Forms.MessageBox.Show("Borne supérieure incorrecte.",Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    System.Windows.Forms.MessageBox.Show("Invalid superior threshold.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            double BorneInf;
            flag_OK = double.TryParse(textBorneInf.Text, out BorneInf);
            if (!flag_OK)
            {
                if (Global.LANGUE == "FR")
                    System.Windows.Forms.MessageBox.Show("Borne inférieure incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    System.Windows.Forms.MessageBox.Show("Invalid inferior threshold.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // S'assurer que BorneSup et BorneInf sont correctement ordonnee
            double tmp;
            // With inf 5 and sup 2, the swap stores inf 2 and sup 5.
            if (BorneSup < BorneInf)
            {
                tmp = BorneSup;
                BorneSup = BorneInf;
                BorneInf = tmp;
            }
            // bidouille spectral angle mapping
            if (BorneSup == BorneInf) BorneSup += 0.05;

            // Equal bounds were widened just above, so 3 and 3 reach the owner as 3.05 and 3.
            ParentForm.BorneSup = BorneSup;
            ParentForm.BorneInf = BorneInf;

            // Both bounds are already on the owner here; a bad shift or filter value returns with
            // them kept, while flagReponse and ComputeReponse are left untouched.
            double SpectralShift;
            flag_OK = double.TryParse(textVitesse.Text, out SpectralShift);
            if (!flag_OK)
            {
                if (Global.LANGUE == "FR")
                    System.Windows.Forms.MessageBox.Show("Décalage spectral incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    System.Windows.Forms.MessageBox.Show("Invalid spectral shift.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ParentForm.ShiftReponse = SpectralShift;
            
            double filtreValue;
            flag_OK = double.TryParse(textFiltre.Text, out filtreValue);
            if (!flag_OK)
            {
                if (Global.LANGUE == "FR")
                    System.Windows.Forms.MessageBox.Show("Valeur de filtrage incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    System.Windows.Forms.MessageBox.Show("Invalid filtering coefficient.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ParentForm.FiltreReponse = filtreValue;

            ParentForm.flagReponse = true;

            bool flag_file_exist;
            // Only a .dat extension, in any letter case, passes false as ComputeReponse's second
            // argument; every other extension, or none, passes true.
            if (extension.ToLower() == ".dat")
                flag_file_exist = false;
            else
                flag_file_exist = true;

            // The first argument is false on this path.
            ParentForm.ComputeReponse(false, flag_file_exist);
        }

        /// <summary>
        /// Prefills from what the owner holds, including values stored by an earlier comparison, so
        /// reopening shows them again.
        /// </summary>
        private void MakeReponse_Load(object sender, System.EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            double BorneSup = ParentForm.BorneSup;
            double BorneInf = ParentForm.BorneInf;
            double vitesse = ParentForm.ShiftReponse;
            double filtreValue = ParentForm.FiltreReponse;

            textBorneSup.Text = BorneSup.ToString();
            textBorneInf.Text = BorneInf.ToString();
            textVitesse.Text = vitesse.ToString();
            textFiltre.Text = filtreValue.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner; 
            ParentForm.OKReponse();            
        }

        // Member variables

        private bool m_flag_data_base;

    }
}
