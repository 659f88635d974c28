namespace dalsavan
{
    partial class FiltrageGauss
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiltrageGauss));
            this.txt_GaussValue = new System.Windows.Forms.TextBox();
            this.track_Gauss = new System.Windows.Forms.TrackBar();
            this.btn_Fermer_Filtrage = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.track_Gauss)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_GaussValue
            // 
            resources.ApplyResources(this.txt_GaussValue, "txt_GaussValue");
            this.txt_GaussValue.Name = "txt_GaussValue";
            this.txt_GaussValue.ReadOnly = true;
            // 
            // track_Gauss
            // 
            resources.ApplyResources(this.track_Gauss, "track_Gauss");
            this.track_Gauss.Maximum = 200;
            this.track_Gauss.Name = "track_Gauss";
            this.track_Gauss.Scroll += new System.EventHandler(this.track_Gauss_Scroll);
            this.track_Gauss.MouseUp += new System.Windows.Forms.MouseEventHandler(this.track_Gauss_MouseUp);
            // 
            // btn_Fermer_Filtrage
            // 
            resources.ApplyResources(this.btn_Fermer_Filtrage, "btn_Fermer_Filtrage");
            this.btn_Fermer_Filtrage.Name = "btn_Fermer_Filtrage";
            this.btn_Fermer_Filtrage.UseVisualStyleBackColor = true;
            this.btn_Fermer_Filtrage.Click += new System.EventHandler(this.btn_Fermer_Filtrage_Click);
            // 
            // FiltrageGauss
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btn_Fermer_Filtrage);
            this.Controls.Add(this.txt_GaussValue);
            this.Controls.Add(this.track_Gauss);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FiltrageGauss";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.track_Gauss)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txt_GaussValue;
        private System.Windows.Forms.TrackBar track_Gauss;
        private System.Windows.Forms.Button btn_Fermer_Filtrage;
    }
}
