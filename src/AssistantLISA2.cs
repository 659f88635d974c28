/*
 * A Windows Forms dialog that holds the inputs and outputs for two processing steps run by its
 * owner window. One group collects a reference name, a smoothing value and a response. The other
 * collects generation and count values, a result and a gain checkbox. Properties read and write
 * these boxes as trimmed strings or booleans, and further setters enable or disable buttons. Every
 * action button casts Owner to Form1 and calls one of its methods, so Owner must be a Form1 before
 * any click. The owner then reads the fields back through the properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;


namespace dalsavan
{
    /// <summary>
    /// The form does no processing itself; it acts as a panel that Form1 fills, reads and greys
    /// out, and spectrum selection is its only local action.
    /// </summary>
    public class AssistantLISA2 : Form
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnFermer;
        private System.Windows.Forms.GroupBox groupBox90;
        private System.Windows.Forms.Button btn_LISA_Reponse;
        private System.Windows.Forms.TextBox txtLISA_Reponse;
        private System.Windows.Forms.Label label300;
        private System.Windows.Forms.TextBox txtLISA_Lissage;
        private System.Windows.Forms.Label label298;
        private System.Windows.Forms.TextBox txtLISA_NomEtalon;
        private System.Windows.Forms.Label label296;
        private System.Windows.Forms.TextBox txtOutInfo;
        private System.Windows.Forms.GroupBox groupBox79;
        private System.Windows.Forms.Button btnGenGetFlat3;
        private System.Windows.Forms.Button btnNombreFlat3;
        private System.Windows.Forms.Button btnGoFlat3;
        private System.Windows.Forms.TextBox txtOutFlat3;
        private System.Windows.Forms.TextBox txtNbFlat3;
        private System.Windows.Forms.TextBox txtGenFlat3;
        private System.Windows.Forms.Label label384;
        private System.Windows.Forms.Label label385;
        private System.Windows.Forms.Label label386;
        private System.Windows.Forms.Button btnSelectSpectre;
        private System.Windows.Forms.CheckBox chkGainFlat3;

        /// <summary>
        /// Kept from the constructor and passed unchanged to SelectDataBase when a spectrum is
        /// picked; nothing else in this form reads it.
        /// </summary>
        bool m_flag_data_base;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; the finalizer path
            // (disposing false) skips them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always reached, so the form's own handle and child controls are released whether or
            // not components exists.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssistantLISA2));
            this.btnFermer = new System.Windows.Forms.Button();
            this.groupBox90 = new System.Windows.Forms.GroupBox();
            this.btnSelectSpectre = new System.Windows.Forms.Button();
            this.btn_LISA_Reponse = new System.Windows.Forms.Button();
            this.txtLISA_Reponse = new System.Windows.Forms.TextBox();
            this.label300 = new System.Windows.Forms.Label();
            this.txtLISA_Lissage = new System.Windows.Forms.TextBox();
            this.label298 = new System.Windows.Forms.Label();
            this.txtLISA_NomEtalon = new System.Windows.Forms.TextBox();
            this.label296 = new System.Windows.Forms.Label();
            this.txtOutInfo = new System.Windows.Forms.TextBox();
            this.groupBox79 = new System.Windows.Forms.GroupBox();
            this.chkGainFlat3 = new System.Windows.Forms.CheckBox();
            this.btnGenGetFlat3 = new System.Windows.Forms.Button();
            this.btnNombreFlat3 = new System.Windows.Forms.Button();
            this.btnGoFlat3 = new System.Windows.Forms.Button();
            this.txtOutFlat3 = new System.Windows.Forms.TextBox();
            this.txtNbFlat3 = new System.Windows.Forms.TextBox();
            this.txtGenFlat3 = new System.Windows.Forms.TextBox();
            this.label384 = new System.Windows.Forms.Label();
            this.label385 = new System.Windows.Forms.Label();
            this.label386 = new System.Windows.Forms.Label();
            this.groupBox90.SuspendLayout();
            this.groupBox79.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFermer
            // 
            resources.ApplyResources(this.btnFermer, "btnFermer");
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // groupBox90
            // 
            this.groupBox90.Controls.Add(this.btnSelectSpectre);
            this.groupBox90.Controls.Add(this.btn_LISA_Reponse);
            this.groupBox90.Controls.Add(this.txtLISA_Reponse);
            this.groupBox90.Controls.Add(this.label300);
            this.groupBox90.Controls.Add(this.txtLISA_Lissage);
            this.groupBox90.Controls.Add(this.label298);
            this.groupBox90.Controls.Add(this.txtLISA_NomEtalon);
            this.groupBox90.Controls.Add(this.label296);
            resources.ApplyResources(this.groupBox90, "groupBox90");
            this.groupBox90.Name = "groupBox90";
            this.groupBox90.TabStop = false;
            // 
            // btnSelectSpectre
            // 
            resources.ApplyResources(this.btnSelectSpectre, "btnSelectSpectre");
            this.btnSelectSpectre.Name = "btnSelectSpectre";
            this.btnSelectSpectre.UseVisualStyleBackColor = true;
            this.btnSelectSpectre.Click += new System.EventHandler(this.btnSelectSpectre_Click);
            // 
            // btn_LISA_Reponse
            // 
            resources.ApplyResources(this.btn_LISA_Reponse, "btn_LISA_Reponse");
            this.btn_LISA_Reponse.Name = "btn_LISA_Reponse";
            this.btn_LISA_Reponse.UseVisualStyleBackColor = true;
            this.btn_LISA_Reponse.Click += new System.EventHandler(this.btn_LISA_Reponse_Click);
            // 
            // txtLISA_Reponse
            // 
            this.txtLISA_Reponse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.txtLISA_Reponse, "txtLISA_Reponse");
            this.txtLISA_Reponse.Name = "txtLISA_Reponse";
            // 
            // label300
            // 
            resources.ApplyResources(this.label300, "label300");
            this.label300.Name = "label300";
            // 
            // txtLISA_Lissage
            // 
            this.txtLISA_Lissage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.txtLISA_Lissage, "txtLISA_Lissage");
            this.txtLISA_Lissage.Name = "txtLISA_Lissage";
            // 
            // label298
            // 
            resources.ApplyResources(this.label298, "label298");
            this.label298.Name = "label298";
            // 
            // txtLISA_NomEtalon
            // 
            this.txtLISA_NomEtalon.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtLISA_NomEtalon, "txtLISA_NomEtalon");
            this.txtLISA_NomEtalon.Name = "txtLISA_NomEtalon";
            // 
            // label296
            // 
            resources.ApplyResources(this.label296, "label296");
            this.label296.Name = "label296";
            // 
            // txtOutInfo
            // 
            this.txtOutInfo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtOutInfo, "txtOutInfo");
            this.txtOutInfo.Name = "txtOutInfo";
            this.txtOutInfo.ReadOnly = true;
            // 
            // groupBox79
            // 
            this.groupBox79.Controls.Add(this.chkGainFlat3);
            this.groupBox79.Controls.Add(this.btnGenGetFlat3);
            this.groupBox79.Controls.Add(this.btnNombreFlat3);
            this.groupBox79.Controls.Add(this.btnGoFlat3);
            this.groupBox79.Controls.Add(this.txtOutFlat3);
            this.groupBox79.Controls.Add(this.txtNbFlat3);
            this.groupBox79.Controls.Add(this.txtGenFlat3);
            this.groupBox79.Controls.Add(this.label384);
            this.groupBox79.Controls.Add(this.label385);
            this.groupBox79.Controls.Add(this.label386);
            resources.ApplyResources(this.groupBox79, "groupBox79");
            this.groupBox79.Name = "groupBox79";
            this.groupBox79.TabStop = false;
            // 
            // chkGainFlat3
            // 
            resources.ApplyResources(this.chkGainFlat3, "chkGainFlat3");
            this.chkGainFlat3.Name = "chkGainFlat3";
            this.chkGainFlat3.UseVisualStyleBackColor = true;
            // 
            // btnGenGetFlat3
            // 
            resources.ApplyResources(this.btnGenGetFlat3, "btnGenGetFlat3");
            this.btnGenGetFlat3.Name = "btnGenGetFlat3";
            this.btnGenGetFlat3.UseVisualStyleBackColor = true;
            this.btnGenGetFlat3.Click += new System.EventHandler(this.btnGenGetFlat3_Click);
            // 
            // btnNombreFlat3
            // 
            resources.ApplyResources(this.btnNombreFlat3, "btnNombreFlat3");
            this.btnNombreFlat3.Name = "btnNombreFlat3";
            this.btnNombreFlat3.UseVisualStyleBackColor = true;
            this.btnNombreFlat3.Click += new System.EventHandler(this.btnNombreFlat3_Click);
            // 
            // btnGoFlat3
            // 
            resources.ApplyResources(this.btnGoFlat3, "btnGoFlat3");
            this.btnGoFlat3.Name = "btnGoFlat3";
            this.btnGoFlat3.UseVisualStyleBackColor = true;
            this.btnGoFlat3.Click += new System.EventHandler(this.btnGoFlat3_Click);
            // 
            // txtOutFlat3
            // 
            this.txtOutFlat3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.txtOutFlat3, "txtOutFlat3");
            this.txtOutFlat3.Name = "txtOutFlat3";
            // 
            // txtNbFlat3
            // 
            this.txtNbFlat3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.txtNbFlat3, "txtNbFlat3");
            this.txtNbFlat3.Name = "txtNbFlat3";
            // 
            // txtGenFlat3
            // 
            this.txtGenFlat3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.txtGenFlat3, "txtGenFlat3");
            this.txtGenFlat3.Name = "txtGenFlat3";
            // 
            // label384
            // 
            resources.ApplyResources(this.label384, "label384");
            this.label384.Name = "label384";
            // 
            // label385
            // 
            resources.ApplyResources(this.label385, "label385");
            this.label385.Name = "label385";
            // 
            // label386
            // 
            resources.ApplyResources(this.label386, "label386");
            this.label386.Name = "label386";
            // 
            // AssistantLISA2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.groupBox79);
            this.Controls.Add(this.txtOutInfo);
            this.Controls.Add(this.groupBox90);
            this.Controls.Add(this.btnFermer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssistantLISA2";
            this.ShowInTaskbar = false;
            this.groupBox90.ResumeLayout(false);
            this.groupBox90.PerformLayout();
            this.groupBox79.ResumeLayout(false);
            this.groupBox79.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        //============================================================
        //============================================================
        // constructeur de la classe AssistanceLISA 
        //============================================================
        //============================================================
        public AssistantLISA2(bool flag_data_base)
        {
            // Must run first, because every property and handler below dereferences controls that
            // are created only here.
            InitializeComponent();
            // Stored rather than used now, because it matters only later when the selection dialog
            // is opened.
            m_flag_data_base=flag_data_base;
        }    //--------------------------------------------------------


        //============================================================
        //============================================================
        // retourner l'état du checkbox GAIN
        //============================================================
        //============================================================
        public bool GAIN
        {
            // No copy of the state is stored, so a read always reflects the checkbox as the user
            // last left it, and a write updates the box immediately.
            get { return chkGainFlat3.Checked; }
            set { chkGainFlat3.Checked = value; }
        }
        //--------------------------------------------------------


        //============================================================
        //============================================================
        // retourner le contenu de la zone NOM
        //============================================================
        //============================================================
        public string NOM_ETALON
        {
            get
            {
                // Any exception while reading the box is turned into an empty string, so callers
                // test for "" instead of catching; surrounding blanks are removed, e.g. "  ref1 "
                // gives "ref1".
                try
                {
                    return txtLISA_NomEtalon.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            // The setter stores the value untrimmed; a later get trims it, so setting "abc " then
            // reading returns "abc".
            set { txtLISA_NomEtalon.Text = value; }
        }
        //--------------------------------------------------------


        //============================================================
        //============================================================
        // retourner le contenu de la zone Resultat
        //============================================================
        //============================================================
        public string LISA_REPONSE
        {
            get
            {
                // Same pattern as the reference name: the owner gets a trimmed value, or "" if
                // reading fails.
                try
                {
                    return txtLISA_Reponse.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            // The owner can also write its computed response back into this box, which gets the
            // same trimming on the next read.
            set { txtLISA_Reponse.Text = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // retourner le contenu de la zone lissage
        //============================================================
        //============================================================
        public string LISSAGE
        {
            get
            {
                // The smoothing value is returned as text; converting it to a number is left to
                // the caller, so a non-numeric entry reaches the owner unchanged.
                try
                {
                    return txtLISA_Lissage.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtLISA_Lissage.Text = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // boolean Grisage du bouton go LISA_REPONSE
        //============================================================
        //============================================================
        public bool BTN_LISA_LISA_REPONSE
        {
            // Write-only: the owner can enable or disable the button but cannot read its state
            // back through this form.
            set { btn_LISA_Reponse.Enabled = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // boolean Grisage du bouton go GOFLAT3
        //============================================================
        //============================================================
        public bool BTN_GO_FLAT3
        {
            // Same write-only enable switch for the button that triggers GoFlat3.
            set { btnGoFlat3.Enabled = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // boolean Grisage du bouton Fermer
        //============================================================
        //============================================================
        public bool BTN_FERMER
        {
            // Disabling this removes the form's own way to close, because ControlBox is turned off
            // in InitializeComponent.
            set { btnFermer.Enabled = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // retourner le contenu de la zone Generation
        //============================================================
        //============================================================
        public string GEN_FLAT3
        {
            get
            {
                try
                {
                    // Trimmed text of the generation box, or "" if reading fails; parsing is left
                    // to the caller.
                    return txtGenFlat3.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtGenFlat3.Text = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // retourner le contenu de la zone Nombre
        //============================================================
        //============================================================
        public string NB_FLAT3
        {
            get
            {
                try
                {
                    // Trimmed text of the count box, or "" on failure, following the same rule as
                    // the other text properties.
                    return txtNbFlat3.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtNbFlat3.Text = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // retourner le contenu de la zone Out
        //============================================================
        //============================================================
        public string OUT_FLAT3
        {
            get
            {
                try
                {
                    // Output box read the same way, so the owner can read back what it or the user
                    // placed there.
                    return txtOutFlat3.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtOutFlat3.Text = value; }
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // retourner le contenu de la zone Out
        //============================================================
        //============================================================
        public TextBox BOXOUT
        {
            get
            {
                try
                {
                    // Returns the text box itself rather than its text, letting the owner append
                    // to or clear the read-only info area directly.
                    return txtOutInfo;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            // Assigning replaces only the field this class returns; the control that
            // InitializeComponent placed on the form stays in its Controls collection.
            set { txtOutInfo = value; }
        }
        //--------------------------------------------------------



        //============================================================
        //============================================================
        // fermeture de la forme
        //============================================================
        //============================================================
        private void btnFermer_Click(object sender, EventArgs e)
        {
            // Closing is delegated to the owner instead of calling Close here; the cast assumes
            // Owner was set to a Form1 when the form was shown.
            Form1 f1 = (Form1)this.Owner;

            (f1).Fermer_AssistantLISA2();
        }
        //--------------------------------------------------------


        //============================================================
        //============================================================
        // execution du traitement LISA_Reponse
        //============================================================
        //============================================================
        private void btn_LISA_Reponse_Click(object sender, EventArgs e)
        {
            // Each action button follows the same pattern: the owner does the work and reads its
            // inputs back through the properties above.
            Form1 frm = (Form1)this.Owner;

            // Any input checks and result display happen inside Form1.LISA_Reponse, which reads
            // the name, smoothing and response fields from this form.
            frm.LISA_Reponse();
        }
        //--------------------------------------------------------


        //============================================================
        //============================================================
        // execution du traitement Flat3 : action dans l'assistant
        //============================================================
        //============================================================
        private void btnGoFlat3_Click(object sender, EventArgs e)
        {
            // Same delegation for the main Flat3 action; this handler passes no arguments, so the
            // owner must read GEN_FLAT3, NB_FLAT3 and GAIN itself.
            Form1 frm = (Form1)this.Owner;

            frm.GoFlat3();
        }
        //--------------------------------------------------------


        //============================================================
        //============================================================
        // execution du traitement Flat3Gene : action dans l'assistant
        //============================================================
        //============================================================
        private void btnGenGetFlat3_Click(object sender, EventArgs e)
        {
            // Delegates the generation action to the owner, which can fill the generation box
            // through GEN_FLAT3.
            Form1 frm = (Form1)this.Owner;

            frm.GenGetFlat3();
        }
        //--------------------------------------------------------


        //============================================================
        //============================================================
        // execution du traitement Flat3Nombre : action dans l'assistant
        //============================================================
        //============================================================
        private void btnNombreFlat3_Click(object sender, EventArgs e)
        {
            // Delegates the count action to the owner in the same way as the other Flat3 buttons.
            Form1 frm = (Form1)this.Owner;

            frm.NombreFlat3();
        }
        //--------------------------------------------------------

        //============================================================
        //============================================================
        // execution du traitement selection du spectre 
        //============================================================
        //============================================================
        private void btnSelectSpectre_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the selection window closes, so Nom is read only after the
            // user has finished choosing.
            SelectDataBase boite = new SelectDataBase(m_flag_data_base);
            boite.ShowDialog();
            // An empty name means nothing was chosen, and the reference name currently in the box
            // is left as it is.
            if (boite.Nom != "")
            {
                // The chosen name is stored in lower case, e.g. "Ref_A" becomes "ref_a", and
                // NOM_ETALON returns it in that form.
                txtLISA_NomEtalon.Text = boite.Nom.ToLower(); ;
            }

        }
        //--------------------------------------------------------


    }







}
