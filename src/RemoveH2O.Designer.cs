namespace dalsavan
{
    partial class RemoveH2O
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
            this.lblFwhm = new System.Windows.Forms.Label();
            this.txtFwhm = new System.Windows.Forms.TextBox();
            this.lblFwhmMax = new System.Windows.Forms.Label();
            this.txtFwhmMax = new System.Windows.Forms.TextBox();
            this.trackFwhm = new System.Windows.Forms.TrackBar();
            this.lblIntensite = new System.Windows.Forms.Label();
            this.txtIntensite = new System.Windows.Forms.TextBox();
            this.lblIntensiteMax = new System.Windows.Forms.Label();
            this.txtIntensiteMax = new System.Windows.Forms.TextBox();
            this.trackIntensite = new System.Windows.Forms.TrackBar();
            this.lblDecalage = new System.Windows.Forms.Label();
            this.txtDecalage = new System.Windows.Forms.TextBox();
            this.lblDecalageMax = new System.Windows.Forms.Label();
            this.txtDecalageMax = new System.Windows.Forms.TextBox();
            this.trackDecalage = new System.Windows.Forms.TrackBar();
            this.chkNa = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackFwhm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackIntensite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackDecalage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFwhm
            // 
            this.lblFwhm.Location = new System.Drawing.Point(12, 11);
            this.lblFwhm.Name = "lblFwhm";
            this.lblFwhm.Size = new System.Drawing.Size(110, 16);
            this.lblFwhm.TabIndex = 0;
            this.lblFwhm.Text = "Largeur (pixels) :";
            // 
            // txtFwhm
            // 
            this.txtFwhm.ReadOnly = true;
            this.txtFwhm.Location = new System.Drawing.Point(124, 8);
            this.txtFwhm.Name = "txtFwhm";
            this.txtFwhm.Size = new System.Drawing.Size(70, 20);
            this.txtFwhm.TabIndex = 1;
            this.txtFwhm.Text = "0";
            // 
            // lblFwhmMax
            // 
            this.lblFwhmMax.Location = new System.Drawing.Point(200, 11);
            this.lblFwhmMax.Name = "lblFwhmMax";
            this.lblFwhmMax.Size = new System.Drawing.Size(36, 16);
            this.lblFwhmMax.TabIndex = 2;
            this.lblFwhmMax.Text = "max :";
            // 
            // txtFwhmMax
            // 
            this.txtFwhmMax.Location = new System.Drawing.Point(238, 8);
            this.txtFwhmMax.Name = "txtFwhmMax";
            this.txtFwhmMax.Size = new System.Drawing.Size(60, 20);
            this.txtFwhmMax.TabIndex = 3;
            this.txtFwhmMax.TextChanged += new System.EventHandler(this.txtFwhmMax_TextChanged);
            // 
            // trackFwhm
            // 
            this.trackFwhm.Maximum = 1000;
            this.trackFwhm.Minimum = 0;
            this.trackFwhm.TickFrequency = 100;
            this.trackFwhm.Location = new System.Drawing.Point(12, 32);
            this.trackFwhm.Name = "trackFwhm";
            this.trackFwhm.Size = new System.Drawing.Size(286, 45);
            this.trackFwhm.TabIndex = 4;
            this.trackFwhm.Scroll += new System.EventHandler(this.track_Scroll);
            this.trackFwhm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.track_MouseUp);
            // 
            // lblIntensite
            // 
            this.lblIntensite.Location = new System.Drawing.Point(12, 85);
            this.lblIntensite.Name = "lblIntensite";
            this.lblIntensite.Size = new System.Drawing.Size(110, 16);
            this.lblIntensite.TabIndex = 5;
            this.lblIntensite.Text = "Intensité :";
            // 
            // txtIntensite
            // 
            this.txtIntensite.ReadOnly = true;
            this.txtIntensite.Location = new System.Drawing.Point(124, 82);
            this.txtIntensite.Name = "txtIntensite";
            this.txtIntensite.Size = new System.Drawing.Size(70, 20);
            this.txtIntensite.TabIndex = 6;
            this.txtIntensite.Text = "0";
            // 
            // lblIntensiteMax
            // 
            this.lblIntensiteMax.Location = new System.Drawing.Point(200, 85);
            this.lblIntensiteMax.Name = "lblIntensiteMax";
            this.lblIntensiteMax.Size = new System.Drawing.Size(36, 16);
            this.lblIntensiteMax.TabIndex = 7;
            this.lblIntensiteMax.Text = "max :";
            // 
            // txtIntensiteMax
            // 
            this.txtIntensiteMax.Location = new System.Drawing.Point(238, 82);
            this.txtIntensiteMax.Name = "txtIntensiteMax";
            this.txtIntensiteMax.Size = new System.Drawing.Size(60, 20);
            this.txtIntensiteMax.TabIndex = 8;
            this.txtIntensiteMax.TextChanged += new System.EventHandler(this.txtIntensiteMax_TextChanged);
            // 
            // trackIntensite
            // 
            this.trackIntensite.Maximum = 1000;
            this.trackIntensite.Minimum = 0;
            this.trackIntensite.TickFrequency = 100;
            this.trackIntensite.Location = new System.Drawing.Point(12, 106);
            this.trackIntensite.Name = "trackIntensite";
            this.trackIntensite.Size = new System.Drawing.Size(286, 45);
            this.trackIntensite.TabIndex = 9;
            this.trackIntensite.Scroll += new System.EventHandler(this.track_Scroll);
            this.trackIntensite.MouseUp += new System.Windows.Forms.MouseEventHandler(this.track_MouseUp);
            // 
            // lblDecalage
            // 
            this.lblDecalage.Location = new System.Drawing.Point(12, 159);
            this.lblDecalage.Name = "lblDecalage";
            this.lblDecalage.Size = new System.Drawing.Size(110, 16);
            this.lblDecalage.TabIndex = 10;
            this.lblDecalage.Text = "Décalage (A) :";
            // 
            // txtDecalage
            // 
            this.txtDecalage.ReadOnly = true;
            this.txtDecalage.Location = new System.Drawing.Point(124, 156);
            this.txtDecalage.Name = "txtDecalage";
            this.txtDecalage.Size = new System.Drawing.Size(70, 20);
            this.txtDecalage.TabIndex = 11;
            this.txtDecalage.Text = "0";
            // 
            // lblDecalageMax
            // 
            this.lblDecalageMax.Location = new System.Drawing.Point(200, 159);
            this.lblDecalageMax.Name = "lblDecalageMax";
            this.lblDecalageMax.Size = new System.Drawing.Size(36, 16);
            this.lblDecalageMax.TabIndex = 12;
            this.lblDecalageMax.Text = "max :";
            // 
            // txtDecalageMax
            // 
            this.txtDecalageMax.Location = new System.Drawing.Point(238, 156);
            this.txtDecalageMax.Name = "txtDecalageMax";
            this.txtDecalageMax.Size = new System.Drawing.Size(60, 20);
            this.txtDecalageMax.TabIndex = 13;
            this.txtDecalageMax.TextChanged += new System.EventHandler(this.txtDecalageMax_TextChanged);
            // 
            // trackDecalage
            // 
            this.trackDecalage.Maximum = 1000;
            this.trackDecalage.Minimum = -1000;
            this.trackDecalage.TickFrequency = 100;
            this.trackDecalage.Location = new System.Drawing.Point(12, 180);
            this.trackDecalage.Name = "trackDecalage";
            this.trackDecalage.Size = new System.Drawing.Size(286, 45);
            this.trackDecalage.TabIndex = 14;
            this.trackDecalage.Scroll += new System.EventHandler(this.track_Scroll);
            this.trackDecalage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.track_MouseUp);
            // 
            // chkNa
            // 
            this.chkNa.Location = new System.Drawing.Point(12, 230);
            this.chkNa.Name = "chkNa";
            this.chkNa.Size = new System.Drawing.Size(200, 20);
            this.chkNa.TabIndex = 15;
            this.chkNa.Text = "Raies du sodium (Na)";
            this.chkNa.UseVisualStyleBackColor = true;
            this.chkNa.CheckedChanged += new System.EventHandler(this.chkNa_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(136, 24);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Location = new System.Drawing.Point(162, 260);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(136, 24);
            this.btnAnnuler.TabIndex = 17;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // RemoveH2O
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkNa);
            this.Controls.Add(this.trackDecalage);
            this.Controls.Add(this.txtDecalageMax);
            this.Controls.Add(this.lblDecalageMax);
            this.Controls.Add(this.txtDecalage);
            this.Controls.Add(this.lblDecalage);
            this.Controls.Add(this.trackIntensite);
            this.Controls.Add(this.txtIntensiteMax);
            this.Controls.Add(this.lblIntensiteMax);
            this.Controls.Add(this.txtIntensite);
            this.Controls.Add(this.lblIntensite);
            this.Controls.Add(this.trackFwhm);
            this.Controls.Add(this.txtFwhmMax);
            this.Controls.Add(this.lblFwhmMax);
            this.Controls.Add(this.txtFwhm);
            this.Controls.Add(this.lblFwhm);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "RemoveH2O";
            this.Text = "Raies telluriques H2O";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(310, 296);
            ((System.ComponentModel.ISupportInitialize)(this.trackFwhm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackIntensite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackDecalage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFwhm;
        private System.Windows.Forms.TextBox txtFwhm;
        private System.Windows.Forms.Label lblFwhmMax;
        private System.Windows.Forms.TextBox txtFwhmMax;
        private System.Windows.Forms.TrackBar trackFwhm;
        private System.Windows.Forms.Label lblIntensite;
        private System.Windows.Forms.TextBox txtIntensite;
        private System.Windows.Forms.Label lblIntensiteMax;
        private System.Windows.Forms.TextBox txtIntensiteMax;
        private System.Windows.Forms.TrackBar trackIntensite;
        private System.Windows.Forms.Label lblDecalage;
        private System.Windows.Forms.TextBox txtDecalage;
        private System.Windows.Forms.Label lblDecalageMax;
        private System.Windows.Forms.TextBox txtDecalageMax;
        private System.Windows.Forms.TrackBar trackDecalage;
        private System.Windows.Forms.CheckBox chkNa;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
    }
}
