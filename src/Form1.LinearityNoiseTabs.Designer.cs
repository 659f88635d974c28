namespace dalsavan
{
    partial class Form1
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart9()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            resources.ApplyResources(this.chkMakeGif, "chkMakeGif");
            this.chkMakeGif.Name = "chkMakeGif";
            this.chkMakeGif.UseVisualStyleBackColor = true;
            this.chkMakeGif.CheckedChanged += new System.EventHandler(this.chkMakeGif_CheckedChanged);
            // 
            // txtAnimNombre
            // 
            resources.ApplyResources(this.txtAnimNombre, "txtAnimNombre");
            this.txtAnimNombre.BackColor = System.Drawing.SystemColors.Window;
            this.txtAnimNombre.Name = "txtAnimNombre";
            // 
            // label411
            // 
            resources.ApplyResources(this.label411, "label411");
            this.label411.Name = "label411";
            // 
            // txtAnimInSpectres
            // 
            resources.ApplyResources(this.txtAnimInSpectres, "txtAnimInSpectres");
            this.txtAnimInSpectres.BackColor = System.Drawing.SystemColors.Window;
            this.txtAnimInSpectres.Name = "txtAnimInSpectres";
            // 
            // label410
            // 
            resources.ApplyResources(this.label410, "label410");
            this.label410.Name = "label410";
            // 
            // radioAnimDat
            // 
            resources.ApplyResources(this.radioAnimDat, "radioAnimDat");
            this.radioAnimDat.Name = "radioAnimDat";
            this.radioAnimDat.TabStop = true;
            this.radioAnimDat.UseVisualStyleBackColor = true;
            this.radioAnimDat.CheckedChanged += new System.EventHandler(this.radioAnimDat_CheckedChanged);
            // 
            // radioAnimFits
            // 
            resources.ApplyResources(this.radioAnimFits, "radioAnimFits");
            this.radioAnimFits.Name = "radioAnimFits";
            this.radioAnimFits.TabStop = true;
            this.radioAnimFits.UseVisualStyleBackColor = true;
            this.radioAnimFits.CheckedChanged += new System.EventHandler(this.radioAnimFits_CheckedChanged);
            // 
            // label371
            // 
            resources.ApplyResources(this.label371, "label371");
            this.label371.Name = "label371";
            // 
            // txtAnimCoef
            // 
            resources.ApplyResources(this.txtAnimCoef, "txtAnimCoef");
            this.txtAnimCoef.BackColor = System.Drawing.Color.LightSkyBlue;
            this.txtAnimCoef.Name = "txtAnimCoef";
            // 
            // label86
            // 
            resources.ApplyResources(this.label86, "label86");
            this.label86.Name = "label86";
            // 
            // txtAnimLambdaPas
            // 
            resources.ApplyResources(this.txtAnimLambdaPas, "txtAnimLambdaPas");
            this.txtAnimLambdaPas.BackColor = System.Drawing.Color.Khaki;
            this.txtAnimLambdaPas.Name = "txtAnimLambdaPas";
            // 
            // label85
            // 
            resources.ApplyResources(this.label85, "label85");
            this.label85.Name = "label85";
            // 
            // txtAnimInList
            // 
            resources.ApplyResources(this.txtAnimInList, "txtAnimInList");
            this.txtAnimInList.BackColor = System.Drawing.SystemColors.Window;
            this.txtAnimInList.Name = "txtAnimInList";
            // 
            // label84
            // 
            resources.ApplyResources(this.label84, "label84");
            this.label84.Name = "label84";
            // 
            // txtAnimJdPas
            // 
            resources.ApplyResources(this.txtAnimJdPas, "txtAnimJdPas");
            this.txtAnimJdPas.BackColor = System.Drawing.Color.Pink;
            this.txtAnimJdPas.Name = "txtAnimJdPas";
            // 
            // label83
            // 
            resources.ApplyResources(this.label83, "label83");
            this.label83.Name = "label83";
            // 
            // txtAnimJD2
            // 
            resources.ApplyResources(this.txtAnimJD2, "txtAnimJD2");
            this.txtAnimJD2.BackColor = System.Drawing.Color.Pink;
            this.txtAnimJD2.Name = "txtAnimJD2";
            // 
            // label81
            // 
            resources.ApplyResources(this.label81, "label81");
            this.label81.Name = "label81";
            // 
            // txtAnimJD1
            // 
            resources.ApplyResources(this.txtAnimJD1, "txtAnimJD1");
            this.txtAnimJD1.BackColor = System.Drawing.Color.Pink;
            this.txtAnimJD1.Name = "txtAnimJD1";
            // 
            // label82
            // 
            resources.ApplyResources(this.label82, "label82");
            this.label82.Name = "label82";
            // 
            // txtAnimNomInterpol
            // 
            resources.ApplyResources(this.txtAnimNomInterpol, "txtAnimNomInterpol");
            this.txtAnimNomInterpol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtAnimNomInterpol.Name = "txtAnimNomInterpol";
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // txtAnimY2
            // 
            resources.ApplyResources(this.txtAnimY2, "txtAnimY2");
            this.txtAnimY2.BackColor = System.Drawing.Color.MistyRose;
            this.txtAnimY2.Name = "txtAnimY2";
            // 
            // label76
            // 
            resources.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            // 
            // txtAnimY1
            // 
            resources.ApplyResources(this.txtAnimY1, "txtAnimY1");
            this.txtAnimY1.BackColor = System.Drawing.Color.MistyRose;
            this.txtAnimY1.Name = "txtAnimY1";
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // txtAnimX2
            // 
            resources.ApplyResources(this.txtAnimX2, "txtAnimX2");
            this.txtAnimX2.BackColor = System.Drawing.Color.Khaki;
            this.txtAnimX2.Name = "txtAnimX2";
            // 
            // txtAnimX1
            // 
            resources.ApplyResources(this.txtAnimX1, "txtAnimX1");
            this.txtAnimX1.BackColor = System.Drawing.Color.Khaki;
            this.txtAnimX1.Name = "txtAnimX1";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // txtAnimTitre
            // 
            resources.ApplyResources(this.txtAnimTitre, "txtAnimTitre");
            this.txtAnimTitre.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.txtAnimTitre.Name = "txtAnimTitre";
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.Name = "label79";
            // 
            // btnGoAnimation
            // 
            resources.ApplyResources(this.btnGoAnimation, "btnGoAnimation");
            this.btnGoAnimation.Name = "btnGoAnimation";
            this.btnGoAnimation.UseVisualStyleBackColor = true;
            this.btnGoAnimation.Click += new System.EventHandler(this.btnGoAnimation_Click);
            // 
            // tabPage9
            // 
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Controls.Add(this.groupBox98);
            this.tabPage9.Controls.Add(this.groupBox97);
            this.tabPage9.Controls.Add(this.btnDATConversion);
            this.tabPage9.Controls.Add(this.groupBox64);
            this.tabPage9.Controls.Add(this.groupBox12);
            this.tabPage9.Controls.Add(this.txtDATObjet);
            this.tabPage9.Controls.Add(this.txtDATOut);
            this.tabPage9.Controls.Add(this.txtDATNom);
            this.tabPage9.Controls.Add(this.label53);
            this.tabPage9.Controls.Add(this.groupBox11);
            this.tabPage9.Controls.Add(this.groupBox10);
            this.tabPage9.Controls.Add(this.groupBox9);
            this.tabPage9.Controls.Add(this.label47);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // groupBox98
            // 
            resources.ApplyResources(this.groupBox98, "groupBox98");
            this.groupBox98.Controls.Add(this.label69);
            this.groupBox98.Controls.Add(this.txtDATResolution);
            this.groupBox98.Name = "groupBox98";
            this.groupBox98.TabStop = false;
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // txtDATResolution
            // 
            resources.ApplyResources(this.txtDATResolution, "txtDATResolution");
            this.txtDATResolution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDATResolution.Name = "txtDATResolution";
            // 
            // groupBox97
            // 
            resources.ApplyResources(this.groupBox97, "groupBox97");
            this.groupBox97.Controls.Add(this.chkDATNorme);
            this.groupBox97.Controls.Add(this.chkDATTellurique);
            this.groupBox97.Name = "groupBox97";
            this.groupBox97.TabStop = false;
            // 
            // chkDATNorme
            // 
            resources.ApplyResources(this.chkDATNorme, "chkDATNorme");
            this.chkDATNorme.Name = "chkDATNorme";
            this.chkDATNorme.UseVisualStyleBackColor = true;
            // 
            // chkDATTellurique
            // 
            resources.ApplyResources(this.chkDATTellurique, "chkDATTellurique");
            this.chkDATTellurique.Name = "chkDATTellurique";
            this.chkDATTellurique.UseVisualStyleBackColor = true;
            // 
            // btnDATConversion
            // 
            resources.ApplyResources(this.btnDATConversion, "btnDATConversion");
            this.btnDATConversion.Name = "btnDATConversion";
            this.btnDATConversion.UseVisualStyleBackColor = true;
            this.btnDATConversion.Click += new System.EventHandler(this.btnDATConversion_Click);
            // 
            // groupBox64
            // 
            resources.ApplyResources(this.groupBox64, "groupBox64");
            this.groupBox64.Controls.Add(this.label312);
            this.groupBox64.Controls.Add(this.txtDATObservateur);
            this.groupBox64.Name = "groupBox64";
            this.groupBox64.TabStop = false;
            // 
            // label312
            // 
            resources.ApplyResources(this.label312, "label312");
            this.label312.Name = "label312";
            // 
            // txtDATObservateur
            // 
            resources.ApplyResources(this.txtDATObservateur, "txtDATObservateur");
            this.txtDATObservateur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtDATObservateur.Name = "txtDATObservateur";
            // 
            // groupBox12
            // 
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Controls.Add(this.label55);
            this.groupBox12.Controls.Add(this.label54);
            this.groupBox12.Controls.Add(this.txtDATExposition);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // txtDATExposition
            // 
            resources.ApplyResources(this.txtDATExposition, "txtDATExposition");
            this.txtDATExposition.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtDATExposition.Name = "txtDATExposition";
            // 
            // txtDATObjet
            // 
            resources.ApplyResources(this.txtDATObjet, "txtDATObjet");
            this.txtDATObjet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtDATObjet.Name = "txtDATObjet";
            // 
            // txtDATOut
            // 
            resources.ApplyResources(this.txtDATOut, "txtDATOut");
            this.txtDATOut.BackColor = System.Drawing.SystemColors.Window;
            this.txtDATOut.Name = "txtDATOut";
            this.txtDATOut.ReadOnly = true;
            // 
            // txtDATNom
            // 
            resources.ApplyResources(this.txtDATNom, "txtDATNom");
            this.txtDATNom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtDATNom.Name = "txtDATNom";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // groupBox11
            // 
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Controls.Add(this.label52);
            this.groupBox11.Controls.Add(this.txtDATObservatoire);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // txtDATObservatoire
            // 
            resources.ApplyResources(this.txtDATObservatoire, "txtDATObservatoire");
            this.txtDATObservatoire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtDATObservatoire.Name = "txtDATObservatoire";
            // 
            // groupBox10
            // 
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Controls.Add(this.label51);
            this.groupBox10.Controls.Add(this.txtDATInstrument);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // txtDATInstrument
            // 
            resources.ApplyResources(this.txtDATInstrument, "txtDATInstrument");
            this.txtDATInstrument.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtDATInstrument.Name = "txtDATInstrument";
            // 
            // groupBox9
            // 
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Controls.Add(this.txtDATAnnee);
            this.groupBox9.Controls.Add(this.txtDATMois);
            this.groupBox9.Controls.Add(this.txtDATJour);
            this.groupBox9.Controls.Add(this.label50);
            this.groupBox9.Controls.Add(this.label49);
            this.groupBox9.Controls.Add(this.label48);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // txtDATAnnee
            // 
            resources.ApplyResources(this.txtDATAnnee, "txtDATAnnee");
            this.txtDATAnnee.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txtDATAnnee.Name = "txtDATAnnee";
            // 
            // txtDATMois
            // 
            resources.ApplyResources(this.txtDATMois, "txtDATMois");
            this.txtDATMois.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txtDATMois.Name = "txtDATMois";
            // 
            // txtDATJour
            // 
            resources.ApplyResources(this.txtDATJour, "txtDATJour");
            this.txtDATJour.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txtDATJour.Name = "txtDATJour";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // tabPage15
            // 
            resources.ApplyResources(this.tabPage15, "tabPage15");
            this.tabPage15.Controls.Add(this.groupBox135);
            this.tabPage15.Controls.Add(this.txtMaxImDLOut);
            this.tabPage15.Controls.Add(this.groupBox87);
            this.tabPage15.Name = "tabPage15";
            this.tabPage15.UseVisualStyleBackColor = true;
            // 
            // groupBox135
            // 
            resources.ApplyResources(this.groupBox135, "groupBox135");
            this.groupBox135.Controls.Add(this.btnDataClear);
            this.groupBox135.Controls.Add(this.btnMaximConvert);
            this.groupBox135.Controls.Add(this.label572);
            this.groupBox135.Controls.Add(this.txtDataOut);
            this.groupBox135.Controls.Add(this.listDataDrop);
            this.groupBox135.Controls.Add(this.label571);
            this.groupBox135.Name = "groupBox135";
            this.groupBox135.TabStop = false;
            // 
            // btnDataClear
            // 
            resources.ApplyResources(this.btnDataClear, "btnDataClear");
            this.btnDataClear.Name = "btnDataClear";
            this.btnDataClear.UseVisualStyleBackColor = true;
            this.btnDataClear.Click += new System.EventHandler(this.btnDataClear_Click);
            // 
            // btnMaximConvert
            // 
            resources.ApplyResources(this.btnMaximConvert, "btnMaximConvert");
            this.btnMaximConvert.Name = "btnMaximConvert";
            this.btnMaximConvert.UseVisualStyleBackColor = true;
            this.btnMaximConvert.Click += new System.EventHandler(this.btnMaximConvert_Click);
            // 
            // label572
            // 
            resources.ApplyResources(this.label572, "label572");
            this.label572.Name = "label572";
            // 
            // txtDataOut
            // 
            resources.ApplyResources(this.txtDataOut, "txtDataOut");
            this.txtDataOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtDataOut.Name = "txtDataOut";
            // 
            // listDataDrop
            // 
            resources.ApplyResources(this.listDataDrop, "listDataDrop");
            this.listDataDrop.AllowDrop = true;
            this.listDataDrop.FormattingEnabled = true;
            this.listDataDrop.Name = "listDataDrop";
            this.listDataDrop.SelectedIndexChanged += new System.EventHandler(this.listDataDrop_SelectedIndexChanged);
            this.listDataDrop.DragDrop += new System.Windows.Forms.DragEventHandler(this.listDataDrop_DragDrop);
            this.listDataDrop.DragEnter += new System.Windows.Forms.DragEventHandler(this.listDataDrop_DragEnter);
            this.listDataDrop.DragOver += new System.Windows.Forms.DragEventHandler(this.listDataDrop_DragOver);
            // 
            // label571
            // 
            resources.ApplyResources(this.label571, "label571");
            this.label571.Name = "label571";
            // 
            // txtMaxImDLOut
            // 
            resources.ApplyResources(this.txtMaxImDLOut, "txtMaxImDLOut");
            this.txtMaxImDLOut.BackColor = System.Drawing.SystemColors.Window;
            this.txtMaxImDLOut.Name = "txtMaxImDLOut";
            this.txtMaxImDLOut.ReadOnly = true;
            // 
            // groupBox87
            // 
            resources.ApplyResources(this.groupBox87, "groupBox87");
            this.groupBox87.Controls.Add(this.radioMaxim2);
            this.groupBox87.Controls.Add(this.radioMaxim1);
            this.groupBox87.Controls.Add(this.btnMaximGo);
            this.groupBox87.Controls.Add(this.btnMaximGetNb);
            this.groupBox87.Controls.Add(this.txtMaximOut);
            this.groupBox87.Controls.Add(this.label100);
            this.groupBox87.Controls.Add(this.txtMaximNombre);
            this.groupBox87.Controls.Add(this.label105);
            this.groupBox87.Controls.Add(this.txtMaximIn);
            this.groupBox87.Controls.Add(this.label242);
            this.groupBox87.Name = "groupBox87";
            this.groupBox87.TabStop = false;
            // 
            // radioMaxim2
            // 
            resources.ApplyResources(this.radioMaxim2, "radioMaxim2");
            this.radioMaxim2.Name = "radioMaxim2";
            this.radioMaxim2.TabStop = true;
            this.radioMaxim2.UseVisualStyleBackColor = true;
            // 
            // radioMaxim1
            // 
            resources.ApplyResources(this.radioMaxim1, "radioMaxim1");
            this.radioMaxim1.Name = "radioMaxim1";
            this.radioMaxim1.TabStop = true;
            this.radioMaxim1.UseVisualStyleBackColor = true;
            // 
            // btnMaximGo
            // 
            resources.ApplyResources(this.btnMaximGo, "btnMaximGo");
            this.btnMaximGo.Name = "btnMaximGo";
            this.btnMaximGo.UseVisualStyleBackColor = true;
            this.btnMaximGo.Click += new System.EventHandler(this.btnMaximGo_Click);
            // 
            // btnMaximGetNb
            // 
            resources.ApplyResources(this.btnMaximGetNb, "btnMaximGetNb");
            this.btnMaximGetNb.Name = "btnMaximGetNb";
            this.btnMaximGetNb.UseVisualStyleBackColor = true;
            this.btnMaximGetNb.Click += new System.EventHandler(this.btnMaximGetNb_Click);
            // 
            // txtMaximOut
            // 
            resources.ApplyResources(this.txtMaximOut, "txtMaximOut");
            this.txtMaximOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtMaximOut.Name = "txtMaximOut";
            // 
            // label100
            // 
            resources.ApplyResources(this.label100, "label100");
            this.label100.Name = "label100";
            // 
            // txtMaximNombre
            // 
            resources.ApplyResources(this.txtMaximNombre, "txtMaximNombre");
            this.txtMaximNombre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMaximNombre.Name = "txtMaximNombre";
            // 
            // label105
            // 
            resources.ApplyResources(this.label105, "label105");
            this.label105.Name = "label105";
            // 
            // txtMaximIn
            // 
            resources.ApplyResources(this.txtMaximIn, "txtMaximIn");
            this.txtMaximIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtMaximIn.Name = "txtMaximIn";
            // 
            // label242
            // 
            resources.ApplyResources(this.label242, "label242");
            this.label242.Name = "label242";
            // 
            // tabPage10
            // 
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Controls.Add(this.groupBox40);
            this.tabPage10.Controls.Add(this.groupBox39);
            this.tabPage10.Controls.Add(this.txtOutInfo6);
            this.tabPage10.Controls.Add(this.groupBox38);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // groupBox40
            // 
            resources.ApplyResources(this.groupBox40, "groupBox40");
            this.groupBox40.Controls.Add(this.label175);
            this.groupBox40.Controls.Add(this.label201);
            this.groupBox40.Controls.Add(this.txtLinA42);
            this.groupBox40.Controls.Add(this.txtLinA32);
            this.groupBox40.Controls.Add(this.label174);
            this.groupBox40.Controls.Add(this.txtLinA02);
            this.groupBox40.Controls.Add(this.btnLinGo2);
            this.groupBox40.Controls.Add(this.label176);
            this.groupBox40.Controls.Add(this.label177);
            this.groupBox40.Controls.Add(this.txtLinA22);
            this.groupBox40.Controls.Add(this.txtLinA12);
            this.groupBox40.Controls.Add(this.txtLinOut2);
            this.groupBox40.Controls.Add(this.label186);
            this.groupBox40.Controls.Add(this.txtLinIn2);
            this.groupBox40.Controls.Add(this.label200);
            this.groupBox40.Name = "groupBox40";
            this.groupBox40.TabStop = false;
            // 
            // label175
            // 
            resources.ApplyResources(this.label175, "label175");
            this.label175.Name = "label175";
            // 
            // label201
            // 
            resources.ApplyResources(this.label201, "label201");
            this.label201.Name = "label201";
            // 
            // txtLinA42
            // 
            resources.ApplyResources(this.txtLinA42, "txtLinA42");
            this.txtLinA42.Name = "txtLinA42";
            // 
            // txtLinA32
            // 
            resources.ApplyResources(this.txtLinA32, "txtLinA32");
            this.txtLinA32.Name = "txtLinA32";
            // 
            // label174
            // 
            resources.ApplyResources(this.label174, "label174");
            this.label174.Name = "label174";
            // 
            // txtLinA02
            // 
            resources.ApplyResources(this.txtLinA02, "txtLinA02");
            this.txtLinA02.Name = "txtLinA02";
            // 
            // btnLinGo2
            // 
            resources.ApplyResources(this.btnLinGo2, "btnLinGo2");
            this.btnLinGo2.Name = "btnLinGo2";
            this.btnLinGo2.UseVisualStyleBackColor = true;
            this.btnLinGo2.Click += new System.EventHandler(this.btnLinGo2_Click);
            // 
            // label176
            // 
            resources.ApplyResources(this.label176, "label176");
            this.label176.Name = "label176";
            // 
            // label177
            // 
            resources.ApplyResources(this.label177, "label177");
            this.label177.Name = "label177";
            // 
            // txtLinA22
            // 
            resources.ApplyResources(this.txtLinA22, "txtLinA22");
            this.txtLinA22.Name = "txtLinA22";
            // 
            // txtLinA12
            // 
            resources.ApplyResources(this.txtLinA12, "txtLinA12");
            this.txtLinA12.Name = "txtLinA12";
            // 
            // txtLinOut2
            // 
            resources.ApplyResources(this.txtLinOut2, "txtLinOut2");
            this.txtLinOut2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtLinOut2.Name = "txtLinOut2";
            // 
            // label186
            // 
            resources.ApplyResources(this.label186, "label186");
            this.label186.Name = "label186";
            // 
            // txtLinIn2
            // 
            resources.ApplyResources(this.txtLinIn2, "txtLinIn2");
            this.txtLinIn2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtLinIn2.Name = "txtLinIn2";
            // 
            // label200
            // 
            resources.ApplyResources(this.label200, "label200");
            this.label200.Name = "label200";
            // 
            // groupBox39
            // 
            resources.ApplyResources(this.groupBox39, "groupBox39");
            this.groupBox39.Controls.Add(this.label172);
            this.groupBox39.Controls.Add(this.label173);
            this.groupBox39.Controls.Add(this.txtA4CorrectLin);
            this.groupBox39.Controls.Add(this.txtA3CorrectLin);
            this.groupBox39.Controls.Add(this.label195);
            this.groupBox39.Controls.Add(this.txtA0CorrectLin);
            this.groupBox39.Controls.Add(this.label189);
            this.groupBox39.Controls.Add(this.label188);
            this.groupBox39.Controls.Add(this.txtA2CorrectLin);
            this.groupBox39.Controls.Add(this.txtA1CorrectLin);
            this.groupBox39.Controls.Add(this.btnGoCorrectLin);
            this.groupBox39.Controls.Add(this.txtOutCorrectLin);
            this.groupBox39.Controls.Add(this.label187);
            this.groupBox39.Controls.Add(this.txtNbCorrectLin);
            this.groupBox39.Controls.Add(this.label185);
            this.groupBox39.Controls.Add(this.txtGenCorrectLin);
            this.groupBox39.Controls.Add(this.label184);
            this.groupBox39.Name = "groupBox39";
            this.groupBox39.TabStop = false;
            // 
            // label172
            // 
            resources.ApplyResources(this.label172, "label172");
            this.label172.Name = "label172";
            // 
            // label173
            // 
            resources.ApplyResources(this.label173, "label173");
            this.label173.Name = "label173";
            // 
            // txtA4CorrectLin
            // 
            resources.ApplyResources(this.txtA4CorrectLin, "txtA4CorrectLin");
            this.txtA4CorrectLin.Name = "txtA4CorrectLin";
            // 
            // txtA3CorrectLin
            // 
            resources.ApplyResources(this.txtA3CorrectLin, "txtA3CorrectLin");
            this.txtA3CorrectLin.Name = "txtA3CorrectLin";
            // 
            // label195
            // 
            resources.ApplyResources(this.label195, "label195");
            this.label195.Name = "label195";
            // 
            // txtA0CorrectLin
            // 
            resources.ApplyResources(this.txtA0CorrectLin, "txtA0CorrectLin");
            this.txtA0CorrectLin.Name = "txtA0CorrectLin";
            // 
            // label189
            // 
            resources.ApplyResources(this.label189, "label189");
            this.label189.Name = "label189";
            // 
            // label188
            // 
            resources.ApplyResources(this.label188, "label188");
            this.label188.Name = "label188";
            // 
            // txtA2CorrectLin
            // 
            resources.ApplyResources(this.txtA2CorrectLin, "txtA2CorrectLin");
            this.txtA2CorrectLin.Name = "txtA2CorrectLin";
            // 
            // txtA1CorrectLin
            // 
            resources.ApplyResources(this.txtA1CorrectLin, "txtA1CorrectLin");
            this.txtA1CorrectLin.Name = "txtA1CorrectLin";
            // 
            // btnGoCorrectLin
            // 
            resources.ApplyResources(this.btnGoCorrectLin, "btnGoCorrectLin");
            this.btnGoCorrectLin.Name = "btnGoCorrectLin";
            this.btnGoCorrectLin.UseVisualStyleBackColor = true;
            this.btnGoCorrectLin.Click += new System.EventHandler(this.btnGoCorrectLin_Click);
            // 
            // txtOutCorrectLin
            // 
            resources.ApplyResources(this.txtOutCorrectLin, "txtOutCorrectLin");
            this.txtOutCorrectLin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutCorrectLin.Name = "txtOutCorrectLin";
            // 
            // label187
            // 
            resources.ApplyResources(this.label187, "label187");
            this.label187.Name = "label187";
            // 
            // txtNbCorrectLin
            // 
            resources.ApplyResources(this.txtNbCorrectLin, "txtNbCorrectLin");
            this.txtNbCorrectLin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNbCorrectLin.Name = "txtNbCorrectLin";
            // 
            // label185
            // 
            resources.ApplyResources(this.label185, "label185");
            this.label185.Name = "label185";
            // 
            // txtGenCorrectLin
            // 
            resources.ApplyResources(this.txtGenCorrectLin, "txtGenCorrectLin");
            this.txtGenCorrectLin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtGenCorrectLin.Name = "txtGenCorrectLin";
            // 
            // label184
            // 
            resources.ApplyResources(this.label184, "label184");
            this.label184.Name = "label184";
            // 
            // txtOutInfo6
            // 
            resources.ApplyResources(this.txtOutInfo6, "txtOutInfo6");
            this.txtOutInfo6.BackColor = System.Drawing.Color.White;
            this.txtOutInfo6.Name = "txtOutInfo6";
            this.txtOutInfo6.ReadOnly = true;
            // 
            // groupBox38
            // 
            resources.ApplyResources(this.groupBox38, "groupBox38");
            this.groupBox38.Controls.Add(this.btnGetNbLin2);
            this.groupBox38.Controls.Add(this.txtY2Lin2);
            this.groupBox38.Controls.Add(this.label165);
            this.groupBox38.Controls.Add(this.txtX2Lin2);
            this.groupBox38.Controls.Add(this.label166);
            this.groupBox38.Controls.Add(this.txtY1Lin2);
            this.groupBox38.Controls.Add(this.label167);
            this.groupBox38.Controls.Add(this.txtX1Lin2);
            this.groupBox38.Controls.Add(this.label168);
            this.groupBox38.Controls.Add(this.btnGoLin2);
            this.groupBox38.Controls.Add(this.txtOutLin2);
            this.groupBox38.Controls.Add(this.txtNbLin2);
            this.groupBox38.Controls.Add(this.txtGenLin2);
            this.groupBox38.Controls.Add(this.label169);
            this.groupBox38.Controls.Add(this.label170);
            this.groupBox38.Controls.Add(this.label171);
            this.groupBox38.Name = "groupBox38";
            this.groupBox38.TabStop = false;
            // 
            // btnGetNbLin2
            // 
            resources.ApplyResources(this.btnGetNbLin2, "btnGetNbLin2");
            this.btnGetNbLin2.Name = "btnGetNbLin2";
            this.btnGetNbLin2.UseVisualStyleBackColor = true;
            this.btnGetNbLin2.Click += new System.EventHandler(this.btnGetNbLin2_Click);
            // 
            // txtY2Lin2
            // 
            resources.ApplyResources(this.txtY2Lin2, "txtY2Lin2");
            this.txtY2Lin2.BackColor = System.Drawing.SystemColors.Window;
            this.txtY2Lin2.Name = "txtY2Lin2";
            // 
            // label165
            // 
            resources.ApplyResources(this.label165, "label165");
            this.label165.Name = "label165";
            // 
            // txtX2Lin2
            // 
            resources.ApplyResources(this.txtX2Lin2, "txtX2Lin2");
            this.txtX2Lin2.BackColor = System.Drawing.SystemColors.Window;
            this.txtX2Lin2.Name = "txtX2Lin2";
            // 
            // label166
            // 
            resources.ApplyResources(this.label166, "label166");
            this.label166.Name = "label166";
            // 
            // txtY1Lin2
            // 
            resources.ApplyResources(this.txtY1Lin2, "txtY1Lin2");
            this.txtY1Lin2.BackColor = System.Drawing.SystemColors.Window;
            this.txtY1Lin2.Name = "txtY1Lin2";
            // 
            // label167
            // 
            resources.ApplyResources(this.label167, "label167");
            this.label167.Name = "label167";
            // 
            // txtX1Lin2
            // 
            resources.ApplyResources(this.txtX1Lin2, "txtX1Lin2");
            this.txtX1Lin2.BackColor = System.Drawing.SystemColors.Window;
            this.txtX1Lin2.Name = "txtX1Lin2";
            // 
            // label168
            // 
            resources.ApplyResources(this.label168, "label168");
            this.label168.Name = "label168";
            // 
            // btnGoLin2
            // 
            resources.ApplyResources(this.btnGoLin2, "btnGoLin2");
            this.btnGoLin2.Name = "btnGoLin2";
            this.btnGoLin2.UseVisualStyleBackColor = true;
            this.btnGoLin2.Click += new System.EventHandler(this.btnGoLin2_Click);
            // 
            // txtOutLin2
            // 
            resources.ApplyResources(this.txtOutLin2, "txtOutLin2");
            this.txtOutLin2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutLin2.Name = "txtOutLin2";
            // 
            // txtNbLin2
            // 
            resources.ApplyResources(this.txtNbLin2, "txtNbLin2");
            this.txtNbLin2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNbLin2.Name = "txtNbLin2";
            // 
            // txtGenLin2
            // 
            resources.ApplyResources(this.txtGenLin2, "txtGenLin2");
            this.txtGenLin2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtGenLin2.Name = "txtGenLin2";
            // 
            // label169
            // 
            resources.ApplyResources(this.label169, "label169");
            this.label169.Name = "label169";
            // 
            // label170
            // 
            resources.ApplyResources(this.label170, "label170");
            this.label170.Name = "label170";
            // 
            // label171
            // 
            resources.ApplyResources(this.label171, "label171");
            this.label171.Name = "label171";
            // 
            // tabPage11
            // 
            resources.ApplyResources(this.tabPage11, "tabPage11");
            this.tabPage11.Controls.Add(this.txtOutInfo16);
            this.tabPage11.Controls.Add(this.groupBox75);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // txtOutInfo16
            // 
            resources.ApplyResources(this.txtOutInfo16, "txtOutInfo16");
            this.txtOutInfo16.BackColor = System.Drawing.Color.White;
            this.txtOutInfo16.Name = "txtOutInfo16";
            this.txtOutInfo16.ReadOnly = true;
            // 
            // groupBox75
            // 
            resources.ApplyResources(this.groupBox75, "groupBox75");
            this.groupBox75.Controls.Add(this.txt_NOISE_Y2);
            this.groupBox75.Controls.Add(this.label337);
            this.groupBox75.Controls.Add(this.txt_NOISE_X2);
            this.groupBox75.Controls.Add(this.label338);
            this.groupBox75.Controls.Add(this.txt_NOISE_Y1);
            this.groupBox75.Controls.Add(this.label336);
            this.groupBox75.Controls.Add(this.txt_NOISE_X1);
            this.groupBox75.Controls.Add(this.label335);
            this.groupBox75.Controls.Add(this.btn_NOISE_Go);
            this.groupBox75.Controls.Add(this.label334);
            this.groupBox75.Controls.Add(this.txt_NOISE_TI);
            this.groupBox75.Controls.Add(this.label333);
            this.groupBox75.Controls.Add(this.txt_NOISE_DARK2);
            this.groupBox75.Controls.Add(this.label331);
            this.groupBox75.Controls.Add(this.txt_NOISE_DARK1);
            this.groupBox75.Controls.Add(this.label332);
            this.groupBox75.Controls.Add(this.txt_NOISE_FLAT2);
            this.groupBox75.Controls.Add(this.label329);
            this.groupBox75.Controls.Add(this.txt_NOISE_FLAT1);
            this.groupBox75.Controls.Add(this.label330);
            this.groupBox75.Controls.Add(this.txt_NOISE_OFFSET2);
            this.groupBox75.Controls.Add(this.label328);
            this.groupBox75.Controls.Add(this.txt_NOISE_OFFSET1);
            this.groupBox75.Controls.Add(this.label327);
            this.groupBox75.Name = "groupBox75";
            this.groupBox75.TabStop = false;
            // 
            // txt_NOISE_Y2
            // 
            resources.ApplyResources(this.txt_NOISE_Y2, "txt_NOISE_Y2");
            this.txt_NOISE_Y2.BackColor = System.Drawing.Color.LavenderBlush;
            this.txt_NOISE_Y2.Name = "txt_NOISE_Y2";
            // 
            // label337
            // 
            resources.ApplyResources(this.label337, "label337");
            this.label337.Name = "label337";
            // 
            // txt_NOISE_X2
            // 
            resources.ApplyResources(this.txt_NOISE_X2, "txt_NOISE_X2");
            this.txt_NOISE_X2.BackColor = System.Drawing.Color.LavenderBlush;
            this.txt_NOISE_X2.Name = "txt_NOISE_X2";
            // 
            // label338
            // 
            resources.ApplyResources(this.label338, "label338");
            this.label338.Name = "label338";
            // 
            // txt_NOISE_Y1
            // 
            resources.ApplyResources(this.txt_NOISE_Y1, "txt_NOISE_Y1");
            this.txt_NOISE_Y1.BackColor = System.Drawing.Color.LavenderBlush;
            this.txt_NOISE_Y1.Name = "txt_NOISE_Y1";
            // 
            // label336
            // 
            resources.ApplyResources(this.label336, "label336");
            this.label336.Name = "label336";
            // 
            // txt_NOISE_X1
            // 
            resources.ApplyResources(this.txt_NOISE_X1, "txt_NOISE_X1");
            this.txt_NOISE_X1.BackColor = System.Drawing.Color.LavenderBlush;
            this.txt_NOISE_X1.Name = "txt_NOISE_X1";
            // 
            // label335
            // 
            resources.ApplyResources(this.label335, "label335");
            this.label335.Name = "label335";
            // 
            // btn_NOISE_Go
            // 
            resources.ApplyResources(this.btn_NOISE_Go, "btn_NOISE_Go");
            this.btn_NOISE_Go.Name = "btn_NOISE_Go";
            this.btn_NOISE_Go.UseVisualStyleBackColor = true;
            this.btn_NOISE_Go.Click += new System.EventHandler(this.btn_NOISE_Go_Click);
            // 
            // label334
            // 
            resources.ApplyResources(this.label334, "label334");
            this.label334.Name = "label334";
            // 
            // txt_NOISE_TI
            // 
            resources.ApplyResources(this.txt_NOISE_TI, "txt_NOISE_TI");
            this.txt_NOISE_TI.BackColor = System.Drawing.Color.SandyBrown;
            this.txt_NOISE_TI.Name = "txt_NOISE_TI";
            // 
            // label333
            // 
            resources.ApplyResources(this.label333, "label333");
            this.label333.Name = "label333";
            // 
            // txt_NOISE_DARK2
            // 
            resources.ApplyResources(this.txt_NOISE_DARK2, "txt_NOISE_DARK2");
            this.txt_NOISE_DARK2.BackColor = System.Drawing.Color.NavajoWhite;
            this.txt_NOISE_DARK2.Name = "txt_NOISE_DARK2";
            // 
            // label331
            // 
            resources.ApplyResources(this.label331, "label331");
            this.label331.Name = "label331";
            // 
            // txt_NOISE_DARK1
            // 
            resources.ApplyResources(this.txt_NOISE_DARK1, "txt_NOISE_DARK1");
            this.txt_NOISE_DARK1.BackColor = System.Drawing.Color.NavajoWhite;
            this.txt_NOISE_DARK1.Name = "txt_NOISE_DARK1";
            // 
            // label332
            // 
            resources.ApplyResources(this.label332, "label332");
            this.label332.Name = "label332";
            // 
            // txt_NOISE_FLAT2
            // 
            resources.ApplyResources(this.txt_NOISE_FLAT2, "txt_NOISE_FLAT2");
            this.txt_NOISE_FLAT2.BackColor = System.Drawing.Color.Khaki;
            this.txt_NOISE_FLAT2.Name = "txt_NOISE_FLAT2";
            // 
            // label329
            // 
            resources.ApplyResources(this.label329, "label329");
            this.label329.Name = "label329";
            // 
            // txt_NOISE_FLAT1
            // 
            resources.ApplyResources(this.txt_NOISE_FLAT1, "txt_NOISE_FLAT1");
            this.txt_NOISE_FLAT1.BackColor = System.Drawing.Color.Khaki;
            this.txt_NOISE_FLAT1.Name = "txt_NOISE_FLAT1";
            // 
            // label330
            // 
            resources.ApplyResources(this.label330, "label330");
            this.label330.Name = "label330";
            // 
            // txt_NOISE_OFFSET2
            // 
            resources.ApplyResources(this.txt_NOISE_OFFSET2, "txt_NOISE_OFFSET2");
            this.txt_NOISE_OFFSET2.BackColor = System.Drawing.Color.LightCyan;
            this.txt_NOISE_OFFSET2.Name = "txt_NOISE_OFFSET2";
            // 
            // label328
            // 
            resources.ApplyResources(this.label328, "label328");
            this.label328.Name = "label328";
            // 
            // txt_NOISE_OFFSET1
            // 
            resources.ApplyResources(this.txt_NOISE_OFFSET1, "txt_NOISE_OFFSET1");
            this.txt_NOISE_OFFSET1.BackColor = System.Drawing.Color.LightCyan;
            this.txt_NOISE_OFFSET1.Name = "txt_NOISE_OFFSET1";
            // 
            // label327
            // 
            resources.ApplyResources(this.label327, "label327");
            this.label327.Name = "label327";
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.CausesValidation = false;
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Name = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.Resize += new System.EventHandler(this.Form1_Resize); 
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.Reglages.ResumeLayout(false);
            this.Reglages.PerformLayout();
            this.groupBox141.ResumeLayout(false);
            this.groupBox141.PerformLayout();
            this.groupBox122.ResumeLayout(false);
            this.groupBox122.PerformLayout();
            this.groupBox63.ResumeLayout(false);
            this.groupBox63.PerformLayout();
            this.groupBox61.ResumeLayout(false);
            this.groupBox61.PerformLayout();
            this.groupBox109.ResumeLayout(false);
            this.groupBox106.ResumeLayout(false);
            this.groupBox106.PerformLayout();
            this.groupBox101.ResumeLayout(false);
            this.groupBox101.PerformLayout();
            this.groupBox88.ResumeLayout(false);
            this.groupBox88.PerformLayout();
            this.groupBox81.ResumeLayout(false);
            this.groupBox81.PerformLayout();
            this.groupBox66.ResumeLayout(false);
            this.groupBox66.PerformLayout();
            this.groupBox59.ResumeLayout(false);
            this.groupBox59.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox57.ResumeLayout(false);
            this.groupBox57.PerformLayout();
            this.groupBox53.ResumeLayout(false);
            this.groupBox53.PerformLayout();
            this.groupBox46.ResumeLayout(false);
            this.groupBox46.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.Outils.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabImage.ResumeLayout(false);
            this.tabImage.PerformLayout();
            this.groupBox102.ResumeLayout(false);
            this.groupBox102.PerformLayout();
            this.groupBox77.ResumeLayout(false);
            this.groupBox77.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox35.ResumeLayout(false);
            this.groupBox35.PerformLayout();
            this.groupBox32.ResumeLayout(false);
            this.groupBox32.PerformLayout();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            this.tabImage2.ResumeLayout(false);
            this.tabImage2.PerformLayout();
            this.groupBox94.ResumeLayout(false);
            this.groupBox94.PerformLayout();
            this.groupBox99.ResumeLayout(false);
            this.groupBox99.PerformLayout();
            this.groupBox96.ResumeLayout(false);
            this.groupBox96.PerformLayout();
            this.groupBox93.ResumeLayout(false);
            this.groupBox93.PerformLayout();
            this.groupBox91.ResumeLayout(false);
            this.groupBox91.PerformLayout();
            this.tabImage3.ResumeLayout(false);
            this.tabImage3.PerformLayout();
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.groupBox128.ResumeLayout(false);
            this.groupBox128.PerformLayout();
            this.groupBox127.ResumeLayout(false);
            this.groupBox127.PerformLayout();
            this.groupBox65.ResumeLayout(false);
            this.groupBox65.PerformLayout();
            this.groupBox92.ResumeLayout(false);
            this.groupBox92.PerformLayout();
            this.tabImage4.ResumeLayout(false);
            this.tabImage4.PerformLayout();
            this.groupBox124.ResumeLayout(false);
            this.groupBox124.PerformLayout();
            this.groupBox123.ResumeLayout(false);
            this.groupBox123.PerformLayout();
            this.tabVideo.ResumeLayout(false);
            this.tabVideo.PerformLayout();
            this.groupBox130.ResumeLayout(false);
            this.groupBox130.PerformLayout();
            this.groupBox143.ResumeLayout(false);
            this.groupBox143.PerformLayout();
            this.groupBox131.ResumeLayout(false);
            this.groupBox131.PerformLayout();
            this.groupBox133.ResumeLayout(false);
            this.groupBox133.PerformLayout();
            this.groupBox132.ResumeLayout(false);
            this.groupBox132.PerformLayout();
            this.groupBox129.ResumeLayout(false);
            this.groupBox129.PerformLayout();
            this.groupBox126.ResumeLayout(false);
            this.groupBox126.PerformLayout();
            this.groupBox125.ResumeLayout(false);
            this.groupBox125.PerformLayout();
            this.tabSpectre1.ResumeLayout(false);
            this.tabSpectre1.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox36.ResumeLayout(false);
            this.groupBox36.PerformLayout();
            this.groupBox41.ResumeLayout(false);
            this.groupBox41.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.tabSpectre2.ResumeLayout(false);
            this.tabSpectre2.PerformLayout();
            this.groupBox54.ResumeLayout(false);
            this.groupBox54.PerformLayout();
            this.groupBox56.ResumeLayout(false);
            this.groupBox56.PerformLayout();
            this.groupBox55.ResumeLayout(false);
            this.groupBox55.PerformLayout();
            this.groupBox48.ResumeLayout(false);
            this.groupBox48.PerformLayout();
            this.groupBox45.ResumeLayout(false);
            this.groupBox45.PerformLayout();
            this.groupBox47.ResumeLayout(false);
            this.groupBox47.PerformLayout();
            this.tabPage12.ResumeLayout(false);
            this.tabPage12.PerformLayout();
            this.groupBox95.ResumeLayout(false);
            this.groupBox95.PerformLayout();
            this.groupBox105.ResumeLayout(false);
            this.groupBox105.PerformLayout();
            this.groupBox100.ResumeLayout(false);
            this.groupBox100.PerformLayout();
            this.groupBox58.ResumeLayout(false);
            this.groupBox58.PerformLayout();
            this.groupBox89.ResumeLayout(false);
            this.groupBox89.PerformLayout();
            this.tabPage13.ResumeLayout(false);
            this.tabPage13.PerformLayout();
            this.groupBox37.ResumeLayout(false);
            this.groupBox37.PerformLayout();
            this.Profil.ResumeLayout(false);
            this.Profil.PerformLayout();
            this.panel_Profil2.ResumeLayout(false);
            this.panel_Profil2.PerformLayout();
            this.panel_Profil1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlot3)).EndInit();
            this.Visualisation.ResumeLayout(false);
            this.Visualisation.PerformLayout();
            this.panel_Image4.ResumeLayout(false);
            this.panel_Image4.PerformLayout();
            this.panel_Image3.ResumeLayout(false);
            this.panel_Image3.PerformLayout();
            this.groupXY.ResumeLayout(false);
            this.groupXY.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDisplay)).EndInit();
            this.Master.ResumeLayout(false);
            this.Master.PerformLayout();
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.Instrument.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox76.ResumeLayout(false);
            this.groupBox76.PerformLayout();
            this.groupBox78.ResumeLayout(false);
            this.groupBox78.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEshelNbThar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEshelNbLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEshelNbTung)).EndInit();
            this.groupBox82.ResumeLayout(false);
            this.groupBox82.PerformLayout();
            this.groupBox80.ResumeLayout(false);
            this.groupBox80.PerformLayout();
            this.groupBox83.ResumeLayout(false);
            this.groupBox83.PerformLayout();
            this.tabVHIRES.ResumeLayout(false);
            this.tabVHIRES.PerformLayout();
            this.groupBox121.ResumeLayout(false);
            this.groupBox121.PerformLayout();
            this.groupBox120.ResumeLayout(false);
            this.groupBox120.PerformLayout();
            this.groupBox119.ResumeLayout(false);
            this.groupBox119.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox73.ResumeLayout(false);
            this.groupBox73.PerformLayout();
            this.groupBox62.ResumeLayout(false);
            this.groupBox74.ResumeLayout(false);
            this.groupBox74.PerformLayout();
            this.groupBox72.ResumeLayout(false);
            this.groupBox72.PerformLayout();
            this.groupBox71.ResumeLayout(false);
            this.groupBox71.PerformLayout();
            this.groupBox70.ResumeLayout(false);
            this.groupBox70.PerformLayout();
            this.groupBox69.ResumeLayout(false);
            this.groupBox69.PerformLayout();
            this.groupBox68.ResumeLayout(false);
            this.groupBox68.PerformLayout();
            this.groupBox67.ResumeLayout(false);
            this.groupBox67.PerformLayout();
            this.tabQuick.ResumeLayout(false);
            this.tabQuick.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox86.ResumeLayout(false);
            this.groupBox86.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox110.ResumeLayout(false);
            this.tabISRF.ResumeLayout(false);
            this.tabISRF.PerformLayout();
            this.groupBox118.ResumeLayout(false);
            this.groupBox118.PerformLayout();
            this.groupBox117.ResumeLayout(false);
            this.groupBox117.PerformLayout();
            this.groupBox116.ResumeLayout(false);
            this.groupBox116.PerformLayout();
            this.groupBox115.ResumeLayout(false);
            this.groupBox115.PerformLayout();
            this.groupBox114.ResumeLayout(false);
            this.groupBox114.PerformLayout();
            this.groupBox111.ResumeLayout(false);
            this.groupBox111.PerformLayout();
            this.groupBox113.ResumeLayout(false);
            this.groupBox113.PerformLayout();
            this.groupBox112.ResumeLayout(false);
            this.groupBox112.PerformLayout();
            this.tabCMOS.ResumeLayout(false);
            this.tabCMOS.PerformLayout();
            this.groupBox140.ResumeLayout(false);
            this.groupBox140.PerformLayout();
            this.groupBox139.ResumeLayout(false);
            this.groupBox139.PerformLayout();
            this.groupBox138.ResumeLayout(false);
            this.groupBox138.PerformLayout();
            this.groupBox134.ResumeLayout(false);
            this.groupBox134.PerformLayout();
            this.groupBox142.ResumeLayout(false);
            this.groupBox142.PerformLayout();
            this.groupBox137.ResumeLayout(false);
            this.groupBox137.PerformLayout();
            this.groupBox136.ResumeLayout(false);
            this.groupBox136.PerformLayout();
            this.General.ResumeLayout(false);
            this.General.PerformLayout();
            this.groupBox51.ResumeLayout(false);
            this.groupBox51.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.btnNombre.ResumeLayout(false);
            this.btnNombre.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.AfficheImage.ResumeLayout(false);
            this.AfficheImage.PerformLayout();
            this.panel_Etalonnage2.ResumeLayout(false);
            this.panel_Etalonnage2.PerformLayout();
            this.panel_Etalonnage4.ResumeLayout(false);
            this.panel_Etalonnage4.PerformLayout();
            this.panel_Etalonnage3.ResumeLayout(false);
            this.panel_Etalonnage3.PerformLayout();
            this.panel_Etalonnage1.ResumeLayout(false);
            this.panel_Etalonnage1.PerformLayout();
            this.groupBox108.ResumeLayout(false);
            this.groupBox108.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSbBis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarShBis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDisplayBis)).EndInit();
            this.Resume.ResumeLayout(false);
            this.Resume.PerformLayout();
            this.groupBox107.ResumeLayout(false);
            this.Gnuplot.ResumeLayout(false);
            this.Gnuplot.PerformLayout();
            this.groupBox60.ResumeLayout(false);
            this.groupBox60.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.Divers.ResumeLayout(false);
            this.tabControl4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox50.ResumeLayout(false);
            this.groupBox50.PerformLayout();
            this.groupBox49.ResumeLayout(false);
            this.groupBox49.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.groupBox27.PerformLayout();
            this.groupBox26.ResumeLayout(false);
            this.groupBox26.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox90.ResumeLayout(false);
            this.groupBox90.PerformLayout();
            this.groupBox84.ResumeLayout(false);
            this.groupBox84.PerformLayout();
            this.groupBox79.ResumeLayout(false);
            this.groupBox79.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlot)).EndInit();
            this.groupBox52.ResumeLayout(false);
            this.groupBox52.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.groupBox43.ResumeLayout(false);
            this.groupBox43.PerformLayout();
            this.groupBox42.ResumeLayout(false);
            this.groupBox42.PerformLayout();
            this.tabPage14.ResumeLayout(false);
            this.tabPage14.PerformLayout();
            this.groupBox44.ResumeLayout(false);
            this.groupBox44.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.groupBox104.ResumeLayout(false);
            this.groupBox104.PerformLayout();
            this.groupBox103.ResumeLayout(false);
            this.groupBox103.PerformLayout();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.groupBox98.ResumeLayout(false);
            this.groupBox98.PerformLayout();
            this.groupBox97.ResumeLayout(false);
            this.groupBox97.PerformLayout();
            this.groupBox64.ResumeLayout(false);
            this.groupBox64.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPage15.ResumeLayout(false);
            this.tabPage15.PerformLayout();
            this.groupBox135.ResumeLayout(false);
            this.groupBox135.PerformLayout();
            this.groupBox87.ResumeLayout(false);
            this.groupBox87.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            this.tabPage10.PerformLayout();
            this.groupBox40.ResumeLayout(false);
            this.groupBox40.PerformLayout();
            this.groupBox39.ResumeLayout(false);
            this.groupBox39.PerformLayout();
            this.groupBox38.ResumeLayout(false);
            this.groupBox38.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.tabPage11.PerformLayout();
            this.groupBox75.ResumeLayout(false);
            this.groupBox75.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
