namespace dalsavan
{
    partial class Fwhm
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
            this.radioEmission = new System.Windows.Forms.RadioButton();
            this.radioAbsorption = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPosition = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFwhm = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFwhm2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEW = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSNR = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSNR2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSNR3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSum = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSum2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAverage = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMedian = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtStd = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.btn_Fermer = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioEmission);
            this.groupBox1.Controls.Add(this.radioAbsorption);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Raie";
            // 
            // radioEmission
            // 
            this.radioEmission.Checked = true;
            this.radioEmission.TabStop = true;
            this.radioEmission.Location = new System.Drawing.Point(12, 20);
            this.radioEmission.Name = "radioEmission";
            this.radioEmission.Size = new System.Drawing.Size(100, 20);
            this.radioEmission.TabIndex = 1;
            this.radioEmission.Text = "Emission";
            this.radioEmission.UseVisualStyleBackColor = true;
            // 
            // radioAbsorption
            // 
            this.radioAbsorption.Location = new System.Drawing.Point(120, 20);
            this.radioAbsorption.Name = "radioAbsorption";
            this.radioAbsorption.Size = new System.Drawing.Size(100, 20);
            this.radioAbsorption.TabIndex = 2;
            this.radioAbsorption.Text = "Absorption";
            this.radioAbsorption.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Position (A) :";
            // 
            // txtPosition
            // 
            this.txtPosition.ReadOnly = true;
            this.txtPosition.Location = new System.Drawing.Point(174, 64);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(98, 20);
            this.txtPosition.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "FWHM (A) :";
            // 
            // txtFwhm
            // 
            this.txtFwhm.ReadOnly = true;
            this.txtFwhm.Location = new System.Drawing.Point(174, 88);
            this.txtFwhm.Name = "txtFwhm";
            this.txtFwhm.Size = new System.Drawing.Size(98, 20);
            this.txtFwhm.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "FWHM (km/s) :";
            // 
            // txtFwhm2
            // 
            this.txtFwhm2.ReadOnly = true;
            this.txtFwhm2.Location = new System.Drawing.Point(174, 112);
            this.txtFwhm2.Name = "txtFwhm2";
            this.txtFwhm2.Size = new System.Drawing.Size(98, 20);
            this.txtFwhm2.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Largeur équivalente (A) :";
            // 
            // txtEW
            // 
            this.txtEW.ReadOnly = true;
            this.txtEW.Location = new System.Drawing.Point(174, 136);
            this.txtEW.Name = "txtEW";
            this.txtEW.Size = new System.Drawing.Size(98, 20);
            this.txtEW.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 163);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 16);
            this.label5.TabIndex = 11;
            this.label5.Text = "RSB :";
            // 
            // txtSNR
            // 
            this.txtSNR.ReadOnly = true;
            this.txtSNR.Location = new System.Drawing.Point(174, 160);
            this.txtSNR.Name = "txtSNR";
            this.txtSNR.Size = new System.Drawing.Size(98, 20);
            this.txtSNR.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 187);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "RSB (pente corrigée) :";
            // 
            // txtSNR2
            // 
            this.txtSNR2.ReadOnly = true;
            this.txtSNR2.Location = new System.Drawing.Point(174, 184);
            this.txtSNR2.Name = "txtSNR2";
            this.txtSNR2.Size = new System.Drawing.Size(98, 20);
            this.txtSNR2.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 211);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 16);
            this.label7.TabIndex = 15;
            this.label7.Text = "RSB (DER_SNR) :";
            // 
            // txtSNR3
            // 
            this.txtSNR3.ReadOnly = true;
            this.txtSNR3.Location = new System.Drawing.Point(174, 208);
            this.txtSNR3.Name = "txtSNR3";
            this.txtSNR3.Size = new System.Drawing.Size(98, 20);
            this.txtSNR3.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 235);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 16);
            this.label8.TabIndex = 17;
            this.label8.Text = "Somme :";
            // 
            // txtSum
            // 
            this.txtSum.ReadOnly = true;
            this.txtSum.Location = new System.Drawing.Point(174, 232);
            this.txtSum.Name = "txtSum";
            this.txtSum.Size = new System.Drawing.Size(98, 20);
            this.txtSum.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 259);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 16);
            this.label9.TabIndex = 19;
            this.label9.Text = "Flux intégré (x A) :";
            // 
            // txtSum2
            // 
            this.txtSum2.ReadOnly = true;
            this.txtSum2.Location = new System.Drawing.Point(174, 256);
            this.txtSum2.Name = "txtSum2";
            this.txtSum2.Size = new System.Drawing.Size(98, 20);
            this.txtSum2.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 283);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 16);
            this.label10.TabIndex = 21;
            this.label10.Text = "Moyenne :";
            // 
            // txtAverage
            // 
            this.txtAverage.ReadOnly = true;
            this.txtAverage.Location = new System.Drawing.Point(174, 280);
            this.txtAverage.Name = "txtAverage";
            this.txtAverage.Size = new System.Drawing.Size(98, 20);
            this.txtAverage.TabIndex = 22;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 307);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 16);
            this.label11.TabIndex = 23;
            this.label11.Text = "Médiane :";
            // 
            // txtMedian
            // 
            this.txtMedian.ReadOnly = true;
            this.txtMedian.Location = new System.Drawing.Point(174, 304);
            this.txtMedian.Name = "txtMedian";
            this.txtMedian.Size = new System.Drawing.Size(98, 20);
            this.txtMedian.TabIndex = 24;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(12, 331);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 16);
            this.label12.TabIndex = 25;
            this.label12.Text = "Ecart-type :";
            // 
            // txtStd
            // 
            this.txtStd.ReadOnly = true;
            this.txtStd.Location = new System.Drawing.Point(174, 328);
            this.txtStd.Name = "txtStd";
            this.txtStd.Size = new System.Drawing.Size(98, 20);
            this.txtStd.TabIndex = 26;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(12, 355);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 16);
            this.label13.TabIndex = 27;
            this.label13.Text = "Maximum :";
            // 
            // txtMax
            // 
            this.txtMax.ReadOnly = true;
            this.txtMax.Location = new System.Drawing.Point(174, 352);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(98, 20);
            this.txtMax.TabIndex = 28;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(12, 379);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 16);
            this.label14.TabIndex = 29;
            this.label14.Text = "Minimum :";
            // 
            // txtMin
            // 
            this.txtMin.ReadOnly = true;
            this.txtMin.Location = new System.Drawing.Point(174, 376);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(98, 20);
            this.txtMin.TabIndex = 30;
            // 
            // btn_Fermer
            // 
            this.btn_Fermer.Location = new System.Drawing.Point(102, 406);
            this.btn_Fermer.Name = "btn_Fermer";
            this.btn_Fermer.Size = new System.Drawing.Size(80, 24);
            this.btn_Fermer.TabIndex = 31;
            this.btn_Fermer.Text = "Fermer";
            this.btn_Fermer.UseVisualStyleBackColor = true;
            this.btn_Fermer.Click += new System.EventHandler(this.btn_Fermer_Click);
            // 
            // Fwhm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Fermer);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtStd);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtMedian);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtAverage);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtSum2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtSum);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtSNR3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtSNR2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtSNR);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtEW);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFwhm2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFwhm);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPosition);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "Fwhm";
            this.Text = "Mesures";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(284, 440);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioEmission;
        private System.Windows.Forms.RadioButton radioAbsorption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPosition;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFwhm;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFwhm2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEW;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSNR;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSNR2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSNR3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSum;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSum2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAverage;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtMedian;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtStd;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.Button btn_Fermer;
    }
}
