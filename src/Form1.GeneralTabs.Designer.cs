namespace dalsavan
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txt_ISRF_Lambda1.Name = "txt_ISRF_Lambda1";
            // 
            // label470
            // 
            resources.ApplyResources(this.label470, "label470");
            this.label470.Name = "label470";
            // 
            // txt_ISRF_Nom
            // 
            resources.ApplyResources(this.txt_ISRF_Nom, "txt_ISRF_Nom");
            this.txt_ISRF_Nom.Name = "txt_ISRF_Nom";
            // 
            // label467
            // 
            resources.ApplyResources(this.label467, "label467");
            this.label467.Name = "label467";
            // 
            // tabCMOS
            // 
            resources.ApplyResources(this.tabCMOS, "tabCMOS");
            this.tabCMOS.Controls.Add(this.groupBox140);
            this.tabCMOS.Controls.Add(this.groupBox139);
            this.tabCMOS.Controls.Add(this.groupBox138);
            this.tabCMOS.Controls.Add(this.txtOutCMED);
            this.tabCMOS.Controls.Add(this.groupBox134);
            this.tabCMOS.Name = "tabCMOS";
            this.tabCMOS.UseVisualStyleBackColor = true;
            // 
            // groupBox140
            // 
            resources.ApplyResources(this.groupBox140, "groupBox140");
            this.groupBox140.Controls.Add(this.btnCMED_BINGo);
            this.groupBox140.Controls.Add(this.radioCMED_BIN4X4);
            this.groupBox140.Controls.Add(this.radioCMED_BIN3X3);
            this.groupBox140.Controls.Add(this.radioCMED_BIN2X2);
            this.groupBox140.Controls.Add(this.txtCMED_BIN_output);
            this.groupBox140.Controls.Add(this.label585);
            this.groupBox140.Controls.Add(this.txtCMED_BIN_input);
            this.groupBox140.Controls.Add(this.label584);
            this.groupBox140.Name = "groupBox140";
            this.groupBox140.TabStop = false;
            // 
            // btnCMED_BINGo
            // 
            resources.ApplyResources(this.btnCMED_BINGo, "btnCMED_BINGo");
            this.btnCMED_BINGo.Name = "btnCMED_BINGo";
            this.btnCMED_BINGo.UseVisualStyleBackColor = true;
            this.btnCMED_BINGo.Click += new System.EventHandler(this.btnCMED_BINGo_Click);
            // 
            // radioCMED_BIN4X4
            // 
            resources.ApplyResources(this.radioCMED_BIN4X4, "radioCMED_BIN4X4");
            this.radioCMED_BIN4X4.Name = "radioCMED_BIN4X4";
            this.radioCMED_BIN4X4.TabStop = true;
            this.radioCMED_BIN4X4.UseVisualStyleBackColor = true;
            // 
            // radioCMED_BIN3X3
            // 
            resources.ApplyResources(this.radioCMED_BIN3X3, "radioCMED_BIN3X3");
            this.radioCMED_BIN3X3.Name = "radioCMED_BIN3X3";
            this.radioCMED_BIN3X3.TabStop = true;
            this.radioCMED_BIN3X3.UseVisualStyleBackColor = true;
            // 
            // radioCMED_BIN2X2
            // 
            resources.ApplyResources(this.radioCMED_BIN2X2, "radioCMED_BIN2X2");
            this.radioCMED_BIN2X2.Name = "radioCMED_BIN2X2";
            this.radioCMED_BIN2X2.TabStop = true;
            this.radioCMED_BIN2X2.UseVisualStyleBackColor = true;
            // 
            // txtCMED_BIN_output
            // 
            resources.ApplyResources(this.txtCMED_BIN_output, "txtCMED_BIN_output");
            this.txtCMED_BIN_output.BackColor = System.Drawing.Color.Yellow;
            this.txtCMED_BIN_output.Name = "txtCMED_BIN_output";
            // 
            // label585
            // 
            resources.ApplyResources(this.label585, "label585");
            this.label585.Name = "label585";
            // 
            // txtCMED_BIN_input
            // 
            resources.ApplyResources(this.txtCMED_BIN_input, "txtCMED_BIN_input");
            this.txtCMED_BIN_input.BackColor = System.Drawing.Color.Yellow;
            this.txtCMED_BIN_input.Name = "txtCMED_BIN_input";
            // 
            // label584
            // 
            resources.ApplyResources(this.label584, "label584");
            this.label584.Name = "label584";
            // 
            // groupBox139
            // 
            resources.ApplyResources(this.groupBox139, "groupBox139");
            this.groupBox139.Controls.Add(this.btnCMED_MEDGo);
            this.groupBox139.Controls.Add(this.radioCMED_MED4X4);
            this.groupBox139.Controls.Add(this.radioCMED_MED3X3);
            this.groupBox139.Controls.Add(this.txtCMED_MED_output);
            this.groupBox139.Controls.Add(this.label583);
            this.groupBox139.Controls.Add(this.txtCMED_MED_input);
            this.groupBox139.Controls.Add(this.label581);
            this.groupBox139.Name = "groupBox139";
            this.groupBox139.TabStop = false;
            // 
            // btnCMED_MEDGo
            // 
            resources.ApplyResources(this.btnCMED_MEDGo, "btnCMED_MEDGo");
            this.btnCMED_MEDGo.Name = "btnCMED_MEDGo";
            this.btnCMED_MEDGo.UseVisualStyleBackColor = true;
            this.btnCMED_MEDGo.Click += new System.EventHandler(this.btnCMED_MEDGo_Click);
            // 
            // radioCMED_MED4X4
            // 
            resources.ApplyResources(this.radioCMED_MED4X4, "radioCMED_MED4X4");
            this.radioCMED_MED4X4.Name = "radioCMED_MED4X4";
            this.radioCMED_MED4X4.TabStop = true;
            this.radioCMED_MED4X4.UseVisualStyleBackColor = true;
            // 
            // radioCMED_MED3X3
            // 
            resources.ApplyResources(this.radioCMED_MED3X3, "radioCMED_MED3X3");
            this.radioCMED_MED3X3.Name = "radioCMED_MED3X3";
            this.radioCMED_MED3X3.TabStop = true;
            this.radioCMED_MED3X3.UseVisualStyleBackColor = true;
            // 
            // txtCMED_MED_output
            // 
            resources.ApplyResources(this.txtCMED_MED_output, "txtCMED_MED_output");
            this.txtCMED_MED_output.BackColor = System.Drawing.Color.Yellow;
            this.txtCMED_MED_output.Name = "txtCMED_MED_output";
            // 
            // label583
            // 
            resources.ApplyResources(this.label583, "label583");
            this.label583.Name = "label583";
            // 
            // txtCMED_MED_input
            // 
            resources.ApplyResources(this.txtCMED_MED_input, "txtCMED_MED_input");
            this.txtCMED_MED_input.BackColor = System.Drawing.Color.Yellow;
            this.txtCMED_MED_input.Name = "txtCMED_MED_input";
            // 
            // label581
            // 
            resources.ApplyResources(this.label581, "label581");
            this.label581.Name = "label581";
            // 
            // groupBox138
            // 
            resources.ApplyResources(this.groupBox138, "groupBox138");
            this.groupBox138.Controls.Add(this.buttonCMED_SUM_Go);
            this.groupBox138.Controls.Add(this.buttonCMED_SUM_GetNumber);
            this.groupBox138.Controls.Add(this.txtCMED_SUM_number);
            this.groupBox138.Controls.Add(this.label582);
            this.groupBox138.Controls.Add(this.txtCMED_SUM_output);
            this.groupBox138.Controls.Add(this.label580);
            this.groupBox138.Controls.Add(this.txtCMED_SUM_input);
            this.groupBox138.Controls.Add(this.label579);
            this.groupBox138.Name = "groupBox138";
            this.groupBox138.TabStop = false;
            this.groupBox138.Enter += new System.EventHandler(this.groupBox138_Enter);
            // 
            // buttonCMED_SUM_Go
            // 
            resources.ApplyResources(this.buttonCMED_SUM_Go, "buttonCMED_SUM_Go");
            this.buttonCMED_SUM_Go.Name = "buttonCMED_SUM_Go";
            this.buttonCMED_SUM_Go.UseVisualStyleBackColor = true;
            this.buttonCMED_SUM_Go.Click += new System.EventHandler(this.buttonCMED_SUM_Go_Click);
            // 
            // buttonCMED_SUM_GetNumber
            // 
            resources.ApplyResources(this.buttonCMED_SUM_GetNumber, "buttonCMED_SUM_GetNumber");
            this.buttonCMED_SUM_GetNumber.Name = "buttonCMED_SUM_GetNumber";
            this.buttonCMED_SUM_GetNumber.UseVisualStyleBackColor = true;
            this.buttonCMED_SUM_GetNumber.Click += new System.EventHandler(this.buttonCMED_SUM_GetNumber_Click);
            // 
            // txtCMED_SUM_number
            // 
            resources.ApplyResources(this.txtCMED_SUM_number, "txtCMED_SUM_number");
            this.txtCMED_SUM_number.BackColor = System.Drawing.Color.Yellow;
            this.txtCMED_SUM_number.Name = "txtCMED_SUM_number";
            // 
            // label582
            // 
            resources.ApplyResources(this.label582, "label582");
            this.label582.Name = "label582";
            // 
            // txtCMED_SUM_output
            // 
            resources.ApplyResources(this.txtCMED_SUM_output, "txtCMED_SUM_output");
            this.txtCMED_SUM_output.BackColor = System.Drawing.Color.Yellow;
            this.txtCMED_SUM_output.Name = "txtCMED_SUM_output";
            // 
            // label580
            // 
            resources.ApplyResources(this.label580, "label580");
            this.label580.Name = "label580";
            // 
            // txtCMED_SUM_input
            // 
            resources.ApplyResources(this.txtCMED_SUM_input, "txtCMED_SUM_input");
            this.txtCMED_SUM_input.BackColor = System.Drawing.Color.Yellow;
            this.txtCMED_SUM_input.Name = "txtCMED_SUM_input";
            // 
            // label579
            // 
            resources.ApplyResources(this.label579, "label579");
            this.label579.Name = "label579";
            // 
            // txtOutCMED
            // 
            resources.ApplyResources(this.txtOutCMED, "txtOutCMED");
            this.txtOutCMED.BackColor = System.Drawing.Color.White;
            this.txtOutCMED.Name = "txtOutCMED";
            this.txtOutCMED.ReadOnly = true;
            // 
            // groupBox134
            // 
            resources.ApplyResources(this.groupBox134, "groupBox134");
            this.groupBox134.Controls.Add(this.groupBox142);
            this.groupBox134.Controls.Add(this.chkCMEDinversion);
            this.groupBox134.Controls.Add(this.groupBox137);
            this.groupBox134.Controls.Add(this.groupBox136);
            this.groupBox134.Controls.Add(this.txtCMEDDark);
            this.groupBox134.Controls.Add(this.label577);
            this.groupBox134.Controls.Add(this.btnCMEDGet_Number);
            this.groupBox134.Controls.Add(this.btnCMEDOK);
            this.groupBox134.Controls.Add(this.label576);
            this.groupBox134.Controls.Add(this.txtCMEDNumber);
            this.groupBox134.Controls.Add(this.TextCMEDOffset);
            this.groupBox134.Controls.Add(this.label575);
            this.groupBox134.Controls.Add(this.txtCMEDOutput);
            this.groupBox134.Controls.Add(this.label574);
            this.groupBox134.Controls.Add(this.txtCMEDInput);
            this.groupBox134.Controls.Add(this.label573);
            this.groupBox134.Name = "groupBox134";
            this.groupBox134.TabStop = false;
            this.groupBox134.Enter += new System.EventHandler(this.groupBox134_Enter);
            // 
            // groupBox142
            // 
            resources.ApplyResources(this.groupBox142, "groupBox142");
            this.groupBox142.Controls.Add(this.txtCMEDGauss);
            this.groupBox142.Controls.Add(this.label578);
            this.groupBox142.Name = "groupBox142";
            this.groupBox142.TabStop = false;
            // 
            // txtCMEDGauss
            // 
            resources.ApplyResources(this.txtCMEDGauss, "txtCMEDGauss");
            this.txtCMEDGauss.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtCMEDGauss.Name = "txtCMEDGauss";
            // 
            // label578
            // 
            resources.ApplyResources(this.label578, "label578");
            this.label578.Name = "label578";
            this.label578.Click += new System.EventHandler(this.label578_Click);
            // 
            // chkCMEDinversion
            // 
            resources.ApplyResources(this.chkCMEDinversion, "chkCMEDinversion");
            this.chkCMEDinversion.Name = "chkCMEDinversion";
            this.chkCMEDinversion.UseVisualStyleBackColor = true;
            // 
            // groupBox137
            // 
            resources.ApplyResources(this.groupBox137, "groupBox137");
            this.groupBox137.Controls.Add(this.radioCMEDMedian1X1);
            this.groupBox137.Controls.Add(this.radioCMEDMedian5X5);
            this.groupBox137.Controls.Add(this.radioCMEDMedian3X3);
            this.groupBox137.Name = "groupBox137";
            this.groupBox137.TabStop = false;
            // 
            // radioCMEDMedian1X1
            // 
            resources.ApplyResources(this.radioCMEDMedian1X1, "radioCMEDMedian1X1");
            this.radioCMEDMedian1X1.Name = "radioCMEDMedian1X1";
            this.radioCMEDMedian1X1.TabStop = true;
            this.radioCMEDMedian1X1.UseVisualStyleBackColor = true;
            // 
            // radioCMEDMedian5X5
            // 
            resources.ApplyResources(this.radioCMEDMedian5X5, "radioCMEDMedian5X5");
            this.radioCMEDMedian5X5.Name = "radioCMEDMedian5X5";
            this.radioCMEDMedian5X5.TabStop = true;
            this.radioCMEDMedian5X5.UseVisualStyleBackColor = true;
            // 
            // radioCMEDMedian3X3
            // 
            resources.ApplyResources(this.radioCMEDMedian3X3, "radioCMEDMedian3X3");
            this.radioCMEDMedian3X3.Name = "radioCMEDMedian3X3";
            this.radioCMEDMedian3X3.TabStop = true;
            this.radioCMEDMedian3X3.UseVisualStyleBackColor = true;
            // 
            // groupBox136
            // 
            resources.ApplyResources(this.groupBox136, "groupBox136");
            this.groupBox136.Controls.Add(this.radioCMED4X4);
            this.groupBox136.Controls.Add(this.radioCMED3X3);
            this.groupBox136.Controls.Add(this.radioCMED2X2);
            this.groupBox136.Controls.Add(this.radioCMED1X1);
            this.groupBox136.Name = "groupBox136";
            this.groupBox136.TabStop = false;
            // 
            // radioCMED4X4
            // 
            resources.ApplyResources(this.radioCMED4X4, "radioCMED4X4");
            this.radioCMED4X4.Name = "radioCMED4X4";
            this.radioCMED4X4.TabStop = true;
            this.radioCMED4X4.UseVisualStyleBackColor = true;
            // 
            // radioCMED3X3
            // 
            resources.ApplyResources(this.radioCMED3X3, "radioCMED3X3");
            this.radioCMED3X3.Name = "radioCMED3X3";
            this.radioCMED3X3.TabStop = true;
            this.radioCMED3X3.UseVisualStyleBackColor = true;
            // 
            // radioCMED2X2
            // 
            resources.ApplyResources(this.radioCMED2X2, "radioCMED2X2");
            this.radioCMED2X2.Name = "radioCMED2X2";
            this.radioCMED2X2.TabStop = true;
            this.radioCMED2X2.UseVisualStyleBackColor = true;
            // 
            // radioCMED1X1
            // 
            resources.ApplyResources(this.radioCMED1X1, "radioCMED1X1");
            this.radioCMED1X1.Name = "radioCMED1X1";
            this.radioCMED1X1.TabStop = true;
            this.radioCMED1X1.UseVisualStyleBackColor = true;
            // 
            // txtCMEDDark
            // 
            resources.ApplyResources(this.txtCMEDDark, "txtCMEDDark");
            this.txtCMEDDark.BackColor = System.Drawing.Color.Gold;
            this.txtCMEDDark.Name = "txtCMEDDark";
            // 
            // label577
            // 
            resources.ApplyResources(this.label577, "label577");
            this.label577.Name = "label577";
            this.label577.Click += new System.EventHandler(this.label577_Click);
            // 
            // btnCMEDGet_Number
            // 
            resources.ApplyResources(this.btnCMEDGet_Number, "btnCMEDGet_Number");
            this.btnCMEDGet_Number.Name = "btnCMEDGet_Number";
            this.btnCMEDGet_Number.UseVisualStyleBackColor = true;
            this.btnCMEDGet_Number.Click += new System.EventHandler(this.btnCMEDGet_Number_Click);
            // 
            // btnCMEDOK
            // 
            resources.ApplyResources(this.btnCMEDOK, "btnCMEDOK");
            this.btnCMEDOK.Name = "btnCMEDOK";
            this.btnCMEDOK.UseVisualStyleBackColor = true;
            this.btnCMEDOK.Click += new System.EventHandler(this.btnCMEDOK_Click);
            // 
            // label576
            // 
            resources.ApplyResources(this.label576, "label576");
            this.label576.Name = "label576";
            // 
            // txtCMEDNumber
            // 
            resources.ApplyResources(this.txtCMEDNumber, "txtCMEDNumber");
            this.txtCMEDNumber.BackColor = System.Drawing.Color.Yellow;
            this.txtCMEDNumber.Name = "txtCMEDNumber";
            // 
            // TextCMEDOffset
            // 
            resources.ApplyResources(this.TextCMEDOffset, "TextCMEDOffset");
            this.TextCMEDOffset.BackColor = System.Drawing.Color.Gold;
            this.TextCMEDOffset.Name = "TextCMEDOffset";
            // 
            // label575
            // 
            resources.ApplyResources(this.label575, "label575");
            this.label575.Name = "label575";
            // 
            // txtCMEDOutput
            // 
            resources.ApplyResources(this.txtCMEDOutput, "txtCMEDOutput");
            this.txtCMEDOutput.BackColor = System.Drawing.Color.Yellow;
            this.txtCMEDOutput.Name = "txtCMEDOutput";
            // 
            // label574
            // 
            resources.ApplyResources(this.label574, "label574");
            this.label574.Name = "label574";
            // 
            // txtCMEDInput
            // 
            resources.ApplyResources(this.txtCMEDInput, "txtCMEDInput");
            this.txtCMEDInput.BackColor = System.Drawing.Color.Yellow;
            this.txtCMEDInput.Name = "txtCMEDInput";
            // 
            // label573
            // 
            resources.ApplyResources(this.label573, "label573");
            this.label573.Name = "label573";
            // 
            // General
            // 
            resources.ApplyResources(this.General, "General");
            this.General.BackColor = System.Drawing.Color.Transparent;
            this.General.Controls.Add(this.btnEtalon);
            this.General.Controls.Add(this.btnGetRacine);
            this.General.Controls.Add(this.txtNomRacine);
            this.General.Controls.Add(this.label305);
            this.General.Controls.Add(this.btnAutoNom);
            this.General.Controls.Add(this.groupBox51);
            this.General.Controls.Add(this.groupBox16);
            this.General.Controls.Add(this.groupBox15);
            this.General.Controls.Add(this.groupBox6);
            this.General.Controls.Add(this.btnNombre);
            this.General.Controls.Add(this.txtOutObjet);
            this.General.Controls.Add(this.label32);
            this.General.Name = "General";
            this.General.UseVisualStyleBackColor = true;
            // 
            // btnEtalon
            // 
            resources.ApplyResources(this.btnEtalon, "btnEtalon");
            this.btnEtalon.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnEtalon.Name = "btnEtalon";
            this.btnEtalon.UseVisualStyleBackColor = true;
            this.btnEtalon.Click += new System.EventHandler(this.btnEtalon_Click);
            // 
            // btnGetRacine
            // 
            resources.ApplyResources(this.btnGetRacine, "btnGetRacine");
            this.btnGetRacine.Name = "btnGetRacine";
            this.btnGetRacine.UseVisualStyleBackColor = true;
            this.btnGetRacine.Click += new System.EventHandler(this.btnGetRacine_Click);
            // 
            // txtNomRacine
            // 
            resources.ApplyResources(this.txtNomRacine, "txtNomRacine");
            this.txtNomRacine.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.txtNomRacine.Name = "txtNomRacine";
            // 
            // label305
            // 
            resources.ApplyResources(this.label305, "label305");
            this.label305.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label305.Name = "label305";
            // 
            // btnAutoNom
            // 
            resources.ApplyResources(this.btnAutoNom, "btnAutoNom");
            this.btnAutoNom.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnAutoNom.Name = "btnAutoNom";
            this.btnAutoNom.UseVisualStyleBackColor = true;
            this.btnAutoNom.Click += new System.EventHandler(this.btnAutoNom_Click);
            // 
            // groupBox51
            // 
            resources.ApplyResources(this.groupBox51, "groupBox51");
            this.groupBox51.Controls.Add(this.txtSuffixeEtalonnage);
            this.groupBox51.Controls.Add(this.label304);
            this.groupBox51.Controls.Add(this.txtPrefixeEtalonnage);
            this.groupBox51.Controls.Add(this.label164);
            this.groupBox51.Controls.Add(this.txtSuffixeObjet);
            this.groupBox51.Controls.Add(this.label1);
            this.groupBox51.Name = "groupBox51";
            this.groupBox51.TabStop = false;
            // 
            // txtSuffixeEtalonnage
            // 
            resources.ApplyResources(this.txtSuffixeEtalonnage, "txtSuffixeEtalonnage");
            this.txtSuffixeEtalonnage.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtSuffixeEtalonnage.Name = "txtSuffixeEtalonnage";
            // 
            // label304
            // 
            resources.ApplyResources(this.label304, "label304");
            this.label304.Name = "label304";
            // 
            // txtPrefixeEtalonnage
            // 
            resources.ApplyResources(this.txtPrefixeEtalonnage, "txtPrefixeEtalonnage");
            this.txtPrefixeEtalonnage.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtPrefixeEtalonnage.Name = "txtPrefixeEtalonnage";
            // 
            // label164
            // 
            resources.ApplyResources(this.label164, "label164");
            this.label164.Name = "label164";
            // 
            // txtSuffixeObjet
            // 
            resources.ApplyResources(this.txtSuffixeObjet, "txtSuffixeObjet");
            this.txtSuffixeObjet.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtSuffixeObjet.Name = "txtSuffixeObjet";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox16
            // 
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Controls.Add(this.label343);
            this.groupBox16.Controls.Add(this.radio_Mode);
            this.groupBox16.Controls.Add(this.comboMode);
            this.groupBox16.Controls.Add(this.txt_Fichier_Liste);
            this.groupBox16.Controls.Add(this.radio_Fichier_Liste);
            this.groupBox16.Controls.Add(this.radio_2400_2);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // label343
            // 
            resources.ApplyResources(this.label343, "label343");
            this.label343.Name = "label343";
            // 
            // radio_Mode
            // 
            resources.ApplyResources(this.radio_Mode, "radio_Mode");
            this.radio_Mode.Name = "radio_Mode";
            this.radio_Mode.TabStop = true;
            this.radio_Mode.UseVisualStyleBackColor = true;
            this.radio_Mode.CheckedChanged += new System.EventHandler(this.radio_Mode_CheckedChanged);
            // 
            // comboMode
            // 
            resources.ApplyResources(this.comboMode, "comboMode");
            this.comboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMode.FormattingEnabled = true;
            this.comboMode.Name = "comboMode";
            this.comboMode.SelectedIndexChanged += new System.EventHandler(this.comboMode_SelectedIndexChanged);
            // 
            // txt_Fichier_Liste
            // 
            resources.ApplyResources(this.txt_Fichier_Liste, "txt_Fichier_Liste");
            this.txt_Fichier_Liste.Name = "txt_Fichier_Liste";
            // 
            // radio_Fichier_Liste
            // 
            resources.ApplyResources(this.radio_Fichier_Liste, "radio_Fichier_Liste");
            this.radio_Fichier_Liste.Name = "radio_Fichier_Liste";
            this.radio_Fichier_Liste.TabStop = true;
            this.radio_Fichier_Liste.UseVisualStyleBackColor = true;
            this.radio_Fichier_Liste.CheckedChanged += new System.EventHandler(this.radio_Fichier_Liste_CheckedChanged);
            // 
            // radio_2400_2
            // 
            resources.ApplyResources(this.radio_2400_2, "radio_2400_2");
            this.radio_2400_2.Name = "radio_2400_2";
            this.radio_2400_2.TabStop = true;
            this.radio_2400_2.UseVisualStyleBackColor = true;
            this.radio_2400_2.CheckedChanged += new System.EventHandler(this.radio_2400_2_CheckedChanged);
            // 
            // groupBox15
            // 
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Controls.Add(this.label570);
            this.groupBox15.Controls.Add(this.label569);
            this.groupBox15.Controls.Add(this.txtProLambda2);
            this.groupBox15.Controls.Add(this.txtProLambda1);
            this.groupBox15.Controls.Add(this.chkTransAtmoAuto2);
            this.groupBox15.Controls.Add(this.chkRVAuto);
            this.groupBox15.Controls.Add(this.btn_GetName_Reponse);
            this.groupBox15.Controls.Add(this.btn_GetName_Cosme);
            this.groupBox15.Controls.Add(this.btn_GetName_Trans);
            this.groupBox15.Controls.Add(this.txtProCoef);
            this.groupBox15.Controls.Add(this.label250);
            this.groupBox15.Controls.Add(this.chkBinOpt);
            this.groupBox15.Controls.Add(this.chkRecentrer);
            this.groupBox15.Controls.Add(this.txtAOD);
            this.groupBox15.Controls.Add(this.label74);
            this.groupBox15.Controls.Add(this.chkTransAtmoAuto);
            this.groupBox15.Controls.Add(this.txtProAtmo);
            this.groupBox15.Controls.Add(this.label286);
            this.groupBox15.Controls.Add(this.chkRayonsCosmiques);
            this.groupBox15.Controls.Add(this.chkNoSky);
            this.groupBox15.Controls.Add(this.chkFixedY);
            this.groupBox15.Controls.Add(this.txtProPixel);
            this.groupBox15.Controls.Add(this.label35);
            this.groupBox15.Controls.Add(this.txtProCosme);
            this.groupBox15.Controls.Add(this.label25);
            this.groupBox15.Controls.Add(this.txtProOffsetLambda);
            this.groupBox15.Controls.Add(this.label30);
            this.groupBox15.Controls.Add(this.txtProReponse);
            this.groupBox15.Controls.Add(this.label33);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // label570
            // 
            resources.ApplyResources(this.label570, "label570");
            this.label570.Name = "label570";
            // 
            // label569
            // 
            resources.ApplyResources(this.label569, "label569");
            this.label569.Name = "label569";
            // 
            // txtProLambda2
            // 
            resources.ApplyResources(this.txtProLambda2, "txtProLambda2");
            this.txtProLambda2.Name = "txtProLambda2";
            // 
            // txtProLambda1
            // 
            resources.ApplyResources(this.txtProLambda1, "txtProLambda1");
            this.txtProLambda1.Name = "txtProLambda1";
            // 
            // chkTransAtmoAuto2
            // 
            resources.ApplyResources(this.chkTransAtmoAuto2, "chkTransAtmoAuto2");
            this.chkTransAtmoAuto2.Name = "chkTransAtmoAuto2";
            this.chkTransAtmoAuto2.UseVisualStyleBackColor = true;
            // 
            // chkRVAuto
            // 
            resources.ApplyResources(this.chkRVAuto, "chkRVAuto");
            this.chkRVAuto.Name = "chkRVAuto";
            this.chkRVAuto.UseVisualStyleBackColor = true;
            // 
            // btn_GetName_Reponse
            // 
            resources.ApplyResources(this.btn_GetName_Reponse, "btn_GetName_Reponse");
            this.btn_GetName_Reponse.Name = "btn_GetName_Reponse";
            this.btn_GetName_Reponse.UseVisualStyleBackColor = true;
            this.btn_GetName_Reponse.Click += new System.EventHandler(this.btn_GetName_Reponse_Click);
            // 
            // btn_GetName_Cosme
            // 
            resources.ApplyResources(this.btn_GetName_Cosme, "btn_GetName_Cosme");
            this.btn_GetName_Cosme.Name = "btn_GetName_Cosme";
            this.btn_GetName_Cosme.UseVisualStyleBackColor = true;
            this.btn_GetName_Cosme.Click += new System.EventHandler(this.btn_GetName_Cosme_Click);
            // 
            // btn_GetName_Trans
            // 
            resources.ApplyResources(this.btn_GetName_Trans, "btn_GetName_Trans");
            this.btn_GetName_Trans.Name = "btn_GetName_Trans";
            this.btn_GetName_Trans.UseVisualStyleBackColor = true;
            this.btn_GetName_Trans.Click += new System.EventHandler(this.btn_GetName_Trans_Click);
            // 
            // txtProCoef
            // 
            resources.ApplyResources(this.txtProCoef, "txtProCoef");
            this.txtProCoef.BackColor = System.Drawing.Color.Violet;
            this.txtProCoef.Name = "txtProCoef";
            // 
            // label250
            // 
            resources.ApplyResources(this.label250, "label250");
            this.label250.Name = "label250";
            // 
            // chkBinOpt
            // 
            resources.ApplyResources(this.chkBinOpt, "chkBinOpt");
            this.chkBinOpt.Name = "chkBinOpt";
            this.chkBinOpt.UseVisualStyleBackColor = true;
            this.chkBinOpt.CheckedChanged += new System.EventHandler(this.chkBinOpt_CheckedChanged);
            // 
            // chkRecentrer
            // 
            resources.ApplyResources(this.chkRecentrer, "chkRecentrer");
            this.chkRecentrer.Name = "chkRecentrer";
            this.chkRecentrer.UseVisualStyleBackColor = true;
            this.chkRecentrer.CheckedChanged += new System.EventHandler(this.chkRecentrer_CheckedChanged);
            // 
            // txtAOD
            // 
            resources.ApplyResources(this.txtAOD, "txtAOD");
            this.txtAOD.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.txtAOD.Name = "txtAOD";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // chkTransAtmoAuto
            // 
            resources.ApplyResources(this.chkTransAtmoAuto, "chkTransAtmoAuto");
            this.chkTransAtmoAuto.Name = "chkTransAtmoAuto";
            this.chkTransAtmoAuto.UseVisualStyleBackColor = true;
            this.chkTransAtmoAuto.CheckedChanged += new System.EventHandler(this.chkTransAtmoAuto_CheckedChanged_1);
            // 
            // txtProAtmo
            // 
            resources.ApplyResources(this.txtProAtmo, "txtProAtmo");
            this.txtProAtmo.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.txtProAtmo.Name = "txtProAtmo";
            // 
            // label286
            // 
            resources.ApplyResources(this.label286, "label286");
            this.label286.Name = "label286";
            // 
            // chkRayonsCosmiques
            // 
            resources.ApplyResources(this.chkRayonsCosmiques, "chkRayonsCosmiques");
            this.chkRayonsCosmiques.Name = "chkRayonsCosmiques";
            this.chkRayonsCosmiques.UseVisualStyleBackColor = true;
            // 
            // chkNoSky
            // 
            resources.ApplyResources(this.chkNoSky, "chkNoSky");
            this.chkNoSky.Name = "chkNoSky";
            this.chkNoSky.UseVisualStyleBackColor = true;
            // 
            // chkFixedY
            // 
            resources.ApplyResources(this.chkFixedY, "chkFixedY");
            this.chkFixedY.Name = "chkFixedY";
            this.chkFixedY.UseVisualStyleBackColor = true;
            // 
            // txtProPixel
            // 
            resources.ApplyResources(this.txtProPixel, "txtProPixel");
            this.txtProPixel.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.txtProPixel.Name = "txtProPixel";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // txtProCosme
            // 
            resources.ApplyResources(this.txtProCosme, "txtProCosme");
            this.txtProCosme.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.txtProCosme.Name = "txtProCosme";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // txtProOffsetLambda
            // 
            resources.ApplyResources(this.txtProOffsetLambda, "txtProOffsetLambda");
            this.txtProOffsetLambda.BackColor = System.Drawing.Color.LightBlue;
            this.txtProOffsetLambda.Name = "txtProOffsetLambda";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // txtProReponse
            // 
            resources.ApplyResources(this.txtProReponse, "txtProReponse");
            this.txtProReponse.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.txtProReponse.Name = "txtProReponse";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.comboObservateur);
            this.groupBox6.Controls.Add(this.comboObservatoire);
            this.groupBox6.Controls.Add(this.comboInstrument);
            this.groupBox6.Controls.Add(this.txtOutResolution);
            this.groupBox6.Controls.Add(this.label374);
            this.groupBox6.Controls.Add(this.label251);
            this.groupBox6.Controls.Add(this.label36);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.txtProOffsetHeure);
            this.groupBox6.Controls.Add(this.label31);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // comboObservateur
            // 
            resources.ApplyResources(this.comboObservateur, "comboObservateur");
            this.comboObservateur.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.comboObservateur.FormattingEnabled = true;
            this.comboObservateur.Name = "comboObservateur";
            // 
            // comboObservatoire
            // 
            resources.ApplyResources(this.comboObservatoire, "comboObservatoire");
            this.comboObservatoire.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.comboObservatoire.FormattingEnabled = true;
            this.comboObservatoire.Name = "comboObservatoire";
            // 
            // comboInstrument
            // 
            resources.ApplyResources(this.comboInstrument, "comboInstrument");
            this.comboInstrument.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.comboInstrument.FormattingEnabled = true;
            this.comboInstrument.Name = "comboInstrument";
            // 
            // txtOutResolution
            // 
            resources.ApplyResources(this.txtOutResolution, "txtOutResolution");
            this.txtOutResolution.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtOutResolution.Name = "txtOutResolution";
            // 
            // label374
            // 
            resources.ApplyResources(this.label374, "label374");
            this.label374.Name = "label374";
            // 
            // label251
            // 
            resources.ApplyResources(this.label251, "label251");
            this.label251.Name = "label251";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtProOffsetHeure
            // 
            resources.ApplyResources(this.txtProOffsetHeure, "txtProOffsetHeure");
            this.txtProOffsetHeure.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtProOffsetHeure.Name = "txtProOffsetHeure";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // btnNombre
            // 
            resources.ApplyResources(this.btnNombre, "btnNombre");
            this.btnNombre.Controls.Add(this.btnGetCalib);
            this.btnNombre.Controls.Add(this.btnGetFlat);
            this.btnNombre.Controls.Add(this.btnGetDark);
            this.btnNombre.Controls.Add(this.btnGetOffset);
            this.btnNombre.Controls.Add(this.btnGetName);
            this.btnNombre.Controls.Add(this.btnNombreImage);
            this.btnNombre.Controls.Add(this.chkEtalonnageSpectral);
            this.btnNombre.Controls.Add(this.txtProCalib);
            this.btnNombre.Controls.Add(this.label_neon1);
            this.btnNombre.Controls.Add(this.txtProFlat);
            this.btnNombre.Controls.Add(this.label24);
            this.btnNombre.Controls.Add(this.txtProDark);
            this.btnNombre.Controls.Add(this.label23);
            this.btnNombre.Controls.Add(this.txtProOffset);
            this.btnNombre.Controls.Add(this.label22);
            this.btnNombre.Controls.Add(this.txtProNb);
            this.btnNombre.Controls.Add(this.label21);
            this.btnNombre.Controls.Add(this.txtProIn);
            this.btnNombre.Controls.Add(this.label20);
            this.btnNombre.Name = "btnNombre";
            this.btnNombre.TabStop = false;
            // 
            // btnGetCalib
            // 
            resources.ApplyResources(this.btnGetCalib, "btnGetCalib");
            this.btnGetCalib.Name = "btnGetCalib";
            this.btnGetCalib.UseVisualStyleBackColor = true;
            this.btnGetCalib.Click += new System.EventHandler(this.btnGetCalib_Click);
            // 
            // btnGetFlat
            // 
            resources.ApplyResources(this.btnGetFlat, "btnGetFlat");
            this.btnGetFlat.Name = "btnGetFlat";
            this.btnGetFlat.UseVisualStyleBackColor = true;
            this.btnGetFlat.Click += new System.EventHandler(this.btnGetFlat_Click);
            // 
            // btnGetDark
            // 
            resources.ApplyResources(this.btnGetDark, "btnGetDark");
            this.btnGetDark.Name = "btnGetDark";
            this.btnGetDark.UseVisualStyleBackColor = true;
            this.btnGetDark.Click += new System.EventHandler(this.btnGetDark_Click);
            // 
            // btnGetOffset
            // 
            resources.ApplyResources(this.btnGetOffset, "btnGetOffset");
            this.btnGetOffset.Name = "btnGetOffset";
            this.btnGetOffset.UseVisualStyleBackColor = true;
            this.btnGetOffset.Click += new System.EventHandler(this.btnGetOffset_Click);
            // 
            // btnGetName
            // 
            resources.ApplyResources(this.btnGetName, "btnGetName");
            this.btnGetName.Name = "btnGetName";
            this.btnGetName.UseVisualStyleBackColor = true;
            this.btnGetName.Click += new System.EventHandler(this.btnGetName_Click);
            // 
            // btnNombreImage
            // 
            resources.ApplyResources(this.btnNombreImage, "btnNombreImage");
            this.btnNombreImage.Name = "btnNombreImage";
            this.btnNombreImage.UseVisualStyleBackColor = true;
            this.btnNombreImage.Click += new System.EventHandler(this.btnNombreImage_Click);
            // 
            // chkEtalonnageSpectral
            // 
            resources.ApplyResources(this.chkEtalonnageSpectral, "chkEtalonnageSpectral");
            this.chkEtalonnageSpectral.Name = "chkEtalonnageSpectral";
            this.chkEtalonnageSpectral.UseVisualStyleBackColor = true;
            this.chkEtalonnageSpectral.CheckedChanged += new System.EventHandler(this.chkEtalonnageSpectral_CheckedChanged);
            // 
            // txtProCalib
            // 
            resources.ApplyResources(this.txtProCalib, "txtProCalib");
            this.txtProCalib.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.txtProCalib.Name = "txtProCalib";
            this.txtProCalib.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProCalib_KeyPress);
            this.txtProCalib.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtProCalib_KeyUp);
            // 
            // label_neon1
            // 
            resources.ApplyResources(this.label_neon1, "label_neon1");
            this.label_neon1.Name = "label_neon1";
            // 
            // txtProFlat
            // 
            resources.ApplyResources(this.txtProFlat, "txtProFlat");
            this.txtProFlat.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.txtProFlat.Name = "txtProFlat";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // txtProDark
            // 
            resources.ApplyResources(this.txtProDark, "txtProDark");
            this.txtProDark.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.txtProDark.Name = "txtProDark";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // txtProOffset
            // 
            resources.ApplyResources(this.txtProOffset, "txtProOffset");
            this.txtProOffset.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.txtProOffset.Name = "txtProOffset";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // txtProNb
            // 
            resources.ApplyResources(this.txtProNb, "txtProNb");
            this.txtProNb.BackColor = System.Drawing.Color.Yellow;
            this.txtProNb.Name = "txtProNb";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // txtProIn
            // 
            resources.ApplyResources(this.txtProIn, "txtProIn");
            this.txtProIn.BackColor = System.Drawing.Color.Yellow;
            this.txtProIn.Name = "txtProIn";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // txtOutObjet
            // 
            resources.ApplyResources(this.txtOutObjet, "txtOutObjet");
            this.txtOutObjet.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtOutObjet.Name = "txtOutObjet";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label32.Name = "label32";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.AllowDrop = true;
            this.tabControl1.Controls.Add(this.Visualisation);
            this.tabControl1.Controls.Add(this.General);
            this.tabControl1.Controls.Add(this.AfficheImage);
            this.tabControl1.Controls.Add(this.Resume);
            this.tabControl1.Controls.Add(this.Profil);
            this.tabControl1.Controls.Add(this.Gnuplot);
            this.tabControl1.Controls.Add(this.Master);
            this.tabControl1.Controls.Add(this.Outils);
            this.tabControl1.Controls.Add(this.Divers);
            this.tabControl1.Controls.Add(this.Instrument);
            this.tabControl1.Controls.Add(this.Reglages);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // AfficheImage
            // 
            resources.ApplyResources(this.AfficheImage, "AfficheImage");
            this.AfficheImage.Controls.Add(this.btnEtalonNext);
            this.AfficheImage.Controls.Add(this.txtProRayon);
            this.AfficheImage.Controls.Add(this.lblProRayon);
            this.AfficheImage.Controls.Add(this.chkAutoPosY);
            this.AfficheImage.Controls.Add(this.chkEmissionLine);
            this.AfficheImage.Controls.Add(this.panel_Etalonnage2);
            this.AfficheImage.Controls.Add(this.panel_Etalonnage4);
            this.AfficheImage.Controls.Add(this.panel_Etalonnage3);
            this.AfficheImage.Controls.Add(this.panel_Etalonnage1);
            this.AfficheImage.Controls.Add(this.lbl_Warning_Calib);
            this.AfficheImage.Controls.Add(this.btnAssistantLISA2);
            this.AfficheImage.Controls.Add(this.btnAssistantLISA1);
            this.AfficheImage.Controls.Add(this.txtLoadCalibBis);
            this.AfficheImage.Controls.Add(this.btnLoadCalibBis);
            this.AfficheImage.Controls.Add(this.lblImageEtalonnage);
            this.AfficheImage.Controls.Add(this.txtProPosY);
            this.AfficheImage.Controls.Add(this.label26);
            this.AfficheImage.Controls.Add(this.btn_Binning);
            this.AfficheImage.Controls.Add(this.lbl_Angstroms);
            this.AfficheImage.Controls.Add(this.txtProPosLambda);
            this.AfficheImage.Controls.Add(this.lbl_Pixels);
            this.AfficheImage.Controls.Add(this.txtProPosX);
            this.AfficheImage.Controls.Add(this.lbl_pos_line);
            this.AfficheImage.Controls.Add(this.txtProTilt);
            this.AfficheImage.Controls.Add(this.label68);
            this.AfficheImage.Controls.Add(this.txtProSlant);
            this.AfficheImage.Controls.Add(this.lblProSlant);
            this.AfficheImage.Controls.Add(this.trackBarSbBis);
            this.AfficheImage.Controls.Add(this.trackBarShBis);
            this.AfficheImage.Controls.Add(this.vScrollBarBis);
            this.AfficheImage.Controls.Add(this.hScrollBarBis);
            this.AfficheImage.Controls.Add(this.picDisplayBis);
            this.AfficheImage.Controls.Add(this.btnSuivantBis);
            this.AfficheImage.Controls.Add(this.btnPrecedentBis);
            this.AfficheImage.Controls.Add(this.txtLoadNameBis);
            this.AfficheImage.Controls.Add(this.btnLoad2Bis);
            this.AfficheImage.Controls.Add(this.btnLoadBis);
            this.AfficheImage.Controls.Add(this.label430);
            this.AfficheImage.Name = "AfficheImage";
            this.AfficheImage.UseVisualStyleBackColor = true;
            // 
            // btnEtalonNext
            // 
            resources.ApplyResources(this.btnEtalonNext, "btnEtalonNext");
            this.btnEtalonNext.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnEtalonNext.Name = "btnEtalonNext";
            this.btnEtalonNext.UseVisualStyleBackColor = true;
            this.btnEtalonNext.Click += new System.EventHandler(this.btnEtalonNext_Click);
            // 
            // txtProRayon
            // 
            resources.ApplyResources(this.txtProRayon, "txtProRayon");
            this.txtProRayon.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.txtProRayon.Name = "txtProRayon";
            // 
            // lblProRayon
            // 
            resources.ApplyResources(this.lblProRayon, "lblProRayon");
            this.lblProRayon.Name = "lblProRayon";
            // 
            // chkAutoPosY
            // 
            resources.ApplyResources(this.chkAutoPosY, "chkAutoPosY");
            this.chkAutoPosY.Name = "chkAutoPosY";
            this.chkAutoPosY.UseVisualStyleBackColor = true;
            // 
            // chkEmissionLine
            // 
            resources.ApplyResources(this.chkEmissionLine, "chkEmissionLine");
            this.chkEmissionLine.Name = "chkEmissionLine";
            this.chkEmissionLine.UseVisualStyleBackColor = true;
            // 
            // panel_Etalonnage2
            // 
            resources.ApplyResources(this.panel_Etalonnage2, "panel_Etalonnage2");
            this.panel_Etalonnage2.Controls.Add(this.lblDispSbBis);
            this.panel_Etalonnage2.Controls.Add(this.lblDispShBis);
            this.panel_Etalonnage2.Controls.Add(this.label93);
            this.panel_Etalonnage2.Controls.Add(this.txtRangeMinBis);
            this.panel_Etalonnage2.Controls.Add(this.txtRangeMaxBis);
            this.panel_Etalonnage2.Name = "panel_Etalonnage2";
            // 
            // lblDispSbBis
            // 
            resources.ApplyResources(this.lblDispSbBis, "lblDispSbBis");
            this.lblDispSbBis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDispSbBis.Name = "lblDispSbBis";
            this.lblDispSbBis.DoubleClick += new System.EventHandler(this.lblDispSbBis_DoubleClick);
            // 
            // lblDispShBis
            // 
            resources.ApplyResources(this.lblDispShBis, "lblDispShBis");
            this.lblDispShBis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDispShBis.Name = "lblDispShBis";
            this.lblDispShBis.DoubleClick += new System.EventHandler(this.lblDispShBis_DoubleClick);
            // 
            // label93
            // 
            resources.ApplyResources(this.label93, "label93");
            this.label93.Name = "label93";
            // 
            // txtRangeMinBis
            // 
            resources.ApplyResources(this.txtRangeMinBis, "txtRangeMinBis");
            this.txtRangeMinBis.Name = "txtRangeMinBis";
            // 
            // txtRangeMaxBis
            // 
            resources.ApplyResources(this.txtRangeMaxBis, "txtRangeMaxBis");
            this.txtRangeMaxBis.Name = "txtRangeMaxBis";
            // 
            // panel_Etalonnage4
            // 
            resources.ApplyResources(this.panel_Etalonnage4, "panel_Etalonnage4");
            this.panel_Etalonnage4.Controls.Add(this.lbl_display_dateBis);
            this.panel_Etalonnage4.Controls.Add(this.lblDisplayImageBis);
            this.panel_Etalonnage4.Controls.Add(this.lbl_display_tiBis);
            this.panel_Etalonnage4.Name = "panel_Etalonnage4";
            // 
            // lbl_display_dateBis
            // 
            resources.ApplyResources(this.lbl_display_dateBis, "lbl_display_dateBis");
            this.lbl_display_dateBis.Name = "lbl_display_dateBis";
            // 
            // lblDisplayImageBis
            // 
            resources.ApplyResources(this.lblDisplayImageBis, "lblDisplayImageBis");
            this.lblDisplayImageBis.Name = "lblDisplayImageBis";
            // 
            // lbl_display_tiBis
            // 
            resources.ApplyResources(this.lbl_display_tiBis, "lbl_display_tiBis");
            this.lbl_display_tiBis.Name = "lbl_display_tiBis";
            // 
            // panel_Etalonnage3
            // 
            resources.ApplyResources(this.panel_Etalonnage3, "panel_Etalonnage3");
            this.panel_Etalonnage3.Controls.Add(this.label_seuil_bas_bis);
            this.panel_Etalonnage3.Controls.Add(this.label_seuil_haut_bis);
            this.panel_Etalonnage3.Name = "panel_Etalonnage3";
            // 
            // label_seuil_bas_bis
            // 
            resources.ApplyResources(this.label_seuil_bas_bis, "label_seuil_bas_bis");
            this.label_seuil_bas_bis.Name = "label_seuil_bas_bis";
            this.label_seuil_bas_bis.DoubleClick += new System.EventHandler(this.label_seuil_bas_bis_DoubleClick);
            // 
            // label_seuil_haut_bis
            // 
            resources.ApplyResources(this.label_seuil_haut_bis, "label_seuil_haut_bis");
            this.label_seuil_haut_bis.Name = "label_seuil_haut_bis";
            this.label_seuil_haut_bis.DoubleClick += new System.EventHandler(this.label_seuil_haut_bis_DoubleClick);
            // 
            // panel_Etalonnage1
            // 
            resources.ApplyResources(this.panel_Etalonnage1, "panel_Etalonnage1");
            this.panel_Etalonnage1.Controls.Add(this.btnComputeSmileBis);
            this.panel_Etalonnage1.Controls.Add(this.btnComputePSFBis);
            this.panel_Etalonnage1.Controls.Add(this.btn_header_2DBis);
            this.panel_Etalonnage1.Controls.Add(this.btnSaveImageBis);
            this.panel_Etalonnage1.Controls.Add(this.groupBox108);
            this.panel_Etalonnage1.Controls.Add(this.checkReticuleBis);
            this.panel_Etalonnage1.Controls.Add(this.btnComputeSlantBis);
            this.panel_Etalonnage1.Controls.Add(this.btnComputeTiltBis);
            this.panel_Etalonnage1.Controls.Add(this.btnComputeStatBis);
            this.panel_Etalonnage1.Controls.Add(this.btnComputeFWHMBis);
            this.panel_Etalonnage1.Name = "panel_Etalonnage1";
            // 
            // btnComputeSmileBis
            // 
            resources.ApplyResources(this.btnComputeSmileBis, "btnComputeSmileBis");
            this.btnComputeSmileBis.Name = "btnComputeSmileBis";
            this.btnComputeSmileBis.UseVisualStyleBackColor = true;
            this.btnComputeSmileBis.Click += new System.EventHandler(this.btnComputeSmileBis_Click);
            // 
            // btnComputePSFBis
            // 
            resources.ApplyResources(this.btnComputePSFBis, "btnComputePSFBis");
            this.btnComputePSFBis.Name = "btnComputePSFBis";
            this.btnComputePSFBis.UseVisualStyleBackColor = true;
            this.btnComputePSFBis.Click += new System.EventHandler(this.btnComputePSFBis_Click);
            // 
            // btn_header_2DBis
            // 
            resources.ApplyResources(this.btn_header_2DBis, "btn_header_2DBis");
            this.btn_header_2DBis.Name = "btn_header_2DBis";
            this.btn_header_2DBis.UseVisualStyleBackColor = true;
            this.btn_header_2DBis.Click += new System.EventHandler(this.btn_header_2DBis_Click);
            // 
            // btnSaveImageBis
            // 
            resources.ApplyResources(this.btnSaveImageBis, "btnSaveImageBis");
            this.btnSaveImageBis.Name = "btnSaveImageBis";
            this.btnSaveImageBis.UseVisualStyleBackColor = true;
            this.btnSaveImageBis.Click += new System.EventHandler(this.btnSaveImageBis_Click);
            // 
            // groupBox108
            // 
            resources.ApplyResources(this.groupBox108, "groupBox108");
            this.groupBox108.Controls.Add(this.lblIntensite2Bis);
            this.groupBox108.Controls.Add(this.lblPos2XBis);
            this.groupBox108.Controls.Add(this.lblPos2YBis);
            this.groupBox108.Name = "groupBox108";
            this.groupBox108.TabStop = false;
            // 
            // lblIntensite2Bis
            // 
            resources.ApplyResources(this.lblIntensite2Bis, "lblIntensite2Bis");
            this.lblIntensite2Bis.Name = "lblIntensite2Bis";
            // 
            // lblPos2XBis
            // 
            resources.ApplyResources(this.lblPos2XBis, "lblPos2XBis");
            this.lblPos2XBis.Name = "lblPos2XBis";
            // 
            // lblPos2YBis
            // 
            resources.ApplyResources(this.lblPos2YBis, "lblPos2YBis");
            this.lblPos2YBis.Name = "lblPos2YBis";
            // 
            // checkReticuleBis
            // 
            resources.ApplyResources(this.checkReticuleBis, "checkReticuleBis");
            this.checkReticuleBis.Name = "checkReticuleBis";
            this.checkReticuleBis.UseVisualStyleBackColor = true;
            this.checkReticuleBis.CheckedChanged += new System.EventHandler(this.checkReticuleBis_CheckedChanged);
            // 
            // btnComputeSlantBis
            // 
            resources.ApplyResources(this.btnComputeSlantBis, "btnComputeSlantBis");
            this.btnComputeSlantBis.Name = "btnComputeSlantBis";
            this.btnComputeSlantBis.UseVisualStyleBackColor = true;
            this.btnComputeSlantBis.Click += new System.EventHandler(this.btnComputeSlantBis_Click);
            // 
            // btnComputeTiltBis
            // 
            resources.ApplyResources(this.btnComputeTiltBis, "btnComputeTiltBis");
            this.btnComputeTiltBis.Name = "btnComputeTiltBis";
            this.btnComputeTiltBis.UseVisualStyleBackColor = true;
            this.btnComputeTiltBis.Click += new System.EventHandler(this.btnComputeTiltBis_Click);
            // 
            // btnComputeStatBis
            // 
            resources.ApplyResources(this.btnComputeStatBis, "btnComputeStatBis");
            this.btnComputeStatBis.Name = "btnComputeStatBis";
            this.btnComputeStatBis.UseVisualStyleBackColor = true;
            this.btnComputeStatBis.Click += new System.EventHandler(this.btnComputeStatBis_Click);
            // 
            // btnComputeFWHMBis
            // 
            resources.ApplyResources(this.btnComputeFWHMBis, "btnComputeFWHMBis");
            this.btnComputeFWHMBis.Name = "btnComputeFWHMBis";
            this.btnComputeFWHMBis.UseVisualStyleBackColor = true;
            this.btnComputeFWHMBis.Click += new System.EventHandler(this.btnComputeFWHMBis_Click);
            // 
            // lbl_Warning_Calib
            // 
            resources.ApplyResources(this.lbl_Warning_Calib, "lbl_Warning_Calib");
            this.lbl_Warning_Calib.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lbl_Warning_Calib.Name = "lbl_Warning_Calib";
            // 
            // btnAssistantLISA2
            // 
            resources.ApplyResources(this.btnAssistantLISA2, "btnAssistantLISA2");
            this.btnAssistantLISA2.Name = "btnAssistantLISA2";
            this.btnAssistantLISA2.UseVisualStyleBackColor = true;
            this.btnAssistantLISA2.Click += new System.EventHandler(this.btnAssistantLISA2_Click);
            // 
            // btnAssistantLISA1
            // 
            resources.ApplyResources(this.btnAssistantLISA1, "btnAssistantLISA1");
            this.btnAssistantLISA1.Name = "btnAssistantLISA1";
            this.btnAssistantLISA1.UseVisualStyleBackColor = true;
            this.btnAssistantLISA1.Click += new System.EventHandler(this.btnAssistantLISA1_Click);
            // 
            // txtLoadCalibBis
            // 
            resources.ApplyResources(this.txtLoadCalibBis, "txtLoadCalibBis");
            this.txtLoadCalibBis.BackColor = System.Drawing.Color.Azure;
            this.txtLoadCalibBis.Name = "txtLoadCalibBis";
            // 
            // btnLoadCalibBis
            // 
            resources.ApplyResources(this.btnLoadCalibBis, "btnLoadCalibBis");
            this.btnLoadCalibBis.Name = "btnLoadCalibBis";
            this.btnLoadCalibBis.UseVisualStyleBackColor = true;
            this.btnLoadCalibBis.Click += new System.EventHandler(this.btnLoadCalibBis_Click);
            // 
            // lblImageEtalonnage
            // 
            resources.ApplyResources(this.lblImageEtalonnage, "lblImageEtalonnage");
            this.lblImageEtalonnage.Name = "lblImageEtalonnage";
            // 
            // txtProPosY
            // 
            resources.ApplyResources(this.txtProPosY, "txtProPosY");
            this.txtProPosY.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.txtProPosY.Name = "txtProPosY";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // btn_Binning
            // 
            resources.ApplyResources(this.btn_Binning, "btn_Binning");
            this.btn_Binning.Name = "btn_Binning";
            this.btn_Binning.UseVisualStyleBackColor = true;
            this.btn_Binning.Click += new System.EventHandler(this.btn_Binning_Click);
            // 
            // lbl_Angstroms
            // 
            resources.ApplyResources(this.lbl_Angstroms, "lbl_Angstroms");
            this.lbl_Angstroms.Name = "lbl_Angstroms";
            // 
            // txtProPosLambda
            // 
            resources.ApplyResources(this.txtProPosLambda, "txtProPosLambda");
            this.txtProPosLambda.Name = "txtProPosLambda";
            // 
            // lbl_Pixels
            // 
            resources.ApplyResources(this.lbl_Pixels, "lbl_Pixels");
            this.lbl_Pixels.Name = "lbl_Pixels";
            // 
            // txtProPosX
            // 
            resources.ApplyResources(this.txtProPosX, "txtProPosX");
            this.txtProPosX.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.txtProPosX.Name = "txtProPosX";
            // 
            // lbl_pos_line
            // 
            resources.ApplyResources(this.lbl_pos_line, "lbl_pos_line");
            this.lbl_pos_line.Name = "lbl_pos_line";
            // 
            // txtProTilt
            // 
            resources.ApplyResources(this.txtProTilt, "txtProTilt");
            this.txtProTilt.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.txtProTilt.Name = "txtProTilt";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // txtProSlant
            // 
            resources.ApplyResources(this.txtProSlant, "txtProSlant");
            this.txtProSlant.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.txtProSlant.Name = "txtProSlant";
            // 
            // lblProSlant
            // 
            resources.ApplyResources(this.lblProSlant, "lblProSlant");
            this.lblProSlant.Name = "lblProSlant";
            // 
            // trackBarSbBis
            // 
            resources.ApplyResources(this.trackBarSbBis, "trackBarSbBis");
            this.trackBarSbBis.Maximum = 1000;
            this.trackBarSbBis.Name = "trackBarSbBis";
            this.trackBarSbBis.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSbBis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarSbBis_MouseUp);
            // 
            // trackBarShBis
            // 
            resources.ApplyResources(this.trackBarShBis, "trackBarShBis");
            this.trackBarShBis.Maximum = 1000;
            this.trackBarShBis.Name = "trackBarShBis";
            this.trackBarShBis.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarShBis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarShBis_MouseUp);
            // 
            // vScrollBarBis
            // 
            resources.ApplyResources(this.vScrollBarBis, "vScrollBarBis");
            this.vScrollBarBis.LargeChange = 1;
            this.vScrollBarBis.Name = "vScrollBarBis";
            this.vScrollBarBis.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarBis_Scroll);
            // 
            // hScrollBarBis
            // 
            resources.ApplyResources(this.hScrollBarBis, "hScrollBarBis");
            this.hScrollBarBis.LargeChange = 1;
            this.hScrollBarBis.Name = "hScrollBarBis";
            this.hScrollBarBis.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarBis_Scroll);
            // 
            // picDisplayBis
            // 
            resources.ApplyResources(this.picDisplayBis, "picDisplayBis");
            this.picDisplayBis.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.picDisplayBis.Name = "picDisplayBis";
            this.picDisplayBis.TabStop = false;
            this.picDisplayBis.Paint += new System.Windows.Forms.PaintEventHandler(this.picDisplayBis_Paint);
            this.picDisplayBis.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picDisplayBis_MouseDoubleClick);
            this.picDisplayBis.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDisplayBis_MouseDown);
            this.picDisplayBis.MouseEnter += new System.EventHandler(this.picDisplayBis_MouseEnter);
            this.picDisplayBis.MouseLeave += new System.EventHandler(this.picDisplayBis_MouseLeave);
            this.picDisplayBis.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picDisplayBis_MouseMove);
            this.picDisplayBis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picDisplayBis_MouseUp);
            // 
            // btnSuivantBis
            // 
            resources.ApplyResources(this.btnSuivantBis, "btnSuivantBis");
            this.btnSuivantBis.Name = "btnSuivantBis";
            this.btnSuivantBis.UseVisualStyleBackColor = true;
            this.btnSuivantBis.Click += new System.EventHandler(this.btnSuivantBis_Click);
            // 
            // btnPrecedentBis
            // 
            resources.ApplyResources(this.btnPrecedentBis, "btnPrecedentBis");
            this.btnPrecedentBis.Name = "btnPrecedentBis";
            this.btnPrecedentBis.UseVisualStyleBackColor = true;
            this.btnPrecedentBis.Click += new System.EventHandler(this.btnPrecedentBis_Click);
            // 
            // txtLoadNameBis
            // 
            resources.ApplyResources(this.txtLoadNameBis, "txtLoadNameBis");
            this.txtLoadNameBis.BackColor = System.Drawing.Color.Azure;
            this.txtLoadNameBis.Name = "txtLoadNameBis";
            this.txtLoadNameBis.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLoadNameBis_KeyPress);
            // 
            // btnLoad2Bis
            // 
            resources.ApplyResources(this.btnLoad2Bis, "btnLoad2Bis");
            this.btnLoad2Bis.Name = "btnLoad2Bis";
            this.btnLoad2Bis.UseVisualStyleBackColor = true;
            this.btnLoad2Bis.Click += new System.EventHandler(this.btnLoad2Bis_Click);
            // 
            // btnLoadBis
            // 
            resources.ApplyResources(this.btnLoadBis, "btnLoadBis");
            this.btnLoadBis.Name = "btnLoadBis";
            this.btnLoadBis.UseVisualStyleBackColor = true;
            this.btnLoadBis.Click += new System.EventHandler(this.btnLoadBis_Click);
            // 
            // label430
            // 
            resources.ApplyResources(this.label430, "label430");
            this.label430.Name = "label430";
            // 
            // Resume
            // 
            resources.ApplyResources(this.Resume, "Resume");
            this.Resume.Controls.Add(this.btnGoPlot);
            this.Resume.Controls.Add(this.txtResumeObservateur);
            this.Resume.Controls.Add(this.label436);
            this.Resume.Controls.Add(this.txtResumeObservatoire);
            this.Resume.Controls.Add(this.label435);
            this.Resume.Controls.Add(this.txtResumeInstrument);
            this.Resume.Controls.Add(this.label433);
            this.Resume.Controls.Add(this.txtResumeNomObjet);
            this.Resume.Controls.Add(this.label432);
            this.Resume.Controls.Add(this.btnGeneralProfil);
            this.Resume.Controls.Add(this.btnGeneralImage);
            this.Resume.Controls.Add(this.txtOutInfo);
            this.Resume.Controls.Add(this.groupBox107);
            this.Resume.Name = "Resume";
            this.Resume.UseVisualStyleBackColor = true;
            // 
            // btnGoPlot
            // 
            resources.ApplyResources(this.btnGoPlot, "btnGoPlot");
            this.btnGoPlot.ForeColor = System.Drawing.Color.Green;
            this.btnGoPlot.Name = "btnGoPlot";
            this.btnGoPlot.UseVisualStyleBackColor = true;
            this.btnGoPlot.Click += new System.EventHandler(this.btnGoPlot_Click);
            // 
            // txtResumeObservateur
            // 
            resources.ApplyResources(this.txtResumeObservateur, "txtResumeObservateur");
            this.txtResumeObservateur.Name = "txtResumeObservateur";
            this.txtResumeObservateur.ReadOnly = true;
            // 
            // label436
            // 
            resources.ApplyResources(this.label436, "label436");
            this.label436.Name = "label436";
            // 
            // txtResumeObservatoire
            // 
            resources.ApplyResources(this.txtResumeObservatoire, "txtResumeObservatoire");
            this.txtResumeObservatoire.Name = "txtResumeObservatoire";
            this.txtResumeObservatoire.ReadOnly = true;
            // 
            // label435
            // 
            resources.ApplyResources(this.label435, "label435");
            this.label435.Name = "label435";
            // 
            // txtResumeInstrument
            // 
            resources.ApplyResources(this.txtResumeInstrument, "txtResumeInstrument");
            this.txtResumeInstrument.Name = "txtResumeInstrument";
            this.txtResumeInstrument.ReadOnly = true;
            // 
            // label433
            // 
            resources.ApplyResources(this.label433, "label433");
            this.label433.Name = "label433";
            // 
            // txtResumeNomObjet
            // 
            resources.ApplyResources(this.txtResumeNomObjet, "txtResumeNomObjet");
            this.txtResumeNomObjet.Name = "txtResumeNomObjet";
            this.txtResumeNomObjet.ReadOnly = true;
            // 
            // label432
            // 
            resources.ApplyResources(this.label432, "label432");
            this.label432.Name = "label432";
            // 
            // btnGeneralProfil
            // 
            resources.ApplyResources(this.btnGeneralProfil, "btnGeneralProfil");
            this.btnGeneralProfil.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnGeneralProfil.Name = "btnGeneralProfil";
            this.btnGeneralProfil.UseVisualStyleBackColor = true;
            this.btnGeneralProfil.Click += new System.EventHandler(this.btnGeneralProfil_Click);
            // 
            // btnGeneralImage
            // 
            resources.ApplyResources(this.btnGeneralImage, "btnGeneralImage");
            this.btnGeneralImage.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.btnGeneralImage.Name = "btnGeneralImage";
            this.btnGeneralImage.UseVisualStyleBackColor = true;
            this.btnGeneralImage.Click += new System.EventHandler(this.btnGeneralImage_Click);
            // 
            // txtOutInfo
            // 
            resources.ApplyResources(this.txtOutInfo, "txtOutInfo");
            this.txtOutInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtOutInfo.Name = "txtOutInfo";
            this.txtOutInfo.ReadOnly = true;
            // 
            // groupBox107
            // 
            resources.ApplyResources(this.groupBox107, "groupBox107");
            this.groupBox107.Controls.Add(this.btnStopPro);
            this.groupBox107.Controls.Add(this.btnGoPro);
            this.groupBox107.ForeColor = System.Drawing.Color.Red;
            this.groupBox107.Name = "groupBox107";
            this.groupBox107.TabStop = false;
            // 
            // btnStopPro
            // 
            resources.ApplyResources(this.btnStopPro, "btnStopPro");
            this.btnStopPro.ForeColor = System.Drawing.Color.Black;
            this.btnStopPro.Name = "btnStopPro";
            this.btnStopPro.UseVisualStyleBackColor = true;
            this.btnStopPro.Click += new System.EventHandler(this.btnStopPro_Click);
            // 
            // btnGoPro
            // 
            resources.ApplyResources(this.btnGoPro, "btnGoPro");
            this.btnGoPro.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btnGoPro.Name = "btnGoPro";
            this.btnGoPro.UseVisualStyleBackColor = true;
            this.btnGoPro.Click += new System.EventHandler(this.btnGoPro_Click_1);
            // 
            // Gnuplot
            // 
            resources.ApplyResources(this.Gnuplot, "Gnuplot");
            this.Gnuplot.Controls.Add(this.txtOutPlot);
            this.Gnuplot.Controls.Add(this.groupBox60);
            this.Gnuplot.Controls.Add(this.groupBox18);
            this.Gnuplot.Controls.Add(this.groupBox8);
            this.Gnuplot.Controls.Add(this.groupBox7);
            this.Gnuplot.Name = "Gnuplot";
            this.Gnuplot.UseVisualStyleBackColor = true;
            // 
            // txtOutPlot
            // 
            resources.ApplyResources(this.txtOutPlot, "txtOutPlot");
            this.txtOutPlot.BackColor = System.Drawing.Color.White;
            this.txtOutPlot.Name = "txtOutPlot";
            this.txtOutPlot.ReadOnly = true;
            // 
            // groupBox60
            // 
            resources.ApplyResources(this.groupBox60, "groupBox60");
            this.groupBox60.Controls.Add(this.label73);
            this.groupBox60.Controls.Add(this.label27);
            this.groupBox60.Controls.Add(this.txtPlotTailleY);
            this.groupBox60.Controls.Add(this.txtPlotTailleX);
            this.groupBox60.Name = "groupBox60";
            this.groupBox60.TabStop = false;
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // txtPlotTailleY
            // 
            resources.ApplyResources(this.txtPlotTailleY, "txtPlotTailleY");
            this.txtPlotTailleY.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtPlotTailleY.Name = "txtPlotTailleY";
            // 
            // txtPlotTailleX
            // 
            resources.ApplyResources(this.txtPlotTailleX, "txtPlotTailleX");
            this.txtPlotTailleX.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtPlotTailleX.Name = "txtPlotTailleX";
            // 
            // groupBox18
            // 
            resources.ApplyResources(this.groupBox18, "groupBox18");
            this.groupBox18.Controls.Add(this.txtPlot3In2);
            this.groupBox18.Controls.Add(this.label92);
            this.groupBox18.Controls.Add(this.txtPlot3Out);
            this.groupBox18.Controls.Add(this.label91);
            this.groupBox18.Controls.Add(this.label375);
            this.groupBox18.Controls.Add(this.txtPlot3Y2);
            this.groupBox18.Controls.Add(this.label376);
            this.groupBox18.Controls.Add(this.txtPlot3Y1);
            this.groupBox18.Controls.Add(this.label377);
            this.groupBox18.Controls.Add(this.txtPlot3X2);
            this.groupBox18.Controls.Add(this.txtPlot3X1);
            this.groupBox18.Controls.Add(this.label378);
            this.groupBox18.Controls.Add(this.btnPlot3Go);
            this.groupBox18.Controls.Add(this.txtPlot3In1);
            this.groupBox18.Controls.Add(this.label379);
            this.groupBox18.Controls.Add(this.txtPlot3Titre);
            this.groupBox18.Controls.Add(this.label380);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabStop = false;
            // 
            // txtPlot3In2
            // 
            resources.ApplyResources(this.txtPlot3In2, "txtPlot3In2");
            this.txtPlot3In2.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.txtPlot3In2.Name = "txtPlot3In2";
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.Name = "label92";
            // 
            // txtPlot3Out
            // 
            resources.ApplyResources(this.txtPlot3Out, "txtPlot3Out");
            this.txtPlot3Out.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.txtPlot3Out.Name = "txtPlot3Out";
            // 
            // label91
            // 
            resources.ApplyResources(this.label91, "label91");
            this.label91.Name = "label91";
            // 
            // label375
            // 
            resources.ApplyResources(this.label375, "label375");
            this.label375.Name = "label375";
            // 
            // txtPlot3Y2
            // 
            resources.ApplyResources(this.txtPlot3Y2, "txtPlot3Y2");
            this.txtPlot3Y2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtPlot3Y2.Name = "txtPlot3Y2";
        }
    }
}
