using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
    private void InitializeComponentPart8()
		{			
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));

			// label376
			// 
			resources.ApplyResources(this.label376, "label376");
			this.label376.Name = "label376";
			// 
			// txtPlot3Y1
			// 
			resources.ApplyResources(this.txtPlot3Y1, "txtPlot3Y1");
			this.txtPlot3Y1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot3Y1.Name = "txtPlot3Y1";
			// 
			// label377
			// 
			resources.ApplyResources(this.label377, "label377");
			this.label377.Name = "label377";
			// 
			// txtPlot3X2
			// 
			resources.ApplyResources(this.txtPlot3X2, "txtPlot3X2");
			this.txtPlot3X2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot3X2.Name = "txtPlot3X2";
			// 
			// txtPlot3X1
			// 
			resources.ApplyResources(this.txtPlot3X1, "txtPlot3X1");
			this.txtPlot3X1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot3X1.Name = "txtPlot3X1";
			// 
			// label378
			// 
			resources.ApplyResources(this.label378, "label378");
			this.label378.Name = "label378";
			// 
			// btnPlot3Go
			// 
			resources.ApplyResources(this.btnPlot3Go, "btnPlot3Go");
			this.btnPlot3Go.Name = "btnPlot3Go";
			this.btnPlot3Go.UseVisualStyleBackColor = true;
			this.btnPlot3Go.Click += new System.EventHandler(this.btnPlot3Go_Click);
			// 
			// txtPlot3In1
			// 
			resources.ApplyResources(this.txtPlot3In1, "txtPlot3In1");
			this.txtPlot3In1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.txtPlot3In1.Name = "txtPlot3In1";
			// 
			// label379
			// 
			resources.ApplyResources(this.label379, "label379");
			this.label379.Name = "label379";
			// 
			// txtPlot3Titre
			// 
			resources.ApplyResources(this.txtPlot3Titre, "txtPlot3Titre");
			this.txtPlot3Titre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.txtPlot3Titre.Name = "txtPlot3Titre";
			// 
			// label380
			// 
			resources.ApplyResources(this.label380, "label380");
			this.label380.Name = "label380";
			// 
			// groupBox8
			// 
			resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.txtPlot2Out);
			this.groupBox8.Controls.Add(this.label90);
			this.groupBox8.Controls.Add(this.txtPlot2Y4);
			this.groupBox8.Controls.Add(this.label71);
			this.groupBox8.Controls.Add(this.txtPlot2Y3);
			this.groupBox8.Controls.Add(this.label89);
			this.groupBox8.Controls.Add(this.chk2axes);
			this.groupBox8.Controls.Add(this.label46);
			this.groupBox8.Controls.Add(this.txtPlot2Y2);
			this.groupBox8.Controls.Add(this.label43);
			this.groupBox8.Controls.Add(this.txtPlot2Y1);
			this.groupBox8.Controls.Add(this.label44);
			this.groupBox8.Controls.Add(this.txtPlot2X2);
			this.groupBox8.Controls.Add(this.txtPlot2X1);
			this.groupBox8.Controls.Add(this.label45);
			this.groupBox8.Controls.Add(this.btnPlot2Go);
			this.groupBox8.Controls.Add(this.txtPlot2In);
			this.groupBox8.Controls.Add(this.label42);
			this.groupBox8.Controls.Add(this.txtPlot2Titre);
			this.groupBox8.Controls.Add(this.label41);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// txtPlot2Out
			// 
			resources.ApplyResources(this.txtPlot2Out, "txtPlot2Out");
			this.txtPlot2Out.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.txtPlot2Out.Name = "txtPlot2Out";
			// 
			// label90
			// 
			resources.ApplyResources(this.label90, "label90");
			this.label90.Name = "label90";
			// 
			// txtPlot2Y4
			// 
			resources.ApplyResources(this.txtPlot2Y4, "txtPlot2Y4");
			this.txtPlot2Y4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot2Y4.Name = "txtPlot2Y4";
			// 
			// label71
			// 
			resources.ApplyResources(this.label71, "label71");
			this.label71.Name = "label71";
			// 
			// txtPlot2Y3
			// 
			resources.ApplyResources(this.txtPlot2Y3, "txtPlot2Y3");
			this.txtPlot2Y3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot2Y3.Name = "txtPlot2Y3";
			// 
			// label89
			// 
			resources.ApplyResources(this.label89, "label89");
			this.label89.Name = "label89";
			// 
			// chk2axes
			// 
			resources.ApplyResources(this.chk2axes, "chk2axes");
			this.chk2axes.Name = "chk2axes";
			this.chk2axes.UseVisualStyleBackColor = true;
			this.chk2axes.CheckedChanged += new System.EventHandler(this.chk2axes_CheckedChanged);
			// 
			// label46
			// 
			resources.ApplyResources(this.label46, "label46");
			this.label46.Name = "label46";
			// 
			// txtPlot2Y2
			// 
			resources.ApplyResources(this.txtPlot2Y2, "txtPlot2Y2");
			this.txtPlot2Y2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot2Y2.Name = "txtPlot2Y2";
			// 
			// label43
			// 
			resources.ApplyResources(this.label43, "label43");
			this.label43.Name = "label43";
			// 
			// txtPlot2Y1
			// 
			resources.ApplyResources(this.txtPlot2Y1, "txtPlot2Y1");
			this.txtPlot2Y1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot2Y1.Name = "txtPlot2Y1";
			// 
			// label44
			// 
			resources.ApplyResources(this.label44, "label44");
			this.label44.Name = "label44";
			// 
			// txtPlot2X2
			// 
			resources.ApplyResources(this.txtPlot2X2, "txtPlot2X2");
			this.txtPlot2X2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot2X2.Name = "txtPlot2X2";
			// 
			// txtPlot2X1
			// 
			resources.ApplyResources(this.txtPlot2X1, "txtPlot2X1");
			this.txtPlot2X1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlot2X1.Name = "txtPlot2X1";
			// 
			// label45
			// 
			resources.ApplyResources(this.label45, "label45");
			this.label45.Name = "label45";
			// 
			// btnPlot2Go
			// 
			resources.ApplyResources(this.btnPlot2Go, "btnPlot2Go");
			this.btnPlot2Go.Name = "btnPlot2Go";
			this.btnPlot2Go.UseVisualStyleBackColor = true;
			this.btnPlot2Go.Click += new System.EventHandler(this.btnPlot2Go_Click);
			// 
			// txtPlot2In
			// 
			resources.ApplyResources(this.txtPlot2In, "txtPlot2In");
			this.txtPlot2In.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.txtPlot2In.Name = "txtPlot2In";
			// 
			// label42
			// 
			resources.ApplyResources(this.label42, "label42");
			this.label42.Name = "label42";
			// 
			// txtPlot2Titre
			// 
			resources.ApplyResources(this.txtPlot2Titre, "txtPlot2Titre");
			this.txtPlot2Titre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.txtPlot2Titre.Name = "txtPlot2Titre";
			// 
			// label41
			// 
			resources.ApplyResources(this.label41, "label41");
			this.label41.Name = "label41";
			// 
			// groupBox7
			// 
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Controls.Add(this.chkEchelleAuto);
			this.groupBox7.Controls.Add(this.txtPlotTitre);
			this.groupBox7.Controls.Add(this.label40);
			this.groupBox7.Controls.Add(this.chkTitreAuto);
			this.groupBox7.Controls.Add(this.txtPlotY2);
			this.groupBox7.Controls.Add(this.label6);
			this.groupBox7.Controls.Add(this.txtPlotY1);
			this.groupBox7.Controls.Add(this.label37);
			this.groupBox7.Controls.Add(this.txtPlotX2);
			this.groupBox7.Controls.Add(this.label38);
			this.groupBox7.Controls.Add(this.txtPlotX1);
			this.groupBox7.Controls.Add(this.label39);
			this.groupBox7.Controls.Add(this.btnPlotFull);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// chkEchelleAuto
			// 
			resources.ApplyResources(this.chkEchelleAuto, "chkEchelleAuto");
			this.chkEchelleAuto.Name = "chkEchelleAuto";
			this.chkEchelleAuto.UseVisualStyleBackColor = true;
			// 
			// txtPlotTitre
			// 
			resources.ApplyResources(this.txtPlotTitre, "txtPlotTitre");
			this.txtPlotTitre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.txtPlotTitre.Name = "txtPlotTitre";
			// 
			// label40
			// 
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			// 
			// chkTitreAuto
			// 
			resources.ApplyResources(this.chkTitreAuto, "chkTitreAuto");
			this.chkTitreAuto.Name = "chkTitreAuto";
			this.chkTitreAuto.UseVisualStyleBackColor = true;
			// 
			// txtPlotY2
			// 
			resources.ApplyResources(this.txtPlotY2, "txtPlotY2");
			this.txtPlotY2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlotY2.Name = "txtPlotY2";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// txtPlotY1
			// 
			resources.ApplyResources(this.txtPlotY1, "txtPlotY1");
			this.txtPlotY1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlotY1.Name = "txtPlotY1";
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// txtPlotX2
			// 
			resources.ApplyResources(this.txtPlotX2, "txtPlotX2");
			this.txtPlotX2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlotX2.Name = "txtPlotX2";
			// 
			// label38
			// 
			resources.ApplyResources(this.label38, "label38");
			this.label38.Name = "label38";
			// 
			// txtPlotX1
			// 
			resources.ApplyResources(this.txtPlotX1, "txtPlotX1");
			this.txtPlotX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlotX1.Name = "txtPlotX1";
			// 
			// label39
			// 
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			// 
			// btnPlotFull
			// 
			resources.ApplyResources(this.btnPlotFull, "btnPlotFull");
			this.btnPlotFull.Name = "btnPlotFull";
			this.btnPlotFull.UseVisualStyleBackColor = true;
			this.btnPlotFull.Click += new System.EventHandler(this.btnPlotFull_Click);
			// 
			// Divers
			// 
			resources.ApplyResources(this.Divers, "Divers");
            this.Divers.Controls.Add(this.tabControl4);
			this.Divers.Name = "Divers";
			this.Divers.UseVisualStyleBackColor = true;
			// 
			// tabControl4
			// 
			resources.ApplyResources(this.tabControl4, "tabControl4");
			this.tabControl4.Controls.Add(this.tabPage5);
			this.tabControl4.Controls.Add(this.tabPage2);
			this.tabControl4.Controls.Add(this.tabPage6);
			this.tabControl4.Controls.Add(this.tabPage14);
			this.tabControl4.Controls.Add(this.tabPage7);
			this.tabControl4.Controls.Add(this.tabPage9);
			this.tabControl4.Controls.Add(this.tabPage15);
			this.tabControl4.Controls.Add(this.tabPage10);
			this.tabControl4.Controls.Add(this.tabPage11);
			this.tabControl4.Name = "tabControl4";
			this.tabControl4.SelectedIndex = 0;

			// 
			// tabPage5
			// 
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Controls.Add(this.groupBox50);
			this.tabPage5.Controls.Add(this.txtOutInfo4);
			this.tabPage5.Controls.Add(this.groupBox49);
			this.tabPage5.Controls.Add(this.groupBox27);
			this.tabPage5.Controls.Add(this.groupBox26);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;

			// 
			// groupBox50
			// 
			resources.ApplyResources(this.groupBox50, "groupBox50");
			this.groupBox50.Controls.Add(this.btnPrecGo);
			this.groupBox50.Controls.Add(this.txtPrecAnnee);
			this.groupBox50.Controls.Add(this.label303);
			this.groupBox50.Controls.Add(this.label57);
			this.groupBox50.Controls.Add(this.txtPrecSec);
			this.groupBox50.Controls.Add(this.label241);
			this.groupBox50.Controls.Add(this.txtPrecMin);
			this.groupBox50.Controls.Add(this.label294);
			this.groupBox50.Controls.Add(this.txtPrecDeg);
			this.groupBox50.Controls.Add(this.label295);
			this.groupBox50.Controls.Add(this.label296);
			this.groupBox50.Controls.Add(this.txtPrecSeconde);
			this.groupBox50.Controls.Add(this.label298);
			this.groupBox50.Controls.Add(this.txtPrecMinute);
			this.groupBox50.Controls.Add(this.label300);
			this.groupBox50.Controls.Add(this.txtPrecHeure);
			this.groupBox50.Controls.Add(this.label302);
			this.groupBox50.Name = "groupBox50";
			this.groupBox50.TabStop = false;
			// 
			// btnPrecGo
			// 
			resources.ApplyResources(this.btnPrecGo, "btnPrecGo");
			this.btnPrecGo.Name = "btnPrecGo";
			this.btnPrecGo.UseVisualStyleBackColor = true;
			this.btnPrecGo.Click += new System.EventHandler(this.btnPrecGo_Click);
			// 
			// txtPrecAnnee
			// 
			resources.ApplyResources(this.txtPrecAnnee, "txtPrecAnnee");
			this.txtPrecAnnee.Name = "txtPrecAnnee";
			// 
			// label303
			// 
			resources.ApplyResources(this.label303, "label303");
			this.label303.Name = "label303";
			// 
			// label57
			// 
			resources.ApplyResources(this.label57, "label57");
			this.label57.Name = "label57";
			// 
			// txtPrecSec
			// 
			resources.ApplyResources(this.txtPrecSec, "txtPrecSec");
			this.txtPrecSec.Name = "txtPrecSec";
			// 
			// label241
			// 
			resources.ApplyResources(this.label241, "label241");
			this.label241.Name = "label241";
			// 
			// txtPrecMin
			// 
			resources.ApplyResources(this.txtPrecMin, "txtPrecMin");
			this.txtPrecMin.Name = "txtPrecMin";
			// 
			// label294
			// 
			resources.ApplyResources(this.label294, "label294");
			this.label294.Name = "label294";
			// 
			// txtPrecDeg
			// 
			resources.ApplyResources(this.txtPrecDeg, "txtPrecDeg");
			this.txtPrecDeg.Name = "txtPrecDeg";
			// 
			// label295
			// 
			resources.ApplyResources(this.label295, "label295");
			this.label295.Name = "label295";
			// 
			// label296
			// 
			resources.ApplyResources(this.label296, "label296");
			this.label296.Name = "label296";
			// 
			// txtPrecSeconde
			// 
			resources.ApplyResources(this.txtPrecSeconde, "txtPrecSeconde");
			this.txtPrecSeconde.Name = "txtPrecSeconde";
			// 
			// label298
			// 
			resources.ApplyResources(this.label298, "label298");
			this.label298.Name = "label298";
			// 
			// txtPrecMinute
			// 
			resources.ApplyResources(this.txtPrecMinute, "txtPrecMinute");
			this.txtPrecMinute.Name = "txtPrecMinute";
			// 
			// label300
			// 
			resources.ApplyResources(this.label300, "label300");
			this.label300.Name = "label300";
			// 
			// txtPrecHeure
			// 
			resources.ApplyResources(this.txtPrecHeure, "txtPrecHeure");
			this.txtPrecHeure.Name = "txtPrecHeure";
			// 
			// label302
			// 
			resources.ApplyResources(this.label302, "label302");
			this.label302.Name = "label302";
			// 
			// txtOutInfo4
			// 
			resources.ApplyResources(this.txtOutInfo4, "txtOutInfo4");
			this.txtOutInfo4.BackColor = System.Drawing.Color.White;
			this.txtOutInfo4.Name = "txtOutInfo4";
			this.txtOutInfo4.ReadOnly = true;
			// 
			// groupBox49
			// 
			resources.ApplyResources(this.groupBox49, "groupBox49");
			this.groupBox49.Controls.Add(this.label271);
			this.groupBox49.Controls.Add(this.btnRVGo);
			this.groupBox49.Controls.Add(this.chkRVInversion);
			this.groupBox49.Controls.Add(this.txtRVOut);
			this.groupBox49.Controls.Add(this.label269);
			this.groupBox49.Controls.Add(this.txtRVIn);
			this.groupBox49.Controls.Add(this.label268);
			this.groupBox49.Controls.Add(this.label267);
			this.groupBox49.Controls.Add(this.txtRVIncrement);
			this.groupBox49.Controls.Add(this.label266);
			this.groupBox49.Controls.Add(this.label265);
			this.groupBox49.Controls.Add(this.txtRVLambda);
			this.groupBox49.Controls.Add(this.label264);
			this.groupBox49.Name = "groupBox49";
			this.groupBox49.TabStop = false;
			// 
			// label271
			// 
			resources.ApplyResources(this.label271, "label271");
			this.label271.Name = "label271";
			// 
			// btnRVGo
			// 
			resources.ApplyResources(this.btnRVGo, "btnRVGo");
			this.btnRVGo.Name = "btnRVGo";
			this.btnRVGo.UseVisualStyleBackColor = true;
			this.btnRVGo.Click += new System.EventHandler(this.btnRVGo_Click);
			// 
			// chkRVInversion
			// 
			resources.ApplyResources(this.chkRVInversion, "chkRVInversion");
			this.chkRVInversion.Name = "chkRVInversion";
			this.chkRVInversion.UseVisualStyleBackColor = true;
			// 
			// txtRVOut
			// 
			resources.ApplyResources(this.txtRVOut, "txtRVOut");
			this.txtRVOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
			this.txtRVOut.Name = "txtRVOut";
			// 
			// label269
			// 
			resources.ApplyResources(this.label269, "label269");
			this.label269.Name = "label269";
			// 
			// txtRVIn
			// 
			resources.ApplyResources(this.txtRVIn, "txtRVIn");
			this.txtRVIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.txtRVIn.Name = "txtRVIn";
			// 
			// label268
			// 
			resources.ApplyResources(this.label268, "label268");
			this.label268.Name = "label268";
			// 
			// label267
			// 
			resources.ApplyResources(this.label267, "label267");
			this.label267.Name = "label267";
			// 
			// txtRVIncrement
			// 
			resources.ApplyResources(this.txtRVIncrement, "txtRVIncrement");
			this.txtRVIncrement.Name = "txtRVIncrement";
			// 
			// label266
			// 
			resources.ApplyResources(this.label266, "label266");
			this.label266.Name = "label266";
			// 
			// label265
			// 
			resources.ApplyResources(this.label265, "label265");
			this.label265.Name = "label265";
			// 
			// txtRVLambda
			// 
			resources.ApplyResources(this.txtRVLambda, "txtRVLambda");
			this.txtRVLambda.Name = "txtRVLambda";
			// 
			// label264
			// 
			resources.ApplyResources(this.label264, "label264");
			this.label264.Name = "label264";
			// 
			// groupBox27
			// 
			resources.ApplyResources(this.groupBox27, "groupBox27");
			this.groupBox27.Controls.Add(this.txtShiftIn);
			this.groupBox27.Controls.Add(this.label136);
			this.groupBox27.Controls.Add(this.radioShift_angstroms);
			this.groupBox27.Controls.Add(this.radioShift_kms);
			this.groupBox27.Controls.Add(this.txtShiftVitesse);
			this.groupBox27.Controls.Add(this.lblShift_mode);
			this.groupBox27.Controls.Add(this.txtShiftOut);
			this.groupBox27.Controls.Add(this.label135);
			this.groupBox27.Controls.Add(this.btnShiftGo);
			this.groupBox27.Name = "groupBox27";
			this.groupBox27.TabStop = false;
			// 
			// txtShiftIn
			// 
			resources.ApplyResources(this.txtShiftIn, "txtShiftIn");
			this.txtShiftIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.txtShiftIn.Name = "txtShiftIn";
			// 
			// label136
			// 
			resources.ApplyResources(this.label136, "label136");
			this.label136.Name = "label136";
			// 
			// radioShift_angstroms
			// 
			resources.ApplyResources(this.radioShift_angstroms, "radioShift_angstroms");
			this.radioShift_angstroms.Name = "radioShift_angstroms";
			this.radioShift_angstroms.TabStop = true;
			this.radioShift_angstroms.UseVisualStyleBackColor = true;
			this.radioShift_angstroms.CheckedChanged += new System.EventHandler(this.radioShift_angstroms_CheckedChanged);
			// 
			// radioShift_kms
			// 
			resources.ApplyResources(this.radioShift_kms, "radioShift_kms");
			this.radioShift_kms.Name = "radioShift_kms";
			this.radioShift_kms.TabStop = true;
			this.radioShift_kms.UseVisualStyleBackColor = true;
			this.radioShift_kms.CheckedChanged += new System.EventHandler(this.radioShift_kms_CheckedChanged);
			// 
			// txtShiftVitesse
			// 
			resources.ApplyResources(this.txtShiftVitesse, "txtShiftVitesse");
			this.txtShiftVitesse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtShiftVitesse.Name = "txtShiftVitesse";
			// 
			// lblShift_mode
			// 
			resources.ApplyResources(this.lblShift_mode, "lblShift_mode");
			this.lblShift_mode.Name = "lblShift_mode";
			// 
			// txtShiftOut
			// 
			resources.ApplyResources(this.txtShiftOut, "txtShiftOut");
			this.txtShiftOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
			this.txtShiftOut.Name = "txtShiftOut";
			// 
			// label135
			// 
			resources.ApplyResources(this.label135, "label135");
			this.label135.Name = "label135";
			// 
			// btnShiftGo
			// 
			resources.ApplyResources(this.btnShiftGo, "btnShiftGo");
			this.btnShiftGo.Name = "btnShiftGo";
			this.btnShiftGo.UseVisualStyleBackColor = true;
			this.btnShiftGo.Click += new System.EventHandler(this.btnShiftGo_Click);
			// 
			// groupBox26
			// 
			resources.ApplyResources(this.groupBox26, "groupBox26");
			this.groupBox26.Controls.Add(this.lblHelioMagnitude);
			this.groupBox26.Controls.Add(this.lblHelioType);
			this.groupBox26.Controls.Add(this.txt_ObjetSimbad);
			this.groupBox26.Controls.Add(this.label293);
			this.groupBox26.Controls.Add(this.btnGetSimbad);
			this.groupBox26.Controls.Add(this.label123);
			this.groupBox26.Controls.Add(this.txtHelioSec);
			this.groupBox26.Controls.Add(this.label124);
			this.groupBox26.Controls.Add(this.txtHelioMin);
			this.groupBox26.Controls.Add(this.label125);
			this.groupBox26.Controls.Add(this.txtHelioDeg);
			this.groupBox26.Controls.Add(this.label126);
			this.groupBox26.Controls.Add(this.label127);
			this.groupBox26.Controls.Add(this.txtHelioSeconde);
			this.groupBox26.Controls.Add(this.label128);
			this.groupBox26.Controls.Add(this.txtHelioMinute);
			this.groupBox26.Controls.Add(this.label129);
			this.groupBox26.Controls.Add(this.txtHelioHeure);
			this.groupBox26.Controls.Add(this.label130);
			this.groupBox26.Controls.Add(this.txtHelioAnnee);
			this.groupBox26.Controls.Add(this.label131);
			this.groupBox26.Controls.Add(this.txtHelioMois);
			this.groupBox26.Controls.Add(this.label132);
			this.groupBox26.Controls.Add(this.btnHelioGo);
			this.groupBox26.Controls.Add(this.txtHelioJour);
			this.groupBox26.Controls.Add(this.label133);
			this.groupBox26.Name = "groupBox26";
			this.groupBox26.TabStop = false;
			// 
			// lblHelioMagnitude
			// 
			resources.ApplyResources(this.lblHelioMagnitude, "lblHelioMagnitude");
			this.lblHelioMagnitude.Name = "lblHelioMagnitude";
			// 
			// lblHelioType
			// 
			resources.ApplyResources(this.lblHelioType, "lblHelioType");
			this.lblHelioType.Name = "lblHelioType";
			// 
			// txt_ObjetSimbad
			// 
			resources.ApplyResources(this.txt_ObjetSimbad, "txt_ObjetSimbad");
			this.txt_ObjetSimbad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txt_ObjetSimbad.Name = "txt_ObjetSimbad";
			// 
			// label293
			// 
			resources.ApplyResources(this.label293, "label293");
			this.label293.Name = "label293";
			// 
			// btnGetSimbad
			// 
			resources.ApplyResources(this.btnGetSimbad, "btnGetSimbad");
			this.btnGetSimbad.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.btnGetSimbad.Name = "btnGetSimbad";
			this.btnGetSimbad.UseVisualStyleBackColor = true;
			this.btnGetSimbad.Click += new System.EventHandler(this.btnGetSimbad_Click);
			// 
			// label123
			// 
			resources.ApplyResources(this.label123, "label123");
			this.label123.Name = "label123";
			// 
			// txtHelioSec
			// 
			resources.ApplyResources(this.txtHelioSec, "txtHelioSec");
			this.txtHelioSec.Name = "txtHelioSec";
			// 
			// label124
			// 
			resources.ApplyResources(this.label124, "label124");
			this.label124.Name = "label124";
			// 
			// txtHelioMin
			// 
			resources.ApplyResources(this.txtHelioMin, "txtHelioMin");
			this.txtHelioMin.Name = "txtHelioMin";
			// 
			// label125
			// 
			resources.ApplyResources(this.label125, "label125");
			this.label125.Name = "label125";
			// 
			// txtHelioDeg
			// 
			resources.ApplyResources(this.txtHelioDeg, "txtHelioDeg");
			this.txtHelioDeg.Name = "txtHelioDeg";
			// 
			// label126
			// 
			resources.ApplyResources(this.label126, "label126");
			this.label126.Name = "label126";
			// 
			// label127
			// 
			resources.ApplyResources(this.label127, "label127");
			this.label127.Name = "label127";
			// 
			// txtHelioSeconde
			// 
			resources.ApplyResources(this.txtHelioSeconde, "txtHelioSeconde");
			this.txtHelioSeconde.Name = "txtHelioSeconde";
			// 
			// label128
			// 
			resources.ApplyResources(this.label128, "label128");
			this.label128.Name = "label128";
			// 
			// txtHelioMinute
			// 
			resources.ApplyResources(this.txtHelioMinute, "txtHelioMinute");
			this.txtHelioMinute.Name = "txtHelioMinute";
			// 
			// label129
			// 
			resources.ApplyResources(this.label129, "label129");
			this.label129.Name = "label129";
			// 
			// txtHelioHeure
			// 
			resources.ApplyResources(this.txtHelioHeure, "txtHelioHeure");
			this.txtHelioHeure.Name = "txtHelioHeure";
			// 
			// label130
			// 
			resources.ApplyResources(this.label130, "label130");
			this.label130.Name = "label130";
			// 
			// txtHelioAnnee
			// 
			resources.ApplyResources(this.txtHelioAnnee, "txtHelioAnnee");
			this.txtHelioAnnee.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtHelioAnnee.Name = "txtHelioAnnee";
			// 
			// label131
			// 
			resources.ApplyResources(this.label131, "label131");
			this.label131.Name = "label131";
			// 
			// txtHelioMois
			// 
			resources.ApplyResources(this.txtHelioMois, "txtHelioMois");
			this.txtHelioMois.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtHelioMois.Name = "txtHelioMois";
			// 
			// label132
			// 
			resources.ApplyResources(this.label132, "label132");
			this.label132.Name = "label132";
			// 
			// btnHelioGo
			// 
			resources.ApplyResources(this.btnHelioGo, "btnHelioGo");
			this.btnHelioGo.Name = "btnHelioGo";
			this.btnHelioGo.UseVisualStyleBackColor = true;
			this.btnHelioGo.Click += new System.EventHandler(this.btnHelioGo_Click);
			// 
			// txtHelioJour
			// 
			resources.ApplyResources(this.txtHelioJour, "txtHelioJour");
			this.txtHelioJour.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtHelioJour.Name = "txtHelioJour";
			// 
			// label133
			// 
			resources.ApplyResources(this.label133, "label133");
			this.label133.Name = "label133";
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Controls.Add(this.groupBox90);
			this.tabPage2.Controls.Add(this.groupBox84);
			this.tabPage2.Controls.Add(this.groupBox79);
			this.tabPage2.Controls.Add(this.picPlot);
			this.tabPage2.Controls.Add(this.txtOutInfoExo);
			this.tabPage2.Controls.Add(this.groupBox52);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			
			// 
			// groupBox90
			// 
			resources.ApplyResources(this.groupBox90, "groupBox90");
			this.groupBox90.Controls.Add(this.label453);
			this.groupBox90.Controls.Add(this.txtEphemRV);
			this.groupBox90.Controls.Add(this.label454);
			this.groupBox90.Controls.Add(this.label455);
			this.groupBox90.Controls.Add(this.label456);
			this.groupBox90.Controls.Add(this.txtEphemK);
			this.groupBox90.Controls.Add(this.txtEphemP);
			this.groupBox90.Controls.Add(this.txtEphemJD0);
			this.groupBox90.Controls.Add(this.label457);
			this.groupBox90.Controls.Add(this.label458);
			this.groupBox90.Controls.Add(this.label459);
			this.groupBox90.Controls.Add(this.btnEphemGo);
			this.groupBox90.Controls.Add(this.txtEphemStep);
			this.groupBox90.Controls.Add(this.label460);
			this.groupBox90.Controls.Add(this.txtEphemJD2);
			this.groupBox90.Controls.Add(this.txtEphemJD1);
			this.groupBox90.Controls.Add(this.label461);
			this.groupBox90.Controls.Add(this.label462);
			this.groupBox90.Controls.Add(this.txtEphemNom);
			this.groupBox90.Controls.Add(this.label463);
			this.groupBox90.Name = "groupBox90";
			this.groupBox90.TabStop = false;
			// 
			// label453
			// 
			resources.ApplyResources(this.label453, "label453");
			this.label453.Name = "label453";
			// 
			// txtEphemRV
			// 
			resources.ApplyResources(this.txtEphemRV, "txtEphemRV");
			this.txtEphemRV.Name = "txtEphemRV";
			// 
			// label454
			// 
			resources.ApplyResources(this.label454, "label454");
			this.label454.Name = "label454";
			// 
			// label455
			// 
			resources.ApplyResources(this.label455, "label455");
			this.label455.Name = "label455";
			// 
			// label456
			// 
			resources.ApplyResources(this.label456, "label456");
			this.label456.Name = "label456";
			// 
			// txtEphemK
			// 
			resources.ApplyResources(this.txtEphemK, "txtEphemK");
			this.txtEphemK.Name = "txtEphemK";
			// 
			// txtEphemP
			// 
			resources.ApplyResources(this.txtEphemP, "txtEphemP");
			this.txtEphemP.Name = "txtEphemP";
			// 
			// txtEphemJD0
			// 
			resources.ApplyResources(this.txtEphemJD0, "txtEphemJD0");
			this.txtEphemJD0.Name = "txtEphemJD0";
			// 
			// label457
			// 
			resources.ApplyResources(this.label457, "label457");
			this.label457.Name = "label457";
			// 
			// label458
			// 
			resources.ApplyResources(this.label458, "label458");
			this.label458.Name = "label458";
			// 
			// label459
			// 
			resources.ApplyResources(this.label459, "label459");
			this.label459.Name = "label459";
			// 
			// btnEphemGo
			// 
			resources.ApplyResources(this.btnEphemGo, "btnEphemGo");
			this.btnEphemGo.Name = "btnEphemGo";
			this.btnEphemGo.UseVisualStyleBackColor = true;
			this.btnEphemGo.Click += new System.EventHandler(this.btnEphemGo_Click);
			// 
			// txtEphemStep
			// 
			resources.ApplyResources(this.txtEphemStep, "txtEphemStep");
			this.txtEphemStep.Name = "txtEphemStep";
			// 
			// label460
			// 
			resources.ApplyResources(this.label460, "label460");
			this.label460.Name = "label460";
			// 
			// txtEphemJD2
			// 
			resources.ApplyResources(this.txtEphemJD2, "txtEphemJD2");
			this.txtEphemJD2.Name = "txtEphemJD2";
			// 
			// txtEphemJD1
			// 
			resources.ApplyResources(this.txtEphemJD1, "txtEphemJD1");
			this.txtEphemJD1.Name = "txtEphemJD1";
			// 
			// label461
			// 
			resources.ApplyResources(this.label461, "label461");
			this.label461.Name = "label461";
			// 
			// label462
			// 
			resources.ApplyResources(this.label462, "label462");
			this.label462.Name = "label462";
			// 
			// txtEphemNom
			// 
			resources.ApplyResources(this.txtEphemNom, "txtEphemNom");
			this.txtEphemNom.Name = "txtEphemNom";
			// 
			// label463
			// 
			resources.ApplyResources(this.label463, "label463");
			this.label463.Name = "label463";
			// 
			// groupBox84
			// 
			resources.ApplyResources(this.groupBox84, "groupBox84");
			this.groupBox84.Controls.Add(this.label443);
			this.groupBox84.Controls.Add(this.txtPhaseSigma);
			this.groupBox84.Controls.Add(this.label444);
			this.groupBox84.Controls.Add(this.btnPhaseGo);
			this.groupBox84.Controls.Add(this.label445);
			this.groupBox84.Controls.Add(this.txtPhaseRV);
			this.groupBox84.Controls.Add(this.label446);
			this.groupBox84.Controls.Add(this.label447);
			this.groupBox84.Controls.Add(this.txtPhaseK);
			this.groupBox84.Controls.Add(this.label448);
			this.groupBox84.Controls.Add(this.label449);
			this.groupBox84.Controls.Add(this.txtPhaseP);
			this.groupBox84.Controls.Add(this.label450);
			this.groupBox84.Controls.Add(this.txtPhaseJD0);
			this.groupBox84.Controls.Add(this.label451);
			this.groupBox84.Controls.Add(this.txtPhaseIn);
			this.groupBox84.Controls.Add(this.label452);
			this.groupBox84.Name = "groupBox84";
			this.groupBox84.TabStop = false;
			// 
			// label443
			// 
			resources.ApplyResources(this.label443, "label443");
			this.label443.Name = "label443";
			// 
			// txtPhaseSigma
			// 
			resources.ApplyResources(this.txtPhaseSigma, "txtPhaseSigma");
			this.txtPhaseSigma.Name = "txtPhaseSigma";
			// 
			// label444
			// 
			resources.ApplyResources(this.label444, "label444");
			this.label444.Name = "label444";
			// 
			// btnPhaseGo
			// 
			resources.ApplyResources(this.btnPhaseGo, "btnPhaseGo");
			this.btnPhaseGo.Name = "btnPhaseGo";
			this.btnPhaseGo.UseVisualStyleBackColor = true;
			this.btnPhaseGo.Click += new System.EventHandler(this.btnPhaseGo_Click);
			// 
			// label445
			// 
			resources.ApplyResources(this.label445, "label445");
			this.label445.Name = "label445";
			// 
			// txtPhaseRV
			// 
			resources.ApplyResources(this.txtPhaseRV, "txtPhaseRV");
			this.txtPhaseRV.Name = "txtPhaseRV";
			// 
			// label446
			// 
			resources.ApplyResources(this.label446, "label446");
			this.label446.Name = "label446";
			// 
			// label447
			// 
			resources.ApplyResources(this.label447, "label447");
			this.label447.Name = "label447";
			// 
			// txtPhaseK
			// 
			resources.ApplyResources(this.txtPhaseK, "txtPhaseK");
			this.txtPhaseK.Name = "txtPhaseK";
			// 
			// label448
			// 
			resources.ApplyResources(this.label448, "label448");
			this.label448.Name = "label448";
			// 
			// label449
			// 
			resources.ApplyResources(this.label449, "label449");
			this.label449.Name = "label449";
			// 
			// txtPhaseP
			// 
			resources.ApplyResources(this.txtPhaseP, "txtPhaseP");
			this.txtPhaseP.Name = "txtPhaseP";
			// 
			// label450
			// 
			resources.ApplyResources(this.label450, "label450");
			this.label450.Name = "label450";
			// 
			// txtPhaseJD0
			// 
			resources.ApplyResources(this.txtPhaseJD0, "txtPhaseJD0");
			this.txtPhaseJD0.Name = "txtPhaseJD0";
			// 
			// label451
			// 
			resources.ApplyResources(this.label451, "label451");
			this.label451.Name = "label451";
			// 
			// txtPhaseIn
			// 
			resources.ApplyResources(this.txtPhaseIn, "txtPhaseIn");
			this.txtPhaseIn.Name = "txtPhaseIn";
			// 
			// label452
			// 
			resources.ApplyResources(this.label452, "label452");
			this.label452.Name = "label452";
			// 
			// groupBox79
			// 
			resources.ApplyResources(this.groupBox79, "groupBox79");
			this.groupBox79.Controls.Add(this.btnPeriodGo);
			this.groupBox79.Controls.Add(this.txtPeriodStep);
			this.groupBox79.Controls.Add(this.label439);
			this.groupBox79.Controls.Add(this.txtPeriodMax);
			this.groupBox79.Controls.Add(this.label440);
			this.groupBox79.Controls.Add(this.txtPeriodMin);
			this.groupBox79.Controls.Add(this.label441);
			this.groupBox79.Controls.Add(this.txtPeriodFile);
			this.groupBox79.Controls.Add(this.label442);
			this.groupBox79.Name = "groupBox79";
			this.groupBox79.TabStop = false;
			// 
			// btnPeriodGo
			// 
			resources.ApplyResources(this.btnPeriodGo, "btnPeriodGo");
			this.btnPeriodGo.Name = "btnPeriodGo";
			this.btnPeriodGo.UseVisualStyleBackColor = true;
			this.btnPeriodGo.Click += new System.EventHandler(this.btnPeriodGo_Click);
			// 
			// txtPeriodStep
			// 
			resources.ApplyResources(this.txtPeriodStep, "txtPeriodStep");
			this.txtPeriodStep.Name = "txtPeriodStep";
			// 
			// label439
			// 
			resources.ApplyResources(this.label439, "label439");
			this.label439.Name = "label439";
			// 
			// txtPeriodMax
			// 
			resources.ApplyResources(this.txtPeriodMax, "txtPeriodMax");
			this.txtPeriodMax.Name = "txtPeriodMax";
			// 
			// label440
			// 
			resources.ApplyResources(this.label440, "label440");
			this.label440.Name = "label440";
			// 
			// txtPeriodMin
			// 
			resources.ApplyResources(this.txtPeriodMin, "txtPeriodMin");
			this.txtPeriodMin.Name = "txtPeriodMin";
			// 
			// label441
			// 
			resources.ApplyResources(this.label441, "label441");
			this.label441.Name = "label441";
			// 
			// txtPeriodFile
			// 
			resources.ApplyResources(this.txtPeriodFile, "txtPeriodFile");
			this.txtPeriodFile.Name = "txtPeriodFile";
			// 
			// label442
			// 
			resources.ApplyResources(this.label442, "label442");
			this.label442.Name = "label442";
			// 
			// picPlot
			// 
			resources.ApplyResources(this.picPlot, "picPlot");
			this.picPlot.Name = "picPlot";
			this.picPlot.TabStop = false;
			// 
			// txtOutInfoExo
			// 
			resources.ApplyResources(this.txtOutInfoExo, "txtOutInfoExo");
			this.txtOutInfoExo.BackColor = System.Drawing.Color.White;
			this.txtOutInfoExo.Name = "txtOutInfoExo";
			this.txtOutInfoExo.ReadOnly = true;
			// 
			// groupBox52
			// 
			resources.ApplyResources(this.groupBox52, "groupBox52");
			this.groupBox52.Controls.Add(this.label381);
			this.groupBox52.Controls.Add(this.label382);
			this.groupBox52.Controls.Add(this.txtCorrelStep);
			this.groupBox52.Controls.Add(this.btnGoRV);
			this.groupBox52.Controls.Add(this.label383);
			this.groupBox52.Controls.Add(this.label384);
			this.groupBox52.Controls.Add(this.txtCorrelWCCF);
			this.groupBox52.Controls.Add(this.label385);
			this.groupBox52.Controls.Add(this.txtCorrelInput);
			this.groupBox52.Controls.Add(this.label386);
			this.groupBox52.Controls.Add(this.label431);
			this.groupBox52.Controls.Add(this.label434);
			this.groupBox52.Controls.Add(this.txtCorrelRef);
			this.groupBox52.Controls.Add(this.txtCorrelVh2);
			this.groupBox52.Controls.Add(this.label437);
			this.groupBox52.Controls.Add(this.label438);
			this.groupBox52.Controls.Add(this.txtCorrelVh1);
			this.groupBox52.Name = "groupBox52";
			this.groupBox52.TabStop = false;
			// 
			// label381
			// 
			resources.ApplyResources(this.label381, "label381");
			this.label381.Name = "label381";
			// 
			// label382
			// 
			resources.ApplyResources(this.label382, "label382");
			this.label382.Name = "label382";
			// 
			// txtCorrelStep
			// 
			resources.ApplyResources(this.txtCorrelStep, "txtCorrelStep");
			this.txtCorrelStep.Name = "txtCorrelStep";
			// 
			// btnGoRV
			// 
			resources.ApplyResources(this.btnGoRV, "btnGoRV");
			this.btnGoRV.Name = "btnGoRV";
			this.btnGoRV.UseVisualStyleBackColor = true;
			this.btnGoRV.Click += new System.EventHandler(this.btnGoRV_Click);
			// 
			// label383
			// 
			resources.ApplyResources(this.label383, "label383");
			this.label383.Name = "label383";
			// 
			// label384
			// 
			resources.ApplyResources(this.label384, "label384");
			this.label384.Name = "label384";
			// 
			// txtCorrelWCCF
			// 
			resources.ApplyResources(this.txtCorrelWCCF, "txtCorrelWCCF");
			this.txtCorrelWCCF.Name = "txtCorrelWCCF";
			// 
			// label385
			// 
			resources.ApplyResources(this.label385, "label385");
			this.label385.Name = "label385";
			// 
			// txtCorrelInput
			// 
			resources.ApplyResources(this.txtCorrelInput, "txtCorrelInput");
			this.txtCorrelInput.Name = "txtCorrelInput";
			// 
			// label386
			// 
			resources.ApplyResources(this.label386, "label386");
			this.label386.Name = "label386";
			// 
			// label431
			// 
			resources.ApplyResources(this.label431, "label431");
			this.label431.Name = "label431";
			// 
			// label434
			// 
			resources.ApplyResources(this.label434, "label434");
			this.label434.Name = "label434";
			// 
			// txtCorrelRef
			// 
			resources.ApplyResources(this.txtCorrelRef, "txtCorrelRef");
			this.txtCorrelRef.Name = "txtCorrelRef";
			// 
			// txtCorrelVh2
			// 
			resources.ApplyResources(this.txtCorrelVh2, "txtCorrelVh2");
			this.txtCorrelVh2.Name = "txtCorrelVh2";
			// 
			// label437
			// 
			resources.ApplyResources(this.label437, "label437");
			this.label437.Name = "label437";
			// 
			// label438
			// 
			resources.ApplyResources(this.label438, "label438");
			this.label438.Name = "label438";
			// 
			// txtCorrelVh1
			// 
			resources.ApplyResources(this.txtCorrelVh1, "txtCorrelVh1");
			this.txtCorrelVh1.Name = "txtCorrelVh1";
			// 
			// tabPage6
			// 
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Controls.Add(this.txtOutInfo8);
			this.tabPage6.Controls.Add(this.groupBox43);
			this.tabPage6.Controls.Add(this.groupBox42);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// txtOutInfo8
			// 
			resources.ApplyResources(this.txtOutInfo8, "txtOutInfo8");
			this.txtOutInfo8.BackColor = System.Drawing.Color.White;
			this.txtOutInfo8.Name = "txtOutInfo8";
			this.txtOutInfo8.ReadOnly = true;
			// 
			// groupBox43
			// 
			resources.ApplyResources(this.groupBox43, "groupBox43");
			this.groupBox43.Controls.Add(this.label239);
			this.groupBox43.Controls.Add(this.txtRefracFente);
			this.groupBox43.Controls.Add(this.label240);
			this.groupBox43.Controls.Add(this.label235);
			this.groupBox43.Controls.Add(this.txtRefracLambda2);
			this.groupBox43.Controls.Add(this.label236);
			this.groupBox43.Controls.Add(this.label237);
			this.groupBox43.Controls.Add(this.txtRefracLambda1);
			this.groupBox43.Controls.Add(this.label238);
			this.groupBox43.Controls.Add(this.label224);
			this.groupBox43.Controls.Add(this.txtRefracFocale);
			this.groupBox43.Controls.Add(this.label226);
			this.groupBox43.Controls.Add(this.label227);
			this.groupBox43.Controls.Add(this.btnRefracGo);
			this.groupBox43.Controls.Add(this.label228);
			this.groupBox43.Controls.Add(this.txtRefracHumidite);
			this.groupBox43.Controls.Add(this.label229);
			this.groupBox43.Controls.Add(this.label230);
			this.groupBox43.Controls.Add(this.txtRefracPression);
			this.groupBox43.Controls.Add(this.label231);
			this.groupBox43.Controls.Add(this.label232);
			this.groupBox43.Controls.Add(this.txtRefracTemperature);
			this.groupBox43.Controls.Add(this.txtRefracHauteur);
			this.groupBox43.Controls.Add(this.label233);
			this.groupBox43.Controls.Add(this.label234);
			this.groupBox43.Name = "groupBox43";
			this.groupBox43.TabStop = false;
			// 
			// label239
			// 
			resources.ApplyResources(this.label239, "label239");
			this.label239.Name = "label239";
			// 
			// txtRefracFente
			// 
			resources.ApplyResources(this.txtRefracFente, "txtRefracFente");
			this.txtRefracFente.Name = "txtRefracFente";
			// 
			// label240
			// 
			resources.ApplyResources(this.label240, "label240");
			this.label240.Name = "label240";
			// 
			// label235
			// 
			resources.ApplyResources(this.label235, "label235");
			this.label235.Name = "label235";
			// 
			// txtRefracLambda2
			// 
			resources.ApplyResources(this.txtRefracLambda2, "txtRefracLambda2");
			this.txtRefracLambda2.BackColor = System.Drawing.Color.PaleTurquoise;
			this.txtRefracLambda2.Name = "txtRefracLambda2";
			// 
			// label236
			// 
			resources.ApplyResources(this.label236, "label236");
			this.label236.Name = "label236";
			// 
			// label237
			// 
			resources.ApplyResources(this.label237, "label237");
			this.label237.Name = "label237";
			// 
			// txtRefracLambda1
			// 
			resources.ApplyResources(this.txtRefracLambda1, "txtRefracLambda1");
			this.txtRefracLambda1.BackColor = System.Drawing.Color.PaleTurquoise;
			this.txtRefracLambda1.Name = "txtRefracLambda1";
			// 
			// label238
			// 
			resources.ApplyResources(this.label238, "label238");
			this.label238.Name = "label238";
			// 
			// label224
			// 
			resources.ApplyResources(this.label224, "label224");
			this.label224.Name = "label224";
			// 
			// txtRefracFocale
			// 
			resources.ApplyResources(this.txtRefracFocale, "txtRefracFocale");
			this.txtRefracFocale.Name = "txtRefracFocale";
			// 
			// label226
			// 
			resources.ApplyResources(this.label226, "label226");
			this.label226.Name = "label226";
			// 
			// label227
			// 
			resources.ApplyResources(this.label227, "label227");
			this.label227.Name = "label227";
			// 
			// btnRefracGo
			// 
			resources.ApplyResources(this.btnRefracGo, "btnRefracGo");
			this.btnRefracGo.Name = "btnRefracGo";
			this.btnRefracGo.UseVisualStyleBackColor = true;
			this.btnRefracGo.Click += new System.EventHandler(this.btnRefracGo_Click);
			// 
			// label228
			// 
			resources.ApplyResources(this.label228, "label228");
			this.label228.Name = "label228";
			// 
			// txtRefracHumidite
			// 
			resources.ApplyResources(this.txtRefracHumidite, "txtRefracHumidite");
			this.txtRefracHumidite.Name = "txtRefracHumidite";
			// 
			// label229
			// 
			resources.ApplyResources(this.label229, "label229");
			this.label229.Name = "label229";
			// 
			// label230
			// 
			resources.ApplyResources(this.label230, "label230");
			this.label230.Name = "label230";
			// 
			// txtRefracPression
			// 
			resources.ApplyResources(this.txtRefracPression, "txtRefracPression");
			this.txtRefracPression.Name = "txtRefracPression";
			// 
			// label231
			// 
			resources.ApplyResources(this.label231, "label231");
			this.label231.Name = "label231";
			// 
			// label232
			// 
			resources.ApplyResources(this.label232, "label232");
			this.label232.Name = "label232";
			// 
			// txtRefracTemperature
			// 
			resources.ApplyResources(this.txtRefracTemperature, "txtRefracTemperature");
			this.txtRefracTemperature.Name = "txtRefracTemperature";
			// 
			// txtRefracHauteur
			// 
			resources.ApplyResources(this.txtRefracHauteur, "txtRefracHauteur");
			this.txtRefracHauteur.Name = "txtRefracHauteur";
			// 
			// label233
			// 
			resources.ApplyResources(this.label233, "label233");
			this.label233.Name = "label233";
			// 
			// label234
			// 
			resources.ApplyResources(this.label234, "label234");
			this.label234.Name = "label234";
			// 
			// groupBox42
			// 
			resources.ApplyResources(this.groupBox42, "groupBox42");
			this.groupBox42.Controls.Add(this.btnExtincProfil);
			this.groupBox42.Controls.Add(this.btnExtincGo);
			this.groupBox42.Controls.Add(this.txtExtincNom);
			this.groupBox42.Controls.Add(this.label225);
			this.groupBox42.Controls.Add(this.label222);
			this.groupBox42.Controls.Add(this.txtExtincPas);
			this.groupBox42.Controls.Add(this.label223);
			this.groupBox42.Controls.Add(this.label220);
			this.groupBox42.Controls.Add(this.txtExtincLambda2);
			this.groupBox42.Controls.Add(this.label221);
			this.groupBox42.Controls.Add(this.label219);
			this.groupBox42.Controls.Add(this.txtExtincLambda1);
			this.groupBox42.Controls.Add(this.label218);
			this.groupBox42.Controls.Add(this.label217);
			this.groupBox42.Controls.Add(this.label216);
			this.groupBox42.Controls.Add(this.label215);
			this.groupBox42.Controls.Add(this.label214);
			this.groupBox42.Controls.Add(this.label213);
			this.groupBox42.Controls.Add(this.label211);
			this.groupBox42.Controls.Add(this.txtExtincAOD);
			this.groupBox42.Controls.Add(this.label212);
			this.groupBox42.Controls.Add(this.label209);
			this.groupBox42.Controls.Add(this.txtExtincAltitude);
			this.groupBox42.Controls.Add(this.label210);
			this.groupBox42.Controls.Add(this.label208);
			this.groupBox42.Controls.Add(this.txtExtincHauteur);
			this.groupBox42.Controls.Add(this.label207);
			this.groupBox42.Name = "groupBox42";
			this.groupBox42.TabStop = false;
			// 
			// btnExtincProfil
			// 
			resources.ApplyResources(this.btnExtincProfil, "btnExtincProfil");
			this.btnExtincProfil.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnExtincProfil.Name = "btnExtincProfil";
			this.btnExtincProfil.UseVisualStyleBackColor = true;
			this.btnExtincProfil.Click += new System.EventHandler(this.btnExtincProfil_Click);
			// 
			// btnExtincGo
			// 
			resources.ApplyResources(this.btnExtincGo, "btnExtincGo");
			this.btnExtincGo.Name = "btnExtincGo";
			this.btnExtincGo.UseVisualStyleBackColor = true;
			this.btnExtincGo.Click += new System.EventHandler(this.btnExtincGo_Click);
			// 
			// txtExtincNom
			// 
			resources.ApplyResources(this.txtExtincNom, "txtExtincNom");
			this.txtExtincNom.BackColor = System.Drawing.Color.Yellow;
			this.txtExtincNom.Name = "txtExtincNom";
			// 
			// label225
			// 
			resources.ApplyResources(this.label225, "label225");
			this.label225.Name = "label225";
			// 
			// label222
			// 
			resources.ApplyResources(this.label222, "label222");
			this.label222.Name = "label222";
			// 
			// txtExtincPas
			// 
			resources.ApplyResources(this.txtExtincPas, "txtExtincPas");
			this.txtExtincPas.BackColor = System.Drawing.Color.PaleTurquoise;
			this.txtExtincPas.Name = "txtExtincPas";
			// 
			// label223
			// 
			resources.ApplyResources(this.label223, "label223");
			this.label223.Name = "label223";
			// 
			// label220
			// 
			resources.ApplyResources(this.label220, "label220");
			this.label220.Name = "label220";
			// 
			// txtExtincLambda2
			// 
			resources.ApplyResources(this.txtExtincLambda2, "txtExtincLambda2");
			this.txtExtincLambda2.BackColor = System.Drawing.Color.PaleTurquoise;
			this.txtExtincLambda2.Name = "txtExtincLambda2";
			// 
			// label221
			// 
			resources.ApplyResources(this.label221, "label221");
			this.label221.Name = "label221";
			// 
			// label219
			// 
			resources.ApplyResources(this.label219, "label219");
			this.label219.Name = "label219";
			// 
			// txtExtincLambda1
			// 
			resources.ApplyResources(this.txtExtincLambda1, "txtExtincLambda1");
			this.txtExtincLambda1.BackColor = System.Drawing.Color.PaleTurquoise;
			this.txtExtincLambda1.Name = "txtExtincLambda1";
			// 
			// label218
			// 
			resources.ApplyResources(this.label218, "label218");
			this.label218.Name = "label218";
			// 
			// label217
			// 
			resources.ApplyResources(this.label217, "label217");
			this.label217.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label217.Name = "label217";
			// 
			// label216
			// 
			resources.ApplyResources(this.label216, "label216");
			this.label216.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label216.Name = "label216";
			// 
			// label215
			// 
			resources.ApplyResources(this.label215, "label215");
			this.label215.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label215.Name = "label215";
			// 
			// label214
			// 
			resources.ApplyResources(this.label214, "label214");
			this.label214.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label214.Name = "label214";
			// 
			// label213
			// 
			resources.ApplyResources(this.label213, "label213");
			this.label213.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label213.Name = "label213";
			// 
			// label211
			// 
			resources.ApplyResources(this.label211, "label211");
			this.label211.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label211.Name = "label211";
			// 
			// txtExtincAOD
			// 
			resources.ApplyResources(this.txtExtincAOD, "txtExtincAOD");
			this.txtExtincAOD.Name = "txtExtincAOD";
			// 
			// label212
			// 
			resources.ApplyResources(this.label212, "label212");
			this.label212.Name = "label212";
			// 
			// label209
			// 
			resources.ApplyResources(this.label209, "label209");
			this.label209.Name = "label209";
			// 
			// txtExtincAltitude
			// 
			resources.ApplyResources(this.txtExtincAltitude, "txtExtincAltitude");
			this.txtExtincAltitude.Name = "txtExtincAltitude";
			// 
			// label210
			// 
			resources.ApplyResources(this.label210, "label210");
			this.label210.Name = "label210";
			// 
			// label208
			// 
			resources.ApplyResources(this.label208, "label208");
			this.label208.Name = "label208";
			// 
			// txtExtincHauteur
			// 
			resources.ApplyResources(this.txtExtincHauteur, "txtExtincHauteur");
			this.txtExtincHauteur.Name = "txtExtincHauteur";
			// 
			// label207
			// 
			resources.ApplyResources(this.label207, "label207");
			this.label207.Name = "label207";
			// 
			// tabPage14
			// 
			resources.ApplyResources(this.tabPage14, "tabPage14");
			this.tabPage14.Controls.Add(this.txtOutInfo22);
			this.tabPage14.Controls.Add(this.groupBox44);
			this.tabPage14.Name = "tabPage14";
			this.tabPage14.UseVisualStyleBackColor = true;
			// 
			// txtOutInfo22
			// 
			resources.ApplyResources(this.txtOutInfo22, "txtOutInfo22");
			this.txtOutInfo22.BackColor = System.Drawing.Color.White;
			this.txtOutInfo22.Name = "txtOutInfo22";
			this.txtOutInfo22.ReadOnly = true;
			// 
			// groupBox44
			// 
			resources.ApplyResources(this.groupBox44, "groupBox44");
			this.groupBox44.Controls.Add(this.btnExtinctionProfil);
			this.groupBox44.Controls.Add(this.radioExtinctionDerougissement);
			this.groupBox44.Controls.Add(this.radioExtinctionRougissement);
			this.groupBox44.Controls.Add(this.btnExtinctionGo);
			this.groupBox44.Controls.Add(this.txtExtinctionOut);
			this.groupBox44.Controls.Add(this.label202);
			this.groupBox44.Controls.Add(this.txtExtinctionEBV);
			this.groupBox44.Controls.Add(this.label162);
			this.groupBox44.Controls.Add(this.txtExtinctionIn);
			this.groupBox44.Controls.Add(this.label159);
			this.groupBox44.Name = "groupBox44";
			this.groupBox44.TabStop = false;
			// 
			// btnExtinctionProfil
			// 
			resources.ApplyResources(this.btnExtinctionProfil, "btnExtinctionProfil");
			this.btnExtinctionProfil.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnExtinctionProfil.Name = "btnExtinctionProfil";
			this.btnExtinctionProfil.UseVisualStyleBackColor = true;
			this.btnExtinctionProfil.Click += new System.EventHandler(this.btnExtinctionProfil_Click);
			// 
			// radioExtinctionDerougissement
			// 
			resources.ApplyResources(this.radioExtinctionDerougissement, "radioExtinctionDerougissement");
			this.radioExtinctionDerougissement.Name = "radioExtinctionDerougissement";
			this.radioExtinctionDerougissement.TabStop = true;
			this.radioExtinctionDerougissement.UseVisualStyleBackColor = true;
			// 
			// radioExtinctionRougissement
			// 
			resources.ApplyResources(this.radioExtinctionRougissement, "radioExtinctionRougissement");
			this.radioExtinctionRougissement.Name = "radioExtinctionRougissement";
			this.radioExtinctionRougissement.TabStop = true;
			this.radioExtinctionRougissement.UseVisualStyleBackColor = true;
			// 
			// btnExtinctionGo
			// 
			resources.ApplyResources(this.btnExtinctionGo, "btnExtinctionGo");
			this.btnExtinctionGo.Name = "btnExtinctionGo";
			this.btnExtinctionGo.UseVisualStyleBackColor = true;
			this.btnExtinctionGo.Click += new System.EventHandler(this.btnExtinctionGo_Click);
			// 
			// txtExtinctionOut
			// 
			resources.ApplyResources(this.txtExtinctionOut, "txtExtinctionOut");
			this.txtExtinctionOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.txtExtinctionOut.Name = "txtExtinctionOut";
			// 
			// label202
			// 
			resources.ApplyResources(this.label202, "label202");
			this.label202.Name = "label202";
			// 
			// txtExtinctionEBV
			// 
			resources.ApplyResources(this.txtExtinctionEBV, "txtExtinctionEBV");
			this.txtExtinctionEBV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.txtExtinctionEBV.Name = "txtExtinctionEBV";
			// 
			// label162
			// 
			resources.ApplyResources(this.label162, "label162");
			this.label162.Name = "label162";
			// 
			// txtExtinctionIn
			// 
			resources.ApplyResources(this.txtExtinctionIn, "txtExtinctionIn");
			this.txtExtinctionIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtExtinctionIn.Name = "txtExtinctionIn";
			// 
			// label159
			// 
			resources.ApplyResources(this.label159, "label159");
			this.label159.Name = "label159";
			// 
			// tabPage7
			// 
			resources.ApplyResources(this.tabPage7, "tabPage7");
			this.tabPage7.Controls.Add(this.groupBox104);
			this.tabPage7.Controls.Add(this.groupBox103);
			this.tabPage7.Controls.Add(this.txtAnimOut);
			this.tabPage7.Controls.Add(this.groupBox30);
			this.tabPage7.Controls.Add(this.groupBox29);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// groupBox104
			// 
			resources.ApplyResources(this.groupBox104, "groupBox104");
			this.groupBox104.Controls.Add(this.btnAnimDay);
			this.groupBox104.Controls.Add(this.txtAnimJd);
			this.groupBox104.Controls.Add(this.label415);
			this.groupBox104.Name = "groupBox104";
			this.groupBox104.TabStop = false;
			// 
			// btnAnimDay
			// 
			resources.ApplyResources(this.btnAnimDay, "btnAnimDay");
			this.btnAnimDay.Name = "btnAnimDay";
			this.btnAnimDay.UseVisualStyleBackColor = true;
			this.btnAnimDay.Click += new System.EventHandler(this.btnAnimDay_Click);
			// 
			// txtAnimJd
			// 
			resources.ApplyResources(this.txtAnimJd, "txtAnimJd");
			this.txtAnimJd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtAnimJd.Name = "txtAnimJd";
			// 
			// label415
			// 
			resources.ApplyResources(this.label415, "label415");
			this.label415.Name = "label415";
			// 
			// groupBox103
			// 
			resources.ApplyResources(this.groupBox103, "groupBox103");
			this.groupBox103.Controls.Add(this.btnAnimJD);
			this.groupBox103.Controls.Add(this.txtAnimAnnee);
			this.groupBox103.Controls.Add(this.label412);
			this.groupBox103.Controls.Add(this.txtAnimMois);
			this.groupBox103.Controls.Add(this.label413);
			this.groupBox103.Controls.Add(this.txtAnimJour);
			this.groupBox103.Controls.Add(this.label414);
			this.groupBox103.Name = "groupBox103";
			this.groupBox103.TabStop = false;
			// 
			// btnAnimJD
			// 
			resources.ApplyResources(this.btnAnimJD, "btnAnimJD");
			this.btnAnimJD.Name = "btnAnimJD";
			this.btnAnimJD.UseVisualStyleBackColor = true;
			this.btnAnimJD.Click += new System.EventHandler(this.btnAnimJD_Click);
			// 
			// txtAnimAnnee
			// 
			resources.ApplyResources(this.txtAnimAnnee, "txtAnimAnnee");
			this.txtAnimAnnee.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtAnimAnnee.Name = "txtAnimAnnee";
			// 
			// label412
			// 
			resources.ApplyResources(this.label412, "label412");
			this.label412.Name = "label412";
			// 
			// txtAnimMois
			// 
			resources.ApplyResources(this.txtAnimMois, "txtAnimMois");
			this.txtAnimMois.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtAnimMois.Name = "txtAnimMois";
			// 
			// label413
			// 
			resources.ApplyResources(this.label413, "label413");
			this.label413.Name = "label413";
			// 
			// txtAnimJour
			// 
			resources.ApplyResources(this.txtAnimJour, "txtAnimJour");
			this.txtAnimJour.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtAnimJour.Name = "txtAnimJour";
			// 
			// label414
			// 
			resources.ApplyResources(this.label414, "label414");
			this.label414.Name = "label414";
			// 
			// txtAnimOut
			// 
			resources.ApplyResources(this.txtAnimOut, "txtAnimOut");
			this.txtAnimOut.BackColor = System.Drawing.SystemColors.Window;
			this.txtAnimOut.Name = "txtAnimOut";
			this.txtAnimOut.ReadOnly = true;
			// 
			// groupBox30
			// 
			resources.ApplyResources(this.groupBox30, "groupBox30");
			this.groupBox30.Controls.Add(this.label144);
			this.groupBox30.Controls.Add(this.txt_Periode);
			this.groupBox30.Controls.Add(this.label143);
			this.groupBox30.Controls.Add(this.txt_JD0);
			this.groupBox30.Controls.Add(this.label142);
			this.groupBox30.Controls.Add(this.txtAnimOut2);
			this.groupBox30.Controls.Add(this.label141);
			this.groupBox30.Controls.Add(this.txtAnimIn);
			this.groupBox30.Controls.Add(this.label140);
			this.groupBox30.Controls.Add(this.btnGoPhase);
			this.groupBox30.Name = "groupBox30";
			this.groupBox30.TabStop = false;
			// 
			// label144
			// 
			resources.ApplyResources(this.label144, "label144");
			this.label144.Name = "label144";
			// 
			// txt_Periode
			// 
			resources.ApplyResources(this.txt_Periode, "txt_Periode");
			this.txt_Periode.BackColor = System.Drawing.Color.Pink;
			this.txt_Periode.Name = "txt_Periode";
			// 
			// label143
			// 
			resources.ApplyResources(this.label143, "label143");
			this.label143.Name = "label143";
			// 
			// txt_JD0
			// 
			resources.ApplyResources(this.txt_JD0, "txt_JD0");
			this.txt_JD0.BackColor = System.Drawing.Color.Pink;
			this.txt_JD0.Name = "txt_JD0";
			// 
			// label142
			// 
			resources.ApplyResources(this.label142, "label142");
			this.label142.Name = "label142";
			// 
			// txtAnimOut2
			// 
			resources.ApplyResources(this.txtAnimOut2, "txtAnimOut2");
			this.txtAnimOut2.BackColor = System.Drawing.Color.Gold;
			this.txtAnimOut2.Name = "txtAnimOut2";
			// 
			// label141
			// 
			resources.ApplyResources(this.label141, "label141");
			this.label141.Name = "label141";
			// 
			// txtAnimIn
			// 
			resources.ApplyResources(this.txtAnimIn, "txtAnimIn");
			this.txtAnimIn.BackColor = System.Drawing.Color.Gold;
			this.txtAnimIn.Name = "txtAnimIn";
			// 
			// label140
			// 
			resources.ApplyResources(this.label140, "label140");
			this.label140.Name = "label140";
			// 
			// btnGoPhase
			// 
			resources.ApplyResources(this.btnGoPhase, "btnGoPhase");
			this.btnGoPhase.Name = "btnGoPhase";
			this.btnGoPhase.UseVisualStyleBackColor = true;
			this.btnGoPhase.Click += new System.EventHandler(this.btnGoPhase_Click);
			// 
			// groupBox29
			// 
			resources.ApplyResources(this.groupBox29, "groupBox29");
			this.groupBox29.Controls.Add(this.label58);
			this.groupBox29.Controls.Add(this.label59);
			this.groupBox29.Controls.Add(this.txtPlotTailleY2);
			this.groupBox29.Controls.Add(this.txtPlotTailleX2);
			this.groupBox29.Controls.Add(this.label417);
			this.groupBox29.Controls.Add(this.txtAnimDelay);
			this.groupBox29.Controls.Add(this.label416);
			this.groupBox29.Controls.Add(this.chkMakeGif);
			this.groupBox29.Controls.Add(this.txtAnimNombre);
			this.groupBox29.Controls.Add(this.label411);
			this.groupBox29.Controls.Add(this.txtAnimInSpectres);
			this.groupBox29.Controls.Add(this.label410);
			this.groupBox29.Controls.Add(this.radioAnimDat);
			this.groupBox29.Controls.Add(this.radioAnimFits);
			this.groupBox29.Controls.Add(this.label371);
			this.groupBox29.Controls.Add(this.txtAnimCoef);
			this.groupBox29.Controls.Add(this.label86);
			this.groupBox29.Controls.Add(this.txtAnimLambdaPas);
			this.groupBox29.Controls.Add(this.label85);
			this.groupBox29.Controls.Add(this.txtAnimInList);
			this.groupBox29.Controls.Add(this.label84);
			this.groupBox29.Controls.Add(this.txtAnimJdPas);
			this.groupBox29.Controls.Add(this.label83);
			this.groupBox29.Controls.Add(this.txtAnimJD2);
			this.groupBox29.Controls.Add(this.label81);
			this.groupBox29.Controls.Add(this.txtAnimJD1);
			this.groupBox29.Controls.Add(this.label82);
			this.groupBox29.Controls.Add(this.txtAnimNomInterpol);
			this.groupBox29.Controls.Add(this.label80);
			this.groupBox29.Controls.Add(this.label75);
			this.groupBox29.Controls.Add(this.txtAnimY2);
			this.groupBox29.Controls.Add(this.label76);
			this.groupBox29.Controls.Add(this.txtAnimY1);
			this.groupBox29.Controls.Add(this.label77);
			this.groupBox29.Controls.Add(this.txtAnimX2);
			this.groupBox29.Controls.Add(this.txtAnimX1);
			this.groupBox29.Controls.Add(this.label78);
			this.groupBox29.Controls.Add(this.txtAnimTitre);
			this.groupBox29.Controls.Add(this.label79);
			this.groupBox29.Controls.Add(this.btnGoAnimation);
			this.groupBox29.Name = "groupBox29";
			this.groupBox29.TabStop = false;
			// 
			// label58
			// 
			resources.ApplyResources(this.label58, "label58");
			this.label58.Name = "label58";
			// 
			// label59
			// 
			resources.ApplyResources(this.label59, "label59");
			this.label59.Name = "label59";
			// 
			// txtPlotTailleY2
			// 
			resources.ApplyResources(this.txtPlotTailleY2, "txtPlotTailleY2");
			this.txtPlotTailleY2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlotTailleY2.Name = "txtPlotTailleY2";
			// 
			// txtPlotTailleX2
			// 
			resources.ApplyResources(this.txtPlotTailleX2, "txtPlotTailleX2");
			this.txtPlotTailleX2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPlotTailleX2.Name = "txtPlotTailleX2";
			// 
			// label417
			// 
			resources.ApplyResources(this.label417, "label417");
			this.label417.Name = "label417";
			// 
			// txtAnimDelay
			// 
			resources.ApplyResources(this.txtAnimDelay, "txtAnimDelay");
			this.txtAnimDelay.BackColor = System.Drawing.SystemColors.Window;
			this.txtAnimDelay.Name = "txtAnimDelay";
			// 
			// label416
			// 
			resources.ApplyResources(this.label416, "label416");
			this.label416.Name = "label416";
        }
    }
}
