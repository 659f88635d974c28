namespace dalsavan
{
    partial class Form1 : System.Windows.Forms.Form
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txt2DCropX2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt2DCropX2.Name = "txt2DCropX2";
            // 
            // label405
            // 
            resources.ApplyResources(this.label405, "label405");
            this.label405.Name = "label405";
            // 
            // txt2DCropY1
            // 
            resources.ApplyResources(this.txt2DCropY1, "txt2DCropY1");
            this.txt2DCropY1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt2DCropY1.Name = "txt2DCropY1";
            // 
            // label403
            // 
            resources.ApplyResources(this.label403, "label403");
            this.label403.Name = "label403";
            // 
            // btn2DCropGo
            // 
            resources.ApplyResources(this.btn2DCropGo, "btn2DCropGo");
            this.btn2DCropGo.Name = "btn2DCropGo";
            this.btn2DCropGo.UseVisualStyleBackColor = true;
            this.btn2DCropGo.Click += new System.EventHandler(this.btn2DCropGo_Click);
            // 
            // txt2DCropNom2
            // 
            resources.ApplyResources(this.txt2DCropNom2, "txt2DCropNom2");
            this.txt2DCropNom2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txt2DCropNom2.Name = "txt2DCropNom2";
            // 
            // label248
            // 
            resources.ApplyResources(this.label248, "label248");
            this.label248.Name = "label248";
            // 
            // txt2DCropX1
            // 
            resources.ApplyResources(this.txt2DCropX1, "txt2DCropX1");
            this.txt2DCropX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txt2DCropX1.Name = "txt2DCropX1";
            // 
            // label249
            // 
            resources.ApplyResources(this.label249, "label249");
            this.label249.Name = "label249";
            // 
            // txt2DCropNom1
            // 
            resources.ApplyResources(this.txt2DCropNom1, "txt2DCropNom1");
            this.txt2DCropNom1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txt2DCropNom1.Name = "txt2DCropNom1";
            // 
            // label252
            // 
            resources.ApplyResources(this.label252, "label252");
            this.label252.Name = "label252";
            // 
            // txt2DOut2
            // 
            resources.ApplyResources(this.txt2DOut2, "txt2DOut2");
            this.txt2DOut2.BackColor = System.Drawing.SystemColors.Window;
            this.txt2DOut2.Name = "txt2DOut2";
            this.txt2DOut2.ReadOnly = true;
            // 
            // tabImage4
            // 
            resources.ApplyResources(this.tabImage4, "tabImage4");
            this.tabImage4.Controls.Add(this.groupBox124);
            this.tabImage4.Controls.Add(this.txtOut100);
            this.tabImage4.Controls.Add(this.groupBox123);
            this.tabImage4.Name = "tabImage4";
            this.tabImage4.UseVisualStyleBackColor = true;
            // 
            // groupBox124
            // 
            resources.ApplyResources(this.groupBox124, "groupBox124");
            this.groupBox124.Controls.Add(this.btnCFAGetNb);
            this.groupBox124.Controls.Add(this.label568);
            this.groupBox124.Controls.Add(this.txtCFAFusion);
            this.groupBox124.Controls.Add(this.label567);
            this.groupBox124.Controls.Add(this.txtCFASomme);
            this.groupBox124.Controls.Add(this.btnCFAOk);
            this.groupBox124.Controls.Add(this.txtCFASortie4);
            this.groupBox124.Controls.Add(this.txtCFASortie3);
            this.groupBox124.Controls.Add(this.txtCFASortie2);
            this.groupBox124.Controls.Add(this.txtCFASortie1);
            this.groupBox124.Controls.Add(this.label519);
            this.groupBox124.Controls.Add(this.label518);
            this.groupBox124.Controls.Add(this.label517);
            this.groupBox124.Controls.Add(this.label516);
            this.groupBox124.Controls.Add(this.txtCFANombre);
            this.groupBox124.Controls.Add(this.label515);
            this.groupBox124.Controls.Add(this.txtCFAEntree);
            this.groupBox124.Controls.Add(this.label514);
            this.groupBox124.Name = "groupBox124";
            this.groupBox124.TabStop = false;
            this.groupBox124.Enter += new System.EventHandler(this.groupBox124_Enter);
            // 
            // btnCFAGetNb
            // 
            resources.ApplyResources(this.btnCFAGetNb, "btnCFAGetNb");
            this.btnCFAGetNb.Name = "btnCFAGetNb";
            this.btnCFAGetNb.UseVisualStyleBackColor = true;
            this.btnCFAGetNb.Click += new System.EventHandler(this.btnCFAGetNb_Click);
            // 
            // label568
            // 
            resources.ApplyResources(this.label568, "label568");
            this.label568.Name = "label568";
            // 
            // txtCFAFusion
            // 
            resources.ApplyResources(this.txtCFAFusion, "txtCFAFusion");
            this.txtCFAFusion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtCFAFusion.Name = "txtCFAFusion";
            // 
            // label567
            // 
            resources.ApplyResources(this.label567, "label567");
            this.label567.Name = "label567";
            this.label567.Click += new System.EventHandler(this.label567_Click);
            // 
            // txtCFASomme
            // 
            resources.ApplyResources(this.txtCFASomme, "txtCFASomme");
            this.txtCFASomme.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.txtCFASomme.Name = "txtCFASomme";
            this.txtCFASomme.TextChanged += new System.EventHandler(this.textCFAsomme_TextChanged);
            // 
            // btnCFAOk
            // 
            resources.ApplyResources(this.btnCFAOk, "btnCFAOk");
            this.btnCFAOk.Name = "btnCFAOk";
            this.btnCFAOk.UseVisualStyleBackColor = true;
            this.btnCFAOk.Click += new System.EventHandler(this.btnCFAOk_Click);
            // 
            // txtCFASortie4
            // 
            resources.ApplyResources(this.txtCFASortie4, "txtCFASortie4");
            this.txtCFASortie4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtCFASortie4.Name = "txtCFASortie4";
            // 
            // txtCFASortie3
            // 
            resources.ApplyResources(this.txtCFASortie3, "txtCFASortie3");
            this.txtCFASortie3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtCFASortie3.Name = "txtCFASortie3";
            // 
            // txtCFASortie2
            // 
            resources.ApplyResources(this.txtCFASortie2, "txtCFASortie2");
            this.txtCFASortie2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtCFASortie2.Name = "txtCFASortie2";
            // 
            // txtCFASortie1
            // 
            resources.ApplyResources(this.txtCFASortie1, "txtCFASortie1");
            this.txtCFASortie1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtCFASortie1.Name = "txtCFASortie1";
            // 
            // label519
            // 
            resources.ApplyResources(this.label519, "label519");
            this.label519.Name = "label519";
            // 
            // label518
            // 
            resources.ApplyResources(this.label518, "label518");
            this.label518.Name = "label518";
            // 
            // label517
            // 
            resources.ApplyResources(this.label517, "label517");
            this.label517.Name = "label517";
            // 
            // label516
            // 
            resources.ApplyResources(this.label516, "label516");
            this.label516.Name = "label516";
            // 
            // txtCFANombre
            // 
            resources.ApplyResources(this.txtCFANombre, "txtCFANombre");
            this.txtCFANombre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtCFANombre.Name = "txtCFANombre";
            // 
            // label515
            // 
            resources.ApplyResources(this.label515, "label515");
            this.label515.Name = "label515";
            // 
            // txtCFAEntree
            // 
            resources.ApplyResources(this.txtCFAEntree, "txtCFAEntree");
            this.txtCFAEntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtCFAEntree.Name = "txtCFAEntree";
            // 
            // label514
            // 
            resources.ApplyResources(this.label514, "label514");
            this.label514.Name = "label514";
            // 
            // txtOut100
            // 
            resources.ApplyResources(this.txtOut100, "txtOut100");
            this.txtOut100.BackColor = System.Drawing.SystemColors.Window;
            this.txtOut100.Name = "txtOut100";
            this.txtOut100.ReadOnly = true;
            // 
            // groupBox123
            // 
            resources.ApplyResources(this.groupBox123, "groupBox123");
            this.groupBox123.Controls.Add(this.btnRawCFA);
            this.groupBox123.Controls.Add(this.label513);
            this.groupBox123.Controls.Add(this.txtRawOut);
            this.groupBox123.Controls.Add(this.btnRawClear);
            this.groupBox123.Controls.Add(this.btnRawRGB);
            this.groupBox123.Controls.Add(this.btnRawBW);
            this.groupBox123.Controls.Add(this.label512);
            this.groupBox123.Controls.Add(this.listRawDrop);
            this.groupBox123.Name = "groupBox123";
            this.groupBox123.TabStop = false;
            // 
            // btnRawCFA
            // 
            resources.ApplyResources(this.btnRawCFA, "btnRawCFA");
            this.btnRawCFA.Name = "btnRawCFA";
            this.btnRawCFA.UseVisualStyleBackColor = true;
            this.btnRawCFA.Click += new System.EventHandler(this.btnRawCFA_Click);
            // 
            // label513
            // 
            resources.ApplyResources(this.label513, "label513");
            this.label513.Name = "label513";
            // 
            // txtRawOut
            // 
            resources.ApplyResources(this.txtRawOut, "txtRawOut");
            this.txtRawOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtRawOut.Name = "txtRawOut";
            // 
            // btnRawClear
            // 
            resources.ApplyResources(this.btnRawClear, "btnRawClear");
            this.btnRawClear.Name = "btnRawClear";
            this.btnRawClear.UseVisualStyleBackColor = true;
            this.btnRawClear.Click += new System.EventHandler(this.btnRawClear_Click);
            // 
            // btnRawRGB
            // 
            resources.ApplyResources(this.btnRawRGB, "btnRawRGB");
            this.btnRawRGB.Name = "btnRawRGB";
            this.btnRawRGB.UseVisualStyleBackColor = true;
            this.btnRawRGB.Click += new System.EventHandler(this.btnRawRGB_Click);
            // 
            // btnRawBW
            // 
            resources.ApplyResources(this.btnRawBW, "btnRawBW");
            this.btnRawBW.Name = "btnRawBW";
            this.btnRawBW.UseVisualStyleBackColor = true;
            this.btnRawBW.Click += new System.EventHandler(this.btnRawBW_Click);
            // 
            // label512
            // 
            resources.ApplyResources(this.label512, "label512");
            this.label512.Name = "label512";
            // 
            // listRawDrop
            // 
            resources.ApplyResources(this.listRawDrop, "listRawDrop");
            this.listRawDrop.AllowDrop = true;
            this.listRawDrop.FormattingEnabled = true;
            this.listRawDrop.Name = "listRawDrop";
            this.listRawDrop.SelectedIndexChanged += new System.EventHandler(this.listRawDrop_SelectedIndexChanged);
            this.listRawDrop.DragDrop += new System.Windows.Forms.DragEventHandler(this.listRawDrop_DragDrop);
            this.listRawDrop.DragEnter += new System.Windows.Forms.DragEventHandler(this.listRawDrop_DragEnter);
            this.listRawDrop.DragOver += new System.Windows.Forms.DragEventHandler(this.listRawDrop_DragOver);
            // 
            // tabVideo
            // 
            resources.ApplyResources(this.tabVideo, "tabVideo");
            this.tabVideo.Controls.Add(this.groupBox130);
            this.tabVideo.Controls.Add(this.groupBox143);
            this.tabVideo.Controls.Add(this.groupBox131);
            this.tabVideo.Controls.Add(this.groupBox133);
            this.tabVideo.Controls.Add(this.groupBox132);
            this.tabVideo.Controls.Add(this.groupBox129);
            this.tabVideo.Controls.Add(this.groupBox126);
            this.tabVideo.Controls.Add(this.txtOut101);
            this.tabVideo.Controls.Add(this.groupBox125);
            this.tabVideo.Name = "tabVideo";
            this.tabVideo.UseVisualStyleBackColor = true;
            this.tabVideo.Click += new System.EventHandler(this.tabVideo_Click);
            // 
            // groupBox130
            // 
            resources.ApplyResources(this.groupBox130, "groupBox130");
            this.groupBox130.Controls.Add(this.txtSERDistorX2);
            this.groupBox130.Controls.Add(this.txtSERDistorY1);
            this.groupBox130.Controls.Add(this.txtSERDistorY2);
            this.groupBox130.Controls.Add(this.txtSERDistorX1);
            this.groupBox130.Controls.Add(this.label594);
            this.groupBox130.Controls.Add(this.label593);
            this.groupBox130.Controls.Add(this.label592);
            this.groupBox130.Controls.Add(this.btnSERDistorGo);
            this.groupBox130.Controls.Add(this.label543);
            this.groupBox130.Controls.Add(this.txtSERDistorEntree);
            this.groupBox130.Controls.Add(this.label540);
            this.groupBox130.Name = "groupBox130";
            this.groupBox130.TabStop = false;
            this.groupBox130.Enter += new System.EventHandler(this.groupBox130_Enter);
            // 
            // txtSERDistorX2
            // 
            resources.ApplyResources(this.txtSERDistorX2, "txtSERDistorX2");
            this.txtSERDistorX2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERDistorX2.Name = "txtSERDistorX2";
            // 
            // txtSERDistorY1
            // 
            resources.ApplyResources(this.txtSERDistorY1, "txtSERDistorY1");
            this.txtSERDistorY1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERDistorY1.Name = "txtSERDistorY1";
            // 
            // txtSERDistorY2
            // 
            resources.ApplyResources(this.txtSERDistorY2, "txtSERDistorY2");
            this.txtSERDistorY2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERDistorY2.Name = "txtSERDistorY2";
            // 
            // txtSERDistorX1
            // 
            resources.ApplyResources(this.txtSERDistorX1, "txtSERDistorX1");
            this.txtSERDistorX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERDistorX1.Name = "txtSERDistorX1";
            // 
            // label594
            // 
            resources.ApplyResources(this.label594, "label594");
            this.label594.Name = "label594";
            // 
            // label593
            // 
            resources.ApplyResources(this.label593, "label593");
            this.label593.Name = "label593";
            // 
            // label592
            // 
            resources.ApplyResources(this.label592, "label592");
            this.label592.Name = "label592";
            // 
            // btnSERDistorGo
            // 
            resources.ApplyResources(this.btnSERDistorGo, "btnSERDistorGo");
            this.btnSERDistorGo.Name = "btnSERDistorGo";
            this.btnSERDistorGo.UseVisualStyleBackColor = true;
            this.btnSERDistorGo.Click += new System.EventHandler(this.btnSERDistorGo_Click);
            // 
            // label543
            // 
            resources.ApplyResources(this.label543, "label543");
            this.label543.Name = "label543";
            // 
            // txtSERDistorEntree
            // 
            resources.ApplyResources(this.txtSERDistorEntree, "txtSERDistorEntree");
            this.txtSERDistorEntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERDistorEntree.Name = "txtSERDistorEntree";
            // 
            // label540
            // 
            resources.ApplyResources(this.label540, "label540");
            this.label540.Name = "label540";
            // 
            // groupBox143
            // 
            resources.ApplyResources(this.groupBox143, "groupBox143");
            this.groupBox143.Controls.Add(this.btnSERSelect);
            this.groupBox143.Controls.Add(this.txtSERQuickDX);
            this.groupBox143.Controls.Add(this.label591);
            this.groupBox143.Controls.Add(this.btnSERQuikOK);
            this.groupBox143.Controls.Add(this.txtSERQuickSortie);
            this.groupBox143.Controls.Add(this.label590);
            this.groupBox143.Controls.Add(this.txtSERQuickEntree);
            this.groupBox143.Controls.Add(this.label553);
            this.groupBox143.Name = "groupBox143";
            this.groupBox143.TabStop = false;
            this.groupBox143.Enter += new System.EventHandler(this.groupBox143_Enter);
            // 
            // btnSERSelect
            // 
            resources.ApplyResources(this.btnSERSelect, "btnSERSelect");
            this.btnSERSelect.Name = "btnSERSelect";
            this.btnSERSelect.UseVisualStyleBackColor = true;
            this.btnSERSelect.Click += new System.EventHandler(this.btnSERSelect_Click);
            // 
            // txtSERQuickDX
            // 
            resources.ApplyResources(this.txtSERQuickDX, "txtSERQuickDX");
            this.txtSERQuickDX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERQuickDX.Name = "txtSERQuickDX";
            // 
            // label591
            // 
            resources.ApplyResources(this.label591, "label591");
            this.label591.Name = "label591";
            // 
            // btnSERQuikOK
            // 
            resources.ApplyResources(this.btnSERQuikOK, "btnSERQuikOK");
            this.btnSERQuikOK.Name = "btnSERQuikOK";
            this.btnSERQuikOK.UseVisualStyleBackColor = true;
            this.btnSERQuikOK.Click += new System.EventHandler(this.btnSERQuikOK_Click);
            // 
            // txtSERQuickSortie
            // 
            resources.ApplyResources(this.txtSERQuickSortie, "txtSERQuickSortie");
            this.txtSERQuickSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSERQuickSortie.Name = "txtSERQuickSortie";
            // 
            // label590
            // 
            resources.ApplyResources(this.label590, "label590");
            this.label590.Name = "label590";
            // 
            // txtSERQuickEntree
            // 
            resources.ApplyResources(this.txtSERQuickEntree, "txtSERQuickEntree");
            this.txtSERQuickEntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERQuickEntree.Name = "txtSERQuickEntree";
            // 
            // label553
            // 
            resources.ApplyResources(this.label553, "label553");
            this.label553.Name = "label553";
            // 
            // groupBox131
            // 
            resources.ApplyResources(this.groupBox131, "groupBox131");
            this.groupBox131.Controls.Add(this.chkSERGeoTest);
            this.groupBox131.Controls.Add(this.btnSERGeoOK);
            this.groupBox131.Controls.Add(this.txtSERGeoSlant);
            this.groupBox131.Controls.Add(this.label548);
            this.groupBox131.Controls.Add(this.txtSERGeoY);
            this.groupBox131.Controls.Add(this.label547);
            this.groupBox131.Controls.Add(this.txtSERGeoX);
            this.groupBox131.Controls.Add(this.label545);
            this.groupBox131.Controls.Add(this.label544);
            this.groupBox131.Controls.Add(this.txtSERGeoOut);
            this.groupBox131.Controls.Add(this.txtSERGeoIn);
            this.groupBox131.Controls.Add(this.label538);
            this.groupBox131.Name = "groupBox131";
            this.groupBox131.TabStop = false;
            this.groupBox131.Enter += new System.EventHandler(this.groupBox131_Enter);
            // 
            // chkSERGeoTest
            // 
            resources.ApplyResources(this.chkSERGeoTest, "chkSERGeoTest");
            this.chkSERGeoTest.Name = "chkSERGeoTest";
            this.chkSERGeoTest.UseVisualStyleBackColor = true;
            // 
            // btnSERGeoOK
            // 
            resources.ApplyResources(this.btnSERGeoOK, "btnSERGeoOK");
            this.btnSERGeoOK.Name = "btnSERGeoOK";
            this.btnSERGeoOK.UseVisualStyleBackColor = true;
            this.btnSERGeoOK.Click += new System.EventHandler(this.btnSERGeoOK_Click);
            // 
            // txtSERGeoSlant
            // 
            resources.ApplyResources(this.txtSERGeoSlant, "txtSERGeoSlant");
            this.txtSERGeoSlant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERGeoSlant.Name = "txtSERGeoSlant";
            // 
            // label548
            // 
            resources.ApplyResources(this.label548, "label548");
            this.label548.Name = "label548";
            // 
            // txtSERGeoY
            // 
            resources.ApplyResources(this.txtSERGeoY, "txtSERGeoY");
            this.txtSERGeoY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERGeoY.Name = "txtSERGeoY";
            // 
            // label547
            // 
            resources.ApplyResources(this.label547, "label547");
            this.label547.Name = "label547";
            // 
            // txtSERGeoX
            // 
            resources.ApplyResources(this.txtSERGeoX, "txtSERGeoX");
            this.txtSERGeoX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERGeoX.Name = "txtSERGeoX";
            // 
            // label545
            // 
            resources.ApplyResources(this.label545, "label545");
            this.label545.Name = "label545";
            // 
            // label544
            // 
            resources.ApplyResources(this.label544, "label544");
            this.label544.Name = "label544";
            // 
            // txtSERGeoOut
            // 
            resources.ApplyResources(this.txtSERGeoOut, "txtSERGeoOut");
            this.txtSERGeoOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSERGeoOut.Name = "txtSERGeoOut";
            // 
            // txtSERGeoIn
            // 
            resources.ApplyResources(this.txtSERGeoIn, "txtSERGeoIn");
            this.txtSERGeoIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERGeoIn.Name = "txtSERGeoIn";
            // 
            // label538
            // 
            resources.ApplyResources(this.label538, "label538");
            this.label538.Name = "label538";
            // 
            // groupBox133
            // 
            resources.ApplyResources(this.groupBox133, "groupBox133");
            this.groupBox133.Controls.Add(this.btnSERFrameOK);
            this.groupBox133.Controls.Add(this.txtSERFrameOut);
            this.groupBox133.Controls.Add(this.label558);
            this.groupBox133.Controls.Add(this.txtSERFrameN);
            this.groupBox133.Controls.Add(this.label557);
            this.groupBox133.Controls.Add(this.txtSERFrameIn);
            this.groupBox133.Controls.Add(this.label556);
            this.groupBox133.Name = "groupBox133";
            this.groupBox133.TabStop = false;
            // 
            // btnSERFrameOK
            // 
            resources.ApplyResources(this.btnSERFrameOK, "btnSERFrameOK");
            this.btnSERFrameOK.Name = "btnSERFrameOK";
            this.btnSERFrameOK.UseVisualStyleBackColor = true;
            this.btnSERFrameOK.Click += new System.EventHandler(this.btnSERFrameOK_Click);
            // 
            // txtSERFrameOut
            // 
            resources.ApplyResources(this.txtSERFrameOut, "txtSERFrameOut");
            this.txtSERFrameOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSERFrameOut.Name = "txtSERFrameOut";
            // 
            // label558
            // 
            resources.ApplyResources(this.label558, "label558");
            this.label558.Name = "label558";
            // 
            // txtSERFrameN
            // 
            resources.ApplyResources(this.txtSERFrameN, "txtSERFrameN");
            this.txtSERFrameN.Name = "txtSERFrameN";
            // 
            // label557
            // 
            resources.ApplyResources(this.label557, "label557");
            this.label557.Name = "label557";
            // 
            // txtSERFrameIn
            // 
            resources.ApplyResources(this.txtSERFrameIn, "txtSERFrameIn");
            this.txtSERFrameIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERFrameIn.Name = "txtSERFrameIn";
            // 
            // label556
            // 
            resources.ApplyResources(this.label556, "label556");
            this.label556.Name = "label556";
            // 
            // groupBox132
            // 
            resources.ApplyResources(this.groupBox132, "groupBox132");
            this.groupBox132.Controls.Add(this.txtTransRef);
            this.groupBox132.Controls.Add(this.label555);
            this.groupBox132.Controls.Add(this.txtTransCoef);
            this.groupBox132.Controls.Add(this.label554);
            this.groupBox132.Controls.Add(this.btnTransOk);
            this.groupBox132.Controls.Add(this.txtTransX2);
            this.groupBox132.Controls.Add(this.label552);
            this.groupBox132.Controls.Add(this.txtTransX1);
            this.groupBox132.Controls.Add(this.label551);
            this.groupBox132.Controls.Add(this.txtTransOut);
            this.groupBox132.Controls.Add(this.label550);
            this.groupBox132.Controls.Add(this.txtTransIn);
            this.groupBox132.Controls.Add(this.label549);
            this.groupBox132.Name = "groupBox132";
            this.groupBox132.TabStop = false;
            // 
            // txtTransRef
            // 
            resources.ApplyResources(this.txtTransRef, "txtTransRef");
            this.txtTransRef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtTransRef.Name = "txtTransRef";
            // 
            // label555
            // 
            resources.ApplyResources(this.label555, "label555");
            this.label555.Name = "label555";
            // 
            // txtTransCoef
            // 
            resources.ApplyResources(this.txtTransCoef, "txtTransCoef");
            this.txtTransCoef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtTransCoef.Name = "txtTransCoef";
            // 
            // label554
            // 
            resources.ApplyResources(this.label554, "label554");
            this.label554.Name = "label554";
            // 
            // btnTransOk
            // 
            resources.ApplyResources(this.btnTransOk, "btnTransOk");
            this.btnTransOk.Name = "btnTransOk";
            this.btnTransOk.UseVisualStyleBackColor = true;
            this.btnTransOk.Click += new System.EventHandler(this.btnTransOk_Click);
            // 
            // txtTransX2
            // 
            resources.ApplyResources(this.txtTransX2, "txtTransX2");
            this.txtTransX2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtTransX2.Name = "txtTransX2";
            // 
            // label552
            // 
            resources.ApplyResources(this.label552, "label552");
            this.label552.Name = "label552";
            // 
            // txtTransX1
            // 
            resources.ApplyResources(this.txtTransX1, "txtTransX1");
            this.txtTransX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtTransX1.Name = "txtTransX1";
            // 
            // label551
            // 
            resources.ApplyResources(this.label551, "label551");
            this.label551.Name = "label551";
            // 
            // txtTransOut
            // 
            resources.ApplyResources(this.txtTransOut, "txtTransOut");
            this.txtTransOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtTransOut.Name = "txtTransOut";
            // 
            // label550
            // 
            resources.ApplyResources(this.label550, "label550");
            this.label550.Name = "label550";
            // 
            // txtTransIn
            // 
            resources.ApplyResources(this.txtTransIn, "txtTransIn");
            this.txtTransIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtTransIn.Name = "txtTransIn";
            // 
            // label549
            // 
            resources.ApplyResources(this.label549, "label549");
            this.label549.Name = "label549";
            // 
            // groupBox129
            // 
            resources.ApplyResources(this.groupBox129, "groupBox129");
            this.groupBox129.Controls.Add(this.txtScanX);
            this.groupBox129.Controls.Add(this.label542);
            this.groupBox129.Controls.Add(this.chkScanNoise);
            this.groupBox129.Controls.Add(this.btnSmileStop);
            this.groupBox129.Controls.Add(this.chkSERTest);
            this.groupBox129.Controls.Add(this.btnSmileOk);
            this.groupBox129.Controls.Add(this.txtSmileOut);
            this.groupBox129.Controls.Add(this.label539);
            this.groupBox129.Controls.Add(this.txtSmileNumber);
            this.groupBox129.Controls.Add(this.lblSERNombre);
            this.groupBox129.Controls.Add(this.label546);
            this.groupBox129.Controls.Add(this.txtSlantAngle);
            this.groupBox129.Controls.Add(this.txtSmileY);
            this.groupBox129.Controls.Add(this.label537);
            this.groupBox129.Controls.Add(this.txtSmileRadius);
            this.groupBox129.Controls.Add(this.label536);
            this.groupBox129.Controls.Add(this.label535);
            this.groupBox129.Controls.Add(this.txtSmileIn);
            this.groupBox129.Name = "groupBox129";
            this.groupBox129.TabStop = false;
            this.groupBox129.Enter += new System.EventHandler(this.groupBox129_Enter);
            // 
            // txtScanX
            // 
            resources.ApplyResources(this.txtScanX, "txtScanX");
            this.txtScanX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtScanX.Name = "txtScanX";
            // 
            // label542
            // 
            resources.ApplyResources(this.label542, "label542");
            this.label542.Name = "label542";
            // 
            // chkScanNoise
            // 
            resources.ApplyResources(this.chkScanNoise, "chkScanNoise");
            this.chkScanNoise.Name = "chkScanNoise";
            this.chkScanNoise.UseVisualStyleBackColor = true;
            // 
            // btnSmileStop
            // 
            resources.ApplyResources(this.btnSmileStop, "btnSmileStop");
            this.btnSmileStop.Name = "btnSmileStop";
            this.btnSmileStop.UseVisualStyleBackColor = true;
            this.btnSmileStop.Click += new System.EventHandler(this.btnSmileStop_Click);
            // 
            // chkSERTest
            // 
            resources.ApplyResources(this.chkSERTest, "chkSERTest");
            this.chkSERTest.Name = "chkSERTest";
            this.chkSERTest.UseVisualStyleBackColor = true;
            this.chkSERTest.CheckedChanged += new System.EventHandler(this.chkSERTest_CheckedChanged);
            // 
            // btnSmileOk
            // 
            resources.ApplyResources(this.btnSmileOk, "btnSmileOk");
            this.btnSmileOk.Name = "btnSmileOk";
            this.btnSmileOk.UseVisualStyleBackColor = true;
            this.btnSmileOk.Click += new System.EventHandler(this.btnSmileOk_Click);
            // 
            // txtSmileOut
            // 
            resources.ApplyResources(this.txtSmileOut, "txtSmileOut");
            this.txtSmileOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSmileOut.Name = "txtSmileOut";
            // 
            // label539
            // 
            resources.ApplyResources(this.label539, "label539");
            this.label539.Name = "label539";
            // 
            // txtSmileNumber
            // 
            resources.ApplyResources(this.txtSmileNumber, "txtSmileNumber");
            this.txtSmileNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSmileNumber.Name = "txtSmileNumber";
            // 
            // lblSERNombre
            // 
            resources.ApplyResources(this.lblSERNombre, "lblSERNombre");
            this.lblSERNombre.Name = "lblSERNombre";
            // 
            // label546
            // 
            resources.ApplyResources(this.label546, "label546");
            this.label546.Name = "label546";
            // 
            // txtSlantAngle
            // 
            resources.ApplyResources(this.txtSlantAngle, "txtSlantAngle");
            this.txtSlantAngle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.txtSlantAngle.Name = "txtSlantAngle";
            // 
            // txtSmileY
            // 
            resources.ApplyResources(this.txtSmileY, "txtSmileY");
            this.txtSmileY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.txtSmileY.Name = "txtSmileY";
            // 
            // label537
            // 
            resources.ApplyResources(this.label537, "label537");
            this.label537.Name = "label537";
            // 
            // txtSmileRadius
            // 
            resources.ApplyResources(this.txtSmileRadius, "txtSmileRadius");
            this.txtSmileRadius.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.txtSmileRadius.Name = "txtSmileRadius";
            // 
            // label536
            // 
            resources.ApplyResources(this.label536, "label536");
            this.label536.Name = "label536";
            // 
            // label535
            // 
            resources.ApplyResources(this.label535, "label535");
            this.label535.Name = "label535";
            // 
            // txtSmileIn
            // 
            resources.ApplyResources(this.txtSmileIn, "txtSmileIn");
            this.txtSmileIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSmileIn.Name = "txtSmileIn";
            // 
            // groupBox126
            // 
            resources.ApplyResources(this.groupBox126, "groupBox126");
            this.groupBox126.Controls.Add(this.btnSEREntree2);
            this.groupBox126.Controls.Add(this.txtSEREntree2);
            this.groupBox126.Controls.Add(this.label522);
            this.groupBox126.Name = "groupBox126";
            this.groupBox126.TabStop = false;
            // 
            // btnSEREntree2
            // 
            resources.ApplyResources(this.btnSEREntree2, "btnSEREntree2");
            this.btnSEREntree2.Name = "btnSEREntree2";
            this.btnSEREntree2.UseVisualStyleBackColor = true;
            this.btnSEREntree2.Click += new System.EventHandler(this.btnSEREntree2_Click);
            // 
            // txtSEREntree2
            // 
            resources.ApplyResources(this.txtSEREntree2, "txtSEREntree2");
            this.txtSEREntree2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSEREntree2.Name = "txtSEREntree2";
            // 
            // label522
            // 
            resources.ApplyResources(this.label522, "label522");
            this.label522.Name = "label522";
            // 
            // txtOut101
            // 
            resources.ApplyResources(this.txtOut101, "txtOut101");
            this.txtOut101.BackColor = System.Drawing.Color.White;
            this.txtOut101.Name = "txtOut101";
            this.txtOut101.ReadOnly = true;
            // 
            // groupBox125
            // 
            resources.ApplyResources(this.groupBox125, "groupBox125");
            this.groupBox125.Controls.Add(this.btnSERStop);
            this.groupBox125.Controls.Add(this.txtSERStep);
            this.groupBox125.Controls.Add(this.label561);
            this.groupBox125.Controls.Add(this.txtSEREnd);
            this.groupBox125.Controls.Add(this.label560);
            this.groupBox125.Controls.Add(this.txtSERStart);
            this.groupBox125.Controls.Add(this.label559);
            this.groupBox125.Controls.Add(this.chkSERZone);
            this.groupBox125.Controls.Add(this.label525);
            this.groupBox125.Controls.Add(this.txtSERY2);
            this.groupBox125.Controls.Add(this.label526);
            this.groupBox125.Controls.Add(this.txtSERX2);
            this.groupBox125.Controls.Add(this.label524);
            this.groupBox125.Controls.Add(this.txtSERY1);
            this.groupBox125.Controls.Add(this.label523);
            this.groupBox125.Controls.Add(this.txtSERX1);
            this.groupBox125.Controls.Add(this.chkSERFenetre);
            this.groupBox125.Controls.Add(this.btnSEROk);
            this.groupBox125.Controls.Add(this.label521);
            this.groupBox125.Controls.Add(this.txtSERSortie);
            this.groupBox125.Controls.Add(this.txtSEREntree);
            this.groupBox125.Controls.Add(this.label520);
            this.groupBox125.Name = "groupBox125";
            this.groupBox125.TabStop = false;
            // 
            // btnSERStop
            // 
            resources.ApplyResources(this.btnSERStop, "btnSERStop");
            this.btnSERStop.Name = "btnSERStop";
            this.btnSERStop.UseVisualStyleBackColor = true;
            this.btnSERStop.Click += new System.EventHandler(this.btnSERStop_Click);
            // 
            // txtSERStep
            // 
            resources.ApplyResources(this.txtSERStep, "txtSERStep");
            this.txtSERStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtSERStep.Name = "txtSERStep";
            // 
            // label561
            // 
            resources.ApplyResources(this.label561, "label561");
            this.label561.Name = "label561";
            // 
            // txtSEREnd
            // 
            resources.ApplyResources(this.txtSEREnd, "txtSEREnd");
            this.txtSEREnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtSEREnd.Name = "txtSEREnd";
            // 
            // label560
            // 
            resources.ApplyResources(this.label560, "label560");
            this.label560.Name = "label560";
            // 
            // txtSERStart
            // 
            resources.ApplyResources(this.txtSERStart, "txtSERStart");
            this.txtSERStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtSERStart.Name = "txtSERStart";
            // 
            // label559
            // 
            resources.ApplyResources(this.label559, "label559");
            this.label559.Name = "label559";
            // 
            // chkSERZone
            // 
            resources.ApplyResources(this.chkSERZone, "chkSERZone");
            this.chkSERZone.Name = "chkSERZone";
            this.chkSERZone.UseVisualStyleBackColor = true;
            this.chkSERZone.CheckedChanged += new System.EventHandler(this.chkSERZone_CheckedChanged);
            // 
            // label525
            // 
            resources.ApplyResources(this.label525, "label525");
            this.label525.Name = "label525";
            // 
            // txtSERY2
            // 
            resources.ApplyResources(this.txtSERY2, "txtSERY2");
            this.txtSERY2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERY2.Name = "txtSERY2";
            // 
            // label526
            // 
            resources.ApplyResources(this.label526, "label526");
            this.label526.Name = "label526";
            // 
            // txtSERX2
            // 
            resources.ApplyResources(this.txtSERX2, "txtSERX2");
            this.txtSERX2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERX2.Name = "txtSERX2";
            // 
            // label524
            // 
            resources.ApplyResources(this.label524, "label524");
            this.label524.Name = "label524";
            // 
            // txtSERY1
            // 
            resources.ApplyResources(this.txtSERY1, "txtSERY1");
            this.txtSERY1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERY1.Name = "txtSERY1";
            // 
            // label523
            // 
            resources.ApplyResources(this.label523, "label523");
            this.label523.Name = "label523";
            // 
            // txtSERX1
            // 
            resources.ApplyResources(this.txtSERX1, "txtSERX1");
            this.txtSERX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSERX1.Name = "txtSERX1";
            // 
            // chkSERFenetre
            // 
            resources.ApplyResources(this.chkSERFenetre, "chkSERFenetre");
            this.chkSERFenetre.Name = "chkSERFenetre";
            this.chkSERFenetre.UseVisualStyleBackColor = true;
            this.chkSERFenetre.CheckedChanged += new System.EventHandler(this.chkSERFenetre_CheckedChanged);
            // 
            // btnSEROk
            // 
            resources.ApplyResources(this.btnSEROk, "btnSEROk");
            this.btnSEROk.Name = "btnSEROk";
            this.btnSEROk.UseVisualStyleBackColor = true;
            this.btnSEROk.Click += new System.EventHandler(this.btnSEROk_Click);
            // 
            // label521
            // 
            resources.ApplyResources(this.label521, "label521");
            this.label521.Name = "label521";
            // 
            // txtSERSortie
            // 
            resources.ApplyResources(this.txtSERSortie, "txtSERSortie");
            this.txtSERSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSERSortie.Name = "txtSERSortie";
            // 
            // txtSEREntree
            // 
            resources.ApplyResources(this.txtSEREntree, "txtSEREntree");
            this.txtSEREntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSEREntree.Name = "txtSEREntree";
            // 
            // label520
            // 
            resources.ApplyResources(this.label520, "label520");
            this.label520.Name = "label520";
            // 
            // tabSpectre1
            // 
            resources.ApplyResources(this.tabSpectre1, "tabSpectre1");
            this.tabSpectre1.Controls.Add(this.txtOutInfo2);
            this.tabSpectre1.Controls.Add(this.groupBox25);
            this.tabSpectre1.Controls.Add(this.groupBox24);
            this.tabSpectre1.Controls.Add(this.groupBox36);
            this.tabSpectre1.Controls.Add(this.groupBox41);
            this.tabSpectre1.Controls.Add(this.groupBox22);
            this.tabSpectre1.Name = "tabSpectre1";
            this.tabSpectre1.UseVisualStyleBackColor = true;
            // 
            // txtOutInfo2
            // 
            resources.ApplyResources(this.txtOutInfo2, "txtOutInfo2");
            this.txtOutInfo2.BackColor = System.Drawing.Color.White;
            this.txtOutInfo2.Name = "txtOutInfo2";
            this.txtOutInfo2.ReadOnly = true;
            // 
            // groupBox25
            // 
            resources.ApplyResources(this.groupBox25, "groupBox25");
            this.groupBox25.Controls.Add(this.radioDiviser);
            this.groupBox25.Controls.Add(this.radioMultiplier);
            this.groupBox25.Controls.Add(this.radioDifference);
            this.groupBox25.Controls.Add(this.radioSomme);
            this.groupBox25.Controls.Add(this.btnSommeGo);
            this.groupBox25.Controls.Add(this.txtSommeOut);
            this.groupBox25.Controls.Add(this.label108);
            this.groupBox25.Controls.Add(this.txtSomme2);
            this.groupBox25.Controls.Add(this.label112);
            this.groupBox25.Controls.Add(this.txtSomme1);
            this.groupBox25.Controls.Add(this.label114);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.TabStop = false;
            // 
            // radioDiviser
            // 
            resources.ApplyResources(this.radioDiviser, "radioDiviser");
            this.radioDiviser.Name = "radioDiviser";
            this.radioDiviser.TabStop = true;
            this.radioDiviser.UseVisualStyleBackColor = true;
            // 
            // radioMultiplier
            // 
            resources.ApplyResources(this.radioMultiplier, "radioMultiplier");
            this.radioMultiplier.Name = "radioMultiplier";
            this.radioMultiplier.TabStop = true;
            this.radioMultiplier.UseVisualStyleBackColor = true;
            // 
            // radioDifference
            // 
            resources.ApplyResources(this.radioDifference, "radioDifference");
            this.radioDifference.Name = "radioDifference";
            this.radioDifference.TabStop = true;
            this.radioDifference.UseVisualStyleBackColor = true;
            // 
            // radioSomme
            // 
            resources.ApplyResources(this.radioSomme, "radioSomme");
            this.radioSomme.Name = "radioSomme";
            this.radioSomme.TabStop = true;
            this.radioSomme.UseVisualStyleBackColor = true;
            // 
            // btnSommeGo
            // 
            resources.ApplyResources(this.btnSommeGo, "btnSommeGo");
            this.btnSommeGo.Name = "btnSommeGo";
            this.btnSommeGo.UseVisualStyleBackColor = true;
            this.btnSommeGo.Click += new System.EventHandler(this.btnSommeGo_Click);
            // 
            // txtSommeOut
            // 
            resources.ApplyResources(this.txtSommeOut, "txtSommeOut");
            this.txtSommeOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSommeOut.Name = "txtSommeOut";
            // 
            // label108
            // 
            resources.ApplyResources(this.label108, "label108");
            this.label108.Name = "label108";
            // 
            // txtSomme2
            // 
            resources.ApplyResources(this.txtSomme2, "txtSomme2");
            this.txtSomme2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSomme2.Name = "txtSomme2";
            // 
            // label112
            // 
            resources.ApplyResources(this.label112, "label112");
            this.label112.Name = "label112";
            // 
            // txtSomme1
            // 
            resources.ApplyResources(this.txtSomme1, "txtSomme1");
            this.txtSomme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSomme1.Name = "txtSomme1";
            // 
            // label114
            // 
            resources.ApplyResources(this.label114, "label114");
            this.label114.Name = "label114";
            // 
            // groupBox24
            // 
            resources.ApplyResources(this.groupBox24, "groupBox24");
            this.groupBox24.Controls.Add(this.btnAdd2);
            this.groupBox24.Controls.Add(this.txtAddOut2);
            this.groupBox24.Controls.Add(this.label106);
            this.groupBox24.Controls.Add(this.txtAddIncr);
            this.groupBox24.Controls.Add(this.label104);
            this.groupBox24.Controls.Add(this.txtAddNb);
            this.groupBox24.Controls.Add(this.label103);
            this.groupBox24.Controls.Add(this.txtAddIn2);
            this.groupBox24.Controls.Add(this.label102);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.TabStop = false;
            // 
            // btnAdd2
            // 
            resources.ApplyResources(this.btnAdd2, "btnAdd2");
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.UseVisualStyleBackColor = true;
            this.btnAdd2.Click += new System.EventHandler(this.btnAdd2_Click);
            // 
            // txtAddOut2
            // 
            resources.ApplyResources(this.txtAddOut2, "txtAddOut2");
            this.txtAddOut2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtAddOut2.Name = "txtAddOut2";
            // 
            // label106
            // 
            resources.ApplyResources(this.label106, "label106");
            this.label106.Name = "label106";
            // 
            // txtAddIncr
            // 
            resources.ApplyResources(this.txtAddIncr, "txtAddIncr");
            this.txtAddIncr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAddIncr.Name = "txtAddIncr";
            // 
            // label104
            // 
            resources.ApplyResources(this.label104, "label104");
            this.label104.Name = "label104";
            // 
            // txtAddNb
            // 
            resources.ApplyResources(this.txtAddNb, "txtAddNb");
            this.txtAddNb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAddNb.Name = "txtAddNb";
            // 
            // label103
            // 
            resources.ApplyResources(this.label103, "label103");
            this.label103.Name = "label103";
            // 
            // txtAddIn2
            // 
            resources.ApplyResources(this.txtAddIn2, "txtAddIn2");
            this.txtAddIn2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtAddIn2.Name = "txtAddIn2";
            // 
            // label102
            // 
            resources.ApplyResources(this.label102, "label102");
            this.label102.Name = "label102";
            // 
            // groupBox36
            // 
            resources.ApplyResources(this.groupBox36, "groupBox36");
            this.groupBox36.Controls.Add(this.btnBin);
            this.groupBox36.Controls.Add(this.txtBinOut);
            this.groupBox36.Controls.Add(this.label160);
            this.groupBox36.Controls.Add(this.txtBinCoef);
            this.groupBox36.Controls.Add(this.label161);
            this.groupBox36.Controls.Add(this.txtBinIn);
            this.groupBox36.Controls.Add(this.label163);
            this.groupBox36.Name = "groupBox36";
            this.groupBox36.TabStop = false;
            // 
            // btnBin
            // 
            resources.ApplyResources(this.btnBin, "btnBin");
            this.btnBin.Name = "btnBin";
            this.btnBin.UseVisualStyleBackColor = true;
            this.btnBin.Click += new System.EventHandler(this.btnBin_Click);
            // 
            // txtBinOut
            // 
            resources.ApplyResources(this.txtBinOut, "txtBinOut");
            this.txtBinOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtBinOut.Name = "txtBinOut";
            // 
            // label160
            // 
            resources.ApplyResources(this.label160, "label160");
            this.label160.Name = "label160";
            // 
            // txtBinCoef
            // 
            resources.ApplyResources(this.txtBinCoef, "txtBinCoef");
            this.txtBinCoef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtBinCoef.Name = "txtBinCoef";
            // 
            // label161
            // 
            resources.ApplyResources(this.label161, "label161");
            this.label161.Name = "label161";
            // 
            // txtBinIn
            // 
            resources.ApplyResources(this.txtBinIn, "txtBinIn");
            this.txtBinIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtBinIn.Name = "txtBinIn";
            // 
            // label163
            // 
            resources.ApplyResources(this.label163, "label163");
            this.label163.Name = "label163";
            // 
            // groupBox41
            // 
            resources.ApplyResources(this.groupBox41, "groupBox41");
            this.groupBox41.Controls.Add(this.btnMult);
            this.groupBox41.Controls.Add(this.txtMultOut);
            this.groupBox41.Controls.Add(this.label203);
            this.groupBox41.Controls.Add(this.txtMultValue);
            this.groupBox41.Controls.Add(this.label204);
            this.groupBox41.Controls.Add(this.txtMultIn);
            this.groupBox41.Controls.Add(this.label206);
            this.groupBox41.Name = "groupBox41";
            this.groupBox41.TabStop = false;
            // 
            // btnMult
            // 
            resources.ApplyResources(this.btnMult, "btnMult");
            this.btnMult.Name = "btnMult";
            this.btnMult.UseVisualStyleBackColor = true;
            this.btnMult.Click += new System.EventHandler(this.btnMult_Click);
            // 
            // txtMultOut
            // 
            resources.ApplyResources(this.txtMultOut, "txtMultOut");
            this.txtMultOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtMultOut.Name = "txtMultOut";
            // 
            // label203
            // 
            resources.ApplyResources(this.label203, "label203");
            this.label203.Name = "label203";
            // 
            // txtMultValue
            // 
            resources.ApplyResources(this.txtMultValue, "txtMultValue");
            this.txtMultValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMultValue.Name = "txtMultValue";
            // 
            // label204
            // 
            resources.ApplyResources(this.label204, "label204");
            this.label204.Name = "label204";
            // 
            // txtMultIn
            // 
            resources.ApplyResources(this.txtMultIn, "txtMultIn");
            this.txtMultIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtMultIn.Name = "txtMultIn";
            // 
            // label206
            // 
            resources.ApplyResources(this.label206, "label206");
            this.label206.Name = "label206";
            // 
            // groupBox22
            // 
            resources.ApplyResources(this.groupBox22, "groupBox22");
            this.groupBox22.Controls.Add(this.btnAdd);
            this.groupBox22.Controls.Add(this.txtAddOut);
            this.groupBox22.Controls.Add(this.label28);
            this.groupBox22.Controls.Add(this.txtAddValue);
            this.groupBox22.Controls.Add(this.label99);
            this.groupBox22.Controls.Add(this.txtAddIn);
            this.groupBox22.Controls.Add(this.label101);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.TabStop = false;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtAddOut
            // 
            resources.ApplyResources(this.txtAddOut, "txtAddOut");
            this.txtAddOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtAddOut.Name = "txtAddOut";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // txtAddValue
            // 
            resources.ApplyResources(this.txtAddValue, "txtAddValue");
            this.txtAddValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAddValue.Name = "txtAddValue";
            // 
            // label99
            // 
            resources.ApplyResources(this.label99, "label99");
            this.label99.Name = "label99";
            // 
            // txtAddIn
            // 
            resources.ApplyResources(this.txtAddIn, "txtAddIn");
            this.txtAddIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtAddIn.Name = "txtAddIn";
            // 
            // label101
            // 
            resources.ApplyResources(this.label101, "label101");
            this.label101.Name = "label101";
            // 
            // tabSpectre2
            // 
            resources.ApplyResources(this.tabSpectre2, "tabSpectre2");
            this.tabSpectre2.Controls.Add(this.groupBox54);
            this.tabSpectre2.Controls.Add(this.txtOutInfo9);
            this.tabSpectre2.Controls.Add(this.groupBox48);
            this.tabSpectre2.Controls.Add(this.groupBox45);
            this.tabSpectre2.Controls.Add(this.groupBox47);
            this.tabSpectre2.Name = "tabSpectre2";
            this.tabSpectre2.UseVisualStyleBackColor = true;
            // 
            // groupBox54
            // 
            resources.ApplyResources(this.groupBox54, "groupBox54");
            this.groupBox54.Controls.Add(this.btnPolyCompaGo);
            this.groupBox54.Controls.Add(this.txtCompaStep);
            this.groupBox54.Controls.Add(this.label285);
            this.groupBox54.Controls.Add(this.groupBox56);
            this.groupBox54.Controls.Add(this.groupBox55);
            this.groupBox54.Name = "groupBox54";
            this.groupBox54.TabStop = false;
            // 
            // btnPolyCompaGo
            // 
            resources.ApplyResources(this.btnPolyCompaGo, "btnPolyCompaGo");
            this.btnPolyCompaGo.Name = "btnPolyCompaGo";
            this.btnPolyCompaGo.UseVisualStyleBackColor = true;
            this.btnPolyCompaGo.Click += new System.EventHandler(this.btnPolyCompaGo_Click);
            // 
            // txtCompaStep
            // 
            resources.ApplyResources(this.txtCompaStep, "txtCompaStep");
            this.txtCompaStep.Name = "txtCompaStep";
            // 
            // label285
            // 
            resources.ApplyResources(this.label285, "label285");
            this.label285.Name = "label285";
            // 
            // groupBox56
            // 
            resources.ApplyResources(this.groupBox56, "groupBox56");
            this.groupBox56.Controls.Add(this.label34);
            this.groupBox56.Controls.Add(this.txtA4comp);
            this.groupBox56.Controls.Add(this.label279);
            this.groupBox56.Controls.Add(this.txtA3comp);
            this.groupBox56.Controls.Add(this.label280);
            this.groupBox56.Controls.Add(this.txtA0comp);
            this.groupBox56.Controls.Add(this.label281);
            this.groupBox56.Controls.Add(this.txtA1comp);
            this.groupBox56.Controls.Add(this.label282);
            this.groupBox56.Controls.Add(this.txtA2comp);
            this.groupBox56.Name = "groupBox56";
            this.groupBox56.TabStop = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // txtA4comp
            // 
            resources.ApplyResources(this.txtA4comp, "txtA4comp");
            this.txtA4comp.Name = "txtA4comp";
            // 
            // label279
            // 
            resources.ApplyResources(this.label279, "label279");
            this.label279.Name = "label279";
            // 
            // txtA3comp
            // 
            resources.ApplyResources(this.txtA3comp, "txtA3comp");
            this.txtA3comp.Name = "txtA3comp";
            // 
            // label280
            // 
            resources.ApplyResources(this.label280, "label280");
            this.label280.Name = "label280";
            // 
            // txtA0comp
            // 
            resources.ApplyResources(this.txtA0comp, "txtA0comp");
            this.txtA0comp.Name = "txtA0comp";
            // 
            // label281
            // 
            resources.ApplyResources(this.label281, "label281");
            this.label281.Name = "label281";
            // 
            // txtA1comp
            // 
            resources.ApplyResources(this.txtA1comp, "txtA1comp");
            this.txtA1comp.Name = "txtA1comp";
            // 
            // label282
            // 
            resources.ApplyResources(this.label282, "label282");
            this.label282.Name = "label282";
            // 
            // txtA2comp
            // 
            resources.ApplyResources(this.txtA2comp, "txtA2comp");
            this.txtA2comp.Name = "txtA2comp";
            // 
            // groupBox55
            // 
            resources.ApplyResources(this.groupBox55, "groupBox55");
            this.groupBox55.Controls.Add(this.label400);
            this.groupBox55.Controls.Add(this.txtA4ref);
            this.groupBox55.Controls.Add(this.label274);
            this.groupBox55.Controls.Add(this.txtA3ref);
            this.groupBox55.Controls.Add(this.label275);
            this.groupBox55.Controls.Add(this.txtA0ref);
            this.groupBox55.Controls.Add(this.label277);
            this.groupBox55.Controls.Add(this.txtA1ref);
            this.groupBox55.Controls.Add(this.label278);
            this.groupBox55.Controls.Add(this.txtA2ref);
            this.groupBox55.Name = "groupBox55";
            this.groupBox55.TabStop = false;
            // 
            // label400
            // 
            resources.ApplyResources(this.label400, "label400");
            this.label400.Name = "label400";
            // 
            // txtA4ref
            // 
            resources.ApplyResources(this.txtA4ref, "txtA4ref");
            this.txtA4ref.Name = "txtA4ref";
            // 
            // label274
            // 
            resources.ApplyResources(this.label274, "label274");
            this.label274.Name = "label274";
            // 
            // txtA3ref
            // 
            resources.ApplyResources(this.txtA3ref, "txtA3ref");
            this.txtA3ref.Name = "txtA3ref";
            // 
            // label275
            // 
            resources.ApplyResources(this.label275, "label275");
            this.label275.Name = "label275";
            // 
            // txtA0ref
            // 
            resources.ApplyResources(this.txtA0ref, "txtA0ref");
            this.txtA0ref.Name = "txtA0ref";
            // 
            // label277
            // 
            resources.ApplyResources(this.label277, "label277");
            this.label277.Name = "label277";
            // 
            // txtA1ref
            // 
            resources.ApplyResources(this.txtA1ref, "txtA1ref");
            this.txtA1ref.Name = "txtA1ref";
            // 
            // label278
            // 
            resources.ApplyResources(this.label278, "label278");
            this.label278.Name = "label278";
            // 
            // txtA2ref
            // 
            resources.ApplyResources(this.txtA2ref, "txtA2ref");
            this.txtA2ref.Name = "txtA2ref";
            // 
            // txtOutInfo9
            // 
            resources.ApplyResources(this.txtOutInfo9, "txtOutInfo9");
            this.txtOutInfo9.BackColor = System.Drawing.Color.White;
            this.txtOutInfo9.Name = "txtOutInfo9";
            this.txtOutInfo9.ReadOnly = true;
            // 
            // groupBox48
            // 
            resources.ApplyResources(this.groupBox48, "groupBox48");
            this.groupBox48.Controls.Add(this.txtSoustraireSpectreGetNombre);
            this.groupBox48.Controls.Add(this.txtSoustraireSpectreNom2);
            this.groupBox48.Controls.Add(this.label263);
            this.groupBox48.Controls.Add(this.btnSoustraireSpectreGo);
            this.groupBox48.Controls.Add(this.txtSoustraireSpectreSortie);
            this.groupBox48.Controls.Add(this.label258);
            this.groupBox48.Controls.Add(this.txtSoustraireSpectreNombre);
            this.groupBox48.Controls.Add(this.label259);
            this.groupBox48.Controls.Add(this.txtSoustraireSpectreNom1);
            this.groupBox48.Controls.Add(this.label261);
            this.groupBox48.Name = "groupBox48";
            this.groupBox48.TabStop = false;
            // 
            // txtSoustraireSpectreGetNombre
            // 
            resources.ApplyResources(this.txtSoustraireSpectreGetNombre, "txtSoustraireSpectreGetNombre");
            this.txtSoustraireSpectreGetNombre.Name = "txtSoustraireSpectreGetNombre";
            this.txtSoustraireSpectreGetNombre.UseVisualStyleBackColor = true;
            this.txtSoustraireSpectreGetNombre.Click += new System.EventHandler(this.txtSoustraireSpectreGetNombre_Click);
            // 
            // txtSoustraireSpectreNom2
            // 
            resources.ApplyResources(this.txtSoustraireSpectreNom2, "txtSoustraireSpectreNom2");
            this.txtSoustraireSpectreNom2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSoustraireSpectreNom2.Name = "txtSoustraireSpectreNom2";
            // 
            // label263
            // 
            resources.ApplyResources(this.label263, "label263");
            this.label263.Name = "label263";
            // 
            // btnSoustraireSpectreGo
            // 
            resources.ApplyResources(this.btnSoustraireSpectreGo, "btnSoustraireSpectreGo");
            this.btnSoustraireSpectreGo.Name = "btnSoustraireSpectreGo";
            this.btnSoustraireSpectreGo.UseVisualStyleBackColor = true;
            this.btnSoustraireSpectreGo.Click += new System.EventHandler(this.btnSoustraireSpectreGo_Click);
            // 
            // txtSoustraireSpectreSortie
            // 
            resources.ApplyResources(this.txtSoustraireSpectreSortie, "txtSoustraireSpectreSortie");
            this.txtSoustraireSpectreSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSoustraireSpectreSortie.Name = "txtSoustraireSpectreSortie";
            // 
            // label258
            // 
            resources.ApplyResources(this.label258, "label258");
            this.label258.Name = "label258";
            // 
            // txtSoustraireSpectreNombre
            // 
            resources.ApplyResources(this.txtSoustraireSpectreNombre, "txtSoustraireSpectreNombre");
            this.txtSoustraireSpectreNombre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSoustraireSpectreNombre.Name = "txtSoustraireSpectreNombre";
            // 
            // label259
            // 
            resources.ApplyResources(this.label259, "label259");
            this.label259.Name = "label259";
            // 
            // txtSoustraireSpectreNom1
            // 
            resources.ApplyResources(this.txtSoustraireSpectreNom1, "txtSoustraireSpectreNom1");
            this.txtSoustraireSpectreNom1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSoustraireSpectreNom1.Name = "txtSoustraireSpectreNom1";
            // 
            // label261
            // 
            resources.ApplyResources(this.label261, "label261");
            this.label261.Name = "label261";
            // 
            // groupBox45
            // 
            resources.ApplyResources(this.groupBox45, "groupBox45");
            this.groupBox45.Controls.Add(this.btnExtractProfil);
            this.groupBox45.Controls.Add(this.txtExtractProfilSortie);
            this.groupBox45.Controls.Add(this.label276);
            this.groupBox45.Controls.Add(this.txtExtractProfilOffset);
            this.groupBox45.Controls.Add(this.label272);
            this.groupBox45.Controls.Add(this.txtExtractProfilDark);
            this.groupBox45.Controls.Add(this.label273);
            this.groupBox45.Controls.Add(this.txtExtractProfilEntree);
            this.groupBox45.Controls.Add(this.label134);
            this.groupBox45.Name = "groupBox45";
            this.groupBox45.TabStop = false;
            // 
            // btnExtractProfil
            // 
            resources.ApplyResources(this.btnExtractProfil, "btnExtractProfil");
            this.btnExtractProfil.Name = "btnExtractProfil";
            this.btnExtractProfil.UseVisualStyleBackColor = true;
            this.btnExtractProfil.Click += new System.EventHandler(this.btnExtractProfil_Click);
            // 
            // txtExtractProfilSortie
            // 
            resources.ApplyResources(this.txtExtractProfilSortie, "txtExtractProfilSortie");
            this.txtExtractProfilSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtExtractProfilSortie.Name = "txtExtractProfilSortie";
            // 
            // label276
            // 
            resources.ApplyResources(this.label276, "label276");
            this.label276.Name = "label276";
            // 
            // txtExtractProfilOffset
            // 
            resources.ApplyResources(this.txtExtractProfilOffset, "txtExtractProfilOffset");
            this.txtExtractProfilOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtExtractProfilOffset.Name = "txtExtractProfilOffset";
            // 
            // label272
            // 
            resources.ApplyResources(this.label272, "label272");
            this.label272.Name = "label272";
            // 
            // txtExtractProfilDark
            // 
            resources.ApplyResources(this.txtExtractProfilDark, "txtExtractProfilDark");
            this.txtExtractProfilDark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtExtractProfilDark.Name = "txtExtractProfilDark";
            // 
            // label273
            // 
            resources.ApplyResources(this.label273, "label273");
            this.label273.Name = "label273";
            // 
            // txtExtractProfilEntree
            // 
            resources.ApplyResources(this.txtExtractProfilEntree, "txtExtractProfilEntree");
            this.txtExtractProfilEntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtExtractProfilEntree.Name = "txtExtractProfilEntree";
            // 
            // label134
            // 
            resources.ApplyResources(this.label134, "label134");
            this.label134.Name = "label134";
            // 
            // groupBox47
            // 
            resources.ApplyResources(this.groupBox47, "groupBox47");
            this.groupBox47.Controls.Add(this.txtSommeSpectreGetNombre);
            this.groupBox47.Controls.Add(this.btnSommeSpectreGo);
            this.groupBox47.Controls.Add(this.txtSommeSpectreSortie);
            this.groupBox47.Controls.Add(this.label253);
            this.groupBox47.Controls.Add(this.txtSommeSpectreNombre);
            this.groupBox47.Controls.Add(this.label255);
            this.groupBox47.Controls.Add(this.txtSommeSpectreNom);
            this.groupBox47.Controls.Add(this.label257);
            this.groupBox47.Name = "groupBox47";
            this.groupBox47.TabStop = false;
            // 
            // txtSommeSpectreGetNombre
            // 
            resources.ApplyResources(this.txtSommeSpectreGetNombre, "txtSommeSpectreGetNombre");
            this.txtSommeSpectreGetNombre.Name = "txtSommeSpectreGetNombre";
            this.txtSommeSpectreGetNombre.UseVisualStyleBackColor = true;
            this.txtSommeSpectreGetNombre.Click += new System.EventHandler(this.txtSommeSpectreGetNombre_Click);
            // 
            // btnSommeSpectreGo
            // 
            resources.ApplyResources(this.btnSommeSpectreGo, "btnSommeSpectreGo");
            this.btnSommeSpectreGo.Name = "btnSommeSpectreGo";
            this.btnSommeSpectreGo.UseVisualStyleBackColor = true;
            this.btnSommeSpectreGo.Click += new System.EventHandler(this.btnSommeSpectreGo_Click);
            // 
            // txtSommeSpectreSortie
            // 
            resources.ApplyResources(this.txtSommeSpectreSortie, "txtSommeSpectreSortie");
            this.txtSommeSpectreSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtSommeSpectreSortie.Name = "txtSommeSpectreSortie";
            // 
            // label253
            // 
            resources.ApplyResources(this.label253, "label253");
            this.label253.Name = "label253";
            // 
            // txtSommeSpectreNombre
            // 
            resources.ApplyResources(this.txtSommeSpectreNombre, "txtSommeSpectreNombre");
            this.txtSommeSpectreNombre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSommeSpectreNombre.Name = "txtSommeSpectreNombre";
            // 
            // label255
            // 
            resources.ApplyResources(this.label255, "label255");
            this.label255.Name = "label255";
            // 
            // txtSommeSpectreNom
            // 
            resources.ApplyResources(this.txtSommeSpectreNom, "txtSommeSpectreNom");
            this.txtSommeSpectreNom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtSommeSpectreNom.Name = "txtSommeSpectreNom";
            // 
            // label257
            // 
            resources.ApplyResources(this.label257, "label257");
            this.label257.Name = "label257";
            // 
            // tabPage12
            // 
            resources.ApplyResources(this.tabPage12, "tabPage12");
            this.tabPage12.Controls.Add(this.groupBox95);
            this.tabPage12.Controls.Add(this.groupBox105);
            this.tabPage12.Controls.Add(this.groupBox100);
            this.tabPage12.Controls.Add(this.groupBox58);
            this.tabPage12.Controls.Add(this.txtOutInfo20);
            this.tabPage12.Controls.Add(this.groupBox89);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // groupBox95
            // 
            resources.ApplyResources(this.groupBox95, "groupBox95");
            this.groupBox95.Controls.Add(this.radio_Flux2);
            this.groupBox95.Controls.Add(this.radio_Flux1);
            this.groupBox95.Controls.Add(this.btnFluxGo);
            this.groupBox95.Controls.Add(this.txtFluxMagnitude);
            this.groupBox95.Controls.Add(this.label422);
            this.groupBox95.Controls.Add(this.txtFluxSortie);
            this.groupBox95.Controls.Add(this.label423);
            this.groupBox95.Controls.Add(this.txtFluxEntree);
            this.groupBox95.Controls.Add(this.label424);
            this.groupBox95.Name = "groupBox95";
            this.groupBox95.TabStop = false;
            // 
            // radio_Flux2
            // 
            resources.ApplyResources(this.radio_Flux2, "radio_Flux2");
            this.radio_Flux2.Name = "radio_Flux2";
            this.radio_Flux2.TabStop = true;
            this.radio_Flux2.UseVisualStyleBackColor = true;
            // 
            // radio_Flux1
            // 
            resources.ApplyResources(this.radio_Flux1, "radio_Flux1");
            this.radio_Flux1.Name = "radio_Flux1";
            this.radio_Flux1.TabStop = true;
            this.radio_Flux1.UseVisualStyleBackColor = true;
            // 
            // btnFluxGo
            // 
            resources.ApplyResources(this.btnFluxGo, "btnFluxGo");
            this.btnFluxGo.Name = "btnFluxGo";
            this.btnFluxGo.UseVisualStyleBackColor = true;
            this.btnFluxGo.Click += new System.EventHandler(this.btnFluxGo_Click);
            // 
            // txtFluxMagnitude
            // 
            resources.ApplyResources(this.txtFluxMagnitude, "txtFluxMagnitude");
            this.txtFluxMagnitude.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtFluxMagnitude.Name = "txtFluxMagnitude";
            // 
            // label422
            // 
            resources.ApplyResources(this.label422, "label422");
            this.label422.Name = "label422";
            // 
            // txtFluxSortie
            // 
            resources.ApplyResources(this.txtFluxSortie, "txtFluxSortie");
            this.txtFluxSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtFluxSortie.Name = "txtFluxSortie";
            // 
            // label423
            // 
            resources.ApplyResources(this.label423, "label423");
            this.label423.Name = "label423";
            // 
            // txtFluxEntree
            // 
            resources.ApplyResources(this.txtFluxEntree, "txtFluxEntree");
            this.txtFluxEntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtFluxEntree.Name = "txtFluxEntree";
            // 
            // label424
            // 
            resources.ApplyResources(this.label424, "label424");
            this.label424.Name = "label424";
            // 
            // groupBox105
            // 
            resources.ApplyResources(this.groupBox105, "groupBox105");
            this.groupBox105.Controls.Add(this.btnMiroirGo);
            this.groupBox105.Controls.Add(this.txtMiroirLambda);
            this.groupBox105.Controls.Add(this.label420);
            this.groupBox105.Controls.Add(this.txtMiroirSortie);
            this.groupBox105.Controls.Add(this.label418);
            this.groupBox105.Controls.Add(this.txtMiroirEntree);
            this.groupBox105.Controls.Add(this.label419);
            this.groupBox105.Name = "groupBox105";
            this.groupBox105.TabStop = false;
            // 
            // btnMiroirGo
            // 
            resources.ApplyResources(this.btnMiroirGo, "btnMiroirGo");
            this.btnMiroirGo.Name = "btnMiroirGo";
            this.btnMiroirGo.UseVisualStyleBackColor = true;
            this.btnMiroirGo.Click += new System.EventHandler(this.btnMiroirGo_Click);
            // 
            // txtMiroirLambda
            // 
            resources.ApplyResources(this.txtMiroirLambda, "txtMiroirLambda");
            this.txtMiroirLambda.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMiroirLambda.Name = "txtMiroirLambda";
            // 
            // label420
            // 
            resources.ApplyResources(this.label420, "label420");
            this.label420.Name = "label420";
            // 
            // txtMiroirSortie
            // 
            resources.ApplyResources(this.txtMiroirSortie, "txtMiroirSortie");
            this.txtMiroirSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtMiroirSortie.Name = "txtMiroirSortie";
            // 
            // label418
            // 
            resources.ApplyResources(this.label418, "label418");
            this.label418.Name = "label418";
            // 
            // txtMiroirEntree
            // 
            resources.ApplyResources(this.txtMiroirEntree, "txtMiroirEntree");
            this.txtMiroirEntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtMiroirEntree.Name = "txtMiroirEntree";
        }
    }
}
