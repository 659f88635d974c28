namespace dalsavan
{
    partial class MakeReponse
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

#region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeReponse));
            this.lblMode = new System.Windows.Forms.Label();
            this.textVitesse = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBorneInf = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBorneSup = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectSpectre = new System.Windows.Forms.Button();
            this.btn_Comparaison = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSpectreReference = new System.Windows.Forms.TextBox();
            this.textFiltre = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMode
            // 
            resources.ApplyResources(this.lblMode, "lblMode");
            this.lblMode.Name = "lblMode";
            // 
            // textVitesse
            // 
            resources.ApplyResources(this.textVitesse, "textVitesse");
            this.textVitesse.Name = "textVitesse";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBorneInf
            // 
            resources.ApplyResources(this.textBorneInf, "textBorneInf");
            this.textBorneInf.Name = "textBorneInf";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBorneSup
            // 
            resources.ApplyResources(this.textBorneSup, "textBorneSup");
            this.textBorneSup.Name = "textBorneSup";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnSelectSpectre
            // 
            resources.ApplyResources(this.btnSelectSpectre, "btnSelectSpectre");
            this.btnSelectSpectre.Name = "btnSelectSpectre";
            this.btnSelectSpectre.UseVisualStyleBackColor = true;
            this.btnSelectSpectre.Click += new System.EventHandler(this.btnSelectSpectre_Click);
            // 
            // btn_Comparaison
            // 
            resources.ApplyResources(this.btn_Comparaison, "btn_Comparaison");
            this.btn_Comparaison.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Comparaison.Name = "btn_Comparaison";
            this.btn_Comparaison.UseVisualStyleBackColor = true;
            this.btn_Comparaison.Click += new System.EventHandler(this.btn_Comparaison_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtSpectreReference
            // 
            resources.ApplyResources(this.txtSpectreReference, "txtSpectreReference");
            this.txtSpectreReference.Name = "txtSpectreReference";
            this.txtSpectreReference.ReadOnly = true;
            // 
            // textFiltre
            // 
            resources.ApplyResources(this.textFiltre, "textFiltre");
            this.textFiltre.Name = "textFiltre";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // MakeReponse
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.textFiltre);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSpectreReference);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Comparaison);
            this.Controls.Add(this.btnSelectSpectre);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.textVitesse);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBorneInf);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBorneSup);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MakeReponse";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MakeReponse_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

#endregion

        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.TextBox textVitesse;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBorneInf;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBorneSup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectSpectre;
        private System.Windows.Forms.Button btn_Comparaison;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSpectreReference;
        private System.Windows.Forms.TextBox textFiltre;
        private System.Windows.Forms.Label label4;
    }
}
