namespace dalsavan
{
    partial class Shift
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées(managed) doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioAngstrom = new System.Windows.Forms.RadioButton();
            this.radioKms = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtShift = new System.Windows.Forms.TextBox();
            this.btn_Appliquer = new System.Windows.Forms.Button();
            this.btn_Annuler = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioAngstrom);
            this.groupBox1.Controls.Add(this.radioKms);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Unité";
            // 
            // radioAngstrom
            // 
            this.radioAngstrom.Checked = true;
            this.radioAngstrom.TabStop = true;
            this.radioAngstrom.Location = new System.Drawing.Point(12, 20);
            this.radioAngstrom.Name = "radioAngstrom";
            this.radioAngstrom.Size = new System.Drawing.Size(100, 20);
            this.radioAngstrom.TabIndex = 1;
            this.radioAngstrom.Text = "Angström";
            this.radioAngstrom.UseVisualStyleBackColor = true;
            // 
            // radioKms
            // 
            this.radioKms.Location = new System.Drawing.Point(120, 20);
            this.radioKms.Name = "radioKms";
            this.radioKms.Size = new System.Drawing.Size(100, 20);
            this.radioKms.TabIndex = 2;
            this.radioKms.Text = "km/s";
            this.radioKms.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Décalage :";
            // 
            // txtShift
            // 
            this.txtShift.Location = new System.Drawing.Point(96, 66);
            this.txtShift.Name = "txtShift";
            this.txtShift.Size = new System.Drawing.Size(152, 20);
            this.txtShift.TabIndex = 4;
            this.txtShift.Text = "0";
            this.txtShift.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtShift_KeyPress);
            // 
            // btn_Appliquer
            // 
            this.btn_Appliquer.Location = new System.Drawing.Point(12, 100);
            this.btn_Appliquer.Name = "btn_Appliquer";
            this.btn_Appliquer.Size = new System.Drawing.Size(112, 24);
            this.btn_Appliquer.TabIndex = 5;
            this.btn_Appliquer.Text = "Appliquer";
            this.btn_Appliquer.UseVisualStyleBackColor = true;
            this.btn_Appliquer.Click += new System.EventHandler(this.btn_Appliquer_Click);
            // 
            // btn_Annuler
            // 
            this.btn_Annuler.Location = new System.Drawing.Point(136, 100);
            this.btn_Annuler.Name = "btn_Annuler";
            this.btn_Annuler.Size = new System.Drawing.Size(112, 24);
            this.btn_Annuler.TabIndex = 6;
            this.btn_Annuler.Text = "Annuler";
            this.btn_Annuler.UseVisualStyleBackColor = true;
            this.btn_Annuler.Click += new System.EventHandler(this.btn_Annuler_Click);
            // 
            // Shift
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Annuler);
            this.Controls.Add(this.btn_Appliquer);
            this.Controls.Add(this.txtShift);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "Shift";
            this.Text = "Décalage";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(260, 136);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioAngstrom;
        private System.Windows.Forms.RadioButton radioKms;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtShift;
        private System.Windows.Forms.Button btn_Appliquer;
        private System.Windows.Forms.Button btn_Annuler;
    }
}
