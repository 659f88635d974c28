namespace dalsavan
{
    partial class SaveProfil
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
            this.lblChemin = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.btnNomStandard = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioFITS = new System.Windows.Forms.RadioButton();
            this.radioDAT = new System.Windows.Forms.RadioButton();
            this.chkFileExist = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblChemin
            // 
            this.lblChemin.Location = new System.Drawing.Point(12, 8);
            this.lblChemin.Name = "lblChemin";
            this.lblChemin.Size = new System.Drawing.Size(296, 16);
            this.lblChemin.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Nom :";
            // 
            // txtNom
            // 
            this.txtNom.Location = new System.Drawing.Point(64, 32);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(244, 20);
            this.txtNom.TabIndex = 2;
            // 
            // btnNomStandard
            // 
            this.btnNomStandard.Location = new System.Drawing.Point(12, 58);
            this.btnNomStandard.Name = "btnNomStandard";
            this.btnNomStandard.Size = new System.Drawing.Size(296, 24);
            this.btnNomStandard.TabIndex = 3;
            this.btnNomStandard.Text = "Nom standard";
            this.btnNomStandard.UseVisualStyleBackColor = true;
            this.btnNomStandard.Click += new System.EventHandler(this.btnNomStandard_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioFITS);
            this.groupBox1.Controls.Add(this.radioDAT);
            this.groupBox1.Location = new System.Drawing.Point(12, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(296, 48);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.Text = "Format";
            // 
            // radioFITS
            // 
            this.radioFITS.Checked = true;
            this.radioFITS.TabStop = true;
            this.radioFITS.Location = new System.Drawing.Point(10, 20);
            this.radioFITS.Name = "radioFITS";
            this.radioFITS.Size = new System.Drawing.Size(130, 20);
            this.radioFITS.TabIndex = 5;
            this.radioFITS.Text = "FITS (BeSS)";
            this.radioFITS.UseVisualStyleBackColor = true;
            // 
            // radioDAT
            // 
            this.radioDAT.Location = new System.Drawing.Point(146, 20);
            this.radioDAT.Name = "radioDAT";
            this.radioDAT.Size = new System.Drawing.Size(140, 20);
            this.radioDAT.TabIndex = 6;
            this.radioDAT.Text = "DAT (texte)";
            this.radioDAT.UseVisualStyleBackColor = true;
            // 
            // chkFileExist
            // 
            this.chkFileExist.Location = new System.Drawing.Point(12, 142);
            this.chkFileExist.Name = "chkFileExist";
            this.chkFileExist.Size = new System.Drawing.Size(296, 20);
            this.chkFileExist.TabIndex = 7;
            this.chkFileExist.Text = "Demander avant de remplacer un fichier";
            this.chkFileExist.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(12, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(140, 24);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(168, 170);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(140, 24);
            this.btnAnnuler.TabIndex = 9;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // SaveProfil
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkFileExist);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnNomStandard);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblChemin);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "SaveProfil";
            this.Text = "Sauvegarder le profil";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(320, 206);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblChemin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.Button btnNomStandard;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioFITS;
        private System.Windows.Forms.RadioButton radioDAT;
        private System.Windows.Forms.CheckBox chkFileExist;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
    }
}
