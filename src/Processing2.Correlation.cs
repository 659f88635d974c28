using System;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
{
	partial class Processing2
	{
		// calcul du volcorrelation sur un profil ayant une intensité >0 --> méthode du maximum
		public bool ComputeCorrel_Alpy( string path, double[] profil01, double[] profil02, ref double position, TextBox txtOut)
		{
			
			try
			{
				FileIO fi=new FileIO();	// classe de lecture/ecriture
				MathUtil mu=new MathUtil();
				
				int resample=4;
				int npts=110*resample;    
				if(Global.LANGUE=="FR")
				{
					if(profil01.Length!=profil02.Length) {MessageBox.Show("Les deux spectres n'ont pas la même taille.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
				}
				else
				{
					if(profil01.Length!=profil02.Length) {MessageBox.Show("The two spectra are not of the same size.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
				}

				// interpolation
				double[] xp01=new double[1];
				double[] xp02=new double[1];
				ResampleVecteur(profil01,ref xp01, resample);
				ResampleVecteur(profil02,ref xp02, resample);
				int NP=xp01.Length;

				// det le fond moyen
				double fond1=0,fond2=0;
				int i;
				// The background is the mean of each resampled profile. Subtracting it before
				// correlating stops a constant offset from dominating the sum.
				for(i=0;i<NP;i++) {fond1+=xp01[i];fond2+=xp02[i];}
				fond1/=NP; fond2/=NP;

				// on enleve le fond
				int j;
				for(j=0;j<NP;j++) {xp01[j]-=fond1;xp02[j]-=fond2;}

				// somme des carrés des écarts
				double csr1=0,csr2=0;
				int k;
				for(k=0;k<NP;k++) {csr1+=xp01[k]*xp01[k];csr2+=xp02[k]*xp02[k];}
				// Dividing by the square root of the product of the two energies scales the
				// correlation so that identical centred profiles give 1 at zero lag. A flat
				// profile makes svar zero, and every value then becomes NaN or infinity.
				double svar=(double)Math.Sqrt((double)csr1*(double)csr2);
				double[,] P= new double [2*npts+1,2];
				
				int m=0;
				int nfin=0;
				int kk;
				double somme;
				int k1,k2;
				// The lag range is ±npts, where npts is 110 input samples times the resample
				// factor. P gets one row for each lag, so it holds 2*npts+1 rows.
				for(kk=-npts+nfin;kk<=npts+nfin;kk++)
				{
					somme=0;
					// Only the centre of the first profile is summed. npts samples are skipped at
					// each end, which is the full lag range, so most lags see the same set of k1
					// terms. With 110 input points resampled by 4, NP=440 equals npts and the
					// range is empty.
					for(k1=npts;k1<NP-npts;k1++)
					{
						k2=k1+kk;
						if(k2>=0 && k2<NP) {somme=somme+xp01[k1]*xp02[k2];}
					}
					double vc;
					vc=(double)((double)somme/(double)svar);
					P[m,0]=(double)kk;P[m,1]=(double)((double)somme/(double)svar);
					m=m+1;
				}
				double[,] spec1 = new double[m,2];
				int n;
				// The lag sign is flipped in the saved file, so the @correl.dat curve is plotted
				// against the shift of profile 2 relative to profile 1 with the opposite
				// convention from P.
				for(n=0;n<m;n++) {spec1[n,0]=-P[n,0];spec1[n,1]=P[n,1];}
				path+="@correl.dat" ;
				fi.spectre=spec1;
				fi.SauveSpectre(path,m);	

				// on cherche le maximum de ce profil de correl
				double[] vector=new double[m];
				for(n=0;n<m;n++) vector[n]=P[n,1];
				// The search starts from 0, so a correlation curve with no positive value leaves
				// the index at 0. The position then comes out as the most negative lag.
				double x2max=0;
				double ix2max=0;
				for(n=0;n<m;n++)
				{
					if(vector[n]>x2max) {x2max=vector[n];ix2max=n;}
				}
				// The index is converted back to a lag by adding the first lag, then divided by
				// the resample factor to express it in input samples. For example, index 445 with
				// npts=440 gives lag 5, which is 1.25 samples.
				position=ix2max+P[0,0];
				position/=resample;
				
				if(Global.LANGUE=="FR")
					txtOut.Text += "Delta X = "+position.ToString("0.0000")+" (unité d'échantillon)\r\n";
				else
					txtOut.Text += "Delta X = "+position.ToString("0.0000")+" (sample unit)\r\n";
				txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
				
			}
			catch (Exception e) {MessageBox.Show("Erreur : "+e.Message);return false;}
			
			return true;
		}

		// --- interpole un vecteur par un facteur coef (shannon oblige)
		public bool ResampleVecteur( double[] vecteur_entree,  ref double[] vecteur_sortie, int coef)
		{
			try
			{
				MathUtil mu=new MathUtil();

				int N=vecteur_entree.Length;
				double[] x=new double[N];
				double[] y=new double[N];
				double[] b=new double[N];
				double[] c=new double[N];
				double[] d=new double[N];
			
				// on recupere les points d'echantillonnage
				int i;
				for(i=0;i<N;i++)
				{
					x[i]=(double)i;
					y[i]=(double)vecteur_entree[i];
				}
			
				// spline spline spline
				mu.spline(N,x,y,b,c,d);
			
				// recupere les valeurs
				int N2=coef*N;
				vecteur_sortie=new double[N2];
				// With coef=4 the step is 0.25, so output sample k sits at abscissa k/4 of the
				// input grid. The last three samples fall beyond the final knot at N-1 and are
				// evaluated past the end of the data.
				double pas=(double)(1.0/coef);
				int k=0;
				double abcsisse=0;
				double val;
				while(k<N2)
				{
					val=mu.seval(N,abcsisse,x,y,b,c,d);
					vecteur_sortie[k]=val;
					abcsisse+=pas;
					k++;
				}
				
			}
			catch (Exception e) {MessageBox.Show("Erreur : "+e.Message);return false;}

			return true;
		}
		
		// --- calcul le volcorrelation sur deux profils ayant maintenant une intensité >0 --> méthode du maximum
		public bool ComputeCorrel0( string path, double[] profil1, double[] profil2, ref double position, TextBox txtOut)
		{
			
			try
			{
				FileIO fi=new FileIO();	// classe de lecture/ecriture
				MathUtil mu=new MathUtil();		
				int nfin=80;  
				int NP1=profil1.Length; int NP2=profil2.Length;
				double fond1=0,fond2=0;
				int i;
				// The two means are taken over each profile's own length, because lengths are not
				// checked to be equal here. Centring is done in place, so the caller's arrays come
				// back modified.
				for(i=0;i<NP1;i++) fond1+=profil1[i];
				for(i=0;i<NP2;i++) fond2+=profil2[i];
				fond1/=NP1; fond2/=NP2;
				int j;
				for(j=0;j<NP1;j++) profil1[j]-=fond1;
				for(j=0;j<NP2;j++) profil2[j]-=fond2;
				// somme des carrés des écarts
				double csr1=0,csr2=0;
				int k;
				for(k=0;k<NP1;k++) csr1+=profil1[k]*profil1[k];
				for(k=0;k<NP2;k++) csr2+=profil2[k]*profil2[k];
				double svar=(double)Math.Sqrt((double)csr1*(double)csr2);
				double[,] P= new double[2*nfin+1,2];
				int m=0;
				int kk;
				double somme;
				int k1,k2;
				for(kk=-nfin;kk<=nfin;kk++)
				{
					somme=0;
					// The outer 80 samples of profile 1 are skipped so that every lag up to ±80
					// stays within profile 2 when the lengths are equal.
					for(k1=nfin;k1<NP1-nfin;k1++)
					{
						k2=k1+kk;
						if(k2>=0 && k2<NP2) {somme=somme+profil1[k1]*profil2[k2];}
					}
					double vc;
					vc=(double)((double)somme/(double)svar);
					P[m,0]=(double)kk;P[m,1]=(double)((double)somme/(double)svar);
					m=m+1;
				}
				double[,] spec1 = new double[m,2];
				int n;
				for(n=0;n<m;n++) {spec1[n,0]=-P[n,0];spec1[n,1]=P[n,1];}
				path+="@correl.dat" ;
				fi.spectre=spec1;
				fi.SauveSpectre(path,m);	
				
				//-- on ajuste (autour du max)

				double[] vector=new double[m];
				double[] parf= new double[4];
				double vsigma=0;
				for(n=0;n<m;n++) vector[n]=P[n,1];
				// The maximum search is seeded with -32000, a value below any normalised
				// correlation. parf[1] receives the index of the peak, not the lag.
				parf[0]=-32000;
				parf[1]=0;
				for(n=0;n<m;n++)
				{
					if(vector[n]>parf[0]) {parf[0]=vector[n];parf[1]=n;}
				}
				double fwhm=4.0; // linewidth du max 
				// The fit's width parameter is seeded as (fwhm/1.665109)^2. A fwhm of 4 lags gives
				// about 5.77.
				parf[2]=fwhm/1.665109*(fwhm/1.665109);
				// The baseline is seeded as the mean of the two end values of the curve, and the
				// amplitude is then taken relative to that baseline.
				parf[3]=(vector[0]+vector[m-1])/2;
				parf[0]=parf[0]-parf[3];					

				// MipsParaFit refines the parf values in place. parf[1] becomes a sub-sample peak
				// index, which is turned into a lag by adding P[0,0], here -80.
				mu.MipsParaFit(m,vector,parf,ref vsigma);
				double sigma=(double)Math.Sqrt(parf[2]);
				position=parf[1] + P[0,0];
									
				txtOut.Text += "Delta X = "+position.ToString("0.000")+" (en fraction d'échantillon)\r\n";
				txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
				
			}
			catch (Exception e) {MessageBox.Show("Erreur : "+e.Message);return false;}
			
			return true;
		}

		
		// --- calcul le volcorrelation sur deux profils ayant une intensité >0 --> méthode du maximum
		public bool ComputeCorrel( string path, double[] profil1, double[] profil2, ref double position)
		{

			try
			{
				FileIO fi=new FileIO();	// classe de lecture/ecriture
				MathUtil mu=new MathUtil();
				
				int nfin=80;    
				if(profil1.Length!=profil2.Length) 
					{
						if(Global.LANGUE=="FR")
							MessageBox.Show("Les deux spectres n'ont pas la même taille.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
						else
							MessageBox.Show("The two spectra are not of same size.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
						return false;
					}
				int NP=profil1.Length;
				double fond1=0,fond2=0;
				int i;
				for(i=0;i<NP;i++) {fond1+=profil1[i];fond2+=profil2[i];}
				fond1/=NP; fond2/=NP;
				int j;
				// Centring is done in place, so the arrays passed in by the caller are modified.
				for(j=0;j<NP;j++) {profil1[j]-=fond1;profil2[j]-=fond2;}
				// somme des carrés des écarts
				double csr1=0,csr2=0;
				int k;
				for(k=0;k<NP;k++) {csr1+=profil1[k]*profil1[k];csr2+=profil2[k]*profil2[k];}
				double svar=(double)Math.Sqrt((double)csr1*(double)csr2);
				double[,] P= new double [2*nfin+1,2];
				int m=0;
				int kk;
				double somme;
				int k1,k2;
				for(kk=-nfin;kk<=nfin;kk++)
				{
					somme=0;
					// Besides the ±80 lag margin, 5 more samples are excluded at each end of both
					// profiles. This keeps edge samples out of every product.
					for(k1=5+nfin;k1<NP-5-nfin;k1++)
					{
						k2=k1+kk;
						if(k2>=5 && k2<NP-5) {somme=somme+profil1[k1]*profil2[k2];}
					}
					double vc;
					vc=(double)((double)somme/(double)svar);
					P[m,0]=(double)kk;P[m,1]=(double)((double)somme/(double)svar);
					m=m+1;
				}
				double[,] spec1 = new double[m,2];
				int n;
				for(n=0;n<m;n++) {spec1[n,0]=-P[n,0];spec1[n,1]=P[n,1];}
				path+="@correl.dat" ;
				fi.spectre=spec1;
				fi.SauveSpectre(path,m);	
				
				//-- on ajuste (autour du max)

				double[] vector=new double[m];
				double[] parf= new double[4];
				double vsigma=0;
				for(n=0;n<m;n++) vector[n]=P[n,1];
				parf[0]=-32000;
				parf[1]=0;
				for(n=0;n<m;n++)
				{
					if(vector[n]>parf[0]) {parf[0]=vector[n];parf[1]=n;}
				}
				// This variant seeds a wider peak: a fwhm of 20 lags gives a width parameter of
				// about 144.3.
				double fwhm=20.0; // linewidth du max 
				parf[2]=fwhm/1.665109*(fwhm/1.665109);
				parf[3]=(vector[0]+vector[m-1])/2;
				parf[0]=parf[0]-parf[3];					

				mu.MipsParaFit(m,vector,parf,ref vsigma);
				double sigma=(double)Math.Sqrt(parf[2]);
				position=parf[1] + P[0,0];
			}
			catch (Exception e) {MessageBox.Show("Erreur : "+e.Message);return false;}
			
			return true;
		}


		// --- calcul le volcorrelation sur deux FICHIERS .DAT tabulé
		public bool l_correl( string path, string profil1, string profil2, TextBox txtOut)
		{
			FileIO fi=new FileIO();	// classe de lecture/ecriture
			
			// profil 1
			string fichier=path+profil1+".dat";
			if(!File.Exists(fichier)) { 
				if(Global.LANGUE=="FR")
					MessageBox.Show("Profil "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				else
					MessageBox.Show("Profile "+fichier+" not found.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			
			double[,] spec01= new double[1,1];
			if(!fi.ChargeSpectre(fichier, 2, ref spec01)) return false;
			// ChargeSpectre returns a 2×N array. Row 0 holds the abscissa and row 1 holds the
			// intensity, so the sample count comes from dimension 1.
			int NP01=spec01.GetLength(1);
			double[] profil01=new double[NP01];
			int i;
			for(i=0;i<NP01;i++) profil01[i]=spec01[1,i];
			
			// profil 2
			fichier=path+profil2+".dat";
			if(!File.Exists(fichier)) { 
				if(Global.LANGUE=="FR")
					MessageBox.Show("Profil "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				else
					MessageBox.Show("Profile "+fichier+" not found.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			
			double[,] spec02= new double[1,1];
			if(!fi.ChargeSpectre(fichier, 2, ref spec02)) return false;
			int NP02=spec02.GetLength(1);
			double[] profil02=new double[NP02];
			int j;
			for(j=0;j<NP02;j++) profil02[j]=spec02[1,j];

			if(NP01!=NP02)
			{
				if(Global.LANGUE=="FR")
					MessageBox.Show("Les profils n'ont pas la même longueur.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				else
					MessageBox.Show("The profiles are not of the same size.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// ici on dispose des deltalambda et des profils --> on calcule le volcorrel
			double xpos=0;
			if(!ComputeCorrel(path,profil01,profil02,ref xpos, txtOut)) return false;
			
			// va falloir convertir xpos en unités physiques pour estimer la synchro !!
			double lbd_samp=spec01[0,1]-spec01[0,0];
			double deltax=xpos*lbd_samp;

			txtOut.Text += "Delta X = "+deltax.ToString("0.0000")+" (en valeur d'échantillon)\r\n";
			txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
			return true;
		}
		
		// --- calcul le volcorrelation sur deux FICHIERS .DAT tabulé --> méthode du max
		public bool l_correl2( string path, string profil1, string profil2, TextBox txtOut)
		{
			FileIO fi=new FileIO();	// classe de lecture/ecriture
			
			// profil 1
			string fichier=path+profil1+".dat";
			if(!File.Exists(fichier)) { MessageBox.Show("Profil "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
			
			double[,] spec01= new double[1,1];
			if(!fi.ChargeSpectre(fichier, 2, ref spec01)) return false;
			int NP01=spec01.GetLength(1);
			
			// profil 2
			fichier=path+profil2+".dat";
			if(!File.Exists(fichier)) { MessageBox.Show("Profil "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
			
			double[,] spec02= new double[1,1];
			if(!fi.ChargeSpectre(fichier, 2, ref spec02)) return false;
			int NP02=spec02.GetLength(1);

			// on met les profils dans la même base de longueur d'onde via les infos de sameBase()
			Processing proc=new Processing();
			double[,] out_param=new double[1,1];
			proc.SameBase2(spec01,spec02,ref out_param,true);
			
			// on extrait les profils respectifs, avant les intercalations (bout gauche/droite), =32000
			// --> on prend un des deux profils pour reprendre la même base de longueur d'onde utilisée pour chacun des spectres
			// --> comme les base de longueur d'onde d'origine peuvent être différente ...
			int NP=spec01.GetLength(1);
			int m1=0;
			int iniN1=0;
			int iend1=0;
			while(spec01[1,m1]==-32000 && m1<NP-1) m1++;
			iniN1=m1;
			iend1=0;
			while(spec01[1,iniN1]!=-32000 && iniN1<NP-1) {iniN1++;iend1++;}
			
            double[,] spc1_2=new double[2,iend1];
            int ii=iend1;
			
            int i;
            for(i=0;i<iend1;i++)
            {
                spc1_2[0,i]=spec01[0,i+m1];
                spc1_2[1,i]=spec01[1,i+m1];
            }
			// profil 2 retraité
			m1=0;
			iniN1=0;
			iend1=0;
			while(out_param[1,m1]==-32000 && m1<NP-1) m1++;
			iniN1=m1;
			iend1=0;
			while(out_param[1,iniN1]!=-32000 && iniN1<NP-1) {iniN1++;iend1++;}
			
            double[,] spc2_2=new double[2,iend1];
            int k1=iend1;
            int j;
            for(j=0;j<iend1;j++)
            {
                spc2_2[0,j]=out_param[0,j+m1];
                spc2_2[1,j]=out_param[1,j+m1];
            }

            // on recupère la plus petite couverture
            double minlbd=0;
            double maxlbd=0;
			
			// The common coverage runs from the larger of the two start abscissas to the smaller
			// of the two end abscissas.
			if(spc1_2[0,0]<spc2_2[0,0]) minlbd=spc2_2[0,0]; else minlbd=spc1_2[0,0];
			if(spc1_2[0,ii-1]>spc2_2[0,k1-1]) maxlbd=spc2_2[0,k1-1]; else maxlbd=spc1_2[0,ii-1];   

            // Ten samples are dropped at the start of the common range and ten removed from the
            // count. This keeps the distorted edges out of the correlation.
            int margin=10;  // 10 pixels sur les bords des compos du spectres (distortion fonction de z)
			int iStart=0;
			int k2;
            for(k2=0;k2<NP;k2++) 
            {
                // The start is the first column where both profiles lie above the common minimum;
                // the columns counted must lie below the common maximum in both.
                if(spec01[0,k2]>minlbd && out_param[0,k2]>minlbd) {iStart=k2;break;}
            }
            iStart+=margin;
			int icount=0;
            int m2;
            for(m2=iStart;m2<NP;m2++) 
            {
                if(spec01[0,m2]<maxlbd && out_param[0,m2]<maxlbd) {icount++;}
            }
            icount-=margin;
            double[,] sp1=new double[2,icount];
            double[,] sp2=new double[2,icount];
            int ii2=0;
            int jj2=iStart;
            while(jj2<icount+iStart)
            {
                sp1[0,ii2]=spec01[0,jj2];
                sp1[1,ii2]=spec01[1,jj2];
                sp2[0,ii2]=out_param[0,jj2];
                sp2[1,ii2]=out_param[1,jj2];
                jj2++;ii2++;
            }
            
			double[] vec1=new double[icount];
			int j2;
			for(j2=0;j2<icount;j2++) vec1[j2]=sp1[1,j2];
			double[] vec2=new double[icount];
			int j3;
			for(j3=0;j3<icount;j3++) vec2[j3]=sp2[1,j3];
			
			double xpos=0;		
			if(!ComputeCorrel(path,vec1,vec2,ref xpos, txtOut)) return false;
			
			// va falloir convertir xpos en unités physiques pour estimer la synchro !!
			double lbd_samp=(sp1[0,icount-1]-sp1[0,0])/(icount-1);
			double deltax=xpos*lbd_samp;

			if(Global.LANGUE=="FR")
				txtOut.Text += "Delta X = "+deltax.ToString("0.0000")+" (en unité d'échantillon)\r\n";
			else
				txtOut.Text += "Delta X = "+deltax.ToString("0.0000")+" (sampling unit)\r\n";

			txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
			return true;
		}
		
		// --- calcul le volcorrelation sur deux FICHIERS .DAT tabulé --> méthode du max
		public bool l_correl_dat( string path, string profil1, string profil2, ref double shift)
		{
			FileIO fi=new FileIO();	// classe de lecture/ecriture
			
			// profil 1
			string fichier=path+profil1+".dat";
			if(!File.Exists(fichier)) { MessageBox.Show("Profil "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
			
			double[,] spec01= new double[1,1];
			if(!fi.ChargeSpectre(fichier, 2, ref spec01)) return false;
			int NP01=spec01.GetLength(1);
			double[] profil01=new double[NP01];
			int i;
			for(i=0;i<NP01;i++) profil01[i]=spec01[1,i];
			
			// profil 2
			fichier=path+profil2+".dat";
			if(!File.Exists(fichier)) { MessageBox.Show("Profil "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
			
			double[,] spec02= new double[1,1];
			if(!fi.ChargeSpectre(fichier, 2, ref spec02)) return false;
			int NP02=spec02.GetLength(1);
			double[] profil02=new double[NP02];
			int j;
			for(j=0;j<NP02;j++) profil02[j]=spec02[1,j];
			
			if(NP01!=NP02)
			{
				MessageBox.Show("Les profils n'ont pas la même longueur.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// ici on dispose des deltalambda et des profils --> on calcule le volcorrel
			double xpos=0;
			if(!ComputeCorrel(path,profil01,profil02,ref xpos)) return false;

			// va falloir convertir xpos en unités physiques pour estimer la synchro !!
			double lbd_samp=(spec01[0,NP01-1]-spec01[0,0])/NP01;
			double deltax=xpos*lbd_samp;
			shift=deltax;
			
			return true;
		}
		
		// --- calcul le volcorrelation sur deux FITS tabulé
		public bool l_correl_fits( string path, string profil1, string profil2, ref double shift,ref FITS header)
		{
			FitsUtil fu=new FitsUtil(); // classe de lecture FITS
			
			// profil 1
			string fichier=path+profil1+Global.FITS;
			if(!File.Exists(fichier)) { MessageBox.Show("Profil "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
			
			int NAXIS2=0;
			if(!fu.readFits_Bess(fichier, ref NAXIS2,ref header)) return false;
			double[,] spec01= new double[2,NAXIS2];
			int i;
			for(i=0;i<NAXIS2;i++) 
			{
				spec01[0,i]=fu.spectre[i,0];
				spec01[1,i]=fu.spectre[i,1];
			}
			int NP01=spec01.GetLength(1);
			double[] profil01=new double[NP01];
			int j;
			for(j=0;j<NP01;j++) profil01[j]=spec01[1,j];
			
			// profil 2
			fichier=path+profil2+Global.FITS;
			if(!File.Exists(fichier)) { MessageBox.Show("Profi2 "+fichier+" non trouvée.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);return false;}
			
			NAXIS2=0;
			if(!fu.readFits_Bess(fichier, ref NAXIS2,ref header)) return false;
			double[,] spec02= new double[2,NAXIS2];
			int k;
			for(k=0;k<NAXIS2;k++) 
			{
				spec02[0,k]=fu.spectre[k,0];
				spec02[1,k]=fu.spectre[k,1];
			}
			int NP02=spec02.GetLength(1);
			double[] profil02=new double[NP02];
			int m;
			for(m=0;m<NP02;m++) profil02[m]=spec02[1,m];
			
			if(NP01!=NP02)
			{
				MessageBox.Show("Les profils n'ont pas la même longueur.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// ici on dispose des deltalambda et des profils --> on calcule le volcorrel
			double xpos=0;
			if(!ComputeCorrel(path,profil01,profil02,ref xpos)) return false;

			// va falloir convertir xpos en unités physiques pour estimer la synchro !!
			double lbd_samp=(spec01[0,NP01-1]-spec01[0,0])/NP01;
			double deltax=xpos*lbd_samp;
			shift=deltax;
			return true;
		}
		
		// ------------------- correl sur vecteurs
		public bool l_correl2( string path, double[] vecteur1, double[] vecteur2, ref double shift, TextBox txtOut)
		{
			// profil 1
			if(vecteur1.Length!=vecteur2.Length)
			{
				MessageBox.Show("Les profils n'ont pas la même longueur.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// ici on dispose des deltalambda et des profils --> on calcule le volcorrel
			double xpos=0;
			if(!ComputeCorrel(path,vecteur1,vecteur2,ref xpos, txtOut)) return false;

			shift=xpos;
			return true;
		}
		
		// --- retourne les positions en X du profil le plus brillant // --- allume feu ---
		public bool find_x_pos( string path, string nom_in, int y1, int y2, ref double[] shift, ref FITS_2D header, TextBox txtOut)
		{
			string name;
			
			// Y1 and Y2 are swapped if given in reverse order, so NY is always at least 1 after
			// the swap.
			if(y1>y2) {int ii=y1;y1=y2;y2=ii;}
			int NY=(y2-y1+1);
			// on test le nb de profils
			if(NY<1) 
			{
				if(Global.LANGUE=="FR")
					MessageBox.Show("Nombre de profils incorrect.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				else
					MessageBox.Show("Invalid number of profiles.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// lecture du fichier .fits
			FileIO fi=new FileIO();
			IMAGE image;
			image.pic=null;image.date=null;image.imax=0;image.jmax=0;
			image.jd=0;image.exposure=0;image.sh=4095;image.sb=0;
			
			name=path+nom_in+Global.FITS;
			if(Global.LANGUE=="FR")
				txtOut.Text+="Traitement de : "+name+"...\r\n";
			else
				txtOut.Text+="Processing of: "+name+"...\r\n";
			txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
			if(!fi.LoadImage(name,ref image,ref header)) return false;
			if(y1<0 || y2>image.jmax-1) 
			{
				if(Global.LANGUE=="FR")
					MessageBox.Show("Coordonnées Y1/Y2 incorrectes.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				else
					MessageBox.Show("Invalid Y1/Y2 coordinates.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			
			// on extrait les profils
			int im=image.imax;
			double[] v1=new double[im];
			double[] v2=new double[im];
			shift=new double[NY];
			// on recupere le profil le plus brillant
			int row_max=(int)image.jmax/2;
			int k;
			for(k=0;k<im;k++) v1[k]=image.pic[k+row_max*im];

			
			int m=0;
			int iy;
			for(iy=y1;iy<y2;iy++)
			{
				int k2;
				for(k2=0;k2<im;k2++) v2[k2]=image.pic[k2+iy*im];
				// on fait volcorrel
				double pos=0;
				// The return value of ComputeCorrel is not checked, so a failed row keeps the 0 it
				// started with in shift.
				ComputeCorrel(path,v1,v2,ref pos,txtOut);
                shift[m]=pos;
				m++;
			}
			
			// sauvegarde du .dat
			name=path+"@shift.dat";
			if(!fi.SauveRawSpec(name,shift)) return false;
			return true;
		}

		// --- rééchantillonne et somme le profil // --- dithering ---
		public bool dithering_profil( string path, string nom_in, int y1, int y2, double[] shift, double resolution, string nom_profil,ref FITS_2D header, TextBox txtOut)
		{
			string name;
			
			if(y1>y2) {int ii=y1;y1=y2;y2=ii;}
			int NY=(y2-y1+1);

			txtOut.Text+="Dithering... \r\n";
			txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
			double oversampling = 1.2; // oversampling factor
			// Each input sample spreads over a window of width oversampling (1.2) centred on its
			// new position, so hk is the half-width of 0.6. invn scales the overlap by 1/1.44.
			double hk = oversampling / 2;
			double invn = 1 / (oversampling * oversampling);

			// on test le nb de profils
			if(NY<1) 
			{
				MessageBox.Show("Nombre de profils incorrect.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// lecture du fichier .fits
			FileIO fi=new FileIO();
			IMAGE image;
			image.pic=null;image.date=null;image.imax=0;image.jmax=0;
			image.jd=0;image.exposure=0;image.sh=4095;image.sb=0;
			
			name=path+nom_in+Global.FITS;
			txtOut.Text+="Traitement de : "+name+"...\r\n";
			txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
			if(!fi.LoadImage(name,ref image,ref header)) return false;
			if(y1<0 || y2>image.jmax-1) 
			{
				MessageBox.Show("Coordonnées Y1/Y2 incorrectes.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			int im=image.imax;

			int newImWidth=(int)(resolution*im);

			double[] profil=new double[newImWidth];		// profil de sortie resample
			double[] weight=new double[newImWidth];		// accounting weight for each pixel
			
			int m=0;
			// Iterate over lines
			int iy;
			// shift[m] is read for row y1+m, so shift must hold at least y2-y1 values in the same
			// row order as find_x_pos produces.
			for(iy=y1;iy<y2;iy++)
			{
				// Iterate over the original data points in the width of the image
				for(int ix = 0; ix < im; ++ix) //indice des points d'origine
				{	 
					//Get the brightness (intensity) of this point
				    double intensity = image.pic[ix + im*iy];
					
				    // Find where on the new array our data point's range will go.
				    double nIndMin =  resolution * (ix - shift[m]) + 0.5;

				    int nIndCen = (int)(nIndMin); //Center

				    // Iterate this pixel into the correct new buffer pixels (usually three--left center right)
				    for(int i = -1; i <= 1; ++i) //scans the two (left and right) neighbouring pixels also (and the central pixel)
				    {
					    int nInd = nIndCen + i;

					    // The loop stops at the first neighbour out of range. On the left edge
					    // this also skips the centre and right cells of that sample.
					    if(nInd < 0 || nInd > newImWidth - 1) 
						    break;

					    // This is the range in "old sample unit" that the current original value takes
					    double lowCoord =  System.Math.Max(nIndMin - hk, (double)nInd); //base of the trapeze
					    double highCoord = System.Math.Min(nIndMin + hk, (double)(nInd + 1)); //apex of the trapeze

					    if(highCoord <= lowCoord) //Skip if we're doing nothing
						    continue;

					    // Range measured relative to oversampled sample unit
					    double weightVal = (highCoord - lowCoord) * invn;  //compute integral of the trapeze between lowCoord and highCoord (ratio to oversampling)

					    double curVal = profil[nInd];   //dithering current sum value
					    double curWeight = weight[nInd];

                        weight[nInd] = curWeight + weightVal; //idem for integral
					    // This keeps a running weighted mean per output cell: the old mean
					    // weighted by the old weight, plus the new intensity weighted by its
					    // overlap. Cells that receive no sample stay at 0.
					    profil[nInd] = (curVal * curWeight + weightVal * intensity) / (curWeight + weightVal);
				    }
				}
				m++;
			}
			
			// on sauve 
			name=path+nom_profil+".dat";
			if(!fi.SauveRawSpec(name, profil)) return false;
			
			txtOut.Text+="Ok. \r\n";
			txtOut.SelectionStart=txtOut.TextLength; txtOut.ScrollToCaret(); Application.DoEvents();
			return true;
		}

	}
}
