namespace dalsavan
{
    partial class Arithmetique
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
            this.radioAjouter = new System.Windows.Forms.RadioButton();
            this.radioMultiplier = new System.Windows.Forms.RadioButton();
            this.radioEcreter = new System.Windows.Forms.RadioButton();
            this.radioDiviser = new System.Windows.Forms.RadioButton();
            this.radioPuissance = new System.Windows.Forms.RadioButton();
            this.radioNormaliser = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtValeur = new System.Windows.Forms.TextBox();
            this.btnAppliquer = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtNomAdd = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtNomSoust = new System.Windows.Forms.TextBox();
            this.btnSoust = new System.Windows.Forms.Button();
            this.txtNomDiv = new System.Windows.Forms.TextBox();
            this.btnDiv = new System.Windows.Forms.Button();
            this.txtNomMult = new System.Windows.Forms.TextBox();
            this.btnMult = new System.Windows.Forms.Button();
            this.btnFermer = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioAjouter);
            this.groupBox1.Controls.Add(this.radioMultiplier);
            this.groupBox1.Controls.Add(this.radioEcreter);
            this.groupBox1.Controls.Add(this.radioDiviser);
            this.groupBox1.Controls.Add(this.radioPuissance);
            this.groupBox1.Controls.Add(this.radioNormaliser);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtValeur);
            this.groupBox1.Controls.Add(this.btnAppliquer);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Opération avec une constante";
            // 
            // radioAjouter
            // 
            this.radioAjouter.Checked = true;
            this.radioAjouter.TabStop = true;
            this.radioAjouter.Location = new System.Drawing.Point(12, 20);
            this.radioAjouter.Name = "radioAjouter";
            this.radioAjouter.Size = new System.Drawing.Size(146, 20);
            this.radioAjouter.TabIndex = 1;
            this.radioAjouter.Text = "Ajouter";
            this.radioAjouter.UseVisualStyleBackColor = true;
            // 
            // radioMultiplier
            // 
            this.radioMultiplier.Location = new System.Drawing.Point(162, 20);
            this.radioMultiplier.Name = "radioMultiplier";
            this.radioMultiplier.Size = new System.Drawing.Size(146, 20);
            this.radioMultiplier.TabIndex = 2;
            this.radioMultiplier.Text = "Multiplier";
            this.radioMultiplier.UseVisualStyleBackColor = true;
            // 
            // radioEcreter
            // 
            this.radioEcreter.Location = new System.Drawing.Point(12, 44);
            this.radioEcreter.Name = "radioEcreter";
            this.radioEcreter.Size = new System.Drawing.Size(146, 20);
            this.radioEcreter.TabIndex = 3;
            this.radioEcreter.Text = "Ecrêter";
            this.radioEcreter.UseVisualStyleBackColor = true;
            // 
            // radioDiviser
            // 
            this.radioDiviser.Location = new System.Drawing.Point(162, 44);
            this.radioDiviser.Name = "radioDiviser";
            this.radioDiviser.Size = new System.Drawing.Size(146, 20);
            this.radioDiviser.TabIndex = 4;
            this.radioDiviser.Text = "Diviser";
            this.radioDiviser.UseVisualStyleBackColor = true;
            // 
            // radioPuissance
            // 
            this.radioPuissance.Location = new System.Drawing.Point(12, 68);
            this.radioPuissance.Name = "radioPuissance";
            this.radioPuissance.Size = new System.Drawing.Size(146, 20);
            this.radioPuissance.TabIndex = 5;
            this.radioPuissance.Text = "Puissance";
            this.radioPuissance.UseVisualStyleBackColor = true;
            // 
            // radioNormaliser
            // 
            this.radioNormaliser.Location = new System.Drawing.Point(162, 68);
            this.radioNormaliser.Name = "radioNormaliser";
            this.radioNormaliser.Size = new System.Drawing.Size(146, 20);
            this.radioNormaliser.TabIndex = 6;
            this.radioNormaliser.Text = "Normaliser au max";
            this.radioNormaliser.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "Valeur :";
            // 
            // txtValeur
            // 
            this.txtValeur.Location = new System.Drawing.Point(76, 94);
            this.txtValeur.Name = "txtValeur";
            this.txtValeur.Size = new System.Drawing.Size(100, 20);
            this.txtValeur.TabIndex = 8;
            this.txtValeur.Text = "1";
            // 
            // btnAppliquer
            // 
            this.btnAppliquer.Location = new System.Drawing.Point(12, 120);
            this.btnAppliquer.Name = "btnAppliquer";
            this.btnAppliquer.Size = new System.Drawing.Size(292, 24);
            this.btnAppliquer.TabIndex = 9;
            this.btnAppliquer.Text = "Appliquer";
            this.btnAppliquer.UseVisualStyleBackColor = true;
            this.btnAppliquer.Click += new System.EventHandler(this.btnAppliquer_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtNomAdd);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.txtNomSoust);
            this.groupBox2.Controls.Add(this.btnSoust);
            this.groupBox2.Controls.Add(this.txtNomDiv);
            this.groupBox2.Controls.Add(this.btnDiv);
            this.groupBox2.Controls.Add(this.txtNomMult);
            this.groupBox2.Controls.Add(this.btnMult);
            this.groupBox2.Location = new System.Drawing.Point(12, 164);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 130);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.Text = "Opération avec un spectre (nom sans extension)";
            // 
            // txtNomAdd
            // 
            this.txtNomAdd.Location = new System.Drawing.Point(12, 22);
            this.txtNomAdd.Name = "txtNomAdd";
            this.txtNomAdd.Size = new System.Drawing.Size(246, 20);
            this.txtNomAdd.TabIndex = 11;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(264, 20);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 24);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.Text = "+";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtNomSoust
            // 
            this.txtNomSoust.Location = new System.Drawing.Point(12, 48);
            this.txtNomSoust.Name = "txtNomSoust";
            this.txtNomSoust.Size = new System.Drawing.Size(246, 20);
            this.txtNomSoust.TabIndex = 13;
            // 
            // btnSoust
            // 
            this.btnSoust.Location = new System.Drawing.Point(264, 46);
            this.btnSoust.Name = "btnSoust";
            this.btnSoust.Size = new System.Drawing.Size(40, 24);
            this.btnSoust.TabIndex = 14;
            this.btnSoust.Text = "-";
            this.btnSoust.UseVisualStyleBackColor = true;
            this.btnSoust.Click += new System.EventHandler(this.btnSoust_Click);
            // 
            // txtNomDiv
            // 
            this.txtNomDiv.Location = new System.Drawing.Point(12, 74);
            this.txtNomDiv.Name = "txtNomDiv";
            this.txtNomDiv.Size = new System.Drawing.Size(246, 20);
            this.txtNomDiv.TabIndex = 15;
            // 
            // btnDiv
            // 
            this.btnDiv.Location = new System.Drawing.Point(264, 72);
            this.btnDiv.Name = "btnDiv";
            this.btnDiv.Size = new System.Drawing.Size(40, 24);
            this.btnDiv.TabIndex = 16;
            this.btnDiv.Text = "/";
            this.btnDiv.UseVisualStyleBackColor = true;
            this.btnDiv.Click += new System.EventHandler(this.btnDiv_Click);
            // 
            // txtNomMult
            // 
            this.txtNomMult.Location = new System.Drawing.Point(12, 100);
            this.txtNomMult.Name = "txtNomMult";
            this.txtNomMult.Size = new System.Drawing.Size(246, 20);
            this.txtNomMult.TabIndex = 17;
            // 
            // btnMult
            // 
            this.btnMult.Location = new System.Drawing.Point(264, 98);
            this.btnMult.Name = "btnMult";
            this.btnMult.Size = new System.Drawing.Size(40, 24);
            this.btnMult.TabIndex = 18;
            this.btnMult.Text = "x";
            this.btnMult.UseVisualStyleBackColor = true;
            this.btnMult.Click += new System.EventHandler(this.btnMult_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Location = new System.Drawing.Point(124, 302);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(92, 24);
            this.btnFermer.TabIndex = 19;
            this.btnFermer.Text = "Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // Arithmetique
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "Arithmetique";
            this.Text = "Arithmétique";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(340, 336);
            this.Load += new System.EventHandler(this.Arithmetique_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioAjouter;
        private System.Windows.Forms.RadioButton radioMultiplier;
        private System.Windows.Forms.RadioButton radioEcreter;
        private System.Windows.Forms.RadioButton radioDiviser;
        private System.Windows.Forms.RadioButton radioPuissance;
        private System.Windows.Forms.RadioButton radioNormaliser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtValeur;
        private System.Windows.Forms.Button btnAppliquer;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtNomAdd;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtNomSoust;
        private System.Windows.Forms.Button btnSoust;
        private System.Windows.Forms.TextBox txtNomDiv;
        private System.Windows.Forms.Button btnDiv;
        private System.Windows.Forms.TextBox txtNomMult;
        private System.Windows.Forms.Button btnMult;
        private System.Windows.Forms.Button btnFermer;
    }
}
