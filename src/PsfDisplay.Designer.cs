namespace dalsavan
{
    partial class PsfDisplay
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
            this.lblTitre = new System.Windows.Forms.Label();
            this.picPsf = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lblTitre
            // 
            this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(400, 20);
            this.lblTitre.TabIndex = 0;
            // 
            // picPsf
            // 
            this.picPsf.BackColor = System.Drawing.Color.White;
            this.picPsf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPsf.Location = new System.Drawing.Point(0, 20);
            this.picPsf.Name = "picPsf";
            this.picPsf.Size = new System.Drawing.Size(400, 300);
            this.picPsf.TabIndex = 1;
            this.picPsf.Paint += new System.Windows.Forms.PaintEventHandler(this.picPsf_Paint);
            this.picPsf.Resize += new System.EventHandler(this.picPsf_Resize);
            // 
            // PsfDisplay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Controls.Add(this.picPsf);
            this.Controls.Add(this.lblTitre);
            this.Name = "PsfDisplay";
            this.Text = "PSF";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.PictureBox picPsf;
    }
}
