namespace dalsavan
{
    partial class DisplaySetupeShel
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
            this.grpOrdres = new System.Windows.Forms.GroupBox();
            this.lblOrdreStart = new System.Windows.Forms.Label();
            this.txtOrdreStart = new System.Windows.Forms.TextBox();
            this.lblOrdreEnd = new System.Windows.Forms.Label();
            this.txtOrdreEnd = new System.Windows.Forms.TextBox();
            this.lblOrdreRef = new System.Windows.Forms.Label();
            this.txtOrdreRef = new System.Windows.Forms.TextBox();
            this.lblRefY = new System.Windows.Forms.Label();
            this.txtRefY = new System.Windows.Forms.TextBox();
            this.chkAutoOrdres = new System.Windows.Forms.CheckBox();
            this.lblSeuil = new System.Windows.Forms.Label();
            this.txtSeuil = new System.Windows.Forms.TextBox();
            this.grpCalib = new System.Windows.Forms.GroupBox();
            this.lblRefWave = new System.Windows.Forms.Label();
            this.txtRefWave = new System.Windows.Forms.TextBox();
            this.lblRefWaveX = new System.Windows.Forms.Label();
            this.txtRefWaveX = new System.Windows.Forms.TextBox();
            this.lblBoxSearch = new System.Windows.Forms.Label();
            this.txtBoxSearch = new System.Windows.Forms.TextBox();
            this.lblNbIterCalib = new System.Windows.Forms.Label();
            this.txtNbIterCalib = new System.Windows.Forms.TextBox();
            this.lblLambda1 = new System.Windows.Forms.Label();
            this.txtLambda1 = new System.Windows.Forms.TextBox();
            this.txtOrdre1 = new System.Windows.Forms.TextBox();
            this.lblLambda2 = new System.Windows.Forms.Label();
            this.txtLambda2 = new System.Windows.Forms.TextBox();
            this.txtOrdre2 = new System.Windows.Forms.TextBox();
            this.lblLambda3 = new System.Windows.Forms.Label();
            this.txtLambda3 = new System.Windows.Forms.TextBox();
            this.txtOrdre3 = new System.Windows.Forms.TextBox();
            this.grpSpectro = new System.Windows.Forms.GroupBox();
            this.lblAlpha = new System.Windows.Forms.Label();
            this.txtAlpha = new System.Windows.Forms.TextBox();
            this.lblGamma = new System.Windows.Forms.Label();
            this.txtGamma = new System.Windows.Forms.TextBox();
            this.lblNbTraits = new System.Windows.Forms.Label();
            this.txtNbTraits = new System.Windows.Forms.TextBox();
            this.lblFocale = new System.Windows.Forms.Label();
            this.txtFocale = new System.Windows.Forms.TextBox();
            this.lblPixel = new System.Windows.Forms.Label();
            this.txtPixel = new System.Windows.Forms.TextBox();
            this.lblTailleX = new System.Windows.Forms.Label();
            this.txtTailleX = new System.Windows.Forms.TextBox();
            this.lblTailleY = new System.Windows.Forms.Label();
            this.txtTailleY = new System.Windows.Forms.TextBox();
            this.grpExtraction = new System.Windows.Forms.GroupBox();
            this.lblBinning = new System.Windows.Forms.Label();
            this.txtBinning = new System.Windows.Forms.TextBox();
            this.lblCosmicRay = new System.Windows.Forms.Label();
            this.txtCosmicRay = new System.Windows.Forms.TextBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.txtResolution = new System.Windows.Forms.TextBox();
            this.lblOptCoef = new System.Windows.Forms.Label();
            this.txtOptCoef = new System.Windows.Forms.TextBox();
            this.lblGain = new System.Windows.Forms.Label();
            this.txtGain = new System.Windows.Forms.TextBox();
            this.lblRon = new System.Windows.Forms.Label();
            this.txtRon = new System.Windows.Forms.TextBox();
            this.grpLambdaFile = new System.Windows.Forms.GroupBox();
            this.lblNumeroOrdre = new System.Windows.Forms.Label();
            this.txtNumeroOrdre = new System.Windows.Forms.TextBox();
            this.lblLambda0 = new System.Windows.Forms.Label();
            this.txtLambda0 = new System.Windows.Forms.TextBox();
            this.lblRecover = new System.Windows.Forms.Label();
            this.txtRecover = new System.Windows.Forms.TextBox();
            this.lblDefLambdaFile = new System.Windows.Forms.Label();
            this.txtDefLambdaFile = new System.Windows.Forms.TextBox();
            this.btnDefLambda = new System.Windows.Forms.Button();
            this.grpControle = new System.Windows.Forms.GroupBox();
            this.chkDrawZone = new System.Windows.Forms.CheckBox();
            this.chkTest2 = new System.Windows.Forms.CheckBox();
            this.chkTest = new System.Windows.Forms.CheckBox();
            this.btnFermer = new System.Windows.Forms.Button();
            this.grpOrdres.SuspendLayout();
            this.grpCalib.SuspendLayout();
            this.grpSpectro.SuspendLayout();
            this.grpExtraction.SuspendLayout();
            this.grpLambdaFile.SuspendLayout();
            this.grpControle.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOrdres
            // 
            this.grpOrdres.Controls.Add(this.lblOrdreStart);
            this.grpOrdres.Controls.Add(this.txtOrdreStart);
            this.grpOrdres.Controls.Add(this.lblOrdreEnd);
            this.grpOrdres.Controls.Add(this.txtOrdreEnd);
            this.grpOrdres.Controls.Add(this.lblOrdreRef);
            this.grpOrdres.Controls.Add(this.txtOrdreRef);
            this.grpOrdres.Controls.Add(this.lblRefY);
            this.grpOrdres.Controls.Add(this.txtRefY);
            this.grpOrdres.Controls.Add(this.chkAutoOrdres);
            this.grpOrdres.Controls.Add(this.lblSeuil);
            this.grpOrdres.Controls.Add(this.txtSeuil);
            this.grpOrdres.Location = new System.Drawing.Point(12, 8);
            this.grpOrdres.Name = "grpOrdres";
            this.grpOrdres.Size = new System.Drawing.Size(300, 182);
            this.grpOrdres.TabIndex = 0;
            this.grpOrdres.TabStop = false;
            this.grpOrdres.Text = "Ordres";
            // 
            // lblOrdreStart
            // 
            this.lblOrdreStart.AutoSize = true;
            this.lblOrdreStart.Location = new System.Drawing.Point(8, 23);
            this.lblOrdreStart.Name = "lblOrdreStart";
            this.lblOrdreStart.TabIndex = 0;
            this.lblOrdreStart.Text = "Premier ordre :";
            // 
            // txtOrdreStart
            // 
            this.txtOrdreStart.Location = new System.Drawing.Point(200, 20);
            this.txtOrdreStart.Name = "txtOrdreStart";
            this.txtOrdreStart.Size = new System.Drawing.Size(80, 20);
            this.txtOrdreStart.TabIndex = 1;
            // 
            // lblOrdreEnd
            // 
            this.lblOrdreEnd.AutoSize = true;
            this.lblOrdreEnd.Location = new System.Drawing.Point(8, 49);
            this.lblOrdreEnd.Name = "lblOrdreEnd";
            this.lblOrdreEnd.TabIndex = 2;
            this.lblOrdreEnd.Text = "Dernier ordre :";
            // 
            // txtOrdreEnd
            // 
            this.txtOrdreEnd.Location = new System.Drawing.Point(200, 46);
            this.txtOrdreEnd.Name = "txtOrdreEnd";
            this.txtOrdreEnd.Size = new System.Drawing.Size(80, 20);
            this.txtOrdreEnd.TabIndex = 3;
            // 
            // lblOrdreRef
            // 
            this.lblOrdreRef.AutoSize = true;
            this.lblOrdreRef.Location = new System.Drawing.Point(8, 75);
            this.lblOrdreRef.Name = "lblOrdreRef";
            this.lblOrdreRef.TabIndex = 4;
            this.lblOrdreRef.Text = "Ordre de référence :";
            // 
            // txtOrdreRef
            // 
            this.txtOrdreRef.Location = new System.Drawing.Point(200, 72);
            this.txtOrdreRef.Name = "txtOrdreRef";
            this.txtOrdreRef.Size = new System.Drawing.Size(80, 20);
            this.txtOrdreRef.TabIndex = 5;
            // 
            // lblRefY
            // 
            this.lblRefY.AutoSize = true;
            this.lblRefY.Location = new System.Drawing.Point(8, 101);
            this.lblRefY.Name = "lblRefY";
            this.lblRefY.TabIndex = 6;
            this.lblRefY.Text = "Y de l'ordre de référence (px) :";
            // 
            // txtRefY
            // 
            this.txtRefY.Location = new System.Drawing.Point(200, 98);
            this.txtRefY.Name = "txtRefY";
            this.txtRefY.Size = new System.Drawing.Size(80, 20);
            this.txtRefY.TabIndex = 7;
            // 
            // chkAutoOrdres
            // 
            this.chkAutoOrdres.AutoSize = true;
            this.chkAutoOrdres.Location = new System.Drawing.Point(8, 126);
            this.chkAutoOrdres.Name = "chkAutoOrdres";
            this.chkAutoOrdres.TabIndex = 8;
            this.chkAutoOrdres.Text = "Détection automatique des ordres";
            this.chkAutoOrdres.UseVisualStyleBackColor = true;
            this.chkAutoOrdres.CheckedChanged += new System.EventHandler(this.chkAutoOrdres_CheckedChanged);
            // 
            // lblSeuil
            // 
            this.lblSeuil.AutoSize = true;
            this.lblSeuil.Location = new System.Drawing.Point(8, 153);
            this.lblSeuil.Name = "lblSeuil";
            this.lblSeuil.TabIndex = 9;
            this.lblSeuil.Text = "Seuil de détection :";
            // 
            // txtSeuil
            // 
            this.txtSeuil.Location = new System.Drawing.Point(200, 150);
            this.txtSeuil.Name = "txtSeuil";
            this.txtSeuil.Size = new System.Drawing.Size(80, 20);
            this.txtSeuil.TabIndex = 10;
            // 
            // grpCalib
            // 
            this.grpCalib.Controls.Add(this.lblRefWave);
            this.grpCalib.Controls.Add(this.txtRefWave);
            this.grpCalib.Controls.Add(this.lblRefWaveX);
            this.grpCalib.Controls.Add(this.txtRefWaveX);
            this.grpCalib.Controls.Add(this.lblBoxSearch);
            this.grpCalib.Controls.Add(this.txtBoxSearch);
            this.grpCalib.Controls.Add(this.lblNbIterCalib);
            this.grpCalib.Controls.Add(this.txtNbIterCalib);
            this.grpCalib.Controls.Add(this.lblLambda1);
            this.grpCalib.Controls.Add(this.txtLambda1);
            this.grpCalib.Controls.Add(this.txtOrdre1);
            this.grpCalib.Controls.Add(this.lblLambda2);
            this.grpCalib.Controls.Add(this.txtLambda2);
            this.grpCalib.Controls.Add(this.txtOrdre2);
            this.grpCalib.Controls.Add(this.lblLambda3);
            this.grpCalib.Controls.Add(this.txtLambda3);
            this.grpCalib.Controls.Add(this.txtOrdre3);
            this.grpCalib.Location = new System.Drawing.Point(12, 196);
            this.grpCalib.Name = "grpCalib";
            this.grpCalib.Size = new System.Drawing.Size(300, 208);
            this.grpCalib.TabIndex = 1;
            this.grpCalib.TabStop = false;
            this.grpCalib.Text = "Étalonnage spectral";
            // 
            // lblRefWave
            // 
            this.lblRefWave.AutoSize = true;
            this.lblRefWave.Location = new System.Drawing.Point(8, 23);
            this.lblRefWave.Name = "lblRefWave";
            this.lblRefWave.TabIndex = 0;
            this.lblRefWave.Text = "Lambda de la raie de réf. (A) :";
            // 
            // txtRefWave
            // 
            this.txtRefWave.Location = new System.Drawing.Point(200, 20);
            this.txtRefWave.Name = "txtRefWave";
            this.txtRefWave.Size = new System.Drawing.Size(80, 20);
            this.txtRefWave.TabIndex = 1;
            // 
            // lblRefWaveX
            // 
            this.lblRefWaveX.AutoSize = true;
            this.lblRefWaveX.Location = new System.Drawing.Point(8, 49);
            this.lblRefWaveX.Name = "lblRefWaveX";
            this.lblRefWaveX.TabIndex = 2;
            this.lblRefWaveX.Text = "X de la raie de référence (px) :";
            // 
            // txtRefWaveX
            // 
            this.txtRefWaveX.Location = new System.Drawing.Point(200, 46);
            this.txtRefWaveX.Name = "txtRefWaveX";
            this.txtRefWaveX.Size = new System.Drawing.Size(80, 20);
            this.txtRefWaveX.TabIndex = 3;
            // 
            // lblBoxSearch
            // 
            this.lblBoxSearch.AutoSize = true;
            this.lblBoxSearch.Location = new System.Drawing.Point(8, 75);
            this.lblBoxSearch.Name = "lblBoxSearch";
            this.lblBoxSearch.TabIndex = 4;
            this.lblBoxSearch.Text = "Boîte de recherche (px) :";
            // 
            // txtBoxSearch
            // 
            this.txtBoxSearch.Location = new System.Drawing.Point(200, 72);
            this.txtBoxSearch.Name = "txtBoxSearch";
            this.txtBoxSearch.Size = new System.Drawing.Size(80, 20);
            this.txtBoxSearch.TabIndex = 5;
            // 
            // lblNbIterCalib
            // 
            this.lblNbIterCalib.AutoSize = true;
            this.lblNbIterCalib.Location = new System.Drawing.Point(8, 101);
            this.lblNbIterCalib.Name = "lblNbIterCalib";
            this.lblNbIterCalib.TabIndex = 6;
            this.lblNbIterCalib.Text = "Itérations de l'étalonnage :";
            // 
            // txtNbIterCalib
            // 
            this.txtNbIterCalib.Location = new System.Drawing.Point(200, 98);
            this.txtNbIterCalib.Name = "txtNbIterCalib";
            this.txtNbIterCalib.Size = new System.Drawing.Size(80, 20);
            this.txtNbIterCalib.TabIndex = 7;
            // 
            // lblLambda1
            // 
            this.lblLambda1.AutoSize = true;
            this.lblLambda1.Location = new System.Drawing.Point(8, 127);
            this.lblLambda1.Name = "lblLambda1";
            this.lblLambda1.TabIndex = 8;
            this.lblLambda1.Text = "Lambda 1 (A) / ordre :";
            // 
            // txtLambda1
            // 
            this.txtLambda1.Location = new System.Drawing.Point(150, 124);
            this.txtLambda1.Name = "txtLambda1";
            this.txtLambda1.Size = new System.Drawing.Size(70, 20);
            this.txtLambda1.TabIndex = 9;
            // 
            // txtOrdre1
            // 
            this.txtOrdre1.Location = new System.Drawing.Point(226, 124);
            this.txtOrdre1.Name = "txtOrdre1";
            this.txtOrdre1.Size = new System.Drawing.Size(54, 20);
            this.txtOrdre1.TabIndex = 10;
            // 
            // lblLambda2
            // 
            this.lblLambda2.AutoSize = true;
            this.lblLambda2.Location = new System.Drawing.Point(8, 153);
            this.lblLambda2.Name = "lblLambda2";
            this.lblLambda2.TabIndex = 11;
            this.lblLambda2.Text = "Lambda 2 (A) / ordre :";
            // 
            // txtLambda2
            // 
            this.txtLambda2.Location = new System.Drawing.Point(150, 150);
            this.txtLambda2.Name = "txtLambda2";
            this.txtLambda2.Size = new System.Drawing.Size(70, 20);
            this.txtLambda2.TabIndex = 12;
            // 
            // txtOrdre2
            // 
            this.txtOrdre2.Location = new System.Drawing.Point(226, 150);
            this.txtOrdre2.Name = "txtOrdre2";
            this.txtOrdre2.Size = new System.Drawing.Size(54, 20);
            this.txtOrdre2.TabIndex = 13;
            // 
            // lblLambda3
            // 
            this.lblLambda3.AutoSize = true;
            this.lblLambda3.Location = new System.Drawing.Point(8, 179);
            this.lblLambda3.Name = "lblLambda3";
            this.lblLambda3.TabIndex = 14;
            this.lblLambda3.Text = "Lambda 3 (A) / ordre :";
            // 
            // txtLambda3
            // 
            this.txtLambda3.Location = new System.Drawing.Point(150, 176);
            this.txtLambda3.Name = "txtLambda3";
            this.txtLambda3.Size = new System.Drawing.Size(70, 20);
            this.txtLambda3.TabIndex = 15;
            // 
            // txtOrdre3
            // 
            this.txtOrdre3.Location = new System.Drawing.Point(226, 176);
            this.txtOrdre3.Name = "txtOrdre3";
            this.txtOrdre3.Size = new System.Drawing.Size(54, 20);
            this.txtOrdre3.TabIndex = 16;
            // 
            // grpSpectro
            // 
            this.grpSpectro.Controls.Add(this.lblAlpha);
            this.grpSpectro.Controls.Add(this.txtAlpha);
            this.grpSpectro.Controls.Add(this.lblGamma);
            this.grpSpectro.Controls.Add(this.txtGamma);
            this.grpSpectro.Controls.Add(this.lblNbTraits);
            this.grpSpectro.Controls.Add(this.txtNbTraits);
            this.grpSpectro.Controls.Add(this.lblFocale);
            this.grpSpectro.Controls.Add(this.txtFocale);
            this.grpSpectro.Controls.Add(this.lblPixel);
            this.grpSpectro.Controls.Add(this.txtPixel);
            this.grpSpectro.Controls.Add(this.lblTailleX);
            this.grpSpectro.Controls.Add(this.txtTailleX);
            this.grpSpectro.Controls.Add(this.lblTailleY);
            this.grpSpectro.Controls.Add(this.txtTailleY);
            this.grpSpectro.Location = new System.Drawing.Point(324, 8);
            this.grpSpectro.Name = "grpSpectro";
            this.grpSpectro.Size = new System.Drawing.Size(300, 208);
            this.grpSpectro.TabIndex = 2;
            this.grpSpectro.TabStop = false;
            this.grpSpectro.Text = "Spectrographe";
            // 
            // lblAlpha
            // 
            this.lblAlpha.AutoSize = true;
            this.lblAlpha.Location = new System.Drawing.Point(8, 23);
            this.lblAlpha.Name = "lblAlpha";
            this.lblAlpha.TabIndex = 0;
            this.lblAlpha.Text = "Angle alpha (degrés) :";
            // 
            // txtAlpha
            // 
            this.txtAlpha.Location = new System.Drawing.Point(200, 20);
            this.txtAlpha.Name = "txtAlpha";
            this.txtAlpha.Size = new System.Drawing.Size(80, 20);
            this.txtAlpha.TabIndex = 1;
            // 
            // lblGamma
            // 
            this.lblGamma.AutoSize = true;
            this.lblGamma.Location = new System.Drawing.Point(8, 49);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.TabIndex = 2;
            this.lblGamma.Text = "Angle gamma (degrés) :";
            // 
            // txtGamma
            // 
            this.txtGamma.Location = new System.Drawing.Point(200, 46);
            this.txtGamma.Name = "txtGamma";
            this.txtGamma.Size = new System.Drawing.Size(80, 20);
            this.txtGamma.TabIndex = 3;
            // 
            // lblNbTraits
            // 
            this.lblNbTraits.AutoSize = true;
            this.lblNbTraits.Location = new System.Drawing.Point(8, 75);
            this.lblNbTraits.Name = "lblNbTraits";
            this.lblNbTraits.TabIndex = 4;
            this.lblNbTraits.Text = "Traits par mm :";
            // 
            // txtNbTraits
            // 
            this.txtNbTraits.Location = new System.Drawing.Point(200, 72);
            this.txtNbTraits.Name = "txtNbTraits";
            this.txtNbTraits.Size = new System.Drawing.Size(80, 20);
            this.txtNbTraits.TabIndex = 5;
            // 
            // lblFocale
            // 
            this.lblFocale.AutoSize = true;
            this.lblFocale.Location = new System.Drawing.Point(8, 101);
            this.lblFocale.Name = "lblFocale";
            this.lblFocale.TabIndex = 6;
            this.lblFocale.Text = "Focale de la caméra (mm) :";
            // 
            // txtFocale
            // 
            this.txtFocale.Location = new System.Drawing.Point(200, 98);
            this.txtFocale.Name = "txtFocale";
            this.txtFocale.Size = new System.Drawing.Size(80, 20);
            this.txtFocale.TabIndex = 7;
            // 
            // lblPixel
            // 
            this.lblPixel.AutoSize = true;
            this.lblPixel.Location = new System.Drawing.Point(8, 127);
            this.lblPixel.Name = "lblPixel";
            this.lblPixel.TabIndex = 8;
            this.lblPixel.Text = "Taille des pixels (microns) :";
            // 
            // txtPixel
            // 
            this.txtPixel.Location = new System.Drawing.Point(200, 124);
            this.txtPixel.Name = "txtPixel";
            this.txtPixel.Size = new System.Drawing.Size(80, 20);
            this.txtPixel.TabIndex = 9;
            // 
            // lblTailleX
            // 
            this.lblTailleX.AutoSize = true;
            this.lblTailleX.Location = new System.Drawing.Point(8, 153);
            this.lblTailleX.Name = "lblTailleX";
            this.lblTailleX.TabIndex = 10;
            this.lblTailleX.Text = "Taille X de l'image (px) :";
            // 
            // txtTailleX
            // 
            this.txtTailleX.Location = new System.Drawing.Point(200, 150);
            this.txtTailleX.Name = "txtTailleX";
            this.txtTailleX.Size = new System.Drawing.Size(80, 20);
            this.txtTailleX.TabIndex = 11;
            // 
            // lblTailleY
            // 
            this.lblTailleY.AutoSize = true;
            this.lblTailleY.Location = new System.Drawing.Point(8, 179);
            this.lblTailleY.Name = "lblTailleY";
            this.lblTailleY.TabIndex = 12;
            this.lblTailleY.Text = "Taille Y de l'image (px) :";
            // 
            // txtTailleY
            // 
            this.txtTailleY.Location = new System.Drawing.Point(200, 176);
            this.txtTailleY.Name = "txtTailleY";
            this.txtTailleY.Size = new System.Drawing.Size(80, 20);
            this.txtTailleY.TabIndex = 13;
            // 
            // grpExtraction
            // 
            this.grpExtraction.Controls.Add(this.lblBinning);
            this.grpExtraction.Controls.Add(this.txtBinning);
            this.grpExtraction.Controls.Add(this.lblCosmicRay);
            this.grpExtraction.Controls.Add(this.txtCosmicRay);
            this.grpExtraction.Controls.Add(this.lblResolution);
            this.grpExtraction.Controls.Add(this.txtResolution);
            this.grpExtraction.Controls.Add(this.lblOptCoef);
            this.grpExtraction.Controls.Add(this.txtOptCoef);
            this.grpExtraction.Controls.Add(this.lblGain);
            this.grpExtraction.Controls.Add(this.txtGain);
            this.grpExtraction.Controls.Add(this.lblRon);
            this.grpExtraction.Controls.Add(this.txtRon);
            this.grpExtraction.Location = new System.Drawing.Point(324, 222);
            this.grpExtraction.Name = "grpExtraction";
            this.grpExtraction.Size = new System.Drawing.Size(300, 182);
            this.grpExtraction.TabIndex = 3;
            this.grpExtraction.TabStop = false;
            this.grpExtraction.Text = "Extraction";
            // 
            // lblBinning
            // 
            this.lblBinning.AutoSize = true;
            this.lblBinning.Location = new System.Drawing.Point(8, 23);
            this.lblBinning.Name = "lblBinning";
            this.lblBinning.TabIndex = 0;
            this.lblBinning.Text = "Largeur de binning (px) :";
            // 
            // txtBinning
            // 
            this.txtBinning.Location = new System.Drawing.Point(200, 20);
            this.txtBinning.Name = "txtBinning";
            this.txtBinning.Size = new System.Drawing.Size(80, 20);
            this.txtBinning.TabIndex = 1;
            // 
            // lblCosmicRay
            // 
            this.lblCosmicRay.AutoSize = true;
            this.lblCosmicRay.Location = new System.Drawing.Point(8, 49);
            this.lblCosmicRay.Name = "lblCosmicRay";
            this.lblCosmicRay.TabIndex = 2;
            this.lblCosmicRay.Text = "Seuil des rayons cosmiques :";
            // 
            // txtCosmicRay
            // 
            this.txtCosmicRay.Location = new System.Drawing.Point(200, 46);
            this.txtCosmicRay.Name = "txtCosmicRay";
            this.txtCosmicRay.Size = new System.Drawing.Size(80, 20);
            this.txtCosmicRay.TabIndex = 3;
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(8, 75);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.TabIndex = 4;
            this.lblResolution.Text = "Pouvoir de résolution :";
            // 
            // txtResolution
            // 
            this.txtResolution.Location = new System.Drawing.Point(200, 72);
            this.txtResolution.Name = "txtResolution";
            this.txtResolution.Size = new System.Drawing.Size(80, 20);
            this.txtResolution.TabIndex = 5;
            // 
            // lblOptCoef
            // 
            this.lblOptCoef.AutoSize = true;
            this.lblOptCoef.Location = new System.Drawing.Point(8, 101);
            this.lblOptCoef.Name = "lblOptCoef";
            this.lblOptCoef.TabIndex = 6;
            this.lblOptCoef.Text = "Coefficient de réjection :";
            // 
            // txtOptCoef
            // 
            this.txtOptCoef.Location = new System.Drawing.Point(200, 98);
            this.txtOptCoef.Name = "txtOptCoef";
            this.txtOptCoef.Size = new System.Drawing.Size(80, 20);
            this.txtOptCoef.TabIndex = 7;
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.Location = new System.Drawing.Point(8, 127);
            this.lblGain.Name = "lblGain";
            this.lblGain.TabIndex = 8;
            this.lblGain.Text = "Gain (e-/ADU) :";
            // 
            // txtGain
            // 
            this.txtGain.Location = new System.Drawing.Point(200, 124);
            this.txtGain.Name = "txtGain";
            this.txtGain.Size = new System.Drawing.Size(80, 20);
            this.txtGain.TabIndex = 9;
            // 
            // lblRon
            // 
            this.lblRon.AutoSize = true;
            this.lblRon.Location = new System.Drawing.Point(8, 153);
            this.lblRon.Name = "lblRon";
            this.lblRon.TabIndex = 10;
            this.lblRon.Text = "Bruit de lecture (e-) :";
            // 
            // txtRon
            // 
            this.txtRon.Location = new System.Drawing.Point(200, 150);
            this.txtRon.Name = "txtRon";
            this.txtRon.Size = new System.Drawing.Size(80, 20);
            this.txtRon.TabIndex = 11;
            // 
            // grpLambdaFile
            // 
            this.grpLambdaFile.Controls.Add(this.lblNumeroOrdre);
            this.grpLambdaFile.Controls.Add(this.txtNumeroOrdre);
            this.grpLambdaFile.Controls.Add(this.lblLambda0);
            this.grpLambdaFile.Controls.Add(this.txtLambda0);
            this.grpLambdaFile.Controls.Add(this.lblRecover);
            this.grpLambdaFile.Controls.Add(this.txtRecover);
            this.grpLambdaFile.Controls.Add(this.lblDefLambdaFile);
            this.grpLambdaFile.Controls.Add(this.txtDefLambdaFile);
            this.grpLambdaFile.Controls.Add(this.btnDefLambda);
            this.grpLambdaFile.Location = new System.Drawing.Point(12, 410);
            this.grpLambdaFile.Name = "grpLambdaFile";
            this.grpLambdaFile.Size = new System.Drawing.Size(300, 156);
            this.grpLambdaFile.TabIndex = 4;
            this.grpLambdaFile.TabStop = false;
            this.grpLambdaFile.Text = "Fichier des domaines spectraux";
            // 
            // lblNumeroOrdre
            // 
            this.lblNumeroOrdre.AutoSize = true;
            this.lblNumeroOrdre.Location = new System.Drawing.Point(8, 23);
            this.lblNumeroOrdre.Name = "lblNumeroOrdre";
            this.lblNumeroOrdre.TabIndex = 0;
            this.lblNumeroOrdre.Text = "Numéro d'ordre de Lambda 0 :";
            // 
            // txtNumeroOrdre
            // 
            this.txtNumeroOrdre.Location = new System.Drawing.Point(200, 20);
            this.txtNumeroOrdre.Name = "txtNumeroOrdre";
            this.txtNumeroOrdre.Size = new System.Drawing.Size(80, 20);
            this.txtNumeroOrdre.TabIndex = 1;
            // 
            // lblLambda0
            // 
            this.lblLambda0.AutoSize = true;
            this.lblLambda0.Location = new System.Drawing.Point(8, 49);
            this.lblLambda0.Name = "lblLambda0";
            this.lblLambda0.TabIndex = 2;
            this.lblLambda0.Text = "Lambda 0 (A) :";
            // 
            // txtLambda0
            // 
            this.txtLambda0.Location = new System.Drawing.Point(200, 46);
            this.txtLambda0.Name = "txtLambda0";
            this.txtLambda0.Size = new System.Drawing.Size(80, 20);
            this.txtLambda0.TabIndex = 3;
            // 
            // lblRecover
            // 
            this.lblRecover.AutoSize = true;
            this.lblRecover.Location = new System.Drawing.Point(8, 75);
            this.lblRecover.Name = "lblRecover";
            this.lblRecover.TabIndex = 4;
            this.lblRecover.Text = "Recouvrement (%) :";
            // 
            // txtRecover
            // 
            this.txtRecover.Location = new System.Drawing.Point(200, 72);
            this.txtRecover.Name = "txtRecover";
            this.txtRecover.Size = new System.Drawing.Size(80, 20);
            this.txtRecover.TabIndex = 5;
            // 
            // lblDefLambdaFile
            // 
            this.lblDefLambdaFile.AutoSize = true;
            this.lblDefLambdaFile.Location = new System.Drawing.Point(8, 101);
            this.lblDefLambdaFile.Name = "lblDefLambdaFile";
            this.lblDefLambdaFile.TabIndex = 6;
            this.lblDefLambdaFile.Text = "Nom du fichier (calib\\) :";
            // 
            // txtDefLambdaFile
            // 
            this.txtDefLambdaFile.Location = new System.Drawing.Point(200, 98);
            this.txtDefLambdaFile.Name = "txtDefLambdaFile";
            this.txtDefLambdaFile.Size = new System.Drawing.Size(80, 20);
            this.txtDefLambdaFile.TabIndex = 7;
            // 
            // btnDefLambda
            // 
            this.btnDefLambda.Location = new System.Drawing.Point(150, 124);
            this.btnDefLambda.Name = "btnDefLambda";
            this.btnDefLambda.Size = new System.Drawing.Size(130, 24);
            this.btnDefLambda.TabIndex = 8;
            this.btnDefLambda.Text = "Générer le fichier";
            this.btnDefLambda.UseVisualStyleBackColor = true;
            this.btnDefLambda.Click += new System.EventHandler(this.btnDefLambda_Click);
            // 
            // grpControle
            // 
            this.grpControle.Controls.Add(this.chkDrawZone);
            this.grpControle.Controls.Add(this.chkTest2);
            this.grpControle.Controls.Add(this.chkTest);
            this.grpControle.Location = new System.Drawing.Point(324, 410);
            this.grpControle.Name = "grpControle";
            this.grpControle.Size = new System.Drawing.Size(300, 104);
            this.grpControle.TabIndex = 5;
            this.grpControle.TabStop = false;
            this.grpControle.Text = "Contrôle";
            // 
            // chkDrawZone
            // 
            this.chkDrawZone.AutoSize = true;
            this.chkDrawZone.Location = new System.Drawing.Point(8, 22);
            this.chkDrawZone.Name = "chkDrawZone";
            this.chkDrawZone.TabIndex = 0;
            this.chkDrawZone.Text = "Tracer les zones de mesure";
            this.chkDrawZone.UseVisualStyleBackColor = true;
            // 
            // chkTest2
            // 
            this.chkTest2.AutoSize = true;
            this.chkTest2.Location = new System.Drawing.Point(8, 48);
            this.chkTest2.Name = "chkTest2";
            this.chkTest2.TabIndex = 1;
            this.chkTest2.Text = "Test : arrêt après la trace des ordres";
            this.chkTest2.UseVisualStyleBackColor = true;
            // 
            // chkTest
            // 
            this.chkTest.AutoSize = true;
            this.chkTest.Location = new System.Drawing.Point(8, 74);
            this.chkTest.Name = "chkTest";
            this.chkTest.TabIndex = 2;
            this.chkTest.Text = "Test : arrêt après l'étalonnage";
            this.chkTest.UseVisualStyleBackColor = true;
            // 
            // btnFermer
            // 
            this.btnFermer.Location = new System.Drawing.Point(536, 540);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(88, 26);
            this.btnFermer.TabIndex = 6;
            this.btnFermer.Text = "Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // DisplaySetupeShel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.grpControle);
            this.Controls.Add(this.grpLambdaFile);
            this.Controls.Add(this.grpExtraction);
            this.Controls.Add(this.grpSpectro);
            this.Controls.Add(this.grpCalib);
            this.Controls.Add(this.grpOrdres);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplaySetupeShel";
            this.ShowInTaskbar = false;
            this.Text = "Réglages eShel";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(636, 578);
            this.grpOrdres.ResumeLayout(false);
            this.grpOrdres.PerformLayout();
            this.grpCalib.ResumeLayout(false);
            this.grpCalib.PerformLayout();
            this.grpSpectro.ResumeLayout(false);
            this.grpSpectro.PerformLayout();
            this.grpExtraction.ResumeLayout(false);
            this.grpExtraction.PerformLayout();
            this.grpLambdaFile.ResumeLayout(false);
            this.grpLambdaFile.PerformLayout();
            this.grpControle.ResumeLayout(false);
            this.grpControle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpOrdres;
        private System.Windows.Forms.Label lblOrdreStart;
        private System.Windows.Forms.TextBox txtOrdreStart;
        private System.Windows.Forms.Label lblOrdreEnd;
        private System.Windows.Forms.TextBox txtOrdreEnd;
        private System.Windows.Forms.Label lblOrdreRef;
        private System.Windows.Forms.TextBox txtOrdreRef;
        private System.Windows.Forms.Label lblRefY;
        private System.Windows.Forms.TextBox txtRefY;
        private System.Windows.Forms.CheckBox chkAutoOrdres;
        private System.Windows.Forms.Label lblSeuil;
        private System.Windows.Forms.TextBox txtSeuil;
        private System.Windows.Forms.GroupBox grpCalib;
        private System.Windows.Forms.Label lblRefWave;
        private System.Windows.Forms.TextBox txtRefWave;
        private System.Windows.Forms.Label lblRefWaveX;
        private System.Windows.Forms.TextBox txtRefWaveX;
        private System.Windows.Forms.Label lblBoxSearch;
        private System.Windows.Forms.TextBox txtBoxSearch;
        private System.Windows.Forms.Label lblNbIterCalib;
        private System.Windows.Forms.TextBox txtNbIterCalib;
        private System.Windows.Forms.Label lblLambda1;
        private System.Windows.Forms.TextBox txtLambda1;
        private System.Windows.Forms.TextBox txtOrdre1;
        private System.Windows.Forms.Label lblLambda2;
        private System.Windows.Forms.TextBox txtLambda2;
        private System.Windows.Forms.TextBox txtOrdre2;
        private System.Windows.Forms.Label lblLambda3;
        private System.Windows.Forms.TextBox txtLambda3;
        private System.Windows.Forms.TextBox txtOrdre3;
        private System.Windows.Forms.GroupBox grpSpectro;
        private System.Windows.Forms.Label lblAlpha;
        private System.Windows.Forms.TextBox txtAlpha;
        private System.Windows.Forms.Label lblGamma;
        private System.Windows.Forms.TextBox txtGamma;
        private System.Windows.Forms.Label lblNbTraits;
        private System.Windows.Forms.TextBox txtNbTraits;
        private System.Windows.Forms.Label lblFocale;
        private System.Windows.Forms.TextBox txtFocale;
        private System.Windows.Forms.Label lblPixel;
        private System.Windows.Forms.TextBox txtPixel;
        private System.Windows.Forms.Label lblTailleX;
        private System.Windows.Forms.TextBox txtTailleX;
        private System.Windows.Forms.Label lblTailleY;
        private System.Windows.Forms.TextBox txtTailleY;
        private System.Windows.Forms.GroupBox grpExtraction;
        private System.Windows.Forms.Label lblBinning;
        private System.Windows.Forms.TextBox txtBinning;
        private System.Windows.Forms.Label lblCosmicRay;
        private System.Windows.Forms.TextBox txtCosmicRay;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.TextBox txtResolution;
        private System.Windows.Forms.Label lblOptCoef;
        private System.Windows.Forms.TextBox txtOptCoef;
        private System.Windows.Forms.Label lblGain;
        private System.Windows.Forms.TextBox txtGain;
        private System.Windows.Forms.Label lblRon;
        private System.Windows.Forms.TextBox txtRon;
        private System.Windows.Forms.GroupBox grpLambdaFile;
        private System.Windows.Forms.Label lblNumeroOrdre;
        private System.Windows.Forms.TextBox txtNumeroOrdre;
        private System.Windows.Forms.Label lblLambda0;
        private System.Windows.Forms.TextBox txtLambda0;
        private System.Windows.Forms.Label lblRecover;
        private System.Windows.Forms.TextBox txtRecover;
        private System.Windows.Forms.Label lblDefLambdaFile;
        private System.Windows.Forms.TextBox txtDefLambdaFile;
        private System.Windows.Forms.Button btnDefLambda;
        private System.Windows.Forms.GroupBox grpControle;
        private System.Windows.Forms.CheckBox chkDrawZone;
        private System.Windows.Forms.CheckBox chkTest2;
        private System.Windows.Forms.CheckBox chkTest;
        private System.Windows.Forms.Button btnFermer;
    }
}
