namespace dalsavan
{
    partial class SelectDataBase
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

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDataBase));
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnMiles2 = new System.Windows.Forms.Button();
            this.comboMiles2 = new System.Windows.Forms.ComboBox();
            this.btnMiles = new System.Windows.Forms.Button();
            this.comboMiles = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnElodie = new System.Windows.Forms.Button();
            this.comboElodie = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnUVES = new System.Windows.Forms.Button();
            this.comboUVES = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnNOA = new System.Windows.Forms.Button();
            this.comboNOA = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPickles = new System.Windows.Forms.Button();
            this.comboPickles = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnCALSPEC = new System.Windows.Forms.Button();
            this.comboCALSPEC = new System.Windows.Forms.ComboBox();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnMiles2);
            this.groupBox7.Controls.Add(this.comboMiles2);
            this.groupBox7.Controls.Add(this.btnMiles);
            this.groupBox7.Controls.Add(this.comboMiles);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // btnMiles2
            // 
            resources.ApplyResources(this.btnMiles2, "btnMiles2");
            this.btnMiles2.Name = "btnMiles2";
            this.btnMiles2.UseVisualStyleBackColor = true;
            this.btnMiles2.Click += new System.EventHandler(this.btnMiles2_Click);
            // 
            // comboMiles2
            // 
            this.comboMiles2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMiles2.FormattingEnabled = true;
            resources.ApplyResources(this.comboMiles2, "comboMiles2");
            this.comboMiles2.Name = "comboMiles2";
            // 
            // btnMiles
            // 
            resources.ApplyResources(this.btnMiles, "btnMiles");
            this.btnMiles.Name = "btnMiles";
            this.btnMiles.UseVisualStyleBackColor = true;
            this.btnMiles.Click += new System.EventHandler(this.btnMiles_Click);
            // 
            // comboMiles
            // 
            this.comboMiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMiles.FormattingEnabled = true;
            resources.ApplyResources(this.comboMiles, "comboMiles");
            this.comboMiles.Name = "comboMiles";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnElodie);
            this.groupBox5.Controls.Add(this.comboElodie);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // btnElodie
            // 
            resources.ApplyResources(this.btnElodie, "btnElodie");
            this.btnElodie.Name = "btnElodie";
            this.btnElodie.UseVisualStyleBackColor = true;
            this.btnElodie.Click += new System.EventHandler(this.btnElodie_Click);
            // 
            // comboElodie
            // 
            this.comboElodie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboElodie.FormattingEnabled = true;
            resources.ApplyResources(this.comboElodie, "comboElodie");
            this.comboElodie.Name = "comboElodie";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnUVES);
            this.groupBox4.Controls.Add(this.comboUVES);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnUVES
            // 
            resources.ApplyResources(this.btnUVES, "btnUVES");
            this.btnUVES.Name = "btnUVES";
            this.btnUVES.UseVisualStyleBackColor = true;
            this.btnUVES.Click += new System.EventHandler(this.btnUVES_Click);
            // 
            // comboUVES
            // 
            this.comboUVES.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUVES.FormattingEnabled = true;
            resources.ApplyResources(this.comboUVES, "comboUVES");
            this.comboUVES.Name = "comboUVES";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnNOA);
            this.groupBox2.Controls.Add(this.comboNOA);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnNOA
            // 
            resources.ApplyResources(this.btnNOA, "btnNOA");
            this.btnNOA.Name = "btnNOA";
            this.btnNOA.UseVisualStyleBackColor = true;
            this.btnNOA.Click += new System.EventHandler(this.btnNOA_Click);
            // 
            // comboNOA
            // 
            this.comboNOA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNOA.FormattingEnabled = true;
            resources.ApplyResources(this.comboNOA, "comboNOA");
            this.comboNOA.Name = "comboNOA";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPickles);
            this.groupBox1.Controls.Add(this.comboPickles);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnPickles
            // 
            resources.ApplyResources(this.btnPickles, "btnPickles");
            this.btnPickles.Name = "btnPickles";
            this.btnPickles.UseVisualStyleBackColor = true;
            this.btnPickles.Click += new System.EventHandler(this.btnPickles_Click);
            // 
            // comboPickles
            // 
            this.comboPickles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPickles.FormattingEnabled = true;
            resources.ApplyResources(this.comboPickles, "comboPickles");
            this.comboPickles.Name = "comboPickles";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnCALSPEC);
            this.groupBox6.Controls.Add(this.comboCALSPEC);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // btnCALSPEC
            // 
            resources.ApplyResources(this.btnCALSPEC, "btnCALSPEC");
            this.btnCALSPEC.Name = "btnCALSPEC";
            this.btnCALSPEC.UseVisualStyleBackColor = true;
            this.btnCALSPEC.Click += new System.EventHandler(this.btnCALSPEC_Click);
            // 
            // comboCALSPEC
            // 
            this.comboCALSPEC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCALSPEC.FormattingEnabled = true;
            resources.ApplyResources(this.comboCALSPEC, "comboCALSPEC");
            this.comboCALSPEC.Name = "comboCALSPEC";
            // 
            // SelectDataBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDataBase";
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnMiles2;
        private System.Windows.Forms.ComboBox comboMiles2;
        private System.Windows.Forms.Button btnMiles;
        private System.Windows.Forms.ComboBox comboMiles;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnElodie;
        private System.Windows.Forms.ComboBox comboElodie;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnUVES;
        private System.Windows.Forms.ComboBox comboUVES;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnNOA;
        private System.Windows.Forms.ComboBox comboNOA;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPickles;
        private System.Windows.Forms.ComboBox comboPickles;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnCALSPEC;
        private System.Windows.Forms.ComboBox comboCALSPEC;
    }
}
