namespace dalsavan
{
	partial class Binning
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Binning));
            this.btn_Fermer = new System.Windows.Forms.Button();
            this.radio_bin4 = new System.Windows.Forms.RadioButton();
            this.radio_bin3 = new System.Windows.Forms.RadioButton();
            this.radio_bin2 = new System.Windows.Forms.RadioButton();
            this.radio_bin1 = new System.Windows.Forms.RadioButton();
            this.chkSky = new System.Windows.Forms.CheckBox();
            this.txtBinHauteur = new System.Windows.Forms.TextBox();
            this.label249 = new System.Windows.Forms.Label();
            this.txtBinY1 = new System.Windows.Forms.TextBox();
            this.label248 = new System.Windows.Forms.Label();
            this.label247 = new System.Windows.Forms.Label();
            this.txtBinY2 = new System.Windows.Forms.TextBox();
            this.txtBinY3 = new System.Windows.Forms.TextBox();
            this.label246 = new System.Windows.Forms.Label();
            this.txtBinY4 = new System.Windows.Forms.TextBox();
            this.chkBinFlag = new System.Windows.Forms.CheckBox();
            this.label245 = new System.Windows.Forms.Label();
            this.label244 = new System.Windows.Forms.Label();
            this.label243 = new System.Windows.Forms.Label();
            this.label242 = new System.Windows.Forms.Label();
            this.label241 = new System.Windows.Forms.Label();
            this.chkBinZone = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btn_Fermer
            // 
            resources.ApplyResources(this.btn_Fermer, "btn_Fermer");
            this.btn_Fermer.Name = "btn_Fermer";
            this.btn_Fermer.UseVisualStyleBackColor = true;
            this.btn_Fermer.Click += new System.EventHandler(this.btn_Fermer_Click);
            // 
            // radio_bin4
            // 
            resources.ApplyResources(this.radio_bin4, "radio_bin4");
            this.radio_bin4.Name = "radio_bin4";
            this.radio_bin4.TabStop = true;
            this.radio_bin4.UseVisualStyleBackColor = true;
            this.radio_bin4.CheckedChanged += new System.EventHandler(this.radio_bin4_CheckedChanged);
            // 
            // radio_bin3
            // 
            resources.ApplyResources(this.radio_bin3, "radio_bin3");
            this.radio_bin3.Name = "radio_bin3";
            this.radio_bin3.TabStop = true;
            this.radio_bin3.UseVisualStyleBackColor = true;
            this.radio_bin3.CheckedChanged += new System.EventHandler(this.radio_bin3_CheckedChanged);
            // 
            // radio_bin2
            // 
            resources.ApplyResources(this.radio_bin2, "radio_bin2");
            this.radio_bin2.Name = "radio_bin2";
            this.radio_bin2.TabStop = true;
            this.radio_bin2.UseVisualStyleBackColor = true;
            this.radio_bin2.CheckedChanged += new System.EventHandler(this.radio_bin2_CheckedChanged);
            // 
            // radio_bin1
            // 
            resources.ApplyResources(this.radio_bin1, "radio_bin1");
            this.radio_bin1.Name = "radio_bin1";
            this.radio_bin1.TabStop = true;
            this.radio_bin1.UseVisualStyleBackColor = true;
            this.radio_bin1.CheckedChanged += new System.EventHandler(this.radio_bin1_CheckedChanged);
            // 
            // chkSky
            // 
            resources.ApplyResources(this.chkSky, "chkSky");
            this.chkSky.Name = "chkSky";
            this.chkSky.UseVisualStyleBackColor = true;
            this.chkSky.CheckedChanged += new System.EventHandler(this.chkSky_CheckedChanged);
            // 
            // txtBinHauteur
            // 
            this.txtBinHauteur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.txtBinHauteur, "txtBinHauteur");
            this.txtBinHauteur.Name = "txtBinHauteur";
            this.txtBinHauteur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBinHauteur_KeyUp);
            // 
            // label249
            // 
            resources.ApplyResources(this.label249, "label249");
            this.label249.Name = "label249";
            // 
            // txtBinY1
            // 
            this.txtBinY1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.txtBinY1, "txtBinY1");
            this.txtBinY1.Name = "txtBinY1";
            this.txtBinY1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBinY1_KeyUp);
            // 
            // label248
            // 
            resources.ApplyResources(this.label248, "label248");
            this.label248.Name = "label248";
            // 
            // label247
            // 
            resources.ApplyResources(this.label247, "label247");
            this.label247.Name = "label247";
            // 
            // txtBinY2
            // 
            this.txtBinY2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.txtBinY2, "txtBinY2");
            this.txtBinY2.Name = "txtBinY2";
            this.txtBinY2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBinY2_KeyUp);
            // 
            // txtBinY3
            // 
            this.txtBinY3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.txtBinY3, "txtBinY3");
            this.txtBinY3.Name = "txtBinY3";
            this.txtBinY3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBinY3_KeyUp);
            // 
            // label246
            // 
            resources.ApplyResources(this.label246, "label246");
            this.label246.Name = "label246";
            // 
            // txtBinY4
            // 
            this.txtBinY4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.txtBinY4, "txtBinY4");
            this.txtBinY4.Name = "txtBinY4";
            this.txtBinY4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBinY4_KeyUp);
            // 
            // chkBinFlag
            // 
            resources.ApplyResources(this.chkBinFlag, "chkBinFlag");
            this.chkBinFlag.Name = "chkBinFlag";
            this.chkBinFlag.UseVisualStyleBackColor = true;
            this.chkBinFlag.CheckedChanged += new System.EventHandler(this.chkBinFlag_CheckedChanged);
            // 
            // label245
            // 
            resources.ApplyResources(this.label245, "label245");
            this.label245.Name = "label245";
            // 
            // label244
            // 
            resources.ApplyResources(this.label244, "label244");
            this.label244.Name = "label244";
            // 
            // label243
            // 
            resources.ApplyResources(this.label243, "label243");
            this.label243.Name = "label243";
            // 
            // label242
            // 
            resources.ApplyResources(this.label242, "label242");
            this.label242.Name = "label242";
            // 
            // label241
            // 
            resources.ApplyResources(this.label241, "label241");
            this.label241.Name = "label241";
            // 
            // chkBinZone
            // 
            resources.ApplyResources(this.chkBinZone, "chkBinZone");
            this.chkBinZone.Name = "chkBinZone";
            this.chkBinZone.UseVisualStyleBackColor = true;
            this.chkBinZone.CheckedChanged += new System.EventHandler(this.chkBinZone_CheckedChanged);
            // 
            // Binning
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.chkBinZone);
            this.Controls.Add(this.radio_bin4);
            this.Controls.Add(this.radio_bin3);
            this.Controls.Add(this.radio_bin2);
            this.Controls.Add(this.radio_bin1);
            this.Controls.Add(this.chkSky);
            this.Controls.Add(this.txtBinHauteur);
            this.Controls.Add(this.label249);
            this.Controls.Add(this.txtBinY1);
            this.Controls.Add(this.label248);
            this.Controls.Add(this.label247);
            this.Controls.Add(this.txtBinY2);
            this.Controls.Add(this.txtBinY3);
            this.Controls.Add(this.label246);
            this.Controls.Add(this.txtBinY4);
            this.Controls.Add(this.chkBinFlag);
            this.Controls.Add(this.label245);
            this.Controls.Add(this.label244);
            this.Controls.Add(this.label243);
            this.Controls.Add(this.label242);
            this.Controls.Add(this.label241);
            this.Controls.Add(this.btn_Fermer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Binning";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        private System.Windows.Forms.Button btn_Fermer;
        private System.Windows.Forms.RadioButton radio_bin4;
        private System.Windows.Forms.RadioButton radio_bin3;
        private System.Windows.Forms.RadioButton radio_bin2;
        private System.Windows.Forms.RadioButton radio_bin1;
        private System.Windows.Forms.CheckBox chkSky;
        private System.Windows.Forms.TextBox txtBinHauteur;
        private System.Windows.Forms.Label label249;
        private System.Windows.Forms.TextBox txtBinY1;
        private System.Windows.Forms.Label label248;
        private System.Windows.Forms.Label label247;
        private System.Windows.Forms.TextBox txtBinY2;
        private System.Windows.Forms.TextBox txtBinY3;
        private System.Windows.Forms.Label label246;
        private System.Windows.Forms.TextBox txtBinY4;
        private System.Windows.Forms.CheckBox chkBinFlag;
        private System.Windows.Forms.Label label245;
        private System.Windows.Forms.Label label244;
        private System.Windows.Forms.Label label243;
        private System.Windows.Forms.Label label242;
        private System.Windows.Forms.Label label241;
        private System.Windows.Forms.CheckBox chkBinZone;
	}
}
