/*
 * Calibrates a one-dimensional spectrum in wavelength and also resamples and bins FITS images.
 * Three calibration routines share the same steps, differing only in their built-in line list and
 * reference entry. Each fits line position against wavelength from nominal positions, predicts
 * where each line should fall in the profile and measures it there. It then fits wavelength
 * against the measured positions, prints the coefficients and residuals, and saves the law sampled
 * per pixel. scale2D loads an image, works out the output size and sends it to the reduction or
 * enlargement helpers; reduc1 is the nearest-sample reducer. binning_image sums square blocks of
 * pixels, and every routine reports progress in the text box in French or English according to
 * Global.LANGUE.
 */
using System;

namespace dalsavan {
	internal partial class Processing{
		public void l_compute_polyArVis(double[] etoile,double pixel_size,double lambda_line_ref,double pos_line_ref,ref double a4, ref double a3, ref double a2, ref double a1,ref double a0,ref double rms,int ordre_final,string path,System.Windows.Forms.TextBox txtOut){
			double x=0.0,y=0.0;
			int min,max;
			int pos_ref = 0;
			int nbpoints = 14;
			double[] lambda=new double[nbpoints];
			double[] pos=new double[nbpoints];
			txtOut.Text = ""; 
			int p=2;
			double[] poids=new double[nbpoints];
			double[] polyn=new double[5];  
			MathLib ml = new MathLib();
			// Nominal positions are scaled by 5.4 / pixel_size: a pixel_size of 5.4 keeps them as
			// listed, and 10.8 halves them, so entry 0 moves from 1084 to 542.
			double microns_par_pixel = 5.4 / pixel_size;
			// Lignes du spectre d'un étoile chaude : référence des longueurs d'onde
			lambda[0]=4200.674;  pos[0]=1084.0*microns_par_pixel;poids[0]=1.0;
			lambda[1]=4426.001;	 pos[1]=1192.0*microns_par_pixel;poids[1]=1.0;
			lambda[2]=4657.901;	 pos[2]=1300.0*microns_par_pixel;poids[2]=1.0;
			lambda[3]=4764.865;	 pos[3]=1352.0*microns_par_pixel;poids[3]=1.0;
			lambda[4]=4879.864;	 pos[4]=1404.0*microns_par_pixel;poids[4]=1.0;
			lambda[5]=5535.48;	 pos[5]=1708.0*microns_par_pixel;poids[5]=1.0;
			lambda[6]=6416.307;	 pos[6]=2116.0*microns_par_pixel;poids[6]=1.0;
			lambda[7]=6677.282;	 pos[7]=2234.0*microns_par_pixel;poids[7]=1.0;
			lambda[8]=6752.834;	 pos[8]=2274.0*microns_par_pixel;poids[8]=1.0;
			lambda[9]	=6871.289;pos[9]	=2328.0*microns_par_pixel;poids[9]	=1.0;
			lambda[10]=6965.431;pos[10]=2370.0*microns_par_pixel;poids[10]=1.0;
			lambda[11]=7067.218;pos[11]=2416.0*microns_par_pixel;poids[11]=1.0;
			lambda[12]=7383.98;pos[12]=2562.0*microns_par_pixel;poids[12]=1.0;
			lambda[13]=7635.106;pos[13]=2674.0*microns_par_pixel;poids[13]=1.0;
			// Every evaluation below uses all five slots, so any slot the fit leaves untouched
			// must already be zero.
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			// Fits position as a function of wavelength over the nominal table; this curve only
			// predicts where each line should be searched for.
			ml.fitPoly(nbpoints,p,lambda,pos,poids,polyn,ref rms); 
			// calcul des positions
			double mm = pos_line_ref;
			// nn is read before the loop below overwrites pos, so it stays the nominal position of
			// entry 6 (6416.307). Every prediction is shifted by pos_line_ref - nn + 1.0; with
			// pos_line_ref 2120 and nn 2116, each search centre moves 5 pixels to the right.
			double nn = pos[6];
			for (int i=0;i<nbpoints;i++){
				x = polyn[4]*lambda[i]*lambda[i]*lambda[i]*lambda[i] + polyn[3]*lambda[i]*lambda[i]*lambda[i] + polyn[2]*lambda[i]*lambda[i] + polyn[1]*lambda[i] + polyn[0];
				x = x + mm - nn + 1.0;
				double aa = 2.0;
				// The search window narrows when pixel_size exceeds 8. With aa = 2 the coarse
				// window is ±10 pixels and the refinement ±6; with aa = 1 they are ±5 and ±3.
				if(pixel_size > 8.0)aa = 1.0;
				min = (int)(x - aa*5.0);
				max = (int)(x + aa*5.0);
				// Two-stage search: line_pos_emission gives an integer peak pos_ref inside the
				// coarse window, then line_pos refines the centre inside a narrower window around
				// that peak and returns it in y.
				line_pos_emission(etoile,min,max,ref pos_ref);
				min = (int)(pos_ref - aa*3.0);
				max = (int)(pos_ref + aa*3.0);
				line_pos(etoile,min,max,ref x,ref y);
				// The nominal position is replaced by the measured centre, so both later fits use
				// measurements while lambda keeps the table wavelengths.
				pos[i]= y;
				poids[i]=1.0;
			}
			p=1;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			// Linear wavelength-from-position fit on the measured centres; its coefficients are
			// copied into a..e because polyn is reused by the next fit.
			ml.fitPoly(nbpoints,p,pos,lambda,poids,polyn,ref rms); 
			//	calcul des ecart sur longueur d'onde
			double a=polyn[4];
			double b=polyn[3];
			double c=polyn[2];
			double d=polyn[1];
			double e=polyn[0];
			p=ordre_final;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			// The rms left by this call is the one printed and returned, replacing the values from
			// the two earlier fits.
			ml.fitPoly(nbpoints,p,pos,lambda,poids,polyn,ref rms); 
			a4 = polyn[4];
			a3 = polyn[3];
			a2 = polyn[2];
			a1 = polyn[1];
			a0 = polyn[0];
			// --- Sortie ecran --- 
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "Equation de dispersion inverse  \r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "Inverse dispersion equation  \r\n";
			}
			txtOut.Text = txtOut.Text + "Coefficient a4 : " + a4.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a3 : " + a3.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a2 : " + a2.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a1 : " + a1.ToString("0.00000") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a0 : " + a0.ToString("0.000") +"\r\n" ;
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
			}
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n" ;
			}
			else {
				txtOut.Text = txtOut.Text + "Wavelength fit deviation\r\n" ;
			}
			double xx;
			int n;
			double la;
			double yy;
			for (int i=0;i<nbpoints;i++){
				// Evaluates the final law at each measured centre; dlambda is the table wavelength
				// minus this value, so a positive dlambda means the fit falls short.
				xx = polyn[4]*pos[i]*pos[i]*pos[i]*pos[i] + polyn[3]*pos[i]*pos[i]*pos[i] + polyn[2]*pos[i]*pos[i] + polyn[1]*pos[i] + polyn[0];
				n=i+1;
				la=lambda[i]-xx;
				// The printed x is the measured centre minus 1.0, the same amount that was added
				// to each predicted search centre.
				yy=pos[i]-1.0;
				txtOut.Text = txtOut.Text + "point #" + n.ToString()+"  x = " + yy.ToString("0.000")+"  lambda = "+xx.ToString("0.000")+"  dlambda = "+la.ToString("0.000")+"\r\n";
			}
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			// Moves the caret to the end and pumps the message queue so the report is visible
			// before the file is written.
			txtOut.SelectionStart=txtOut.TextLength;
			txtOut.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
			// --- Sauvegarde du polynome de dispersion inverse
			FileIO f = new FileIO();
			string fichier = path + "@dispersion.dat";
			int ideb=0;
			// First pass counts the one-pixel steps from the first to the last measured centre.
			// From 1080.3 to 2670.1 it gives 1590 steps; if the last centre is not above the
			// first, the count is 0 and an empty array is saved.
			double endi=pos[0];
			while (endi < pos[nbpoints-1]){
				ideb = ideb+1;
				endi = endi+1.0;
			}
			double[,] spectre=new double[2,ideb];
			ideb=0;
			double iv=pos[0];
			// Starts at the same value and stops on the same test as the counting loop, so it
			// fills exactly ideb columns; changing one loop without the other overruns or
			// under-fills spectre.
			while (iv < pos[nbpoints-1]){
				double xi=a4*iv*iv*iv*iv + a3*iv*iv*iv + a2*iv*iv + a1*iv + a0;
				double yi=a*iv*iv*iv*iv + b*iv*iv*iv + c*iv*iv + d*iv + e;
				spectre[0,ideb]=xi;
				// Row 0 holds the wavelength from the final law at each pixel step, and row 1 its
				// difference from the linear law kept in a..e.
				spectre[1,ideb]=xi-yi;
				iv = iv+1.0;
				ideb = ideb+1;
			}
			f.SauveSpectre(fichier,spectre);
		}


		/// <summary>
		/// Same three-fit calibration and file output as l_compute_polyArVis, using 13 lines taken
		/// from two lists. Entry 0 is the line tied to pos_line_ref.
		/// </summary>
		public void l_compute_polyArIr(double[] etoile,double pixel_size,double lambda_line_ref,double pos_line_ref,ref double a4, ref double a3, ref double a2, ref double a1,ref double a0,ref double rms,int ordre_final,string path,System.Windows.Forms.TextBox txtOut){
			double x=0.0,y=0.0;
			int min,max;
			int pos_ref = 0;
			int nbpoints = 13;
			double[] lambda=new double[nbpoints];
			double[] pos=new double[nbpoints];
			txtOut.Text = ""; 
			int p=2;
			double[] poids=new double[nbpoints];
			double[] polyn=new double[5];  
			MathLib ml = new MathLib();
			double microns_par_pixel = 5.4 / pixel_size;
			// Lignes du spectre d'une étoile froide : référence des longueurs d'onde
			//.. Argon
			lambda[0]=6965.431;		pos[0]=1724.0*microns_par_pixel;poids[0]=1.0;
			lambda[1]=7067.218;		pos[1]=1772.0*microns_par_pixel;poids[1]=1.0;
			lambda[2]=7383.98;		pos[2]=1918.0*microns_par_pixel;poids[2]=1.0;
			lambda[3]=7635.106;		pos[3]=2036.0*microns_par_pixel;poids[3]=1.0;
			lambda[4]=7724.207;		pos[4]=2076.0*microns_par_pixel;poids[4]=1.0;
			lambda[5]=7948.176;		pos[5]=2178.0*microns_par_pixel;poids[5]=1.0;
			lambda[6]=8264.522;		pos[6]=2326.0*microns_par_pixel;poids[6]=1.0;
			lambda[7]=8521.442;		pos[7]=2444.0*microns_par_pixel;poids[7]=1.0;
			lambda[8]=9122.967;		pos[8]=2722.0*microns_par_pixel;poids[8]=1.0;
			//.. Neon 
			lambda[9]=6752.834;		pos[9]=1624.0*microns_par_pixel;poids[9]=1.0;
			lambda[10]=6871.289;	pos[10]=1680.0*microns_par_pixel;poids[10]=1.0;
			lambda[11]=9224.499;	pos[11]=2768.0*microns_par_pixel;poids[11]=1.0;
			lambda[12]=9657.786;	pos[12]=2968.0*microns_par_pixel;poids[12]=1.0;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			ml.fitPoly(nbpoints,p,lambda,pos,poids,polyn,ref rms);   
			// calcul des positions
			double mm = pos_line_ref;
			// The reference is entry 0 (6965.431), read before the loop replaces the nominal
			// positions.
			double nn = pos[0];
			for (int i=0;i<nbpoints;i++){
				x = polyn[4]*lambda[i]*lambda[i]*lambda[i]*lambda[i] + polyn[3]*lambda[i]*lambda[i]*lambda[i] + polyn[2]*lambda[i]*lambda[i] + polyn[1]*lambda[i] + polyn[0];
				x = x + mm - nn + 1.0;
				double aa = 2.0;
				// Same window choice as the other calibration routines: ±10/±6 pixels, or ±5/±3
				// when pixel_size exceeds 8.
				if(pixel_size > 8.0)aa = 1.0;
				min = (int)(x - aa*5.0);
				max = (int)(x + aa*5.0);
				line_pos_emission(etoile,min,max,ref pos_ref);
				min = (int)(pos_ref - aa*3.0);
				max = (int)(pos_ref + aa*3.0);
				line_pos(etoile,min,max,ref x,ref y);
				pos[i]= y;
				poids[i]=1.0;
			}
			p=1;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			// The linear fit is kept in a..e for the departure column of the saved file.
			ml.fitPoly(nbpoints,p,pos,lambda,poids,polyn,ref rms); 
			//	calcul des ecart sur longueur d'onde
			double a=polyn[4];
			double b=polyn[3];
			double c=polyn[2];
			double d=polyn[1];
			double e=polyn[0];
			p=ordre_final;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			// This final fit of order ordre_final supplies the returned coefficients and the rms
			// that is printed.
			ml.fitPoly(nbpoints,p,pos,lambda,poids,polyn,ref rms);  
			a4 = polyn[4];
			a3 = polyn[3];
			a2 = polyn[2];
			a1 = polyn[1];
			a0 = polyn[0];
			// --- Sortie ecran
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			txtOut.Text = txtOut.Text + "Loi de dispersion inverse  \r\n";
			txtOut.Text = txtOut.Text + "Coefficient a4 : " + a4.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a3 : " + a3.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a2 : " + a2.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a1 : " + a1.ToString("0.00000") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a0 : " + a0.ToString("0.000") +"\r\n" ;
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
			}
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n" ;
			double xx;
			int n;
			double la;
			double yy;
			for (int i=0;i<nbpoints;i++){
				xx = polyn[4]*pos[i]*pos[i]*pos[i]*pos[i] + polyn[3]*pos[i]*pos[i]*pos[i] + polyn[2]*pos[i]*pos[i] + polyn[1]*pos[i] + polyn[0];
				n=i+1;
				la=lambda[i]-xx;
				yy=pos[i]-1.0;
				txtOut.Text = txtOut.Text + "point #" + n.ToString()+"  x = " + yy.ToString("0.000")+"  lambda = "+xx.ToString("0.000")+"  dlambda = "+la.ToString("0.000")+"\r\n";
			}
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			txtOut.SelectionStart=txtOut.TextLength;
			txtOut.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
			// --- Sauvegarde du polynome de dispersion inverse
			FileIO f = new FileIO();
			string fichier = path + "@dispersion.dat";
			int ideb=0;
			double endi=Math.Min(pos[0],Math.Min(pos[9],pos[10]));
			// The saved range runs from the smallest centre among entries 0, 9 and 10 to that of
			// entry 12, so the region of the two bluer neon lines is included in the file.
			while (endi < pos[nbpoints-1]){
				ideb = ideb+1;
				endi = endi+1.0;
			}
			double[,] spectre=new double[2,ideb];
			ideb=0;
			// Must start at the same minimum as the counting loop above so the fill stays within
			// the ideb columns allocated.
			double iv=Math.Min(pos[0],Math.Min(pos[9],pos[10]));
			while (iv < pos[nbpoints-1]){
				double xi=a4*iv*iv*iv*iv + a3*iv*iv*iv + a2*iv*iv + a1*iv + a0;
				double yi=a*iv*iv*iv*iv + b*iv*iv*iv + c*iv*iv + d*iv + e;
				spectre[0,ideb]=xi;
				spectre[1,ideb]=xi-yi;
				iv = iv+1.0;
				ideb = ideb+1;
			}
			f.SauveSpectre(fichier,spectre);
		}

		/// <summary>
		/// Same three-fit calibration and output as l_compute_polyArVis, using 9 neon lines listed
		/// in increasing wavelength. Entry 3 (7245.1666) is the line matched to pos_line_ref.
		/// </summary>
		public void l_compute_polyNeonIr(double[] etoile,double pixel_size,double lambda_line_ref,double pos_line_ref,ref double a4, ref double a3, ref double a2, ref double a1,ref double a0,ref double rms,int ordre_final,string path,System.Windows.Forms.TextBox txtOut){
			double x=0.0,y=0.0;
			int min,max;
			int pos_ref = 0;
			int nbpoints = 9;
			double[] lambda=new double[nbpoints];
			double[] pos=new double[nbpoints];
			txtOut.Text = ""; 
			int p=2;
			double[] poids=new double[nbpoints];
			double[] polyn=new double[5];  
			MathLib ml = new MathLib();
			double microns_par_pixel = 5.4 / pixel_size;
			// Lignes du Neon : référence des longueurs d'onde
			lambda[0]=6598.9529;	pos[0]=1533.0*microns_par_pixel;poids[0]=1.0;
			lambda[1]=6929.4673;	pos[1]=1686.0*microns_par_pixel;poids[1]=1.0;
			lambda[2]=7032.4131;	pos[2]=1734.0*microns_par_pixel;poids[2]=1.0;
			lambda[3]=7245.1666;	pos[3]=1833.0*microns_par_pixel;poids[3]=1.0;
			lambda[4]=7635.106;		pos[4]=2014.0*microns_par_pixel;poids[4]=1.0;
			lambda[5]=8377.6065;	pos[5]=2357.0*microns_par_pixel;poids[5]=1.0;
			lambda[6]=8495.3598;	pos[6]=2412.0*microns_par_pixel;poids[6]=1.0;
			lambda[7]=8783.75;		pos[7]=2544.0*microns_par_pixel;poids[7]=1.0;
			lambda[8]=9122.967;		pos[8]=2700.0*microns_par_pixel;poids[8]=1.0;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			ml.fitPoly(nbpoints,p,lambda,pos,poids,polyn,ref rms);   
			// calcul des positions
			double mm = pos_line_ref;
			// Entry 3's nominal position, read before the loop rewrites pos, sets the shift
			// pos_line_ref - nn + 1.0 applied to each prediction.
			double nn = pos[3];
			for (int i=0;i<nbpoints;i++){
				x = polyn[4]*lambda[i]*lambda[i]*lambda[i]*lambda[i] + polyn[3]*lambda[i]*lambda[i]*lambda[i] + polyn[2]*lambda[i]*lambda[i] + polyn[1]*lambda[i] + polyn[0];
				x = x + mm - nn + 1.0;
				double aa = 2.0;
				if(pixel_size > 8.0)aa = 1.0;
				min = (int)(x - aa*5.0);
				max = (int)(x + aa*5.0);
				line_pos_emission(etoile,min,max,ref pos_ref);
				min = (int)(pos_ref - aa*3.0);
				max = (int)(pos_ref + aa*3.0);
				line_pos(etoile,min,max,ref x,ref y);
				pos[i]= y;
				poids[i]=1.0;
			}
			p=1;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			// Linear law kept in a..e; the next call overwrites polyn with the fit of order
			// ordre_final.
			ml.fitPoly(nbpoints,p,pos,lambda,poids,polyn,ref rms); 
			//	calcul des ecart sur longueur d'onde
			double a=polyn[4];
			double b=polyn[3];
			double c=polyn[2];
			double d=polyn[1];
			double e=polyn[0];
			p=ordre_final;
			for (int j=4;j>=0;j--) polyn[j]=0.0;
			ml.fitPoly(nbpoints,p,pos,lambda,poids,polyn,ref rms);  
			a4 = polyn[4];
			a3 = polyn[3];
			a2 = polyn[2];
			a1 = polyn[1];
			a0 = polyn[0];
			// --- Sortie ecran -- 
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			txtOut.Text = txtOut.Text + "Loi de dispersion inverse  \r\n";
			txtOut.Text = txtOut.Text + "Coefficient a4 : " + a4.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a3 : " + a3.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a2 : " + a2.ToString("0.000000E00") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a1 : " + a1.ToString("0.00000") +"\r\n" ;
			txtOut.Text = txtOut.Text + "Coefficient a0 : " + a0.ToString("0.000") +"\r\n" ;
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (en angstroms)\r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "RMS : " + rms.ToString("0.000000") + " (in angstroms)\r\n";
			}
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			txtOut.Text = txtOut.Text + "Ecart d'ajustement en longueur d'onde\r\n" ;
			double xx;
			int n;
			double la;
			double yy;
			for (int i=0;i<nbpoints;i++){
				xx = polyn[4]*pos[i]*pos[i]*pos[i]*pos[i] + polyn[3]*pos[i]*pos[i]*pos[i] + polyn[2]*pos[i]*pos[i] + polyn[1]*pos[i] + polyn[0];
				n=i+1;
				la=lambda[i]-xx;
				yy=pos[i]-1.0;
				txtOut.Text = txtOut.Text + "point #" + n.ToString()+"  x = " + yy.ToString("0.000")+"  lambda = "+xx.ToString("0.000")+"  dlambda = "+la.ToString("0.000")+"\r\n";
			}
			txtOut.Text = txtOut.Text + "--------------------------------------------------------------------------\r\n";
			txtOut.SelectionStart=txtOut.TextLength;
			txtOut.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
			// --- Sauvegarde du polynome de dispersion inverse
			FileIO f = new FileIO();
			string fichier = path + "@dispersion.dat";
			int ideb=0;
			// The table is sorted by wavelength, so the saved range runs from entry 0 to entry 8.
			double endi=pos[0];
			while (endi < pos[nbpoints-1]){
				ideb = ideb+1;
				endi = endi+1.0;
			}
			double[,] spectre=new double[2,ideb];
			ideb=0;
			double iv=pos[0];
			while (iv < pos[nbpoints-1]){
				double xi=a4*iv*iv*iv*iv + a3*iv*iv*iv + a2*iv*iv + a1*iv + a0;
				double yi=a*iv*iv*iv*iv + b*iv*iv*iv + c*iv*iv + d*iv + e;
				spectre[0,ideb]=xi;
				spectre[1,ideb]=xi-yi;
				iv = iv+1.0;
				ideb = ideb+1;
			}
			f.SauveSpectre(fichier,spectre);
		}

		/// <summary>
		/// Loads path+entree, resizes it by scale_x and scale_y with method methode, and writes
		/// path+sortie. When flag_s is 0, the caller's i_out/j_out set the output size. Otherwise
		/// the size is floor(scale × input size) and is written back through i_out/j_out. Any
		/// rejected parameter or failed helper returns false before anything is written.
		/// </summary>
		public bool scale2D(string path,string entree,string sortie,int methode,double scale_x,double scale_y,int flag_s,ref int i_out,ref int j_out,ref FITS_2D header,System.Windows.Forms.TextBox txtOut){
			// Upper limit applied to each output dimension, whether given by the caller or
			// computed.
			int MAXI_X = 24576;
			int im=0;
			int jm=0;

			// --- Verification des parametres de scale
			if(scale_x <= 0 || scale_y <= 0){
				if(Global.LANGUE == "FR"){
					txtOut.Text = txtOut.Text + "Facteur d'échelle invalide.\r\n";
				}
				else {
					txtOut.Text = txtOut.Text + "Unvalid scale factor.\r\n";
				}
				txtOut.SelectionStart=txtOut.TextLength;
				txtOut.ScrollToCaret();
				System.Windows.Forms.Application.DoEvents();
				return false;
			}
			// --- Lecture de l'image
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "Mise à l'échelle...\r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "Scaling...\r\n";
			}
			txtOut.SelectionStart=txtOut.TextLength;
			txtOut.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
			// --- Nom du fichier entree ---
			FileIO fits = new FileIO();
			string filename = path + entree + Global.FITS;
			IMAGE i;
			i.pic = null;
			i.date = null;
			i.imax = 0;
			i.jmax = 0;
			i.jd = 0;
			i.exposure = 0;
			i.sh = 0xfff;
			i.sb = 0;
			// LoadImage fills i and header; the same header is later passed unchanged to
			// writeFits32.
			if(!fits.LoadImage(filename,ref i,ref header))return false;
			// --- Parametres de l'image ---
			int imax = i.imax;
			int jmax = i.jmax;
			// --- parametres de limage en sortie ---
			double isx = 0;
			double isy = 0;
			if(flag_s == 0){
				// --- Shift ---
				if (i_out > MAXI_X || j_out > MAXI_X) 	{ 
					if(Global.LANGUE == "FR"){
						txtOut.Text = txtOut.Text + "Imgage trop grande.\r\n";
					}
					else {
						txtOut.Text = txtOut.Text + "Too large image.\r\n";
					}
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					System.Windows.Forms.Application.DoEvents();
					return false;
				}
				if (i_out == 0 || j_out == 0) 	{ 
					if(Global.LANGUE == "FR"){
						txtOut.Text = txtOut.Text + "L'une des dimensions de l'image est égale à zéro.\r\n";
					}
					else {
						txtOut.Text = txtOut.Text + "The image has zero dimension.\r\n";
					}
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					System.Windows.Forms.Application.DoEvents();
					return false;
				}
			}
			else {
				// Output size example: scale_x 1.5 on a 333-pixel width gives floor(499.5) = 499
				// columns.
				isx = Math.Floor(scale_x*imax);
				isy = Math.Floor(scale_y*jmax);
				if(isx > MAXI_X || isy > MAXI_X){
					if(Global.LANGUE == "FR"){
						txtOut.Text = txtOut.Text + "L'image est trop grande.\r\n";
					}
					else {
						txtOut.Text = txtOut.Text + "Image too large.\r\n";
					}
					txtOut.SelectionStart=txtOut.TextLength;
					txtOut.ScrollToCaret();
					System.Windows.Forms.Application.DoEvents();
					return false;
				}
				i_out = (int)isx;
				j_out = (int)isy;
			}
			// --- Traitement ----

			if(scale_x <= 1.0 && scale_y <= 1.0){
				// --- Reduction --
				switch(methode){
					case 1: // --- Echantillonage au plus proche -------------------
						// reduc1 updates i.imax and i.jmax itself, so nothing is reassigned after
						// the call.
						if(!reduc1(ref i,scale_x,scale_y,imax,jmax,i_out,j_out,ref im,ref jm)){return false;}
						break;
					case 2: // --- Moyenning ----------------------------------------
						if(!reduc2(ref i,scale_x,scale_y,imax,jmax,i_out,j_out,ref im,ref jm)){return false;}
						break;
					default:
						if(Global.LANGUE == "FR"){
							txtOut.Text = txtOut.Text + "Option d'échantillonnage invalide.\r\n";
						}
						else {
							txtOut.Text = txtOut.Text + "Invalid scaling option.\r\n";
						}
						txtOut.SelectionStart=txtOut.TextLength;
						txtOut.ScrollToCaret();
						System.Windows.Forms.Application.DoEvents();
						return false;
				}
			}
			// Enlargement: at least one axis above 1 and neither below 1.
			if(( scale_x>=1.0 && scale_y>1.0)||(scale_x>1.0 && scale_y>=1.0)){
				// --- Aggrandissement ---
				switch(methode){
					case 1: //--- Echantillonage au plus proche --------------------
						if(!agran1(ref i,scale_x,scale_y,imax,jmax,i_out,j_out,ref im,ref jm)){return false;}
						break;
					case 2: // --- Interpolation bilineaire -------------------------
						if(!agran2(ref i,scale_x,scale_y,imax,jmax,i_out,j_out,ref im,ref jm)){return false;}
						break;
					case 3: // --- Remplissage par duplication ----------------------
						// z is the integer part of the smaller factor; for 2.5 and 3.2 it is 2.
						int z=(int)(Math.Min(scale_x, scale_y));
						// Pure duplication only when both factors equal the same whole number, for
						// example 3 and 3.
						if(scale_x == z && scale_y == scale_x){
							if(!agran3(ref i,z,imax,jmax,i_out,j_out,ref im,ref jm)){return false;}
							i.imax = im;
							i.jmax = jm;
						}
						else {
							// Dividing by z ≤ min(scale_x, scale_y) keeps both factors at 1 or
							// more, so the two mixed-axis tests below stay false after this
							// change.
							scale_x = scale_x/z;
							scale_y = scale_y/z;
							if(z == 1){
								if(!agran2(ref i,scale_x,scale_y,imax,jmax,i_out,j_out,ref im,ref jm)){return false;}
								i.imax = im;
								i.jmax = jm;
							}
							else {
								// Example: 2.5 on a 100 × 80 image gives z = 2 and a residual
								// 1.25. Bilinear enlargement yields 125 × 100, and duplication by
								// 2 then reaches i_out × j_out = 250 × 200.
								int m = (int)Math.Floor(scale_x*imax);
								int n = (int)Math.Floor(scale_y*jmax);
								if(!agran2(ref i,scale_x,scale_y,imax,jmax,m,n,ref im,ref jm)){return false;}
								i.imax = im;
								i.jmax = jm;
								// im and jm from the bilinear step are the input size here and
								// receive the final size after duplication.
								if(!agran3(ref i,z,im,jm,i_out,j_out,ref im,ref jm)){return false;}
								i.imax = im;
								i.jmax = jm;
							}
						}
						break;
					default:
						if(Global.LANGUE == "FR"){
							txtOut.Text = txtOut.Text + "Option d'échantillonnage invalide.\r\n";
						}
						else {
							txtOut.Text = txtOut.Text + "Invalid scaling option.\r\n";
						}
						txtOut.SelectionStart=txtOut.TextLength;
						txtOut.ScrollToCaret();
						System.Windows.Forms.Application.DoEvents();
						return false;
				}
			}
			// Narrowing in x with widening in y is split in two passes. First the width goes to
			// i_out while the height stays jmax, then the height goes from jmax to j_out on that
			// i_out-wide result.
			if(scale_x < 1.0 && scale_y > 1.0){
				switch(methode){
					case 1: //--- Echantillonage au plus proche --------------------
						if(!reduc1(ref i,scale_x,1.0,imax,jmax,i_out,jmax,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						if(!agran1(ref i,1.0,scale_y,i_out,jmax,i_out,j_out,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						break;
					case 2: // --- Interpolation bilineaire -------------------------
						// The method 2 path also runs two passes: reduc2 narrows the width, then
						// agran2 raises the height.
						if(!reduc2(ref i,scale_x,1.0,imax,jmax,i_out,jmax,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						if(!agran2(ref i,1.0,scale_y,i_out,jmax,i_out,j_out,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						break;
					default:
						if(Global.LANGUE == "FR"){
							txtOut.Text = txtOut.Text + "Option d'échantillonnage invalide.\r\n";
						}
						else {
							txtOut.Text = txtOut.Text + "Invalid scaling option.\r\n";
						}
						txtOut.SelectionStart=txtOut.TextLength;
						txtOut.ScrollToCaret();
						System.Windows.Forms.Application.DoEvents();
						return false;
				}
			}
			// Mirror of the previous case: the height is first reduced to j_out with width imax,
			// then the width is enlarged from imax to i_out.
			if(scale_x > 1.0 && scale_y < 1.0){
				switch(methode){
					case 1: //--- Echantillonage au plus proche --------------------
						if(!reduc1(ref i,1.0,scale_y,imax,jmax,imax,j_out,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						if(!agran1(ref i,scale_x,1.0,imax,j_out,i_out,j_out,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						break;
					case 2: // --- Interpolation bilineaire -------------------------
						if(!reduc2(ref i,1.0,scale_y,imax,jmax,imax,j_out,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						if(!agran2(ref i,scale_x,1.0,imax,j_out,i_out,j_out,ref im,ref jm)){return false;}
						i.imax = im;
						i.jmax = jm;
						break;
					default:
						if(Global.LANGUE == "FR"){
							txtOut.Text = txtOut.Text + "Option d'échantillonnage invalide.\r\n";
						}
						else {
							txtOut.Text = txtOut.Text + "Invalid scaling option.\r\n";
						}
						txtOut.SelectionStart=txtOut.TextLength;
						txtOut.ScrollToCaret();
						System.Windows.Forms.Application.DoEvents();
						return false;
				}
			}
			// Write output file
			filename = path + sortie + Global.FITS;
			// Writes the resized pixels in i with the header read from the input.
			if(!fits.writeFits32(filename,i,header)){return false;}
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "Ecriture du fichier image : "+filename +"\r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "Write image file : "+filename +"\r\n";
			}
			txtOut.SelectionStart=txtOut.TextLength;		
			txtOut.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
			return true;
		}

		/// <summary>
		/// Sums each bin_factor × bin_factor block of the input image into one output pixel and
		/// writes the result to path+sortie. Returns false if the factor is 1 or less, or if
		/// reading or writing fails.
		/// </summary>
		public bool binning_image(string path,string entree,string sortie,int bin_factor,ref FITS_2D header,System.Windows.Forms.TextBox txtOut){
			IMAGE i;	
			// --- Verifications ---
			if(bin_factor <= 1){
				if(Global.LANGUE == "FR"){
					txtOut.Text = txtOut.Text + "Facteur de binning incorrect.\r\n";
				}
				else {
					txtOut.Text = txtOut.Text + "Unvalid binning factor.\r\n";
				}
				txtOut.SelectionStart=txtOut.TextLength;
				txtOut.ScrollToCaret();
				System.Windows.Forms.Application.DoEvents();
				return false;
			}
			// --- Binning ---
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "Binning...\r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "Binning...\r\n";
			}
			txtOut.SelectionStart=txtOut.TextLength;
			txtOut.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
			// --- Lecture de l'image
			FileIO fits = new FileIO();
			string filename = path + entree + Global.FITS;
			i.pic = null;
			i.date = null;
			i.imax = 0;
			i.jmax = 0;
			i.jd = 0;
			i.exposure = 0;
			i.sh = 0xfff;
			i.sb = 0;
			if(!fits.LoadImage(filename,ref i,ref header))return false;
			// --- Parametres de l'image d'lysis ---
			int imax = i.imax;
			int jmax = i.jmax;
			// --- Temporaire pour image sortie ---
			int max_x_out = imax / bin_factor;
			int max_y_out = jmax / bin_factor;
			int n_pix_out = (int)(max_x_out*max_y_out);
			int[] temp=new int[n_pix_out];
			// --- Binning ---
			// Loops on output image
			for (int j=0;j < max_y_out ; j++){
				for (int m=0;m < max_x_out ; m++){
					// taille du bin en pixel
					int x = m*bin_factor;
					int y = j*bin_factor;
					// intergrale du carre sur le bin du point de sortie courant
					int flux_in=0;
					for (int n= 0;n < bin_factor ; n++){
						// numero de colonne dans l'image in
						int y_in = y+n;
						if (y_in > jmax-1)break;
						for (int q= 0;q < bin_factor ; q++){
							// numro de ligne dans l'image in
							int x_in = x+q;
							if (x_in > imax-1)break;
							// numero du pixel dans l'image in
							int pos_in = x_in+y_in*imax;
							flux_in += i.pic[pos_in];
						}
					}
					// --- Remplissage de l'image de sortie
					int pos_out = m+j*max_x_out;
					temp[pos_out]=flux_in;
				}
			}
			// Remplissage des pixels du buffer de sortie
			i.pic= new int[n_pix_out];
			i.imax = max_x_out;
			i.jmax = max_y_out;
			temp.CopyTo(i.pic,0);
			// --- Ecriture de l'image
			filename = path + sortie + Global.FITS;
			if(!fits.writeFits32(filename,i,header)){return false;}
			if(Global.LANGUE == "FR"){
				txtOut.Text = txtOut.Text + "Ecriture du fichier image : "+filename +"\r\n";
			}
			else {
				txtOut.Text = txtOut.Text + "Write image file : "+filename +"\r\n";
			}
			txtOut.SelectionStart=txtOut.TextLength;		
			txtOut.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
			return true;
		}

		////////////////////////////////////////////////////////////////////////////////////////////////// 
		//																									  // 
		// ECHELLE IMAGE																					  // 
		//																									  // 
		////////////////////////////////////////////////////////////////////////////////////////////////// 

		private bool reduc1(ref IMAGE p,double scale_x,double scale_y,int imax,int jmax,int i_out,int j_out,ref int im,ref int jm){
			int new_imax2=i_out;
			// Lookup of the source column for each output column, computed once and reused for
			// every row.
			int[] dummy=new int[new_imax2+2];
			// The output never exceeds the requested size or floor(input × scale); a requested
			// i_out larger than floor(imax × scale_x) is cut back.
			int MX=Math.Min(i_out,(int)(imax*scale_x));
			int MY=Math.Min(j_out,(int)(jmax*scale_y));
			new_imax2=MX*MY;
			int[] temp=new int[new_imax2];
			for (int x=0 ; x<MX ; x++){
				// Rounds to the nearest source column. With a scale of 1 or less, the largest
				// index is at most imax - 0.5 before truncation, so it stays inside the row.
				// Example: imax 100 and scale 0.5 give MX 50, and column 49 reads source column
				// 98.
				dummy[x]=(int)(x/scale_x+0.5);
			}
			for (int y = 0 ; y < MY ; y++){
				int z=(int)(y/scale_y+0.5);
				// z0 is the offset of the chosen source row in the row-major buffer.
				int z0=z*imax;
				int foo=y*MX;
				for (int x = 0 ; x < MX ; x++){
					temp[foo++]=p.pic[z0+dummy[x]];
				}
			}
			new_imax2=MX*MY;
			// The result is copied into a fresh buffer sized MX × MY, and the width and height are
			// updated together so later indexing stays consistent.
			p.pic=new int[new_imax2];
			p.imax=MX;
			p.jmax=MY;
			temp.CopyTo(p.pic,0);
			im=MX;
			jm=MY;
			return true;
		}
	}
}
