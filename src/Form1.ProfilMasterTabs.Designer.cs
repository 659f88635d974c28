namespace dalsavan
{
    public partial class Form1
    {
        /// <summary>
        /// Resources supply layout and text; properties set after ApplyResources override them.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            resources.ApplyResources(this.label419, "label419");
            this.label419.Name = "label419";
            resources.ApplyResources(this.groupBox100, "groupBox100");
            this.groupBox100.Controls.Add(this.txtRenameFirstIndex);
            this.groupBox100.Controls.Add(this.label425);
            this.groupBox100.Controls.Add(this.btnRenameSpectreGetNb);
            this.groupBox100.Controls.Add(this.btnRenameSpectre);
            this.groupBox100.Controls.Add(this.txtRenameSpectreOut);
            this.groupBox100.Controls.Add(this.label364);
            this.groupBox100.Controls.Add(this.txtRenameSpectreNb);
            this.groupBox100.Controls.Add(this.label365);
            this.groupBox100.Controls.Add(this.txtRenameSpectreIn);
            this.groupBox100.Controls.Add(this.label366);
            this.groupBox100.Name = "groupBox100";
            this.groupBox100.TabStop = false;

            resources.ApplyResources(this.txtRenameFirstIndex, "txtRenameFirstIndex");
            this.txtRenameFirstIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtRenameFirstIndex.Name = "txtRenameFirstIndex";

            resources.ApplyResources(this.label425, "label425");
            this.label425.Name = "label425";

            resources.ApplyResources(this.btnRenameSpectreGetNb, "btnRenameSpectreGetNb");
            this.btnRenameSpectreGetNb.Name = "btnRenameSpectreGetNb";
            this.btnRenameSpectreGetNb.UseVisualStyleBackColor = true;
            this.btnRenameSpectreGetNb.Click += new System.EventHandler(this.btnRenameSpectreGetNb_Click);

            resources.ApplyResources(this.btnRenameSpectre, "btnRenameSpectre");
            this.btnRenameSpectre.Name = "btnRenameSpectre";
            this.btnRenameSpectre.UseVisualStyleBackColor = true;
            this.btnRenameSpectre.Click += new System.EventHandler(this.btnRenameSpectre_Click);

            resources.ApplyResources(this.txtRenameSpectreOut, "txtRenameSpectreOut");
            this.txtRenameSpectreOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtRenameSpectreOut.Name = "txtRenameSpectreOut";

            resources.ApplyResources(this.label364, "label364");
            this.label364.Name = "label364";

            resources.ApplyResources(this.txtRenameSpectreNb, "txtRenameSpectreNb");
            this.txtRenameSpectreNb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtRenameSpectreNb.Name = "txtRenameSpectreNb";

            resources.ApplyResources(this.label365, "label365");
            this.label365.Name = "label365";

            resources.ApplyResources(this.txtRenameSpectreIn, "txtRenameSpectreIn");
            this.txtRenameSpectreIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtRenameSpectreIn.Name = "txtRenameSpectreIn";

            resources.ApplyResources(this.label366, "label366");
            this.label366.Name = "label366";

            resources.ApplyResources(this.groupBox58, "groupBox58");
            this.groupBox58.Controls.Add(this.chkEchantSinc);
            this.groupBox58.Controls.Add(this.radioEchantDAT);
            this.groupBox58.Controls.Add(this.radioEchantFITS);
            this.groupBox58.Controls.Add(this.btnEchantGo);
            this.groupBox58.Controls.Add(this.txtEchantValeur);
            this.groupBox58.Controls.Add(this.label292);
            this.groupBox58.Controls.Add(this.txtEchantSortie);
            this.groupBox58.Controls.Add(this.label291);
            this.groupBox58.Controls.Add(this.txtEchantEntree);
            this.groupBox58.Controls.Add(this.label290);
            this.groupBox58.Name = "groupBox58";
            this.groupBox58.TabStop = false;

            resources.ApplyResources(this.chkEchantSinc, "chkEchantSinc");
            this.chkEchantSinc.Name = "chkEchantSinc";
            this.chkEchantSinc.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.radioEchantDAT, "radioEchantDAT");
            this.radioEchantDAT.Name = "radioEchantDAT";
            this.radioEchantDAT.TabStop = true;
            this.radioEchantDAT.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.radioEchantFITS, "radioEchantFITS");
            this.radioEchantFITS.Name = "radioEchantFITS";
            this.radioEchantFITS.TabStop = true;
            this.radioEchantFITS.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnEchantGo, "btnEchantGo");
            this.btnEchantGo.Name = "btnEchantGo";
            this.btnEchantGo.UseVisualStyleBackColor = true;
            this.btnEchantGo.Click += new System.EventHandler(this.btnEchantGo_Click);

            resources.ApplyResources(this.txtEchantValeur, "txtEchantValeur");
            this.txtEchantValeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtEchantValeur.Name = "txtEchantValeur";

            resources.ApplyResources(this.label292, "label292");
            this.label292.Name = "label292";

            resources.ApplyResources(this.txtEchantSortie, "txtEchantSortie");
            this.txtEchantSortie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtEchantSortie.Name = "txtEchantSortie";

            resources.ApplyResources(this.label291, "label291");
            this.label291.Name = "label291";

            resources.ApplyResources(this.txtEchantEntree, "txtEchantEntree");
            this.txtEchantEntree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtEchantEntree.Name = "txtEchantEntree";

            resources.ApplyResources(this.label290, "label290");
            this.label290.Name = "label290";

            resources.ApplyResources(this.txtOutInfo20, "txtOutInfo20");
            this.txtOutInfo20.BackColor = System.Drawing.Color.White;
            this.txtOutInfo20.Name = "txtOutInfo20";
            this.txtOutInfo20.ReadOnly = true;

            resources.ApplyResources(this.groupBox89, "groupBox89");
            this.groupBox89.Controls.Add(this.txtConvertFormatGetNb);
            this.groupBox89.Controls.Add(this.radioFitsToDat);
            this.groupBox89.Controls.Add(this.radioDatToFits);
            this.groupBox89.Controls.Add(this.btnConvertFormatGo);
            this.groupBox89.Controls.Add(this.txtConvertFormatOut);
            this.groupBox89.Controls.Add(this.label107);
            this.groupBox89.Controls.Add(this.txtConvertFormatNb);
            this.groupBox89.Controls.Add(this.label111);
            this.groupBox89.Controls.Add(this.txtConvertFormatIn);
            this.groupBox89.Controls.Add(this.label113);
            this.groupBox89.Name = "groupBox89";
            this.groupBox89.TabStop = false;

            resources.ApplyResources(this.txtConvertFormatGetNb, "txtConvertFormatGetNb");
            this.txtConvertFormatGetNb.Name = "txtConvertFormatGetNb";
            this.txtConvertFormatGetNb.UseVisualStyleBackColor = true;
            this.txtConvertFormatGetNb.Click += new System.EventHandler(this.txtConvertFormatGetNb_Click);

            resources.ApplyResources(this.radioFitsToDat, "radioFitsToDat");
            this.radioFitsToDat.Name = "radioFitsToDat";
            this.radioFitsToDat.TabStop = true;
            this.radioFitsToDat.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.radioDatToFits, "radioDatToFits");
            this.radioDatToFits.Name = "radioDatToFits";
            this.radioDatToFits.TabStop = true;
            this.radioDatToFits.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnConvertFormatGo, "btnConvertFormatGo");
            this.btnConvertFormatGo.Name = "btnConvertFormatGo";
            this.btnConvertFormatGo.UseVisualStyleBackColor = true;
            this.btnConvertFormatGo.Click += new System.EventHandler(this.btnConvertFormatGo_Click);

            resources.ApplyResources(this.txtConvertFormatOut, "txtConvertFormatOut");
            this.txtConvertFormatOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtConvertFormatOut.Name = "txtConvertFormatOut";

            resources.ApplyResources(this.label107, "label107");
            this.label107.Name = "label107";

            resources.ApplyResources(this.txtConvertFormatNb, "txtConvertFormatNb");
            this.txtConvertFormatNb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtConvertFormatNb.Name = "txtConvertFormatNb";

            resources.ApplyResources(this.label111, "label111");
            this.label111.Name = "label111";

            resources.ApplyResources(this.txtConvertFormatIn, "txtConvertFormatIn");
            this.txtConvertFormatIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtConvertFormatIn.Name = "txtConvertFormatIn";

            resources.ApplyResources(this.label113, "label113");
            this.label113.Name = "label113";
            resources.ApplyResources(this.tabPage13, "tabPage13");
            this.tabPage13.Controls.Add(this.txtOutInfo21);
            this.tabPage13.Controls.Add(this.groupBox37);
            this.tabPage13.Name = "tabPage13";
            this.tabPage13.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.txtOutInfo21, "txtOutInfo21");
            this.txtOutInfo21.BackColor = System.Drawing.Color.White;
            this.txtOutInfo21.Name = "txtOutInfo21";
            this.txtOutInfo21.ReadOnly = true;

            resources.ApplyResources(this.groupBox37, "groupBox37");
            this.groupBox37.Controls.Add(this.txtCommande);
            this.groupBox37.Name = "groupBox37";
            this.groupBox37.TabStop = false;

            resources.ApplyResources(this.txtCommande, "txtCommande");
            this.txtCommande.BackColor = System.Drawing.Color.LightSteelBlue;
            this.txtCommande.ForeColor = System.Drawing.Color.Black;
            this.txtCommande.Name = "txtCommande";
            this.txtCommande.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommande_KeyDown);
            this.txtCommande.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommande_KeyPress);
            resources.ApplyResources(this.Profil, "Profil");
            this.Profil.Controls.Add(this.panel_Profil2);
            this.Profil.Controls.Add(this.panel_Profil1);
            this.Profil.Controls.Add(this.BtnCopier);
            this.Profil.Controls.Add(this.txtLoadNameNorm);
            this.Profil.Controls.Add(this.hScrollNorm);
            this.Profil.Controls.Add(this.label197);
            this.Profil.Controls.Add(this.picPlot3);
            this.Profil.Controls.Add(this.radio_DAT);
            this.Profil.Controls.Add(this.radio_FITS);
            this.Profil.Controls.Add(this.btnLoadNorm2);
            this.Profil.Controls.Add(this.btnLoadNorm);
            this.Profil.Name = "Profil";
            this.Profil.UseVisualStyleBackColor = true;
            // 
            // panel_Profil2
            // 
            resources.ApplyResources(this.panel_Profil2, "panel_Profil2");
            this.panel_Profil2.Controls.Add(this.chkSeuilAuto2);
            this.panel_Profil2.Controls.Add(this.txt_wavelength2);
            this.panel_Profil2.Controls.Add(this.lblPlot12);
            this.panel_Profil2.Controls.Add(this.label198);
            this.panel_Profil2.Controls.Add(this.label199);
            this.panel_Profil2.Controls.Add(this.txtSeuilBas);
            this.panel_Profil2.Controls.Add(this.lblPlot11);
            this.panel_Profil2.Controls.Add(this.txtSeuilHaut);
            this.panel_Profil2.Controls.Add(this.lblPlot13);
            this.panel_Profil2.Controls.Add(this.txt_intensite);
            this.panel_Profil2.Controls.Add(this.lblPlot14);
            this.panel_Profil2.Controls.Add(this.lblSeuilHaut);
            this.panel_Profil2.Controls.Add(this.lblSeuilBas);
            this.panel_Profil2.Name = "panel_Profil2";
            // 
            // chkSeuilAuto2
            // 
            resources.ApplyResources(this.chkSeuilAuto2, "chkSeuilAuto2");
            this.chkSeuilAuto2.Name = "chkSeuilAuto2";
            this.chkSeuilAuto2.UseVisualStyleBackColor = true;
            // 
            // txt_wavelength2
            // 
            resources.ApplyResources(this.txt_wavelength2, "txt_wavelength2");
            this.txt_wavelength2.Name = "txt_wavelength2";
            this.txt_wavelength2.ReadOnly = true;
            // 
            // lblPlot12
            // 
            resources.ApplyResources(this.lblPlot12, "lblPlot12");
            this.lblPlot12.Name = "lblPlot12";
            // 
            // label198
            // 
            resources.ApplyResources(this.label198, "label198");
            this.label198.Name = "label198";
            // 
            // label199
            // 
            resources.ApplyResources(this.label199, "label199");
            this.label199.Name = "label199";
            // 
            // txtSeuilBas
            // 
            resources.ApplyResources(this.txtSeuilBas, "txtSeuilBas");
            this.txtSeuilBas.Name = "txtSeuilBas";
            this.txtSeuilBas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSeuilBas_KeyPress);
            // 
            // lblPlot11
            // 
            resources.ApplyResources(this.lblPlot11, "lblPlot11");
            this.lblPlot11.Name = "lblPlot11";
            // 
            // txtSeuilHaut
            // 
            resources.ApplyResources(this.txtSeuilHaut, "txtSeuilHaut");
            this.txtSeuilHaut.Name = "txtSeuilHaut";
            this.txtSeuilHaut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSeuilHaut_KeyPress);
            // 
            // lblPlot13
            // 
            resources.ApplyResources(this.lblPlot13, "lblPlot13");
            this.lblPlot13.Name = "lblPlot13";
            // 
            // txt_intensite
            // 
            resources.ApplyResources(this.txt_intensite, "txt_intensite");
            this.txt_intensite.Name = "txt_intensite";
            this.txt_intensite.ReadOnly = true;
            // 
            // lblPlot14
            // 
            resources.ApplyResources(this.lblPlot14, "lblPlot14");
            this.lblPlot14.Name = "lblPlot14";
            // 
            // lblSeuilHaut
            // 
            resources.ApplyResources(this.lblSeuilHaut, "lblSeuilHaut");
            this.lblSeuilHaut.Name = "lblSeuilHaut";
            // 
            // lblSeuilBas
            // 
            resources.ApplyResources(this.lblSeuilBas, "lblSeuilBas");
            this.lblSeuilBas.Name = "lblSeuilBas";
            // 
            // panel_Profil1
            // 
            resources.ApplyResources(this.panel_Profil1, "panel_Profil1");
            this.panel_Profil1.Controls.Add(this.btn_Reponse);
            this.panel_Profil1.Controls.Add(this.comboZoom);
            this.panel_Profil1.Controls.Add(this.btnSaveProfil);
            this.panel_Profil1.Controls.Add(this.btn_DisplayDataBase);
            this.panel_Profil1.Controls.Add(this.btn_header);
            this.panel_Profil1.Controls.Add(this.btn_Ratio);
            this.panel_Profil1.Controls.Add(this.btn_Normalisation);
            this.panel_Profil1.Controls.Add(this.btn_Decouper);
            this.panel_Profil1.Controls.Add(this.btn_H2O);
            this.panel_Profil1.Controls.Add(this.btn_Filtrage);
            this.panel_Profil1.Controls.Add(this.btn_Normalisation2);
            this.panel_Profil1.Controls.Add(this.btn_Editer);
            this.panel_Profil1.Controls.Add(this.btn_Shift);
            this.panel_Profil1.Controls.Add(this.btn_Math);
            this.panel_Profil1.Controls.Add(this.btn_Dispersion);
            this.panel_Profil1.Controls.Add(this.btn_FWHM);
            this.panel_Profil1.Name = "panel_Profil1";
            // 
            // btn_Reponse
            // 
            resources.ApplyResources(this.btn_Reponse, "btn_Reponse");
            this.btn_Reponse.Name = "btn_Reponse";
            this.btn_Reponse.UseVisualStyleBackColor = true;
            this.btn_Reponse.Click += new System.EventHandler(this.btn_Reponse_Click);
            // 
            // comboZoom
            // 
            resources.ApplyResources(this.comboZoom, "comboZoom");
            this.comboZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZoom.FormattingEnabled = true;
            this.comboZoom.Name = "comboZoom";
            this.comboZoom.SelectedIndexChanged += new System.EventHandler(this.comboZoom_SelectedIndexChanged);
            // 
            // btnSaveProfil
            // 
            resources.ApplyResources(this.btnSaveProfil, "btnSaveProfil");
            this.btnSaveProfil.Name = "btnSaveProfil";
            this.btnSaveProfil.UseVisualStyleBackColor = true;
            this.btnSaveProfil.Click += new System.EventHandler(this.btnSaveProfil_Click);
            // 
            // btn_DisplayDataBase
            // 
            resources.ApplyResources(this.btn_DisplayDataBase, "btn_DisplayDataBase");
            this.btn_DisplayDataBase.Name = "btn_DisplayDataBase";
            this.btn_DisplayDataBase.UseVisualStyleBackColor = true;
            this.btn_DisplayDataBase.Click += new System.EventHandler(this.btn_DisplayDataBase_Click);
            // 
            // btn_header
            // 
            resources.ApplyResources(this.btn_header, "btn_header");
            this.btn_header.Name = "btn_header";
            this.btn_header.UseVisualStyleBackColor = true;
            this.btn_header.Click += new System.EventHandler(this.btn_header_Click);
            // 
            // btn_Ratio
            // 
            resources.ApplyResources(this.btn_Ratio, "btn_Ratio");
            this.btn_Ratio.Name = "btn_Ratio";
            this.btn_Ratio.UseVisualStyleBackColor = true;
            this.btn_Ratio.Click += new System.EventHandler(this.btn_Ratio_Click);
            // 
            // btn_Normalisation
            // 
            resources.ApplyResources(this.btn_Normalisation, "btn_Normalisation");
            this.btn_Normalisation.Name = "btn_Normalisation";
            this.btn_Normalisation.UseVisualStyleBackColor = true;
            this.btn_Normalisation.Click += new System.EventHandler(this.btn_Normalisation_Click);
            // 
            // btn_Decouper
            // 
            resources.ApplyResources(this.btn_Decouper, "btn_Decouper");
            this.btn_Decouper.Name = "btn_Decouper";
            this.btn_Decouper.UseVisualStyleBackColor = true;
            this.btn_Decouper.Click += new System.EventHandler(this.btn_Decouper_Click);
            // 
            // btn_H2O
            // 
            resources.ApplyResources(this.btn_H2O, "btn_H2O");
            this.btn_H2O.Name = "btn_H2O";
            this.btn_H2O.UseVisualStyleBackColor = true;
            this.btn_H2O.Click += new System.EventHandler(this.btn_H2O_Click);
            // 
            // btn_Filtrage
            // 
            resources.ApplyResources(this.btn_Filtrage, "btn_Filtrage");
            this.btn_Filtrage.Name = "btn_Filtrage";
            this.btn_Filtrage.UseVisualStyleBackColor = true;
            this.btn_Filtrage.Click += new System.EventHandler(this.btn_Filtrage_Click);
            // 
            // btn_Normalisation2
            // 
            resources.ApplyResources(this.btn_Normalisation2, "btn_Normalisation2");
            this.btn_Normalisation2.Name = "btn_Normalisation2";
            this.btn_Normalisation2.UseVisualStyleBackColor = true;
            this.btn_Normalisation2.Click += new System.EventHandler(this.btn_Normalisation2_Click);
            // 
            // btn_Editer
            // 
            resources.ApplyResources(this.btn_Editer, "btn_Editer");
            this.btn_Editer.Name = "btn_Editer";
            this.btn_Editer.UseVisualStyleBackColor = true;
            this.btn_Editer.Click += new System.EventHandler(this.btn_Editer_Click);
            // 
            // btn_Shift
            // 
            resources.ApplyResources(this.btn_Shift, "btn_Shift");
            this.btn_Shift.Name = "btn_Shift";
            this.btn_Shift.UseVisualStyleBackColor = true;
            this.btn_Shift.Click += new System.EventHandler(this.btn_Shift_Click);
            // 
            // btn_Math
            // 
            resources.ApplyResources(this.btn_Math, "btn_Math");
            this.btn_Math.Name = "btn_Math";
            this.btn_Math.UseVisualStyleBackColor = true;
            this.btn_Math.Click += new System.EventHandler(this.btn_Math_Click);
            // 
            // btn_Dispersion
            // 
            resources.ApplyResources(this.btn_Dispersion, "btn_Dispersion");
            this.btn_Dispersion.Name = "btn_Dispersion";
            this.btn_Dispersion.UseVisualStyleBackColor = true;
            this.btn_Dispersion.Click += new System.EventHandler(this.btn_Dispersion_Click);
            // 
            // btn_FWHM
            // 
            resources.ApplyResources(this.btn_FWHM, "btn_FWHM");
            this.btn_FWHM.ForeColor = System.Drawing.Color.Black;
            this.btn_FWHM.Name = "btn_FWHM";
            this.btn_FWHM.UseVisualStyleBackColor = true;
            this.btn_FWHM.Click += new System.EventHandler(this.btn_FWHM_Click);
            // 
            // BtnCopier
            // 
            resources.ApplyResources(this.BtnCopier, "BtnCopier");
            this.BtnCopier.Name = "BtnCopier";
            this.BtnCopier.UseVisualStyleBackColor = true;
            this.BtnCopier.Click += new System.EventHandler(this.BtnCopier_Click);
            // 
            // txtLoadNameNorm
            // 
            resources.ApplyResources(this.txtLoadNameNorm, "txtLoadNameNorm");
            this.txtLoadNameNorm.BackColor = System.Drawing.Color.Azure;
            this.txtLoadNameNorm.Name = "txtLoadNameNorm";
            this.txtLoadNameNorm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLoadNameNorm_KeyPress);
            // 
            // hScrollNorm
            // 
            resources.ApplyResources(this.hScrollNorm, "hScrollNorm");
            this.hScrollNorm.Maximum = 10000;
            this.hScrollNorm.Name = "hScrollNorm";
            this.hScrollNorm.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollNorm_Scroll);
            // 
            // label197
            // 
            resources.ApplyResources(this.label197, "label197");
            this.label197.Name = "label197";
            // 
            // picPlot3
            // 
            resources.ApplyResources(this.picPlot3, "picPlot3");
            this.picPlot3.BackColor = System.Drawing.SystemColors.Window;
            this.picPlot3.Name = "picPlot3";
            this.picPlot3.TabStop = false;
            this.picPlot3.Paint += new System.Windows.Forms.PaintEventHandler(this.picPlot3_Paint);
            this.picPlot3.DoubleClick += new System.EventHandler(this.picPlot3_DoubleClick);
            this.picPlot3.MouseEnter += new System.EventHandler(this.picPlot3_MouseEnter);
            this.picPlot3.MouseLeave += new System.EventHandler(this.picPlot3_MouseLeave);
            this.picPlot3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picPlot3_MouseMove);
            // 
            // radio_DAT
            // 
            resources.ApplyResources(this.radio_DAT, "radio_DAT");
            this.radio_DAT.Name = "radio_DAT";
            this.radio_DAT.TabStop = true;
            this.radio_DAT.UseVisualStyleBackColor = true;
            // 
            // radio_FITS
            // 
            resources.ApplyResources(this.radio_FITS, "radio_FITS");
            this.radio_FITS.Name = "radio_FITS";
            this.radio_FITS.TabStop = true;
            this.radio_FITS.UseVisualStyleBackColor = true;
            // 
            // btnLoadNorm2
            // 
            resources.ApplyResources(this.btnLoadNorm2, "btnLoadNorm2");
            this.btnLoadNorm2.Name = "btnLoadNorm2";
            this.btnLoadNorm2.UseVisualStyleBackColor = true;
            this.btnLoadNorm2.Click += new System.EventHandler(this.btnLoadNorm2_Click);
            // 
            // btnLoadNorm
            // 
            resources.ApplyResources(this.btnLoadNorm, "btnLoadNorm");
            this.btnLoadNorm.Name = "btnLoadNorm";
            this.btnLoadNorm.UseVisualStyleBackColor = true;
            this.btnLoadNorm.Click += new System.EventHandler(this.btnLoadNorm_Click);
            // 
            // Visualisation
            // 
            resources.ApplyResources(this.Visualisation, "Visualisation");
            this.Visualisation.BackColor = System.Drawing.Color.Transparent;
            this.Visualisation.Controls.Add(this.lblDispSb);
            this.Visualisation.Controls.Add(this.lblDispSh);
            this.Visualisation.Controls.Add(this.btnGeneral);
            this.Visualisation.Controls.Add(this.panel_Image4);
            this.Visualisation.Controls.Add(this.panel_Image3);
            this.Visualisation.Controls.Add(this.txtRangeMin);
            this.Visualisation.Controls.Add(this.btnSaveImage);
            this.Visualisation.Controls.Add(this.txtRangeMax);
            this.Visualisation.Controls.Add(this.btnComputeFWHM);
            this.Visualisation.Controls.Add(this.groupXY);
            this.Visualisation.Controls.Add(this.btnComputeSlant);
            this.Visualisation.Controls.Add(this.btnComputeTilt);
            this.Visualisation.Controls.Add(this.btn_header_2D);
            this.Visualisation.Controls.Add(this.checkReticule);
            this.Visualisation.Controls.Add(this.lbl_Domaine);
            this.Visualisation.Controls.Add(this.btnComputePSF);
            this.Visualisation.Controls.Add(this.btnComputeStat);
            this.Visualisation.Controls.Add(this.btnSuivant);
            this.Visualisation.Controls.Add(this.btnPrecedent);
            this.Visualisation.Controls.Add(this.txtLoadName);
            this.Visualisation.Controls.Add(this.trackBarSb);
            this.Visualisation.Controls.Add(this.trackBarSh);
            this.Visualisation.Controls.Add(this.btnLoad2);
            this.Visualisation.Controls.Add(this.btnLoad);
            this.Visualisation.Controls.Add(this.label56);
            this.Visualisation.Controls.Add(this.vScrollBar);
            this.Visualisation.Controls.Add(this.hScrollBar);
            this.Visualisation.Controls.Add(this.picDisplay);
            this.Visualisation.Name = "Visualisation";
            this.Visualisation.UseVisualStyleBackColor = true;
            // 
            // lblDispSb
            // 
            resources.ApplyResources(this.lblDispSb, "lblDispSb");
            this.lblDispSb.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDispSb.Name = "lblDispSb";
            this.lblDispSb.DoubleClick += new System.EventHandler(this.lblDispSb_DoubleClick);
            // 
            // lblDispSh
            // 
            resources.ApplyResources(this.lblDispSh, "lblDispSh");
            this.lblDispSh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDispSh.Name = "lblDispSh";
            this.lblDispSh.DoubleClick += new System.EventHandler(this.lblDispSh_DoubleClick);
            // 
            // btnGeneral
            // 
            resources.ApplyResources(this.btnGeneral, "btnGeneral");
            this.btnGeneral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnGeneral.Name = "btnGeneral";
            this.btnGeneral.UseVisualStyleBackColor = true;
            this.btnGeneral.Click += new System.EventHandler(this.btnGeneral_Click);
            // 
            // panel_Image4
            // 
            resources.ApplyResources(this.panel_Image4, "panel_Image4");
            this.panel_Image4.Controls.Add(this.lbl_display_ti);
            this.panel_Image4.Controls.Add(this.lblDisplayImage);
            this.panel_Image4.Controls.Add(this.lbl_display_date);
            this.panel_Image4.Name = "panel_Image4";
            // 
            // lbl_display_ti
            // 
            resources.ApplyResources(this.lbl_display_ti, "lbl_display_ti");
            this.lbl_display_ti.Name = "lbl_display_ti";
            // 
            // lblDisplayImage
            // 
            resources.ApplyResources(this.lblDisplayImage, "lblDisplayImage");
            this.lblDisplayImage.Name = "lblDisplayImage";
            // 
            // lbl_display_date
            // 
            resources.ApplyResources(this.lbl_display_date, "lbl_display_date");
            this.lbl_display_date.Name = "lbl_display_date";
            // 
            // panel_Image3
            // 
            resources.ApplyResources(this.panel_Image3, "panel_Image3");
            this.panel_Image3.Controls.Add(this.label_seuil_haut);
            this.panel_Image3.Controls.Add(this.label_seuil_bas);
            this.panel_Image3.Name = "panel_Image3";
            // 
            // label_seuil_haut
            // 
            resources.ApplyResources(this.label_seuil_haut, "label_seuil_haut");
            this.label_seuil_haut.Name = "label_seuil_haut";
            this.label_seuil_haut.DoubleClick += new System.EventHandler(this.label_seuil_haut_DoubleClick);
            // 
            // label_seuil_bas
            // 
            resources.ApplyResources(this.label_seuil_bas, "label_seuil_bas");
            this.label_seuil_bas.Name = "label_seuil_bas";
            this.label_seuil_bas.DoubleClick += new System.EventHandler(this.label_seuil_bas_DoubleClick);
            // 
            // txtRangeMin
            // 
            resources.ApplyResources(this.txtRangeMin, "txtRangeMin");
            this.txtRangeMin.Name = "txtRangeMin";
            // 
            // btnSaveImage
            // 
            resources.ApplyResources(this.btnSaveImage, "btnSaveImage");
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.UseVisualStyleBackColor = true;
            this.btnSaveImage.Click += new System.EventHandler(this.btnSaveImage_Click);
            // 
            // txtRangeMax
            // 
            resources.ApplyResources(this.txtRangeMax, "txtRangeMax");
            this.txtRangeMax.Name = "txtRangeMax";
            // 
            // btnComputeFWHM
            // 
            resources.ApplyResources(this.btnComputeFWHM, "btnComputeFWHM");
            this.btnComputeFWHM.Name = "btnComputeFWHM";
            this.btnComputeFWHM.UseVisualStyleBackColor = true;
            this.btnComputeFWHM.Click += new System.EventHandler(this.btnComputeFWHM_Click);
            // 
            // groupXY
            // 
            resources.ApplyResources(this.groupXY, "groupXY");
            this.groupXY.Controls.Add(this.lblIntensite2);
            this.groupXY.Controls.Add(this.lblPos2X);
            this.groupXY.Controls.Add(this.lblPos2Y);
            this.groupXY.Name = "groupXY";
            this.groupXY.TabStop = false;
            // 
            // lblIntensite2
            // 
            resources.ApplyResources(this.lblIntensite2, "lblIntensite2");
            this.lblIntensite2.Name = "lblIntensite2";
            // 
            // lblPos2X
            // 
            resources.ApplyResources(this.lblPos2X, "lblPos2X");
            this.lblPos2X.Name = "lblPos2X";
            // 
            // lblPos2Y
            // 
            resources.ApplyResources(this.lblPos2Y, "lblPos2Y");
            this.lblPos2Y.Name = "lblPos2Y";
            // 
            // btnComputeSlant
            // 
            resources.ApplyResources(this.btnComputeSlant, "btnComputeSlant");
            this.btnComputeSlant.Name = "btnComputeSlant";
            this.btnComputeSlant.UseVisualStyleBackColor = true;
            this.btnComputeSlant.Click += new System.EventHandler(this.btnComputeSlant_Click);
            // 
            // btnComputeTilt
            // 
            resources.ApplyResources(this.btnComputeTilt, "btnComputeTilt");
            this.btnComputeTilt.Name = "btnComputeTilt";
            this.btnComputeTilt.UseVisualStyleBackColor = true;
            this.btnComputeTilt.Click += new System.EventHandler(this.btnComputeTilt_Click);
            // 
            // btn_header_2D
            // 
            resources.ApplyResources(this.btn_header_2D, "btn_header_2D");
            this.btn_header_2D.Name = "btn_header_2D";
            this.btn_header_2D.UseVisualStyleBackColor = true;
            this.btn_header_2D.Click += new System.EventHandler(this.btn_header_2D_Click);
            // 
            // checkReticule
            // 
            resources.ApplyResources(this.checkReticule, "checkReticule");
            this.checkReticule.Name = "checkReticule";
            this.checkReticule.UseVisualStyleBackColor = true;
            this.checkReticule.CheckedChanged += new System.EventHandler(this.checkReticule_CheckedChanged);
            // 
            // lbl_Domaine
            // 
            resources.ApplyResources(this.lbl_Domaine, "lbl_Domaine");
            this.lbl_Domaine.Name = "lbl_Domaine";
            // 
            // btnComputePSF
            // 
            resources.ApplyResources(this.btnComputePSF, "btnComputePSF");
            this.btnComputePSF.Name = "btnComputePSF";
            this.btnComputePSF.UseVisualStyleBackColor = true;
            this.btnComputePSF.Click += new System.EventHandler(this.btnComputePSF_Click);
            // 
            // btnComputeStat
            // 
            resources.ApplyResources(this.btnComputeStat, "btnComputeStat");
            this.btnComputeStat.Name = "btnComputeStat";
            this.btnComputeStat.UseVisualStyleBackColor = true;
            this.btnComputeStat.Click += new System.EventHandler(this.btnComputeStat_Click);
            // 
            // btnSuivant
            // 
            resources.ApplyResources(this.btnSuivant, "btnSuivant");
            this.btnSuivant.Name = "btnSuivant";
            this.btnSuivant.UseVisualStyleBackColor = true;
            this.btnSuivant.Click += new System.EventHandler(this.btnSuivant_Click);
            // 
            // btnPrecedent
            // 
            resources.ApplyResources(this.btnPrecedent, "btnPrecedent");
            this.btnPrecedent.Name = "btnPrecedent";
            this.btnPrecedent.UseVisualStyleBackColor = true;
            this.btnPrecedent.Click += new System.EventHandler(this.btnPrecedent_Click);
            // 
            // txtLoadName
            // 
            resources.ApplyResources(this.txtLoadName, "txtLoadName");
            this.txtLoadName.BackColor = System.Drawing.Color.Azure;
            this.txtLoadName.Name = "txtLoadName";
            this.txtLoadName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLoadName_KeyPress);
            // 
            // trackBarSb
            // 
            resources.ApplyResources(this.trackBarSb, "trackBarSb");
            this.trackBarSb.Maximum = 1000;
            this.trackBarSb.Name = "trackBarSb";
            this.trackBarSb.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarSb_MouseUp);
            // 
            // trackBarSh
            // 
            resources.ApplyResources(this.trackBarSh, "trackBarSh");
            this.trackBarSh.Maximum = 1000;
            this.trackBarSh.Name = "trackBarSh";
            this.trackBarSh.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarSh_MouseUp);
            // 
            // btnLoad2
            // 
            resources.ApplyResources(this.btnLoad2, "btnLoad2");
            this.btnLoad2.Name = "btnLoad2";
            this.btnLoad2.UseVisualStyleBackColor = true;
            this.btnLoad2.Click += new System.EventHandler(this.btnLoad2_Click);
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // vScrollBar
            // 
            resources.ApplyResources(this.vScrollBar, "vScrollBar");
            this.vScrollBar.LargeChange = 1;
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            // 
            // hScrollBar
            // 
            resources.ApplyResources(this.hScrollBar, "hScrollBar");
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            // 
            // picDisplay
            // 
            resources.ApplyResources(this.picDisplay, "picDisplay");
            this.picDisplay.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.picDisplay.Name = "picDisplay";
            this.picDisplay.TabStop = false;
            this.picDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.picDisplay_Paint);
            this.picDisplay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picDisplay_MouseDoubleClick);
            this.picDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDisplay_MouseDown);
            this.picDisplay.MouseEnter += new System.EventHandler(this.picDisplay_MouseEnter);
            this.picDisplay.MouseLeave += new System.EventHandler(this.picDisplay_MouseLeave);
            this.picDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picDisplay_MouseMove);
            this.picDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picDisplay_MouseUp);
            // 
            // Master
            // 
            resources.ApplyResources(this.Master, "Master");
            this.Master.BackColor = System.Drawing.Color.Transparent;
            this.Master.Controls.Add(this.groupBox28);
            this.Master.Controls.Add(this.groupBox19);
            this.Master.Controls.Add(this.txtOutInfo1);
            this.Master.Controls.Add(this.groupBox23);
            this.Master.Controls.Add(this.groupBox4);
            this.Master.Controls.Add(this.groupBox3);
            this.Master.Controls.Add(this.groupBox2);
            this.Master.Controls.Add(this.groupBox1);
            this.Master.Name = "Master";
            this.Master.UseVisualStyleBackColor = true;
            // 
            // groupBox28
            // 
            resources.ApplyResources(this.groupBox28, "groupBox28");
            this.groupBox28.Controls.Add(this.btnNombreMoyenne);
            this.groupBox28.Controls.Add(this.btnGoMoyenne);
            this.groupBox28.Controls.Add(this.txtOutMoyenne);
            this.groupBox28.Controls.Add(this.txtNbMoyenne);
            this.groupBox28.Controls.Add(this.txtGenMoyenne);
            this.groupBox28.Controls.Add(this.label137);
            this.groupBox28.Controls.Add(this.label138);
            this.groupBox28.Controls.Add(this.label139);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.TabStop = false;
            // 
            // btnNombreMoyenne
            // 
            resources.ApplyResources(this.btnNombreMoyenne, "btnNombreMoyenne");
            this.btnNombreMoyenne.Name = "btnNombreMoyenne";
            this.btnNombreMoyenne.UseVisualStyleBackColor = true;
            this.btnNombreMoyenne.Click += new System.EventHandler(this.btnNombreMoyenne_Click);
            // 
            // btnGoMoyenne
            // 
            resources.ApplyResources(this.btnGoMoyenne, "btnGoMoyenne");
            this.btnGoMoyenne.Name = "btnGoMoyenne";
            this.btnGoMoyenne.UseVisualStyleBackColor = true;
            this.btnGoMoyenne.Click += new System.EventHandler(this.btnGoMoyenne_Click);
            // 
            // txtOutMoyenne
            // 
            resources.ApplyResources(this.txtOutMoyenne, "txtOutMoyenne");
            this.txtOutMoyenne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutMoyenne.Name = "txtOutMoyenne";
            // 
            // txtNbMoyenne
            // 
            resources.ApplyResources(this.txtNbMoyenne, "txtNbMoyenne");
            this.txtNbMoyenne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNbMoyenne.Name = "txtNbMoyenne";
            // 
            // txtGenMoyenne
            // 
            resources.ApplyResources(this.txtGenMoyenne, "txtGenMoyenne");
            this.txtGenMoyenne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtGenMoyenne.Name = "txtGenMoyenne";
            // 
            // label137
            // 
            resources.ApplyResources(this.label137, "label137");
            this.label137.Name = "label137";
            // 
            // label138
            // 
            resources.ApplyResources(this.label138, "label138");
            this.label138.Name = "label138";
            // 
            // label139
            // 
            resources.ApplyResources(this.label139, "label139");
            this.label139.Name = "label139";
            // 
            // groupBox19
            // 
            resources.ApplyResources(this.groupBox19, "groupBox19");
            this.groupBox19.Controls.Add(this.btnNombrePRNU);
            this.groupBox19.Controls.Add(this.txtOffsetFlat2);
            this.groupBox19.Controls.Add(this.label94);
            this.groupBox19.Controls.Add(this.txtDarkFlat2);
            this.groupBox19.Controls.Add(this.label95);
            this.groupBox19.Controls.Add(this.btnGoFlat2);
            this.groupBox19.Controls.Add(this.txtOutFlat2);
            this.groupBox19.Controls.Add(this.txtNbFlat2);
            this.groupBox19.Controls.Add(this.txtGenFlat2);
            this.groupBox19.Controls.Add(this.label96);
            this.groupBox19.Controls.Add(this.label97);
            this.groupBox19.Controls.Add(this.label98);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.TabStop = false;
            // 
            // btnNombrePRNU
            // 
            resources.ApplyResources(this.btnNombrePRNU, "btnNombrePRNU");
            this.btnNombrePRNU.Name = "btnNombrePRNU";
            this.btnNombrePRNU.UseVisualStyleBackColor = true;
            this.btnNombrePRNU.Click += new System.EventHandler(this.btnNombrePRNU_Click);
            // 
            // txtOffsetFlat2
            // 
            resources.ApplyResources(this.txtOffsetFlat2, "txtOffsetFlat2");
            this.txtOffsetFlat2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtOffsetFlat2.Name = "txtOffsetFlat2";
            // 
            // label94
            // 
            resources.ApplyResources(this.label94, "label94");
            this.label94.Name = "label94";
            // 
            // txtDarkFlat2
            // 
            resources.ApplyResources(this.txtDarkFlat2, "txtDarkFlat2");
            this.txtDarkFlat2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtDarkFlat2.Name = "txtDarkFlat2";
            // 
            // label95
            // 
            resources.ApplyResources(this.label95, "label95");
            this.label95.Name = "label95";
            // 
            // btnGoFlat2
            // 
            resources.ApplyResources(this.btnGoFlat2, "btnGoFlat2");
            this.btnGoFlat2.Name = "btnGoFlat2";
            this.btnGoFlat2.UseVisualStyleBackColor = true;
            this.btnGoFlat2.Click += new System.EventHandler(this.btnGoFlat2_Click_1);
            // 
            // txtOutFlat2
            // 
            resources.ApplyResources(this.txtOutFlat2, "txtOutFlat2");
            this.txtOutFlat2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutFlat2.Name = "txtOutFlat2";
            // 
            // txtNbFlat2
            // 
            resources.ApplyResources(this.txtNbFlat2, "txtNbFlat2");
            this.txtNbFlat2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNbFlat2.Name = "txtNbFlat2";
            // 
            // txtGenFlat2
            // 
            resources.ApplyResources(this.txtGenFlat2, "txtGenFlat2");
            this.txtGenFlat2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtGenFlat2.Name = "txtGenFlat2";
            // 
            // label96
            // 
            resources.ApplyResources(this.label96, "label96");
            this.label96.Name = "label96";
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.Name = "label97";
            // 
            // label98
            // 
            resources.ApplyResources(this.label98, "label98");
            this.label98.Name = "label98";
            // 
            // txtOutInfo1
            // 
            resources.ApplyResources(this.txtOutInfo1, "txtOutInfo1");
            this.txtOutInfo1.BackColor = System.Drawing.Color.White;
            this.txtOutInfo1.Name = "txtOutInfo1";
            this.txtOutInfo1.ReadOnly = true;
            // 
            // groupBox23
            // 
            resources.ApplyResources(this.groupBox23, "groupBox23");
            this.groupBox23.Controls.Add(this.txtConstanteName);
            this.groupBox23.Controls.Add(this.label110);
            this.groupBox23.Controls.Add(this.btnGoConstante);
            this.groupBox23.Controls.Add(this.txtConstanteValue);
            this.groupBox23.Controls.Add(this.label109);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.TabStop = false;
            // 
            // txtConstanteName
            // 
            resources.ApplyResources(this.txtConstanteName, "txtConstanteName");
            this.txtConstanteName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtConstanteName.Name = "txtConstanteName";
            // 
            // label110
            // 
            resources.ApplyResources(this.label110, "label110");
            this.label110.Name = "label110";
            // 
            // btnGoConstante
            // 
            resources.ApplyResources(this.btnGoConstante, "btnGoConstante");
            this.btnGoConstante.Name = "btnGoConstante";
            this.btnGoConstante.UseVisualStyleBackColor = true;
            this.btnGoConstante.Click += new System.EventHandler(this.btnGoConstante_Click);
            // 
            // txtConstanteValue
            // 
            resources.ApplyResources(this.txtConstanteValue, "txtConstanteValue");
            this.txtConstanteValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtConstanteValue.Name = "txtConstanteValue";
            // 
            // label109
            // 
            resources.ApplyResources(this.label109, "label109");
            this.label109.Name = "label109";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.btnGoCosme);
            this.groupBox4.Controls.Add(this.txtOutCosme);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.txtCosmeSeuil);
            this.groupBox4.Controls.Add(this.txtCosmeDark);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnGoCosme
            // 
            resources.ApplyResources(this.btnGoCosme, "btnGoCosme");
            this.btnGoCosme.Name = "btnGoCosme";
            this.btnGoCosme.UseVisualStyleBackColor = true;
            this.btnGoCosme.Click += new System.EventHandler(this.btnGoCosme_Click_1);
            // 
            // txtOutCosme
            // 
            resources.ApplyResources(this.txtOutCosme, "txtOutCosme");
            this.txtOutCosme.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutCosme.Name = "txtOutCosme";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // txtCosmeSeuil
            // 
            resources.ApplyResources(this.txtCosmeSeuil, "txtCosmeSeuil");
            this.txtCosmeSeuil.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtCosmeSeuil.Name = "txtCosmeSeuil";
            // 
            // txtCosmeDark
            // 
            resources.ApplyResources(this.txtCosmeDark, "txtCosmeDark");
            this.txtCosmeDark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtCosmeDark.Name = "txtCosmeDark";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnNombreFlat);
            this.groupBox3.Controls.Add(this.txtGainColonneYmin);
            this.groupBox3.Controls.Add(this.label284);
            this.groupBox3.Controls.Add(this.txtGainColonneYmax);
            this.groupBox3.Controls.Add(this.label283);
            this.groupBox3.Controls.Add(this.chkGainColonne);
            this.groupBox3.Controls.Add(this.txtOffsetFlat);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.txtDarkFlat);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.btnGoFlat);
            this.groupBox3.Controls.Add(this.txtOutFlat);
            this.groupBox3.Controls.Add(this.txtNbFlat);
            this.groupBox3.Controls.Add(this.txtGenFlat);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnNombreFlat
            // 
            resources.ApplyResources(this.btnNombreFlat, "btnNombreFlat");
            this.btnNombreFlat.Name = "btnNombreFlat";
            this.btnNombreFlat.UseVisualStyleBackColor = true;
            this.btnNombreFlat.Click += new System.EventHandler(this.btnNombreFlat_Click);
            // 
            // txtGainColonneYmin
            // 
            resources.ApplyResources(this.txtGainColonneYmin, "txtGainColonneYmin");
            this.txtGainColonneYmin.Name = "txtGainColonneYmin";
            // 
            // label284
            // 
            resources.ApplyResources(this.label284, "label284");
            this.label284.Name = "label284";
            // 
            // txtGainColonneYmax
            // 
            resources.ApplyResources(this.txtGainColonneYmax, "txtGainColonneYmax");
            this.txtGainColonneYmax.Name = "txtGainColonneYmax";
            // 
            // label283
            // 
            resources.ApplyResources(this.label283, "label283");
            this.label283.Name = "label283";
            // 
            // chkGainColonne
            // 
            resources.ApplyResources(this.chkGainColonne, "chkGainColonne");
            this.chkGainColonne.Name = "chkGainColonne";
            this.chkGainColonne.UseVisualStyleBackColor = true;
            this.chkGainColonne.CheckedChanged += new System.EventHandler(this.chkGainColonne_CheckedChanged);
            // 
            // txtOffsetFlat
            // 
            resources.ApplyResources(this.txtOffsetFlat, "txtOffsetFlat");
            this.txtOffsetFlat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtOffsetFlat.Name = "txtOffsetFlat";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtDarkFlat
            // 
            resources.ApplyResources(this.txtDarkFlat, "txtDarkFlat");
            this.txtDarkFlat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtDarkFlat.Name = "txtDarkFlat";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // btnGoFlat
            // 
            resources.ApplyResources(this.btnGoFlat, "btnGoFlat");
            this.btnGoFlat.Name = "btnGoFlat";
            this.btnGoFlat.UseVisualStyleBackColor = true;
            this.btnGoFlat.Click += new System.EventHandler(this.btnGoFlat_Click_1);
            // 
            // txtOutFlat
            // 
            resources.ApplyResources(this.txtOutFlat, "txtOutFlat");
            this.txtOutFlat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutFlat.Name = "txtOutFlat";
            // 
            // txtNbFlat
            // 
            resources.ApplyResources(this.txtNbFlat, "txtNbFlat");
            this.txtNbFlat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNbFlat.Name = "txtNbFlat";
            // 
            // txtGenFlat
            // 
            resources.ApplyResources(this.txtGenFlat, "txtGenFlat");
            this.txtGenFlat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtGenFlat.Name = "txtGenFlat";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.btnNombreDark);
            this.groupBox2.Controls.Add(this.txtCoefDark);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtOffsetDark);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.btnGoDark);
            this.groupBox2.Controls.Add(this.txtOutDark);
            this.groupBox2.Controls.Add(this.txtNbDark);
            this.groupBox2.Controls.Add(this.txtGenDark);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnNombreDark
            // 
            resources.ApplyResources(this.btnNombreDark, "btnNombreDark");
            this.btnNombreDark.Name = "btnNombreDark";
            this.btnNombreDark.UseVisualStyleBackColor = true;
            this.btnNombreDark.Click += new System.EventHandler(this.btnNombreDark_Click);
            // 
            // txtCoefDark
            // 
            resources.ApplyResources(this.txtCoefDark, "txtCoefDark");
            this.txtCoefDark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtCoefDark.Name = "txtCoefDark";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtOffsetDark
            // 
            resources.ApplyResources(this.txtOffsetDark, "txtOffsetDark");
            this.txtOffsetDark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtOffsetDark.Name = "txtOffsetDark";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btnGoDark
            // 
            resources.ApplyResources(this.btnGoDark, "btnGoDark");
            this.btnGoDark.Name = "btnGoDark";
            this.btnGoDark.UseVisualStyleBackColor = true;
            this.btnGoDark.Click += new System.EventHandler(this.btnGoDark_Click_1);
            // 
            // txtOutDark
            // 
            resources.ApplyResources(this.txtOutDark, "txtOutDark");
            this.txtOutDark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutDark.Name = "txtOutDark";
            // 
            // txtNbDark
            // 
            resources.ApplyResources(this.txtNbDark, "txtNbDark");
            this.txtNbDark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNbDark.Name = "txtNbDark";
            // 
            // txtGenDark
            // 
            resources.ApplyResources(this.txtGenDark, "txtGenDark");
            this.txtGenDark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtGenDark.Name = "txtGenDark";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btbNombreOffset);
            this.groupBox1.Controls.Add(this.btnGoOffset);
            this.groupBox1.Controls.Add(this.txtOutOffset);
            this.groupBox1.Controls.Add(this.txtNbOffset);
            this.groupBox1.Controls.Add(this.txtGenOffset);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btbNombreOffset
            // 
            resources.ApplyResources(this.btbNombreOffset, "btbNombreOffset");
            this.btbNombreOffset.Name = "btbNombreOffset";
            this.btbNombreOffset.UseVisualStyleBackColor = true;
            this.btbNombreOffset.Click += new System.EventHandler(this.btbNombreOffset_Click);
            // 
            // btnGoOffset
            // 
            resources.ApplyResources(this.btnGoOffset, "btnGoOffset");
            this.btnGoOffset.Name = "btnGoOffset";
            this.btnGoOffset.UseVisualStyleBackColor = true;
            this.btnGoOffset.Click += new System.EventHandler(this.btnGoOffset_Click_1);
            // 
            // txtOutOffset
            // 
            resources.ApplyResources(this.txtOutOffset, "txtOutOffset");
            this.txtOutOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.txtOutOffset.Name = "txtOutOffset";
            // 
            // txtNbOffset
            // 
            resources.ApplyResources(this.txtNbOffset, "txtNbOffset");
            this.txtNbOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNbOffset.Name = "txtNbOffset";
            // 
            // txtGenOffset
            // 
            resources.ApplyResources(this.txtGenOffset, "txtGenOffset");
            this.txtGenOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtGenOffset.Name = "txtGenOffset";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // Instrument
            // 
            resources.ApplyResources(this.Instrument, "Instrument");
            this.Instrument.Controls.Add(this.tabControl3);
            this.Instrument.Name = "Instrument";
            this.Instrument.UseVisualStyleBackColor = true;
            // 
            // tabControl3
            // 
            resources.ApplyResources(this.tabControl3, "tabControl3");
            this.tabControl3.Controls.Add(this.tabPage3);
            this.tabControl3.Controls.Add(this.tabVHIRES);
            this.tabControl3.Controls.Add(this.tabPage4);
            this.tabControl3.Controls.Add(this.tabQuick);
            this.tabControl3.Controls.Add(this.tabPage1);
            this.tabControl3.Controls.Add(this.tabISRF);
            this.tabControl3.Controls.Add(this.tabCMOS);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.groupBox76);
            this.tabPage3.Controls.Add(this.groupBox78);
            this.tabPage3.Controls.Add(this.groupBox82);
            this.tabPage3.Controls.Add(this.txtOutInfo17);
            this.tabPage3.Controls.Add(this.btnSetupESHEL);
            this.tabPage3.Controls.Add(this.btnEshelStop);
            this.tabPage3.Controls.Add(this.btnEshelGo);
            this.tabPage3.Controls.Add(this.groupBox80);
            this.tabPage3.Controls.Add(this.groupBox83);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox76
            // 
            resources.ApplyResources(this.groupBox76, "groupBox76");
            this.groupBox76.Controls.Add(this.btnEshelBatchStop);
            this.groupBox76.Controls.Add(this.btnEshelBatchGo);
            this.groupBox76.Controls.Add(this.label370);
            this.groupBox76.Controls.Add(this.txtEshelBatchNom);
            this.groupBox76.Controls.Add(this.label362);
            this.groupBox76.Name = "groupBox76";
            this.groupBox76.TabStop = false;
            // 
            // btnEshelBatchStop
            // 
            resources.ApplyResources(this.btnEshelBatchStop, "btnEshelBatchStop");
            this.btnEshelBatchStop.Name = "btnEshelBatchStop";
            this.btnEshelBatchStop.UseVisualStyleBackColor = true;
            this.btnEshelBatchStop.Click += new System.EventHandler(this.btnEshelBatchStop_Click);
            // 
            // btnEshelBatchGo
            // 
            resources.ApplyResources(this.btnEshelBatchGo, "btnEshelBatchGo");
            this.btnEshelBatchGo.Name = "btnEshelBatchGo";
            this.btnEshelBatchGo.UseVisualStyleBackColor = true;
            this.btnEshelBatchGo.Click += new System.EventHandler(this.btnEshelBatchGo_Click);
            // 
            // label370
            // 
            resources.ApplyResources(this.label370, "label370");
            this.label370.Name = "label370";
            this.label370.Click += new System.EventHandler(this.label370_Click);
            // 
            // txtEshelBatchNom
            // 
            resources.ApplyResources(this.txtEshelBatchNom, "txtEshelBatchNom");
            this.txtEshelBatchNom.BackColor = System.Drawing.Color.Orange;
            this.txtEshelBatchNom.Name = "txtEshelBatchNom";
            this.txtEshelBatchNom.TextChanged += new System.EventHandler(this.txtEshelBatchNom_TextChanged);
            // 
            // label362
            // 
            resources.ApplyResources(this.label362, "label362");
            this.label362.Name = "label362";
            this.label362.Click += new System.EventHandler(this.label362_Click);
            // 
            // groupBox78
            // 
            resources.ApplyResources(this.groupBox78, "groupBox78");
            this.groupBox78.Controls.Add(this.chkEshelLED);
            this.groupBox78.Controls.Add(this.numEshelNbThar);
            this.groupBox78.Controls.Add(this.label363);
            this.groupBox78.Controls.Add(this.numEshelNbLed);
            this.groupBox78.Controls.Add(this.lblLED);
            this.groupBox78.Controls.Add(this.numEshelNbTung);
            this.groupBox78.Controls.Add(this.label360);
            this.groupBox78.Controls.Add(this.btnEshelGenAuto);
            this.groupBox78.Controls.Add(this.label359);
            this.groupBox78.Controls.Add(this.txtEshelGenAuto);
            this.groupBox78.Name = "groupBox78";
            this.groupBox78.TabStop = false;
            this.groupBox78.Enter += new System.EventHandler(this.groupBox78_Enter);
            // 
            // chkEshelLED
            // 
            resources.ApplyResources(this.chkEshelLED, "chkEshelLED");
            this.chkEshelLED.Name = "chkEshelLED";
            this.chkEshelLED.UseVisualStyleBackColor = true;
            this.chkEshelLED.CheckedChanged += new System.EventHandler(this.chkEshelLED_CheckedChanged);
            // 
            // numEshelNbThar
            // 
            resources.ApplyResources(this.numEshelNbThar, "numEshelNbThar");
            this.numEshelNbThar.Name = "numEshelNbThar";
            this.numEshelNbThar.ReadOnly = true;
            // 
            // label363
            // 
            resources.ApplyResources(this.label363, "label363");
            this.label363.Name = "label363";
            // 
            // numEshelNbLed
            // 
            resources.ApplyResources(this.numEshelNbLed, "numEshelNbLed");
            this.numEshelNbLed.Name = "numEshelNbLed";
            this.numEshelNbLed.ReadOnly = true;
            // 
            // lblLED
            // 
            resources.ApplyResources(this.lblLED, "lblLED");
            this.lblLED.Name = "lblLED";
            // 
            // numEshelNbTung
            // 
            resources.ApplyResources(this.numEshelNbTung, "numEshelNbTung");
            this.numEshelNbTung.Name = "numEshelNbTung";
            this.numEshelNbTung.ReadOnly = true;
            // 
            // label360
            // 
            resources.ApplyResources(this.label360, "label360");
            this.label360.Name = "label360";
            // 
            // btnEshelGenAuto
            // 
            resources.ApplyResources(this.btnEshelGenAuto, "btnEshelGenAuto");
            this.btnEshelGenAuto.Name = "btnEshelGenAuto";
            this.btnEshelGenAuto.UseVisualStyleBackColor = true;
            this.btnEshelGenAuto.Click += new System.EventHandler(this.btnEshelGenAuto_Click);
            // 
            // label359
            // 
            resources.ApplyResources(this.label359, "label359");
            this.label359.Name = "label359";
            // 
            // txtEshelGenAuto
            // 
            resources.ApplyResources(this.txtEshelGenAuto, "txtEshelGenAuto");
            this.txtEshelGenAuto.BackColor = System.Drawing.Color.LightBlue;
            this.txtEshelGenAuto.Name = "txtEshelGenAuto";
            // 
            // groupBox82
            // 
            resources.ApplyResources(this.groupBox82, "groupBox82");
            this.groupBox82.Controls.Add(this.chkEshelSmoothBlaze);
            this.groupBox82.Controls.Add(this.label566);
            this.groupBox82.Controls.Add(this.txtEshelTemperature);
            this.groupBox82.Controls.Add(this.label565);
            this.groupBox82.Controls.Add(this.chkEshelOrderMerging);
            this.groupBox82.Controls.Add(this.chkEshelMedianFilter);
            this.groupBox82.Controls.Add(this.label464);
            this.groupBox82.Controls.Add(this.chkEshelOptBin);
            this.groupBox82.Controls.Add(this.label465);
            this.groupBox82.Controls.Add(this.txtEshelShift);
            this.groupBox82.Controls.Add(this.chkEshelSigmaClipping);
            this.groupBox82.Controls.Add(this.chkRVAutoeShel);
            this.groupBox82.Controls.Add(this.chkAtmoAuto);
            this.groupBox82.Controls.Add(this.txtEshelAOD);
            this.groupBox82.Controls.Add(this.label373);
            this.groupBox82.Controls.Add(this.txtEshelAtmosphere);
            this.groupBox82.Controls.Add(this.label372);
            this.groupBox82.Controls.Add(this.chkEshelPerOrder);
            this.groupBox82.Controls.Add(this.txtEshelTHAR);
            this.groupBox82.Controls.Add(this.txtEshelLED);
            this.groupBox82.Controls.Add(this.label349);
            this.groupBox82.Controls.Add(this.txtEshelPRNU);
            this.groupBox82.Controls.Add(this.label347);
            this.groupBox82.Controls.Add(this.label350);
            this.groupBox82.Controls.Add(this.txtEshelTUNG);
            this.groupBox82.Controls.Add(this.label348);
            this.groupBox82.Controls.Add(this.chkEshelCosmique);
            this.groupBox82.Controls.Add(this.txtEshelCosme);
            this.groupBox82.Controls.Add(this.label339);
            this.groupBox82.Controls.Add(this.txtEshelDark);
            this.groupBox82.Controls.Add(this.label351);
            this.groupBox82.Controls.Add(this.txtEshelReponse);
            this.groupBox82.Controls.Add(this.txtEshelOffset);
            this.groupBox82.Controls.Add(this.label345);
            this.groupBox82.Controls.Add(this.Label0);
            this.groupBox82.Name = "groupBox82";
            this.groupBox82.TabStop = false;
            // 
            // chkEshelSmoothBlaze
            // 
            resources.ApplyResources(this.chkEshelSmoothBlaze, "chkEshelSmoothBlaze");
            this.chkEshelSmoothBlaze.Name = "chkEshelSmoothBlaze";
            this.chkEshelSmoothBlaze.UseVisualStyleBackColor = true;
            // 
            // label566
            // 
            resources.ApplyResources(this.label566, "label566");
            this.label566.Name = "label566";
            // 
            // txtEshelTemperature
            // 
            resources.ApplyResources(this.txtEshelTemperature, "txtEshelTemperature");
            this.txtEshelTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEshelTemperature.Name = "txtEshelTemperature";
            // 
            // label565
            // 
            resources.ApplyResources(this.label565, "label565");
            this.label565.Name = "label565";
            // 
            // chkEshelOrderMerging
            // 
            resources.ApplyResources(this.chkEshelOrderMerging, "chkEshelOrderMerging");
            this.chkEshelOrderMerging.Name = "chkEshelOrderMerging";
            this.chkEshelOrderMerging.UseVisualStyleBackColor = true;
            // 
            // chkEshelMedianFilter
            // 
            resources.ApplyResources(this.chkEshelMedianFilter, "chkEshelMedianFilter");
            this.chkEshelMedianFilter.Name = "chkEshelMedianFilter";
            this.chkEshelMedianFilter.UseVisualStyleBackColor = true;
            // 
            // label464
            // 
            resources.ApplyResources(this.label464, "label464");
            this.label464.Name = "label464";
            this.label464.Click += new System.EventHandler(this.label464_Click);
            // 
            // chkEshelOptBin
            // 
            resources.ApplyResources(this.chkEshelOptBin, "chkEshelOptBin");
            this.chkEshelOptBin.Name = "chkEshelOptBin";
            this.chkEshelOptBin.UseVisualStyleBackColor = true;
            // 
            // label465
            // 
            resources.ApplyResources(this.label465, "label465");
            this.label465.Name = "label465";
            this.label465.Click += new System.EventHandler(this.label465_Click);
            // 
            // txtEshelShift
            // 
            resources.ApplyResources(this.txtEshelShift, "txtEshelShift");
            this.txtEshelShift.BackColor = System.Drawing.Color.Thistle;
            this.txtEshelShift.Name = "txtEshelShift";
            // 
            // chkEshelSigmaClipping
            // 
            resources.ApplyResources(this.chkEshelSigmaClipping, "chkEshelSigmaClipping");
            this.chkEshelSigmaClipping.Name = "chkEshelSigmaClipping";
            this.chkEshelSigmaClipping.UseVisualStyleBackColor = true;
            // 
            // chkRVAutoeShel
            // 
            resources.ApplyResources(this.chkRVAutoeShel, "chkRVAutoeShel");
            this.chkRVAutoeShel.Name = "chkRVAutoeShel";
            this.chkRVAutoeShel.UseVisualStyleBackColor = true;
            // 
            // chkAtmoAuto
            // 
            resources.ApplyResources(this.chkAtmoAuto, "chkAtmoAuto");
            this.chkAtmoAuto.Name = "chkAtmoAuto";
            this.chkAtmoAuto.UseVisualStyleBackColor = true;
            this.chkAtmoAuto.CheckedChanged += new System.EventHandler(this.chkAtmoAuto_CheckedChanged);
            // 
            // txtEshelAOD
            // 
            resources.ApplyResources(this.txtEshelAOD, "txtEshelAOD");
            this.txtEshelAOD.BackColor = System.Drawing.Color.Aquamarine;
            this.txtEshelAOD.Name = "txtEshelAOD";
            // 
            // label373
            // 
            resources.ApplyResources(this.label373, "label373");
            this.label373.Name = "label373";
            // 
            // txtEshelAtmosphere
            // 
            resources.ApplyResources(this.txtEshelAtmosphere, "txtEshelAtmosphere");
            this.txtEshelAtmosphere.BackColor = System.Drawing.Color.Aquamarine;
            this.txtEshelAtmosphere.Name = "txtEshelAtmosphere";
            // 
            // label372
            // 
            resources.ApplyResources(this.label372, "label372");
            this.label372.Name = "label372";
            // 
            // chkEshelPerOrder
            // 
            resources.ApplyResources(this.chkEshelPerOrder, "chkEshelPerOrder");
            this.chkEshelPerOrder.Name = "chkEshelPerOrder";
            this.chkEshelPerOrder.UseVisualStyleBackColor = true;
            // 
            // txtEshelTHAR
            // 
            resources.ApplyResources(this.txtEshelTHAR, "txtEshelTHAR");
            this.txtEshelTHAR.BackColor = System.Drawing.Color.LightCyan;
            this.txtEshelTHAR.Name = "txtEshelTHAR";
            // 
            // txtEshelLED
            // 
            resources.ApplyResources(this.txtEshelLED, "txtEshelLED");
            this.txtEshelLED.BackColor = System.Drawing.Color.LightCyan;
            this.txtEshelLED.Name = "txtEshelLED";
            // 
            // label349
            // 
            resources.ApplyResources(this.label349, "label349");
            this.label349.Name = "label349";
            // 
            // txtEshelPRNU
            // 
            resources.ApplyResources(this.txtEshelPRNU, "txtEshelPRNU");
            this.txtEshelPRNU.BackColor = System.Drawing.Color.AntiqueWhite;
            this.txtEshelPRNU.Name = "txtEshelPRNU";
            // 
            // label347
            // 
            resources.ApplyResources(this.label347, "label347");
            this.label347.Name = "label347";
        }
    }
}
