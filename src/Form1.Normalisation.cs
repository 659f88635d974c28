/*
 * Loads a one-dimensional spectrum, either FITS or a two-column DAT text file, into the form's
 * shared profile arrays, and runs the continuum-normalisation dialog over those arrays. Header
 * fields are copied both ways between header_courant and frm_header, and between header_2D_courant
 * and frm_header_2D. ChargeAfficheSpectre resets the header, reads the file, copies X and Y into
 * profil_courant and two backups, sets the plot scale and enables the profile buttons. The dialog
 * is then opened and closed by btn_Normalisation_Click, OK_Normalise and Annuler_Normalise; the
 * fitting and undo/redo methods edit column 1 of profil_courant and repaint picPlot3 through
 * m_nb_graph_to_plot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalsavan
{
    public partial class Form1
    {

    //  Recupere le header d'un fits  depuis la boite de dialogue HEADER
    private void Get_Header_Dialog()
        {
        // Reads every field back from the dialog into header_courant and mirrors
        // Set_Header_Dialog, so a field added to one needs adding to the other. Several names
        // differ between the two sides: BSS_ESRP maps to bss_resolution, BSS_SRPW to
        // bss_wave_resolution, BSS_ITRP to bss_typical_resolution, GEO_LONG/LAT/ELEV to
        // longitude/latitude/altitude, and SPE_RPOW to resolution.
        header_courant.bitpix = frm_header.BITPIX;
        header_courant.naxis = frm_header.NAXIS;
        header_courant.naxis1 = frm_header.NAXIS1;
        header_courant.crpix1 = frm_header.CRPIX1;
        header_courant.crval1 = frm_header.CRVAL1;
        header_courant.cdelt1 = frm_header.CDELT1;
        header_courant.cunit1 = frm_header.CUNIT1;
        header_courant.ctype1 = frm_header.CTYPE1;
        header_courant.bunit = frm_header.BUNIT;
        header_courant.btype = frm_header.BTYPE;
        header_courant.o_cal = frm_header.O_CAL;
        header_courant.s_cal = frm_header.S_CAL;
        header_courant.q_cal = frm_header.Q_CAL;
        header_courant.origin = frm_header.ORIGIN;
        header_courant.date_obs = frm_header.DATE_OBS;
        header_courant.exptime = frm_header.EXPTIME;
        header_courant.exptime2 = frm_header.EXPTIME2;
        header_courant.objname = frm_header.OBJNAME;
        header_courant.observer = frm_header.OBSERVER;
        header_courant.version = frm_header.VERSION;
        header_courant.bss_cosm = frm_header.BSS_COSM;
        header_courant.bss_inst = frm_header.BSS_INST;
        header_courant.bss_resolution = frm_header.BSS_ESRP;
        header_courant.bss_wave_resolution = frm_header.BSS_SRPW;
        header_courant.bss_typical_resolution = frm_header.BSS_ITRP;
        header_courant.bss_norm = frm_header.BSS_NORM;
        header_courant.bss_site = frm_header.BSS_SITE;
        header_courant.bss_ord = frm_header.BSS_ORD;
        header_courant.bss_vhel = frm_header.BSS_VHEL;
        header_courant.bss_tell = frm_header.BSS_TELL;
        header_courant.comment1 = frm_header.COMMENT1;
        header_courant.comment2 = frm_header.COMMENT2;
        header_courant.objra = frm_header.OBJRA;
        header_courant.objdec = frm_header.OBJDEC;
        header_courant.objbmag = frm_header.OBJBMAG;
        header_courant.objvmag = frm_header.OBJVMAG;
        header_courant.sptype = frm_header.SPTYPE;
        header_courant.objrv = frm_header.OBJRV;
        header_courant.jd_mid = frm_header.JD_MID;
        header_courant.jd_obs = frm_header.JD_OBS;
        header_courant.jd_hel = frm_header.JD_HEL;
        header_courant.longitude = frm_header.GEO_LONG;
        header_courant.latitude = frm_header.GEO_LAT;
        header_courant.altitude = frm_header.GEO_ELEV;
        header_courant.resolution = frm_header.SPE_RPOW;
       }
//  Recupere le header d'un fits  depuis la boite de dialogue HEADER
 private void Get_Header_2D_Dialog()
         {
         // Reads back only the size, scale, date, exposure, name, observer and comment fields.
         // bin1, bin2, date_end, telescop, swcreate and the site values are pushed by
         // Set_Header_2D_Dialog but are not read here, so header_2D_courant keeps its own values
         // for them.
         header_2D_courant.bitpix=frm_header_2D.BITPIX;
         header_2D_courant.naxis=frm_header_2D.NAXIS;
         header_2D_courant.naxis1=frm_header_2D.NAXIS1;
         header_2D_courant.naxis2=frm_header_2D.NAXIS2;
         header_2D_courant.bscale=frm_header_2D.BSCALE;
         header_2D_courant.bzero=frm_header_2D.BZERO;
         header_2D_courant.date_obs=frm_header_2D.DATE_OBS;
         header_2D_courant.exptime=frm_header_2D.EXPTIME;
         header_2D_courant.objname=frm_header_2D.OBJNAME;
         header_2D_courant.observer=frm_header_2D.OBSERVER;
         header_2D_courant.comment1=frm_header_2D.COMMENT1;
         header_2D_courant.comment2=frm_header_2D.COMMENT2;
         }

// Recupere le header courant dans la boite de dialogue HEADER
private void Set_Header_Dialog()
       {
        // Pushes header_courant into the header dialog. After every successful load the loader
        // calls this, so that opening the dialog shows the header of the file just read.
        frm_header.BITPIX=header_courant.bitpix;
        frm_header.NAXIS=header_courant.naxis;
        frm_header.NAXIS1=header_courant.naxis1;
        frm_header.CRPIX1=header_courant.crpix1;
        frm_header.CRVAL1=header_courant.crval1;
        frm_header.CDELT1=header_courant.cdelt1;
        frm_header.CTYPE1=header_courant.ctype1;
        frm_header.CUNIT1=header_courant.cunit1;
        frm_header.BTYPE=header_courant.btype;
        frm_header.BUNIT=header_courant.bunit;
        frm_header.O_CAL=header_courant.o_cal;
        frm_header.S_CAL=header_courant.s_cal;
        frm_header.Q_CAL=header_courant.q_cal;
        frm_header.ORIGIN=header_courant.origin;
        frm_header.DATE_OBS=header_courant.date_obs;
        frm_header.EXPTIME=header_courant.exptime;
        frm_header.EXPTIME2=header_courant.exptime2;
        frm_header.OBJNAME=header_courant.objname;
        frm_header.OBSERVER=header_courant.observer;
        frm_header.VERSION=header_courant.version;
        frm_header.BSS_COSM=header_courant.bss_cosm;
        frm_header.BSS_INST=header_courant.bss_inst;
        frm_header.BSS_ESRP=header_courant.bss_resolution;
        frm_header.BSS_SRPW=header_courant.bss_wave_resolution;
        frm_header.BSS_ITRP=header_courant.bss_typical_resolution;
        frm_header.BSS_NORM=header_courant.bss_norm;
        frm_header.BSS_SITE=header_courant.bss_site;
        frm_header.BSS_ORD=header_courant.bss_ord;
        frm_header.BSS_VHEL=header_courant.bss_vhel;
        frm_header.BSS_TELL=header_courant.bss_tell;
        frm_header.COMMENT1=header_courant.comment1;
        frm_header.COMMENT2=header_courant.comment2;
        frm_header.OBJRA=header_courant.objra;
        frm_header.OBJDEC=header_courant.objdec;
        frm_header.OBJBMAG=header_courant.objbmag;
        frm_header.OBJVMAG=header_courant.objvmag;
        frm_header.SPTYPE=header_courant.sptype;
        frm_header.OBJRV=header_courant.objrv;
        frm_header.JD_OBS=header_courant.jd_obs;
        frm_header.JD_MID=header_courant.jd_mid;
        frm_header.JD_HEL=header_courant.jd_hel;
        frm_header.GEO_LONG=header_courant.longitude;
        frm_header.GEO_LAT=header_courant.latitude;
        frm_header.GEO_ELEV=header_courant.altitude;
        frm_header.SPE_RPOW=header_courant.resolution;
       }
//  Recupere le header courant dans la boite de dialogue HEADER
private void Set_Header_2D_Dialog()
       {
        // Pushes every field of header_2D_courant into the 2D header dialog, including the
        // binning, end date, telescope, software and site fields.
        frm_header_2D.BITPIX=header_2D_courant.bitpix;
        frm_header_2D.NAXIS=header_2D_courant.naxis;
        frm_header_2D.NAXIS1=header_2D_courant.naxis1;
        frm_header_2D.NAXIS2=header_2D_courant.naxis2;
        frm_header_2D.BSCALE=header_2D_courant.bscale;
        frm_header_2D.BZERO=header_2D_courant.bzero;
        frm_header_2D.BIN1=header_2D_courant.bin1;
        frm_header_2D.BIN2=header_2D_courant.bin2;
        frm_header_2D.DATE_OBS=header_2D_courant.date_obs;
        frm_header_2D.DATE_END=header_2D_courant.date_end;
        frm_header_2D.EXPTIME=header_2D_courant.exptime;
        frm_header_2D.OBJNAME=header_2D_courant.objname;
        frm_header_2D.OBSERVER=header_2D_courant.observer;
        frm_header_2D.TELESCOP=header_2D_courant.telescop;
        frm_header_2D.SWCREATE=header_2D_courant.swcreate;
        frm_header_2D.SITENAME=header_2D_courant.sitename;
        frm_header_2D.SITELONG=header_2D_courant.sitelong;
        frm_header_2D.SITELAT=header_2D_courant.sitelat;
        frm_header_2D.SITELEV=header_2D_courant.siteelev;
        frm_header_2D.COMMENT1=header_2D_courant.comment1;
        frm_header_2D.COMMENT2=header_2D_courant.comment2;
       }

// Nettoie e le header dialog pour un profil DAT et le recupere dans la boite de dialogue
private void Set_Header_Dialog_From_DAT(int nb_point,double crval1,double cdelt1, string nom)
{
        //// Cree les valeurs par defaut du Header
        header_courant.bitpix=-32;
        // A DAT profile carries no header, so header_courant is rebuilt from three numbers only:
        // the sample count, the X value of the first sample and the X step. With crpix1 = 1,
        // crval1 is the X of the first pixel. Every other text field is emptied and every numeric
        // field zeroed. Unlike Clear_Header_Profil, this also empties ctype1 and cunit1 and resets
        // resolution.
        header_courant.naxis=1;
        header_courant.naxis1=nb_point;
        header_courant.naxis2=0;
        header_courant.crval1=crval1;
        header_courant.cdelt1=cdelt1;
        header_courant.crpix1=1;
        header_courant.ctype1="";
        header_courant.cunit1="";
        header_courant.btype="";
        header_courant.bunit="";
        header_courant.o_cal="";
        header_courant.s_cal="";
        header_courant.q_cal=0;
        header_courant.origin="";
        header_courant.date_obs="";
        header_courant.exptime=0.0;
        header_courant.exptime2="";
        header_courant.objname=nom;
        header_courant.observer="";
        header_courant.version="";
        header_courant.bss_cosm="";
        header_courant.bss_inst="";
        header_courant.bss_resolution="";
        header_courant.bss_wave_resolution="";
        header_courant.bss_typical_resolution="";
        header_courant.bss_norm="";
        header_courant.bss_site="";
        header_courant.bss_ord="";
        header_courant.bss_vhel=0.0;
        header_courant.bss_tell="";
        header_courant.comment1="";
        header_courant.comment2="";
        header_courant.objra="";
        header_courant.objdec="";
        header_courant.objbmag=0.0;
        header_courant.objvmag=0.0;
        header_courant.sptype="";
        header_courant.objrv=0.0;
        header_courant.jd_obs=0.0;
        header_courant.jd_mid=0.0;
        header_courant.jd_hel=0.0;
        header_courant.longitude=0.0;
        header_courant.latitude=0.0;
        header_courant.altitude=0.0;
        header_courant.resolution=0;
     // Shows the rebuilt header in the dialog, so that btn_header displays these defaults instead
     // of the previous file's header.
     Set_Header_Dialog();
}
// Nettoie le header  ( profil) associe e un profil ouvert (profil DAT)
private void Clear_Header_Profil()
{
 // Resets header_courant before each load, so that fields the reader does not set are not carried
 // over from the previous file. naxis1 is set to 100 here, and the real count comes from the
 // reader or from Set_Header_Dialog_From_DAT. resolution is not touched by this reset.
 header_courant.bitpix=-32;
        header_courant.naxis=1;
        header_courant.naxis1=100;
        header_courant.naxis2=0;
        header_courant.crval1=0.0;
        header_courant.cdelt1=0.0;
        header_courant.objname="";
        header_courant.date_obs="";
        header_courant.exptime=0.0;
        header_courant.exptime2="";
        header_courant.bss_inst="";
        header_courant.bss_resolution="";
        header_courant.bss_wave_resolution="";
        header_courant.bss_typical_resolution="";
        header_courant.bss_site="";
        header_courant.observer="";
        // These are the only non-empty text defaults, so a FITS file without CTYPE1/CUNIT1
        // keywords keeps this wavelength axis description.
        header_courant.cunit1="Angstrom";
        header_courant.ctype1="Wavelength"; 
        header_courant.bunit="";
        header_courant.btype="";
        header_courant.o_cal="";
        header_courant.s_cal="";
        header_courant.q_cal=0;
        header_courant.origin="";
        header_courant.crpix1=1;
        header_courant.bss_vhel=0.0;
        header_courant.bss_cosm="";
        header_courant.bss_tell="";
        header_courant.bss_norm="";
        header_courant.version="";
        header_courant.bss_ord="";
        header_courant.comment1="";
        header_courant.comment2="";
        header_courant.objra="";
        header_courant.objdec="";
        header_courant.objbmag=0.0;
        header_courant.objvmag=0.0;
        header_courant.sptype="";
        header_courant.objrv=0.0;
        header_courant.jd_mid=0.0;
        header_courant.jd_obs=0.0;
        header_courant.jd_hel=0.0;
        header_courant.longitude=0.0;
        header_courant.latitude=0.0;
        header_courant.altitude=0.0;


}
// Nettoie le header  ( typique  pour une image 2D associe e un profil ouvert (profil DAT)
private void Clear_Header_2D(ref FITS_2D header)
{
 // Works through ref, so the caller's own header variable is reset. The defaults describe a 16-bit
 // 256 x 256 image. bscale 1 and bzero 0 leave stored values unchanged under the FITS rule
 // physical = bzero + bscale * raw. Binning is 1 on both axes.
 header.bitpix=16;
        header.naxis=2;
        header.naxis1=256;
        header.naxis2=256;
        header.bscale=1.0;
        header.bzero=0.0;
        header.bin1=1;
        header.bin2=1;
        header.date_obs="";
        header.date_end="";
        header.exptime=0.0;
        header.objname="";
        header.observer="";
        header.telescop="";
        header.swcreate="";
        header.sitename="";
        header.sitelong="";
        header.sitelat="";
        header.siteelev="";
        header.comment1="";
        header.comment2="";
}

    
    
    //*********************************************
    //*           Charge et affiche un fiichier
    //* flag =0  ouverture Normalisation (profil)
    //* flag =1  ouverture Normalisation (fits bess)
    //* flag =2  ouverture Normalisation (profil dat)
    private bool ChargeAfficheSpectre(int flag, string dialog_name)
        {
        
        // Returns true only after the data has been copied into the profile arrays and the display
        // set up. It returns false for an empty working path or a failed read. flag 0 builds the
        // file name from the form; flags 1 and 2 use dialog_name. The read branch and the copy
        // branch further down must agree on the source: fits_util for FITS and fileIO for DAT. Any
        // other flag value reads nothing and leaves pix_cnt at 0.
        string fichier_spectre;
        string namef,path,nameP;

        // Acquiert le nom du fichier de donnees
        if (flag == 0)
            {
            // The empty check must come before Substring, because on an empty string path.Length -
            // 1 is -1 and Substring would throw.
            path = txtPath.Text.Trim();
            if (path == "")
                {
                MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                return false;
                }
            // Adds a trailing backslash so that plain concatenation gives a valid file path, for
            // example "C:\\data" + "\\" + "vega" + ".dat".
            if (path.Substring(path.Length - 1, 1) != "\\")
                path = path + "\\";
            // The file name is typed without its extension; radio_FITS chooses between Global.FITS
            // and ".dat".
            nameP = txtLoadNameNorm.Text.Trim();
            if (radio_FITS.Checked)
                fichier_spectre = path + nameP + Global.FITS;
            else
                fichier_spectre = path + nameP + ".dat";
            }
        else
                fichier_spectre = dialog_name;
           
        // Charge et affiche le fichier de donnees comme un profil
        int pix_cnt = 0;
        // A fresh GraphicsPath, so nothing from the previously drawn profile stays in gplotNorm.
        gplotNorm = new System.Drawing.Drawing2D.GraphicsPath();
        Visu widget = new Visu();
        FitsUtil fits_util = new FitsUtil();
        FileIO fileIO = new FileIO();
        if (flag == 0)
        {
        if (radio_FITS.Checked)
             {
             Clear_Header_Profil();
             // On a failed read the buttons are enabled anyway and the method returns false before
             // the profile arrays are reassigned. Those arrays therefore still hold the previous
             // spectrum, while header_courant has already been reset.
             if (!fits_util.readFits_Bess(fichier_spectre,ref pix_cnt,ref header_courant))
                {
                // Enable les boutons fonctions profiles
                btnSaveProfil.Enabled = true;
                btn_Decouper.Enabled = true;
                btn_H2O.Enabled = true;
                btn_Dispersion.Enabled = true;
                btn_Reponse.Enabled = true;
                btn_Normalisation.Enabled = true;
                btn_Normalisation2.Enabled = true;
                btn_Filtrage.Enabled = true;
                btn_header.Enabled = true;
                btn_Shift.Enabled = true;
                btn_Math.Enabled = true;
                btn_FWHM.Enabled = true;
                btn_Ratio.Enabled = true;
                BtnCopier.Enabled = true;
                btn_DisplayDataBase.Enabled = true;
                btn_Editer.Enabled = true;
                chkSeuilAuto2.Enabled = true;
                txtSeuilHaut.Enabled = true;
                txtSeuilBas.Enabled = true;
                lblSeuilHaut.Enabled = true;
                lblSeuilBas.Enabled = true;
                return false;
                }
            // Ecrit les parametres caracteristiques de l'objet observe (plot5)
             lblPlot11.Text = fichier_spectre.ToLower();
             // For FITS input the info labels come from the header just read. The exposure is
             // printed with an " s" suffix, for example "300 s".
             lblPlot12.Text = header_courant.objname;
             lblPlot13.Text = header_courant.date_obs;
             lblPlot14.Text = header_courant.exptime.ToString() + " s";
             // Mirrors the freshly read header into the dialog.
             Set_Header_Dialog();      // Recupere le header dans le formulaire modal
             }
        else
            {
              Clear_Header_Profil();   
              // A nonzero return from ChargeSpectre counts as failure. Success leaves the X values
              // in fileIO.spectre[i,0] and the Y values in fileIO.spectre[i,1].
              if (fileIO.ChargeSpectre(fichier_spectre, 2, ref pix_cnt) != 0)
                {
                // Enable les boutons fonctions profiles
                btnSaveProfil.Enabled = true;
                btn_Decouper.Enabled = true;
                btn_H2O.Enabled = true;
                btn_Dispersion.Enabled = true;
                btn_Reponse.Enabled = true;
                btn_Normalisation.Enabled = true;
                btn_Normalisation2.Enabled = true;
                btn_Filtrage.Enabled = true;
                btn_header.Enabled = true;
                btn_Shift.Enabled = true;
                btn_Math.Enabled = true;
                btn_FWHM.Enabled = true;
                btn_Ratio.Enabled = true;
                BtnCopier.Enabled = true;
                btn_DisplayDataBase.Enabled = true;
                btn_Editer.Enabled = true;
                chkSeuilAuto2.Enabled = true;
                txtSeuilHaut.Enabled = true;
                txtSeuilBas.Enabled = true;
                lblSeuilHaut.Enabled = true;
                lblSeuilBas.Enabled = true;
                return false;
                }
         // Ecrit les parametres caracteristiques de l'objet observe (plot5)
         lblPlot11.Text = fichier_spectre.ToLower();
         // DAT files have no object, date or exposure, so these labels are blanked instead of
         // keeping the previous file's values.
         lblPlot12.Text = "";
         lblPlot13.Text = "";
         lblPlot14.Text = "";
         // Cree les valeurs par defaut du Header
         double crval1 = fileIO.spectre[0, 0];
         // The step comes from the first two X values only, so uneven spacing later in the file is
         // not reflected in the header. For example X = 6500.0 then 6500.5 gives crval1 6500.0 and
         // cdelt1 0.5.
         double cdelt1 = fileIO.spectre[1, 0] - fileIO.spectre[0, 0];
         Set_Header_Dialog_From_DAT(pix_cnt, crval1, cdelt1, "");
        }
        }
        else if (flag == 1)   // Fichier fits
             {
              Clear_Header_Profil();
              // Same as the FITS path of flag 0, except that the name comes from the open-file
              // dialog. fichier_spectre equals dialog_name here, so the label shows the same file.
              if (!fits_util.readFits_Bess(dialog_name, ref pix_cnt,ref header_courant))
                {
                // Enable les boutons fonctions profiles
                btnSaveProfil.Enabled = true;
                btn_Decouper.Enabled = true;
                btn_H2O.Enabled = true;
                btn_Dispersion.Enabled = true;
                btn_Reponse.Enabled = true;
                btn_Normalisation.Enabled = true;
                btn_Normalisation2.Enabled = true;
                btn_Filtrage.Enabled = true;
                btn_header.Enabled = true;
                btn_Shift.Enabled = true;
                btn_Math.Enabled = true;
                btn_FWHM.Enabled = true;
                btn_Ratio.Enabled = true;
                BtnCopier.Enabled = true;
                btn_DisplayDataBase.Enabled = true;
                btn_Editer.Enabled = true;
                chkSeuilAuto2.Enabled = true;
                txtSeuilHaut.Enabled = true;
                txtSeuilBas.Enabled = true;
                lblSeuilHaut.Enabled = true;
                lblSeuilBas.Enabled = true;
                return false;
                }
             // Ecrit les parametres caracteristiques de l'objet observe (plot5)
             lblPlot11.Text = fichier_spectre.ToLower();
             lblPlot12.Text = header_courant.objname;
             lblPlot13.Text = header_courant.date_obs;
             lblPlot14.Text = header_courant.exptime.ToString() + " s";
             Set_Header_Dialog();      // Recupere le header dans le formulaire modal
             }
        else if (flag==2)
             {
              Clear_Header_Profil();
              // DAT file chosen through the dialog; the handling matches the DAT path of flag 0.
              if (fileIO.ChargeSpectre(dialog_name,2, ref pix_cnt) != 0)
                {
                // Enable les boutons fonctions profiles
                btnSaveProfil.Enabled = true;
                btn_Decouper.Enabled = true;
                btn_H2O.Enabled = true;
                btn_Dispersion.Enabled = true;
                btn_Reponse.Enabled = true;
                btn_Normalisation.Enabled = true;
                btn_Normalisation2.Enabled = true;
                btn_Filtrage.Enabled = true;
                btn_header.Enabled = true;
                btn_Shift.Enabled = true;
                btn_Math.Enabled = true;
                btn_FWHM.Enabled = true;
                btn_Ratio.Enabled = true;
                BtnCopier.Enabled = true;
                btn_DisplayDataBase.Enabled = true;
                btn_Editer.Enabled = true;
                chkSeuilAuto2.Enabled = true;
                txtSeuilHaut.Enabled = true;
                txtSeuilBas.Enabled = true;
                lblSeuilHaut.Enabled = true;
                lblSeuilBas.Enabled = true;
                return false;
                }
         // Ecrit les parametres caracteristiques de l'objet observe (plot5)
         lblPlot11.Text = fichier_spectre.ToLower();
         lblPlot12.Text = "";
         lblPlot13.Text = "";
         lblPlot14.Text = "";
         // Cree les valeurs par defaut du Header
         double crval1 = fileIO.spectre[0, 0];
         // Same single-step derivation as above. The object name passed is empty, so objname stays
         // blank for DAT input.
         double cdelt1 = fileIO.spectre[1, 0] - fileIO.spectre[0, 0];
         Set_Header_Dialog_From_DAT(pix_cnt, crval1, cdelt1, "");
         }


        // Determine la largeur du profil
        m_profilWidth = pix_cnt;
        // Transfert de fits_util.spectre vers profil_courant
        profil_courant = new double[m_profilWidth, 2];
        // Three buffers are kept. profil_courant is the one the fitting tools edit.
        // profil_courant_copie holds the reference X/Y that Annuler_Normalise, undo_normalisation
        // and normalisation_spectre read back. profil_courant_copie2 is a Y-only array that the
        // smoothing methods fit from. Each is reallocated to the new sample count.
        profil_courant_copie = new double[m_profilWidth, 2];
        profil_courant_copie2 = new double[m_profilWidth];
        // Earlier telluric and ratio profiles are discarded as 0 x 0 arrays, because their sample
        // positions belong to the previous spectrum.
        profil_H2O = new double[0, 0];
        profil_ratio = new double[0, 0];
        if (flag == 0)
        {
        if (radio_FITS.Checked)
           {
            // Column 0 is X and column 1 is Y. All three buffers start identical, so cancel, undo
            // and refit begin from the loaded data.
            for (int i = 0; i < m_profilWidth; i++)
                {
                profil_courant[i, 0] = fits_util.spectre[i, 0];
                profil_courant[i, 1] = fits_util.spectre[i, 1];
                profil_courant_copie[i, 0] = fits_util.spectre[i, 0];
                profil_courant_copie[i, 1] = fits_util.spectre[i, 1];
                profil_courant_copie2[i] = fits_util.spectre[i, 1];
                }
            }
        else
           {
            // The same copy, taken from the DAT reader's array.
            for (int i = 0; i < m_profilWidth; i++)
                {
                profil_courant[i, 0] = fileIO.spectre[i, 0];
                profil_courant[i, 1] = fileIO.spectre[i, 1];
                profil_courant_copie[i, 0] = fileIO.spectre[i, 0];
                profil_courant_copie[i, 1] = fileIO.spectre[i, 1];
                profil_courant_copie2[i] = fileIO.spectre[i, 1];
                }
            }
        }
        else if (flag == 1)
             {
             for (int i = 0; i < m_profilWidth; i++)
                {
                profil_courant[i, 0] = fits_util.spectre[i, 0];
                profil_courant[i, 1] = fits_util.spectre[i, 1];
                profil_courant_copie[i, 0] = fits_util.spectre[i, 0];
                profil_courant_copie[i, 1] = fits_util.spectre[i, 1];
                profil_courant_copie2[i] = fits_util.spectre[i, 1];
                }
             }
        else if (flag == 2)
            {
             for (int i = 0; i < m_profilWidth; i++)
                {
                profil_courant[i, 0] = fileIO.spectre[i, 0];
                profil_courant[i, 1] = fileIO.spectre[i, 1];
                profil_courant_copie[i, 0] = fileIO.spectre[i, 0];
                profil_courant_copie[i, 1] = fileIO.spectre[i, 1];
                profil_courant_copie2[i] = fileIO.spectre[i, 1];
                }
            }

         // Determine le facteur de conversion d'echelle
         m_scale_profil = (double)m_panWidthNorm / (double)m_profilWidth;
         // The scale is panel width divided by sample count, capped at 1 so that short profiles
         // are never stretched. For example, an 800-pixel panel with 2000 samples gives 0.4, while
         // 500 samples give 1.6, which is capped to 1.0. A count of 0 divides to infinity in
         // double arithmetic and is capped the same way.
         if (m_scale_profil > 1.0)
         m_scale_profil = 1.0;

         // Determine si le scroll est utilisable
         if (m_profilWidth <= m_panWidthNorm / m_scale_profil)
         hScrollNorm.Visible = false;
         else
         {
         // With the 0.4 case above, 800 / 0.4 = 2000, and 2000 is not more than 2000, so the
         // scrollbar stays hidden. When it is shown, it is moved back to the start together with
         // m_profil_x0.
         hScrollNorm.Visible = true;
         hScrollNorm.Value = 0;
         }

         // Set scroll to beginning
         m_profil_x0 = 0;

        // Enable Zoom combo
        comboZoom.Enabled = true;
        // Resets the zoom selection to its first entry for each newly loaded profile.
        comboZoom.SelectedIndex = 0;

        // Enable les boutons fonctions profiles
        btnSaveProfil.Enabled = true;
        btn_Decouper.Enabled = true;
        btn_H2O.Enabled = true;
        btn_Dispersion.Enabled = true;
        btn_Reponse.Enabled = true;
        btn_Normalisation.Enabled = true;
        btn_Normalisation2.Enabled = true;
        btn_Filtrage.Enabled = true;
        btn_header.Enabled = true;
        btn_Shift.Enabled = true;
        btn_Math.Enabled = true;
        btn_FWHM.Enabled = true;
        btn_Ratio.Enabled = true;
        BtnCopier.Enabled = true;
        btn_DisplayDataBase.Enabled = true;
        btn_Editer.Enabled = true;
        chkSeuilAuto2.Enabled = true;
        txtSeuilHaut.Enabled = true;
        txtSeuilBas.Enabled = true;
        lblSeuilHaut.Enabled = true;
        lblSeuilBas.Enabled = true;
        // Affiche le plot2 (profil seul)
        m_nb_graph_to_plot = 1;
        // Invalidate only queues a repaint. Raising m_nb_graph_to_plot to 2 right afterwards still
        // takes effect for that paint when the normalisation dialog is open.
        picPlot3.Invalidate();
        if (showStateNormalise)       // Dans le cas ou le dialog profil est ouvert
            m_nb_graph_to_plot = 2;

         return true;
         }




//***************************** CHARGEMENT du spectre
        private void btnLoadNorm_Click(object sender, EventArgs e)
        {
        // The wait cursor covers the file read. The result of ChargeAfficheSpectre is not used,
        // because its failures are already reported by message boxes or by returning early.
        this.Cursor = Cursors.WaitCursor;    
        ChargeAfficheSpectre(0,"");
        this.Cursor = Cursors.Default;
        }




    //*********************************************
    //*          Ouvre / ferme la boite de normalisation
    //* 
    //*********************************************  
     private void btn_Normalisation_Click(object sender, EventArgs e)
        {
        // Toggles the normalisation dialog, with showStateNormalise as the open flag that is
        // flipped at the end. Opening disables the other profile tools, so that they cannot change
        // profil_courant while a continuum is being edited. btn_Normalisation stays enabled and
        // acts as the close button, and btn_header also stays enabled.
        string path;
        int num_point, i;
        if (showStateNormalise == false)
              {
              if (Global.LANGUE == "FR")
                  btn_Normalisation.Text = "Fermer";
              else
                  btn_Normalisation.Text = "Close";              
              btn_Normalisation.ForeColor = Color.Red;
              frm_normalise.Show();
              btnSaveProfil.Enabled = false;
              btn_Decouper.Enabled = false;
              btn_H2O.Enabled = false;
              btn_Dispersion.Enabled = false;
              btn_Reponse.Enabled = false;
              btn_Normalisation2.Enabled = false;
              btn_Filtrage.Enabled = false;
              btn_Shift.Enabled = false;
              btn_Math.Enabled = false;
              btn_FWHM.Enabled = false;
              btn_Ratio.Enabled = false;
              BtnCopier.Enabled = false;
              btn_DisplayDataBase.Enabled = false;
              btn_Editer.Enabled = false;
             
              // Transferert du chemin de travail a frm_normalise
              path = txtPath.Text.Trim();
              // The working directory is handed to frm_normalise.chemin with a trailing backslash,
              // so that names such as "@fit.dat" can be appended directly.
              if (path == "")
                  {
                  MessageBox.Show("Erreur : le chemin du répertoire de travail n'est pas fourni.");
                  return;
                  }
              if (path.Substring(path.Length - 1, 1) != "\\")
                  path = path + "\\";
              frm_normalise.chemin=path ;

              }
        else if (showStateNormalise == true)
              {

              // Closing with this button keeps the edits, like OK_Normalise: the current profile
              // is copied over both backups.
              btn_Normalisation.Text = "Continuum";
              btn_Normalisation.ForeColor = Color.Black;
              frm_normalise.Hide();

              /////////////// recopie profile courant dans profile normalise ///////////////////////

              if (profil_courant != null)          // Retablit le plot initial
                  {
                  // Copying into the backups makes the edited profile the new reference, so that a
                  // later cancel or undo cannot bring back the pre-edit values.
                  num_point = profil_courant.GetLength(0);
                  for (i = 0; i < num_point; i++)
                      {
                      profil_courant_copie[i, 0] = profil_courant[i, 0];
                      profil_courant_copie[i, 1] = profil_courant[i, 1];
                      profil_courant_copie2[i] = profil_courant[i, 1];
                      }
                  m_nb_graph_to_plot = 1;
                  picPlot3.Invalidate();
                  }

             //////////////// fin de la recopie //////////////////////////////////////////////////////////

              // Enable les boutons fonctions profiles
              btnSaveProfil.Enabled = true;
              btn_Decouper.Enabled = true;
              btn_H2O.Enabled = true;
              btn_Dispersion.Enabled = true;
              btn_Reponse.Enabled = true;
              btn_Normalisation2.Enabled = true;
              btn_Filtrage.Enabled = true;
              btn_Shift.Enabled = true;
              btn_Math.Enabled = true;
              btn_FWHM.Enabled = true;
              btn_Ratio.Enabled = true;
              BtnCopier.Enabled = true;
              btn_DisplayDataBase.Enabled = true;
              btn_Editer.Enabled = true;
              }
        // Flipping the flag last lets both branches test the state the dialog had when the button
        // was pressed.
        showStateNormalise = !showStateNormalise;
        }
    //*********************************************
    //        Ferme la boite : click sur OK 
    //*********************************************
        public void OK_Normalise() 
        {
           // OK commits the edits. It copies profil_courant into profil_courant_copie and
           // profil_courant_copie2, the same as closing with the button, and then shows a single
           // graph.
           if (profil_courant != null) 
         {
            int num_point = profil_courant.GetLength(0);
            for (int i = 0; i < num_point; i++)
            {
                profil_courant_copie[i, 0] = profil_courant[i, 0];
                profil_courant_copie[i, 1] = profil_courant[i, 1];
                profil_courant_copie2[i] = profil_courant[i, 1];
            }
            m_nb_graph_to_plot = 1;
            picPlot3.Invalidate();
        }
       
        // The button label returns to "Continuum" whichever language is set.
        btn_Normalisation.Text = "Continuum";
        btn_Normalisation.ForeColor = Color.Black;
          frm_normalise.Hide();

          // Enable les boutons fonctions profiles
          btnSaveProfil.Enabled = true;
          btn_Decouper.Enabled = true;
          btn_H2O.Enabled = true;
          btn_Dispersion.Enabled = true;
          btn_Reponse.Enabled = true;
          btn_Normalisation.Enabled = true;
          btn_Normalisation2.Enabled = true;
          btn_Filtrage.Enabled = true;
          btn_Shift.Enabled = true;
          btn_Math.Enabled = true;
          btn_FWHM.Enabled = true;
          btn_Ratio.Enabled = true;
          BtnCopier.Enabled = true;
          btn_DisplayDataBase.Enabled = true;
          btn_Editer.Enabled = true;
         // Clearing the flag means the next btn_Normalisation click opens the dialog again instead
         // of running its close branch.
         showStateNormalise = false; 
        }

    //*********************************************
    //        Ferme la boite : click sur ANNULER 
    //*********************************************
        public void Annuler_Normalise()
        {
             // Cancel copies the Y values of profil_courant_copie back into profil_courant and
             // profil_courant_copie2, discarding every change made since the last load or commit.
             // The X column is not restored; the operations in this file only write column 1.
             if (profil_courant != null)
                   {
                   int num_point = profil_courant.GetLength(0);
                   for (int i = 0; i < num_point; i++)
                   {
                   profil_courant[i, 1] = profil_courant_copie[i, 1];
                   profil_courant_copie2[i] = profil_courant_copie[i, 1];
                   }
                   btn_Normalisation.Text = "Continuum";
                   btn_Normalisation.ForeColor = Color.Black;
                   frm_normalise.Hide();
                   m_nb_graph_to_plot = 1;
                   picPlot3.Invalidate();
                   }
           else
                   {
                   btn_Normalisation.Text = "Continuum";
                   btn_Normalisation.ForeColor = Color.Black;
                   frm_normalise.Hide();
                   }
           // Both branches end with the tools enabled and the flag cleared, even when no profile
           // is loaded.
           btnSaveProfil.Enabled = true;
           btn_Decouper.Enabled = true;
           btn_Normalisation.Enabled = true;
           btn_Normalisation2.Enabled = true;
           btn_Filtrage.Enabled = true;
           btn_Shift.Enabled = true;
           btn_H2O.Enabled = true;
           btn_Dispersion.Enabled = true;
           btn_Reponse.Enabled = true;
           btn_Math.Enabled = true;
           btn_FWHM.Enabled = true;
           btn_Ratio.Enabled = true;
           BtnCopier.Enabled = true;
           btn_DisplayDataBase.Enabled = true;
           btn_Editer.Enabled = true;
           showStateNormalise = false;
        }

 //*********************************************
    //        Undo de la derniere operation de normalisation 
    //*********************************************
        public void undo_normalisation()
        {
     // last_pos1 = -1 means there is no operation to undo. The range is end-exclusive: for
     // example, last_pos1 = 10 and last_pos2 = 20 restore indices 10 to 19 from
     // profil_courant_copie.
     if (last_pos1 != -1)
              {
              m_nb_graph_to_plot = 2;
              for (int i = last_pos1; i < last_pos2; i++)
                  {
                  profil_courant[i, 1] = profil_courant_copie[i, 1];
                  profil_courant_copie2[i] = profil_courant_copie[i, 1];
                  }
              // The undone range moves into erase_pos1/erase_pos2, which is what do_normalisation
              // checks, and last_pos is cleared. So undo and redo alternate, and a second undo
              // does nothing.
              erase_pos1 = last_pos1;
              erase_pos2 = last_pos2;
              last_pos1 = -1;
              last_pos2 = -1;
              picPlot3.Invalidate();
              }
        }

 //*********************************************
    //        Do de la derniere operation de normalisation 
    //*********************************************
        public void do_normalisation()
        {

    // Redo runs only after an undo, marked by erase_pos1 not being -1. The values between the two
    // end samples are rebuilt with interpol_2p, using the points at pos1 and pos2 rather than the
    // erase_pos range.
    if (erase_pos1 != -1)
            {
            m_nb_graph_to_plot = 2;
            MathUtil math_util = new MathUtil();
            // Both end points are read before the loop, because the loop overwrites index pos1,
            // which is where y1 comes from.
            double x1 = profil_courant[pos1, 0];
            double y1 = profil_courant[pos1, 1];
            double x2 = profil_courant[pos2, 0];
            double y2 = profil_courant[pos2, 1];
            double y_interpol = 0.0;
            // pos2 is excluded, so its original Y is kept as the right-hand anchor.
            for (int i = pos1; i < pos2; i++)
                {
                double x_interpol = profil_courant[i, 0];
                math_util.interpol_2p(x1, y1, x2, y2, x_interpol, ref y_interpol);
                profil_courant[i, 1] = y_interpol;
                profil_courant_copie2[i] = y_interpol;
                }
            // The range moves back into last_pos, so the same operation can be undone again.
            last_pos1 = erase_pos1;
            last_pos2 = erase_pos2;
            erase_pos1 = -1;
            erase_pos2 = -1;
            picPlot3.Invalidate();
           }
        }



    //*********************************************
    //*              Lissage du profil                
    //*********************************************
        public void lissage_spectre(string path)
        {

        // m_profil_valide guards against running with no profile loaded. n1 is the row count,
        // because profil_courant has two columns and Length counts every element. For example,
        // 3000 rows give Length 6000 and n1 = 3000.
        if (m_profil_valide == true)
          {
          int n1 = profil_courant.Length / 2;

          m_nb_graph_to_plot = 2;

          // Calcule le polynome d'interpolation
          MathUtil math_util = new MathUtil();
          // The arrays are one element longer than n1 because the spline routine indexes from 1;
          // index 0 is never filled.
          double[] x_in = new double[n1 + 1];
          double[] y_in = new double[n1 + 1];
          double[] var_in = new double[n1 + 1];
          double[] x_out = new double[n1 + 1];
          double[] y_out = new double[n1 + 1];
          // The smoothing factor grows with the sample count. For example, coef_lissage = 2 and n1
          // = 5000 give 2 * 5000 / 25000 = 0.4.
          double var=coef_lissage * (double)n1 / 25000.0;
          // Le paquage spline demarre a 1 et pas a 0
           for (int i = 0; i < n1; i++)
                {
                x_in[i + 1] = profil_courant[i, 0];
                // The fit reads Y from profil_courant_copie2, not from the current Y. Repeated
                // smoothing therefore starts from the same data instead of smoothing an earlier
                // fit. All weights are 1.0.
                y_in[i + 1] = profil_courant_copie2[i];
                var_in[i + 1] = 1.0;
                x_out[i + 1] = profil_courant[i, 0];
                }
          // Calcule spline
           this.Cursor = Cursors.WaitCursor;
           // The spline is evaluated at the same X positions as the input, so y_out[i + 1] lines
           // up with sample i.
           math_util.interpol_spline(1, n1, x_in, y_in, var_in, var, n1, x_out, y_out);
           this.Cursor = Cursors.Default;
           // Sauvegarde dans profil courant
           for (int i=0;i<n1-1;i++)               // Pour etre en accord  avec spline
               {
               // Only the first n1 - 1 samples receive the spline value; the last sample keeps its
               // current Y.
               profil_courant[i, 1] =y_out[i+1];
               }
          //////   transfere 
          FileIO fileIO1 = new FileIO();
          // The fitted curve is written as a two-column file. path is concatenated directly, so it
          // needs a trailing separator such as the one set on frm_normalise.chemin.
          fileIO1.spectre = new double[n1, 2];
          for (int i = 0; i < n1; i++)
            {
          fileIO1.spectre[i, 0] =  profil_courant[i, 0];
          fileIO1.spectre[i, 1] =  profil_courant[i, 1];
             } 
        string spectre = path +"@fit.dat";
         fileIO1.SauveSpectre(spectre, n1);
       ////// fin de transfert
           // Affiche

         picPlot3.Invalidate();

         }

        }

    //*********************************************
    //*             Lissage automatique du continuum          
    //*********************************************
        public void lissage_spectre_automatique(string path, int ordre)
        {
        // Fits a polynomial of degree ordre to the whole profile instead of a spline. It uses the
        // same Y source (profil_courant_copie2), the same output file and the same display state
        // as lissage_spectre.
        if (m_profil_valide == true)
            {
            int num_pts = profil_courant.Length / 2;
            m_nb_graph_to_plot = 2;

            // Calcule le polynome d'interpolation
            int num_pts2 = 0;
            // This count always ends equal to num_pts, so the input arrays hold every sample,
            // 0-based this time.
            for (int j = 0; j < num_pts; j++)
               num_pts2++;
            double[] x_in = new double[num_pts2];
            double[] y_in = new double[num_pts2];
            double[] var_in = new double[num_pts2];
            double[] coeffs = new double[7];
             
            int num_pts3=0;
            int i=0;
            while (i<num_pts)
                   {
                // Weights of 1.0 give every sample the same importance in the fit.
                x_in[num_pts3] = profil_courant[i, 0];
                y_in[num_pts3] = profil_courant_copie2[i];
                var_in[num_pts3] = 1.0;
                i++;
                num_pts3++;
                   }

            ///  Calcule d'un polynome d'interpolation d'ordre donne
            MathLib math_lib = new MathLib();
            coeffs[6] = coeffs[5] = coeffs[4] = coeffs[3] = coeffs[2] =  coeffs[1] = coeffs[0] = 0.0;
            double rms = 0.0;
            alglib.barycentricinterpolant my_polynome = new alglib.barycentricinterpolant(); 
            // my_polynome is passed to interpolPoly_algib and is then evaluated with
            // alglib.barycentriccalc. rms receives the fit residual but is not used afterwards.
            math_lib.interpolPoly_algib(num_pts2,ordre,x_in, y_in, my_polynome, ref rms);

            // Calcule la valeur du polynome en chaque point de profil_courant
            i = 0;
            // The loop stops one short of num_pts, so the last sample keeps its current Y, as in
            // the spline version.
            while (i < num_pts-1)
               {
               profil_courant[i, 1] = alglib.barycentriccalc(my_polynome,profil_courant[i,0] );               
               i++;
               }


          // Transfere dans un fichier

          FileIO fileIO1 = new FileIO();
          // The saved file contains every row, including the last one that was not refitted.
          fileIO1.spectre = new double[num_pts, 2];
          for (i = 0; i < num_pts; i++)
               {
               fileIO1.spectre[i, 0] = profil_courant[i, 0];
               fileIO1.spectre[i, 1] = profil_courant[i, 1];
               }
          string spectre = path + "@fit.dat";
          fileIO1.SauveSpectre(spectre, num_pts);
          // Affiche
          picPlot3.Invalidate();
          }

		}


   /* continuum completementaire pour les eso
                    */     
public void normalisation_spectre()
        {

     // Divides the reference spectrum by the fitted continuum now held in profil_courant, giving a
     // profile close to 1 where the fit follows the continuum. For example, a reference value of
     // 2.4 over a fit of 2.0 becomes 1.2. A smoothing call must run first, or the division uses
     // whatever Y profil_courant holds.
     if (m_profil_valide == true)
        {
        int num_pts = profil_courant.Length / 2;
        for (int i = 0; i < num_pts; i++)
             {
             // A continuum value of exactly 0 would give infinity or NaN, so the reference value
             // is kept unchanged at that sample.
             if (profil_courant[i, 1] != 0.0)
                 profil_courant[i, 1] = profil_courant_copie[i, 1] / profil_courant[i, 1];
             else
                 profil_courant[i, 1] = profil_courant_copie[i, 1];
             }
        // profil_courant_copie2 is not updated here, so a new fit still starts from the loaded
        // data. The display returns to a single graph.
        m_nb_graph_to_plot = 1;
        picPlot3.Invalidate();
       }
}



}
}
