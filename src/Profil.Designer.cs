namespace dalsavan
{
    partial class Profil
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
            this.picProfil = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picProfil
            // 
            this.picProfil.BackColor = System.Drawing.Color.White;
            this.picProfil.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picProfil.Location = new System.Drawing.Point(0, 0);
            this.picProfil.Name = "picProfil";
            this.picProfil.Size = new System.Drawing.Size(600, 300);
            this.picProfil.TabIndex = 0;
            this.picProfil.Paint += new System.Windows.Forms.PaintEventHandler(this.picProfil_Paint);
            this.picProfil.Resize += new System.EventHandler(this.picProfil_Resize);
            // 
            // Profil
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.picProfil);
            this.Name = "Profil";
            this.Text = "Profil";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picProfil;
    }
}
