/*
 * Dialog that forwards arithmetic requests to the Form1 that owns it and keeps no state of its
 * own. On load it copies the four operand spectrum names from Form1 into the text boxes. Each
 * spectrum button writes its trimmed name back to Form1 before calling MakeMath2, so Form1 works
 * from its own property. The constant button parses the value and passes it with the code from
 * Operation. Every handler casts Owner, so it must be a Form1.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Arithmetic on the current profile: with a constant (Form1.MakeMath) or with a second
    /// spectrum of the working folder (Form1.MakeMath2, whose names Form1 keeps in the settings).
    /// </summary>
    public partial class Arithmetique : Form
    {
        public Arithmetique()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        private void Arithmetique_Load(object sender, EventArgs e)
        {
            // Runs on Load, so Owner must already be assigned; any other owner type makes the cast
            // throw.
            Form1 ParentForm = (Form1)Owner;
            txtNomAdd.Text = ParentForm.NomMathAdd;
            txtNomSoust.Text = ParentForm.NomMathSoust;
            txtNomDiv.Text = ParentForm.NomMathDiv;
            txtNomMult.Text = ParentForm.NomMathMult;
        }

        /// <summary>
        /// The operation codes of MakeMath: 0 add, 1 multiply, 2 clip above the value, 3 divide,
        /// 4 power, 5 normalise to the maximum (the value is not used).
        /// </summary>
        private int Operation()
        {
            if (radioMultiplier.Checked) return 1;
            if (radioEcreter.Checked) return 2;
            if (radioDiviser.Checked) return 3;
            if (radioPuissance.Checked) return 4;
            if (radioNormaliser.Checked) return 5;
            // Reached for Ajouter, the button checked by default; all six share one group box, so
            // only one is checked.
            return 0;
        }

        private void btnAppliquer_Click(object sender, EventArgs e)
        {
            double valeur;
            // Parsing follows the current culture's decimal separator; on failure a message is
            // shown and nothing is sent.
            if (!double.TryParse(txtValeur.Text.Trim(), out valeur))
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Valeur incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid value.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Form1 ParentForm = (Form1)Owner;
            ParentForm.MakeMath(Operation(), valeur);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.NomMathAdd = txtNomAdd.Text.Trim();
            // These codes differ from MakeMath's: 1 add, 2 subtract, 3 divide, 4 multiply.
            ParentForm.MakeMath2(1);
        }

        private void btnSoust_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.NomMathSoust = txtNomSoust.Text.Trim();
            ParentForm.MakeMath2(2);
        }

        private void btnDiv_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.NomMathDiv = txtNomDiv.Text.Trim();
            ParentForm.MakeMath2(3);
        }

        private void btnMult_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.NomMathMult = txtNomMult.Text.Trim();
            ParentForm.MakeMath2(4);
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            // Closing is left to Form1 rather than calling Close here.
            ParentForm.Fermer_Math();
        }
    }
}
