namespace dalsavan
{
    partial class AssistantLISA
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
            this.grpNomAuto = new System.Windows.Forms.GroupBox();
            this.lblAutoImage = new System.Windows.Forms.Label();
            this.txtAutoImage = new System.Windows.Forms.TextBox();
            this.lblAutoObjet = new System.Windows.Forms.Label();
            this.txtAutoObjet = new System.Windows.Forms.TextBox();
            this.btnNomAuto = new System.Windows.Forms.Button();
            this.grpMoyenne = new System.Windows.Forms.GroupBox();
            this.lblGenMoyenne = new System.Windows.Forms.Label();
            this.txtGenMoyenne = new System.Windows.Forms.TextBox();
            this.lblNbMoyenne = new System.Windows.Forms.Label();
            this.txtNbMoyenne = new System.Windows.Forms.TextBox();
            this.btnNombreMoyenne = new System.Windows.Forms.Button();
            this.lblOutMoyenne = new System.Windows.Forms.Label();
            this.txtOutMoyenne = new System.Windows.Forms.TextBox();
            this.btnMoyenne = new System.Windows.Forms.Button();
            this.grpEtalonnage = new System.Windows.Forms.GroupBox();
            this.lblNomEtoile = new System.Windows.Forms.Label();
            this.txtNomEtoile = new System.Windows.Forms.TextBox();
            this.lblPosX = new System.Windows.Forms.Label();
            this.txtPosX = new System.Windows.Forms.TextBox();
            this.lblPosY = new System.Windows.Forms.Label();
            this.txtPosY = new System.Windows.Forms.TextBox();
            this.lblRV = new System.Windows.Forms.Label();
            this.txtRV = new System.Windows.Forms.TextBox();
            this.chkUV = new System.Windows.Forms.CheckBox();
            this.lblNeonNom = new System.Windows.Forms.Label();
            this.txtNeonNom = new System.Windows.Forms.TextBox();
            this.btnEtalonnage = new System.Windows.Forms.Button();
            this.txtOutInfo = new System.Windows.Forms.TextBox();
            this.btnFermer = new System.Windows.Forms.Button();
            this.grpNomAuto.SuspendLayout();
            this.grpMoyenne.SuspendLayout();
            this.grpEtalonnage.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpNomAuto
            // 
            this.grpNomAuto.Controls.Add(this.lblAutoImage);
            this.grpNomAuto.Controls.Add(this.txtAutoImage);
            this.grpNomAuto.Controls.Add(this.lblAutoObjet);
            this.grpNomAuto.Controls.Add(this.txtAutoObjet);
            this.grpNomAuto.Controls.Add(this.btnNomAuto);
            this.grpNomAuto.Location = new System.Drawing.Point(12, 8);
            this.grpNomAuto.Name = "grpNomAuto";
            this.grpNomAuto.Size = new System.Drawing.Size(376, 80);
            this.grpNomAuto.TabIndex = 0;
            this.grpNomAuto.TabStop = false;
            this.grpNomAuto.Text = "Nommage automatique";
            // 
            // lblAutoImage
            // 
            this.lblAutoImage.AutoSize = true;
            this.lblAutoImage.Location = new System.Drawing.Point(8, 22);
            this.lblAutoImage.Name = "lblAutoImage";
            this.lblAutoImage.TabIndex = 0;
            this.lblAutoImage.Text = "Nom racine des images :";
            // 
            // txtAutoImage
            // 
            this.txtAutoImage.Location = new System.Drawing.Point(160, 19);
            this.txtAutoImage.Name = "txtAutoImage";
            this.txtAutoImage.Size = new System.Drawing.Size(130, 20);
            this.txtAutoImage.TabIndex = 1;
            // 
            // lblAutoObjet
            // 
            this.lblAutoObjet.AutoSize = true;
            this.lblAutoObjet.Location = new System.Drawing.Point(8, 48);
            this.lblAutoObjet.Name = "lblAutoObjet";
            this.lblAutoObjet.TabIndex = 2;
            this.lblAutoObjet.Text = "Nom de l'objet :";
            // 
            // txtAutoObjet
            // 
            this.txtAutoObjet.Location = new System.Drawing.Point(160, 45);
            this.txtAutoObjet.Name = "txtAutoObjet";
            this.txtAutoObjet.Size = new System.Drawing.Size(130, 20);
            this.txtAutoObjet.TabIndex = 3;
            // 
            // btnNomAuto
            // 
            this.btnNomAuto.Location = new System.Drawing.Point(300, 19);
            this.btnNomAuto.Name = "btnNomAuto";
            this.btnNomAuto.Size = new System.Drawing.Size(66, 46);
            this.btnNomAuto.TabIndex = 4;
            this.btnNomAuto.Text = "Go";
            this.btnNomAuto.UseVisualStyleBackColor = true;
            this.btnNomAuto.Click += new System.EventHandler(this.btnNomAuto_Click);
            // 
            // grpMoyenne
            // 
            this.grpMoyenne.Controls.Add(this.lblGenMoyenne);
            this.grpMoyenne.Controls.Add(this.txtGenMoyenne);
            this.grpMoyenne.Controls.Add(this.lblNbMoyenne);
            this.grpMoyenne.Controls.Add(this.txtNbMoyenne);
            this.grpMoyenne.Controls.Add(this.btnNombreMoyenne);
            this.grpMoyenne.Controls.Add(this.lblOutMoyenne);
            this.grpMoyenne.Controls.Add(this.txtOutMoyenne);
            this.grpMoyenne.Controls.Add(this.btnMoyenne);
            this.grpMoyenne.Location = new System.Drawing.Point(12, 94);
            this.grpMoyenne.Name = "grpMoyenne";
            this.grpMoyenne.Size = new System.Drawing.Size(376, 106);
            this.grpMoyenne.TabIndex = 1;
            this.grpMoyenne.TabStop = false;
            this.grpMoyenne.Text = "Moyenne des images de l'étoile";
            // 
            // lblGenMoyenne
            // 
            this.lblGenMoyenne.AutoSize = true;
            this.lblGenMoyenne.Location = new System.Drawing.Point(8, 22);
            this.lblGenMoyenne.Name = "lblGenMoyenne";
            this.lblGenMoyenne.TabIndex = 0;
            this.lblGenMoyenne.Text = "Nom générique :";
            // 
            // txtGenMoyenne
            // 
            this.txtGenMoyenne.Location = new System.Drawing.Point(160, 19);
            this.txtGenMoyenne.Name = "txtGenMoyenne";
            this.txtGenMoyenne.Size = new System.Drawing.Size(130, 20);
            this.txtGenMoyenne.TabIndex = 1;
            // 
            // lblNbMoyenne
            // 
            this.lblNbMoyenne.AutoSize = true;
            this.lblNbMoyenne.Location = new System.Drawing.Point(8, 48);
            this.lblNbMoyenne.Name = "lblNbMoyenne";
            this.lblNbMoyenne.TabIndex = 2;
            this.lblNbMoyenne.Text = "Nombre d'images :";
            // 
            // txtNbMoyenne
            // 
            this.txtNbMoyenne.Location = new System.Drawing.Point(160, 45);
            this.txtNbMoyenne.Name = "txtNbMoyenne";
            this.txtNbMoyenne.Size = new System.Drawing.Size(60, 20);
            this.txtNbMoyenne.TabIndex = 3;
            // 
            // btnNombreMoyenne
            // 
            this.btnNombreMoyenne.Location = new System.Drawing.Point(226, 44);
            this.btnNombreMoyenne.Name = "btnNombreMoyenne";
            this.btnNombreMoyenne.Size = new System.Drawing.Size(64, 22);
            this.btnNombreMoyenne.TabIndex = 4;
            this.btnNombreMoyenne.Text = "Compter";
            this.btnNombreMoyenne.UseVisualStyleBackColor = true;
            this.btnNombreMoyenne.Click += new System.EventHandler(this.btnNombreMoyenne_Click);
            // 
            // lblOutMoyenne
            // 
            this.lblOutMoyenne.AutoSize = true;
            this.lblOutMoyenne.Location = new System.Drawing.Point(8, 74);
            this.lblOutMoyenne.Name = "lblOutMoyenne";
            this.lblOutMoyenne.TabIndex = 5;
            this.lblOutMoyenne.Text = "Image de sortie :";
            // 
            // txtOutMoyenne
            // 
            this.txtOutMoyenne.Location = new System.Drawing.Point(160, 71);
            this.txtOutMoyenne.Name = "txtOutMoyenne";
            this.txtOutMoyenne.Size = new System.Drawing.Size(130, 20);
            this.txtOutMoyenne.TabIndex = 6;
            // 
            // btnMoyenne
            // 
            this.btnMoyenne.Location = new System.Drawing.Point(300, 19);
            this.btnMoyenne.Name = "btnMoyenne";
            this.btnMoyenne.Size = new System.Drawing.Size(66, 72);
            this.btnMoyenne.TabIndex = 7;
            this.btnMoyenne.Text = "Go";
            this.btnMoyenne.UseVisualStyleBackColor = true;
            this.btnMoyenne.Click += new System.EventHandler(this.btnMoyenne_Click);
            // 
            // grpEtalonnage
            // 
            this.grpEtalonnage.Controls.Add(this.lblNomEtoile);
            this.grpEtalonnage.Controls.Add(this.txtNomEtoile);
            this.grpEtalonnage.Controls.Add(this.lblPosX);
            this.grpEtalonnage.Controls.Add(this.txtPosX);
            this.grpEtalonnage.Controls.Add(this.lblPosY);
            this.grpEtalonnage.Controls.Add(this.txtPosY);
            this.grpEtalonnage.Controls.Add(this.lblRV);
            this.grpEtalonnage.Controls.Add(this.txtRV);
            this.grpEtalonnage.Controls.Add(this.chkUV);
            this.grpEtalonnage.Controls.Add(this.lblNeonNom);
            this.grpEtalonnage.Controls.Add(this.txtNeonNom);
            this.grpEtalonnage.Controls.Add(this.btnEtalonnage);
            this.grpEtalonnage.Location = new System.Drawing.Point(12, 206);
            this.grpEtalonnage.Name = "grpEtalonnage";
            this.grpEtalonnage.Size = new System.Drawing.Size(376, 160);
            this.grpEtalonnage.TabIndex = 2;
            this.grpEtalonnage.TabStop = false;
            this.grpEtalonnage.Text = "Étalonnage spectral";
            // 
            // lblNomEtoile
            // 
            this.lblNomEtoile.AutoSize = true;
            this.lblNomEtoile.Location = new System.Drawing.Point(8, 22);
            this.lblNomEtoile.Name = "lblNomEtoile";
            this.lblNomEtoile.TabIndex = 0;
            this.lblNomEtoile.Text = "Image de l'étoile :";
            // 
            // txtNomEtoile
            // 
            this.txtNomEtoile.Location = new System.Drawing.Point(160, 19);
            this.txtNomEtoile.Name = "txtNomEtoile";
            this.txtNomEtoile.Size = new System.Drawing.Size(130, 20);
            this.txtNomEtoile.TabIndex = 1;
            // 
            // lblPosX
            // 
            this.lblPosX.AutoSize = true;
            this.lblPosX.Location = new System.Drawing.Point(8, 48);
            this.lblPosX.Name = "lblPosX";
            this.lblPosX.TabIndex = 2;
            this.lblPosX.Text = "Position X de H-alpha :";
            // 
            // txtPosX
            // 
            this.txtPosX.Location = new System.Drawing.Point(160, 45);
            this.txtPosX.Name = "txtPosX";
            this.txtPosX.Size = new System.Drawing.Size(60, 20);
            this.txtPosX.TabIndex = 3;
            // 
            // lblPosY
            // 
            this.lblPosY.AutoSize = true;
            this.lblPosY.Location = new System.Drawing.Point(8, 74);
            this.lblPosY.Name = "lblPosY";
            this.lblPosY.TabIndex = 4;
            this.lblPosY.Text = "Position Y du spectre :";
            // 
            // txtPosY
            // 
            this.txtPosY.Location = new System.Drawing.Point(160, 71);
            this.txtPosY.Name = "txtPosY";
            this.txtPosY.Size = new System.Drawing.Size(60, 20);
            this.txtPosY.TabIndex = 5;
            // 
            // lblRV
            // 
            this.lblRV.AutoSize = true;
            this.lblRV.Location = new System.Drawing.Point(8, 100);
            this.lblRV.Name = "lblRV";
            this.lblRV.TabIndex = 6;
            this.lblRV.Text = "Vitesse radiale (km/s) :";
            // 
            // txtRV
            // 
            this.txtRV.Location = new System.Drawing.Point(160, 97);
            this.txtRV.Name = "txtRV";
            this.txtRV.Size = new System.Drawing.Size(60, 20);
            this.txtRV.TabIndex = 7;
            // 
            // chkUV
            // 
            this.chkUV.AutoSize = true;
            this.chkUV.Location = new System.Drawing.Point(228, 99);
            this.chkUV.Name = "chkUV";
            this.chkUV.TabIndex = 8;
            this.chkUV.Text = "Raies UV";
            this.chkUV.UseVisualStyleBackColor = true;
            // 
            // lblNeonNom
            // 
            this.lblNeonNom.AutoSize = true;
            this.lblNeonNom.Location = new System.Drawing.Point(8, 126);
            this.lblNeonNom.Name = "lblNeonNom";
            this.lblNeonNom.TabIndex = 9;
            this.lblNeonNom.Text = "Image néon :";
            // 
            // txtNeonNom
            // 
            this.txtNeonNom.Location = new System.Drawing.Point(160, 123);
            this.txtNeonNom.Name = "txtNeonNom";
            this.txtNeonNom.Size = new System.Drawing.Size(130, 20);
            this.txtNeonNom.TabIndex = 10;
            this.txtNeonNom.ReadOnly = true;
            // 
            // btnEtalonnage
            // 
            this.btnEtalonnage.Location = new System.Drawing.Point(300, 19);
            this.btnEtalonnage.Name = "btnEtalonnage";
            this.btnEtalonnage.Size = new System.Drawing.Size(66, 124);
            this.btnEtalonnage.TabIndex = 11;
            this.btnEtalonnage.Text = "Go";
            this.btnEtalonnage.UseVisualStyleBackColor = true;
            this.btnEtalonnage.Click += new System.EventHandler(this.btnEtalonnage_Click);
            // 
            // txtOutInfo
            // 
            this.txtOutInfo.Location = new System.Drawing.Point(12, 372);
            this.txtOutInfo.Name = "txtOutInfo";
            this.txtOutInfo.Size = new System.Drawing.Size(376, 130);
            this.txtOutInfo.TabIndex = 3;
            this.txtOutInfo.BackColor = System.Drawing.Color.White;
            this.txtOutInfo.Multiline = true;
            this.txtOutInfo.ReadOnly = true;
            this.txtOutInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // btnFermer
            // 
            this.btnFermer.Location = new System.Drawing.Point(300, 510);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(88, 26);
            this.btnFermer.TabIndex = 4;
            this.btnFermer.Text = "Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // AssistantLISA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.txtOutInfo);
            this.Controls.Add(this.grpEtalonnage);
            this.Controls.Add(this.grpMoyenne);
            this.Controls.Add(this.grpNomAuto);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssistantLISA";
            this.ShowInTaskbar = false;
            this.Text = "Assistant LISA";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(400, 546);
            this.grpNomAuto.ResumeLayout(false);
            this.grpNomAuto.PerformLayout();
            this.grpMoyenne.ResumeLayout(false);
            this.grpMoyenne.PerformLayout();
            this.grpEtalonnage.ResumeLayout(false);
            this.grpEtalonnage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpNomAuto;
        private System.Windows.Forms.Label lblAutoImage;
        private System.Windows.Forms.TextBox txtAutoImage;
        private System.Windows.Forms.Label lblAutoObjet;
        private System.Windows.Forms.TextBox txtAutoObjet;
        private System.Windows.Forms.Button btnNomAuto;
        private System.Windows.Forms.GroupBox grpMoyenne;
        private System.Windows.Forms.Label lblGenMoyenne;
        private System.Windows.Forms.TextBox txtGenMoyenne;
        private System.Windows.Forms.Label lblNbMoyenne;
        private System.Windows.Forms.TextBox txtNbMoyenne;
        private System.Windows.Forms.Button btnNombreMoyenne;
        private System.Windows.Forms.Label lblOutMoyenne;
        private System.Windows.Forms.TextBox txtOutMoyenne;
        private System.Windows.Forms.Button btnMoyenne;
        private System.Windows.Forms.GroupBox grpEtalonnage;
        private System.Windows.Forms.Label lblNomEtoile;
        private System.Windows.Forms.TextBox txtNomEtoile;
        private System.Windows.Forms.Label lblPosX;
        private System.Windows.Forms.TextBox txtPosX;
        private System.Windows.Forms.Label lblPosY;
        private System.Windows.Forms.TextBox txtPosY;
        private System.Windows.Forms.Label lblRV;
        private System.Windows.Forms.TextBox txtRV;
        private System.Windows.Forms.CheckBox chkUV;
        private System.Windows.Forms.Label lblNeonNom;
        private System.Windows.Forms.TextBox txtNeonNom;
        private System.Windows.Forms.Button btnEtalonnage;
        private System.Windows.Forms.TextBox txtOutInfo;
        private System.Windows.Forms.Button btnFermer;
    }
}
