namespace dalsavan
{
    partial class Decouper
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
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtW1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtW2 = new System.Windows.Forms.TextBox();
            this.btnDecouper = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(206, 32);
            this.label3.TabIndex = 0;
            this.label3.Text = "Double-cliquez les deux bornes sur le profil ou tapez-les.";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Lambda 1 (A) :";
            // 
            // txtW1
            // 
            this.txtW1.Location = new System.Drawing.Point(116, 46);
            this.txtW1.Name = "txtW1";
            this.txtW1.Size = new System.Drawing.Size(100, 20);
            this.txtW1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Lambda 2 (A) :";
            // 
            // txtW2
            // 
            this.txtW2.Location = new System.Drawing.Point(116, 72);
            this.txtW2.Name = "txtW2";
            this.txtW2.Size = new System.Drawing.Size(100, 20);
            this.txtW2.TabIndex = 4;
            // 
            // btnDecouper
            // 
            this.btnDecouper.Location = new System.Drawing.Point(12, 104);
            this.btnDecouper.Name = "btnDecouper";
            this.btnDecouper.Size = new System.Drawing.Size(98, 24);
            this.btnDecouper.TabIndex = 5;
            this.btnDecouper.Text = "Découper";
            this.btnDecouper.UseVisualStyleBackColor = true;
            this.btnDecouper.Click += new System.EventHandler(this.btnDecouper_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Location = new System.Drawing.Point(118, 104);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(98, 24);
            this.btnAnnuler.TabIndex = 6;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // Decouper
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnDecouper);
            this.Controls.Add(this.txtW2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtW1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "Decouper";
            this.Text = "Découper";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(228, 140);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtW1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtW2;
        private System.Windows.Forms.Button btnDecouper;
        private System.Windows.Forms.Button btnAnnuler;
    }
}
