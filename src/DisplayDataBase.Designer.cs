namespace dalsavan
{
    partial class DisplayDataBase
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libérer les ressources utilisées.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayDataBase));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPickles = new System.Windows.Forms.Button();
            this.comboPickles = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblNoaDec = new System.Windows.Forms.Label();
            this.lblNoaAd = new System.Windows.Forms.Label();
            this.lblNoaMagnitude = new System.Windows.Forms.Label();
            this.lblNoaType = new System.Windows.Forms.Label();
            this.lblNoaNom = new System.Windows.Forms.Label();
            this.btnNOA = new System.Windows.Forms.Button();
            this.comboNOA = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnVega = new System.Windows.Forms.Button();
            this.btnTelluric = new System.Windows.Forms.Button();
            this.btnSun = new System.Windows.Forms.Button();
            this.btnH2O = new System.Windows.Forms.Button();
            this.btnBalmer = new System.Windows.Forms.Button();
            this.btnArgon = new System.Windows.Forms.Button();
            this.btnNeonIR = new System.Windows.Forms.Button();
            this.btnNeon = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblUvesDec = new System.Windows.Forms.Label();
            this.lblUvesAd = new System.Windows.Forms.Label();
            this.lblUvesMagnitude = new System.Windows.Forms.Label();
            this.lblUvesType = new System.Windows.Forms.Label();
            this.lblUvesNom = new System.Windows.Forms.Label();
            this.btnUVES = new System.Windows.Forms.Button();
            this.comboUVES = new System.Windows.Forms.ComboBox();
            this.btn_Fermer_Dtatbase = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnMiles2 = new System.Windows.Forms.Button();
            this.comboMiles2 = new System.Windows.Forms.ComboBox();
            this.lblMilesDEC = new System.Windows.Forms.Label();
            this.lblMilesAD = new System.Windows.Forms.Label();
            this.lblMilesMagnitude = new System.Windows.Forms.Label();
            this.lblMilesType = new System.Windows.Forms.Label();
            this.lblMilesNom = new System.Windows.Forms.Label();
            this.btnMiles = new System.Windows.Forms.Button();
            this.comboMiles = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lblCALSPECDec = new System.Windows.Forms.Label();
            this.lblCALSPECAd = new System.Windows.Forms.Label();
            this.lblCALSPECMagnitude = new System.Windows.Forms.Label();
            this.lblCALSPECType = new System.Windows.Forms.Label();
            this.lblCALSPECNom = new System.Windows.Forms.Label();
            this.btnCALSPEC = new System.Windows.Forms.Button();
            this.comboCALSPEC = new System.Windows.Forms.ComboBox();
            this.comboElodie = new System.Windows.Forms.ComboBox();
            this.btnElodie = new System.Windows.Forms.Button();
            this.lblElodieNom = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnPickles);
            this.groupBox1.Controls.Add(this.comboPickles);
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
            resources.ApplyResources(this.comboPickles, "comboPickles");
            this.comboPickles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPickles.FormattingEnabled = true;
            this.comboPickles.Name = "comboPickles";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.lblNoaDec);
            this.groupBox2.Controls.Add(this.lblNoaAd);
            this.groupBox2.Controls.Add(this.lblNoaMagnitude);
            this.groupBox2.Controls.Add(this.lblNoaType);
            this.groupBox2.Controls.Add(this.lblNoaNom);
            this.groupBox2.Controls.Add(this.btnNOA);
            this.groupBox2.Controls.Add(this.comboNOA);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblNoaDec
            // 
            resources.ApplyResources(this.lblNoaDec, "lblNoaDec");
            this.lblNoaDec.Name = "lblNoaDec";
            // 
            // lblNoaAd
            // 
            resources.ApplyResources(this.lblNoaAd, "lblNoaAd");
            this.lblNoaAd.Name = "lblNoaAd";
            // 
            // lblNoaMagnitude
            // 
            resources.ApplyResources(this.lblNoaMagnitude, "lblNoaMagnitude");
            this.lblNoaMagnitude.Name = "lblNoaMagnitude";
            // 
            // lblNoaType
            // 
            resources.ApplyResources(this.lblNoaType, "lblNoaType");
            this.lblNoaType.Name = "lblNoaType";
            // 
            // lblNoaNom
            // 
            resources.ApplyResources(this.lblNoaNom, "lblNoaNom");
            this.lblNoaNom.Name = "lblNoaNom";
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
            resources.ApplyResources(this.comboNOA, "comboNOA");
            this.comboNOA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNOA.FormattingEnabled = true;
            this.comboNOA.Name = "comboNOA";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnVega);
            this.groupBox3.Controls.Add(this.btnTelluric);
            this.groupBox3.Controls.Add(this.btnSun);
            this.groupBox3.Controls.Add(this.btnH2O);
            this.groupBox3.Controls.Add(this.btnBalmer);
            this.groupBox3.Controls.Add(this.btnArgon);
            this.groupBox3.Controls.Add(this.btnNeonIR);
            this.groupBox3.Controls.Add(this.btnNeon);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnVega
            // 
            resources.ApplyResources(this.btnVega, "btnVega");
            this.btnVega.Name = "btnVega";
            this.btnVega.UseVisualStyleBackColor = true;
            this.btnVega.Click += new System.EventHandler(this.btnVega_Click);
            // 
            // btnTelluric
            // 
            resources.ApplyResources(this.btnTelluric, "btnTelluric");
            this.btnTelluric.Name = "btnTelluric";
            this.btnTelluric.UseVisualStyleBackColor = true;
            this.btnTelluric.Click += new System.EventHandler(this.btnTelluric_Click);
            // 
            // btnSun
            // 
            resources.ApplyResources(this.btnSun, "btnSun");
            this.btnSun.Name = "btnSun";
            this.btnSun.UseVisualStyleBackColor = true;
            this.btnSun.Click += new System.EventHandler(this.btnSun_Click);
            // 
            // btnH2O
            // 
            resources.ApplyResources(this.btnH2O, "btnH2O");
            this.btnH2O.Name = "btnH2O";
            this.btnH2O.UseVisualStyleBackColor = true;
            this.btnH2O.Click += new System.EventHandler(this.btnH2O_Click);
            // 
            // btnBalmer
            // 
            resources.ApplyResources(this.btnBalmer, "btnBalmer");
            this.btnBalmer.Name = "btnBalmer";
            this.btnBalmer.UseVisualStyleBackColor = true;
            this.btnBalmer.Click += new System.EventHandler(this.btnBalmer_Click);
            // 
            // btnArgon
            // 
            resources.ApplyResources(this.btnArgon, "btnArgon");
            this.btnArgon.Name = "btnArgon";
            this.btnArgon.UseVisualStyleBackColor = true;
            this.btnArgon.Click += new System.EventHandler(this.btnArgon_Click);
            // 
            // btnNeonIR
            // 
            resources.ApplyResources(this.btnNeonIR, "btnNeonIR");
            this.btnNeonIR.Name = "btnNeonIR";
            this.btnNeonIR.UseVisualStyleBackColor = true;
            this.btnNeonIR.Click += new System.EventHandler(this.btnNeonIR_Click);
            // 
            // btnNeon
            // 
            resources.ApplyResources(this.btnNeon, "btnNeon");
            this.btnNeon.Name = "btnNeon";
            this.btnNeon.UseVisualStyleBackColor = true;
            this.btnNeon.Click += new System.EventHandler(this.btnNeon_Click);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.lblUvesDec);
            this.groupBox4.Controls.Add(this.lblUvesAd);
            this.groupBox4.Controls.Add(this.lblUvesMagnitude);
            this.groupBox4.Controls.Add(this.lblUvesType);
            this.groupBox4.Controls.Add(this.lblUvesNom);
            this.groupBox4.Controls.Add(this.btnUVES);
            this.groupBox4.Controls.Add(this.comboUVES);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // lblUvesDec
            // 
            resources.ApplyResources(this.lblUvesDec, "lblUvesDec");
            this.lblUvesDec.Name = "lblUvesDec";
            // 
            // lblUvesAd
            // 
            resources.ApplyResources(this.lblUvesAd, "lblUvesAd");
            this.lblUvesAd.Name = "lblUvesAd";
            // 
            // lblUvesMagnitude
            // 
            resources.ApplyResources(this.lblUvesMagnitude, "lblUvesMagnitude");
            this.lblUvesMagnitude.Name = "lblUvesMagnitude";
            // 
            // lblUvesType
            // 
            resources.ApplyResources(this.lblUvesType, "lblUvesType");
            this.lblUvesType.Name = "lblUvesType";
            // 
            // lblUvesNom
            // 
            resources.ApplyResources(this.lblUvesNom, "lblUvesNom");
            this.lblUvesNom.Name = "lblUvesNom";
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
            resources.ApplyResources(this.comboUVES, "comboUVES");
            this.comboUVES.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUVES.FormattingEnabled = true;
            this.comboUVES.Name = "comboUVES";
            // 
            // btn_Fermer_Dtatbase
            // 
            resources.ApplyResources(this.btn_Fermer_Dtatbase, "btn_Fermer_Dtatbase");
            this.btn_Fermer_Dtatbase.Name = "btn_Fermer_Dtatbase";
            this.btn_Fermer_Dtatbase.UseVisualStyleBackColor = true;
            this.btn_Fermer_Dtatbase.Click += new System.EventHandler(this.btn_Fermer_Dtatbase_Click);
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.btnMiles2);
            this.groupBox7.Controls.Add(this.comboMiles2);
            this.groupBox7.Controls.Add(this.lblMilesDEC);
            this.groupBox7.Controls.Add(this.lblMilesAD);
            this.groupBox7.Controls.Add(this.lblMilesMagnitude);
            this.groupBox7.Controls.Add(this.lblMilesType);
            this.groupBox7.Controls.Add(this.lblMilesNom);
            this.groupBox7.Controls.Add(this.btnMiles);
            this.groupBox7.Controls.Add(this.comboMiles);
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
            resources.ApplyResources(this.comboMiles2, "comboMiles2");
            this.comboMiles2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMiles2.FormattingEnabled = true;
            this.comboMiles2.Name = "comboMiles2";
            // 
            // lblMilesDEC
            // 
            resources.ApplyResources(this.lblMilesDEC, "lblMilesDEC");
            this.lblMilesDEC.Name = "lblMilesDEC";
            // 
            // lblMilesAD
            // 
            resources.ApplyResources(this.lblMilesAD, "lblMilesAD");
            this.lblMilesAD.Name = "lblMilesAD";
            // 
            // lblMilesMagnitude
            // 
            resources.ApplyResources(this.lblMilesMagnitude, "lblMilesMagnitude");
            this.lblMilesMagnitude.Name = "lblMilesMagnitude";
            // 
            // lblMilesType
            // 
            resources.ApplyResources(this.lblMilesType, "lblMilesType");
            this.lblMilesType.Name = "lblMilesType";
            // 
            // lblMilesNom
            // 
            resources.ApplyResources(this.lblMilesNom, "lblMilesNom");
            this.lblMilesNom.Name = "lblMilesNom";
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
            resources.ApplyResources(this.comboMiles, "comboMiles");
            this.comboMiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMiles.FormattingEnabled = true;
            this.comboMiles.Name = "comboMiles";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.lblCALSPECDec);
            this.groupBox6.Controls.Add(this.lblCALSPECAd);
            this.groupBox6.Controls.Add(this.lblCALSPECMagnitude);
            this.groupBox6.Controls.Add(this.lblCALSPECType);
            this.groupBox6.Controls.Add(this.lblCALSPECNom);
            this.groupBox6.Controls.Add(this.btnCALSPEC);
            this.groupBox6.Controls.Add(this.comboCALSPEC);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // lblCALSPECDec
            // 
            resources.ApplyResources(this.lblCALSPECDec, "lblCALSPECDec");
            this.lblCALSPECDec.Name = "lblCALSPECDec";
            // 
            // lblCALSPECAd
            // 
            resources.ApplyResources(this.lblCALSPECAd, "lblCALSPECAd");
            this.lblCALSPECAd.Name = "lblCALSPECAd";
            // 
            // lblCALSPECMagnitude
            // 
            resources.ApplyResources(this.lblCALSPECMagnitude, "lblCALSPECMagnitude");
            this.lblCALSPECMagnitude.Name = "lblCALSPECMagnitude";
            // 
            // lblCALSPECType
            // 
            resources.ApplyResources(this.lblCALSPECType, "lblCALSPECType");
            this.lblCALSPECType.Name = "lblCALSPECType";
            // 
            // lblCALSPECNom
            // 
            resources.ApplyResources(this.lblCALSPECNom, "lblCALSPECNom");
            this.lblCALSPECNom.Name = "lblCALSPECNom";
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
            resources.ApplyResources(this.comboCALSPEC, "comboCALSPEC");
            this.comboCALSPEC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCALSPEC.FormattingEnabled = true;
            this.comboCALSPEC.Name = "comboCALSPEC";
            // 
            // comboElodie
            // 
            resources.ApplyResources(this.comboElodie, "comboElodie");
            this.comboElodie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboElodie.FormattingEnabled = true;
            this.comboElodie.Name = "comboElodie";
            // 
            // btnElodie
            // 
            resources.ApplyResources(this.btnElodie, "btnElodie");
            this.btnElodie.Name = "btnElodie";
            this.btnElodie.UseVisualStyleBackColor = true;
            this.btnElodie.Click += new System.EventHandler(this.btnElodie_Click);
            // 
            // lblElodieNom
            // 
            resources.ApplyResources(this.lblElodieNom, "lblElodieNom");
            this.lblElodieNom.Name = "lblElodieNom";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.lblElodieNom);
            this.groupBox5.Controls.Add(this.btnElodie);
            this.groupBox5.Controls.Add(this.comboElodie);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // DisplayDataBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.btn_Fermer_Dtatbase);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayDataBase";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public bool flag_NOA
        {
            set
            {
                if (value)
                {
                    comboNOA.Enabled = true;
                    btnNOA.Enabled = true;
                    comboMiles.Enabled = true;
                    comboMiles2.Enabled = true;
                    btnMiles.Enabled = true;
                    btnMiles2.Enabled = true;
                    comboUVES.Enabled = true;
                    btnUVES.Enabled = true;
                    btnNeon.Enabled = true;
                    btnNeonIR.Enabled = true;
                    btnArgon.Enabled = true;
                    btnBalmer.Enabled = true;
                    btnElodie.Enabled = true;
                    btnH2O.Enabled = true;
                    btnSun.Enabled = true;
                    comboElodie.Enabled = true;
                    m_flag_data_base = true;
                }
                else
                {
                    comboNOA.Enabled = false;
                    btnNOA.Enabled = false;
                    comboMiles.Enabled = false;
                    comboMiles2.Enabled = false;
                    btnMiles.Enabled = false;
                    btnMiles2.Enabled = false;
                    comboUVES.Enabled = false;
                    btnUVES.Enabled = false;
                    btnNeon.Enabled = false;
                    btnNeonIR.Enabled = false;
                    btnArgon.Enabled = false;
                    btnBalmer.Enabled = false;
                    btnElodie.Enabled = false;
                    btnH2O.Enabled = false;
                    btnSun.Enabled = false;
                    comboElodie.Enabled = false;
                    m_flag_data_base = false;
                }
            }
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboPickles;
        private System.Windows.Forms.Button btnPickles;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnNOA;
        private System.Windows.Forms.ComboBox comboNOA;
        private System.Windows.Forms.Label lblNoaDec;
        private System.Windows.Forms.Label lblNoaAd;
        private System.Windows.Forms.Label lblNoaMagnitude;
        private System.Windows.Forms.Label lblNoaType;
        private System.Windows.Forms.Label lblNoaNom;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnNeon;
        private System.Windows.Forms.Button btnNeonIR;
        private System.Windows.Forms.Button btnArgon;
        private System.Windows.Forms.Button btnBalmer;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblUvesDec;
        private System.Windows.Forms.Label lblUvesAd;
        private System.Windows.Forms.Label lblUvesMagnitude;
        private System.Windows.Forms.Label lblUvesType;
        private System.Windows.Forms.Label lblUvesNom;
        private System.Windows.Forms.Button btnUVES;
        private System.Windows.Forms.ComboBox comboUVES;
        private System.Windows.Forms.Button btn_Fermer_Dtatbase;
        private System.Windows.Forms.Button btnH2O;
        private System.Windows.Forms.Button btnSun;

        private string[] miles_nom;
        private string[] miles_AD;
        private string[] miles_DEC;
        private string[] miles_type;
        private string[] miles_magnitude;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label lblMilesDEC;
        private System.Windows.Forms.Label lblMilesAD;
        private System.Windows.Forms.Label lblMilesMagnitude;
        private System.Windows.Forms.Label lblMilesType;
        private System.Windows.Forms.Label lblMilesNom;
        private System.Windows.Forms.Button btnMiles;
        private System.Windows.Forms.ComboBox comboMiles;

        private string[] miles2_nom;
        private string[] miles2_AD;
        private string[] miles2_DEC;
        private string[] miles2_type;
        private string[] miles2_magnitude;
       
        private System.Windows.Forms.Button btnMiles2;
        private System.Windows.Forms.ComboBox comboMiles2;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label lblCALSPECDec;
        private System.Windows.Forms.Label lblCALSPECAd;
        private System.Windows.Forms.Label lblCALSPECMagnitude;
        private System.Windows.Forms.Label lblCALSPECType;
        private System.Windows.Forms.Label lblCALSPECNom;
        private System.Windows.Forms.Button btnCALSPEC;
        private System.Windows.Forms.ComboBox comboCALSPEC;

        private string[] calspec_nom;
        private string[] calspec_AD;
        private string[] calspec_DEC;
        private string[] calspec_type;
        private string[] calspec_magnitude;

        private System.Windows.Forms.Button btnVega;
        private System.Windows.Forms.Button btnTelluric;
        private System.Windows.Forms.ComboBox comboElodie;
        private System.Windows.Forms.Button btnElodie;
        private System.Windows.Forms.Label lblElodieNom;
        private System.Windows.Forms.GroupBox groupBox5;

        private string[] mybase_index;

        private bool m_flag_data_base;
    }
}
