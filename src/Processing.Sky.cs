namespace dalsavan
{
	using System;
	using System.Windows.Forms;
	partial class Processing
	{
		//----------------------------------------------------------------------------------
		// positionnement sur le spectre
		//
		public bool l_pos_y(IMAGE p, ref double pos)
		{
            // Each entry of profil_y is one image row summed across the columns, skipping 8
            // columns at each edge. For imax = 100, columns 8..91 are used.
            double[] profil_y = new double[p.jmax];
			double somme, nn;
			long i, j, n0;

        	
            for (j = 0; j < p.jmax; j++)
			{
				somme = 0.0;
				for (i = 8; i < (p.imax - 8); i++) 
				{
				  somme = somme + (double)p.pic[j * p.imax + i];
				}
				profil_y[j] = somme;
			}

			// recherche du max
            double spectresize_r = (double)-0.0000000001;
			n0 = 0;
			// Strict '>' keeps the first row on ties. The start value just below zero means an
			// all-zero or all-negative profile leaves n0 at 0.
			for (j = 0; j < p.jmax; j++)
			{
				if (profil_y[j] > spectresize_r) 
				{
					n0 = j;
					spectresize_r = profil_y[j];
				}
			}

			// determination de l'offset pour le spectre : 5 lignes en haut + 5 lignes en bas
			somme = 0.0;
			nn = 0.0;
			// The baseline is the mean of the first 5 and the last 5 rows of the profile, so the
			// image needs at least 5 rows.
			for (i = 0; i < 5; i++) 
			{
				somme = somme + profil_y[i];
				nn = nn + 1.0;
			}
			double profil_y_offsetstart = somme / nn;
			somme = 0.0;
			nn = 0.0;
			for (i = p.jmax - 5; i < p.jmax; i++) 
			{
				somme = somme + profil_y[i];
				nn = nn + 1.0;
			}
			double profil_y_offsetend = somme / nn;
			// offset
			double profil_y_offset = (profil_y_offsetstart + profil_y_offsetend) / 2.0; // optimisable

			// determination du centroide du signal
			double somme2 = 0.0;
			double somme3 = 0.0;
			// The centroid window covers the 14 rows n0-7 to n0+6. Rows that fall outside the
			// image are skipped, not clamped.
			for (i = n0 - 7; i < n0 + 7; i++) 
			{
				if ((i >= 0) && (i < p.jmax))
				{ 
				  // Weights are baseline-corrected. Rows below the baseline give negative weights
				  // and pull the centroid away from them.
				  double w1 = profil_y[i] - profil_y_offset;
				  somme2 = somme2 + (double)i * w1;
				  somme3 = somme3 + w1;
				}
			}
			// Zero total weight would divide by zero, so the peak row itself is returned.
			if (somme3 == 0.0)
			{
				pos = n0 + 1.0f;
			}
			else
			{
				// The +1 turns the 0-based row index into a 1-based FITS row. Weights 1,2,1 on
				// rows 9,10,11 give 10, returned as 11.
				pos = somme2 / somme3 + 1.0f;
			}
			return true;
		}
		
		//----------------------------------------------------------------------------------
		// positionnement sur le spectre
		// Y0 : position approxiamtive du spectre en Y
		public bool l_pos_y2(IMAGE p, int y0, ref double pos)
		{
            double[] profil_y = new double[p.jmax];
			double somme, nn;
			long i, j, n0;
            int cropy = 60; // plage de recheche du centroide
            int ys1 = y0 - cropy/2;
            int ys2 = y0 + cropy/2;
            // The band must stay inside rows 1 to jmax-1. For y0 = 100 and cropy = 60 the band is
            // 1-based rows 70..129.
            if ((ys1 < 1) || (ys2 > (p.jmax - 1)))
            {
                MessageBox.Show("Coordonnée Y du spectre incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // profil sur la bande de hauteur cropy centrée sur le spectre
            for (j = ys1-1; j < ys2-1; j++)
			{
				somme = 0.0;
				for (i = 8; i < (p.imax - 8); i++) 
				{
				  somme = somme + (double)p.pic[j * p.imax + i];
				}
				profil_y[j] = somme;
			}

			// recherche du max
            double spectresize_r = (double)-0.0000000001;
			n0 = 0;
			for (j = 0; j < p.jmax; j++)
			{
				if (profil_y[j] > spectresize_r) 
				{
					n0 = j;
					spectresize_r = profil_y[j];
				}
			}

			// determination de l'offset pour le spectre : 5 lignes en haut + 5 lignes en bas
			// These are the band's first five and last five rows: only the band's rows of the
			// profile are filled, so the centroid below also stays inside the band.
			somme = 0.0;
			nn = 0.0;
			for (i = ys1 - 1; i < ys1 + 4; i++) 
			{
				somme = somme + profil_y[i];
				nn = nn + 1.0;
			}
			double profil_y_offsetstart = somme / nn;
			somme = 0.0;
			nn = 0.0;
			for (i = ys2 - 6; i < ys2 - 1; i++) 
			{
				somme = somme + profil_y[i];
				nn = nn + 1.0;
			}
			double profil_y_offsetend = somme / nn;
			// offset
			double profil_y_offset = (profil_y_offsetstart + profil_y_offsetend) / 2.0; // optimisable

			// determination du centroide du signal
			double somme2 = 0.0;
			double somme3 = 0.0;
			for (i = n0 - 7; i < n0 + 7; i++) 
			{
				if ((i >= ys1 - 1) && (i < ys2 - 1))
				{ 
				  double w1 = profil_y[i] - profil_y_offset;
				  somme2 = somme2 + (double)i * w1;
				  somme3 = somme3 + w1;
				}
			}
			if (somme3 == 0.0)
			{
				pos = n0 + 1.0f;
			}
			else
			{
				pos = somme2 / somme3 + 1.0f;
			}
			return true;
		}
		
		//----------------------------------------------------------------------------------
		// positionnement sur le spectre
		// cropy : hauteur de la fenetre de recherche du centroide (doit être plus grand que spectre) 
		public bool l_pos_y3(IMAGE p, int x1, int x2, int y0, ref double pos)
		{
            double[] profil_y = new double[p.jmax];
			double somme;
			long i, j, n0;
            int cropy = 80; // plage de recheche du centroide
            int ys1 = y0 - cropy/2;
            int ys2 = y0 + cropy/2;

            // Here ys1 must be at least 1, as in l_pos_y2, so the first filled index is at least 0.
            if ((ys1 < 1) || (ys2 > (p.jmax - 1)))
            {
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("La coordonnée verticale (valeur Y) du spectre est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The vertical coordinate of the spectrum (Y value) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
                return false;
            }

			if ((x1 < 0) || (x2 > (p.imax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("La délimitation horizontale du spectre (limites X1 et X2) est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The spectrum horizontal range definition (X1 and X2 limits) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}


			// profil sur la bande de hauteur cropy centrée sur le spectre
			for (j = ys1-1; j < ys2-1; j++)
			{
				somme = 0.0;
				for (i = x1-1; i < x2-1; i++)
				{
					somme = somme + (double)p.pic[j * p.imax + i];
				}
				profil_y[j] = somme;
			}

			// recherche du max
            double spectresize_r = -10000000000.0;
			n0 = 0;
			for (j = 0; j < p.jmax; j++)
			{
				if (profil_y[j] > spectresize_r) 
				{
					n0 = j;
					spectresize_r = profil_y[j];
				}
			}

			// determination du centroide du signal
			double somme2 = 0.0;
			double somme3 = 0.0;
			for (i = n0 - 7; i < n0 + 7; i++) 
			{
				if ((i >= 0) && (i < p.jmax))
				{ 
				  // Raw profile values are used as weights. This relies on the sky already having
				  // been removed, or the centroid drifts toward the window centre.
				  double w1 = profil_y[i];
				  somme2 = somme2 + (double)i * w1;
				  somme3 = somme3 + w1;
				}
			}
			if (somme3 == 0.0)
			{
				pos = n0 + 1.0f;
			}
			else
			{
				pos = somme2 / somme3 + 1.0f;
			}
			return true;
		}
 
		/// <summary>
		/// Same as l_pos_y3, but the band is given directly as 1-based rows y1..y2, and row y2
		/// itself is not summed.
		/// </summary>
		public bool l_pos_y4(IMAGE p, int x1, int x2, int y1, int y2, ref double pos)
		{
            double[] profil_y = new double[p.jmax];
			double somme;
			long i, j, n0;
            int ys1 = y1;
            int ys2 = y2;

            if ((ys1 < 0) || (ys2 > (p.jmax - 1)))
            {
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("La coordonnée verticale (valeur Y) du spectre est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The vertical coordinate of the spectrum (Y value) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
                return false;
            }

			if ((x1 < 0) || (x2 > (p.imax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("La délimitation horizontale du spectre (limites X1 et X2) est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The spectrum horizontal range definition (X1 and X2 limits) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}


			// profil sur la bande Y1-Y2
			for (j = ys1-1; j < ys2-1; j++)
			{
				somme = 0.0;
				for (i = x1-1; i < x2-1; i++)
				{
					somme = somme + (double)p.pic[j * p.imax + i];
				}
				profil_y[j] = somme;
			}

			// recherche du max
            double spectresize_r = -10000000000.0;
			n0 = 0;
			for (j = 0; j < p.jmax; j++)
			{
				if (profil_y[j] > spectresize_r) 
				{
					n0 = j;
					spectresize_r = profil_y[j];
				}
			}

			// determination du centroide du signal
			double somme2 = 0.0;
			double somme3 = 0.0;
			for (i = n0 - 7; i < n0 + 7; i++) 
			{
				if ((i >= 0) && (i < p.jmax))
				{ 
				  double w1 = profil_y[i];
				  somme2 = somme2 + (double)i * w1;
				  somme3 = somme3 + w1;
				}
			}
			if (somme3 == 0.0)
			{
				pos = n0 + 1.0f;
			}
			else
			{
				pos = somme2 / somme3 + 1.0f;
			}
			return true;
		}


		//----------------------------------------------------------------------------
		// Soustraction du fond de ciel a partir de deux zones du CCD de hauteur y11-y12 et y21-y22 (inclues) 
		// supprime le fond de ciel en effectuant la mediane des valeurs des deux bandes calibrées Y
		public bool l_sky(int [] p, int imax, int jmax, int _y11, int _y12, int _y21, int _y22)
		{
			int i,j;
			int r1,r2,s;
			// gestion de la hauteur de recherche pour le fond de ciel
			int y11 = _y11 - 1;
			int y12 = _y12 - 1;
			int y21 = _y21 - 1;
			int y22 = _y22 - 1;
			// This is the span from the top of the first band to the bottom of the second, both
			// bands included.
			int hauteur_recherche = y22 - y11 + 1;

			if (jmax < (hauteur_recherche - 1))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Problème d'évaluation du ciel. La hauteur minimale de l'image doit être au moins de " + hauteur_recherche.ToString() + " pixels.  (cropy : " + jmax.ToString() + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("Sky evaluation problem. The minimal vertical size is of " + hauteur_recherche.ToString() + " pixels  (cropy : " + jmax.ToString() + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			// verification parametres entree
			if ((y11 < 0) || (y22 > (jmax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("La coordonnée verticale (valeur Y) du spectre est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The vertical coordinate of the spectrum (Y value) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			// algoritme
			for (i = 0; i < imax; i++) 
			{
				// colonne de pixel avant le spectre
			  int[] im1 = new int[y12 - y11 + 1];
			  for (j = 0; j < (y12 - y11 + 1); j++)
			  {
			    im1[j] = p[i + (y11 + j) * imax];
			  }
			  // Each column gets its own sky value, so a sky level that varies along the
			  // dispersion axis is followed column by column.
			  r1 = hmedian(ref im1);

			  // colonne de pixel après le spectre
			  int[] im2 = new int[y22 - y21 + 1];
			  for (j = 0; j < ((y22 - y21 + 1)); j++)
			  {
			    im2[j] = p[i + (y21 + j) * imax];
			  }
			  r2 = hmedian(ref im2);

			  // calcul fond de ciel/2
			  s = (r1 + r2) / 2;

			  // soustraction du fond de ciel
			  for (j = 0; j < jmax; j++) 
			  {
			     p[i + j * imax] = p[i + j * imax] - s;
			  }
			}
			return true;
		}



		//----------------------------------------------------------------------------
		// Soustraction du fond de ciel a partir de deux zones du CCD de hauteur y11-y12 et y21-y22 (inclues) 
		// supprime le fond de ciel en effectuant la mediane des valeurs des deux bandes calibrées Y
		public bool l_sky(ref IMAGE p, int _y11, int _y12, int _y21, int _y22)
		{
			int i,j;
			int r1,r2,s;
			// gestion de la hauteur de recherche pour le fond de ciel
			int y11 = _y11 - 1;
			int y12 = _y12 - 1;
			int y21 = _y21 - 1;
			int y22 = _y22 - 1;
			int hauteur_recherche = y22 - y11 + 1;

			if (p.jmax < (hauteur_recherche - 1))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Problème d'évaluation du ciel. La hauteur minimale de l'image doit être au moins de " + hauteur_recherche.ToString() + " pixels.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("Sky evaluation problem. The minimal vertical size is of " + hauteur_recherche.ToString() + " pixels", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			// verification parametres entree
			if ((y11 < 0) || (y22 > (p.jmax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
				   MessageBox.Show("La coordonnée verticale (valeur Y) du spectre est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The vertical coordinate of the spectrum (Y value) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			// algoritme
			for (i = 0; i < p.imax; i++) 
			{
				// colonne de pixel avant le spectre
			  int[] im1 = new int[y12 - y11 + 1];
			  for (j = 0; j < (y12 - y11 + 1); j++)
			  {
			    im1[j] = p.pic[i + (y11 + j) * p.imax];
			  }
			  r1 = hmedian(ref im1);

			  // colonne de pixel après le spectre
			  int[] im2 = new int[y22 - y21 + 1];
			  for (j = 0; j < ((y22 - y21 + 1)); j++)
			  {
			    im2[j] = p.pic[i + (y21 + j) * p.imax];
			  }
			  r2 = hmedian(ref im2);

			  // calcul fond de ciel/2
			  s = (r1 + r2) / 2;

			  // soustraction du fond de ciel
			  for (j = 0; j < p.jmax; j++) 
			  {
				 p.pic[i + j * p.imax] = p.pic[i + j * p.imax] - s;
			  }
			}
			return true;
		}

		//----------------------------------------------------------------------------
		// Soustraction du fond de ciel a partir de deux zones du CCD de hauteur y11-y12 et y21-y22 (inclues) 
		// supprime le fond de ciel en à partir d'un fit linéaire des valeurs des deux bandes calibrées Y
		public bool l_sky2(ref IMAGE p, int _y11, int _y12, int _y21, int _y22)
		{
			// gestion de la hauteur de recherche pour le fond de ciel
			int y11 = _y11 - 1;		
			int y12 = _y12 - 1;     
			int y21 = _y21 - 1;		
			int y22 = _y22 - 1;		
			int hauteur_recherche = y22 - y11 + 1;

			if (p.jmax < (hauteur_recherche - 1))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Problème d'évaluation du ciel. La hauteur minimale de l'image doit être au moins de " + hauteur_recherche.ToString() + " pixels.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("Sky evaluation problem. The minimal vertical size is of " + hauteur_recherche.ToString() + " pixels", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			// verification parametres entree
			if ((y11 < 0) || (y22 > (p.jmax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
				   MessageBox.Show("La coordonnée verticale (valeur Y) du spectre est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The vertical coordinate of the spectrum (Y value) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			int nc = 0;
			// nc is the number of rows in both bands. With bands 10..19 and 60..69 it is 20.
			for (int j = y11; j <= y12; j++) nc++;
			for (int j = y21; j <= y22; j++) nc++;
			double[] X = new double[nc];
			double[] Y = new double[nc];

			MathLib2 M = new MathLib2();
			double coeffa = 0.0;
			double coeffb = 0.0;

			// algoritme
			// colonne de pixel avant le spectre
			for (int i = 0; i < p.imax; i++) 
			{
				// preparation no
				int n = 0;
				for (int j = y11; j <= y12; j++)
				{
					X[n] = j;
					Y[n] = p.pic[i + j * p.imax];
					n++;
				}
				// colonne de pixel après le spectre
				for (int j = y21; j <= y22; j++)
				{
					X[n] = j;
					Y[n] = p.pic[i + j * p.imax];
					n++;
				}
				// hypothese qu'une fonction "droite" peut symboliser le fond de ciel
				// regression linéaire
				M.RegLin(X, Y, nc, ref coeffa, ref coeffb);

				// soustraction du fond de ciel
				int  fcy1 = (int)(coeffa * y11 + coeffb);
				int  fcy2 = (int)(coeffa * y22 + coeffb);
				for (int j = 0; j < y11; j++)
				{
					p.pic[i + j * p.imax] = p.pic[i + j * p.imax] - fcy1;
				}
				for (int j = y11; j < y22; j++)
				{
					 // The cast truncates each fitted value toward zero before it is subtracted.
					 // For example, 12.9 is subtracted as 12.
					 p.pic[i + j * p.imax] = p.pic[i + j * p.imax] - (int)(coeffa * j + coeffb);
				}
				for (int j = y22; j < p.jmax; j++)
				{
					p.pic[i + j * p.imax] = p.pic[i + j * p.imax] - fcy2;
				}
			}
			return true;
		}



		//----------------------------------------------------------------------------
		// Soustraction du fond de ciel a partir de deux zones du CCD de hauteur y11-y12 et y21-y22 (inclues) 
		// supprime le fond de ciel en à partir d'un fit linéaire des valeurs des deux bandes calibrées Y
		// retire les valeurs abérrantes en niterations
		public bool l_sky3(ref IMAGE p, int _y11, int _y12, int _y21, int _y22)
		{
			// gestion de la hauteur de recherche pour le fond de ciel
			int y11 = _y11 - 1;		
			int y12 = _y12 - 1;     
			int y21 = _y21 - 1;		
			int y22 = _y22 - 1;		
			int hauteur_recherche = y22 - y11 + 1;
			// The threshold is in DN. With this large value, rejection only takes out extreme
			// pixels.
			double seuil = 100000.0;

			if (p.jmax < (hauteur_recherche - 1))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Problème d'évaluation du ciel. La hauteur minimale de l'image doit être au moins de " + hauteur_recherche.ToString() + " pixels.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("Sky evaluation problem. The minimal vertical size is of " + hauteur_recherche.ToString() + " pixels", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			// verification parametres entree
			if ((y11 < 0) || (y22 > (p.jmax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
				   MessageBox.Show("La coordonnée verticale (valeur Y) du spectre est incorrrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The vertical coordinate of the spectrum (Y value) is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

			int nc = 0;
			for (int j = y11; j <= y12; j++) nc++;
			for (int j = y21; j <= y22; j++) nc++;
			double[] X = new double[nc];
			double[] Y = new double[nc];

			MathLib2 M = new MathLib2();
			double coeffa = 0.0;
			double coeffb = 0.0;

			// algoritme
			// colonne de pixel avant le spectre
			for (int i = 0; i < p.imax; i++)
			{
				// preparation no
				int n = 0;
				for (int j = y11; j <= y12; j++)
				{
					X[n] = j;
					Y[n] = p.pic[i + j * p.imax];
					n++;
				}
				// colonne de pixel après le spectre
				for (int j = y21; j <= y22; j++)
				{
					X[n] = j;
					Y[n] = p.pic[i + j * p.imax];
					n++;
				}
				// hypothese qu'une fonction "droite" peut symboliser le fond de ciel
				// regression linéaire
				M.RegLin(X, Y, nc, ref coeffa, ref coeffb);
				// premiere approximation du fond de ciel
				// elimination des pixels superieurs au fond du ciel de plus de seuil
				n = 0;
				int nn = 0;
				for (int j = y11; j <= y12; j++)
				{
					double diff = System.Math.Abs(p.pic[i + j * p.imax] - (coeffa * j + coeffb));
					if (diff < seuil)
					{
						X[n] = j;
						Y[n] = p.pic[i + j * p.imax];
						n++;
						nn++;
					}
				}
				// colonne de pixel après le spectre
				for (int j = y21; j <= y22; j++)
				{
					double diff = System.Math.Abs(p.pic[i + j * p.imax] - (coeffa * j + coeffb));
					if (diff < seuil)
					{
						X[n] = j;
						Y[n] = p.pic[i + j * p.imax];
						n++;
						nn++;
					}
				}
				// seconde approximation du fond de ciel
				M.RegLin(X, Y, nn, ref coeffa, ref coeffb);

				// soustraction du fond de ciel
				int fcy1 = (int)(coeffa * y11 + coeffb);
				int fcy2 = (int)(coeffa * y22 + coeffb);
				for (int j = 0; j < y11; j++)
				{
					p.pic[i + j * p.imax] = p.pic[i + j * p.imax] - fcy1;
				}
				for (int j = y11; j < y22; j++)
				{
					p.pic[i + j * p.imax] = p.pic[i + j * p.imax] - (int)(coeffa * j + coeffb);
				}
				for (int j = y22; j < p.jmax; j++)
				{
					p.pic[i + j * p.imax] = p.pic[i + j * p.imax] - fcy2;
				}
			}
			return true;
		}






		//--------------------------------------------------------------------
		// lecture, soustraction du fond de ciel et écriture du fichier resultat
		public bool l_sky(string path, string nom_entree, string nom_sortie, FITS_2D header, int y11, int y12, int y21, int y22)
		{
			FileIO fileio = new FileIO();

			// lecture fichier
			string nom    = path + nom_entree + Global.FITS;
			IMAGE p;
			p.pic      = (int[])null;
			p.date     = null;
			p.imax     = 0;
			p.jmax     = 0;
			p.jd       = 0.0f;
			p.exposure = 0.0f;
			p.sh       = 4095;
			p.sb       = 0;
			if (fileio.LoadImage(nom, ref p, ref header_tmp) == false) return false;

			// conforme FITS
			int ii;
			// Band limits may arrive in either order and are swapped so each band is ascending.
			// The return value of the in-place l_sky is not checked, so the file is written even
			// when its checks fail.
			if (y11 > y12) 
			{
				ii = y11; y11 = y12; y12 = ii;
			}
			if (y21 > y22) 
			{
			  ii = y21; y21 = y22; y22 = ii;
			}

			l_sky(ref p, y11, y12, y21, y22);

			// ecriture fichier resultat
			nom = path + nom_sortie + Global.FITS;
			if (fileio.writeFits32(nom, p, header) == false) return false;
			return true;
		}


		//--------------------------------------------------------------------
		// lecture, soustraction du fond de ciel et écriture du fichier resultat
		public bool l_sky2(string path, string nom_entree, string nom_sortie, FITS_2D header, int y11, int y12, int y21, int y22)
		{
			FileIO fileio = new FileIO();

			// lecture fichier
			string nom = path + nom_entree + Global.FITS;
			IMAGE p;
			p.pic      = (int[])null;
			p.date     = null;
			p.imax     = 0;
			p.jmax     = 0;
			p.jd       = 0.0f;
			p.exposure = 0.0f;
			p.sh       = 4095;
			p.sb       = 0;
			if (fileio.LoadImage(nom, ref p, ref header_tmp) == false) return false;

			// conforme FITS
			int ii;
			if (y11 > y12) 
			{
				ii = y11; y11 = y12; y12 = ii;
			}
			if (y21 > y22) 
			{
			  ii = y21; y21 = y22; y22 = ii;
			}

			l_sky2(ref p, y11, y12, y21, y22);

			// ecriture fichier resultat
			nom = path + nom_sortie + Global.FITS;
			if (fileio.writeFits32(nom, p, header) == false) return false;
			return true;
		}


 

		//
		//----------------------------------------------------------------------------
		// mise a plat d'une image flat resserrée et redressée par synthspec
		//
		public bool l_synthe_flat(string path, string nom_entree, string nom_sortie, FITS_2D header, int x1, int x2, int y1, int y2)
		{
			FileIO fileio = new FileIO();

			// lecture fichier
			string nom = path + nom_entree + Global.FITS;
			IMAGE p;
			p.pic      = (int[])null;
			p.date     = null;
			p.imax     = 0;
			p.jmax     = 0;
			p.jd       = 0.0f;
			p.exposure = 0.0f;
			p.sh       = 4095;
			p.sb       = 0;
			if (fileio.LoadImage(nom, ref p, ref header_tmp) == false) return false;
			
			// conforme FITS
			if (y1 > y2) 
			{
				int iy = y1; 
				y1 = y2; 
				y2 = iy;
			}
			if (x1 > x2) 
			{
			  int ix = x1; 
			  x1 = x2; 
			  x2 = ix;
			}
      
			// conforme C#
			x1--;
			x2--;
			y1--;
			y2--;

			// profil
			int m = y2-y1;
			double[] profil = new double [m];
			int imy = 0;
			double profil_max = -1000.0;
			for (int k = y1; k < y2; k++)
			{
				double r = 0.0;
				for (int c = x1; c < x2; c++)
				{
					r = r + p.pic[c + k * p.imax]; 
				}
				profil[imy] = r;
				if (r > profil_max) profil_max = r;
				imy++;
			}
			// If the largest row sum is 13107, fac is 5 and that row becomes 65535. A maximum of 0
			// or less leaves fac infinite or negative.
			double fac = 65535.0 / profil_max;

			// normalisation du profil
			for (int k = 0; k < m; k++)
			{
				profil[k] = profil[k] * fac;
			}
    
			// mise a 0 de l'image
			int nmax = p.imax * p.jmax;
			for (int j = 0; j < nmax; j++)
			{
				p.pic[j] = 0;
			}
    
			// image synthétique
			imy = 0;
			for (int k = y1; k < y2; k++)
			{
				for (int c = 0; c < p.imax; c++)
				{
					p.pic[c + k * p.imax] = (int)profil[imy];
				}
				imy++;
			}
  
			// ecriture fichier resultat
			nom = path + nom_sortie + Global.FITS;
			if (fileio.writeFits32(nom, p, header) == false) return false;
			return true;
		}



		//
		//----------------------------------------------------------------------------
		// GAIN en X
		//
		public bool l_gainx(string path, string nom_entree, string nom_sortie, FITS_2D header, int x1, int y1, int x2, int y2)
		{
			FileIO fileio = new FileIO();

			// lecture fichier
			string nom = path + nom_entree + Global.FITS;
			IMAGE p;
			p.pic      = (int[])null;
			p.date     = null;
			p.imax     = 0;
			p.jmax     = 0;
			p.jd       = 0.0f;
			p.exposure = 0.0f;
			p.sh       = 4095;
			p.sb       = 0;
			if (fileio.LoadImage(nom, ref p, ref header_tmp) == false) return false;

			// conforme FITS
			if (x1 > x2) 
			{
				int ix = x1; 
				x1 = x2; 
				x2 = ix;
			}
      		if (y1 > y2) 
			{
			  int iy = y1; 
			  y1 = y2; 
			  y2 = iy;
			}

			l_gainx(ref p, x1, y1, x2, y2);

			// ecriture fichier resultat
			nom = path + nom_sortie + Global.FITS;
			if (fileio.writeFits32(nom, p, header) == false) return false;
			return true;
		}

		// gain en X 
		// x1,y1 - x2,y2 : coordonnées de la zone de recherche du ciel
		// on définit une zone en haut ou en bas de l'image
		public bool l_gainx(ref IMAGE p, int _x1, int _y1, int _x2, int _y2)
		{
			int s;
			int ix,iy;
			// gestion de la hauteur de recherche du ciel
			int x1 = _x1 - 1;
			int x2 = _x2 - 1;
			int y1 = _y1 - 1;
			int y2 = _y2 - 1;
			if (x1 > x2) 
			{
				ix = x1; 
				x1 = x2; 
				x2 = ix;
			};
			if (y1 > y2) 
			{
				iy = y1; 
				y1 = y2; 
				y2 = iy;
			};
			// This measures a width, not a height: the number of columns in the box.
			int hauteur_recherche = x2 - x1 + 1;


			// algoritme

			// verification parametres entree
			if (p.imax < (hauteur_recherche - 1))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("La largeur minimale de l'image doit être au moins de " + hauteur_recherche.ToString() + " pixels.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("The minimal image vertical size is of " + hauteur_recherche.ToString() + " pixels", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}
			if ((x1 < 0) || (x2 > (p.imax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Limite X1 ou X2 en dehors de l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("(X1, X2) domain out of the image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}
			if ((y1 < 0) || (y2 > (p.jmax - 1)))
			{
				if (Global.LANGUE == "FR")
				{
					MessageBox.Show("Limite Y1 ou Y2 en dehors de l'image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("(Y1, Y2) domain out of the image.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return false;
			}

				// calcul d'une ligne de référence, moyenne dans la bande
			// défini par X1, Y1, X2, Y2
			int nn = 0;
			double total = 0.0;
			for (iy = y1; iy < y2; iy++) 
			{
				for (ix = x1; ix < x2; ix++) 
				{
				 total = total + p.pic[ix + iy * p.imax];
				 nn++;
				}
			}
			// nn is 0 when x1 == x2 or y1 == y2, which leaves ligne_ref as NaN.
			double ligne_ref = total / nn;
			int[] im2 = new int[x2 - x1 + 1];
			for (iy = 0; iy < p.jmax; iy++) 
			{
			   int j = 0;
			   for (ix = x1; ix < x2; ix++)
			   {
			     im2[j] = p.pic[ix + iy * p.imax];
                j++;
			   }
			   s = hmedian(ref im2);	// médiane pour la ligne courante
			   // Rows whose median is 0 are left unchanged to avoid dividing by zero.
			   if (s != 0)
			   {
			     for (ix = 0; ix < p.imax; ix++) 
			     {
				   // A reference of 200 and a row median of 100 double every pixel of the row. The
				   // result is truncated to int.
				   p.pic[ix + iy * p.imax] = (int)(ligne_ref * p.pic[ix + iy * p.imax] / s);
			     }
			   }
			}
			return true;
		}





		//----------------------------------------------------------------------------
		// metrique d'une image
		// max : DN maximum du signal dans la zone X1,Y1-X2,Y2 (limites deja rangees en ordre croissant)
		// min : DN min du signal dans la zone
		// moyenne : moyenne
		// sigma : activité de l'image (écart-type)
		// count : DN moyen d'un pixel
		// count_total : 
		//
		public void l_stat(IMAGE p, int x1, int y1, int x2, int y2, ref int max, ref int min, ref double moyenne, ref double sigma, ref int count, ref double count_total, ref double cumul)
		{
			int imax = p.imax;
			int jmax = p.jmax;

			// limites
			int ix, iy;
			if (x2 < x1)
			{
			  ix = x2; 
			  x2 = x1; 
			  x1 = ix;
			}
			if (y2 < y1)
			{
			  iy = y2; 
			  y2 = y1; 
			  y1 = iy;
			}

			if (x1 < 1) x1 = 2;
			if (x2 > imax) x2 = imax - 1;
			if (y1 < 1) y1 = 2;
			if (y2 > jmax) y2 = jmax - 1;

			// DN valeur du pixel
			// valeur mini et maxi
			max = -1032768;
			min = 1032768;
			int dn;
			double fdn;
			double sx = 0.0, sx2 = 0.0;
			int ncount = 0;
			for (iy = y1 - 1; iy < y2; iy++)
			{
				for (ix = x1 - 1; ix < x2; ix++)
				{
					int j = iy * imax + ix;
					dn = p.pic[j];
					fdn = (double)dn;
					sx = sx + fdn;
					sx2 = sx2 + fdn * fdn;
					if (dn > max) max = dn;
					if (dn < min) min = dn;
					ncount++;
				}
			}
			if (ncount == 0) ncount = 1;
			moyenne = sx / ncount;
			// This is the population sigma from E[x²] - mean². Abs keeps a tiny negative rounding
			// result from giving NaN.
			sigma = System.Math.Sqrt( System.Math.Abs( sx2 / ncount - moyenne * moyenne ) );
			cumul = sx;
   
			// NUMBER OF COUNT
			ncount = 0;
			sx = (double)0.0;
			for (ix = x1 - 1; ix < x2; ix++)
			{
				for (iy = y1 - 1; iy < y2; iy++)
				{
					int j = iy * imax + ix;
					sx = sx + (double)p.pic[j];
				}
				ncount++;
			}
			count = (int)(sx / ncount);
			count_total = sx;
		}


		//----------------------------------------------------------------------------
		// metrique d'une image
		// max : DN maximum du signal dans la zone X1,Y1-X2,Y2 (limites deja rangees en ordre croissant)
		// min : DN min du signal dans la zone
		// moyenne : moyenne sans les 20 valeurs min/max
		// sigma : activité de l'image (écart-type)
		// mediane : mediane des valeurs
		// count : count_total / ncount
		//

		public void l_stat2(IMAGE p, int x1, int y1, int x2, int y2, ref int max, ref int min, ref double moyenne, ref double sigma, ref double mediane, ref int count)
		{
			int imax = p.imax;
			int jmax = p.jmax;

			// limites
			int ix, iy;
			if (x2 < x1) 
			{
			  ix = x2; 
			  x2 = x1; 
			  x1 = ix;
			}
			if (y2 < y1) 
			{
			  iy = y2; 
			  y2 = y1; 
			  y1 = iy;
			}

			if (x1 < 1) x1 = 2;
			if (x2 > imax) x2 = imax - 1;
			if (y1 < 1) y1 = 2;
			if (y2 > jmax) y2 = jmax - 1;

			// DN valeur du pixel
			// valeur mini et maxi
			int dn;
			double fdn;

			int ncount = 0;

			// calcul du nombre
			for (iy = y1 - 1; iy < y2; iy++)
			{
				for (ix = x1 - 1; ix < x2; ix++)
				{
					ncount++;
				}
			}
			// creation du buffer
			int[] array = new int [ncount];

			// remplissage
			ncount = 0;
			for (iy = y1 - 1; iy < y2; iy++)
			{
				for (ix = x1 - 1; ix < x2; ix++)
				{
					int j = iy * imax + ix;
					array[ncount] = p.pic[j];
					ncount++;
				}
			}

			// mediane
			mediane = hmedian(ref array);

			// chop min et max
			ncount = 0;
			for (ix = 20; ix < array.Length - 20; ix++)
			{
				ncount++;
			}

			// Regions of 42 pixels or fewer leave under 3 values after the chop. Here 43 pixels
			// leave 3.
			if (ncount < 3) return;	// cas zone insuffisante
			int[] arr2 = new int [ncount];
    
			// remplissage
			ncount = 0;
			for (ix = 20; ix < array.Length - 20; ix++)
			{
				arr2[ncount] = array[ix];
				ncount++;
			}

			// valeur mini et maxi
			max = -1032768;
			min = 1032768;
			double sx = 0.0, sx2 = 0.0;

			int nvalues = ncount;
			ncount = 0;
			for (ix = 0; ix < nvalues; ix++)
			{
				dn = arr2[ix];
				fdn = (double)dn;
				sx = sx + fdn;
				sx2 = sx2 + fdn * fdn;
				if (dn > max) max = dn;
				if (dn < min) min = dn;
				ncount++;
			}

			if (ncount == 0) ncount = 1;
			moyenne = sx / ncount;
			sigma = System.Math.Sqrt(System.Math.Abs(sx2 / ncount - moyenne * moyenne));

			// NUMBER OF COUNT
			ncount = 0;
			sx = (double)0.0;
			for (ix = x1 - 1; ix < x2; ix++)
			{
				for (iy = y1 - 1; iy < y2; iy++)
				{
					int j = iy * imax + ix;
					sx = sx + p.pic[j];
				}
				ncount++;
			}
 			// As in l_stat, this is the mean column sum over the clamped region.
 			count = (int)(sx / ncount);
		}

	
		//----------------------------------------------------------------------------
		// recherche du pixel le plus élevé dans une zone
		// max : DN maximum du signal dans la zone X1,Y1-X2,Y2 (limites deja rangees en ordre croissant)
		//
		public void l_max(IMAGE p, int x1, int y1, int x2, int y2, ref int posx, ref int posy)
		{
			int imax = p.imax;
			int jmax = p.jmax;

			// limites
			int ix, iy;
			if (x2 < x1) 
			{
			  ix = x2; 
			  x2 = x1; 
			  x1 = ix;
			}
			if (y2 < y1) 
			{
			  iy = y2; 
			  y2 = y1; 
			  y1 = iy;
			}

			if (x1 < 1) x1 = 2;
			if (x2 > imax) x2 = imax - 1;
			if (y1 < 1) y1 = 2;
			if (y2 > jmax) y2 = jmax - 1;



			// recherche du max
			int maxim = -1032768;
			int dn, j;
			for (iy = y1 - 1; iy < y2; iy++)
			{
				for (ix = x1 - 1; ix < x2; ix++)
				{
					j = iy * imax + ix;
					dn = p.pic[j];
					if(dn > maxim)
					{
					  maxim = dn;
					  posx = ix + 1;
					  posy = iy + 1;
					}
				}
			}
		}
 
 
 
		};	// end of class  
}
